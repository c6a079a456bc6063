/*
 * Builds the column definitions that a transaction screen is put together from. Each struct is a
 * one-shot factory: its constructor fills a TransColumnPropertiesData and exposes it through the
 * public colData field. The structs hold no other state and none of them refers to another.
 * Callers choose placement by passing position and address, which are copied unchanged, and the
 * struct itself fixes every other property. Enum members are turned into their names with
 * ToString, so the column, table and data-type strings match the enum member names exactly.
 * Columns that set TableName and TableColumnName are tied to a header, product or other-info table
 * column; the rest carry no storage mapping here.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Card amount column on the sales header, shown bold at font size 14 with the caption "Card".
    /// The grid name and the stored column name both come from FMCGCols.CardAmt, so the two are
    /// always identical.
    /// </summary>
    public struct FMCGCard
    {
        /// <summary>
        /// Holds the built definition, which is set once in the constructor.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// position and address are passed straight through with no check on either, so any rule
        /// about their range or format belongs to the code that lays out the columns.
        /// </summary>
        public FMCGCard(int position, string address)
        {
            // Fills the definition with an object initializer. Properties not named here keep
            // whatever defaults TransColumnPropertiesData gives them.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CardAmt.ToString(),
                Caption = "Card",
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.CardAmt.ToString(),
            };
        }
    }
    /// <summary>
    /// UPI amount column on the sales header, styled like the card column (bold, size 14) and given
    /// the Normal edit category. No caption is assigned here, unlike the card column.
    /// </summary>
    public struct FMCGUPI
    {
        public TransColumnPropertiesData colData;

        public FMCGUPI(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.UPI.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.UPI.ToString(),
                EditCatogery = EditCatogery.Normal.ToString(),
            };
        }
    }
    /// <summary>
    /// Refund amount column on the sales header. It is read-only, has a fixed height of 30 and uses
    /// a bold size-14 font, so the value is shown but not typed in.
    /// </summary>
    public struct FMCGRefund
    {
        public TransColumnPropertiesData colData;

        public FMCGRefund(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.Refund.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Height = 30,
                FontSize=14,
                FontWeight="Bold",
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.Refund.ToString()
            };
        }
    }
    /// <summary>
    /// Credit voucher number column, a string column that takes its read-only, hidden, popup and
    /// width settings from the caller. DisableEnterKey is always true, whichever flags are passed.
    /// </summary>
    public struct FMCGCVNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// isReadonly, isHidden and isPopup map one to one onto IsReadOnly, IsHidden and
        /// IsPopupColumn, and width maps onto Width. For example, (3, "A1", true, false, true, 120)
        /// gives a visible, read-only popup column 120 wide.
        /// </summary>
        public FMCGCVNo(int position, string address, bool isReadonly, bool isHidden, bool isPopup, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CVNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                IsHidden = isHidden,
                Caption = "CV No",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
                DisableEnterKey = true,
                IsPopupColumn = isPopup,
            };
        }
    }
    /// <summary>
    /// Credit voucher value column on the sales header. It always sits in the popup because
    /// IsPopupColumn is fixed to true; read-only, hidden and width come from the caller.
    /// </summary>
    public struct FMCGCVAmount
    {
        public TransColumnPropertiesData colData;

        public FMCGCVAmount(int position, string address, bool isReadonly, bool isHidden, double width)
        {
            // The grid column is named from FMCGCols.CVAmount but stored under FMCGCols.CVAmt, so
            // the grid name and the table column name differ. Code that matches columns by name
            // has to use the right one of the two.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CVAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.CVAmt.ToString(),
                IsHidden = isHidden,
                Caption = "CV Value",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
                IsPopupColumn = true,
            };
        }
    }
    /// <summary>
    /// Exchange value column: a read-only decimal with the caption "Ex Value" and no table mapping
    /// set here.
    /// </summary>
    public struct FMCGExchangeAmount
    {
        public TransColumnPropertiesData colData;

        public FMCGExchangeAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ExchangeAmt.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Ex Value",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Bill discount rate on the sales header, hidden and placed in the popup. It pairs with the
    /// bill discount amount column below, which has the same flags and table.
    /// </summary>
    public struct FMCGBillDiscRate
    {
        public TransColumnPropertiesData colData;

        public FMCGBillDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BillDiscRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.BillDiscRate.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// Bill discount amount on the sales header, hidden and in the popup like the rate column
    /// above. Only the column names and the caption differ between the two.
    /// </summary>
    public struct FMCGBillDisc
    {
        public TransColumnPropertiesData colData;

        public FMCGBillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BillDisc.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.BillDisc.ToString(),
                IsPopupColumn = true,
            };
        }
    }
    /// <summary>
    /// Hidden button column with the tooltip "Credit Voucher"; OtherTabId links it to the
    /// OtherInfo1 tab.
    /// </summary>
    public struct FMCGCV
    {
        public TransColumnPropertiesData colData;

        public FMCGCV(int position, string address)
        {
            // Convert.ToInt32 on the FOtherTabs member yields the enum's underlying integer, and
            // that integer is what OtherTabId holds. Renumbering the enum changes the tab id
            // stored here.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CV.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.OtherInfo1),
                Position = position,
                Address = address,
                ToolTip = "Credit Voucher",
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden Boolean column on the sales header with the tooltip "Credit Bill", the Normal edit
    /// category and a Version value.
    /// </summary>
    public struct FMCGCB
    {
        public TransColumnPropertiesData colData;

        public FMCGCB(int position, string address)
        {
            // Version is the integer value of FVersion.Version3_0 obtained through
            // Convert.ToInt32, so it follows the enum's numbering rather than a literal.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CB.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.CB.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Credit Bill",
                Version = Convert.ToInt32(FVersion.Version3_0),
                EditCatogery = EditCatogery.Normal.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden Boolean "Refund" flag with the Normal edit category, drawn bold in dark red; no table
    /// mapping is set here.
    /// </summary>
    public struct FMCGRF
    {
        public TransColumnPropertiesData colData;

        public FMCGRF(int position, string address)
        {
            // Colors.DarkRed.ToString() gives the WPF colour as a hex ARGB string, so Foreground
            // carries text, not a brush.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.RF.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Refund",
                EditCatogery = EditCatogery.Normal.ToString(),
                Foreground = System.Windows.Media.Colors.DarkRed.ToString(),
                FontWeight = "Bold",
            };
        }
    }
    /// <summary>
    /// Salesman picker shown as a combo box. Its list is identified by the Salesman member of
    /// MstTypeGroups, and the caller decides whether it can be edited.
    /// </summary>
    public struct FMCGFISalesManId
    {
        public TransColumnPropertiesData colData;

        public FMCGFISalesManId(int position, string address, bool isReadOnly)
        {
            // MstTypeGroup is a new MstType whose Id is the 64-bit value of
            // MstTypeGroups.Salesman. The SalesmanId column below is built the same way, so both
            // columns point at the same master type group.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FISalesmanId.ToString(),
                Caption = "Salesman",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Salesman) },
                Position = position,
                IsReadOnly = isReadOnly,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Salesman id held as a long, 190 wide, and stored in the general transaction header's
    /// ColBigInt1 column. Unlike the combo column above, it uses FCols.SalesmanId and FTables
    /// rather than the FMCG enums.
    /// </summary>
    public struct FMCGSalesManId
    {
        public TransColumnPropertiesData colData;

        public FMCGSalesManId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SalesmanId.ToString(),
                Caption = "Salesman",
                DataType = FDataTypes.Long.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Salesman) },
                TableName = FTables.FI_Trans_Header.ToString(),
                TableColumnName = FTableColumns.ColBigInt1.ToString(),
                Position = position,
                Address = address,
                Width = 190,
            };
        }
    }
    /// <summary>
    /// Hidden Boolean "Amount Return" column, 150 wide. It maps to the sales header under the CB
    /// table column name, the same table column the credit bill column uses.
    /// </summary>
    public struct FMCGAmountReturn
    {
        public TransColumnPropertiesData colData;

        public FMCGAmountReturn(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.AmountReturn.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
                TableColumnName = FMCGCols.CB.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Amount Return",
            };
        }
    }
    /// <summary>
    /// Visible "Invoices Search" button, tied to the InvoicesSearch tab through OtherTabId.
    /// </summary>
    public struct FMCGGetData
    {
        public TransColumnPropertiesData colData;

        public FMCGGetData(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.GetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.InvoicesSearch),
                Position = position,
                Address = address,
                Caption = "Invoices Search",
                ToolTip = "Search Cretiria",
            };
        }
    }
    /// <summary>
    /// Read-only numeric balance quantity column. Its grid name comes from FMCGCols.ExQty, not from
    /// a BalQty member, so lookups by name must use ExQty.
    /// </summary>
    public struct BalQty
    {
        public TransColumnPropertiesData colData;

        public BalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ExQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Bal Qty",
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only link column that carries the linked transaction id under the LinkedTransId
    /// name, with the caption "Linked VNo".
    /// </summary>
    public struct FMCGLinkedVoucherNo
    {
        public TransColumnPropertiesData colData;

        public FMCGLinkedVoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.Link.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only integer column for the linked row number.
    /// </summary>
    public struct FMCGLinkedRNo
    {
        public TransColumnPropertiesData colData;

        public FMCGLinkedRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only numeric linked quantity. Its name comes from FCols rather than FMCGCols,
    /// so it shares naming with the general columns.
    /// </summary>
    public struct FMCGLinkedQty
    {
        public TransColumnPropertiesData colData;

        public FMCGLinkedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LinkedQty.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Read-only case system quantity on the product rows, 100 wide, stored in the products table's
    /// generic ColBigInt4 column.
    /// </summary>
    public struct FMCGCSysQty
    {
        public TransColumnPropertiesData colData;

        public FMCGCSysQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseSystemQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt4.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption= "Case System Qty",
                Width=100
            };
        }
    }
    /// <summary>
    /// Read-only piece system quantity, the piece counterpart of the case column above, stored in
    /// ColBigInt5 of the products table.
    /// </summary>
    public struct FMCGPSysQty
    {
        public TransColumnPropertiesData colData;

        public FMCGPSysQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PSystemQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt5.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Piece System Qty",
                Width = 100
            };
        }
    }
    /// <summary>
    /// Editable case physical quantity on the product rows, with the DataEntry edit category. It
    /// and the piece physical quantity are the only quantity columns here that are not read-only.
    /// </summary>
    public struct FMCGCPhysicalQty
    {
        public TransColumnPropertiesData colData;

        public FMCGCPhysicalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CaseQty.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Physical Qty",
                Width = 100,
                EditCatogery = EditCatogery.DataEntry.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable piece physical quantity, built like the case physical column: DataEntry editing,
    /// width 100 and its own PieceQty table column.
    /// </summary>
    public struct FMCGPPhysicalQty
    {
        public TransColumnPropertiesData colData;

        public FMCGPPhysicalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Physical Qty",
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.PieceQty.ToString(),
                Width = 100,
                EditCatogery = EditCatogery.DataEntry.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only case difference quantity computed from a formula and stored in ColBigInt19 of the
    /// products table.
    /// </summary>
    public struct FMCGCDiffQty
    {
        public TransColumnPropertiesData colData;

        public FMCGCDiffQty(int position, string address)
        {
            // FormulaNew holds the text "Qty-SystemQty", and the code that reads the definition
            // decides how it is evaluated. The piece difference column carries exactly the same
            // text.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CDiffQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Diff Qty",
                Width = 100,
                FormulaNew = "Qty-SystemQty",
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt19.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only piece difference quantity with the same "Qty-SystemQty" formula as the case
    /// column. It is stored in the products table column named by FTableColumns.QtyBilled.
    /// </summary>
    public struct FMCGPDiffQty
    {
        public TransColumnPropertiesData colData;

        public FMCGPDiffQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiffQty.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Diff Qty",
                Width = 100,
                FormulaNew = "Qty-SystemQty",
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.QtyBilled.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only case "diff add" quantity stored in ColBigInt18 of the products table. No formula
    /// is set, so other code has to supply its value.
    /// </summary>
    public struct FMCGDiffAdd
    {
        public TransColumnPropertiesData colData;

        public FMCGDiffAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CDiffAdd.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Diff Add",
                Width = 100,
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt18.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only piece "diff add" quantity stored in ColBigInt2 of the products table, with no
    /// formula.
    /// </summary>
    public struct FMCGPDiffAdd
    {
        public TransColumnPropertiesData colData;

        public FMCGPDiffAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiffAdd.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Diff Add",
                Width = 100,
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt2.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only case "diff less" quantity stored in ColBigInt3 of the products table, with no
    /// formula.
    /// </summary>
    public struct FMCGCDiffLess
    {
        public TransColumnPropertiesData colData;

        public FMCGCDiffLess(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CDiffLess.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Diff Less",
                Width = 100,
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.ColBigInt3.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only piece "diff less" quantity stored in the products table column named by
    /// FTableColumns.PackingSize.
    /// </summary>
    public struct FMCGPDiffLess
    {
        public TransColumnPropertiesData colData;

        public FMCGPDiffLess(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiffLess.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Diff Less",
                Width = 100,
                IsReadOnly = true,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.PackingSize.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only party address line shown in the grid, 150 wide, with no table mapping set here.
    /// </summary>
    public struct FMCGPartyAdd1
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyAdd1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyAddress1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Address1",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Second party address line, read-only and hidden, otherwise matching the first line.
    /// </summary>
    public struct FMCGPartyAdd2
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyAdd2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyAddress2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Address2",
                Width = 150,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Read-only, hidden party email string column, 150 wide.
    /// </summary>
    public struct FMCGPartyEmail
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyEmail.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Email",
                Width = 150,
                IsReadOnly = true,
                IsHidden =true,
            };
        }
    }
    /// <summary>
    /// Read-only party mobile number, visible and 150 wide.
    /// </summary>
    public struct FMCGPartyMobile
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyMobile(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyMobile.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Mobile",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Read-only party GST number taken from FMCGCols.PartyGSTN, visible and 150 wide.
    /// </summary>
    public struct FMCGPartyGST
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyGSTN.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party GST",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Hidden Boolean switch captioned "Credit Limit Validation"; its caption and tooltip carry the
    /// same text.
    /// </summary>
    public struct FMCGCLChbx
    {
        public TransColumnPropertiesData colData;

        public FMCGCLChbx(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ChbxCreditLimit.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit Limit Validation",
                Width = 150,
                IsHidden = true,
                ToolTip = "Credit Limit Validation",
            };
        }
    }
    /// <summary>
    /// Hidden Boolean switch for reference bill number validation, built the same way as the credit
    /// limit switch.
    /// </summary>
    public struct FMCGRefBillNoChbx
    {
        public TransColumnPropertiesData colData;

        public FMCGRefBillNoChbx(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.RefBillNoVal.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Ref Bill No Validation",
                Width = 150,
                IsHidden = true,
                ToolTip = "Ref Bill No Validation",
            };
        }
    }
    /// <summary>
    /// Hidden, read-only party balance, typed as Double rather than Decimal like the amount columns
    /// above.
    /// </summary>
    public struct FMCGPartyBalance
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PartyBalance.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Bal",
                Width = 150,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only party credit limit, also typed as Double so it matches the balance column
    /// beside it.
    /// </summary>
    public struct FMCGPartyCreditLimit
    {
        public TransColumnPropertiesData colData;

        public FMCGPartyCreditLimit(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CreditLimit.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit Limit",
                Width = 150,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Hidden special discount amount, a decimal 85 wide, paired with the 55-wide Fill button that
    /// follows.
    /// </summary>
    public struct FMCGSplDiscAmount
    {
        public TransColumnPropertiesData colData;

        public FMCGSplDiscAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SplDiscAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Spl Disc",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 85,
            };
        }
    }
    /// <summary>
    /// Hidden "Fill" button for the special discount amount, 55 wide.
    /// </summary>
    public struct FMCGSplDiscAmountFill
    {
        public TransColumnPropertiesData colData;

        public FMCGSplDiscAmountFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SplDiscAmountFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 55,
            };
        }
    }
    /// <summary>
    /// Hidden special discount rate, 85 wide, paired with its own Fill button below.
    /// </summary>
    public struct FMCGSplDiscPercentage
    {
        public TransColumnPropertiesData colData;

        public FMCGSplDiscPercentage(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SplDiscPercentage.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Spl DiscRate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85,
            };
        }
    }
    /// <summary>
    /// Hidden "Fill" button for the special discount percentage, 55 wide like the amount Fill
    /// button.
    /// </summary>
    public struct FMCGSplDiscPersFill
    {
        public TransColumnPropertiesData colData;

        public FMCGSplDiscPersFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SplDiscPersFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 55,
            };
        }
    }
    /// <summary>
    /// Hidden From Date column. Together with To Date it bounds a date range, but nothing here
    /// keeps From before To.
    /// </summary>
    public struct FMCGFromDate
    {
        public TransColumnPropertiesData colData;

        public FMCGFromDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.FromDate.ToString(),
                DataType =FDataTypes.Date.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden To Date column, built like From Date.
    /// </summary>
    public struct FMCGToDate
    {
        public TransColumnPropertiesData colData;

        public FMCGToDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden Boolean switch with the tooltip "Calculate All Discounts By Gross"; it has no caption
    /// and no table mapping.
    /// </summary>
    public struct FMCGCalculateAllDiscByGross
    {
        public TransColumnPropertiesData colData;

        public FMCGCalculateAllDiscByGross(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =FMCGCols.CalcAllDiscByGross.ToString(),
                DataType =FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                ToolTip= "Calculate All Discounts By Gross"
                
            };
        }
    }
    /// <summary>
    /// First of five hidden popup string fields stored in the other-info table. The five differ
    /// only in the number used in their column names and captions.
    /// </summary>
    public struct FMCGOtherInfo1
    {
        public TransColumnPropertiesData colData;

        public FMCGOtherInfo1(int position, string address)
        {
            // The grid name and the table column name both come from FMCGCols.OtherInfo1, so the
            // field lands in the column of the same name in FI_Trans_OtherInfo.
            colData = new TransColumnPropertiesData()
            {
                ColumnName =FMCGCols.OtherInfo1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption ="Other Info1",
                Position = position,
                Address = address,
                IsHidden=true,
                IsPopupColumn=true,
                TableName=FMCGTables.FI_Trans_OtherInfo.ToString(),
                TableColumnName=FMCGCols.OtherInfo1.ToString()

            };
        }
    }
    /// <summary>
    /// Second other-info field, with the same layout as the first.
    /// </summary>
    public struct FMCGOtherInfo2
    {
        public TransColumnPropertiesData colData;

        public FMCGOtherInfo2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.OtherInfo2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Other Info2",
                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                TableName = FMCGTables.FI_Trans_OtherInfo.ToString(),
                TableColumnName = FMCGCols.OtherInfo2.ToString()

            };
        }
    }
    /// <summary>
    /// Third other-info field, with the same layout as the first.
    /// </summary>
    public struct FMCGOtherInfo3
    {
        public TransColumnPropertiesData colData;

        public FMCGOtherInfo3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.OtherInfo3.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Other Info3",
                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                TableName = FMCGTables.FI_Trans_OtherInfo.ToString(),
                TableColumnName = FMCGCols.OtherInfo3.ToString()

            };
        }
    }
    /// <summary>
    /// Fourth other-info field, with the same layout as the first.
    /// </summary>
    public struct FMCGOtherInfo4
    {
        public TransColumnPropertiesData colData;

        public FMCGOtherInfo4(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.OtherInfo4.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Other Info4",
                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                TableName = FMCGTables.FI_Trans_OtherInfo.ToString(),
                TableColumnName = FMCGCols.OtherInfo4.ToString()

            };
        }
    }
    /// <summary>
    /// Fifth other-info field, with the same layout as the first.
    /// </summary>
    public struct FMCGOtherInfo5
    {
        public TransColumnPropertiesData colData;

        public FMCGOtherInfo5(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.OtherInfo5.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Other Info5",
                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true,
                TableName = FMCGTables.FI_Trans_OtherInfo.ToString(),
                TableColumnName = FMCGCols.OtherInfo5.ToString()

            };
        }
    }
    /// <summary>
    /// Hidden, read-only manufacturing date typed as String rather than Date, so the definition
    /// marks it as text, not as a date.
    /// </summary>
    public struct FMCGTransMFGDate
    {
        public TransColumnPropertiesData colData;

        public FMCGTransMFGDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.MFGDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "MFG Date",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly=true,
               
            };
        }
    }
    /// <summary>
    /// Hidden, read-only expiry date, typed as String like the manufacturing date.
    /// </summary>
    public struct FMCGTransExpDate
    {
        public TransColumnPropertiesData colData;

        public FMCGTransExpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ExpiryDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Expiry Date",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                
            };
        }
    }
    /// <summary>
    /// Visible "Apply Schemes" button with no tab link and no table mapping; its action depends on
    /// whatever code handles the button.
    /// </summary>
    public struct ApplySchemes
    {
        public TransColumnPropertiesData colData;

        public ApplySchemes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ApplySchemes.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Apply Schemes",
            };
        }
    }
    /// <summary>
    /// Read-only scheme name, 150 wide, stored under the SchemeName column of the FMCG header table
    /// rather than the sales header used by the amount columns.
    /// </summary>
    public struct FMCGSchemeName
    {
        public TransColumnPropertiesData colData;

        public FMCGSchemeName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SchemeName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Scheme Name",
                Position = position,
                Address = address,
                IsReadOnly=true,
                Width=150,
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.SchemeName.ToString()
            };
        }
    }
}
