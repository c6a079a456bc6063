/*
 * Builds column settings for transaction grids, one small struct per column. Each constructor
 * creates a TransColumnPropertiesData, copies the caller's position and address into it, and fills
 * the rest from fixed values: the column name and data type as enum member text, plus caption,
 * width, tooltip, hidden and read-only flags, and for some columns a table binding, lookup group
 * or other-tab id. A caller builds a struct and reads its colData field. The structs share no
 * state and can be built in any order. Several structs emit the same column name with different
 * widgets, so choosing the struct decides how that column appears.
 */
using System;
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Builds a hidden check box column. Its column name is the text of
    /// CYRARELColNames.DisableMarginsWindow, so grid code that looks the column up by that name
    /// finds it, whatever the struct is called.
    /// </summary>
    public struct CYRARELDisableGarmentsFootWear
    {
        /// <summary>
        /// Holds the finished column settings. Only the two-argument constructor below fills it, so
        /// default(CYRARELDisableGarmentsFootWear) or a parameterless struct construction leaves it
        /// without any of these settings.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CYRARELDisableGarmentsFootWear(int position, string address)
        {
            // The object initializer sets only the listed properties. Every other property of
            // TransColumnPropertiesData keeps its own default, so width, read-only and table
            // binding are left unset here. position and address are stored exactly as passed, with
            // no range or null check.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DisableMarginsWindow.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Disable Margin Window",
                ToolTip = "Disable Margin Calculation Winddows",
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// DisableMarginsCalculation, DisableMRPValidate and EnableProductBarcodes follow the same
    /// hidden check box pattern as the struct above. They differ only in column name, caption and
    /// tooltip, and none of them binds to a table or sets a width.
    /// </summary>
    public struct CYRARELDisableMarginsCalculation
    {
        public TransColumnPropertiesData colData;
        public CYRARELDisableMarginsCalculation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DisableMarginsCalculation.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "DMC",
                ToolTip = "Disable Margins Calculation",
                IsHidden = true
            };
        }
    }

    public struct CYRARELDisableMRPValidate
    {
        public TransColumnPropertiesData colData;
        public CYRARELDisableMRPValidate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DisableMRPValidate.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "DMV",
                ToolTip = "Disable MRP Validate",
                IsHidden = true
            };
        }
    }


    public struct CYRARELEnableProductBarcodes
    {
        public TransColumnPropertiesData colData;
        public CYRARELEnableProductBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.EnableProductBarcodes.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Enable Product Barcodes",
                ToolTip = "Show Product Barcodes While Add",
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// The two MarginCalculateOn structs are hidden, unbound check boxes like the flags above, but
    /// they also set Width to 200. That is the widest setting given to any check box column here.
    /// </summary>
    public struct CYRARELMarginCalculateOnPCost
    {
        public TransColumnPropertiesData colData;
        public CYRARELMarginCalculateOnPCost(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.MarginCalculateOnPCost.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Margin Calculate On PCost",
                ToolTip = "Margin Calculate On PCost",
                IsHidden = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Differs from the PCost struct only in column name, caption and tooltip. Neither binds to a
    /// table.
    /// </summary>
    public struct CYRARELMarginCalculateOnLCPBU
    {
        public TransColumnPropertiesData colData;
        public CYRARELMarginCalculateOnLCPBU(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.MarginCalculateOnLCPBU.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Margin Calculate On LCPBU",
                ToolTip = "Margin Calculate On LCPBU",
                IsHidden = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// First of the four landed cost columns. ColumnName and TableColumnName both come from
    /// CYRARELColNames.LWC, but Caption is the literal LWC. Renaming the enum member therefore
    /// changes the grid and table column names and leaves the caption as it was.
    /// </summary>
    public struct RGFLWC
    {
        public TransColumnPropertiesData colData;
        public RGFLWC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LWC.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Caption = "LWC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = CYRARELTables.FI_Trans_CYRAREL_LandedCost.ToString(),
                TableColumnName = CYRARELColNames.LWC.ToString(),
            };
        }
    }
    /// <summary>
    /// LC, LWC, LCPU and LCPBU share one pattern: hidden, read-only decimals bound to the landed
    /// cost table, where the grid column name and the table column name are the same enum text.
    /// Renaming an CYRARELColNames member therefore renames the stored column too.
    /// </summary>
    public struct RGFLC
    {
        public TransColumnPropertiesData colData;
        public RGFLC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LC.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Caption = "LC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = CYRARELTables.FI_Trans_CYRAREL_LandedCost.ToString(),
                TableColumnName = CYRARELColNames.LC.ToString(),
            };
        }
    }
    public struct RGFLCPU
    {
        public TransColumnPropertiesData colData;
        public RGFLCPU(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LCPU.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Caption = "LCPU",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = CYRARELTables.FI_Trans_CYRAREL_LandedCost.ToString(),
                TableColumnName = CYRARELColNames.LCPU.ToString(),
            };
        }
    }
    /// <summary>
    /// LCPBU repeats the landed cost pattern with width 100, hidden and read-only. A further column
    /// of this kind would need the same CYRARELTables.FI_Trans_CYRAREL_LandedCost value to share
    /// that table.
    /// </summary>
    public struct RGFLCPBU
    {
        public TransColumnPropertiesData colData;
        public RGFLCPBU(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LCPBU.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Caption = "LCPBU",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = CYRARELTables.FI_Trans_CYRAREL_LandedCost.ToString(),
                TableColumnName = CYRARELColNames.LCPBU.ToString(),
            };
        }
    }
    /// <summary>
    /// Button column that points at another tab. OtherTabId is the integer value of
    /// FOtherTabs.CreditVouchers, read with Convert.ToInt32. The link is therefore by number, and
    /// reordering FOtherTabs members that have no explicit values would change which tab it names.
    /// </summary>
    public struct RGFCV
    {
        public TransColumnPropertiesData colData;
        public RGFCV(int position, string address)
        {
            // Colors.LightGreen.ToString() yields the color as a #AARRGGBB hex string, not the
            // word LightGreen. Whatever reads Background must accept that form.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CV.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.CreditVouchers),
                Position = position,
                Address = address,
                ToolTip = "Credit Voucher",
                IsHidden = true,
                Background = Colors.LightGreen.ToString(),
            };
        }
    }

    /// <summary>
    /// Same button pattern as RGFCV, pointed at FOtherTabs.GiftVouchers with a LightCoral
    /// background. Neither voucher button sets a Caption, so in this code only the tooltip
    /// describes it.
    /// </summary>
    public struct RGFGV
    {
        public TransColumnPropertiesData colData;
        public RGFGV(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GV.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.GiftVouchers),
                Position = position,
                Address = address,
                ToolTip = "Gift Voucher",
                IsHidden = true,
                Background = Colors.LightCoral.ToString()
            };
        }
    }

    /// <summary>
    /// Check box whose own column name is AmountReturn but whose table binding is the
    /// CYRARELSalesHeader table's CB column. RGFCB names that same table and column, so both
    /// structs point at one stored field under different grid column names.
    /// </summary>
    public struct CYRARELAmountReturn
    {
        public TransColumnPropertiesData colData;
        public CYRARELAmountReturn(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AmountReturn.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CB.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Amount Return"
            };

        }
    }

    /// <summary>
    /// Find, Refresh and FillQty are buttons that are visible unless true is passed for isHiden.
    /// Find sets neither caption nor tooltip, Refresh sets only a tooltip, and FillQty is the only
    /// one with a caption, FQ.
    /// </summary>
    public struct Find
    {
        public TransColumnPropertiesData colData;
        public Find(int position, string address, bool isHiden = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Find.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsHidden = isHiden
            };
        }
    }

    public struct Refresh
    {
        public TransColumnPropertiesData colData;
        public Refresh(int position, string address, bool isHiden = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Refresh.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Clear Find Products",
                IsHidden = isHiden
            };
        }
    }
    /// <summary>
    /// Width is not set, so the button takes whatever default TransColumnPropertiesData gives it.
    /// </summary>
    public struct FillQty
    {
        public TransColumnPropertiesData colData;
        public FillQty(int position, string address, bool isHiden = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FillQty.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "FQ",
                Position = position,
                Address = address,
                ToolTip = "Fill Avl Qty to Qty Issue",
                IsHidden = isHiden,
            };
        }
    }
    /// <summary>
    /// Required lookup of branches. The lookup group is a new MstType whose Id is
    /// MstTypeGroups.Branch converted to long, and Version is FVersion.Two converted to int. The
    /// caption comes from the caller, so each screen labels the target branch its own way.
    /// </summary>
    public struct RGFSTToBranch
    {
        public TransColumnPropertiesData colData;
        public RGFSTToBranch(int position, string address, string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ToBranchId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                Caption = caption,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                Version = Convert.ToInt32(FVersion.Two),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Same required lookup pattern as RGFSTToBranch, using the MstTypeGroups.Location group,
    /// Version two and a caller-supplied caption.
    /// </summary>
    public struct CYRARELToLocation
    {
        public TransColumnPropertiesData colData;
        public CYRARELToLocation(int position, string address, string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ToLocationId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Location) },
                Version = Convert.ToInt32(FVersion.Two),
                Position = position,
                Address = address,
                Caption = caption
            };
        }
    }

    /// <summary>
    /// Required storage bin lookup. Unlike the branch and location lookups, it sets no Version. It
    /// binds to the BatchNo column of the Bus_Mst_SerialBatch table, and that table name comes from
    /// FTables rather than CYRARELTables.
    /// </summary>
    public struct CYRARELToStorageBin
    {
        public TransColumnPropertiesData colData;
        public CYRARELToStorageBin(int position, string address, string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ToBinId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                Caption = caption,
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.StorageBin) },
                TableName = FTables.Bus_Mst_SerialBatch.ToString(),
                TableColumnName = FTableColumns.BatchNo.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Visible, read-only numeric column, 80 wide. Because it cannot be edited in the grid, it only
    /// displays a value set elsewhere.
    /// </summary>
    public struct RGFSPAvlQty
    {
        public TransColumnPropertiesData colData;
        public RGFSPAvlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SPAvlQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Avl Qty",
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only TextBlock. The caption repeats the column name text word for word.
    /// </summary>
    public struct CYRARELIsSerialNoProduct
    {
        public TransColumnPropertiesData colData;
        public CYRARELIsSerialNoProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.IsSerialNoProduct.ToString(),
                DataType = FDataTypes.TextBlock.ToString(),
                Caption = "IsSerialNoProduct",
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Hidden check box on the sales header CB column, drawn dark red and bold. EditCatogery is the
    /// text of EditCatogery.CashDebit, the same category RGFMRPMargin uses, so any rule keyed on
    /// that category reaches both columns.
    /// </summary>
    public struct RGFCB
    {
        public TransColumnPropertiesData colData;
        public RGFCB(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CB.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Credi Bill",
                Version = Convert.ToInt32(FVersion.Two),
                EditCatogery = EditCatogery.CashDebit.ToString(),
                Foreground = Colors.DarkRed.ToString(),
                FontWeight = "Bold"
            };

        }
    }
    /// <summary>
    /// Hidden, read-only popup column for the customer id. It is bound to the sales header
    /// CustomerId column and uses the Customer master group. The address, GSTN, state and L card
    /// discount columns below also set IsPopupColumn; name, mobile and email do not.
    /// </summary>
    public struct CYRARELCustomerId
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustomerId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustomerId.ToString(),
                DataType = FDataTypes.PopUp.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CustomerId.ToString(),
                IsPopupColumn = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Customer) }
            };
        }
    }
    /// <summary>
    /// Read-only text box. With CustMobileNo, it is one of only two customer detail columns here
    /// that are not hidden.
    /// </summary>
    public struct CYRARELCustName
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Customer",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    public struct CYRARELCustMobileNo
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustMobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Mobile No",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden and read-only, but unlike the address columns it is not flagged as a popup column.
    /// </summary>
    public struct CYRARELCustEmail
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustEmail.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Email",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,

            };
        }
    }
    /// <summary>
    /// Address1, Address2 and Address3 match apart from column name and caption: each is a hidden,
    /// read-only popup text box.
    /// </summary>
    public struct CYRARELCustAddress1
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustAddress1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustAddress1.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Address1",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }
    public struct CYRARELCustAddress2
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustAddress2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustAddress2.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Address2",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }
    public struct CYRARELCustAddress3
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustAddress3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustAddress3.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Address3",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// GSTN follows the address pattern exactly, as a hidden, read-only popup text box.
    /// </summary>
    public struct CYRARELCustGSTN
    {
        public TransColumnPropertiesData colData;
        public CYRARELCustGSTN(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CustGSTN.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "GSTN",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Uses FCols.St rather than an CYRARELColNames member, so renaming CYRARELColNames does not move this
    /// column.
    /// </summary>
    public struct CYRARELCustState
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The data type is TextBlock, while the address and GSTN popup columns use TextBox.
        /// </summary>
        public CYRARELCustState(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.St.ToString(),
                DataType = FDataTypes.TextBlock.ToString(),
                Caption = "State",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// The only popup detail column with a numeric type, PerNumeric. It is hidden and read-only
    /// like the rest.
    /// </summary>
    public struct CustLDiscRate
    {
        public TransColumnPropertiesData colData;
        public CustLDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LDiscRate.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Caption = "L Card Disc Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }

    /// <summary>
    /// Serial number entry column under the shared FCols.BC name, 250 wide, with the Enter key
    /// disabled. CYRARELStrBBarcode and CYRARELBarcodes emit the same name with other settings, so
    /// a grid holding two of them would have two columns with one name.
    /// </summary>
    public struct CYRARELStrBarcodes
    {
        public TransColumnPropertiesData colData;
        public CYRARELStrBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BC.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                DisableEnterKey = true,
                Caption = "Serial No",
                Width = 250,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Hidden check box bound to the products table MB column. Read-only behaviour is requested
    /// through EditCatogery.ReadOnly rather than IsReadOnly, and DoNotEnableHeaderCheckBox is also
    /// set.
    /// </summary>
    public struct CYRARELIsBarcodeUnique
    {
        public TransColumnPropertiesData colData;
        public CYRARELIsBarcodeUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IU.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 60,
                EditCatogery = EditCatogery.ReadOnly.ToString(),
                DoNotEnableHeaderCheckBox = true,
                IsHidden = true,
                TableName = CYRARELTables.CYRARELProducts.ToString(),
                TableColumnName = CYRARELTableColumns.MB.ToString()
            };
        }
    }

    /// <summary>
    /// Add button, 80 wide. The caller's disableenterKey value goes straight into DisableEnterKey.
    /// </summary>
    public struct CYRARELAdd
    {
        public TransColumnPropertiesData colData;
        public CYRARELAdd(int position, string address, bool disableenterKey)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                DisableEnterKey = disableenterKey,
                Width = 80
            };
        }
    }

    /// <summary>
    /// DataType is the literal Label rather than an FDataTypes member. Renaming FDataTypes members
    /// does not reach it, and the text must match by hand whatever the grid expects for label
    /// columns.
    /// </summary>
    public struct CYRARELNoOfItems
    {
        public TransColumnPropertiesData colData;
        public CYRARELNoOfItems(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.NoOfItems.ToString(),
                Caption = "No Of Items",
                DataType = "Label",
                Position = position,
                Address = address,
                Width=150
            };
        }
    }
    /// <summary>
    /// Editable date column under CYRARELColNames.ExpiryDate, with no width set. RGFBExpDate uses
    /// the same name with the caption New Expiry Date and width 150.
    /// </summary>
    public struct RGFMBExpiryDate
    {
        public TransColumnPropertiesData colData;
        public RGFMBExpiryDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                Caption = "Expiry Date",
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Shares the FCols.IU column name with CYRARELIsBarcodeUnique. This version is visible, editable,
    /// has no table binding and is 70 wide.
    /// </summary>
    public struct CYRARELIsUnique
    {
        public TransColumnPropertiesData colData;
        public CYRARELIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IU.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.CheckBox.ToString(),
                Width = 70,
                Position = position,
                Address = address


            };
        }
    }

    /// <summary>
    /// Read-only TextBlock variant of the FCols.BC column, 150 wide, with no caption.
    /// </summary>
    public struct CYRARELStrBBarcode
    {
        public TransColumnPropertiesData colData;
        public CYRARELStrBBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BC.ToString(),
                DataType = FDataTypes.TextBlock.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Rate conversion is typed TextBox rather than a numeric type. It is hidden and read-only.
    /// </summary>
    public struct CYRARELRateConversion
    {
        public TransColumnPropertiesData colData;
        public CYRARELRateConversion(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RateConversion.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate Conversion",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// MRP margin as a percentage column, 100 wide. isReadonly has no default, so every call site
    /// must state whether it can be edited.
    /// </summary>
    public struct RGFMRPMargin
    {
        public TransColumnPropertiesData colData;
        public RGFMRPMargin(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.MRPMargin.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP Margin",
                Width = 100,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.CashDebit.ToString()
            };
        }
    }

    /// <summary>
    /// Uses FCols.HMRP for its column name, while RGFHRSP below takes its name from
    /// CYRARELColNames.HRSP. Both are 120-wide decimal columns that are always editable.
    /// </summary>
    public struct RGFHMRP
    {
        public TransColumnPropertiesData colData;
        public RGFHMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HMRP.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = 120
            };
        }
    }
    public struct RGFHRSP
    {
        public TransColumnPropertiesData colData;
        public RGFHRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HRSP.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = 120
            };
        }
    }

    /// <summary>
    /// Typed DecNumeric, while RGFHRSPDisc, captioned RSP Disc, is PerNumeric. Their column names,
    /// HRSPDiscRate and HRSPDisc, differ only by the Rate suffix.
    /// </summary>
    public struct RGFHRGFRSPDiscRate
    {
        public TransColumnPropertiesData colData;
        public RGFHRGFRSPDiscRate(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HRSPDiscRate.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Caption = "RSP Disc Rate",
                Width = 120
            };
        }
    }

    /// <summary>
    /// "Fill" button keyed by CYRARELColNames.Fill. RGFRSPDiscFill has the same caption but is keyed by
    /// DiscFill. The column name, not the caption, tells the two apart.
    /// </summary>
    public struct RGFRSPDiscRateFill
    {
        public TransColumnPropertiesData colData;
        public RGFRSPDiscRateFill(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Fill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Caption = "Fill",
                Width = 50,

            };
        }
    }
    /// <summary>
    /// Both fill buttons are 50 wide and take isReadonly from the caller with no default.
    /// </summary>
    public struct RGFRSPDiscFill
    {
        public TransColumnPropertiesData colData;
        public RGFRSPDiscFill(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DiscFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Caption = "Fill",
                Width = 50
            };
        }
    }
    public struct RGFHRSPDisc
    {
        public TransColumnPropertiesData colData;
        public RGFHRSPDisc(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HRSPDisc.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Caption = "RSP Disc",
                Width = 120
            };
        }
    }
    /// <summary>
    /// Hidden, read-only check box under FCols.RGFDNADisc, 120 wide.
    /// </summary>
    public struct RGFRGFDNADisc
    {
        public TransColumnPropertiesData colData;
        public RGFRGFDNADisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.RGFDNADisc.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Caption = "DNA Disc",
                Width = 120
            };
        }
    }



    /// <summary>
    /// Shows the old expiry as read-only text, not a date. RGFBExpDate shows the new expiry as an
    /// editable date. Their column names differ, HExpiryDate and ExpiryDate, so both can sit in one
    /// grid.
    /// </summary>
    public struct RGFHExpDate
    {
        public TransColumnPropertiesData colData;
        public RGFHExpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HExpiryDate.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Old Expiry Date",
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    public struct RGFBExpDate
    {
        public TransColumnPropertiesData colData;
        public RGFBExpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption = "New Expiry Date",
                Width = 150
            };
        }
    }


    public struct RGFMRP
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadonly defaults to false and the width is fixed at 120. RGFMRP(p, a) therefore gives
        /// an editable, 120-wide MRP column.
        /// </summary>
        public RGFMRP(int position, string address, bool isReadonly = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = 120,
                IsReadOnly = isReadonly
            };
        }

        /// <summary>
        /// Overload that takes a width. RGFMRP(0, a, true) resolves to the constructor above with
        /// width 120, while RGFMRP(0, a, true, 90) resolves here, with the int 90 widened to a
        /// double width. Here isReadonly has no default, so a caller that sets a width must also
        /// pass it.
        /// </summary>
        public RGFMRP(int position, string address, bool isReadonly, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.DecNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = width,
                IsReadOnly = isReadonly
            };
        }
    }

    
    /// <summary>
    /// Date-typed EFD column. RGFEFDStr emits the same EFD column name as a TextBox, so the two are
    /// alternative forms of one column rather than a pair.
    /// </summary>
    public struct RGFEFD
    {
        public TransColumnPropertiesData colData;
        public RGFEFD(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.EFD.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption = "EFD",
                IsReadOnly = isReadonly,
                Width = 120
            };
        }
    }
    public struct RGFEFDStr
    {
        public TransColumnPropertiesData colData;
        public RGFEFDStr(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.EFD.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "EFD",
                IsReadOnly = isReadonly,
                Width = 120
            };
        }
    }
    /// <summary>
    /// Third FCols.BC variant: a text box, 120 wide, with no caption. The caller chooses both
    /// read-only and required.
    /// </summary>
    public struct CYRARELBarcodes
    {
        public TransColumnPropertiesData colData;
        public CYRARELBarcodes(int position, string address, bool isReadOnly, bool isrequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BC.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsRequired = isrequired
            };
        }
    }

    /// <summary>
    /// PRate Inc By and PRate Dec By are editable percentage columns, 100 wide, each with its own
    /// column name.
    /// </summary>
    public struct RGFPRateIncBy
    {
        public TransColumnPropertiesData colData;
        public RGFPRateIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PRateIncBy.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "PRate Inc By",
                Width = 100
            };
        }
    }

    public struct RGFPRateDecBy
    {
        public TransColumnPropertiesData colData;
        public RGFPRateDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {

                ColumnName = CYRARELColNames.PRateDecBy.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "PRate Dec By",
                Width = 100
            };
        }
    }
    public struct RGFPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags default to false, so RGFPRate(p, a) gives a visible, editable column.
        /// RGFPRate(p, a, true) makes it read-only but still visible.
        /// </summary>
        public RGFPRate(int position, string address, bool isReadonly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PRate.ToString(),
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = 100,
                IsHidden = isHidden,
                IsReadOnly = isReadonly,           
            };
        }
    }
    /// <summary>
    /// Uses CYRARELColNames.PRate as its column name, while RGFPRate uses FCols.PRate. Both appear as
    /// "P Rate", so a caller must pick the struct whose name set the screen expects. Here the
    /// caller's isHidden value is applied.
    /// </summary>
    public struct CYRARELWinPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unlike RGFPRate, neither flag has a default, so every caller must state both read-only
        /// and hidden.
        /// </summary>
        public CYRARELWinPRate(int position, string address, bool isReadonly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PRate.ToString(), 
                DataType = FDataTypes.PerNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = 100,
                IsHidden = isHidden,
                IsReadOnly = isReadonly
            };
        }
    }
}
