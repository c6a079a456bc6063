/*
 * Builds one column description for each named grid column of the transaction screens. Each
 * description is a TransColumnPropertiesData that fixes the column's key, data type, caption,
 * visibility, editability, width and styling, and for some columns the table and field its value
 * is saved to. Every struct has one public colData field, which its constructor fills by copying
 * the caller's position and address unchanged and hard-coding everything else. Only
 * AccHeaderProduct and AccERPDiscStructure read outside state: a login option and a version check.
 * They read it after the initializer runs, so each can change one property. A caller constructs
 * the struct and reads colData, and nothing is kept between calls.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Windows.Media;
namespace SyvoDex.Transactions
{
    /// <summary>
    /// Exchange amount at header level: a read-only Number column saved to the ExchangeAmt field of
    /// AccSalesHeader, so it is shown and stored but never typed into.
    /// </summary>
    public struct AccERPExchangeAmount
    {
        /// <summary>
        /// Set only by the constructor below. A struct made with default, or with new and no
        /// arguments, skips that constructor and leaves colData at its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied without checks. For example, new AccERPExchangeAmount(3,
        /// a) gives colData.Position 3 and Address a, and every other struct in this file does the
        /// same.
        /// </summary>
        public AccERPExchangeAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ExchangeAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Exchange",
                IsReadOnly = true,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.ExchangeAmt.ToString()
            };
        }
    }
    /// <summary>
    /// First of three popup summary columns: charges, deductions and total charges. All three are
    /// hidden, read-only Numbers in bold at font size 14, and the charges and deductions columns
    /// share a Goldenrod background.
    /// </summary>
    public struct AccERPCDCharges
    {
        public TransColumnPropertiesData colData;
        public AccERPCDCharges(int position, string address)
        {
            // Colors.Goldenrod.ToString() turns the WPF colour into its "#AARRGGBB" hex text, so
            // Background holds a string rather than a Color. No TableName is set, so nothing here
            // names a stored field for this column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDCharges.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
                Background = Colors.Goldenrod.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Same settings as AccERPCDCharges, Goldenrod background included. Only the column key and the
    /// caption Deductions differ.
    /// </summary>
    public struct AccERPCDDeductions
    {
        public TransColumnPropertiesData colData;
        public AccERPCDDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDDeductions.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Deductions",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
                Background = Colors.Goldenrod.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Built like the charges and deductions columns, but it is the only column in this file with a
    /// MediumSeaGreen background.
    /// </summary>
    public struct AccERPCDTotalCharges
    {
        public TransColumnPropertiesData colData;
        public AccERPCDTotalCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CDTotalCharges.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Charges",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
                Background = Colors.MediumSeaGreen.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Hidden lookup on the FProductAlias master group, 190 wide, with the Enter key disabled. Its
    /// shown text comes from the Alias member.
    /// </summary>
    public struct AccProductAlias
    {
        public TransColumnPropertiesData colData;
        public AccProductAlias(int position, string address)
        {
            // Convert.ToInt64 on the MstTypeGroups member gives the group's numeric value for Id,
            // and ToString gives its name for Name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductAlias.ToString(),
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FProductAlias), Name = MstTypeGroups.FProductAlias.ToString() },
                Caption = "Product Alias",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true,
                DisplayMemberPath = "Alias",
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Uses the same FProductAlias group as AccProductAlias, but as a Text column that shows Code
    /// and names ProductId as its BindingMember.
    /// </summary>
    public struct AccProductCode
    {
        public TransColumnPropertiesData colData;
        public AccProductCode(int position, string address)
        {
            // BindingMember is the ProductId column key, which is also the key used by
            // AccHeaderProduct.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.Text.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FProductAlias), Name = MstTypeGroups.FProductAlias.ToString() },
                Caption = "Product Code",
                Position = position,
                Address = address,
                Width = 190,
                BindingMember = FCols.ProductId.ToString(),
                DisplayMemberPath = "Code",
                DisableEnterKey = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Visible, required product column at header level, keyed ProductId and 190 wide like the
    /// alias and code columns. Its MstType gets an Id but no Name, unlike the one in
    /// AccProductAlias.
    /// </summary>
    public struct AccHeaderProduct
    {
        public TransColumnPropertiesData colData;
        public AccHeaderProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FProductAlias) },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 190
            };
            // The option is read once, when the struct is constructed, after the initializer has
            // run. A column built before the option changes keeps its earlier type.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                // Only DataType changes, from Lookup to Filterbox. MstTypeGroup, IsRequired, width
                // and the Enter-key setting from the initializer all still apply.
                colData.DataType = FDataTypes.Filterbox.ToString();
            }
        }
    }
    /// <summary>
    /// Required combo of sales return reasons. Its grid key is Description, and its value is stored
    /// in the Reason field of FTransReasons.
    /// </summary>
    public struct AccERPReason
    {
        public TransColumnPropertiesData colData;
        public AccERPReason(int position, string address)
        {
            // The options come from the FSalesReturnReason group, whose Id is the member's numeric
            // value through Convert.ToInt64.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Description.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FSalesReturnReason) },
                TableName = AccERPTables.FTransReasons.ToString(),
                TableColumnName = AccERPTableColumns.Reason.ToString(),
                Caption = "Reason",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required free-text column. Its grid key is PayRefNo, and its value is stored in the Comments
    /// field of FTransReasons, the table the reason combos also use.
    /// </summary>
    public struct AccERPComments
    {
        public TransColumnPropertiesData colData;
        public AccERPComments(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PayRefNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = AccERPTables.FTransReasons.ToString(),
                TableColumnName = AccERPTableColumns.Comments.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Shares its column key, table and Reason field with AccERPReason. Only the option group
    /// (FDebitNoteReason instead of FSalesReturnReason) and the caption differ.
    /// </summary>
    public struct AccERPDbtReason
    {
        public TransColumnPropertiesData colData;
        public AccERPDbtReason(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Description.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FDebitNoteReason) },
                TableName = AccERPTables.FTransReasons.ToString(),
                TableColumnName = AccERPTableColumns.Reason.ToString(),
                Caption = "Debit Note Reason",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Popup summary column with a Plum background, a colour it shares only with AccERPAdjusted. It
    /// is hidden and read-only, so it only shows a value that the screen sets.
    /// </summary>
    public struct AccERPPayments
    {
        public TransColumnPropertiesData colData;
        public AccERPPayments(int position, string address)
        {
            // The column name is Adjustment while the caption is Payments, so a caption does not
            // tell you which field a column holds.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Adjustment.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Payments",
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true,
                Background = Colors.Plum.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Styled like AccERPPayments and keyed Adjusted. Neither of the two names a TableName, so
    /// neither is mapped to a stored field here.
    /// </summary>
    public struct AccERPAdjusted
    {
        public TransColumnPropertiesData colData;
        public AccERPAdjusted(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Adjusted.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Adjusted",
                IsHidden = true,
                IsReadOnly = true,
                Position = position,
                Address = address,
                IsPopupColumn = true,
                Background = Colors.Plum.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Bill discount rate as a hidden popup Decimal, saved to BillDiscRate in AccSalesHeader.
    /// Unlike the summary popups above, it does not set IsReadOnly.
    /// </summary>
    public struct AccERPBillDiscRate
    {
        public TransColumnPropertiesData colData;
        public AccERPBillDiscRate(int position, string address)
        {
            // The LightYellow background is shared only with AccERPBillDisc, which groups the two
            // discount inputs visually in the popup.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BillDiscRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.BillDiscRate.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true,
                Background = Colors.LightYellow.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Companion to AccERPBillDiscRate, with the same LightYellow styling and table, saved to the
    /// BillDisc field. Neither of the two sets IsReadOnly.
    /// </summary>
    public struct AccERPBillDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPBillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BillDisc.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",
                Position = position,
                Address = address,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.BillDisc.ToString(),
                IsPopupColumn = true,
                Background = Colors.LightYellow.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Hidden column of the ControlledPRate type, with no table, caption styling or read-only flag.
    /// Its value is not tied to a stored field here.
    /// </summary>
    public struct AccERPApplyTotalBillDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPApplyTotalBillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ApplyTotalBillDisc.ToString(),
                DataType = FDataTypes.ControlledPRate.ToString(),
                Caption = "Apply Total Bill Disc",
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Read-only, hidden Number for the total bill discount. It has no table, unlike the rate and
    /// amount columns that are saved to AccSalesHeader.
    /// </summary>
    public struct AccERPTotalBillDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPTotalBillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.TotalBillDisc.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Total Bill Disc",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Visible, read-only Decimal in bold with a PaleGreen background, the only column in this file
    /// with that colour.
    /// </summary>
    public struct AccERPRefund
    {
        public TransColumnPropertiesData colData;
        public AccERPRefund(int position, string address)
        {
            // The column name is Refund, the refund the tender split and CalculateRefund write,
            // and it is stored in the Refund field of AccSalesHeader. It has no caption, so the
            // grid shows whatever default it gives a column without one.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Refund.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.Refund.ToString(),
                Background = Colors.PaleGreen.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Integer, 60 wide, captioned InvQty without a space.
    /// </summary>
    public struct AccERPInvQty
    {
        public TransColumnPropertiesData colData;
        public AccERPInvQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.InvQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "InvQty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 60
            };
        }
    }
    /// <summary>
    /// Read-only ComboString keyed Product and 200 wide. It sets no caption, table or hidden flag,
    /// so it is shown.
    /// </summary>
    public struct AccERPComboStringProduct
    {
        public TransColumnPropertiesData colData;
        public AccERPComboStringProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.ComboString.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Button column keyed Add, 80 wide, with the Enter key disabled.
    /// </summary>
    public struct AccERPAdd
    {
        public TransColumnPropertiesData colData;
        public AccERPAdd(int position, string address)
        {
            // EditCatogery CB is applied to this button column. The name is used as it
            // stands, since the enum spells it that way.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                DisableEnterKey = true,
                Position = position,
                Address = address,
                Width = 80,
                EditCatogery = EditCatogery.CB.ToString()
            };
        }
    }
    /// <summary>
    /// Editable Integer, 100 wide, with the PROitQ edit category. It is not read-only, unlike
    /// FSystemQty beside it.
    /// </summary>
    public struct FPhysicalQty
    {
        public TransColumnPropertiesData colData;
        public FPhysicalQty(int position, string address)
        {
            // Physical quantity and SIP quantity both write to Qty in FProducts, so only one of
            // them should appear on a screen.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PhysicalQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                Caption = "Physical Qty",
                Width = 100,
                EditCatogery = EditCatogery.PROitQ.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only counterpart to FPhysicalQty, with the same Integer type and 100 width.
    /// </summary>
    public struct FSystemQty
    {
        public TransColumnPropertiesData colData;
        public FSystemQty(int position, string address)
        {
            // System quantity is read only and saved to FI_Trans_StockAudit under its column name.
            // DiffAdd and DiffLess below are read only with no table, so the grid is
            // left to fill them.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SystemQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "System Qty",
                TableName = FTables.FI_Trans_StockAudit.ToString(),
                TableColumnName = AccERPColNames.SystemQty.ToString(),
                Width = 100
            };
        }
    }
    /// <summary>
    /// Integer column captioned Diff Add, with the same type and width as the other stock-audit
    /// quantity columns.
    /// </summary>
    public struct FDiffAdd
    {
        public TransColumnPropertiesData colData;
        public FDiffAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffAdd.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Add",
                Width = 100,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Mirror of FDiffAdd keyed DiffLess. The two differ only in key and caption.
    /// </summary>
    public struct FDiffLess
    {
        public TransColumnPropertiesData colData;
        public FDiffLess(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffLess.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Less",
                Width = 100,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Editable RM quantity stored in the PhysicalQty field of FStkTransDetails. Its FG partner,
    /// AccERPFGQty, is stored in the Qty field of the same table.
    /// </summary>
    public struct AccERPRMQty
    {
        public TransColumnPropertiesData colData;
        public AccERPRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.RMQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "RM Qty",
                Width = 100,
                TableName = FTables.FStkTransDetails.ToString(),
                TableColumnName = FTableColumns.PhysicalQty.ToString()
            };
        }
    }
    /// <summary>
    /// Required quantity column keyed MainUnitQty but captioned Qty. It is the only column here
    /// that sets CommonMst, here to a CommonMstData whose Name is "1".
    /// </summary>
    public struct AccSIPQty
    {
        public TransColumnPropertiesData colData;
        public AccSIPQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.MainUnitQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 100,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// FG quantity, 100 wide and editable, saved to the Qty field of FStkTransDetails.
    /// </summary>
    public struct AccERPFGQty
    {
        public TransColumnPropertiesData colData;
        public AccERPFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FGQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Qty",
                Width = 100,
                TableName = FTables.FStkTransDetails.ToString(),
                TableColumnName = FTableColumns.Qty.ToString()
            };
        }
    }
    /// <summary>
    /// Header RM quantity with the same caption as AccERPRMQty but a different key. It is 110 wide,
    /// required, and names no table.
    /// </summary>
    public struct AccERPHRMQty
    {
        public TransColumnPropertiesData colData;
        public AccERPHRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HRMQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Caption = "RM Qty",
                Address = address,
                IsRequired = true,
                Width = 110
            };
        }
    }
    /// <summary>
    /// Header counterpart to AccERPFGQty, built like AccERPHRMQty: required, 110 wide, with no
    /// table.
    /// </summary>
    public struct AccERPHFGQty
    {
        public TransColumnPropertiesData colData;
        public AccERPHFGQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HFGQty.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Caption = "FG Qty",
                Address = address,
                IsRequired = true,
                Width = 110
            };
        }
    }
    /// <summary>
    /// Popup combo of the FDiscStructure group, saved to DiscSctrAccId in AccSalesHeader. It starts
    /// visible and is hidden only when the version check returns true.
    /// </summary>
    public struct AccERPDiscStructure
    {
        public TransColumnPropertiesData colData;
        public AccERPDiscStructure(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiscStructure.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Disc Structure",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FDiscStructure) },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.DiscSctrAccId.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
            // A new FVersionHelper is created each time this column is built. The CheckVersion
            // result is not kept, so every construction asks again.
            FVersionHelper version = new FVersionHelper();
            if (version.CheckVersion())
            {
                // Only IsHidden changes here. The table binding stays, so a hidden disc structure
                // column still names DiscSctrAccId.
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Required combo from the FSizeTag group, the same group used by AccERPToSize and AccERPSize.
    /// </summary>
    public struct AccERPFromSize
    {
        public TransColumnPropertiesData colData;
        public AccERPFromSize(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FromSize.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "From Size",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FSizeTag) },
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Same as AccERPFromSize apart from the key ToSize and its caption. Both are required.
    /// </summary>
    public struct AccERPToSize
    {
        public TransColumnPropertiesData colData;
        public AccERPToSize(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ToSize.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "To Size",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FSizeTag) },
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Integer, 60 wide, that is still flagged IsRequired.
    /// </summary>
    public struct AccERPQtyInBase
    {
        public TransColumnPropertiesData colData;
        public AccERPQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.QtyInBase.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Qty In Base",
                Position = position,
                Address = address,
                Width = 60,
                IsRequired = true,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Boolean column keyed AddProducts and captioned Add. It sets no width, table or read-only
    /// flag.
    /// </summary>
    public struct AccERPAddProducts
    {
        public TransColumnPropertiesData colData;
        public AccERPAddProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.AddProducts.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Add",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// One of six hidden product attribute combos: brand, category, sub category, type, size and
    /// colour. Each is 100 wide and takes its options from its own MstTypeGroups member, here
    /// FBrand.
    /// </summary>
    public struct AccERPBarnd
    {
        public TransColumnPropertiesData colData;
        public AccERPBarnd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Brand.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Brand",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FBrand) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Category combo on the FCategory group, hidden, 100 wide.
    /// </summary>
    public struct AccERPCategory
    {
        public TransColumnPropertiesData colData;
        public AccERPCategory(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Category.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FCategory) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Sub category combo on the FSubCategory group, hidden, 100 wide.
    /// </summary>
    public struct AccERPSubCategory
    {
        public TransColumnPropertiesData colData;
        public AccERPSubCategory(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SubCategory.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Sub Category",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FSubCategory) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Type combo on the FType group, keyed by FCols.Type.
    /// </summary>
    public struct AccERPType
    {
        public TransColumnPropertiesData colData;
        public AccERPType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Type.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FType) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Uses the FSizeTag group like the from and to size columns, but it is hidden and not
    /// required.
    /// </summary>
    public struct AccERPSize
    {
        public TransColumnPropertiesData colData;
        public AccERPSize(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Size.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Size",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FSizeTag) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Colour combo on the FColour group, hidden, 100 wide.
    /// </summary>
    public struct AccERPColour
    {
        public TransColumnPropertiesData colData;
        public AccERPColour(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Colour.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Colour",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FColour) },
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Hidden Text column for Partno2, 100 wide, with no master group.
    /// </summary>
    public struct AccERPPartNo2
    {
        public TransColumnPropertiesData colData;
        public AccERPPartNo2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Partno2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "PartNo2",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Rate column for the purchase rate, 100 wide, with no caption, so it relies on whatever the
    /// grid shows for a column without one.
    /// </summary>
    public struct AccERPPurchaseRate
    {
        public TransColumnPropertiesData colData;
        public AccERPPurchaseRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PurchaseRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Rate column captioned S Rate, keyed from AccERPColNames, whereas the purchase rate is keyed
    /// from FCols.
    /// </summary>
    public struct AccERPSalesRate
    {
        public TransColumnPropertiesData colData;
        public AccERPSalesRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SalesRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "S Rate"
            };
        }
    }
    /// <summary>
    /// Hidden Decimal keyed Return and saved to the CB field of AccSalesHeader. It carries a
    /// ToolTip instead of a Caption.
    /// </summary>
    public struct AccERPAmountReturn
    {
        public TransColumnPropertiesData colData;
        public AccERPAmountReturn(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Return.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CB.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true,
                ToolTip = "Amount Return"
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Text column. It and the five after it take their key from a string literal
    /// rather than the name constants, so any lookup must match the exact text, here InvoiceId.
    /// </summary>
    public struct AccERPInvoiceId
    {
        public TransColumnPropertiesData colData;
        public AccERPInvoiceId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "InvoiceId",
                DataType = FDataTypes.Text.ToString(),
                Caption = "InvoiceId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Keyed InvoiceNo but captioned Fiscal Doc No, so the key and the shown text differ.
    /// </summary>
    public struct AccERPInvoiceNo
    {
        public TransColumnPropertiesData colData;
        public AccERPInvoiceNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "InvoiceNo",
                DataType = FDataTypes.Text.ToString(),
                Caption = "Fiscal Doc No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Keyed AntifakeCode and shown as Verification Code, hidden and read-only.
    /// </summary>
    public struct AccERPAntifakeCode
    {
        public TransColumnPropertiesData colData;
        public AccERPAntifakeCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "AntifakeCode",
                DataType = FDataTypes.Text.ToString(),
                Caption = "Verification Code",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// QR code text column, hidden and read-only, keyed by the literal QRCode.
    /// </summary>
    public struct AccERPQRCode
    {
        public TransColumnPropertiesData colData;
        public AccERPQRCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "QRCode",
                DataType = FDataTypes.Text.ToString(),
                Caption = "QR Code",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Device number as a hidden, read-only Text column keyed by the literal DeviceNo.
    /// </summary>
    public struct AccERPDeviceNo
    {
        public TransColumnPropertiesData colData;
        public AccERPDeviceNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "DeviceNo",
                DataType = FDataTypes.Text.ToString(),
                Caption = "DeviceNo",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Reference number with the same hidden and read-only flags as the five literal-keyed columns
    /// above it.
    /// </summary>
    public struct AccERPReferenceNo
    {
        public TransColumnPropertiesData colData;
        public AccERPReferenceNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "ReferenceNo",
                DataType = FDataTypes.Text.ToString(),
                Caption = "ReferenceNo",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Hidden Text column keyed Alias, a plain text field, unlike the AccProductAlias lookup.
    /// </summary>
    public struct AccERPAlias
    {
        public TransColumnPropertiesData colData;
        public AccERPAlias(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Alias.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Alias",
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Captioned Product Code like AccProductCode, but keyed Code and set up as a plain Text column
    /// with no group or binding.
    /// </summary>
    public struct AccERPCode
    {
        public TransColumnPropertiesData colData;
        public AccERPCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Code.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Product Code",
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
}
