/*
 * Builds, as one string, a T-SQL script that creates the society ERP tables for member
 * configuration and details, loans, deposits and their transaction records. GetSoc_TablesScript
 * appends each CREATE TABLE statement followed by a line holding GO, so the text must be run by a
 * tool that splits batches on GO. Sent to SQL Server as a single command, GO is not valid T-SQL.
 * The script only creates tables, with no existence checks, so it expects none of them to exist
 * yet; a table that already exists makes its batch fail.
 */
using System.Text;

namespace WelneTor.Soc_ERP_Setup
{
    /// <summary>
    /// Holds no fields; it only groups the script builder, so any default instance can call it.
    /// </summary>
    public struct Soc_TablesScript
    {
        /// <summary>
        /// Every column is declared NOT NULL with a default, so an insert that names only some
        /// columns fills the rest with 0, an empty string or the current date and time. Only
        /// Soc_MemberConfiguration, Soc_LoanConfiguration and Soc_DepositConfiguration declare a
        /// primary key. The other tables have an identity EntityId but no key or index.
        /// </summary>
        public string GetSoc_TablesScript()
        {
            StringBuilder MemberConfiguration = new StringBuilder();
            // One configuration row per member account: the clustered primary key on MemberAccId
            // rejects a second row for the same account, while EntityId still numbers rows from 1
            // upward.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Soc_MemberConfiguration](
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
))");
            // Each GO closes the batch of the statement before it, so every table gets its own
            // batch.
            MemberConfiguration.AppendLine("GO");
            // Keyed on LoanAccId like the member configuration. decimal(18, 6) keeps six decimal
            // places, so a penal rate of 2.5 is stored as 2.500000.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Soc_LoanConfiguration](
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
))");
            MemberConfiguration.AppendLine("GO");
            // The member detail tables below link to a member master through MstId and have no key
            // on it, so several rows may share one MstId. EachShare and JoiningFee are whole
            // numbers here.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Mst_Soc_MemberSharesDetails](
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
)");
            MemberConfiguration.AppendLine("GO");
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Mst_Soc_MemberAddressInfo](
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
)");
            MemberConfiguration.AppendLine("GO");
            // Date columns default to getdate(), so a row inserted without DOB records the insert
            // time rather than a birth date.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Mst_Soc_MemberPersonalInfo](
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
)");
            MemberConfiguration.AppendLine("GO");
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Mst_Soc_MemberNomineeDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint]  DEFAULT ((0))NOT NULL,
	[NomineeName] [nvarchar](250) DEFAULT ('')NOT NULL,
	[Relation] [nvarchar](250) DEFAULT ('')NOT NULL,
	[DOB] [datetime] DEFAULT (getdate()) NOT NULL
)");
            MemberConfiguration.AppendLine("GO");
            // RNo is an int column carried with each bank row; nothing here makes it unique per
            // MstId.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Mst_Soc_MemberBankDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MstId] [bigint] DEFAULT ((0))NOT NULL,
	[RNo] [int] DEFAULT ((0))NOT NULL,
	[BankName] [nvarchar](250) DEFAULT ('') NOT NULL,
	[AccountNo] [nvarchar](250) DEFAULT ('') NOT NULL,
	[IFSCCode] [nvarchar](250) DEFAULT ('') NOT NULL,
	[BankBranch] [nvarchar](250) DEFAULT ('') NOT NULL
)");
            MemberConfiguration.AppendLine("GO");
            // Transaction tables from here on link to their transaction through TransId rather
            // than MstId. LoanDate, EMIDate and DueDate all default to the insert time.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_Header](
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
)");
            MemberConfiguration.AppendLine("GO");
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_VehicleDetails](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT (0)NOT NULL,
	[VehicleName] [nvarchar](250)DEFAULT ('') NOT NULL,
	[Colour] [nvarchar](250) DEFAULT ('')NOT NULL,
	[Narration] [nvarchar](max)DEFAULT ('') NOT NULL
)");
            MemberConfiguration.AppendLine("GO");
            // GrossWeight and NetWeight hold six decimal places. RNo is bigint in this table,
            // unlike the int RNo of the bank details.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_GoldDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [OrnamentId] bigint default(0) NOT NULL,
 [GrossWeight] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [NetWeight] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [Narration] [nvarchar](max)DEFAULT ('') NOT NULL
) ");
            MemberConfiguration.AppendLine("GO");
            // The amount columns here (PDr, PCr, Interest, Penal, OtherCharges, ChargesDr and
            // ChargesCr) are all decimal(18, 6) defaulting to 0, so a row that names only TransId
            // and LoanNo starts with every amount at zero.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_LoanOutStandings](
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
)  ");
            MemberConfiguration.AppendLine("GO");
            // Carries two separate calculation dates, IntCalulatedDate and PenalIntCalDate, each
            // defaulting to the insert time, alongside NoofDays and the interest, penal and charge
            // amounts.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_LRHeader](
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
)");
            MemberConfiguration.AppendLine("GO");
            // Slabs are stored as FromDays and ToDays day ranges per SlabNo. Nothing in the table
            // stops ranges from overlapping or FromDays from exceeding ToDays.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Soc_SlabConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[SlabNo] [int] DEFAULT ((0))NOT NULL,
	[FromDays] [int] DEFAULT ((0))NOT NULL,
	[ToDays] [int] DEFAULT ((0))NOT NULL
)");
            MemberConfiguration.AppendLine("GO");

            // The third keyed configuration table, with one row per DepositAccId. AfterMaturity is
            // an int defaulting to 0.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[Soc_DepositConfiguration](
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
)) ");
            MemberConfiguration.AppendLine("GO");
            // Links a transaction row, by TransId and RNo, to a member, a loan number and a
            // deposit number, each defaulting to 0.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_SecAccounts](
 [EntityId] [int] IDENTITY(1,1) NOT NULL, 
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [int]  DEFAULT ((0))NOT NULL,
 [MemberId]  [bigint]  DEFAULT ((0))NOT NULL,
 [LoanNo]  [bigint]  DEFAULT ((0))NOT NULL,
 [DepositNo] bigint default(0) not null)");
            MemberConfiguration.AppendLine("GO");
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_DepositNomineeDetails](
[EntityId] [int] IDENTITY(1,1) NOT NULL, 
[TransId] [bigint]  DEFAULT ((0))NOT NULL,
[SalutationId] [bigint] DEFAULT ((0)) NOT NULL,
[Name] [nvarchar](250) DEFAULT (('')) NOT NULL,
[DOB] [datetime] DEFAULT ((getdate())) NOT NULL,
[RelationType] [nvarchar](250) DEFAULT (('')) NOT NULL)");
            MemberConfiguration.AppendLine("GO");
            // The deposit term is split into Years, Months and Days columns next to MaturityDate,
            // which defaults to the insert time like IntCalulatedDate.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_DepositHeader](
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
[MaturityDate] [datetime] DEFAULT ((getdate())) NOT NULL)");
            MemberConfiguration.AppendLine("GO");
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_DepositMemberDetails](
[EntityId] [int] IDENTITY(1,1) NOT NULL, 
[TransId] [bigint]  DEFAULT ((0))NOT NULL,
[RNo] [int]  DEFAULT ((0)) NOT NULL,
[MemberId] [bigint] DEFAULT ((0))NOT NULL)");
            MemberConfiguration.AppendLine("GO");
            // InterestAmount, AddInt, RoundoffAmt and NetInterest are stored as separate columns;
            // the table does not compute NetInterest from the others.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_DepositIntCalculations](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]DEFAULT ((0)) NOT NULL,
	[RNo] [int]DEFAULT ((0)) NOT NULL,
	[DepositNo] [bigint]DEFAULT ((0)) NOT NULL,
	[IntCalulatedDate] [datetime] DEFAULT (getdate()) NOT NULL,
	[InterestAmount] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[AddInt] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[RoundoffAmt] [decimal](18, 6)DEFAULT ((0)) NOT NULL,
	[NetInterest] [decimal](18, 6)DEFAULT ((0)) NOT NULL
)");
            MemberConfiguration.AppendLine("GO");
            // Same column pattern as FI_Trans_Soc_LoanOutStandings but per DepositNo, with only
            // the PDr, PCr and Interest amounts.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_DepositOutStandings](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint]DEFAULT ((0))  NOT NULL,
	[DepositNo] [bigint] DEFAULT ((0))NOT NULL,
	[PDr] [decimal](18, 6) DEFAULT ((0)) NOT NULL,
	[PCr] [decimal](18, 6)  DEFAULT ((0)) NOT NULL,
	[Interest] [decimal](18, 6) DEFAULT ((0))NOT NULL
) ");
            MemberConfiguration.AppendLine("GO");
            // Lists deposits with their DepositValue against a transaction. Status is a plain int
            // defaulting to 0.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_LeanDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [DepositNo] bigint default(0) NOT NULL,
 [DepositValue] [decimal](18, 6)  DEFAULT ((0))NOT NULL,
 [Status] int  DEFAULT ((0))NOT NULL 
) ");
            MemberConfiguration.AppendLine("GO");
            // Mortgage name and description are nvarchar(max) with an empty-string default.
            MemberConfiguration.AppendLine(@"CREATE TABLE [dbo].[FI_Trans_Soc_MortgageDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint]  DEFAULT ((0))NOT NULL,
 [RNo] [bigint]  DEFAULT ((0))NOT NULL,
 [MortgageName] nvarchar(max) default('') NOT NULL,
 [Description] nvarchar(max) default('') NOT NULL
) ");
            MemberConfiguration.AppendLine("GO");
            // The text ends with GO, so the last CREATE TABLE is also closed as its own batch;
            // nothing is executed here.
            return MemberConfiguration.ToString();
        }

    }
}
