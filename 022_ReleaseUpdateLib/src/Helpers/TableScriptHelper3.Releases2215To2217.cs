/*
 * Builds SQL Server upgrade scripts as plain text for the release numbers named in each method.
 * Each method fills a fresh StringBuilder. CREATE TABLE strings go to
 * tsh.TableConstraintValidation together with their bracketed table name. ALTER TABLE ADD strings
 * go to tsh.ColumnDefaultConstraintValidation together with their table and column name. Each
 * returned string is appended as its own line. Statements come out in the order they are appended,
 * so a table created earlier in a method can be altered later in the same output. No method here
 * runs SQL; callers receive the combined text.
 */
using System.Text;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        /// <summary>
        /// Returns one string holding the create scripts for the Soc and FI_Trans_Soc tables. Every
        /// table here starts with an EntityId IDENTITY(1,1) column, numbered 1, 2, 3 and so on as
        /// rows arrive. Every other column is NOT NULL with a default, so an insert may omit any
        /// column and still succeed.
        /// </summary>
        public string GetSoc_TablesScriptFor2217()
        {
            StringBuilder sb = new StringBuilder();
            // The clustered primary key is MemberAccId, not the identity column, so each member
            // account can have at most one row. A second insert with the same MemberAccId fails
            // with a key violation even though its EntityId would differ.
            string Soc_MemberConfiguration = @"CREATE TABLE [dbo].[Soc_MemberConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MemberAccId] [bigint] DEFAULT ((0))  NOT NULL,
	[Series] [varchar](150) DEFAULT ('') NOT NULL,
	[StartNo] [int] DEFAULT ((0))NOT NULL,
	[EachShare] [int]DEFAULT ((0)) NOT NULL,
	[JoiningFeeAccId] [bigint]DEFAULT ((0)) NOT NULL,
	[JoiningFee] [int]DEFAULT ((0)) NOT NULL,
PRIMARY KEY CLUSTERED 
(
	[MemberAccId] ASC
))";
            // The string goes to tsh.TableConstraintValidation with the same bracketed name it
            // declares, and the helper's returned text, not the raw string, is what is appended.
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Soc_MemberConfiguration]", Soc_MemberConfiguration));

            // Keyed on LoanAccId the same way, so there is one row per loan account.
            // PenalInterestRate is decimal(18,6): 18 digits in all with 6 after the point, so the
            // largest value is 999999999999.999999.
            string Soc_LoanConfiguration = @"CREATE TABLE [dbo].[Soc_LoanConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[LoanAccId] [bigint]DEFAULT ((0)) NOT NULL,
	[Series] [varchar](150)DEFAULT (('')) NOT NULL,
	[StartNo] [int]DEFAULT ((0)) NOT NULL,
	[LoanTypeId] [bigint] DEFAULT ((0))NOT NULL,
	[LoanSubTypeId] [bigint] DEFAULT ((0))NOT NULL,
	[IntrestTypeId] [bigint]DEFAULT ((0)) NOT NULL,
	[InterestAccId] [bigint]DEFAULT ((0)) NOT NULL,
	[PenalTypeId] [bigint]DEFAULT ((0)) NOT NULL,
	[PenalAccId] [bigint]DEFAULT ((0)) NOT NULL,
	[PenalInterestRate] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[PenalGraceDays] [int]DEFAULT ((0)) NOT NULL,
PRIMARY KEY CLUSTERED 
(
	[LoanAccId] ASC
))";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Soc_LoanConfiguration]", Soc_LoanConfiguration));

            // This table and the other Mst_Soc member tables have no primary key, so several rows
            // may share one MstId and the schema rejects no duplicates.
            string Mst_Soc_MemberSharesDetails = @"CREATE TABLE [dbo].[Mst_Soc_MemberSharesDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint] DEFAULT ((0))NOT NULL,
	[NoOfShares] [int]DEFAULT ((0)) NOT NULL,
	[EachShare] [int] DEFAULT ((0))NOT NULL,
	[ShareAccId] [bigint] DEFAULT ((0))NOT NULL,
	[JoiningFee] [int] DEFAULT ((0))NOT NULL,
	[JoiningFeeAccId] [bigint] DEFAULT ((0))NOT NULL,
	[DividendAccId] [bigint]DEFAULT ((0)) NOT NULL,
	[DividendPayable] [decimal](18, 6) DEFAULT ((0))NOT NULL,
	[Introducer] [bigint] DEFAULT ((0))NOT NULL,
	[Remarks] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[SalutationId] bigint default(0) not null
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Mst_Soc_MemberSharesDetails]", Mst_Soc_MemberSharesDetails));

            // Address columns are nvarchar(max), while PIN and the phone and email columns are
            // nvarchar(250). All of them default to an empty string, so unset values read ''
            // rather than NULL.
            string Mst_Soc_MemberAddressInfo = @"CREATE TABLE [dbo].[Mst_Soc_MemberAddressInfo](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint] DEFAULT ((0))NOT NULL,
	[Address1] [nvarchar](max) DEFAULT ((''))NOT NULL,
	[Address2] [nvarchar](max) DEFAULT ((''))NOT NULL,
	[Address3] [nvarchar](max) DEFAULT ((''))NOT NULL,
	[CityId] [bigint] DEFAULT ((0))NOT NULL,
	[MandalId] [bigint] DEFAULT ((0))NOT NULL,
	[PIN] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[DistrictId] [bigint]DEFAULT ((0)) NOT NULL,
	[StateId] [bigint] DEFAULT ((0))NOT NULL,
	[CountryId] [bigint] DEFAULT ((0))NOT NULL,
	[ContactPerson] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[OfficeNo] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[MobileNo] [nvarchar](250)DEFAULT (('')) NOT NULL,
	[AltMobileNo] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[Email] [nvarchar](250)DEFAULT (('')) NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Mst_Soc_MemberAddressInfo]", Mst_Soc_MemberAddressInfo));

            // DOB defaults to getdate(), so a row inserted without a birth date gets the moment of
            // the insert rather than NULL.
            string Mst_Soc_MemberPersonalInfo = @"CREATE TABLE [dbo].[Mst_Soc_MemberPersonalInfo](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint] DEFAULT ((0))NOT NULL,
	[DOB] [datetime] DEFAULT ((getdate()))NOT NULL,
	[GenderId] [bigint] DEFAULT ((0))NOT NULL,
	[AadharCardNo] [varchar](250) DEFAULT ((''))NOT NULL,
	[PANNO] [nvarchar](250)DEFAULT (('')) NOT NULL,
	[FarmerType] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[Caste] [nvarchar](250)DEFAULT (('')) NOT NULL,
	[Religion] [nvarchar](250) DEFAULT ((''))NOT NULL,
	[RationNumber] [nvarchar](250)DEFAULT (('')) NOT NULL,
	[VoterNumber] [nvarchar](250) DEFAULT ((''))NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Mst_Soc_MemberPersonalInfo]", Mst_Soc_MemberPersonalInfo));

            string Mst_Soc_MemberNomineeDetails = @"CREATE TABLE [dbo].[Mst_Soc_MemberNomineeDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint]  DEFAULT ((0))NOT NULL,
	[NomineeName] [nvarchar](250) DEFAULT ('')NOT NULL,
	[Relation] [nvarchar](250) DEFAULT ('')NOT NULL,
	[DOB] [datetime] DEFAULT (getdate()) NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Mst_Soc_MemberNomineeDetails]", Mst_Soc_MemberNomineeDetails));

            string Mst_Soc_MemberBankDetails = @"CREATE TABLE [dbo].[Mst_Soc_MemberBankDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint] DEFAULT ((0))NOT NULL,
	[RNo] [int] DEFAULT ((0))NOT NULL,
	[BankName] [nvarchar](250) DEFAULT ('') NOT NULL,
	[AccountNo] [nvarchar](250) DEFAULT ('') NOT NULL,
	[IFSCCode] [nvarchar](250) DEFAULT ('') NOT NULL,
	[BankBranch] [nvarchar](250) DEFAULT ('') NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Mst_Soc_MemberBankDetails]", Mst_Soc_MemberBankDetails));

            // Amount and rate columns use decimal(18,6). LoanDate, EMIDate and DueDate each
            // default to getdate(), so a header inserted with only TransId gets the insert time in
            // all three dates and zero in every amount.
            string FI_Trans_Soc_Header = @"CREATE TABLE [dbo].[FI_Trans_Soc_Header](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT ((0))NOT NULL,
	[LoanDate] [datetime] DEFAULT (getdate())NOT NULL,
	[LoanAmount] [decimal](18, 6) DEFAULT ((0))NOT NULL,
	[InterestRate] [decimal](18, 6) DEFAULT ((0))NOT NULL,
	[Tenure] [int] DEFAULT ((0)) NOT NULL,
	[EMIDate] [datetime] DEFAULT (getdate())NOT NULL,
	[DueDate] [datetime] DEFAULT (getdate())NOT NULL,
	[RatePerGram] decimal(18,6) default(0) not null, 
	[LoanSanctioner] decimal(18,6) default(0) not null
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_Header]", FI_Trans_Soc_Header));

            string FI_Trans_Soc_VehicleDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_VehicleDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT (0)NOT NULL,
	[VehicleName] [nvarchar](250)DEFAULT ('') NOT NULL,
	[Colour] [nvarchar](250) DEFAULT ('')NOT NULL,
	[Narration] [nvarchar](max)DEFAULT ('') NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_VehicleDetails]", FI_Trans_Soc_VehicleDetails));

            // GrossWeight and NetWeight keep six decimal places, so a weight such as 12.345678 is
            // stored exactly, while a value with a seventh decimal place is rounded on insert.
            string FI_Trans_Soc_GoldDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_GoldDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [OrnamentId] bigint default(0) NOT NULL,
 [GrossWeight] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [NetWeight] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [Narration] [nvarchar](max)DEFAULT ('') NOT NULL
) ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_GoldDetails]", FI_Trans_Soc_GoldDetails));

            // Every amount column is a non-null decimal(18,6) defaulting to 0, so sums over these
            // columns never meet NULL and omitted amounts count as zero.
            string FI_Trans_Soc_LoanOutStandings = @"CREATE TABLE [dbo].[FI_Trans_Soc_LoanOutStandings](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]DEFAULT ((0))  NOT NULL,
	[LoanNo] [bigint] DEFAULT ((0)) NOT NULL,
	[PDr] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[PCr] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[Interest] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[Penal] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[OtherCharges] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[ChargesDr] [decimal](18, 6) DEFAULT ((0)) NOT NULL,
	[ChargesCr] [decimal](18, 6) DEFAULT ((0)) NOT NULL
)  ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_LoanOutStandings]", FI_Trans_Soc_LoanOutStandings));

            // IntCalulatedDate and PenalIntCalDate both default to getdate(). The spelling
            // IntCalulatedDate recurs in the deposit tables below, and queries must use that exact
            // name.
            string FI_Trans_Soc_LRHeader = @"CREATE TABLE [dbo].[FI_Trans_Soc_LRHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]  DEFAULT ((0))NOT NULL,
	[RNo] [int] DEFAULT ((0)) NOT NULL,
	[LoanNo] [bigint]  DEFAULT ((0))NOT NULL,
	[IntCalulatedDate] [datetime] DEFAULT (getdate())NOT NULL,
	[NoofDays] [int]  DEFAULT ((0))NOT NULL,
	[InterestAmount] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
	[PenalInterest] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
	[ChargesAccId] [bigint]  DEFAULT ((0))NOT NULL,
	[ChargesAmount] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
	[AdjustedAmount] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
	[PenalIntCalDate] [datetime]DEFAULT (getdate()) NOT NULL	
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_LRHeader]", FI_Trans_Soc_LRHeader));

            // The day range is two plain ints defaulting to 0, and the schema sets no rule on
            // their order or on overlap between slabs.
            string Soc_SlabConfiguration = @"CREATE TABLE [dbo].[Soc_SlabConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[SlabNo] [int] DEFAULT ((0))NOT NULL,
	[FromDays] [int] DEFAULT ((0))NOT NULL,
	[ToDays] [int] DEFAULT ((0))NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Soc_SlabConfiguration]", Soc_SlabConfiguration));

            // Keyed on DepositAccId, giving one row per deposit account, in the same pattern as
            // the member and loan configuration tables.
            string Soc_DepositConfiguration = @"CREATE TABLE [dbo].[Soc_DepositConfiguration](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [DepositAccId] [bigint] DEFAULT ((0))NOT NULL,
 [Series] [varchar](150) DEFAULT ((''))NOT NULL,
 [StartNo] [int] DEFAULT ((0))NOT NULL,
 [DepositTypeId] [bigint] DEFAULT ((0))NOT NULL,
 [IntrestTypeId] [bigint] DEFAULT ((0))NOT NULL,
 [InterestAccId] [bigint]DEFAULT ((0)) NOT NULL,
 [InterestMethodId] [bigint] DEFAULT ((0))NOT NULL,
 [AfterMaturity] [int] DEFAULT ((0))NOT NULL 
PRIMARY KEY CLUSTERED 
(
 [DepositAccId]
)) ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Soc_DepositConfiguration]", Soc_DepositConfiguration));

            // Links a TransId to member, loan and deposit numbers. All three default to 0, so a
            // row that fills only one of them leaves the others at 0 rather than NULL.
            string FI_Trans_Soc_SecAccounts = @"CREATE TABLE [dbo].[FI_Trans_Soc_SecAccounts](
 [EntityId] [int] IDENTITY(1,1) NOT NULL, 
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [int]  DEFAULT ((0))NOT NULL,
 [MemberId]  [bigint]  DEFAULT ((0))NOT NULL,
 [LoanNo]  [bigint]  DEFAULT ((0))NOT NULL,
 [DepositNo] bigint default(0) not null)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_SecAccounts]", FI_Trans_Soc_SecAccounts));

            string FI_Trans_Soc_DepositNomineeDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_DepositNomineeDetails](
[EntityId] [int] IDENTITY(1,1) NOT NULL, 
[TransId] [bigint]  DEFAULT ((0))NOT NULL,
[SalutationId] [bigint] DEFAULT ((0)) NOT NULL,
[Name] [nvarchar](250) DEFAULT (('')) NOT NULL,
[DOB] [datetime] DEFAULT ((getdate())) NOT NULL,
[RelationType] [nvarchar](250) DEFAULT (('')) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositNomineeDetails]", FI_Trans_Soc_DepositNomineeDetails));

            // Years, Months and Days are three separate ints stored next to MaturityDate, and the
            // schema does not tie them together. A row inserted without a maturity date gets the
            // insert moment.
            string FI_Trans_Soc_DepositHeader = @"CREATE TABLE [dbo].[FI_Trans_Soc_DepositHeader](
[EntityId] [int] IDENTITY(1,1) NOT NULL, 
[TransId] [bigint]  DEFAULT ((0))NOT NULL,
[DepositAccId] [bigint] DEFAULT ((0)) NOT NULL,
[OperativeTypeId] [bigint] DEFAULT ((0)) NOT NULL,
[AccountTypeId] [bigint] DEFAULT ((0)) NOT NULL,
[AccountNo] [nvarchar](250) DEFAULT ((''))NOT NULL,
[AccountName][nvarchar](250) DEFAULT ((''))NOT NULL,
[IntCalulatedDate] [datetime] DEFAULT ((getdate()))NOT NULL,
[Years] [int] DEFAULT ((0))NOT NULL,
[Months] [int] DEFAULT ((0))NOT NULL,
[Days] [int] DEFAULT ((0))NOT NULL,
[InterestRate][decimal](18, 6) DEFAULT ((0))  NOT NULL,
[Amount][decimal](18, 6) DEFAULT ((0))  NOT NULL,
[MaturityDate] [datetime] DEFAULT ((getdate())) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositHeader]", FI_Trans_Soc_DepositHeader));

            string FI_Trans_Soc_DepositMemberDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_DepositMemberDetails](
[EntityId] [int] IDENTITY(1,1) NOT NULL, 
[TransId] [bigint]  DEFAULT ((0))NOT NULL,
[RNo] [int]  DEFAULT ((0)) NOT NULL,
[MemberId] [bigint] DEFAULT ((0))NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositMemberDetails]", FI_Trans_Soc_DepositMemberDetails));

            // InterestAmount, AddInt, RoundoffAmt and NetInterest are stored as independent
            // columns with no computed column. Any relation between them is kept by whatever
            // writes the row, not by the table.
            string FI_Trans_Soc_DepositIntCalculations = @"CREATE TABLE [dbo].[FI_Trans_Soc_DepositIntCalculations](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]DEFAULT ((0)) NOT NULL,
	[RNo] [int]DEFAULT ((0)) NOT NULL,
	[DepositNo] [bigint]DEFAULT ((0)) NOT NULL,
	[IntCalulatedDate] [datetime] DEFAULT (getdate()) NOT NULL,
	[InterestAmount] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[AddInt] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[RoundoffAmt] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[NetInterest] [decimal](18, 6)DEFAULT ((0)) NOT NULL
)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositIntCalculations]", FI_Trans_Soc_DepositIntCalculations));

            // Uses the same zero-default amount pattern as FI_Trans_Soc_LoanOutStandings but is
            // keyed by DepositNo instead of LoanNo. With no primary key, several rows per
            // DepositNo are allowed.
            string FI_Trans_Soc_DepositOutStandings = @"CREATE TABLE [dbo].[FI_Trans_Soc_DepositOutStandings](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]DEFAULT ((0))  NOT NULL,
	[DepositNo] [bigint] DEFAULT ((0))NOT NULL,
	[PDr] [decimal](18, 6) DEFAULT ((0)) NOT NULL,
	[PCr] [decimal](18, 6)  DEFAULT ((0)) NOT NULL,
	[Interest] [decimal](18, 6) DEFAULT ((0))NOT NULL
) ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositOutStandings]", FI_Trans_Soc_DepositOutStandings));

            string FI_Trans_Soc_LeanDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_LeanDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [DepositNo] bigint default(0) NOT NULL,
 [DepositValue] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [Status] int  DEFAULT ((0))NOT NULL 
) ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_LeanDetails]", FI_Trans_Soc_LeanDetails));

            string FI_Trans_Soc_MortgageDetails = @"CREATE TABLE [dbo].[FI_Trans_Soc_MortgageDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [MortgageName] nvarchar(max) default('') NOT NULL,
 [Description] nvarchar(max) default('') NOT NULL
) ";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_MortgageDetails]", FI_Trans_Soc_MortgageDetails));

            string FI_Trans_Soc_LRReadOnlyFields = @"CREATE TABLE [dbo].[FI_Trans_Soc_LRReadOnlyFields](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [BalancePrinciple] decimal(18,6)  DEFAULT ((0))NOT NULL, 
 [EMIBalance] decimal(18,6)  DEFAULT ((0))NOT NULL,
 [EMIAmount]  decimal(18,6)  DEFAULT ((0))NOT NULL,
 [EMIPrinciple]  decimal(18,6)  DEFAULT ((0))NOT NULL, 
 [BalanceInterest] decimal(18,6)  DEFAULT ((0))NOT NULL,
 [PenalAgeDays] int default(0) NOT NULL,
 [LastIntCalDate]  datetime default(getdate()) NOT NULL,
 [EMIDate] datetime default(getdate()) NOT NULL,
 [LastPenalIntCalDate]  datetime default(getdate()) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_LRReadOnlyFields]", FI_Trans_Soc_LRReadOnlyFields));

            // Each table contributed one line through AppendLine, so the result ends with a line
            // break after the last table's text.
            return sb.ToString();
        }

        /// <summary>
        /// Builds the text for the changes named 2216. It creates six tables, rebuilds the
        /// CustomerId column of FLoyalityLedger, and adds columns to several existing tables. The
        /// order matters where a later ALTER targets a table created above it.
        /// </summary>
        private string GetSubRelWise2216VersionTableScript0(int versionNo)
        {
            StringBuilder sb = new StringBuilder();
            string otherScript;

            // Date is datetime but Time is nvarchar(150), so the time of day is kept as text
            // beside the date rather than derived from it.
            string tableScript = @" CREATE TABLE [dbo].[FusilFavourites](
            [EntityId] [int] IDENTITY(1,1) NOT NULL,
            [MenuItemId] [int] DEFAULT ((0)) NOT NULL,
            [UserId] [bigint] DEFAULT ((0)) NOT NULL,
            [Date] datetime default(getdate()) not null,
            [Time] nvarchar(150) default('') not null, 
            [MachineId]nvarchar(150) default('') not null)";

            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FusilFavourites]", tableScript));

            // FI_Trans_DraftVoucher is created here and gains VS, VN and Status further down.
            // Those ALTER lines must stay after this one so the combined output creates the table
            // before altering it. VoucherData is nvarchar(max), so its length is not capped at
            // 4000 characters.
            string tableScript2 = @"CREATE TABLE [dbo].[FI_Trans_DraftVoucher](
             [EntityId] [int] IDENTITY(1,1) NOT NULL,
             [DraftId] [bigint] DEFAULT(0) NOT NULL, 
             [MenuItemId] [int] DEFAULT(0) NOT NULL, 
             [VoucherData]nvarchar(max) default('') NOT NULL,
             [CreatedDate] datetime default(getdate()) not null,
             [CreatedTime] nvarchar(150) default('') not null, 
             [MachineId]nvarchar(150) default('') not null,
             [UserId] bigint default(0) not null,
             [VoucherMethod] int default(0) not null)";

            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_DraftVoucher]", tableScript2));
            // FunctionId is written without brackets, which SQL Server accepts for a plain
            // identifier just as it accepts the bracketed form.
            string tableScript3 = @" CREATE TABLE [dbo].[FI_Report_ButtonActionData](
            [EntityId] [int] IDENTITY(1,1) NOT NULL,
            [MenuItemId] [int] default(0) NOT NULL,
            [ColumnId] [int]DEFAULT ((0)) NOT NULL,
            FunctionId [int]DEFAULT ((0)) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Report_ButtonActionData]", tableScript3));

            string tableScript4 = @" CREATE TABLE [dbo].[Sync_AdminTasks](
             [EntityId] [int] IDENTITY(1,1) NOT NULL,
             [MenuItemId] [int] default(0) NOT NULL,
             [LastUpdatedDate] datetime default(getDate()) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_AdminTasks]", tableScript4));

            string tableScript5 = @" CREATE TABLE [dbo].[Sync_AdminTasksDetails](
             [EntityId] [int] IDENTITY(1,1) NOT NULL,
             [MenuItemId] [int] default(0) NOT NULL,
             [TableName] nvarchar(250) default('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_AdminTasksDetails]", tableScript5));

            // One row holds up to three bank account sets, marked by the suffixes 1 to 3 on each
            // field. A fourth account would need new columns, not a new row.
            string tableScript6 = @"CREATE TABLE [dbo].[CompanyBankInfo](
             [EntityId] [int] IDENTITY(1,1) NOT NULL,
             [MenuItemId] [int] default(0) NOT NULL,
             [TransId] [bigint] default(0)  NOT NULL,
             [MstId] [bigint] default(0)  NOT NULL,
             [AccountNo1] [nvarchar](250) default('') NOT NULL,
             [BankName1] [nvarchar](250) default('') NOT NULL,
             [BranchDetails1] [nvarchar](max) default('') NOT NULL,
             [AccountNo2] [nvarchar](250) default('') NOT NULL,
             [BankName2] [nvarchar](250) default('') NOT NULL,
             [BranchDetails2] [nvarchar](max) default('') NOT NULL,
             [AccountNo3] [nvarchar](250) default('') NOT NULL,
             [BankName3] [nvarchar](250) default('') NOT NULL,
             [BranchDetails3] [nvarchar](max) default('') NOT NULL,
             [AccountName1] [nvarchar](250) default('') NOT NULL,
             [BankBranch1] [nvarchar](250) default('') NOT NULL,
             [IFSCCode1] [nvarchar](250) default('') NOT NULL,
             [MICRCode1] [nvarchar](250) default('') NOT NULL,
             [AccountName2] [nvarchar](250) default('') NOT NULL,
             [BankBranch2] [nvarchar](250) default('') NOT NULL,
             [IFSCCode2] [nvarchar](250) default('') NOT NULL,
             [MICRCode2] [nvarchar](250) default('') NOT NULL,
             [AccountName3] [nvarchar](250) default('') NOT NULL,
             [BankBranch3] [nvarchar](250) default('') NOT NULL,
             [IFSCCode3] [nvarchar](250) default('') NOT NULL,
             [MICRCode3] [nvarchar](250) default('') NOT NULL)";

            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[CompanyBankInfo]", tableScript6));

            // Appended as-is rather than through tsh, so this script guards itself. It finds the
            // default constraint bound to FLoyalityLedger.CustomerId through
            // sys.default_constraints and sys.columns, then drops it by name, because SQL Server
            // refuses ALTER COLUMN while a default depends on the column. If no default exists,
            // the variable stays NULL and the drop is skipped. The column then becomes bigint NOT
            // NULL, which fails if any row holds NULL, and an unnamed default of 0 is added. A
            // second run drops that new default first, so repeats succeed.
            sb.AppendLine(@"DECLARE @tableNamelyn VARCHAR(MAX) = 'FLoyalityLedger'
            DECLARE @columnNamelyn VARCHAR(MAX) = 'CustomerId'
            DECLARE @ConstraintNamelyn nvarchar(200) 
            SELECT @ConstraintNamelyn = Name  
            FROM SYS.DEFAULT_CONSTRAINTS 
            WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamelyn)  
            AND PARENT_COLUMN_ID = ( 
            SELECT column_id FROM sys.columns 
            WHERE NAME = @columnNamelyn AND object_id = OBJECT_ID(@tableNamelyn)) 
            IF @ConstraintNamelyn IS NOT NULL 
                EXEC('ALTER TABLE '+@tableNamelyn+' DROP CONSTRAINT ' + @ConstraintNamelyn) 
            Alter table dbo.FLoyalityLedger 
            alter column CustomerId bigint not null
            ALTER TABLE [dbo].FLoyalityLedger ADD  DEFAULT ((0)) FOR CustomerId");

            // Each ALTER below adds a NOT NULL column with a default, and SQL Server writes that
            // default into every existing row, so tables that already hold data accept the new
            // column. The table and column name are passed to
            // tsh.ColumnDefaultConstraintValidation alongside the script, and its result is
            // appended.
            otherScript = @" Alter table dbo.PivotConfiguration add AddPivotToDirectReportMenu int default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[PivotConfiguration]", "AddPivotToDirectReportMenu", otherScript));

            otherScript = @" Alter table dbo.PivotConfiguration add PivotId int default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[PivotConfiguration]", "PivotId", otherScript));

            // This and the VN and Status additions target the table created earlier in this
            // method, so in the combined output they follow its CREATE.
            otherScript = @"Alter table dbo.FI_Trans_DraftVoucher add VS varchar(150) default('') not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_DraftVoucher]", "VS", otherScript));

            otherScript = @" Alter table dbo.FI_Trans_DraftVoucher add VN int default(0)  not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_DraftVoucher]", "VN", otherScript));

            // UPIAccId2 is added both here and to AccSalesHeader with a default of 0, so existing
            // branch preference and sales rows read 0 after the change.
            otherScript = @" Alter Table dbo.MstBranchPreferences add UPIAccId2 bigint default(0) NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstBranchPreferences]", "UPIAccId2", otherScript));

            otherScript = @" alter table dbo.FI_Trans_DraftVoucher  Add Status int default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_DraftVoucher]", "Status", otherScript));


            otherScript = @" Alter Table dbo.AccSalesHeader Add UPIAccId2 bigint default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[AccSalesHeader]", "UPIAccId2", otherScript));


            // UPI2 uses decimal(18,6) like the other amount columns, and existing sales headers
            // get 0.
            otherScript = @" Alter Table dbo.AccSalesHeader Add UPI2 decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[AccSalesHeader]", "UPI2", otherScript));

            // VS and VN are added to FI_Trans_Voucher SaveHistory with the same defaults of '' and
            // 0 used on FI_Trans_DraftVoucher, so rows already in the history table read those
            // values.
            otherScript = @"Alter table dbo.FI_Trans_VoucherSaveHistory add VS nvarchar(250) default('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_VoucherSaveHistory]", "VS", otherScript));

            otherScript = @" Alter table dbo.FI_Trans_VoucherSaveHistory add VN int default(0)  NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_VoucherSaveHistory]", "VN", otherScript));



            return sb.ToString();
        }



        /// <summary>
        /// Builds the single change named 2215. It adds an int column RequiredSingleSelection to
        /// FusilPopupGettingQuery with a default of 0, so existing rows read 0 after the upgrade.
        /// The result is one line of text returned by tsh.ColumnDefaultConstraintValidation.
        /// </summary>
        private string GetSubRelWise2215VersionTableScript0(int versionNo)
        {
            StringBuilder sb = new StringBuilder();
            string otherScript;
            otherScript = @" Alter table dbo.FusilPopupGettingQuery add RequiredSingleSelection int default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupGettingQuery]", "RequiredSingleSelection", otherScript));
            return sb.ToString();
        }
    }
}
