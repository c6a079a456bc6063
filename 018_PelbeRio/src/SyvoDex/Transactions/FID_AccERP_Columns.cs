/*
 * Defines column templates for transaction grids. Each struct's constructor takes a grid position
 * and an address and fills one TransColumnPropertiesData with a fixed name, data type, caption,
 * visibility and styling. Most names and types are enum members turned into text with ToString, so
 * a column's key is the member's name; a few columns use string literals instead. Some templates
 * also bind the column to a table and table column, or link it to another tab through OtherTabId.
 * The structs share no state: a caller builds one per column and reads its colData.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Hidden, bold, dark-red check-box column that is stored in the CB column of the
    /// AccSalesHeader table and edited with the CheckTextData edit category.
    /// </summary>
    public struct AccERPCB
    {
        /// <summary>
        /// The only state in each of these structs. Only the constructor fills it, so
        /// default(AccERPCB), or an element of a new array of these structs, has colData equal to
        /// null.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Position and address are copied unchanged and nothing is checked, so duplicate positions
        /// or a null address reach the grid as given.
        /// </summary>
        public AccERPCB(int position, string address)
        {
            // WPF Color.ToString gives an ARGB hex string, so the colour is stored as text such as
            // "#FF8B0000" for DarkRed.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CB.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CB.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Credi Bill",
                EditCatogery = EditCatogery.CheckTextData.ToString(),
                Foreground = System.Windows.Media.Colors.DarkRed.ToString(),
                FontWeight = "Bold"
            };
        }
    }

    /// <summary>
    /// Hidden text column, 80 wide, with Enter disabled. It sets no TableName or TableColumnName,
    /// so it is bound to no table here.
    /// </summary>
    public struct AccERPAgainstInvNo
    {
        public TransColumnPropertiesData colData;

        public AccERPAgainstInvNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.AgainstInvNo.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                Caption = "Against Inv No",
                ToolTip = "Against Invoice No",
                Width = 80,
                IsHidden = true,
                DisableEnterKey = true
            };
        }
    }
    /// <summary>
    /// Hidden button column, 60 wide, with the caption "Fill" and no table binding.
    /// </summary>
    public struct FAgainstInvNoFill
    {
        public TransColumnPropertiesData colData;

        public FAgainstInvNoFill(int position, string address)
        {
            // FCols.AgInvFill is the column name, which the screens' ButtonProcess serves.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AgInvFill.ToString(),
                Caption = "Fill",
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                Width = 60,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Hidden check box whose grid name is FQFP but whose table column is Inclusive. It sets
    /// TableColumnName without a TableName.
    /// </summary>
    public struct AccERPFillQtyFromPendings
    {
        public TransColumnPropertiesData colData;

        public AccERPFillQtyFromPendings(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FQFP.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableColumnName = AccERPTableColumns.Inclusive.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "FQFP",
                ToolTip = "Fill Qty From Pendings"
            };
        }
    }


    /// <summary>
    /// Uses the Bool data type rather than CheckBox. OtherTabId is the underlying integer of
    /// FOtherTabs.Productmulti_ExchangeMode, which is what Convert.ToInt32 returns for an enum
    /// value.
    /// </summary>
    public struct AccERPExchange
    {
        public TransColumnPropertiesData colData;

        public AccERPExchange(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Ex.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.Productmulti_ExchangeMode),

                Position = position,
                Address = address,
                ToolTip = "Exchange",
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Hidden, bold, dark-green check box with no table binding.
    /// </summary>
    public struct AccERPDoNotAppendQty
    {
        public TransColumnPropertiesData colData;

        public AccERPDoNotAppendQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DNAQWS.ToString(), //DoNotAppendQtyWhileScanning
                DataType = FDataTypes.CheckBox.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "DoNot Append Qty While Scanning",
                Foreground = System.Windows.Media.Colors.DarkGreen.ToString(),
                FontWeight = "Bold"
            };
        }
    }


    /// <summary>
    /// Hidden, bold, dark-blue check box stored in the IneligibleITC column of the
    /// FI_Trans_FIneligibleITC table.
    /// </summary>
    public struct AccERPIneligibleITC
    {
        public TransColumnPropertiesData colData;

        public AccERPIneligibleITC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.IneligibleITC.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = AccERPTables.FI_Trans_FIneligibleITC.ToString(),
                TableColumnName = AccERPTableColumns.IneligibleITC.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Ineligible ITC",
                Foreground = System.Windows.Media.Colors.DarkBlue.ToString(),
                FontWeight = "Bold"
            };
        }
    }

    /// <summary>
    /// Button column whose name comes from GetUserFormEnums rather than AccERPColNames. Any handler
    /// that matches buttons by column name must compare against that enum's text.
    /// </summary>
    public struct AccERPEWaybillDetails
    {
        public TransColumnPropertiesData colData;

        public AccERPEWaybillDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = GetUserFormEnums.EWaybillDetails.ToString(), //EWaybillDetails
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "E-Waybill Details",
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden button column, 60 wide, also named from GetUserFormEnums, with no caption and only a
    /// tooltip.
    /// </summary>
    public struct AccERPOnlineStockSearch
    {
        public TransColumnPropertiesData colData;

        public AccERPOnlineStockSearch(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = GetUserFormEnums.OSS.ToString(), //OnlineStockSearch
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                Width = 60,
                ToolTip = "Online Stock Search"
            };
        }
    }

    /// <summary>
    /// Hidden button, 230 wide, that links to the FOtherTabs.GetProducts tab. AccERPSIGetProductsUC
    /// applies its screen configuration under the same tab id. It uses the VerifyDateAndOpenPopup
    /// edit category and has Enter disabled.
    /// </summary>
    public struct AccERPGetProducts
    {
        public TransColumnPropertiesData colData;

        public AccERPGetProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.GetProducts.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.GetProducts),

                Position = position,
                Address = address,
                Caption = "Get Products",
                IsHidden = true,
                DisableEnterKey = true,
                Width = 230,
                EditCatogery = EditCatogery.VerifyDateAndOpenPopup.ToString()
            };
        }
    }

    /// <summary>
    /// First of eight ZRA templates, from ZRARcptNo to ZRAQRCodeUrl, whose settings are identical
    /// except for ColumnName. Each is a hidden, read-only popup string column with no table
    /// binding, so a change to one usually has to be made to all eight.
    /// </summary>
    public struct ZRARcptNo
    {
        public TransColumnPropertiesData colData;

        public ZRARcptNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.RcptNo.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same hidden, read-only popup string settings as ZRARcptNo, keyed by InvoiceNo.
    /// </summary>
    public struct ZRAInvoiceNo
    {
        public TransColumnPropertiesData colData;

        public ZRAInvoiceNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.InvoiceNo.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same settings as the other ZRA templates, keyed by IntrlData.
    /// </summary>
    public struct ZRAIntrlData
    {
        public TransColumnPropertiesData colData;

        public ZRAIntrlData(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.IntrlData.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same settings as the other ZRA templates, keyed by RcptSign.
    /// </summary>
    public struct ZRARcptSign
    {
        public TransColumnPropertiesData colData;

        public ZRARcptSign(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.RcptSign.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The column has the String data type, so this date is held as text and never parsed as a Date
    /// column.
    /// </summary>
    public struct ZRAVsdcRcptPbctDate
    {
        public TransColumnPropertiesData colData;

        public ZRAVsdcRcptPbctDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.VsdcRcptPbctDate.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same settings as the other ZRA templates, keyed by SdcId.
    /// </summary>
    public struct ZRASdcId
    {
        public TransColumnPropertiesData colData;

        public ZRASdcId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SdcId.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same settings as the other ZRA templates, keyed by MRCNo.
    /// </summary>
    public struct ZRAMRCNo
    {
        public TransColumnPropertiesData colData;

        public ZRAMRCNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.MRCNo.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Last of the eight ZRA templates. The URL is held as a plain read-only string.
    /// </summary>
    public struct ZRAQRCodeUrl
    {
        public TransColumnPropertiesData colData;

        public ZRAQRCodeUrl(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.QRCodeUrl.ToString(),
                DataType = FDataTypes.String.ToString(),

                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }

  

    /// <summary>
    /// Button that links to the FOtherTabs.InvoicesSearch tab. Unlike most templates here it does
    /// not set IsHidden, so it keeps the default that TransColumnPropertiesData gives.
    /// </summary>
    public struct AccGetData
    {
        public TransColumnPropertiesData colData;

        public AccGetData(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.GetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.InvoicesSearch),

                Position = position,
                Address = address,
                Caption = "Invoices Search",
                ToolTip = "Search Cretiria"
            };
        }
        }

    /// <summary>
    /// First of three hidden, read-only linked-data columns, with AccLinkedRNo and AccLinkedQty,
    /// all stored in the FLinkedDataSetoff table. This one holds the linked transaction id as an
    /// Int.
    /// </summary>
    public struct AccLinkedVoucherNo
    {
        public TransColumnPropertiesData colData;

        public AccLinkedVoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.Int.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.LinkedTransId.ToString(),

                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true

            };
        }
    }

    /// <summary>
    /// The linked RNo uses the Long data type, while the linked transaction id above uses Int.
    /// </summary>
    public struct AccLinkedRNo
    {
        public TransColumnPropertiesData colData;

        public AccLinkedRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Long.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.LinkedRNo.ToString(),

                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true

            };
        }
    }

    /// <summary>
    /// The grid key is FCols.Q, but the value maps to the PendingSetoffValue column of
    /// FLinkedDataSetoff. A lookup by table column name therefore finds it under a different name
    /// than a lookup by grid key.
    /// </summary>
    public struct AccLinkedQty
    {
        public TransColumnPropertiesData colData;

        public AccLinkedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Q.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.Decimal.ToString(),
                TableName = AccERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = AccERPTableColumns.PendingSetoffValue.ToString(),

                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true

            };
        }
    }

    /// <summary>
    /// Decimal column keyed by AccGetEnums.ExQty. It is marked both required and read-only, so a
    /// user cannot type the value; it has to be filled by code. It sets no IsHidden and no table
    /// binding.
    /// </summary>
    public struct AccBalQty
    {
        public TransColumnPropertiesData colData;

        public AccBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccGetEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),

                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden button with a LightSeaGreen background that links to the FOtherTabs.HSNTaxSummary
    /// tab.
    /// </summary>
    public struct AccERPHSNTaxSummary
    {
        public TransColumnPropertiesData colData;

        public AccERPHSNTaxSummary(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.HSNSummary.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.HSNTaxSummary),


                Position = position,
                Address = address,
                Caption = "HSN Summary",
                IsHidden = true,
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden check box, 120 wide, stored in the FI_Trans_ZRASmartInvoice table. TableColumnName is
    /// taken from AccERPColNames, so the stored column name equals the grid name. It also carries a
    /// CommonMst entry whose Name is "1".
    /// </summary>
    public struct AccERPIsZRASmartInvoice
    {
        public TransColumnPropertiesData colData;

        public AccERPIsZRASmartInvoice(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.IsZRASmartInvoice.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),

                Position = position,
                Address = address,
                Caption = "ZRA Smart Invoice",
                Width = 120,
                CommonMst = new CommonMstData { Name = "1" },

                IsHidden = true,
                TableName = AccERPTables.FI_Trans_ZRASmartInvoice.ToString(),
                TableColumnName = AccERPColNames.IsZRASmartInvoice.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden check box, 120 wide, with no table binding.
    /// </summary>
    public struct AccERPUploadDirectSmartInvoice //UploadDirectSmartInvoice
    {
        public TransColumnPropertiesData colData;

        public AccERPUploadDirectSmartInvoice(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.UploadDirectSmartInvoice.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),

                Position = position,
                Address = address,
                Caption = "Upload Direct SmartInvoic",
                Width = 120,

                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Hidden check box, 120 wide, with no table binding, like the one above.
    /// </summary>
    public struct AccERPDisableSmartInvoicePrompt //DisableSmartInvoicePrompt
    {
        public TransColumnPropertiesData colData;

        public AccERPDisableSmartInvoicePrompt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DisableSmartInvoicePrompt.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),

                Position = position,
                Address = address,
                Caption = "Disable SmartInvoice Prompt",
                Width = 120,

                IsHidden = true
            };
        }
    }

    /// <summary>
    /// This template and the next three use string literals as column names. Renaming one means
    /// changing every place that compares against the same literal.
    /// </summary>
    public struct AccGetImports
    {
        public TransColumnPropertiesData colData;
        public AccGetImports(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "GetImports",
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                ToolTip = "Get Imports",
                Caption = "Get Imports",
            };
        }
    }
    /// <summary>
    /// Button column keyed by the literal "UpdateImports". It sets no IsHidden.
    /// </summary>
    public struct AccUpdateImports
    {
        public TransColumnPropertiesData colData;
        public AccUpdateImports(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "UpdateImports",
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                ToolTip = "Update Imports",
                Caption = "Update Imports",
            };
        }
    }

    /// <summary>
    /// Button column keyed by the literal "GetPurchases", with the same caption and tooltip.
    /// </summary>
    public struct AccGetPurchases
    {
        public TransColumnPropertiesData colData;
        public AccGetPurchases(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "GetPurchases",
                DataType = FDataTypes.Button.ToString(),

                Position = position,
                Address = address,
                Caption = "Get Purchases",
                ToolTip = "Get Purchases"
            };
        }
    }

    /// <summary>
    /// Date column with a tooltip and no caption.
    /// </summary>
    public struct AccLastReqDate
    {
        public TransColumnPropertiesData colData;
        public AccLastReqDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "LastReqDate",
                DataType = FDataTypes.Date.ToString(),

                Position = position,
                Address = address,
                ToolTip = "Last Req Date"
            };
        }
    }

    /// <summary>
    /// The column name is the dotted literal "Product.Name". MstTypeGroup holds the Product group
    /// as a long id, and the column is a read-only popup, 110 wide.
    /// </summary>
    public struct AccERPProductName
    {
        public TransColumnPropertiesData colData;

        public AccERPProductName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Product.Name",
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Product) },
                Caption = "Product",
                Position = position,
                Address = address,
                IsPopupColumn = true,
                IsReadOnly = true,
                Width = 110
            };
        }
    }

    /// <summary>
    /// Hidden popup column keyed by FCols.NLC, using the Byte data type.
    /// </summary>
    public struct AccERPWOPNLC
    {
        public TransColumnPropertiesData colData;

        public AccERPWOPNLC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.NLC.ToString(),
                DataType = FDataTypes.Byte.ToString(),

                Caption = "NLC",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsPopupColumn = true
            };
        }
    }


    /// <summary>
    /// Of the four columns at the end of the file, this is the only one that sets none of IsHidden,
    /// IsReadOnly or IsPopupColumn. The rate is a Double.
    /// </summary>
    public struct AccERPWOPRate
    {
        public TransColumnPropertiesData colData;

        public AccERPWOPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.R.ToString(),
                DataType = FDataTypes.Double.ToString(),

                Caption = "Rate",
                Position = position,
                Address = address,
                Width = 110
            };
        }
    }

    /// <summary>
    /// Visible read-only popup column keyed by FCols.G, using the Byte data type.
    /// </summary>
    public struct AccERPHGross
    {
        public TransColumnPropertiesData colData;

        public AccERPHGross(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.G.ToString(),
                DataType = FDataTypes.Byte.ToString(),

                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsPopupColumn = true
            };
        }
    }

    /// <summary>
    /// Hidden popup column keyed by FCols.M, using the Byte data type.
    /// </summary>
    public struct AccERPWOPMRP
    {
        public TransColumnPropertiesData colData;

        public AccERPWOPMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.M.ToString(),
                DataType = FDataTypes.Byte.ToString(),

                Caption = "MRP",
                Position = position,
                Address = address,
                Width = 110,
                IsPopupColumn = true,
                IsHidden = true
            };
        }
    }
}
