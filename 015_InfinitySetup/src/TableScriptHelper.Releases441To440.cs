/*
 * Builds schema-change text for a setup program by joining T-SQL statements into one string,
 * without opening a connection or running any SQL here. Get441VersionSubTablesScript hands each
 * statement to a helper of this partial class, together with the table name and sometimes a column
 * name: ColumnDropValidation, TableDropValidation, TableConstraintValidation or
 * ColumnDefaultConstraintValidation. It appends whatever the helper returns, followed by a
 * newline, in a fixed order. Get440VersionTableScript takes a script from its caller and appends
 * the text of Get440VersionSubTablesScript to it. The finished string goes back to the caller.
 */
using System;
using System.Data.SqlClient;

namespace InfinitySetup 
{
	public partial class TableScriptHelper 
	{
		/// <summary>
		/// Returns the concatenated helper output for 24 schema changes: one column drop, one table
		/// drop, two column additions, one default added to an existing column and nineteen table
		/// creations. Each result is followed by Environment.NewLine, so the string always ends
		/// with a newline, even when a helper returns an empty string. The text is built in source
		/// order, so statements that depend on each other, such as the drop and re-create of
		/// LandevelInboundColumnProperties, must keep their relative order.
		/// </summary>
		public string Get441VersionSubTablesScript()
		{
			// Starts empty so the first helper result becomes the start of the string. Each later
			// step appends with +=, which builds a new string every time; across 24 steps that
			// cost stays small.
			string output = string.Empty;

			// The two parts are joined with Environment.NewLine, so the ALTER TABLE and DROP
			// COLUMN clauses sit on separate lines of the same statement. The table name is
			// written without brackets here and in the helper argument below.
			string altDropColumn = "Alter table dbo.VoucherSynchronizationData" + Environment.NewLine + "drop Column SyncData";
			// ColumnDropValidation gets the table, the column to remove and the drop statement.
			// Whatever it returns is what reaches the output, not altDropColumn itself.
			output += ColumnDropValidation("dbo.VoucherSynchronizationData","SyncData",altDropColumn) + Environment.NewLine;

			// One batch: CREATE TABLE first, then one ALTER TABLE ... ADD DEFAULT per non-identity
			// column. T-SQL runs these in sequence without semicolons, so the defaults can only
			// attach after the table exists. Unnamed defaults get system-generated constraint
			// names. TEXTIMAGE_ON places the nvarchar(max) column's large-value storage on the
			// PRIMARY filegroup.
			string sQry20231225 = " CREATE TABLE [dbo].[LandevelCustomInventoryPostings]( " + Environment.NewLine + 
				"     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
				" \t[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
				" \t[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
				" \t[GenerationData] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCustomInventoryPostings] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCustomInventoryPostings] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCustomInventoryPostings] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCustomInventoryPostings] ADD  DEFAULT ('') FOR [GenerationData]";
			// TableConstraintValidation receives only the bracketed table name and the full
			// create-plus-defaults batch. Every CREATE TABLE in this method goes through this
			// helper the same way.
			output += TableConstraintValidation("[dbo].[LandevelCustomInventoryPostings]",sQry20231225) + Environment.NewLine;

			// Drops the table so the create below can build it with the column list given there.
			string dropLandevelInboundColumnProperties = " Drop table [dbo].[LandevelInboundColumnProperties]";
			// Appended before the matching create, so in the output the drop comes first.
			// Reordering these two steps would put the create ahead of the drop in the returned
			// text.
			output += TableDropValidation("[dbo].[LandevelInboundColumnProperties]",dropLandevelInboundColumnProperties) + Environment.NewLine;

			// Three columns: an identity key plus two int columns, each defaulting to 0. There is
			// no TEXTIMAGE_ON clause because the table has no max-length column.
			string sQry20231226 = " CREATE TABLE [dbo].[LandevelInboundColumnProperties]( " + Environment.NewLine +
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[ColumnId] [int] NOT NULL, " + Environment.NewLine +
				" \t[FunctionId] [int] NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ((0)) FOR [FunctionId]";
			output += TableConstraintValidation("[dbo].[LandevelInboundColumnProperties]",sQry20231226) + Environment.NewLine;

			// Adds a NOT NULL column to an existing table. Because the statement also supplies a
			// default, SQL Server fills existing rows with '' instead of rejecting the add for
			// lack of a value.
			string altSQry20231227 = " Alter table dbo.LandevelDependencyColumnProperties add TabName varchar(150) default('') not null";
			// ColumnDefaultConstraintValidation receives the table, the new column's name and the
			// add statement. The same helper handles the next column and the later ProductId and
			// ExistingReportMenuItemId statements.
			output += ColumnDefaultConstraintValidation("[dbo].[LandevelDependencyColumnProperties]","TabName",altSQry20231227) + Environment.NewLine;

			// Same pattern as TabName: a NOT NULL int column whose default of 0 is applied to rows
			// already in the table when the column is added.
			string altSQry20231228 = " alter table dbo.LandevelDependencyColumnProperties add DoNotFillTopOne int default(0) not null";
			output += ColumnDefaultConstraintValidation("[dbo].[LandevelDependencyColumnProperties]","DoNotFillTopOne",altSQry20231228) + Environment.NewLine;

			// Every non-identity column gets a default through a separate ALTER statement. Debit
			// and Credit use decimal(18, 6), which stores up to 12 digits before the point and 6
			// after, for example 123456789012.123456.
			string sQry20231231 = " CREATE TABLE [dbo].[FLedger]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
				" \t[RNo] [int] NOT NULL, " + Environment.NewLine +
				" \t[AccountId] [bigint] NOT NULL, " + Environment.NewLine +
				" \t[ContraAccountId] [bigint] NOT NULL, " + Environment.NewLine +
				" \t[Debit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
				" \t[Credit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
				" \t[TabId] [int] NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [ContraAccountId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [Debit] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [Credit] " + Environment.NewLine +
				" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [TabId]";
			// Appended after the two LandevelDependencyColumnProperties changes and before the
			// pending-query tables, following the source order of this method.
			output += TableConstraintValidation("[dbo].[FLedger]",sQry20231231) + Environment.NewLine;

			// Same shape as the filling-query table below: an identity key, an int id defaulting
			// to 0 and an nvarchar(max) Query defaulting to ''. The max column is why TEXTIMAGE_ON
			// is present.
			string sQry2024010401 = " CREATE TABLE [dbo].[LandevelPendingGettingQuery]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[GettingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingGettingQuery] ADD  DEFAULT ((0)) FOR [GettingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingGettingQuery] ADD  DEFAULT ('') FOR [Query]";
			output += TableConstraintValidation("[dbo].[LandevelPendingGettingQuery]",sQry2024010401) + Environment.NewLine;

			// Differs from the getting-query table only in its table name and in the id column
			// name, FillingQueryId.
			string sQry2024010402 = " CREATE TABLE [dbo].[LandevelPendingFillingQuery]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingFillingQuery] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingFillingQuery] ADD  DEFAULT ('') FOR [Query]";
			output += TableConstraintValidation("[dbo].[LandevelPendingFillingQuery]",sQry2024010402) + Environment.NewLine;

			// SetoffValue and SetoffValueTabName are varchar(150) with '' defaults. Because of
			// those defaults, an insert that names only PendingSetoffId still satisfies both NOT
			// NULL columns.
			string sQry2024010403 = " CREATE TABLE [dbo].[LandevelPendingSetoffPostings]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[PendingSetoffId] [int] NOT NULL, " + Environment.NewLine +
				" \t[SetoffValue] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[SetoffValueTabName] [varchar](150) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingSetoffPostings] ADD  DEFAULT ((0)) FOR [PendingSetoffId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingSetoffPostings] ADD  DEFAULT ('') FOR [SetoffValue] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingSetoffPostings] ADD  DEFAULT ('') FOR [SetoffValueTabName]";
			output += TableConstraintValidation("[dbo].[LandevelPendingSetoffPostings]",sQry2024010403) + Environment.NewLine;

			// Holds GettingQueryId, FillingQueryId and SetoffPostingId int columns, each
			// defaulting to 0, next to the id columns of the three tables above. The script
			// creates no foreign keys, so nothing here enforces that those values match rows in
			// other tables.
			string sQry2024010404 = " CREATE TABLE [dbo].[LandevelPendingsSetoff]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
				" \t[ButtonName] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
				" \t[PendingTypeId] [int] NOT NULL, " + Environment.NewLine +
				" \t[GettingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[SetoffPostingId] [int] NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ('') FOR [ButtonName] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ((0)) FOR [PendingTypeId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ((0)) FOR [GettingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelPendingsSetoff] ADD  DEFAULT ((0)) FOR [SetoffPostingId]";
			output += TableConstraintValidation("[dbo].[LandevelPendingsSetoff]",sQry2024010404) + Environment.NewLine;

			// Same column layout as LandevelPendingFillingQuery, but created under its own table
			// name.
			string sQry2024010405 = " CREATE TABLE [dbo].[LandevelButtonFillingQuery]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonFillingQuery] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonFillingQuery] ADD  DEFAULT ('') FOR [Query]";
			output += TableConstraintValidation("[dbo].[LandevelButtonFillingQuery]",sQry2024010405) + Environment.NewLine;

			// TabName and FillingTabName are varchar(150), while TabName in
			// LandevelCustomInventoryPostings is varchar(50). Values longer than the declared size
			// are rejected on insert under SQL Server's default ANSI_WARNINGS setting.
			string sQry2024010406 = " CREATE TABLE [dbo].[LandevelButtonActionData]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
				" \t[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
				" \t[FillingTabName] [varchar](150) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonActionData] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonActionData] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonActionData] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelButtonActionData] ADD  DEFAULT ('') FOR [FillingTabName]";
			output += TableConstraintValidation("[dbo].[LandevelButtonActionData]",sQry2024010406) + Environment.NewLine;

			// A two-column table plus identity: MenuItemId and ButtonActionId, both int with
			// default 0.
			string sQry2024010407 = " CREATE TABLE [dbo].[LandevelAssignButtonActionData]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
				" \t[ButtonActionId] [int] NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelAssignButtonActionData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelAssignButtonActionData] ADD  DEFAULT ((0)) FOR [ButtonActionId]";
			output += TableConstraintValidation("[dbo].[LandevelAssignButtonActionData]",sQry2024010407) + Environment.NewLine;

			// Every text column, including Date_Time, is nvarchar with a '' default. Date_Time
			// therefore holds text rather than a SQL date, unlike the Date_Time column of
			// ESDMetaData below.
			string sQry2024010408 = " CREATE TABLE [dbo].[ESDTransData]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
				" \t[Date_Time] [nvarchar](50) NOT NULL, " + Environment.NewLine +
				" \t[TerminalID] [nvarchar](50) NOT NULL, " + Environment.NewLine +
				" \t[InvoiceCode] [nvarchar](50) NOT NULL, " + Environment.NewLine +
				" \t[InvoiceNumber] [nvarchar](50) NOT NULL, " + Environment.NewLine +
				" \t[FiscalCode] [nvarchar](50) NOT NULL, " + Environment.NewLine +
				" \t[VerificationUrl] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [Date_Time] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [TerminalID] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [InvoiceCode] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [InvoiceNumber] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [FiscalCode] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [VerificationUrl]";
			output += TableConstraintValidation("[dbo].[ESDTransData]",sQry2024010408) + Environment.NewLine;

			// Date_Time here is a SQL date type. Its default is the literal '1800-01-01', so a row
			// inserted without a date gets that value rather than NULL or the current date.
			string sQry2024010409 = " CREATE TABLE [dbo].[ESDMetaData]( " + Environment.NewLine + 
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[Date_Time] [date] NOT NULL, " + Environment.NewLine +
				" \t[Category] [int] NOT NULL, " + Environment.NewLine +
				" \t[Type] [int] NOT NULL, " + Environment.NewLine +
				" \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
				" \t[MetaData] [nvarchar](max) NOT NULL " + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ('1800-01-01') FOR [Date_Time] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [Category] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [Type] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
				" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ('') FOR [MetaData]";
			// This is the last table that sets its defaults through separate ALTER statements
			// only. LandevelCumulative below mixes both styles.
			output += TableConstraintValidation("[dbo].[ESDMetaData]",sQry2024010409) + Environment.NewLine;

			// Only attaches a default of 0 to the existing ProductId column and creates no column.
			// It still goes through the same helper as the column additions, keyed on the table
			// and column names.
			string sQry2024010410 = "ALTER TABLE [dbo].[Products] ADD  DEFAULT ((0)) FOR [ProductId]";
			output += ColumnDefaultConstraintValidation("[dbo].[Products]", "ProductId", sQry2024010410) + Environment.NewLine;

			// An int NOT NULL column added with Default(0), so existing UserReports rows receive 0
			// when the column is created.
			string sQry2024010411 = " Alter table dbo.UserReports add ExistingReportMenuItemId int Default(0) NOT NULL";
			output += ColumnDefaultConstraintValidation("[dbo].[UserReports]", "ExistingReportMenuItemId", sQry2024010411) + Environment.NewLine;

			// Unlike the earlier tables, defaults are declared inline on each column, so the batch
			// is a single CREATE TABLE statement. CGSTRate, SGSTRate and IGSTRate use decimal(12,
			// 6), which allows 6 digits before the point, for example 999999.999999.
			string sQry2024010412 = " CREATE TABLE [dbo].[FChargesDeductions] " + Environment.NewLine +
				" ( [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				"  [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [RNo] [int] DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [AccountId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [ContraAccId] [bigint] Default(0) Not Null, " + Environment.NewLine +
				"  [Charges] [decimal](18, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [Deductions] [decimal](18, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [AV] [decimal](18, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [CGSTRate] [decimal](12, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [SGSTRate] [decimal](12, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [IGSTRate] [decimal](12, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine +
				"  [Narration] [nvarchar](250) DEFAULT('') NOT NULL)";
			// The helper receives the same arguments as for the ALTER-style tables. The inline
			// defaults make no difference to how this call is made.
			output += TableConstraintValidation("[dbo].[FChargesDeductions]", sQry2024010412) + Environment.NewLine;

			// Mixes both default styles: PositivePrefix, NegativePrefix and DontCumulative carry
			// inline defaults, and the five remaining non-identity columns get theirs from the
			// ALTER statements that follow. Adding a second default to any of those three columns
			// would make the batch fail, because a column can hold only one default constraint.
			string sQry2024021301 = " CREATE TABLE [dbo].[LandevelCumulative]( " + Environment.NewLine +
				" [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
				" \t[ColumnName] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[Parameter] [nvarchar](max) NOT NULL, " + Environment.NewLine +
				" \t[Formula] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[PositiveSuffix] [varchar](150) NOT NULL, " + Environment.NewLine +
				" \t[NegativeSuffix] [varchar](150) NOT NULL, " + Environment.NewLine +
				"    [PositivePrefix] [varchar](150) DEFAULT ('') NOT NULL, " + Environment.NewLine +
				"    [NegativePrefix] [varchar](150) DEFAULT ('') NOT NULL, " + Environment.NewLine +
				"    [DontCumulative] [int] Default(0) NOT NULL" + Environment.NewLine +
				" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCumulative] ADD  DEFAULT ('') FOR [ColumnName] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCumulative] ADD  DEFAULT ('') FOR [Parameter] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCumulative] ADD  DEFAULT ('') FOR [Formula] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCumulative] ADD  DEFAULT ('') FOR [PositiveSuffix] " + Environment.NewLine +
				" ALTER TABLE [dbo].[LandevelCumulative] ADD  DEFAULT ('') FOR [NegativeSuffix]";
			// Appended after FChargesDeductions and before the two header tables, keeping the
			// source order.
			output += TableConstraintValidation("[dbo].[LandevelCumulative]", sQry2024021301) + Environment.NewLine;

			// Defaults are inline. In T-SQL the missing space in [bigint]DEFAULT still parses.
			// DueDate defaults to getdate(), so it takes the insert time rather than a fixed
			// value. RoundoffAmt is decimal(8, 4), which allows at most 4 digits before the point,
			// for example 9999.9999.
			string sQry2024031602 = " CREATE TABLE [dbo].[AccHeader]( " + Environment.NewLine +
				" \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t[TransId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[LocationId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[BinId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[DueDate] [datetime] DEFAULT(getdate()) NOT NULL, " + Environment.NewLine +
				" \t[ContraAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[PriceListId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[Inclusive] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[RoundoffTypeId] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[RoundoffAmt] [decimal](8, 4)DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[BillValue] [decimal](18, 4)DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[CGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[SGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[IGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t[RoundoffAccId] [bigint]DEFAULT (0) NOT NULL) ";
			output += TableConstraintValidation("[dbo].[AccHeader]", sQry2024031602) + Environment.NewLine;

			// All defaults are inline, and the table ends with the UPIAccId and UPI columns.
			// Refund is decimal(12, 4), allowing up to 8 digits before the point, while the other
			// amount columns are decimal(18, 4).
			string sQry2024031702 = " CREATE TABLE [dbo].[AccSalesHeader]( " + Environment.NewLine +
				" \t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				" \t\t[TransId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[DiscSctrAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[BillDiscAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[BillDiscRate] [decimal](8, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[BillDisc] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[CashAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[CashAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[CardAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[CardAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[Refund] [decimal](12, 4) DEFAULT (0) NOT NULL,\t " + Environment.NewLine +
				" \t\t[CustomerId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				" \t\t[CB] [int] DEFAULT (0) NOT NULL,\t " + Environment.NewLine +
				"    \t[UPIAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
				"  \t    [UPI] [decimal](18, 4) DEFAULT (0) NOT NULL) ";
			output += TableConstraintValidation("[dbo].[AccSalesHeader]", sQry2024031702) + Environment.NewLine;

			// DEFAULT ((0)) and DEFAULT (0) give the same default here, so the doubled parentheses
			// change nothing.
			string sQry2024080201 = " CREATE TABLE [dbo].[LandevelUpdater]( " + Environment.NewLine +
				"  \t     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				"  \t     [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
				"  \t     [TaskName] [nvarchar](250) DEFAULT ('') NOT NULL) ";
			output += TableConstraintValidation("[dbo].[LandevelUpdater]", sQry2024080201) + Environment.NewLine;

			// Sequence and TaskId both default to 0. GetQuery and FillQuery are nvarchar(max) with
			// inline '' defaults, but this CREATE has no TEXTIMAGE_ON clause, so their storage
			// falls to the database's default filegroup.
			string sQry2024080202 = " CREATE TABLE [dbo].[LandevelUpdaterQuery]( " + Environment.NewLine +
				"  \t      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
				"  \t      [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
				"  \t      [Sequence] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
				"  \t      [GetQuery] [nvarchar](max) DEFAULT ('') NOT NULL, " + Environment.NewLine +
				"  \t      [FillQuery] [nvarchar](max) DEFAULT ('') NOT NULL) ";
			output += TableConstraintValidation("[dbo].[LandevelUpdaterQuery]", sQry2024080202) + Environment.NewLine;

			// Contains all 24 helper results in the order appended above, each followed by a
			// newline.
			return output;
		} // Get441VersionSubTablesScript -->

		/// <summary>
		/// Returns the caller's script with the text of Get440VersionSubTablesScript appended after
		/// a newline. It adds nothing from Get441VersionSubTablesScript.
		/// </summary>
		public string Get440VersionTableScript(string script)
		{
			// The sub-table text is fetched first and then placed after the incoming script, so
			// the caller's statements come before it in the result.
			string output = Get440VersionSubTablesScript();

			// For example, script "X" and output "Y" give "X" + Environment.NewLine + "Y". An
			// empty script gives a result that starts with the newline. A null script is treated
			// as empty by string concatenation, so it does not throw here.
			script = script + Environment.NewLine + output;
			return script;
		} // Get440VersionTableScript -->
	}
}
