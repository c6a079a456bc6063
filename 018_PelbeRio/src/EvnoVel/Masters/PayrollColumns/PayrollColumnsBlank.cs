/*
 * Describes employee fields as column definitions: each struct builds one FMstColumnPropertiesData
 * in its constructor and exposes it through a public colData field. The caller supplies a position
 * and an address. Both are copied in unchanged, and every other value is fixed: the column name
 * and data type as enum member names, a display caption, the backing table and column, a width,
 * and for lookup columns a MstType whose Id is the numeric value of a type enum. The structs share
 * no state and need no call order, so each instance carries only its own colData. The regions
 * group them by the table they map to: personal info, permanent address, labour contract, pay
 * positions, bank info and health card info.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    #region Employees Base Information

    #region Personal Basic Information

    #region PRMstBloodGroup
    /// <summary>
    /// Serves as the template for every struct below. For example, new PRMstBloodGroup(3, "addr")
    /// yields colData with Position 3, Address "addr", ColumnName and TableColumnName "BloodGroup",
    /// DataType "String", TableName "MstEmpPersonalInfo" and Width 200, because an enum value's
    /// ToString returns its member name.
    /// </summary>
    public struct PRMstBloodGroup
    {
        /// <summary>
        /// Public and mutable, so callers read and may change the column settings directly. A
        /// default-constructed struct skips the constructor and leaves this field at its type's
        /// default value.
        /// </summary>
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Checks neither argument. Any position, including zero or a negative value, and any
        /// address string, including null or empty, goes straight into the initializer below.
        /// </summary>
        public PRMstBloodGroup(int position, string address)
        {
            // The object initializer runs the FMstColumnPropertiesData constructor first and then
            // each setter in the order listed. Properties not named here keep their initial
            // values.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.BloodGroup.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Blood Group",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.BloodGroup.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstMartialStatus
    /// <summary>
    /// A lookup column rather than free text: DataType is "InvType", and MstTypeGroup carries the
    /// numeric value of MstTypeGroups.MartialStatus as its Id. The member name MartialStatus is
    /// used as spelled for ColumnName, TableColumnName and the caption.
    /// </summary>
    public struct PRMstMartialStatus
    {
        public FMstColumnPropertiesData colData;
        public PRMstMartialStatus(int position, string address)
        {
            // Convert.ToInt64 on the enum value turns its underlying number into the long that
            // MstType.Id takes. Each call creates a fresh MstType, so no two descriptors share
            // one.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MartialStatus.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Martial Status",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.MartialStatus) },
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.MartialStatus.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstMarriageDate
    /// <summary>
    /// Sets only the column name, the DateTime type, the caption, position, address and width. It
    /// assigns no TableName, TableColumnName or MstTypeGroup, so those keep the initial values
    /// FMstColumnPropertiesData gives them.
    /// </summary>
    public struct PRMstMarriageDate
    {
        public FMstColumnPropertiesData colData;
        public PRMstMarriageDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MarriageDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Marriage Date",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstSpouse
    /// <summary>
    /// ColumnName comes from PRColNames.Spouse, so the stored name is "Spouse" while the caption
    /// shown is "Spouse Name". Matching columns by caption would therefore miss this one.
    /// </summary>
    public struct PRMstSpouse
    {
        public FMstColumnPropertiesData colData;
        public PRMstSpouse(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Spouse.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Spouse Name",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.Spouse.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstNationality
    /// <summary>
    /// A plain String column in MstEmpPersonalInfo. Nationality is kept as free text here, without
    /// the MstTypeGroup lookup that Martial Status has.
    /// </summary>
    public struct PRMstNationality
    {
        public FMstColumnPropertiesData colData;
        public PRMstNationality(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Nationality.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Nationality",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.Nationality.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region  PRMstResidentialStatus
    /// <summary>
    /// Although it holds a status, this column is typed String and has no MstTypeGroup, so it is
    /// not tied to a type list the way the InvType columns are.
    /// </summary>
    public struct PRMstResidentialStatus
    {
        public FMstColumnPropertiesData colData;
        public PRMstResidentialStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ResidentialStatus.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Residential Status",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.ResidentialStatus.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstPlaceOfBirth
    /// <summary>
    /// PRColNames.PlaceOfBirth.ToString() yields "PlaceOfBirth", which becomes both the logical and
    /// the table column name. The spaces in the caption exist only for display.
    /// </summary>
    public struct PRMstPlaceOfBirth
    {
        public FMstColumnPropertiesData colData;
        public PRMstPlaceOfBirth(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PlaceOfBirth.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Place Of Birth",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.PlaceOfBirth.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstMobileNo
    /// <summary>
    /// Typed String rather than a number, so the descriptor imposes no numeric format on the mobile
    /// number. Width 200 matches the other personal fields.
    /// </summary>
    public struct PRMstMobileNo
    {
        public FMstColumnPropertiesData colData;
        public PRMstMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MobileNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Mobile No",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.MobileNo.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstEmail
    /// <summary>
    /// The last of the MstEmpPersonalInfo columns. From Address1 onward, TableName switches to
    /// MstEmpPermanentAddress.
    /// </summary>
    public struct PRMstEmail
    {
        public FMstColumnPropertiesData colData;
        public PRMstEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Email.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Email",
                TableName = PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = PRColNames.Email.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstAddress
    #region PRMstAddress1
    /// <summary>
    /// "Address" has two meanings here. The constructor parameter fills colData.Address, while the
    /// employee's address line itself is the Address1 column in MstEmpPermanentAddress.
    /// </summary>
    public struct PRMstAddress1
    {
        public FMstColumnPropertiesData colData;
        public PRMstAddress1(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Address1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Address 1",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.Address1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstAddress2
    /// <summary>
    /// Uses the same table and settings as Address1; only the enum member and the caption differ.
    /// The two lines are told apart by ColumnName, "Address1" versus "Address2".
    /// </summary>
    public struct PRMstAddress2
    {
        public FMstColumnPropertiesData colData;
        public PRMstAddress2(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Address2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Address 2",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.Address2.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstCity
    /// <summary>
    /// A free-text String column. City, state and country are each stored as separate text fields
    /// rather than lookups.
    /// </summary>
    public struct PRMstCity
    {
        public FMstColumnPropertiesData colData;
        public PRMstCity(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.City.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "City",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.City.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstState
    /// <summary>
    /// Same shape as City: a String column of width 200 in MstEmpPermanentAddress with no lookup
    /// group.
    /// </summary>
    public struct PRMstState
    {
        public FMstColumnPropertiesData colData;
        public PRMstState(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.State.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "State",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.State.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstCountry
    /// <summary>
    /// Same shape as City and State, with no type list behind it, so any text is accepted as far as
    /// this descriptor goes.
    /// </summary>
    public struct PRMstCountry
    {
        public FMstColumnPropertiesData colData;
        public PRMstCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Country.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Country",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.Country.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstPinCode
    /// <summary>
    /// The enum member is PIN, so ColumnName and TableColumnName are "PIN" while the caption reads
    /// "Pin Code". Lookups by column name must use "PIN".
    /// </summary>
    public struct PRMstPinCode
    {
        public FMstColumnPropertiesData colData;
        public PRMstPinCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PIN.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Pin Code",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.PIN.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstPhone
    /// <summary>
    /// Maps to MstEmpPermanentAddress, whereas Mobile No maps to MstEmpPersonalInfo, so the two
    /// phone fields are written to different tables.
    /// </summary>
    public struct PRMstPhone
    {
        public FMstColumnPropertiesData colData;
        public PRMstPhone(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Phone.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Phone",
                TableName = PMstTableNames.MstEmpPermanentAddress.ToString(),
                TableColumnName = PRColNames.Phone.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #endregion

    #endregion
    

    #region Employees Contract Information

    #region PRMstJoinedOn
    /// <summary>
    /// Opens the labour contract columns. Joined On and Confirmation Date share DataType "DateTime"
    /// and TableName "MstEmpLabourContractInfo".
    /// </summary>
    public struct PRMstJoinedOn
    {
        public FMstColumnPropertiesData colData;
        public PRMstJoinedOn(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.JoinedOn.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Joined On",
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.JoinedOn.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstConfirmationDate
    /// <summary>
    /// A date column in the same contract table as Joined On. The descriptor sets no ordering rule
    /// between the two dates.
    /// </summary>
    public struct PRMstConfirmationDate
    {
        public FMstColumnPropertiesData colData;
        public PRMstConfirmationDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ConfirmationDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Confirmation Date",
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.ConfirmationDate.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstDepartment
    /// <summary>
    /// A lookup column whose MstTypeGroup Id comes from MstTypeId.Department. That is a different
    /// enum from MstTypeGroups, which Martial Status and Account Type use, so each Id follows its
    /// own numbering. ColumnName is "DepartmentId".
    /// </summary>
    public struct PRMstDepartment
    {
        public FMstColumnPropertiesData colData;
        public PRMstDepartment(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.DepartmentId.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Department",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Department) },
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.DepartmentId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstDesigination
    /// <summary>
    /// The struct name is spelled Desigination, but its column is DesignationId and its caption is
    /// Designation, so tracing its uses means searching both spellings.
    /// </summary>
    public struct PRMstDesigination
    {
        public FMstColumnPropertiesData colData;
        public PRMstDesigination(int position, string address)
        {
            // Its lookup Id comes from MstTypeId.Designation, and it is otherwise set up exactly
            // like Department, with the same table and width.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.DesignationId.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Designation",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Designation) },
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.DesignationId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstStatus
    /// <summary>
    /// Contract Status is a plain String column with no type lookup, unlike Department and
    /// Designation in the same table.
    /// </summary>
    public struct PRMstStatus
    {
        public FMstColumnPropertiesData colData;
        public PRMstStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Status.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Status",
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.Status.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstProbationPeriod
    /// <summary>
    /// Typed String, so the probation period is kept as text, and this descriptor applies no unit
    /// or numeric range.
    /// </summary>
    public struct PRMstProbationPeriod
    {
        public FMstColumnPropertiesData colData;
        public PRMstProbationPeriod(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ProbationPeriod.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Probation Period",
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.ProbationPeriod.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstNoticePeriod
    /// <summary>
    /// Stored as text like Probation Period, in the same MstEmpLabourContractInfo table. It is the
    /// last contract column.
    /// </summary>
    public struct PRMstNoticePeriod
    {
        public FMstColumnPropertiesData colData;
        public PRMstNoticePeriod(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.NoticePeriod.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Notice Period",
                TableName = PMstTableNames.MstEmpLabourContractInfo.ToString(),
                TableColumnName = PRColNames.NoticePeriod.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion
    #endregion

    #region Employee Pay Positions

    #region PRMstCategoryType
    /// <summary>
    /// One of five descriptors that set IsRequired to true, along with Category, Effective From,
    /// Account No and IFSC Code. It is also the only MstTypeGroup in this code given a Name, "Pay
    /// Locations".
    /// </summary>
    public struct PRMstCategoryType
    {
        public FMstColumnPropertiesData colData;
        public PRMstCategoryType(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.CategoryTypeId.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Category Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.PayLocation), Name="Pay Locations" },//Inv.Type based but MstType.Id in database
                TableName = PMstTableNames.Payroll_MstEmpPayPositionsData.ToString(),
                TableColumnName = PRColNames.CategoryTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired =true,
            };
        }
    }
    #endregion

    #region PRMstCategory
    /// <summary>
    /// Uses the same MstTypeId.PayLocation Id as Category Type but sets no Name, so the two MstType
    /// instances differ only in Name.
    /// </summary>
    public struct PRMstCategory
    {
        public FMstColumnPropertiesData colData;
        public PRMstCategory(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.CategoryId.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType { Id =Convert.ToInt64(MstTypeId.PayLocation) },       
                TableName = PMstTableNames.Payroll_MstEmpPayPositionsData.ToString(),
                TableColumnName = PRColNames.CategoryId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired =true,
            };
        }
    }
    #endregion

    #region PRMstEffectiveFrom
    /// <summary>
    /// The required start date of a pay position row. It pairs with Effective To, which has the
    /// same DateTime shape but is not required.
    /// </summary>
    public struct PRMstEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        public PRMstEffectiveFrom(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Effective From",
                TableName = PMstTableNames.Payroll_MstEmpPayPositionsData.ToString(),
                TableColumnName = PRColNames.EffectiveFrom.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true,
            };
        }
    }
    #endregion

    #region PRMstEffectiveTo
    /// <summary>
    /// IsRequired = false is written out here. Descriptors that omit IsRequired leave the property
    /// at its initial value.
    /// </summary>
    public struct PRMstEffectiveTo
    {
        public FMstColumnPropertiesData colData;
        public PRMstEffectiveTo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.EffectiveTo.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Effective To",
                TableName = PMstTableNames.Payroll_MstEmpPayPositionsData.ToString(),
                TableColumnName = PRColNames.EffectiveTo.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = false,
            };
        }
    }
    #endregion

    #region PRMstPayStructre
    /// <summary>
    /// The struct name reads PayStructre while the column is PayStructureId. Its lookup Id comes
    /// from MstTypeId.PayStructure, and it is not marked required, unlike the category and
    /// start-date columns beside it.
    /// </summary>
    public struct PRMstPayStructre
    {
        public FMstColumnPropertiesData colData;
        public PRMstPayStructre(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PayStructureId.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Pay Structure",
                MstTypeGroup = new MstType { Id =Convert.ToInt64(MstTypeId.PayStructure) },
                TableName = PMstTableNames.Payroll_MstEmpPayPositionsData.ToString(),
                TableColumnName = PRColNames.PayStructureId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #endregion

    #region Bank Details

    #region Account Type
    /// <summary>
    /// The caption says Account Type, but the stored column is AccountName2 and the lookup Id comes
    /// from MstTypeGroups.AccountTypes. Code reading the MstBankInfo row finds this value under
    /// AccountName2.
    /// </summary>
    public struct PRMstAccounttype
    {
        public FMstColumnPropertiesData colData;
        public PRMstAccounttype(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AccountName2.ToString(),
                DataType = FDataTypes.InvType.ToString(),
                Caption = "Account Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.AccountTypes) },
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.AccountName2.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstAccountNo
    /// <summary>
    /// Maps to AccountNo1 and is required. The suffix 1 on this and the other bank columns
    /// (AccountName1, BankName1, BankBranch1, IFSCCode1, MICRCode1, BranchDetails1) is part of the
    /// enum member name carried into ColumnName.
    /// </summary>
    public struct PRMstAccountNo
    {
        public FMstColumnPropertiesData colData;
        public PRMstAccountNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AccountNo1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Account No",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.AccountNo1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }
    #endregion

    #region PRMstAccountName
    /// <summary>
    /// Account Name maps to AccountName1, while Account Type uses AccountName2 in the same table.
    /// The suffix is the only difference in their column names.
    /// </summary>
    public struct PRMstAccountName
    {
        public FMstColumnPropertiesData colData;
        public PRMstAccountName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AccountName1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Account Name",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.AccountName1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstBankName
    /// <summary>
    /// A String column in MstBankInfo. The bank name is free text here, with no lookup group.
    /// </summary>
    public struct PRMstBankName
    {
        public FMstColumnPropertiesData colData;
        public PRMstBankName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.BankName1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Bank Name",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.BankName1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstBankBranch
    /// <summary>
    /// Maps to BankBranch1. Branch Details, further down, is a separate column, BranchDetails1, in
    /// the same table.
    /// </summary>
    public struct PRMstBankBranch
    {
        public FMstColumnPropertiesData colData;
        public PRMstBankBranch(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.BankBranch1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Bank Branch",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.BankBranch1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstIFSCCode
    /// <summary>
    /// Required, like Account No. The other bank fields leave IsRequired unset.
    /// </summary>
    public struct PRMstIFSCCode
    {
        public FMstColumnPropertiesData colData;
        public PRMstIFSCCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IFSCCode1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "IFSC Code",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.IFSCCode1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true
            };
        }
    }
    #endregion

    #region PRMstMICRCode
    /// <summary>
    /// A MICR Code column of type String and width 200. It is optional as far as this descriptor
    /// goes.
    /// </summary>
    public struct PRMstMICRCode
    {
        public FMstColumnPropertiesData colData;
        public PRMstMICRCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MICRCode1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "MICR Code",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.MICRCode1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion

    #region PRMstBranchDetails
    /// <summary>
    /// The last MstBankInfo column. It is free text stored under BranchDetails1.
    /// </summary>
    public struct PRMstBranchDetails
    {
        public FMstColumnPropertiesData colData;
        public PRMstBranchDetails(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.BranchDetails1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Branch Details",
                TableName = PMstTableNames.MstBankInfo.ToString(),
                TableColumnName = PRColNames.BranchDetails1.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    #endregion
    #endregion

    #region Employee ESI Info

    #region PRMstNoNeedESI
    /// <summary>
    /// The only Bool column here and the narrowest at width 90. ColumnName is "NoneedESI" with a
    /// lowercase n, following the enum member exactly.
    /// </summary>
    public struct PRMstNoNeedESI
    {
        public FMstColumnPropertiesData colData;
        public PRMstNoNeedESI(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.NoneedESI.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "No Need ESI",
                TableName = PMstTableNames.MstEmpHealthCardInfo.ToString(),
                TableColumnName = PRColNames.NoneedESI.ToString(),
                Position = position,
                Address = address,
                Width = 90,
            };
        }
    }
    #endregion

    #region PRMstESINO
    /// <summary>
    /// The ESI columns use width 150 rather than the 200 used elsewhere. The caption ESI No maps
    /// onto the HealthCardNo column of MstEmpHealthCardInfo.
    /// </summary>
    public struct PRMstESINO
    {
        public FMstColumnPropertiesData colData;
        public PRMstESINO(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.HealthCardNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "ESI No",
                TableName = PMstTableNames.MstEmpHealthCardInfo.ToString(),
                TableColumnName = PRColNames.HealthCardNo.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    #endregion

    #region PRMstESIName
    /// <summary>
    /// The caption ESI Name is stored under the HealthCardName column. As with ESI No, caption and
    /// column name differ.
    /// </summary>
    public struct PRMstESIName
    {
        public FMstColumnPropertiesData colData;
        public PRMstESIName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.HealthCardName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "ESI Name",
                TableName = PMstTableNames.MstEmpHealthCardInfo.ToString(),
                TableColumnName = PRColNames.HealthCardName.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    #endregion

    #region PRMstESIDOB
    /// <summary>
    /// The caption reads ESI DOB, while ColumnName and TableColumnName are IssueDate, so a date
    /// entered under this caption is stored in the IssueDate column.
    /// </summary>
    public struct PRMstESIDOB
    {
        public FMstColumnPropertiesData colData;
        public PRMstESIDOB(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IssueDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "ESI DOB",
                TableName = PMstTableNames.MstEmpHealthCardInfo.ToString(),
                TableColumnName = PRColNames.IssueDate.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    #endregion

    #region PRMstESIDetails
    /// <summary>
    /// The caption is the generic "Details", and the value lands in the OrganisationName column of
    /// MstEmpHealthCardInfo.
    /// </summary>
    public struct PRMstESIDetails
    {
        public FMstColumnPropertiesData colData;
        public PRMstESIDetails(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.OrganisationName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Details",
                TableName = PMstTableNames.MstEmpHealthCardInfo.ToString(),
                TableColumnName = PRColNames.OrganisationName.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    #endregion

    #endregion

    #endregion
}
