/*
 * Builds the column definitions for finance and society transaction grids. Each struct here has
 * one public field, colData, and a constructor that fills a new TransColumnPropertiesData from
 * enum names turned into strings with ToString, a fixed caption, and the position and address the
 * caller passes in. Most columns also name the table and table column their value maps to, and
 * some set flags such as read-only, hidden, required, width, an edit category or a master type
 * group for lookups. A caller constructs the struct and then reads colData; the structs share no
 * state and do not depend on each other at run time. Some columns are linked only through string
 * names, such as BaseOnColumnName pointing at the ContraAccountId column, or through two columns
 * sharing one target.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace PririTix.Helpers
{
    /// <summary>
    /// Decimal column whose grid name and table column both come from SocERPCols.LoanSanctioner, so
    /// both are the string "LoanSanctioner". It is the only column in this file mapped to the
    /// FI_Trans_Soc_Header table.
    /// </summary>
    public struct SocLoanSanctioner
    {
        /// <summary>
        /// The constructor always assigns this field. A value made with default or new
        /// SocLoanSanctioner() skips that constructor, so colData keeps its default value.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Position and address are stored exactly as given, with no range or null check. For
        /// example, new SocLoanSanctioner(3, "B2") yields Position 3 and Address "B2".
        /// </summary>
        public SocLoanSanctioner(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSanctioner.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Loan Sanctioner",
                Position = position, 
                Address = address,
                TableName=SocTables.FI_Trans_Soc_Header.ToString(),
                TableColumnName=SocERPCols.LoanSanctioner.ToString()
            };
        }

    }

    /// <summary>
    /// This narration is stored in GoldDetails, not in the header. FinNarration stores to
    /// FAccounts.
    /// </summary>
    public struct SocNarration
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// SocERPCols.Narration and FCols.Narration both turn into the string "Narration", so this
        /// column and FinNarration carry the same ColumnName. Only their table targets tell them
        /// apart.
        /// </summary>
        public SocNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Narration.ToString(),
                DataType = FDataTypes.String.ToString(), 
                Caption = "Narration",
                TableName=SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName=SocERPCols.Narration.ToString(),
                Position = position,  Address = address
            };
        }
    }

    /// <summary>
    /// Uses the deposit-details lookup type at width 200 and sets both IsReadOnly and IsRequired.
    /// It maps to DepositNo in FI_Trans_Soc_LeanDetails, the same table as the value and status
    /// columns that follow.
    /// </summary>
    public struct SocDepositNo
    {
        public TransColumnPropertiesData colData;

        public SocDepositNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositNo.ToString(),
                DataType = FDataTypes.LookUpEditDepositDetailsWise.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly=true,
                TableName=SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                TableColumnName=SocERPCols.DepositNo.ToString(),
                IsRequired=true
            };
        }
    }

    /// <summary>
    /// The grid name is "DepositValue" and the caption is the shorter "Value". It is read-only and
    /// mapped to the same deposit table as SocDepositNo.
    /// </summary>
    public struct SocDepositValue
    {
        public TransColumnPropertiesData colData;

        public SocDepositValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Value",
                Position = position,
                Address = address,
                IsReadOnly=true,
                TableName=SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                TableColumnName=SocERPCols.DepositValue.ToString()
            };
        }
    }

    /// <summary>
    /// A hidden, read-only FloatEditor column whose grid name is the plain string "Status". Besides
    /// position and address, its only fixed input is a CommonMstData whose Name is set to "1".
    /// </summary>
    public struct SocDepositStatus
    {
        public TransColumnPropertiesData colData;

        public SocDepositStatus(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Status.ToString(),
                DataType = FDataTypes.FloatEditor.ToString(),
                Caption = "Status",
                Position = position, 
                Address = address,
                IsReadOnly=true,
                IsHidden = true,
                TableName=SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                TableColumnName=SocERPCols.Status.ToString(),
                CommonMst = new CommonMstData() { Name = "1" }
            };
        }
    }
    /// <summary>
    /// It is the only column in the deposit group with no TableName or TableColumnName. Its
    /// ColumnName comes from FCols.IsRequired, so the grid column is named "IsRequired". That name
    /// is separate from the IsRequired property, which this column leaves unset.
    /// </summary>
    public struct SocDepositSelected
    {
        public TransColumnPropertiesData colData;

        public SocDepositSelected(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IsRequired.ToString(),
                Caption = "Select",
                DataType = FDataTypes.BooleanCheckBox.ToString(),
                Width = 100,
                Position = position, 
                Address = address
            };
        }
    }

    #region GoldLoanDetails

    /// <summary>
    /// A required string column, 200 wide, stored in MortgageName of FI_Trans_Soc_MortgageDetails.
    /// </summary>
    public struct SocMortgageName
    {
        public TransColumnPropertiesData colData;

        public SocMortgageName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MortgageName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Mortgage Name",
                Position = position, 
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_MortgageDetails.ToString(),
                TableColumnName = SocERPCols.MortgageName.ToString(),
                IsRequired=true
            };
        }
    }
    /// <summary>
    /// The grid name is the unprefixed "Description", not a mortgage-specific name. It shares the
    /// MortgageDetails table with SocMortgageName but is not marked required.
    /// </summary>
    public struct SocMortgageDescription
    {
        public TransColumnPropertiesData colData;

        public SocMortgageDescription(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Description.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Mortgage Description",
                Position = position, 
                Address = address,
                Width = 200,
                TableName=SocTables.FI_Trans_Soc_MortgageDetails.ToString(),
                TableColumnName=SocERPCols.Description.ToString()
            };
        }
    }
    /// <summary>
    /// A plain string column stored in VehicleName of FI_Trans_Soc_VehicleDetails. Like the other
    /// vehicle columns, it uses the default width because none is set.
    /// </summary>
    public struct SocVehicleName
    {
        public TransColumnPropertiesData colData;

        public SocVehicleName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.VehicleName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Vehicle Name",
                TableName = SocTables.FI_Trans_Soc_VehicleDetails.ToString(),
                TableColumnName = SocERPCols.VehicleName.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// The grid name is "VehicleNarration" but the table column is "Narration", so the two names
    /// differ here, unlike most columns where both come from one enum member. Its caption
    /// "Narration" matches SocNarration's, so captions alone cannot tell the two apart.
    /// </summary>
    public struct SocVehicleNarration
    {
        public TransColumnPropertiesData colData;

        public SocVehicleNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.VehicleNarration.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = SocTables.FI_Trans_Soc_VehicleDetails.ToString(),
                TableColumnName = SocERPCols.Narration.ToString(),
                Caption = "Narration",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// The caption is spelled "Color" while the grid and table column names come from
    /// SocERPCols.Colour and read "Colour". Code that looks up the column must use "Colour".
    /// </summary>
    public struct SocColor
    {
        public TransColumnPropertiesData colData;

        public SocColor(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Colour.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Color",
                TableName = SocTables.FI_Trans_Soc_VehicleDetails.ToString(),
                TableColumnName = SocERPCols.Colour.ToString(),
                Position = position,
                Address = address
            };
        }
    }


    #endregion

    #region GeneralTransaction

    /// <summary>
    /// A required, read-only-existing autocomplete whose lookup group Id is the numeric value of
    /// MstTypeId.SocSectionAccounts, taken through Convert.ToInt64. It maps to FTables.Zero and
    /// FCols.MstName and uses the ToSendValueInAPI edit category. It is the only column in this
    /// file that sets RequiredContextMenu.
    /// </summary>
    public struct Soc_MemberId
    {
        public TransColumnPropertiesData colData;

        public Soc_MemberId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = FDataTypes.AutoCompleteReadOnlyExists.ToString(),
                Caption = "Member No",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.SocSectionAccounts) },
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = FTables.Zero.ToString(),
                TableColumnName = FCols.MstName.ToString(),
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString(),
                RequiredContextMenu=true
            };
        }
    }

    /// <summary>
    /// Read-only string column with no table mapping, marked LinkFromJsonFieldToLocal. Its grid
    /// name is "MemberName", the same as Soc_LRMemberName.
    /// </summary>
    public struct Soc_MemberName
    {
        public TransColumnPropertiesData colData;

        public Soc_MemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Account No",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// A hidden, read-only decimal column whose grid name is the general "Balance". It uses
    /// LinkFromJsonFieldToLocal and does not set Unload.
    /// </summary>
    public struct Soc_MemberAccBal
    {
        public TransColumnPropertiesData colData;

        public Soc_MemberAccBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Balance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "From A/C Bal",
                IsReadOnly=true,
                Position = position,
                Address = address,
                IsHidden=true,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// Unlike Soc_MemberAccBal, it sets Unload and has no edit category, though it is also hidden
    /// and read-only. It has no table mapping either.
    /// </summary>
    public struct Soc_ToAccNoBal
    {
        public TransColumnPropertiesData colData;

        public Soc_ToAccNoBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToAccNoBal.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "To A/C Bal",
                IsReadOnly=true,
                Position = position,
                Address = address, 
                IsHidden=true,
                Unload=true
            };
        }
    }
    /// <summary>
    /// The grid name comes from SocERPCols.ContraAccountNo and the caption reads "To Account No".
    /// It is read-only, marked LinkFromJsonFieldToLocal and has no table mapping.
    /// </summary>
    public struct Soc_contraToMemberName
    {
        public TransColumnPropertiesData colData;

        public Soc_contraToMemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraAccountNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "To Account No",
                IsReadOnly = true,
                Position = position, 
                Address = address,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    #endregion

    #region LoanRepayment

    /// <summary>
    /// Has the same grid name "MemberName" as Soc_MemberName but a different caption and no edit
    /// category. A grid that held both would have two columns with that name.
    /// </summary>
    public struct Soc_LRMemberName
    {
        public TransColumnPropertiesData colData;

        public Soc_LRMemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Member Name",
                IsReadOnly=true,
                Position = position, 
                Address = address
            };
        }
    }

    // All remainig below columns can be referred as generalized columns for finance module
    public struct FinBAccount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Caption, read-only state and lookup group Id come from the caller, while IsHidden and
        /// IsRequired are fixed to true. For example, new FinBAccount(1, "A1", false, "Bank", 5)
        /// gives Caption "Bank", IsReadOnly false and MstTypeGroup.Id 5, and the column is still
        /// hidden and required.
        /// </summary>
        public FinBAccount(int position, string address, bool readOnly, string caption, int typeId)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BAccountId.ToString(),
                DataType = FDataTypes.AutoCompleteExists.ToString(),
                Caption = caption,
                IsReadOnly = readOnly,
                IsHidden = true,
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Position = position, 
                Address = address, Width = 200, 
                IsRequired=true
            };
        }
    }
    /// <summary>
    /// The contra account is sent in the API payload through ToSendValueInAPI and is stored in
    /// ContraAccountId of FAccounts, alongside the main account's AccountId.
    /// </summary>
    public struct FinBContraAccount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Convert.ToInt64 turns MstTypeGroups.AllCBAccounts into its underlying numeric value for
        /// MstType.Id. The caption is fixed, unlike FinBAccount's caller-chosen one.
        /// </summary>
        public FinBContraAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraAccountId.ToString(),
                DataType = FDataTypes.LookUpEditGridWise.ToString(),
                Caption = "Contra Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.AllCBAccounts) },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.ContraAccountId.ToString(),
                Position = position, 
                Address = address, Width = 200, 
                IsRequired=true,
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString()
            };
        }
    }
    //ContraACBal
    public struct FinContraACBal
    {
        /// <summary>
        /// A hidden, read-only, Unload decimal column, 150 wide and marked
        /// LinkFromJsonFieldToLocal. It has no table mapping, so this definition names no table
        /// target for its value.
        /// </summary>
        public TransColumnPropertiesData colData;

        public FinContraACBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraAccBal.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Contra A/C Bal",
                Position = position, 
                Address = address,
                Width = 150, IsHidden = true, IsReadOnly = true, Unload = true,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// FintransfersAccount and FinBAccount share the BAccountId column name and the
    /// FAccounts.AccountId target. This one is a visible grid lookup fixed to AllCBAccounts,
    /// while FinBAccount is a hidden autocomplete whose group is chosen by the caller. Use only one
    /// of them per grid.
    /// </summary>
    public struct FintransfersAccount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Unlike FinBAccount, no constructor argument changes this column's caption, lookup group
        /// or read-only state. Callers can set only position and address.
        /// </summary>
        public FintransfersAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BAccountId.ToString(),
                DataType = FDataTypes.LookUpEditGridWise.ToString(),
                Caption = "Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.AllCBAccounts ) },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Position = position, 
                Address = address, Width = 200, IsRequired=true,
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString()
            };
        }
    }

    /// <summary>
    /// Has the same hidden, read-only, Unload and width-150 settings as FinContraACBal but no edit
    /// category. It names no table either.
    /// </summary>
    public struct FinBAccountBal
    {
        public TransColumnPropertiesData colData;

        public FinBAccountBal(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BAccountBal.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Account Bal",
                Position = position, 
                Address = address,
                Width = 150, IsHidden = true, IsReadOnly = true, Unload = true
            };
        }
    }
    /// <summary>
    /// This differs from FinBContraAccount only in its master group: CBAccounts here and
    /// AllCBAccounts there. Both write ContraAccountId to FAccounts.ContraAccountId, so one grid
    /// should carry only one of them.
    /// </summary>
    public struct FintransfersContraAccount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Apart from the lookup group, every property matches FinBContraAccount, including the
        /// width of 200 and the ToSendValueInAPI category.
        /// </summary>
        public FintransfersContraAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraAccountId.ToString(),
                DataType = FDataTypes.LookUpEditGridWise.ToString(),
                Caption = "Contra Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CBAccounts) },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.ContraAccountId.ToString(),
                Position = position, 
                Address = address, Width = 200, IsRequired=true,
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString()
            };
        }
    }

    /// <summary>
    /// The caller decides only the read-only state. The column has no table mapping and uses
    /// ToSendValueInAPI, which matches FinCredit. For example, new FinDebit(4, "D4", true) yields a
    /// read-only "Debit" column 100 wide.
    /// </summary>
    public struct FinDebit
    {
        public TransColumnPropertiesData colData;

        public FinDebit(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Debit.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position, 
                Address = address,
                Caption = "Debit", Width = 100,
                IsReadOnly=isReadonly,
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString()
            };
        }
    }

    /// <summary>
    /// Mirrors FinDebit, with grid name "Credit" and the caller's isReadyOnly argument as
    /// IsReadOnly. Neither column sets IsRequired.
    /// </summary>
    public struct FinCredit
    {
        public TransColumnPropertiesData colData;

        public FinCredit(int position, string address, bool isReadyOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Credit.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position, 
                Address = address,
                Caption = "Credit",
                Width = 100,  IsReadOnly=isReadyOnly,
                EditCatogery = EditCatogery.ToSendValueInAPI.ToString()
            };
        }
    }

    /// <summary>
    /// DrCrSum is hidden and read-only but still required, so the row must receive its value from
    /// code and not from the user. It maps to FI_Trans_Finance.DrCrSumValue, not to the Amount
    /// columns' target.
    /// </summary>
    public struct DrCrSum
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The caption equals the grid name "DrCrSum". It maps to FI_Trans_Finance, the same table
        /// FinCharges maps to.
        /// </summary>
        public DrCrSum(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DrCrSum.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position, 
                Address = address,
                Caption = "DrCrSum", Width = 100,
                IsRequired = true,
                IsReadOnly=true,
                IsHidden=true,
                TableName=FTables.FI_Trans_Finance.ToString(),
                TableColumnName=FTableColumns.DrCrSumValue.ToString()
            };
        }
    }
    /// <summary>
    /// This column and FinAmountCr both use SocERPCols.Amount as ColumnName and write to
    /// FAccounts.Amount. A grid that holds both points them at the same table column.
    /// </summary>
    public struct dummyAmountForSetoff
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Sets no edit category, so apart from the shared Amount name and FAccounts.Amount target,
        /// the edit category is the only property that separates it from FinAmountCr.
        /// </summary>
        public dummyAmountForSetoff(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position, 
                Address = address,
                Caption = "Amount", Width = 100,
                IsRequired = true, TableName = FTables.FAccounts.ToString(), TableColumnName = FTableColumns.Amount.ToString()
            };
        }
    }

    /// <summary>
    /// Unlike dummyAmountForSetoff, this column is marked LinkFromJsonFieldToLocal. Both share the
    /// Amount column name and the FAccounts.Amount target.
    /// </summary>
    public struct FinAmountCr
    {
        public TransColumnPropertiesData colData;

        public FinAmountCr(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Decimal.ToString(), TableName = FTables.FAccounts.ToString(), TableColumnName = FTableColumns.Amount.ToString(),
                Position = position, 
                Caption="Amount", Address = address,
                Width = 100, IsRequired=true,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// A hidden autocomplete whose BaseOnColumnName is the "ContraAccountId" string, the grid name
    /// FinBContraAccount and FintransfersContraAccount define. It shares the grid name "MemberId"
    /// with Soc_MemberId but uses a different data type and maps to
    /// FI_Trans_Soc_SecAccounts.MemberId.
    /// </summary>
    public struct BMemberId
    {
        public TransColumnPropertiesData colData;

        public BMemberId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = FDataTypes.AutoCompleteExists.ToString(),
                Position = position,
                Caption = "Member No", 
                Address = address, Width = 200,
                BaseOnColumnName = SocERPCols.ContraAccountId.ToString(),
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.MemberId.ToString(),
                IsHidden=true,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// Differs from BMemberId in grid name, caption and table column, and in setting no
    /// BaseOnColumnName.
    /// </summary>
    public struct BContraMemberId
    {
        public TransColumnPropertiesData colData;

        public BContraMemberId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraMemberId.ToString(),
                DataType = FDataTypes.AutoCompleteExists.ToString(),
                Position = position,
                Caption = "To Member Name", 
                Address = address, Width = 200,
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.ContraMemberId.ToString(),
                IsHidden=true,
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// The grid name and table column come from SocERPCols.LoanNo while the caption reads "Member
    /// Name". Its lookup group Id is the numeric value of MstTypeId.MemberBasedOnMstTypeGroup.
    /// </summary>
    public struct BMemList
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// This overload fixes BaseOnColumnName to "ContraAccountId" and otherwise matches the
        /// three-argument overload.
        /// </summary>
        public BMemList(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanNo.ToString(),
                DataType = FDataTypes.AutoCompleteReadOnlyExists.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MemberBasedOnMstTypeGroup) },
                Position = position,
                Caption = "Member Name", Address = address, Width = 200,
                BaseOnColumnName = SocERPCols.ContraAccountId.ToString(),
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.LoanNo.ToString(),
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
        /// <summary>
        /// Identical to the two-argument overload except that the caller names the base column. For
        /// example, new BMemList(2, "C2", "BAccountId") sets BaseOnColumnName to "BAccountId". A
        /// null argument is stored as it is.
        /// </summary>
        public BMemList(int position, string address, string basedOnColumnName)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanNo.ToString(),
                DataType = FDataTypes.AutoCompleteReadOnlyExists.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MemberBasedOnMstTypeGroup) },
                Position = position,
                Caption = "Member Name", Address = address, Width = 200,
                BaseOnColumnName = basedOnColumnName,
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.LoanNo.ToString(),
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }
    /// <summary>
    /// It takes its lookup group and its "ContraAccountId" base column from the same values as
    /// BMemList's two-argument overload. It differs in grid and table column name,
    /// ContraAccountNoId, and in caption.
    /// </summary>
    public struct BContraMemList
    {
        public TransColumnPropertiesData colData;

        public BContraMemList(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ContraAccountNoId.ToString(),
                DataType = FDataTypes.AutoCompleteReadOnlyExists.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MemberBasedOnMstTypeGroup) },
                Position = position,
                Caption = "To Member Name", Address = address, Width = 200,
                BaseOnColumnName = SocERPCols.ContraAccountId.ToString(),
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.ContraAccountNoId.ToString(),
                EditCatogery = EditCatogery.LinkFromJsonFieldToLocal.ToString()
            };
        }
    }

    /// <summary>
    /// Sets no caption, table or edit category, only a hidden, read-only decimal named "BAmount" at
    /// the given position and address.
    /// </summary>
    public struct BAmountForAuthorization
    {
        public TransColumnPropertiesData colData;

        public BAmountForAuthorization(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsReadOnly=true,
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }

    /// <summary>
    /// Has the same grid name "DepositNo" and data type as SocDepositNo, but is hidden, 130 wide,
    /// not required, and mapped to FI_Trans_Soc_SecAccounts instead of the deposit details table.
    /// </summary>
    public struct BDepositNoId
    {
        public TransColumnPropertiesData colData;

        public BDepositNoId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DepositNo.ToString(),
                DataType = FDataTypes.LookUpEditDepositDetailsWise.ToString(),
                IsReadOnly = true,
                Position = position, 
                Caption = "Deposit No", Address = address, Width = 130,
                TableName = SocTables.FI_Trans_Soc_SecAccounts.ToString(),
                TableColumnName = SocERPCols.DepositNo.ToString(),
                IsHidden=true
            };
        }
    }

    /// <summary>
    /// A hidden, read-only FloatEditor column, 100 wide, with no table mapping.
    /// </summary>
    public struct FinFinanceType
    {
        public TransColumnPropertiesData colData;

        public FinFinanceType(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.FinanceType.ToString(),
                DataType = FDataTypes.FloatEditor.ToString(),
                Position = position,
                Address = address,
                Caption = "Finance Type", Width = 100,
                IsReadOnly=true, IsHidden=true
            };
        }
    }

    public struct FinCharges
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// No caption is set, and the caller chooses whether it is hidden. Its value maps to
        /// ChargeAmount in FI_Trans_Finance and uses ToSendValueInAPI.
        /// </summary>
        public FinCharges(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ChargeAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FI_Trans_Finance.ToString(),
                TableColumnName = FTableColumns.ChargeAmount.ToString(),
                Position = position, 
                Address = address,
                Width = 100, EditCatogery = EditCatogery.ToSendValueInAPI.ToString(),
                IsHidden=ishidden
            };
        }
    }

    public struct FinInstrumentType
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A lookup whose group Id is the numeric value of MstTypeGroups.InstrumentType. The grid
        /// name comes from FCols.IntrumentType as spelled there, while the table column is
        /// FAccounts.InstrumentType.
        /// </summary>
        public FinInstrumentType(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IntrumentType.ToString(),
                Caption="Instrument Type",
                DataType = FDataTypes.LookUpEdit.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.InstrumentType) },
                TableName=FTables.FAccounts.ToString(),
                TableColumnName =FTableColumns.InstrumentType.ToString(),
                Position = position,
                IsHidden=ishidden,
                Address = address
            };
        }
    }

    public struct FinInstrumentNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The four instrument columns each take an ishidden argument and map to FAccounts. Passing
        /// one flag value to all four shows or hides them together.
        /// </summary>
        public FinInstrumentNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstNo.ToString(),
                Caption = "Instrument No",
                DataType = FDataTypes.String.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentNo.ToString(),
                Position = position, 
                Address = address, IsHidden=ishidden
            };
        }
    }
    public struct FinInstrumentDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Uses the Date data type and maps to FAccounts.InstrumentDate. Visibility comes only from
        /// the caller's ishidden argument.
        /// </summary>
        public FinInstrumentDate(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstDate.ToString(),
                Caption = "Instrument Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDate.ToString(),
                Position = position, 
                Address = address, IsHidden=ishidden
            };
        }
    }

    public struct FinInstrumentDetails
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A string column mapped to FAccounts.InstrumentDetails. Like the other instrument
        /// columns, it is neither required nor read-only.
        /// </summary>
        public FinInstrumentDetails(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentDetails.ToString(),
                Caption="Instrument Details",DataType = FDataTypes.String.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDetails.ToString(),
                Position = position, 
                Address = address, IsHidden=ishidden
            };
        }
    }
    /// <summary>
    /// No caption is set. FinNarration writes to FAccounts.Narration.
    /// </summary>
    public struct FinNarration
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Its grid name comes from FCols.Narration, which reads "Narration", the same string as
        /// SocNarration's grid name.
        /// </summary>
        public FinNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Narration.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Narration.ToString(),
                Position = position, 
                Address = address
            };
        }
    }

    public struct Soc_BalancePrinciple
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A read-only decimal, 200 wide, stored in BalancePrinciple of
        /// FI_Trans_Soc_LRReadOnlyFields. The EMI balance, amount and date columns below share that
        /// table.
        /// </summary>
        public Soc_BalancePrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BalancePrinciple.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Balance Principle",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName=SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName=SocERPCols.BalancePrinciple.ToString()
            };
        }
    }
    
    public struct Soc_EMIBalance
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Same read-only, width-200 settings and LRReadOnlyFields table as Soc_BalancePrinciple,
        /// with grid and table column both named "EMIBalance".
        /// </summary>
        public Soc_EMIBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIBalance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "EMI Balance",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName=SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName=SocERPCols.EMIBalance.ToString()
            };
        }
    }

    public struct Soc_EMIAmount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Grid and table column are both "EMIAmount". The column is read-only and is not marked
        /// required.
        /// </summary>
        public Soc_EMIAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "EMI Amount",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName=SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName=SocERPCols.EMIAmount.ToString()
            };
        }
    }

    public struct Soc_NPEMIDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A read-only date column mapped to EMIDate in LRReadOnlyFields. It also carries a fixed
        /// date string in CommonMst.Name.
        /// </summary>
        public Soc_NPEMIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "EMI Date",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200,
                TableName=SocTables.FI_Trans_Soc_LRReadOnlyFields.ToString(),
                TableColumnName=SocERPCols.EMIDate.ToString(),
                CommonMst = new CommonMstData() { Name = "1800-01-01"}
            };
        }
    }

    public struct Soc_NPActualEMIDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Carries the same CommonMst date string as Soc_NPEMIDate but is hidden and has no table
        /// mapping.
        /// </summary>
        public Soc_NPActualEMIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ActualEMIDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Actual EMI Date",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200,IsHidden=true,
                CommonMst = new CommonMstData() { Name = "1800-01-01" }
            };
        }
    }
    public struct Soc_NPDueDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A read-only date column, 200 wide, with no table mapping and no CommonMst value, unlike
        /// the two EMI date columns.
        /// </summary>
        public Soc_NPDueDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Due Date",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    public struct Soc_NPLoanDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Has the same settings as Soc_NPDueDate, with the grid name "LoanDate" and the caption
        /// "Loan Date".
        /// </summary>
        public Soc_NPLoanDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Loan Date",
                Position = position, 
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }

    }
    #endregion
}
