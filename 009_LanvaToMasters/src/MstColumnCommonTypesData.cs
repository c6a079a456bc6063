/*
 * Builds the column descriptors for master-data grids. Each struct's constructor takes a position
 * and an address and fills one FMstColumnPropertiesData in its public colData field. Every
 * descriptor gets a column name, data type, caption, position and address, and most also get a
 * width and flags. Where TableName and TableColumnName are set, they tie the grid column to a
 * table column; several structs leave both unset. Combo-box columns also carry an MstTypeGroup
 * whose Id is the numeric value of an MstTypeGroups or MstTypeId member. The structs share no
 * state, and only MstTIN and MstGST call ZRAHelper, which they answer in opposite ways.
 */
using System;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.MastersData;

namespace LanvaTo.Masters
{
    /// <summary>
    /// TIN column of MstRegistrationInfo that starts hidden and is shown only when
    /// ZRAHelper.ZRAValidation() returns true during construction.
    /// </summary>
    public struct MstTIN
    {
        /// <summary>
        /// colData is the only field, so the constructor must assign it; a value made with default
        /// or the parameterless form skips this constructor and leaves colData at its default
        /// instead of this setup.
        /// </summary>
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Example: new MstTIN(4, addr) yields Position 4, Address addr, Width 200 and IsHidden
        /// true, and then the check below may clear IsHidden; position and address are stored as
        /// given, with no range or null checks.
        /// </summary>
        public MstTIN(int position, string address)
        {
            // ColumnName and TableColumnName both come from MstColNames.TIN, so the grid column
            // and the table column carry the same string, which is whatever ToString returns for
            // that member.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.TIN.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.TIN.ToString(),
                Caption = "TIN",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
            // ZRAValidation is called on every construction and nothing here keeps its answer, so
            // each new MstTIN asks again.
            var zra = new ZRAHelper();
            // Order matters here: the initializer sets IsHidden true first and this branch can
            // only clear it, so a false answer leaves the column hidden.
            if (zra.ZRAValidation())
            {
                colData.IsHidden = false;
            }
        }
    }

    /// <summary>
    /// Same TIN column of MstRegistrationInfo as MstTIN, but 145 wide, with no IsHidden setting and
    /// no ZRAHelper check, so its visibility is the FMstColumnPropertiesData default whatever
    /// ZRAValidation would return.
    /// </summary>
    public struct CTIN
    {
        public FMstColumnPropertiesData colData;
        public CTIN(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.TIN.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.TIN.ToString(),
                Caption = "TIN",
                Position = position,
                Address = address,
                Width = 145,
            };
        }
    }

    /// <summary>
    /// GST column of MstRegistrationInfo; it is the only struct here whose constructor takes a
    /// third argument, showInReport, which goes straight into ShowInReport.
    /// </summary>
    public struct MstGST
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Example: new MstGST(5, addr, true) gives Position 5, Width 200 and ShowInReport true;
        /// IsHidden is not in the initializer, so the check below is the only place it is set.
        /// </summary>
        public MstGST(int position, string address, bool showInReport)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.GST.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.GST.ToString(),
                Caption = "GST",
                Position = position,
                Address = address,
                Width = 200,
                ShowInReport = showInReport
            };

            // This check works the opposite way to MstTIN: a true answer from ZRAValidation hides
            // GST, while a false answer leaves IsHidden at its default.
            var zra = new ZRAHelper();
            if (zra.ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Bit column for GSTValidate that sets no TableName or TableColumnName, so it carries no table
    /// mapping, only name, type, caption, position, address and width 180.
    /// </summary>
    public struct MstGSTValidate
    {
        public FMstColumnPropertiesData colData;
        public MstGSTValidate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.GSTValidate.ToString(),
                DataType = FDataTypes.Bit.ToString(),
                Caption = "GST Validation Online ",
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }

    /// <summary>
    /// Built like MstGSTValidate but with the GSTReValidate column name and its own caption; it
    /// likewise has no table mapping.
    /// </summary>
    public struct MstGSTReValidate
    {
        public FMstColumnPropertiesData colData;
        public MstGSTReValidate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.GSTReValidate.ToString(),
                DataType = FDataTypes.Bit.ToString(),
                Caption = "GST ReValidation Online ",
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }

    /// <summary>
    /// DateTime column for GSTValid in MstRegistrationInfo that sets both IsReadOnly and IsHidden,
    /// as MstBranch also does, and has no ZRAHelper check to change either flag.
    /// </summary>
    public struct MstGSTValid
    {
        public FMstColumnPropertiesData colData;
        public MstGSTValid(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.GSTValid.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.GSTValid.ToString(),
                Caption = "GST Valid",
                Position = position,
                Address = address,
                Width = 180,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// CST column of MstRegistrationInfo, 200 wide and hidden; no code in this struct ever clears
    /// IsHidden.
    /// </summary>
    public struct MstCST
    {
        public FMstColumnPropertiesData colData;
        public MstCST(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CST.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.CST.ToString(),
                Caption = "CST",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// The column member is spelled LicenceNo while the caption reads License No, so any lookup by
    /// ColumnName or TableColumnName has to use the LicenceNo spelling.
    /// </summary>
    public struct MstLicenseNo
    {
        public FMstColumnPropertiesData colData;
        public MstLicenseNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.LicenceNo.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.LicenceNo.ToString(),
                Caption = "License No",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// CENo column of MstRegistrationInfo, hidden and 200 wide, set up the same way as MstCST.
    /// </summary>
    public struct MstCENo
    {
        public FMstColumnPropertiesData colData;
        public MstCENo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CENo.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.CENo.ToString(),
                Caption = "CE No",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// CEDivision column of MstRegistrationInfo, hidden and 200 wide; the caption is a literal
    /// shown in the grid, while both column names come from MstColNames.CEDivision.
    /// </summary>
    public struct MstCEDivision
    {
        public FMstColumnPropertiesData colData;
        public MstCEDivision(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CEDivision.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.CEDivision.ToString(),
                Caption = "CE Divison",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Hidden combo box for BarcodePriceTypeId, mapped to MstPartyPreferences rather than
    /// MstRegistrationInfo, with its choices tied to MstTypeGroups.PriceTypes.
    /// </summary>
    public struct MstPartyBasedBarcodePriceType
    {
        public FMstColumnPropertiesData colData;
        public MstPartyBasedBarcodePriceType(int position, string address)
        {
            // MstTypeGroup.Id is Convert.ToInt64 of MstTypeGroups.PriceTypes, so the Id follows
            // that member's numeric value and changes if the member's value changes.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BarcodePriceTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Barcode Price Type",
                Position = position,
                Address = address,
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.PriceTypes)
                },
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.BarcodePriceTypeId.ToString(),
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Accounts column using ComboBoxWithPopup rather than a plain ComboBox, fed from
    /// MstTypeGroups.Accounts, 150 wide, and with no TableName or TableColumnName set.
    /// </summary>
    public struct MstAccount
    {
        public FMstColumnPropertiesData colData;
        public MstAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AccountId.ToString(),
                DataType = FDataTypes.ComboBoxWithPopup.ToString(),
                Caption = "Accounts",
                Position = position,
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Accounts)
                },
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Bit column named Edit, 100 wide, with no TableName or TableColumnName and no required,
    /// hidden or read-only setting.
    /// </summary>
    public struct MstEdit
    {
        public FMstColumnPropertiesData colData;
        public MstEdit(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Edit.ToString(),
                DataType = FDataTypes.Bit.ToString(),
                Caption = "Edit",
                Position = position,
                Address = address,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Required date-picker column for EffectiveFrom in MstDiscStructureBody, 150 wide; the next
    /// three structs repeat this shape with other tables.
    /// </summary>
    public struct BFDDiscEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        public BFDDiscEffectiveFrom(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.DTPicker.ToString(),
                TableName = MstColumns.MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Unlike BFDDiscEffectiveFrom, this maps into ChitFundAuctionInfo, and its TableColumnName is
    /// Date while ColumnName stays EffectiveFrom, so the grid name and the table column name differ
    /// here.
    /// </summary>
    public struct BFDDiscEffectiveFromCombo
    {
        public FMstColumnPropertiesData colData;
        public BFDDiscEffectiveFromCombo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.DTPicker.ToString(),
                TableName = MstColumns.MstTableNames.ChitFundAuctionInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.Date.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Same required EffectiveFrom date picker, 150 wide, mapped to EffectiveFrom in
    /// MstBranchZones.
    /// </summary>
    public struct BFDBranchEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        public BFDBranchEffectiveFrom(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.DTPicker.ToString(),
                TableName = MstColumns.MstTableNames.MstBranchZones.ToString(),
                TableColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Same required EffectiveFrom date picker, mapped to EffectiveFrom in MstTaxes, the table
    /// BFDtaxclass and BFDtaxRates also use.
    /// </summary>
    public struct BFDAccountEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        public BFDAccountEffectiveFrom(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.DTPicker.ToString(),
                TableName = MstColumns.MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstColumns.MstColNames.EffectiveFrom.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Required TaxClass combo box in MstTaxes with choices from MstTypeId.TaxClass; no Width is
    /// set, so it keeps whatever width FMstColumnPropertiesData defaults to.
    /// </summary>
    public struct BFDtaxclass
    {
        public FMstColumnPropertiesData colData;
        public BFDtaxclass(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.TaxClass.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxClass)
                },
                TableName = MstColumns.MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstColumns.MstColNames.TaxClass.ToString(),
                Caption = "Tax Class",
                IsRequired = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Required TaxRate combo box in MstTaxes with choices from MstTypeId.TaxRate; like BFDtaxclass
    /// it sets no Width and draws its Id from MstTypeId rather than MstTypeGroups.
    /// </summary>
    public struct BFDtaxRates
    {
        public FMstColumnPropertiesData colData;
        public BFDtaxRates(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.TaxRate.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxRate)
                },
                TableName = MstColumns.MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstColumns.MstColNames.TaxRate.ToString(),
                Caption = "Tax Rate",
                IsRequired = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Required Branch combo box mapped to UserBranches; ColumnName is Branch but TableColumnName
    /// is BranchId, and its Id comes from MstTypeGroups.Branches, not the MstTypeId.Branch used by
    /// MSTBranch and MstBranch.
    /// </summary>
    public struct BFDBranch
    {
        public FMstColumnPropertiesData colData;
        public BFDBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Branch.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.UserBranches.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Branches)
                },
                Caption = "Branch",
                IsRequired = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Differs from MstBranch only by letter case in the name; this one is a required
    /// ComboBoxWithPopup mapped to MstLocationBranches, 200 wide, and both take their Id from
    /// MstTypeId.Branch.
    /// </summary>
    public struct MSTBranch
    {
        public FMstColumnPropertiesData colData;
        public MSTBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BranchId.ToString(),
                DataType = FDataTypes.ComboBoxWithPopup.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Branch)
                },
                TableName = MstColumns.MstTableNames.MstLocationBranches.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchId.ToString(),
                Caption = "Branch",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
    #region Account
    /// <summary>
    /// First of three account-number columns in MstBankInfo; AccountNo1 to AccountNo3 differ only
    /// in column name and caption, and none sets a width or a required flag.
    /// </summary>
    public struct MSTAccountNo1
    {
        public FMstColumnPropertiesData colData;
        public MSTAccountNo1(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AccountNo1.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.AccountNo1.ToString(),
                Caption = "Account No1",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Second account-number slot, AccountNo2, with the same settings as MSTAccountNo1.
    /// </summary>
    public struct MSTAccountNo2
    {
        public FMstColumnPropertiesData colData;
        public MSTAccountNo2(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AccountNo2.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.AccountNo2.ToString(),
                Caption = "Account No2",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Third account-number slot, AccountNo3, again with the same settings.
    /// </summary>
    public struct MSTAccountNo3
    {
        public FMstColumnPropertiesData colData;
        public MSTAccountNo3(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AccountNo3.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.AccountNo3.ToString(),
                Caption = "Account No3",
                Position = position,
                Address = address
            };
        }
    }
    #endregion
    #region BankName
    /// <summary>
    /// Bank-name columns for the same three slots in MstBankInfo, matched to the account numbers by
    /// their trailing digit, each a plain VarChar with no width or flags.
    /// </summary>
    public struct MSTBankName1
    {
        public FMstColumnPropertiesData colData;
        public MSTBankName1(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BankName1.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BankName1.ToString(),
                Caption = "Bank Name1",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Bank name for slot 2, set up like MSTBankName1.
    /// </summary>
    public struct MSTBankName2
    {
        public FMstColumnPropertiesData colData;
        public MSTBankName2(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BankName2.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BankName2.ToString(),
                Caption = "Bank Name2",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Bank name for slot 3, set up like MSTBankName1.
    /// </summary>
    public struct MSTBankName3
    {
        public FMstColumnPropertiesData colData;
        public MSTBankName3(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BankName3.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BankName3.ToString(),
                Caption = "Bank Name3",
                Position = position,
                Address = address
            };
        }
    }
    #endregion
    #region Branch Details
    /// <summary>
    /// Branch-details columns for the three bank slots in MstBankInfo, built in the same pattern as
    /// the account numbers and bank names.
    /// </summary>
    public struct MSTBranchdetails1
    {
        public FMstColumnPropertiesData colData;
        public MSTBranchdetails1(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BranchDetails1.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchDetails1.ToString(),
                Caption = "Branch Details1",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Branch details for slot 2, set up like MSTBranchdetails1.
    /// </summary>
    public struct MSTBranchdetails2
    {
        public FMstColumnPropertiesData colData;
        public MSTBranchdetails2(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BranchDetails2.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchDetails2.ToString(),
                Caption = "Branch Details2",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Branch details for slot 3, set up like MSTBranchdetails1.
    /// </summary>
    public struct MSTBranchdetails3
    {
        public FMstColumnPropertiesData colData;
        public MSTBranchdetails3(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BranchDetails3.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstBankInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchDetails3.ToString(),
                Caption = "Branch Details3",
                Position = position,
                Address = address
            };
        }
    }
    #endregion
    /// <summary>
    /// Required PayModeId combo box in MstPayModes, 150 wide, with choices from MstTypeId.PayModes.
    /// </summary>
    public struct BFDPayMode
    {
        public FMstColumnPropertiesData colData;
        public BFDPayMode(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.PayModeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.MstPayModes.ToString(),
                TableColumnName = MstColumns.MstColNames.PayModeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.PayModes)
                },
                Caption = "PayMode",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Required AccountId combo box, also in MstPayModes, listing MstTypeGroups.BankAccounts;
    /// unlike MstAccount it is a plain ComboBox and is mapped to a table.
    /// </summary>
    public struct BFDAccount
    {
        public FMstColumnPropertiesData colData;
        public BFDAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AccountId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.MstPayModes.ToString(),
                TableColumnName = MstColumns.MstColNames.AccountId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.BankAccounts) //112
                },
                Caption = "Account",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Required Double column captioned Rate, 150 wide, stored as InterestRate in
    /// GoldFinanceAgrementsHeader.
    /// </summary>
    public struct BFDRate
    {
        public FMstColumnPropertiesData colData;
        public BFDRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.InterestRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstColumns.MstTableNames.GoldFinanceAgrementsHeader.ToString(),
                TableColumnName = MstColumns.MstColNames.InterestRate.ToString(),
                Caption = "Rate",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Double column for CommissionPercentage in MstExecutivesCommissions; it is neither required
    /// nor given a width.
    /// </summary>
    public struct MstCommission
    {
        public FMstColumnPropertiesData colData;
        public MstCommission(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CommissionPercentage.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstColumns.MstTableNames.MstExecutivesCommissions.ToString(),
                TableColumnName = MstColumns.MstColNames.CommissionPercentage.ToString(),
                Caption = "Commission",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Login-name column in MstWebLoginInfo, a plain VarChar with no width or flags.
    /// </summary>
    public struct MstLoginName
    {
        public FMstColumnPropertiesData colData;
        public MstLoginName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.LoginName.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstWebLoginInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.LoginName.ToString(),
                Caption = "Login Name",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Login-password column in MstWebLoginInfo with the same settings as MstLoginName: VarChar, no
    /// width, no flags.
    /// </summary>
    public struct MstLoginPassword
    {
        public FMstColumnPropertiesData colData;
        public MstLoginPassword(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.LoginPassword.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstWebLoginInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.LoginPassword.ToString(),
                Caption = "Login Password",
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Required Location combo box with choices from MstTypeId.Locations; MstLocation, MstBranch
    /// and MstBinType all map into MstStorageBinProperties.
    /// </summary>
    public struct MstLocation
    {
        public FMstColumnPropertiesData colData;
        public MstLocation(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.LocationId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.MstStorageBinProperties.ToString(),
                TableColumnName = MstColumns.MstColNames.LocationId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Locations)
                },
                Caption = "Location",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// BranchId of MstStorageBinProperties, hidden and read-only by these settings but still mapped
    /// to the table, with choices from MstTypeId.Branch.
    /// </summary>
    public struct MstBranch
    {
        public FMstColumnPropertiesData colData;
        public MstBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BranchId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.MstStorageBinProperties.ToString(),
                TableColumnName = MstColumns.MstColNames.BranchId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Branch)
                },
                Caption = "Branch",
                IsHidden = true,
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Required BinTypeId combo box in MstStorageBinProperties, 200 wide, with choices from
    /// MstTypeId.StorageBinType.
    /// </summary>
    public struct MstBinType
    {
        public FMstColumnPropertiesData colData;
        public MstBinType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.BinTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstColumns.MstTableNames.MstStorageBinProperties.ToString(),
                TableColumnName = MstColumns.MstColNames.BinTypeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.StorageBinType)
                },
                Caption = "Bin Type",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Required DocumentTypeId combo box in MstRequiredDocumentTypes with choices from
    /// MstTypeId.DocumentType; it is the only struct here that sets DuplicateValidation.
    /// </summary>
    public struct BFDDocumentType
    {
        public FMstColumnPropertiesData colData;
        public BFDDocumentType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DocumentTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType
                {
                    Id = Convert.ToInt64(MstTypeId.DocumentType)
                },
                TableName = MstColumns.MstTableNames.MstRequiredDocumentTypes.ToString(),
                TableColumnName = MstColumns.MstColNames.DocumentTypeId.ToString(),
                Caption = "Document Type",
                DuplicateValidation = true,
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    /// <summary>
    /// Required Details text column, 150 wide, in MstRequiredDocumentTypes, the same table
    /// BFDDocumentType maps to.
    /// </summary>
    public struct BFDDetials
    {
        public FMstColumnPropertiesData colData;
        public BFDDetials(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Details.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                TableName = MstColumns.MstTableNames.MstRequiredDocumentTypes.ToString(),
                TableColumnName = MstColumns.MstColNames.Details.ToString(),
                Caption = "Details",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
};
