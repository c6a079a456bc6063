/*
 * Builds grid column definitions for ERP transaction screens. Each struct's constructor fills one
 * TransColumnPropertiesData with fixed settings: column name, data type, caption, width, flags,
 * and an optional table binding or master-type group. It exposes the result through the public
 * colData field. Callers supply only Position and Address, plus read-only, hidden, required or
 * width values for some structs, so each struct fixes what a column is and the caller decides
 * where it sits. Several customer structs also have a constructor that takes position by ref,
 * hands out its current value and advances the caller's counter, so a layout can place consecutive
 * columns without numbering them by hand.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using FI_URALib;
using System;
using System.Windows;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Hidden boolean column named AmountReturn. Its storage is recorded as the CB column of the
    /// sales header table, the same TableName and TableColumnName pair that ERPCB uses, so a change
    /// to that mapping has to be made in both structs.
    /// </summary>
    public struct ERPAmountReturn
    {
        /// <summary>
        /// Holds the finished column definition. Like every colData in this file, it is assigned
        /// only inside a declared constructor, so a value of this struct created any other way
        /// carries no definition.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied into the definition unchanged; no range or null check
        /// happens here.
        /// </summary>
        public ERPAmountReturn(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.AmountReturn.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Amount Return"
            };
        }
    }
    /// <summary>
    /// Find-button column typed FDataTypes.Find with no caption or tooltip; the caller chooses
    /// whether it is hidden through isHiden.
    /// </summary>
    public struct Find
    {
        public TransColumnPropertiesData colData;
        public Find(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.Find.ToString(),
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                IsHidden = isHiden,
            };
        }
    }
    /// <summary>
    /// Uses the same FDataTypes.Find data type as Find but is named Refresh and has a tooltip about
    /// clearing found products, so the two differ only in name and tooltip.
    /// </summary>
    public struct Refresh
    {
        public TransColumnPropertiesData colData;
        public Refresh(int position, string address,bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.Refresh.ToString(),
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Clear Find Products",
                IsHidden = isHiden,
            };
        }
    }
    /// <summary>
    /// Another FDataTypes.Find column, captioned "FQ", whose tooltip describes filling the
    /// available quantity into the issue quantity; isHiden sets its visibility.
    /// </summary>
    public struct FillQty
    {
        public TransColumnPropertiesData colData;
        public FillQty(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FillQty.ToString(),
                DataType = FDataTypes.Find.ToString(),
                Caption = "FQ",
                Position = position,
                Address = address,
                ToolTip = "Fill Avl Qty to Qty Issue",
                IsHidden = isHiden,
            };
        }
    }
    /// <summary>
    /// Required combo column for the destination branch. Its list source is the Branch master-type
    /// group, given as an MstType whose Id is the enum value converted to Int64.
    /// </summary>
    public struct ERPSTToBranch
    {
        public TransColumnPropertiesData colData;

        public ERPSTToBranch(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ToBranchId.ToString(),
                DataType = FDataTypes.ComboBoxEnum.ToString(),
                IsRequired = true,
                Caption = "To Branch",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Branch) },
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Required combo column for the destination location, sourced from the Locations master-type
    /// group. Unlike ERPSTToBranch and ERPToStorageBin, it sets no caption.
    /// </summary>
    public struct ERPToLocation
    {
        public TransColumnPropertiesData colData;

        public ERPToLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ToLocationId.ToString(),
                DataType = FDataTypes.ComboBoxEnum.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Locations) },
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Required combo column for the destination storage bin, sourced from the StorageBins group.
    /// It is the only destination column here that also records a table binding, to the
    /// StorageBinId column of stcmStockInfo.
    /// </summary>
    public struct ERPToStorageBin
    {
        public TransColumnPropertiesData colData;

        public ERPToStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ToBinId.ToString(),
                DataType = FDataTypes.ComboBoxEnum.ToString(),
                Caption = "To StorageBin",
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.StorageBins) },
                TableName = FTables.stcmStockInfo.ToString(),
                TableColumnName = FTableColumns.StorageBinId.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Read-only numeric column for available quantity, 80 wide. DataType is the literal "Numeric"
    /// rather than text taken from FDataTypes.
    /// </summary>
    public struct ERPSPAvlQty
    {
        public TransColumnPropertiesData colData;
        public ERPSPAvlQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.SPAvlQty.ToString(),
                DataType = "Numeric",
                Caption = "Avl Qty",
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Editable quantity column, 80 wide, with DataType given by the literal "Numeric". Its name
    /// comes from FCols.Qty rather than from ERPTransCols, unlike the available-quantity column
    /// beside it.
    /// </summary>
    public struct ERPSPLQty
    {
        public TransColumnPropertiesData colData;
        public ERPSPLQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = "Numeric",
                Caption = "Qty",
                Position = position,
                Address = address,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// Hidden boolean column bound to the CB column of the sales header table. Its EditCatogery is
    /// All, where several other columns in this file use Nill.
    /// </summary>
    public struct ERPCB
    {
        public TransColumnPropertiesData colData;
        public ERPCB(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CB.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Credi Bill",
                EditCatogery = EditCatogery.All.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only popup column holding the customer id. It is bound to CustomerId of the
    /// sales header table and sourced from the Customers master-type group.
    /// </summary>
    public struct ERPCustomerId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Passes the current position to the other constructor and then increments the caller's
        /// variable. With position at 5, this column gets 5 and the caller's variable becomes 6,
        /// ready for the next column.
        /// </summary>
        public ERPCustomerId(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustomerId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CustomerId.ToString(),
                DataType = FDataTypes.TextBoxPopup.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CustomerId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Customers)
                },
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Read-only text column captioned "Customer" that shows the customer name; it has no table
    /// binding.
    /// </summary>
    public struct ERPCustName
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same ref pattern as ERPCustomerId: the column takes the value from before the increment.
        /// </summary>
        public ERPCustName(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Customer",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only text column for the customer's mobile number, captioned "Mobile No".
    /// </summary>
    public struct ERPCustMobileNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Post-increments the ref argument, as the other customer columns do.
        /// </summary>
        public ERPCustMobileNo(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustMobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Mobile No",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden read-only text column for the customer's email. Unlike its neighbours it has only the
    /// by-value constructor, so a layout that numbers columns with a ref counter must pass and
    /// advance the position itself.
    /// </summary>
    public struct ERPCustEmail
    {
        public TransColumnPropertiesData colData;
        public ERPCustEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustEmail.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Email",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Hidden read-only popup text column for the first address line. ERPCustAddress2,
    /// ERPCustAddress3 and ERPCustGSTN follow the same pattern and differ only in ColumnName and
    /// Caption.
    /// </summary>
    public struct ERPCustAddress1
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Advances the caller's counter. Calling the three address constructors and the GSTN
        /// constructor in a row, starting at position 10, gives them 10, 11, 12 and 13 and leaves
        /// the counter at 14.
        /// </summary>
        public ERPCustAddress1(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustAddress1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustAddress1.ToString(),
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
    /// <summary>
    /// Second address line, with the same flags as ERPCustAddress1.
    /// </summary>
    public struct ERPCustAddress2
    {
        public TransColumnPropertiesData colData;
        public ERPCustAddress2(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustAddress2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustAddress2.ToString(),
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
    /// <summary>
    /// Third address line, with the same flags as ERPCustAddress1.
    /// </summary>
    public struct ERPCustAddress3
    {
        public TransColumnPropertiesData colData;
        public ERPCustAddress3(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustAddress3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustAddress3.ToString(),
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
    /// Hidden read-only popup text column for the customer's GSTN.
    /// </summary>
    public struct ERPCustGSTN
    {
        public TransColumnPropertiesData colData;
        public ERPCustGSTN(ref int position, string address) : this(position++, address)
        {
        }

        public ERPCustGSTN(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CustGSTN.ToString(),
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
    /// Hidden read-only popup combo column named from FCols.StateCode and captioned "State". It has
    /// no MstTypeGroup, so its item list is not set here.
    /// </summary>
    public struct ERPCustState
    {
        public TransColumnPropertiesData colData;
        public ERPCustState(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.StateCode.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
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
    /// Serial-number text column, 250 wide, named from FCols.Barcodes, with the Enter key disabled.
    /// ERPBarcodes and ERPStrBBarcode share this column name but differ in data type, caption and
    /// flags.
    /// </summary>
    public struct ERPStrBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPStrBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                DisableEnterKey = true,
                Caption = "Serial No",
                Width = 250,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Find-type "Add" button named HRawGet, with the Enter key disabled.
    /// </summary>
    public struct ERPHRawAdd
    {
        public TransColumnPropertiesData colData;
        public ERPHRawAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HRawGet.ToString(),
                Caption = "Add",
                DataType = FDataTypes.Find.ToString(),
                DisableEnterKey = true,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Hidden boolean column for barcode uniqueness, 60 wide, with EditCatogery Nill and the header
    /// check box disabled. It records a binding to the MB column of the ERP products table, while
    /// ERPIsUnique uses the same column name without any of these settings.
    /// </summary>
    public struct ERPIsBarcodeUnique
    {
        public TransColumnPropertiesData colData;
        public ERPIsBarcodeUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IsBarcodeUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 60,
                EditCatogery = EditCatogery.Nill.ToString(),
                DoNotEnableHeaderCheckBox = true,
                IsHidden = true,
                TableName = ERPTables.FI_Trans_ERP_Products.ToString(),
                TableColumnName = ERPTableColumns.MB.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden Find-type column for barcode details, 150 wide. OtherTabId links it to the
    /// BarcodeInfo member of FOtherTabs, converted to Int32.
    /// </summary>
    public struct ERPBarcodeDetails
    {
        public TransColumnPropertiesData colData;
        public ERPBarcodeDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BarcodeDetails.ToString(),
                Caption = "Barcode Details",
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true,
                OtherTabId = Convert.ToInt32(CalroVio.Enums.FOtherTabs.BarcodeInfo)
            };
        }
    }
    /// <summary>
    /// Find-type "Add" button named BOMMBAdd, 60 wide.
    /// </summary>
    public struct ERPBOMHMBAdd
    {
        public TransColumnPropertiesData colData;
        public ERPBOMHMBAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BOMMBAdd.ToString(),
                Caption = "Add",
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }
    }
    /// <summary>
    /// Find-type "Add" button, 60 wide, whose name comes from ProductionColNames.PAdd; the only
    /// other column here named from that enum is HFinishedGood.
    /// </summary>
    public struct ERPAddlIssuesAdd
    {
        public TransColumnPropertiesData colData;
        public ERPAddlIssuesAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.PAdd.ToString(),
                Caption = "Add",
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }
    }
    /// <summary>
    /// Serial-number text column like ERPStrBarcodes (250 wide, Enter disabled), but named
    /// HBarcodes, which is the same name ERPHBarcodes uses.
    /// </summary>
    public struct ERPSeiralBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPSeiralBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HBarcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                DisableEnterKey = true,
                Caption = "Serial No",
                Width = 250,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Label column, 200 wide, for the number of items. DataType is the literal "Label", and
    /// ERPNoOfItems differs from this struct only in its ColumnName.
    /// </summary>
    public struct ERPHNoOfItems
    {
        public TransColumnPropertiesData colData;
        public ERPHNoOfItems(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HNoOfItems.ToString(),
                Caption = "No Of Items",
                DataType = "Label",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Find-type Add column, 80 wide, with no caption, the Enter key disabled and EditCatogery
    /// Nill.
    /// </summary>
    public struct ERPAdd
    {
        public TransColumnPropertiesData colData;
        public ERPAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.Add.ToString(),
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                DisableEnterKey = true,
                EditCatogery = EditCatogery.Nill.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden editable combo column for product alias, 190 wide. Its MstType carries both the
    /// ProductAlias group Id and the enum's name, and DisplayMemberPath "Alias" names the item
    /// property that is displayed.
    /// </summary>
    public struct ERPProductAlias
    {
        public TransColumnPropertiesData colData;
        public ERPProductAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductAlias.ToString(),
                DataType = FDataTypes.ComboBoxEditable.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.ProductAlias),
                    Name=CalroVio.Enums.MstTypeGroups.ProductAlias.ToString()
                },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true,
                DisplayMemberPath = "Alias",
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Boolean column, 140 wide, for allowing negative stock; the caption and tooltip give the same
    /// words, one without a space.
    /// </summary>
    public struct ERPAllowNegativeStock
    {
        public TransColumnPropertiesData colData;
        public ERPAllowNegativeStock(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.AllowNegativeStock.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 140,
                Caption = "Allow NegativeStock",
                ToolTip = "Allow Negative Stock"
            };
        }
    }

    /// <summary>
    /// Combo column named BBarcodes, captioned "Barcodes", 250 wide, with Enter disabled; it sets
    /// no MstTypeGroup.
    /// </summary>
    public struct ERPStrSPBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPStrSPBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BBarcodes.ToString(),
                DataType = FDataTypes.ComboBoxEnum.ToString(),
                DisableEnterKey = true,
                Caption = "Barcodes",
                Width = 250,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Hidden text column for negative barcodes, with the same caption, width and Enter handling as
    /// ERPStrSPBarcodes.
    /// </summary>
    public struct ERPStrSPNegativeBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPStrSPNegativeBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.NegativeBarcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                DisableEnterKey = true,
                IsHidden = true,
                Caption = "Barcodes",
                Width = 250,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Editable numeric quantity column, 60 wide, named BHQty.
    /// </summary>
    public struct ERPBHQty
    {
        public TransColumnPropertiesData colData;
        public ERPBHQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BHQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Width = 60,
                Caption = "Qty",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Read-only numeric balance column, 60 wide, captioned "Bal Qty"; ERPBBalQty is identical
    /// apart from its ColumnName.
    /// </summary>
    public struct ERPBHBalQty
    {
        public TransColumnPropertiesData colData;
        public ERPBHBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BHBalQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Width = 60,
                IsReadOnly = true,
                Caption = "Bal Qty",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Read-only balance quantity column named BBalQty.
    /// </summary>
    public struct ERPBBalQty
    {
        public TransColumnPropertiesData colData;
        public ERPBBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BBalQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Width = 60,
                IsReadOnly = true,
                Caption = "Bal Qty",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Label column for the number of items, named NoOfItems.
    /// </summary>
    public struct ERPNoOfItems
    {
        public TransColumnPropertiesData colData;
        public ERPNoOfItems(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.NoOfItems.ToString(),
                Caption = "No Of Items",
                DataType = "Label",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Boolean column named from FCols.IsBarcodeUnique that sets only caption, position and
    /// address.
    /// </summary>
    public struct ERPIsUnique
    {
        public TransColumnPropertiesData colData;
        public ERPIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IsBarcodeUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Read-only combo column, 150 wide, named from FCols.Barcodes, with no caption.
    /// </summary>
    public struct ERPStrBBarcode
    {
        public TransColumnPropertiesData colData;
        public ERPStrBBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Editable numeric quantity column, 60 wide, named BBQty.
    /// </summary>
    public struct ERPBBQty
    {
        public TransColumnPropertiesData colData;
        public ERPBBQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BBQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Qty",
                Width = 60,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Hidden read-only text column, 100 wide, for rate conversion.
    /// </summary>
    public struct ERPRateConversion
    {
        public TransColumnPropertiesData colData;
        public ERPRateConversion(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RateConversion.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate Conversion",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// RealNumeric column, 100 wide, for MRP margin; the caller decides whether it is read-only.
    /// </summary>
    public struct ERPMRPMargin
    {
        public TransColumnPropertiesData colData;
        public ERPMRPMargin(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.MRPMargin.ToString(),
                DataType = FDataTypes.RealNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP Margin",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// MRP column of type Decimal. Its two constructors differ only in how the width is set.
    /// </summary>
    public struct ERPMRP
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses a fixed width of 120.
        /// </summary>
        public ERPMRP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = 120,
                IsReadOnly = isReadonly,
            };
        }
        /// <summary>
        /// Same settings with a caller-supplied width, so ERPMRP(p, a, r, 120) gives the same
        /// definition as the three-argument form.
        /// </summary>
        public ERPMRP(int position, string address, bool isReadonly,double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = width,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// EFD column typed DateTime, 120 wide; the caller decides whether it is read-only.
    /// </summary>
    public struct ERPEFD
    {
        public TransColumnPropertiesData colData;
        public ERPEFD(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.EFD.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "EFD",
                IsReadOnly = isReadonly,
                Width = 120
            };
        }
    }
    /// <summary>
    /// Shares the EFD column name with ERPEFD and differs from it only in DataType, which here is
    /// TextBox.
    /// </summary>
    public struct ERPEFDStr
    {
        public TransColumnPropertiesData colData;
        public ERPEFDStr(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.EFD.ToString(),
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
    /// Editable combo column for the finished good, 300 wide with a label width of 100. It is bound
    /// to FinishedGoodId of the stock production header and sourced from the ProductAlias group.
    /// Its Id is converted with ToInt32, where the other groups in this file use ToInt64.
    /// </summary>
    public struct HFinishedGood
    {
        public TransColumnPropertiesData colData;
        public HFinishedGood(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                DataType = FDataTypes.ComboBoxEditable.ToString(),
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.FinishedGoodId.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.ProductAlias) },
                Position = position,
                Address = address,
                Width = 300,
                LabelWidth = 100,
            };
        }
    }
    /// <summary>
    /// Required numeric quantity column, 60 wide, bound to FGQty of the stock production header,
    /// with EditCatogery Nill. It also sets CommonMst to an entry whose Name is "1".
    /// </summary>
    public struct ERPSPQty
    {
        public TransColumnPropertiesData colData;
        public ERPSPQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FGQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.FGQty.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60,
                CommonMst = new CommonMstData() { Name = "1" },
                EditCatogery = EditCatogery.Nill.ToString()
            };
        }
    }
    /// <summary>
    /// Find-type column named HMBAdd, captioned "MB", 60 wide.
    /// </summary>
    public struct ERPHMBAdd
    {
        public TransColumnPropertiesData colData;
        public ERPHMBAdd(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HMBAdd.ToString(),
                Caption = "MB",
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }
    /// <summary>
    /// Boolean uniqueness column bound to the stock production header. Its TableColumnName comes
    /// from ERPTransCols.HIsUnique, the same source as its ColumnName, rather than from
    /// ERPTableColumns.
    /// </summary>
    public struct ERPHIsUnique
    {
        public TransColumnPropertiesData colData;
        public ERPHIsUnique(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HIsUnique.ToString(),
                Caption = "Is Unique",
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTransCols.HIsUnique.ToString(),
            };
        }
    }
    /// <summary>
    /// Combo column for BOM, 300 wide, bound to BOMId of the stock production header; no
    /// MstTypeGroup is set.
    /// </summary>
    public struct ERPBOM
    {
        public TransColumnPropertiesData colData;
        public ERPBOM(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BOMId.ToString(),
                Caption = "BOM",
                DataType = FDataTypes.ComboBoxEnum.ToString(),
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.BOMId.ToString(),
                Position = position,
                Address = address,
                Width = 300,
            };
        }
    }
    /// <summary>
    /// Find-type "Get" button named BOMGet.
    /// </summary>
    public struct ERPGet
    {
        public TransColumnPropertiesData colData;
        public ERPGet(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BOMGet.ToString(),
                Caption = "Get",
                DataType = FDataTypes.Find.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Barcode text column, 120 wide, with no caption; the caller decides whether it is read-only
    /// and required.
    /// </summary>
    public struct ERPBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPBarcodes(int position, string address,bool isReadOnly,bool isrequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
              
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly=isReadOnly,
                IsRequired=isrequired,
            };
        }
    }
    /// <summary>
    /// Like ERPBarcodes, but named HBarcodes and captioned "Barcodes".
    /// </summary>
    public struct ERPHBarcodes
    {
        public TransColumnPropertiesData colData;
        public ERPHBarcodes(int position, string address, bool isReadOnly, bool isrequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HBarcodes.ToString(),
                DataType = FDataTypes.TextBox.ToString(),

                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsRequired = isrequired,
                Caption="Barcodes"
            };
        }
    }
    /// <summary>
    /// RealNumeric column, 100 wide, for the amount the P rate is increased by.
    /// </summary>
    public struct ERPPRateIncBy
    {
        public TransColumnPropertiesData colData;
        public ERPPRateIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PRateIncBy.ToString(),
                DataType = FDataTypes.RealNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "PRate Inc By",
                Width = 100,
            };
        }
    }
    /// <summary>
    /// Matching RealNumeric column, 100 wide, for the decrease.
    /// </summary>
    public struct ERPPRateDecBy
    {
        public TransColumnPropertiesData colData;
        public ERPPRateDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PRateDecBy.ToString(),
                DataType = FDataTypes.RealNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "PRate Dec By",
                Width = 100,
            };
        }
    }
    /// <summary>
    /// P Rate column, RealNumeric, 100 wide; the caller sets both read-only and hidden.
    /// </summary>
    public struct ERPPRate
    {
        public TransColumnPropertiesData colData;
        public ERPPRate(int position, string address, bool isReadonly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.PRate.ToString(),
                DataType = FDataTypes.RealNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = 100,
                IsHidden = isHidden,
                IsReadOnly = isReadonly
            };
        }
    }
    /// <summary>
    /// P Cost column, RealNumeric, 100 wide. The isEnable argument is what sets IsHidden, so
    /// passing true for it hides the column.
    /// </summary>
    public struct ERPPCost
    {
        public TransColumnPropertiesData colData;
        public ERPPCost(int position, string address, bool isReadonly,bool isEnable)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PCost.ToString(),
                DataType = FDataTypes.RealNumeric.ToString(),
                Position = position,
                Address = address,
                Caption = "P Cost",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden=isEnable
            };
        }
    }
    /// <summary>
    /// Hidden read-only Decimal column, 100 wide, for net RSP.
    /// </summary>
    public struct ERPNetRSP
    {
        public TransColumnPropertiesData colData;
        public ERPNetRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.NetRSP.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Net RSP",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Numeric column, 100 wide, for P discount per quantity; the caller sets both read-only and
    /// hidden.
    /// </summary>
    public struct ERPPDiscPerQty
    {
        public TransColumnPropertiesData colData;
        public ERPPDiscPerQty(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PDiscPerQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "P Disc Per Qty",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isHiden
            };
        }
    }
}
