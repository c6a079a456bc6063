/*
 * Builds column descriptors for a loan transaction grid. Each struct wraps one
 * TransColumnPropertiesData, and its constructor fills in a fixed column name, data type, caption,
 * width and flags, taking only the grid position and address from the caller. Column names come
 * from enum members through ToString, so each stored name is the member's identifier. Many
 * descriptors also set TableName and TableColumnName to tie the column to a SocTables table, and
 * the editable ones mark EditCatogery as Only_Edit_Value. The structs share no state: a caller
 * builds each one with (position, address) and reads colData.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;
namespace PririTix.Helpers
{
    /// <summary>
    /// Hidden, read-only Numeric column with no TableName or TableColumnName, so unlike the bound
    /// descriptors further down it carries no table mapping.
    /// </summary>
    public struct Soc_NPLoanAmount
    {
        /// <summary>
        /// Public, mutable field that only the two-argument constructor fills. A parameterless new
        /// or default of this struct leaves it at its default value, and the same holds for every
        /// struct in the file.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are stored as given, with no checks, so a negative position or a
        /// null address goes into the descriptor unchanged.
        /// </summary>
        public Soc_NPLoanAmount(int position, string address)
        {
            // Enum ToString yields the member's identifier, so renaming SocERPCols.LoanAmount
            // changes the column name this descriptor produces.
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LoanAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Hidden Int column that, unlike its hidden neighbours, does not set IsReadOnly, so that flag
    /// keeps whatever default TransColumnPropertiesData gives it. It has no table mapping.
    /// </summary>
    public struct Soc_NPIOINoOfDays
    {
        public TransColumnPropertiesData colData;
        public Soc_NPIOINoOfDays(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IOINoOfDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "IOI No Of Days",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Uses the dec data type rather than Numeric, as do the penal rate and total interest columns.
    /// It is hidden, read-only and unmapped.
    /// </summary>
    public struct Soc_NPInterestRate
    {
        public TransColumnPropertiesData colData;
        public Soc_NPInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.dec.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// The only descriptor in the file that sets no Caption, so Caption keeps its default. It is
    /// hidden and read-only, and has no table mapping.
    /// </summary>
    public struct Soc_NPTenure
    {
        public TransColumnPropertiesData colData;
        public Soc_NPTenure(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Tenure.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Read-only twin of Soc_EMIPrinciple. Both bind to FI_Trans_Soc_LRReadOnlyFields, this one to
    /// ActualEMIPrinciple and locked, the other to EMIPrinciple and editable.
    /// </summary>
    public struct Soc_ActualEMIPrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_ActualEMIPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ActualEMIPrinciple.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Actual EMI Principle",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.ActualEMIPrinciple.ToString(),
                #endregion
            };
        }
    }

    /// <summary>
    /// Editable principal column: IsReadOnly is not set and EditCatogery is Only_Edit_Value, even
    /// though its table is the same LRReadOnlyFields table that the locked columns use.
    /// </summary>
    public struct Soc_EMIPrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_EMIPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.EMIPrinciple.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "EMI Principle",
                Position = position,
                Address = address,
                Width = 200,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.EMIPrinciple.ToString(),
                #endregion
                EditCatogery = EditCatogery.Only_Edit_Value.ToString(),
            };
        }
    }

    /// <summary>
    /// Read-only Numeric bound to BalanceInterest in LRReadOnlyFields. IsHidden is not set, so it
    /// keeps its default.
    /// </summary>
    public struct Soc_BalanceInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_BalanceInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BalanceInterest.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Balance Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.BalanceInterest.ToString(),
                #endregion
            };
        }
    }
    /// <summary>
    /// Combo column keyed on PenalTypeId, a name that differs from the struct name, so trace it by
    /// SocERPCols.PenalTypeId. It sets no MstTypeGroup, unlike the GridCombo account columns, and
    /// has no table mapping.
    /// </summary>
    public struct Soc_PenalInterestType
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalInterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalTypeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Penal Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Combo on PenalAccId. It is set up like Soc_InterestAcc, with no
    /// MstTypeGroup and no table mapping.
    /// </summary>
    public struct Soc_PenalAcc
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Penal A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Read-only dec column for the penal rate. It is not hidden and has no table mapping.
    /// </summary>
    public struct Soc_PenalInterestRate
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalInterestRate.ToString(),
                DataType = FDataTypes.dec.ToString(),
                Caption = "Penal Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Read-only Int with no table mapping, while Soc_PenalAgeDays, which follows, is bound to
    /// LRReadOnlyFields.
    /// </summary>
    public struct Soc_PenalGraceDays
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalGraceDays(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalGraceDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Penal Grace Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Read-only Int bound to PenalAgeDays in LRReadOnlyFields; the grid column name and the table
    /// column name are the same member.
    /// </summary>
    public struct Soc_PenalAgeDays
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalAgeDays(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalAgeDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Penal Age Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName =  SocERPCols.PenalAgeDays.ToString(),
                #endregion
            };
        }
    }
    /// <summary>
    /// Grid name and table column differ here: the grid column is PenalIntCalDate, but it binds to
    /// LastPenalIntCalDate in LRReadOnlyFields. Soc_PostingPICD binds its own column to
    /// PenalIntCalDate in LRHeader, so the same identifier is a grid column name here and a table
    /// column name there; check both before renaming it.
    /// </summary>
    public struct Soc_PenalInterestCalculatedDate
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalInterestCalculatedDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalIntCalDate.ToString(),
                DataType = FDataTypes.DateOnly.ToString(),
                Caption = "Last Penal Int Cal Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.LastPenalIntCalDate.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden, read-only DateOnly whose grid name is PenalIntCalculatedDate but whose table column
    /// is PenalIntCalDate in FI_Trans_Soc_LRHeader. Its caption, without "Last", sets it apart from
    /// Soc_PenalInterestCalculatedDate.
    /// </summary>
    public struct Soc_PostingPICD
    {
        public TransColumnPropertiesData colData;
        public Soc_PostingPICD(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalIntCalculatedDate.ToString(),
                DataType = FDataTypes.DateOnly.ToString(),
                Caption = "Penal Int Cal Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.PenalIntCalDate.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only dec column with no table mapping, unlike the Numeric adjusted columns below, which
    /// are bound to LRReadOnlyFields.
    /// </summary>
    public struct Soc_TotalInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_TotalInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalInterest.ToString(),
                DataType = FDataTypes.dec.ToString(),
                Caption = "Total Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Read-only partner of Soc_PenalInterest. Both bind to FI_Trans_Soc_LRHeader, this one to
    /// ActualPenalInterestAmount.
    /// </summary>
    public struct Soc_ActualPenalInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_ActualPenalInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ActualPenalInterestAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Actual Penal Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.ActualPenalInterestAmount.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable penal amount: IsReadOnly is not set, EditCatogery is Only_Edit_Value, and it binds
    /// to PenalInterest in LRHeader next to its read-only Actual partner.
    /// </summary>
    public struct Soc_PenalInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_PenalInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalInterest.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Penal Interest",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.PenalInterest.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only Numeric with no table mapping. Apart from its names and caption it matches
    /// Soc_AdjustedPreclosing.
    /// </summary>
    public struct Soc_PreclosingCharges
    {
        public TransColumnPropertiesData colData;
        public Soc_PreclosingCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PreClosingCharges.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Pre Closing Charges",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Read-only Numeric for AdjustedPreClosing with no table mapping.
    /// </summary>
    public struct Soc_AdjustedPreclosing
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedPreclosing(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedPreClosing.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Pre Closing",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// The caption reads "Additional Amount", while both the grid and table column names are
    /// AdditionalPrinciple, so search by the enum member, not the caption.
    /// </summary>
    public struct Soc_AdditionalPrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_AdditionalPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdditionalPrinciple.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Additional Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.AdditionalPrinciple.ToString(),
            };
        }
    }

    /// <summary>
    /// Hidden, read-only Numeric bound to RNo in LRReadOnlyFields. It is the only descriptor here
    /// that sets CommonMst, with Name fixed to the string "1".
    /// </summary>
    public struct Soc_LRRno
    {
        public TransColumnPropertiesData colData;
        public Soc_LRRno(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.RNo.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "RNo",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
                CommonMst = new CommonMstData { Name = "1" },
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.RNo.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable GridCombo on ChargesAccId in LRHeader. Its MstTypeGroup carries both the numeric
    /// value and the name of MstTypeGroups.Accounts, whereas Soc_DeductionAcc and
    /// Soc_LoanChargesAcc set only the Id.
    /// </summary>
    public struct Soc_ChargesAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Convert.ToInt64 on the enum returns its underlying number, so the Id follows the value
        /// assigned to MstTypeGroups.Accounts and changes if that value is renumbered.
        /// </summary>
        public Soc_ChargesAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ChargesAccId.ToString(),
                DataType = FDataTypes.GridCombo.ToString(),
                Caption = "Charges A/C",
                Position = position,
                Address = address,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Accounts), Name = MstTypeGroups.Accounts.ToString() },
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.ChargesAccId.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable amount that shares the grid name ChargesAmount with Soc_LoanChargesAmount. This one
    /// binds to ChargesAmount in LRHeader, the other to Amount in ChargesDetails, so the two differ
    /// only in their table mapping.
    /// </summary>
    public struct Soc_ChargesAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_ChargesAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ChargesAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Charges Amount",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.ChargesAmount.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString()
            };
        }
    }

    /// <summary>
    /// Account column that reuses FIAccount's descriptor rather than building its own. It passes
    /// position, address and mstType through with two fixed flags, takes the resulting colData,
    /// then replaces its caption with the caller's.
    /// </summary>
    public struct FinAcc
    {
        public TransColumnPropertiesData colData;
        public FinAcc(int position, string address, int mstType, string caption)
        {
            // The false and true arguments are the same on every call; only position, address and
            // mstType vary. Only colData is kept from the FIAccount value.
            colData = new FIAccount(position, address, false, mstType, true).colData;
            // The caption is assigned after construction, so any caption FIAccount set is
            // overwritten; a null caption argument is stored as null.
            colData.Caption = caption;
        }
    }

    /// <summary>
    /// The caption "Actual Amount" differs from the column TotalAmountBfrDisc. The column is hidden
    /// and read-only and bound to LRReadOnlyFields.
    /// </summary>
    public struct Soc_TotalAmountBfrDisc
    {
        public TransColumnPropertiesData colData;
        public Soc_TotalAmountBfrDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalAmountBfrDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Actual Amount",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsHidden = true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.TotalAmountBfrDisc.ToString(),
                #endregion
            };
        }
    }
    /// <summary>
    /// Editable GridCombo on DeductionAccId in LRHeader. Its MstTypeGroup sets only the Accounts Id
    /// and leaves Name unset.
    /// </summary>
    public struct Soc_DeductionAcc
    {
        public TransColumnPropertiesData colData;
        public Soc_DeductionAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DeductionAccId.ToString(),
                DataType = FDataTypes.GridCombo.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Accounts) },
                Caption = "Deduction A/C",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.DeductionAccId.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString()
            };
        }
    }
    /// <summary>
    /// Editable Numeric paired with Soc_DeductionAcc, bound to DeductionAmount in LRHeader with
    /// Only_Edit_Value.
    /// </summary>
    public struct Soc_DeductionAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_DeductionAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DeductionAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Deduction Amount",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.DeductionAmount.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only total bound to LRReadOnlyFields and styled bold, red and size 16, the same styling
    /// as Soc_FinalBalance. The style values are plain strings handed on as written.
    /// </summary>
    public struct Soc_TotalAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_TotalAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.TotalAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Total Amount",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                FontWeight = "Bold",
                Foreground = "Red",
                FontSize = 16,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.TotalAmount.ToString()
                #endregion
            };
        }
    }
    /// <summary>
    /// Editable adjusted amount bound to LRHeader. The per-part adjusted columns below (principle,
    /// charges, interest, penal interest) are read-only and bound to LRReadOnlyFields instead.
    /// </summary>
    public struct Soc_AdjustedAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Amount",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.AdjustedAmount.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only Numeric bound to AdjustedPrinciple in LRReadOnlyFields, one of the four per-part
    /// adjusted columns.
    /// </summary>
    public struct Soc_AdjustedPrinciple
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedPrinciple.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Principle",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.AdjustedPrinciple.ToString()
                #endregion
            };
        }
    }

    /// <summary>
    /// Read-only Numeric bound to AdjustedCharges in LRReadOnlyFields, set up like the other
    /// per-part adjusted columns.
    /// </summary>
    public struct Soc_AdjustedCharges
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedCharges.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Charges",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly =true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName=SocERPCols.AdjustedCharges.ToString()
                #endregion
            };
        }
    }

    /// <summary>
    /// Read-only Numeric bound to AdjustedInterest in LRReadOnlyFields.
    /// </summary>
    public struct Soc_AdjustedInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedInterest.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.AdjustedInterest.ToString()
                #endregion
            };
        }
    }
    /// <summary>
    /// Read-only Numeric bound to AdjustedPenalInterest in LRReadOnlyFields, the last of the
    /// per-part adjusted columns.
    /// </summary>
    public struct Soc_AdjustedPenalInterest
    {
        public TransColumnPropertiesData colData;
        public Soc_AdjustedPenalInterest(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AdjustedPenalInterest.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Adjusted Penal Interest",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.AdjustedPenalInterest.ToString()
                #endregion
            };
        }
    }
    /// <summary>
    /// Read-only Numeric bound to FinalBalance in LRReadOnlyFields, with the same bold, red, size
    /// 16 styling as Soc_TotalAmount.
    /// </summary>
    public struct Soc_FinalBalance
    {
        public TransColumnPropertiesData colData;
        public Soc_FinalBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.FinalBalance.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Final Balance",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                FontSize = 16,
                FontWeight = "Bold",
                Foreground = "Red",
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.FinalBalance.ToString(),
                #endregion
            };
        }
    }

    /// <summary>
    /// Read-only DateOnly bound to LastIntCalDate in LRReadOnlyFields. Compare
    /// Soc_IntCalulatedDate, which binds to LRHeader and is not read-only.
    /// </summary>
    public struct Soc_LastIntCalDate
    {
        public TransColumnPropertiesData colData;
        public Soc_LastIntCalDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LastIntCalDate.ToString(),
                DataType = FDataTypes.DateOnly.ToString(),
                Caption = "Last Int Cal Date",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                #region Table Column
                TableName = SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName = SocERPCols.LastIntCalDate.ToString(),
                #endregion
            };
        }
    }

    /// <summary>
    /// Not read-only, yet it sets no EditCatogery, unlike the other editable header columns. The
    /// spelling IntCalulatedDate is the enum member's own and must be matched exactly.
    /// </summary>
    public struct Soc_IntCalulatedDate
    {
        public TransColumnPropertiesData colData;
        public Soc_IntCalulatedDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IntCalulatedDate.ToString(),
                DataType = FDataTypes.DateOnly.ToString(),
                Caption = "Int Calulated Date",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.IntCalulatedDate.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only Int bound to NoofDays in LRHeader. It is separate from Soc_NPIOINoOfDays, which is
    /// hidden and unmapped.
    /// </summary>
    public struct Soc_NoofDays
    {
        public TransColumnPropertiesData colData;
        public Soc_NoofDays(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.NoofDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "No of Days",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.NoofDays.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only side of the interest amount pair. The grid and table column is
    /// ActualInterestAmount in LRHeader, and Soc_InterestAmount is the editable side.
    /// </summary>
    public struct Soc_ROInterestAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_ROInterestAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ActualInterestAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Actual Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.ActualInterestAmount.ToString(),
            };
        }
    }
    /// <summary>
    /// Editable interest amount bound to InterestAmount in LRHeader with Only_Edit_Value; its
    /// read-only Actual partner is Soc_ROInterestAmount.
    /// </summary>
    public struct Soc_InterestAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_InterestAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LRHeader.ToString(),
                TableColumnName = SocERPCols.InterestAmount.ToString(),
                EditCatogery= EditCatogery.Only_Edit_Value.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Combo on InterestAccId with no MstTypeGroup and no table mapping, the same
    /// setup as Soc_PenalAcc.
    /// </summary>
    public struct Soc_InterestAcc
    {
        public TransColumnPropertiesData colData;
        public Soc_InterestAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Interest A/C",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Read-only Combo on IntrestTypeId, not hidden, with width 200. It shares its column name with
    /// Soc_LOANS_InterestType.
    /// </summary>
    public struct Soc_InterestType
    {
        public TransColumnPropertiesData colData;
        public Soc_InterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Interest Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Same column name, type and caption as Soc_InterestType, but hidden and with no Width set, so
    /// Width keeps the default of TransColumnPropertiesData.
    /// </summary>
    public struct Soc_LOANS_InterestType
    {
        public TransColumnPropertiesData colData;
        public Soc_LOANS_InterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Interest Type",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// First of seven hidden, read-only pending columns of width 100. This one and the next three
    /// take their names from FCols rather than SocERPCols.
    /// </summary>
    public struct Soc_PendingVNo
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingVNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingVNo.ToString(),
                DataType = FDataTypes.Alphanumeric.ToString(),
                Caption = "P VNo",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Pending voucher date column named from FCols. Like all four FCols pending columns, its data
    /// type is Alphanumeric.
    /// </summary>
    public struct Soc_PendingVNoDate
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingVNoDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingVNoDate.ToString(),
                DataType = FDataTypes.Alphanumeric.ToString(),
                Caption = "P VNo Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Pending reference bill number, named from FCols, hidden, read-only and Alphanumeric.
    /// </summary>
    public struct Soc_PendingRefBillNo
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingRefBillNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingRefBillNo.ToString(),
                DataType = FDataTypes.Alphanumeric.ToString(),
                Caption = "P Ref Bill No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }
    
    /// <summary>
    /// Pending reference bill date, the last of the FCols pending columns, with the same settings
    /// as the three before it.
    /// </summary>
    public struct Soc_PendingRefBillDate
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingRefBillDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingRefBillDate.ToString(),
                DataType = FDataTypes.Alphanumeric.ToString(),
                Caption = "P Ref Bill Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// The pending columns switch back to SocERPCols from here on. This one is a Numeric amount
    /// with no table mapping.
    /// </summary>
    public struct Soc_PendingAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PendingAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "P Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// The struct says BalanceAmount, but the column name is SocERPCols.PendingBalance. It is
    /// Numeric, hidden and read-only.
    /// </summary>
    public struct Soc_PendingBalanceAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingBalanceAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PendingBalance.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "P Bal Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Last pending column, keyed on PendingTypeId and typed Alphanumeric, hidden and read-only
    /// like the rest.
    /// </summary>
    public struct Soc_PendingTypeId
    {
        public TransColumnPropertiesData colData;
        public Soc_PendingTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PendingTypeId.ToString(),
                DataType = FDataTypes.Alphanumeric.ToString(),
                Caption = "Pending TypeId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Editable GridCombo bound to ChargesAccId in FI_Trans_Soc_ChargesDetails. IsRequired is set
    /// only here and in Soc_LoanChargesAmount.
    /// </summary>
    public struct Soc_LoanChargesAcc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Shares the grid name ChargesAccId with Soc_ChargesAccount; only the table
        /// (ChargesDetails here, LRHeader there) and IsRequired tell them apart.
        /// </summary>
        public Soc_LoanChargesAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ChargesAccId.ToString(),
                DataType = FDataTypes.GridCombo.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Accounts) },
                Caption = "Charges A/C",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ChargesDetails.ToString(),
                TableColumnName = SocERPCols.ChargesAccId.ToString(),
                EditCatogery = EditCatogery.Only_Edit_Value.ToString()
            };
        }
    }

    /// <summary>
    /// Required, editable amount whose grid name ChargesAmount maps to the Amount column of
    /// ChargesDetails. It sets no Width, so the default applies.
    /// </summary>
    public struct Soc_LoanChargesAmount
    {
        public TransColumnPropertiesData colData;
        public Soc_LoanChargesAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ChargesAmount.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ChargesDetails.ToString(),
                TableColumnName = SocERPCols.Amount.ToString(),
                EditCatogery= EditCatogery.Only_Edit_Value.ToString()
            };
        }
    }



}
