/*
 * Defines column descriptors for society member and loan settings. Each struct builds one
 * TransColumnPropertiesData from a position and an address. Many come in pairs: an editable
 * column, mostly width 190, and a B-prefixed read-only one under a different SocERPCols name,
 * usually narrower. For account fields, the B copy is plain text instead of an AccountMasters
 * picker. Save, Clear and Update button columns exist in a member set and an L-prefixed loan set,
 * plus a single Get button. Loan columns filter their pickers by account groups or by MstTypeId
 * values.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using System;

namespace PririTix.Masters
{
    /// <summary>
    /// Required AccountMasters picker filtered to Account_Inc_Exp_Ledgers; MstTypeGroup gets both
    /// the numeric Id and Name, the text of the enum member.
    /// </summary>
    public struct SocietiesMemberAcc
    {
        /// <summary>
        /// Only state of the struct; like every struct here, default construction leaves it null,
        /// so a descriptor exists only after the two-argument constructor runs.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SocietiesMemberAcc(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberAccId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Inc_Exp_Ledgers), Name = MstTypeGroups.Account_Inc_Exp_Ledgers.ToString() },
                Caption = "Member Account",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Integer column under SocERPCols.MemberAccountId, marked both hidden and read-only; it shares
    /// the "Member Account" caption with the two neighbouring member account columns.
    /// </summary>
    public struct BSocietiesMemberAccId
    {
        public TransColumnPropertiesData colData;
        public BSocietiesMemberAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberAccountId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Caption = "Member Account",
                Position = position,
                Address = address,
                Width = 190,

            };
        }
    }
    /// <summary>
    /// Read-only text counterpart of SocietiesMemberAcc under BMemberAccId, width 150, showing the
    /// account as text instead of a picker.
    /// </summary>
    public struct BSocietiesMemberAcc
    {
        public TransColumnPropertiesData colData;
        public BSocietiesMemberAcc(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BMemberAccId.ToString(),
                DataType = FDataTypes.SingleLineText.ToString(),
                IsReadOnly = true,
                Caption = "Member Account",
                Position = position,
                Address = address,
                Width = 150                
            };
        }
    }
    /// <summary>
    /// Required editable text column for the member series, width 190.
    /// </summary>
    public struct SocietiesSeries
    {
        public TransColumnPropertiesData colData;
        public SocietiesSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Series.ToString(),
                DataType = FDataTypes.SingleLineText.ToString(),
                IsRequired = true,
                Caption = "Series",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Read-only copy of the series under BSeries, narrowed to width 80.
    /// </summary>
    public struct BSocietiesSeries
    {
        public TransColumnPropertiesData colData;
        public BSocietiesSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BSeries.ToString(),
                DataType = FDataTypes.SingleLineText.ToString(),
                IsReadOnly = true,
                Caption = "Series",
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }
    /// <summary>
    /// Required numeric start number, width 190.
    /// </summary>
    public struct SocietiesStartNo
    {
        public TransColumnPropertiesData colData;
        public SocietiesStartNo(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.StartNo.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsRequired = true,
                Caption = "Start No",
                Position = position,
                Address = address,
                Width = 190

            };
        }
    }
    /// <summary>
    /// Read-only start number whose column name is SocStartNo rather than a B-prefixed name, with
    /// caption "StartNo" and width 50, the narrowest column in this file.
    /// </summary>
    public struct BSocietiesStartNo
    {
        public TransColumnPropertiesData colData;
        public BSocietiesStartNo(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.SocStartNo.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsReadOnly = true,
                Caption = "StartNo",
                Position = position,
                Address = address,
                Width = 50

            };
        }
    }

    /// <summary>
    /// Required editable per-share amount, width 190.
    /// </summary>
    public struct SocietiesEachShare
    {
        public TransColumnPropertiesData colData;
        public SocietiesEachShare(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EachShare.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsRequired = true,
                Caption = "Each Share",
                Position = position,
                Address = address,
                Width = 190

            };
        }
    }
    /// <summary>
    /// Read-only per-share amount under SocEachShare, width 80.
    /// </summary>
    public struct BSocietiesEachShare
    {
        public TransColumnPropertiesData colData;
        public BSocietiesEachShare(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.SocEachShare.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsReadOnly = true,
                Caption = "Each Share",
                Position = position,
                Address = address,
                Width = 80

            };
        }
    }
    /// <summary>
    /// Required editable joining fee, width 190.
    /// </summary>
    public struct SocietiesJoiningFee
    {
        public TransColumnPropertiesData colData;
        public SocietiesJoiningFee(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.JoiningFee.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsRequired = true,
                Caption = "Joining Fee",
                Position = position,
                Address = address,
                Width = 190

            };
        }
    }
    /// <summary>
    /// Read-only joining fee under BJoiningFee, width 80.
    /// </summary>
    public struct BSocietiesJoiningFee
    {
        public TransColumnPropertiesData colData;
        public BSocietiesJoiningFee(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BJoiningFee.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsReadOnly = true,
                Caption = "Joining Fee",
                Position = position,
                Address = address,
                Width = 80

            };
        }
    }


    /// <summary>
    /// Required AccountMasters picker for the joining fee account, filtered to
    /// Account_Inc_Exp_Ledgers with both Id and Name set.
    /// </summary>
    public struct SocietiesJoiningFeeAccount
    {
        public TransColumnPropertiesData colData;
        public SocietiesJoiningFeeAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.JoiningFeeAccId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                Caption = "Joining Fee Account",
                Position = position,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Inc_Exp_Ledgers), Name = MstTypeGroups.Account_Inc_Exp_Ledgers.ToString() },
                Address = address,
                Width=190

            };
        }
    }
    /// <summary>
    /// Read-only text copy under BJoiningFeeAccId, width 150, matching the width of
    /// BSocietiesMemberAcc.
    /// </summary>
    public struct BSocietiesJoiningFeeAccount
    {
        public TransColumnPropertiesData colData;
        public BSocietiesJoiningFeeAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BJoiningFeeAccId.ToString(),
                DataType = FDataTypes.SingleLineText.ToString(),
                IsReadOnly = true,
                Caption = "Joining Fee Account",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Member Save button column; the member buttons use Save, Clear and MemberUpdate, which keeps
    /// their names distinct from the loan buttons LSave, LClear and LUpdate.
    /// </summary>
    public struct SocietiesMemberSave
    {
        public TransColumnPropertiesData colData;
        public SocietiesMemberSave(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Save.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Save",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }
    /// <summary>
    /// Member Clear button, width 75 like every button column here.
    /// </summary>
    public struct SocietiesMemberClear
    {
        public TransColumnPropertiesData colData;
        public SocietiesMemberClear(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Clear",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }
    /// <summary>
    /// Member Update button; its column name is MemberUpdate, while its caption is only "Update".
    /// </summary>
    public struct SocietiesMemberUpdate
    {
        public TransColumnPropertiesData colData;
        public SocietiesMemberUpdate(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberUpdate.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Update",
                Position = position,
                Address = address,
                Width = 75,
            };
        }
    }



    /// <summary>
    /// Required loan account picker filtered to Account_Inc_Exp_Ledgers, with both Id and Name set
    /// on the group.
    /// </summary>
    public struct SocietiesLoanAcc
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanAcc(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Inc_Exp_Ledgers), Name = MstTypeGroups.Account_Inc_Exp_Ledgers.ToString() }, 
                Caption = "Loan Account",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Optional penal account picker filtered to Account_Liabilities; only the Id is set on the
    /// group.
    /// </summary>
    public struct SocietiesPenaLAccount
    {
        public TransColumnPropertiesData colData;
        public SocietiesPenaLAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PenalAccId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Liabilities) },
                Caption = "Penal Account",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Required loan series text under LSeries, kept apart from the member Series column.
    /// </summary>
    public struct SocietiesLoanSeries
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanSeries(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LSeries.ToString(),
                DataType = FDataTypes.SingleLineText.ToString(),
                IsRequired = true,
                Caption = "Loan Series",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Required numeric loan start number under LStartNo.
    /// </summary>
    public struct SocietiesLoanStartNo
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanStartNo(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LStartNo.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsRequired = true,
                Caption = "Loan StartNo",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Required AccountMasters picker whose filter Id comes from MstTypeId.LoanType rather than
    /// from MstTypeGroups.
    /// </summary>
    public struct SocietiesLoanType
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanType(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanTypeId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                Caption = "Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.LoanType) },
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Optional AccountsList column filtered by MstTypeId.LoanSubType; it uses a different data
    /// type from the LoanType picker.
    /// </summary>
    public struct SocietiesLoanSubType
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanSubType(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSubTypeId.ToString(),
                DataType = FDataTypes.AccountsList.ToString(),
                Caption = "Sub Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.LoanSubType) },
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Required picker filtered by MstTypeId.InterestType.
    /// </summary>
    public struct SocietiesInterestType
    {
        public TransColumnPropertiesData colData;
        public SocietiesInterestType(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IntrestTypeId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                Caption = "Interest Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.InterestType) },
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Required interest account picker filtered to Account_Liabilities, the same group as the
    /// penal account.
    /// </summary>
    public struct SocietiesInterestAccount
    {
        public TransColumnPropertiesData colData;
        public SocietiesInterestAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAccId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                IsRequired = true,
                Caption = "Interest Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Liabilities) },
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Optional picker filtered by MstTypeId.PenalWaveType.
    /// </summary>
    public struct SocietiesPenalType
    {
        public TransColumnPropertiesData colData;
        public SocietiesPenalType(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PenalTypeId.ToString(),
                DataType = FDataTypes.AccountMasters.ToString(),
                Caption = "Penal Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.PenalWaveType) },
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Optional Decimal column; it is the only Decimal column in this file, all other numeric
    /// columns here use Number.
    /// </summary>
    public struct SocietiesPenalInterestRate
    {
        public TransColumnPropertiesData colData;
        public SocietiesPenalInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PenalInterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Penal Interest Rate",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Optional numeric grace period in days.
    /// </summary>
    public struct SocietiesPenalGraceDays
    {
        public TransColumnPropertiesData colData;
        public SocietiesPenalGraceDays(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PenalGraceDays.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Penal Grace Days",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Optional numeric column under IOINoOfDays with the caption "No Of Days".
    /// </summary>
    public struct SocietiesIOINoOfDays
    {
        public TransColumnPropertiesData colData;
        public SocietiesIOINoOfDays(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.IOINoOfDays.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "No Of Days",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Loan Clear button under LClear, width 75.
    /// </summary>
    public struct SocietiesLClear
    {
        public TransColumnPropertiesData colData;
        public SocietiesLClear(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LClear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Clear",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }
    /// <summary>
    /// Loan Update button under LUpdate, width 75.
    /// </summary>
    public struct SocietiesLoanUpdate
    {
        public TransColumnPropertiesData colData;
        public SocietiesLoanUpdate(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LUpdate.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Update",
                Position = position,
                Address = address,
                Width = 75,
            };
        }
    }
    /// <summary>
    /// Loan Save button under LSave, width 75.
    /// </summary>
    public struct SocietiesLSave
    {
        public TransColumnPropertiesData colData;
        public SocietiesLSave(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LSave.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Save",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }
    /// <summary>
    /// Button column under SocERPCols.Get with no member or loan prefix, width 75.
    /// </summary>
    public struct SocietiesGet
    {
        public TransColumnPropertiesData colData;
        public SocietiesGet(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Get",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }
}
