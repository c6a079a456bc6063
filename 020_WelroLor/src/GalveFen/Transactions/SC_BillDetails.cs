/*
 * Defines the bill set-off grid columns for receivables and payables, plus two header balance
 * fields. Each struct's constructor fills one TransColumnPropertiesData from fixed settings and
 * the caller's position and address, and exposes it through the public colData field. Each of the
 * nine BR receivable structs has a payable counterpart, and most pairs differ only in the table
 * they name, FI_Trans_ReceivablesSetOff or FI_Trans_PayablesSetOff. Column names are enum members
 * turned into strings with ToString. TableColumnName, where set, names the stored column. No
 * struct reads state from another, and position and address are stored as given.
 */
using CalroVio;
using FCols = CalroVio.Enums.FCols;
using FDataTypes = CalroVio.Enums.FDataTypes;
using FTables = CalroVio.Enums.FTables;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Receivable bill number column, hidden and read-only, tied to RefBillNo in FI_Trans_ReceivablesSetOff.
    /// </summary>
    public struct BRRecRefBillNo
    {
        /// <summary>
        /// Set only by the constructor below. new BRRecRefBillNo() or default(BRRecRefBillNo) skips
        /// that constructor, so colData keeps its type's default and gets none of these settings;
        /// the same holds for every struct in this file.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Position and address are passed through unchanged and every other property is fixed, so
        /// two instances differ only in those two values.
        /// </summary>
        public BRRecRefBillNo(int position, string address)
        {
            // Enum ToString yields the member name, so FCols.RefBillNo becomes "RefBillNo" for
            // both ColumnName and TableColumnName; renaming that enum member changes the stored
            // column this binds to.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.RefBillNo.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "Ref Bill No",
                Width = 120,
                IsHidden = true,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FCols.RefBillNo.ToString(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Receivable bill date column, hidden and read-only, tied to RefBillDate in FI_Trans_ReceivablesSetOff.
    /// </summary>
    public struct BRRecRefBillDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Differs from BRRecRefBillNo only in column name, caption and the DATEPICKER type; width
        /// 120, hiding, read-only and table all match.
        /// </summary>
        public BRRecRefBillDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.RefBillDate.ToString(),
                DataType = FDataTypes.DATEPICKER.ToString(),
                Position = position,
                Address = address,
                Caption = "Ref Bill Date",
                Width = 120,
                IsHidden = true,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FCols.RefBillDate.ToString(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Shares the Date column name with BPayableDate; only TableName tells FI_Trans_ReceivablesSetOff apart
    /// from FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BRDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRDate(int position, string address)
        {
            // Unlike the two reference-bill columns above, this one is not hidden, and at width
            // 150 it is wider; it stays read-only.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Date.ToString(),
                DataType = FDataTypes.DATEPICKER.ToString(),
                Position = position,
                Address = address,
                Caption = "Date",
                Width = 150,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FCols.Date.ToString(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRDate, differing only in pointing at FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayableDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayableDate(int position, string address)
        {
            // Values match BRDate except TableName; the initializer lists the properties in
            // another order, but each is assigned once.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Date.ToString(),
                DataType = FDataTypes.DATEPICKER.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FCols.Date.ToString(),
                Caption = "Date",
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRRecRefBillNo, hidden and read-only, tied to FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayRefBillNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayRefBillNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.RefBillNo.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FCols.RefBillNo.ToString(),
                Caption = "Ref Bill No",
                IsHidden = true,
                Width = 120,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRRecRefBillDate, hidden and read-only, tied to FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayRefBillDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayRefBillDate(int position, string address)
        {
            // Values match BRRecRefBillDate except TableName; like it, the column is hidden,
            // read-only and 120 wide.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.RefBillDate.ToString(),
                DataType = FDataTypes.DATEPICKER.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FCols.RefBillDate.ToString(),
                Caption = "Ref Bill Date",
                Width = 120,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Receivable voucher number column with no TableName or TableColumnName, so unlike the bill
    /// columns around it, it names no set-off table column.
    /// </summary>
    public struct BRVNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRVNo(int position, string address)
        {
            // Every value here matches BPayableVNo, so the column data the two build cannot be
            // told apart; only the struct type the caller picks differs.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "VNo",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Twin of BRVNo with identical settings, including VoucherNo as the column name and no table
    /// named at all.
    /// </summary>
    public struct BPayableVNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayableVNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "VNo",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Captioned Bill Value: the grid's Balance column, saved as BillValue in
    /// FI_Trans_ReceivablesSetOff.
    /// </summary>
    public struct BRBillValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRBillValue(int position, string address)
        {
            // ColumnName becomes "Balance" and TableColumnName becomes "BillValue". Among the
            // table-bound columns in this file, only this one and BPayableBillValue use different
            // grid and stored names.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Balance.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FCols.BillValue.ToString(),
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable bill value, saved as BillValue in FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayableBillValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayableBillValue(int position, string address)
        {
            // Keeps BRBillValue's split between the Balance grid name and the BillValue stored
            // name, but against the payable table.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Balance.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                Width = 100,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FCols.BillValue.ToString(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only pending balance bound to PendingBalance in FI_Trans_ReceivablesSetOff. Its names
    /// come from FinColNames rather than FCols, as do those of the pending value, amount adjust and
    /// header balance columns.
    /// </summary>
    public struct BRPendingBalance
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRPendingBalance(int position, string address)
        {
            // Grid and stored names are the same string, "PendingBalance", so a rename in
            // FinColNames changes both at once.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.PendingBalance.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FinColNames.PendingBalance.ToString(),
                Address = address,
                Caption = "Pending Balance",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRPendingBalance, bound to FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayablePendingBal
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayablePendingBal(int position, string address)
        {
            // Matches BRPendingBalance value for value except TableName.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.PendingBalance.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FinColNames.PendingBalance.ToString(),
                Caption = "Pending Balance",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Receivable column named PendingRaised but captioned Pending Value. It is read-only and bound
    /// to the same-named column of FI_Trans_ReceivablesSetOff; when tracing its data, search for
    /// PendingRaised rather than the caption.
    /// </summary>
    public struct BRPendingValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRPendingValue(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.PendingRaised.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                Caption = "Pending Value",
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FinColNames.PendingRaised.ToString(),
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRPendingValue, bound to PendingRaised in FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayablePendingValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayablePendingValue(int position, string address)
        {
            // Grid and stored names both come from FinColNames.PendingRaised, so one string serves
            // for both display and storage.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.PendingRaised.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                Caption = "Pending Value",
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FinColNames.PendingRaised.ToString(),
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Unlike the other receivable bill columns, IsReadOnly is not set, leaving the amount adjusted
    /// in FI_Trans_ReceivablesSetOff as the one figure here open to entry.
    /// </summary>
    public struct BRAmountAdjust
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Nothing assigns IsReadOnly here, so the property keeps whatever default
        /// TransColumnPropertiesData gives it; every other column in this file except
        /// BPayableAmtAdjust sets it to true.
        /// </summary>
        public BRAmountAdjust(int position, string address)
        {
            // Grid and stored names are both "AmountAdjust"; the NUMERIC type and width 100 match
            // the pending columns beside it.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AmountAdjust.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FinColNames.AmountAdjust.ToString(),
                Caption = "Amount Adjust",
                Width = 100
            };
        }
    }

    /// <summary>
    /// Balance field captioned ARAP Diff for the APARBalance column. It has no table binding and is
    /// a TEXTBOX rather than NUMERIC. With HLBalance, it is one of only two structs here that set
    /// FontSize 14 and a Bold weight, and both are 150 wide.
    /// </summary>
    public struct HAPARBalance
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public HAPARBalance(int position, string address)
        {
            // FontWeight is a plain string that no enum checks here, unlike DataType, which comes
            // from FDataTypes.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.APARBalance.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "ARAP Diff",
                FontSize = 14,
                FontWeight = "Bold",
                Width = 150
            };
        }
    }

    /// <summary>
    /// Same styling as HAPARBalance (bold 14-point text at width 150) for the LBalance column
    /// captioned Ledger Bal; it is read-only and bound to no table.
    /// </summary>
    public struct HLBalance
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public HLBalance(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.LBalance.ToString(),
                DataType = FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Ledger Bal",
                FontSize = 14,
                FontWeight = "Bold",
                Width = 150
            };
        }
    }

    /// <summary>
    /// Lookup of the receivable transaction adjusted against, stored as AgainstTransId in
    /// FI_Trans_ReceivablesSetOff; captioned V No, unlike the VNo caption on BRVNo.
    /// </summary>
    public struct BRAgainstTransId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BRAgainstTransId(int position, string address)
        {
            // TRANSLOOKUP type, shared in this file only with BPayableAgainstTransId, yet
            // IsReadOnly is also set to true.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.AgainstTransId.ToString(),
                DataType = FDataTypes.TRANSLOOKUP.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_ReceivablesSetOff.ToString(),
                TableColumnName = FCols.AgainstTransId.ToString(),
                Caption = "V No",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable twin of BRAgainstTransId, bound to FI_Trans_PayablesSetOff.
    /// </summary>
    public struct BPayableAgainstTransId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayableAgainstTransId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.AgainstTransId.ToString(),
                DataType = FDataTypes.TRANSLOOKUP.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FCols.AgainstTransId.ToString(),
                Caption = "V No",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Payable counterpart of BRAmountAdjust: it is bound to AmountAdjust in
    /// FI_Trans_PayablesSetOff and likewise leaves IsReadOnly unset.
    /// </summary>
    public struct BPayableAmtAdjust
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayableAmtAdjust(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AmountAdjust.ToString(),
                DataType = FDataTypes.NUMERIC.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FI_Trans_PayablesSetOff.ToString(),
                TableColumnName = FinColNames.AmountAdjust.ToString(),
                Caption = "Amount Adjust",
                Width = 100
            };
        }
    }

    /// <summary>
    /// Shares ColumnName Balance and the Bill Value caption with BPayableBillValue, but is a
    /// TEXTBOX with no TableName or TableColumnName, so it names no stored column.
    /// </summary>
    public struct BPayBillValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BPayBillValue(int position, string address)
        {
            // DataType is written with the full CalroVio.Enums.FDataTypes name instead of the
            // alias; both name the same enum, so the result is "TEXTBOX" either way.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.Balance.ToString(),
                DataType = CalroVio.Enums.FDataTypes.TEXTBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                Width = 100,
                IsReadOnly = true
            };
        }
    }
}
