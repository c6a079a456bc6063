/*
 * Builds one T-SQL text for the 4.41 release out of DDL fragments: a column drop, new tables with
 * their default constraints, added columns and one added default. Each fragment goes to a helper
 * method together with its table name, and sometimes a column name. The helper's returned text,
 * not the raw fragment, is appended to the result, followed by a newline. Nothing here touches a
 * database. The finished string is returned, and the blocks appear in it in the order they are
 * written. The second method adds the text from Get440VersionSubTablesScript after a script the
 * caller passes in.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Starts from an empty string and grows by one helper result plus Environment.NewLine per
        /// block. The returned text therefore has a line break after every fragment, in block
        /// order. Moving a block moves its fragment in the script, which matters where a drop must
        /// come before the create of the same table.
        /// </summary>
        public string Get441VersionSubTablesScript()
        {
            string result = string.Empty;

            // The statement is split across two lines with Environment.NewLine. T-SQL treats that
            // line break as ordinary whitespace between keywords. Only the text returned by
            // ColumnDropValidation for this table and column reaches the result.
            string dropColoumn = "Alter table dbo.VoucherSynchronizationData" + Environment.NewLine + "drop Column SyncData";
            result += ColumnDropValidation("dbo.VoucherSynchronizationData", "SyncData", dropColoumn) + Environment.NewLine;

            #region Tables

            #region Fusil Custom Inventory Postings

            // The CREATE TABLE and its ALTER TABLE ... ADD DEFAULT statements share one string.
            // They are separated only by line breaks, with no semicolons or GO, which T-SQL
            // accepts as consecutive statements in one batch. The defaults are unnamed, so SQL
            // Server generates their constraint names. TEXTIMAGE_ON is present because the table
            // has an nvarchar(max) column; SQL Server rejects that clause on a table with no
            // large-value column.
            string query = 
                   " CREATE TABLE [dbo].[FusilCustomInventoryPostings]( " + Environment.NewLine +
"     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" 	[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
" 	[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
" 	[GenerationData] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilCustomInventoryPostings] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCustomInventoryPostings] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCustomInventoryPostings] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCustomInventoryPostings] ADD  DEFAULT ('') FOR [GenerationData]";

            // The table name is passed in schema-qualified, bracketed form, matching the name used
            // inside the query text.
            result += TableConstraintValidation("[dbo].[FusilCustomInventoryPostings]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Inbound Column Properties
            // The drop text lands in the script ahead of the create text below, so when the script
            // runs, an existing FusilInboundColumnProperties is removed, with its rows, before the
            // new definition is created.
            string drop = " Drop table [dbo].[FusilInboundColumnProperties]";
            result += TableDropValidation("[dbo].[FusilInboundColumnProperties]", drop)
                + Environment.NewLine;
            
            // Reuses query for the replacement definition. This table has only int columns, so it
            // has no TEXTIMAGE_ON clause.
            query =
           " CREATE TABLE [dbo].[FusilInboundColumnProperties]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
" 	[FunctionId] [int] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilInboundColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilInboundColumnProperties] ADD  DEFAULT ((0)) FOR [FunctionId]";

            result += TableConstraintValidation("[dbo].[FusilInboundColumnProperties]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Dependency Column Properties/
            // Despite the variable's name, this is an ALTER TABLE ... ADD column statement. The
            // inline default is what lets a NOT NULL column be added to a table that already has
            // rows: SQL Server fills existing rows with the default, and without one the ADD fails
            // on a non-empty table.
            drop = " Alter table dbo.FusilDependencyColumnProperties add TabName varchar(150) default('') not null";
            // The helper gets the table and column names separately from the statement; its
            // returned text is what enters the script.
            result += ColumnDefaultConstraintValidation("[dbo].[FusilDependencyColumnProperties]", "TabName", drop)
                + Environment.NewLine;
            
            // Same pattern as the TabName column: a NOT NULL int column whose inline default of 0
            // fills rows that already exist.
            drop = " alter table dbo.FusilDependencyColumnProperties add DoNotFillTopOne int default(0) not null";
            result += ColumnDefaultConstraintValidation("[dbo].[FusilDependencyColumnProperties]", "DoNotFillTopOne", drop)
                + Environment.NewLine;
            #endregion

            #region Fusil Ledger
            // Debit and Credit are decimal(18, 6), which allows 12 digits before the point and 6
            // after, for example 123456789012.123456. Every column except the identity gets a
            // separate default, so an insert can omit all of them.
            query = " CREATE TABLE [dbo].[FLedger]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" 	[RNo] [int] NOT NULL, " + Environment.NewLine +
" 	[AccountId] [bigint] NOT NULL, " + Environment.NewLine +
" 	[ContraAccountId] [bigint] NOT NULL, " + Environment.NewLine +
" 	[Debit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
" 	[Credit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
" 	[TabId] [int] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [ContraAccountId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [Debit] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [Credit] " + Environment.NewLine +
" ALTER TABLE [dbo].[FLedger] ADD  DEFAULT ((0)) FOR [TabId]";

            result += TableConstraintValidation("[dbo].[FLedger]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Pending Getting Query
            // The definition lacks a primary key or unique constraint, so duplicate GettingQueryId
            // values are not prevented by the table.
            query = " CREATE TABLE [dbo].[FusilPendingGettingQuery]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[GettingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilPendingGettingQuery] ADD  DEFAULT ((0)) FOR [GettingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingGettingQuery] ADD  DEFAULT ('') FOR [Query]";
            result += TableConstraintValidation("[dbo].[FusilPendingGettingQuery]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Pending Filling Query
            // Same shape as FusilPendingGettingQuery except for the id column name, and it also
            // needs TEXTIMAGE_ON for its nvarchar(max) Query column.
            query = " CREATE TABLE [dbo].[FusilPendingFillingQuery]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilPendingFillingQuery] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingFillingQuery] ADD  DEFAULT ('') FOR [Query]";
            result += TableConstraintValidation("[dbo].[FusilPendingFillingQuery]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Pending Setoff Postings
            // All columns are int or varchar(150), with no large-value type, so the clause ends at
            // ON [PRIMARY] without TEXTIMAGE_ON.
            query = " CREATE TABLE [dbo].[FusilPendingSetoffPostings]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[PendingSetoffId] [int] NOT NULL, " + Environment.NewLine +
" 	[SetoffValue] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[SetoffValueTabName] [varchar](150) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilPendingSetoffPostings] ADD  DEFAULT ((0)) FOR [PendingSetoffId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingSetoffPostings] ADD  DEFAULT ('') FOR [SetoffValue] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingSetoffPostings] ADD  DEFAULT ('') FOR [SetoffValueTabName]";
            result += TableConstraintValidation("[dbo].[FusilPendingSetoffPostings]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Pendings Setoff
            // GettingQueryId, FillingQueryId and SetoffPostingId carry the same names as columns
            // in the pending tables above. No foreign keys are declared, so the database does not
            // enforce any link between these tables.
            query = " CREATE TABLE [dbo].[FusilPendingsSetoff]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" 	[ButtonName] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
" 	[PendingTypeId] [int] NOT NULL, " + Environment.NewLine +
" 	[GettingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[SetoffPostingId] [int] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ('') FOR [ButtonName] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ((0)) FOR [PendingTypeId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ((0)) FOR [GettingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilPendingsSetoff] ADD  DEFAULT ((0)) FOR [SetoffPostingId]";
            result += TableConstraintValidation("[dbo].[FusilPendingsSetoff]", query)
                + Environment.NewLine;
            #endregion

            #region Button Filling Query
            // Column layout matches FusilPendingFillingQuery; only the table name differs.
            query = " CREATE TABLE [dbo].[FusilButtonFillingQuery]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilButtonFillingQuery] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilButtonFillingQuery] ADD  DEFAULT ('') FOR [Query]";
            result += TableConstraintValidation("[dbo].[FusilButtonFillingQuery]", query)
                + Environment.NewLine;
            #endregion
            
            #region Button Action Data
            // TabName and FillingTabName are varchar(150) here, while TabName is varchar(50) in
            // FusilCustomInventoryPostings and FusilPendingsSetoff. Values longer than 50
            // characters fit this table but not those.
            query = " CREATE TABLE [dbo].[FusilButtonActionData]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
" 	[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[FillingQueryId] [int] NOT NULL, " + Environment.NewLine +
" 	[FillingTabName] [varchar](150) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilButtonActionData] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilButtonActionData] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilButtonActionData] ADD  DEFAULT ((0)) FOR [FillingQueryId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilButtonActionData] ADD  DEFAULT ('') FOR [FillingTabName]";
            result += TableConstraintValidation("[dbo].[FusilButtonActionData]", query)
                + Environment.NewLine;
            #endregion

            #region Fusil Assign Button Action Data
            // A two-column table of int pairs, each defaulting to 0, plus the identity column.
            query = " CREATE TABLE [dbo].[FusilAssignButtonActionData]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" 	[ButtonActionId] [int] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilAssignButtonActionData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilAssignButtonActionData] ADD  DEFAULT ((0)) FOR [ButtonActionId]";
            result += TableConstraintValidation("[dbo].[FusilAssignButtonActionData]", query)
                + Environment.NewLine;
            #endregion

            #region ESD Trans Data
            // Date_Time is stored as nvarchar(50) with an empty-string default, so the database
            // does no date checking on it. This differs from ESDMetaData below, where Date_Time is
            // a date.
            query = " CREATE TABLE [dbo].[ESDTransData]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" 	[Date_Time] [nvarchar](50) NOT NULL, " + Environment.NewLine +
" 	[TerminalID] [nvarchar](50) NOT NULL, " + Environment.NewLine +
" 	[InvoiceCode] [nvarchar](50) NOT NULL, " + Environment.NewLine +
" 	[InvoiceNumber] [nvarchar](50) NOT NULL, " + Environment.NewLine +
" 	[FiscalCode] [nvarchar](50) NOT NULL, " + Environment.NewLine +
" 	[VerificationUrl] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [Date_Time] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [TerminalID] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [InvoiceCode] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [InvoiceNumber] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [FiscalCode] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDTransData] ADD  DEFAULT ('') FOR [VerificationUrl]";
            result += TableConstraintValidation("[dbo].[ESDTransData]", query)
                + Environment.NewLine;
            #endregion

            #region ESD Meta Data
            // The default '1800-01-01' is a string literal that SQL Server converts to the date
            // type when the default is applied.
            query = " CREATE TABLE [dbo].[ESDMetaData]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[Date_Time] [date] NOT NULL, " + Environment.NewLine +
" 	[Category] [int] NOT NULL, " + Environment.NewLine +
" 	[Type] [int] NOT NULL, " + Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
" 	[MetaData] [nvarchar](max) NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ('1800-01-01') FOR [Date_Time] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [Category] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [Type] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[ESDMetaData] ADD  DEFAULT ('') FOR [MetaData]";
            result += TableConstraintValidation("[dbo].[ESDMetaData]", query)
                + Environment.NewLine;
            #endregion

            #region Product Id Change

            // The default is added only when the column has none yet. A column can hold only one
            // default constraint.
            string changeProductIdQuery = "ALTER TABLE [dbo].[Products] ADD  DEFAULT ((0)) FOR [ProductId]";
            // The helper receives the column name ProductId along with the statement.
            result += ColumnDefaultConstraintValidation("[dbo].[Products]", "ProductId", changeProductIdQuery) + Environment.NewLine;
            #endregion

            #region User Reports
            // Adds a NOT NULL int column with an inline default of 0, so existing UserReports rows
            // get 0 when the column is created.
            drop = " Alter table dbo.UserReports add ExistingReportMenuItemId int Default(0) NOT NULL";
            result += ColumnDefaultConstraintValidation("[dbo].[UserReports]", "ExistingReportMenuItemId", drop)
                + Environment.NewLine;
            #endregion

            #region Fusil Charges Deductions
            // Every default is declared inline in the column definitions rather than through
            // separate ALTER statements. There is no ON [PRIMARY] clause, so the table goes to the
            // database's default filegroup.
            query = " CREATE TABLE [dbo].[FChargesDeductions] " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[FChargesDeductions]", query)
                + Environment.NewLine;
            #endregion
            #region Fusil Cumulative
            // Defaults come from two sources. PositivePrefix, NegativePrefix and DontCumulative
            // have inline defaults, and the ALTER statements cover exactly the other five
            // non-identity columns. A column can hold only one default, so adding an ALTER ...
            // DEFAULT for a column that already has an inline one would make that statement fail.
            query = " CREATE TABLE [dbo].[FusilCumulative]( " + Environment.NewLine +
" [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
" 	[ColumnName] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[Parameter] [nvarchar](max) NOT NULL, " + Environment.NewLine +
" 	[Formula] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[PositiveSuffix] [varchar](150) NOT NULL, " + Environment.NewLine +
" 	[NegativeSuffix] [varchar](150) NOT NULL, " + Environment.NewLine +
"    [PositivePrefix] [varchar](150) DEFAULT ('') NOT NULL, " + Environment.NewLine +
"    [NegativePrefix] [varchar](150) DEFAULT ('') NOT NULL, " + Environment.NewLine +
"    [DontCumulative] [int] Default(0) NOT NULL" + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

" ALTER TABLE [dbo].[FusilCumulative] ADD  DEFAULT ('') FOR [ColumnName] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCumulative] ADD  DEFAULT ('') FOR [Parameter] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCumulative] ADD  DEFAULT ('') FOR [Formula] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCumulative] ADD  DEFAULT ('') FOR [PositiveSuffix] " + Environment.NewLine +
" ALTER TABLE [dbo].[FusilCumulative] ADD  DEFAULT ('') FOR [NegativeSuffix]";
            result += TableConstraintValidation("[dbo].[FusilCumulative]", query)
                 + Environment.NewLine;
            #endregion
            #region Acc Header
            // The text "[bigint]DEFAULT" has no space, which is valid because the closing bracket
            // ends the type name. DueDate's getdate() default is evaluated at insert time.
            // RoundoffAmt is decimal(8, 4), so its largest value is 9999.9999.
            query = " CREATE TABLE [dbo].[AccHeader]( " + Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 	[TransId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[LocationId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[BinId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[DueDate] [datetime] DEFAULT(getdate()) NOT NULL, " + Environment.NewLine +
" 	[ContraAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[PriceListId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[Inclusive] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[RoundoffTypeId] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[RoundoffAmt] [decimal](8, 4)DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[BillValue] [decimal](18, 4)DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[CGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[SGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[IGSTAccId] [bigint]DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 	[RoundoffAccId] [bigint]DEFAULT (0) NOT NULL) ";
            result += TableConstraintValidation("[dbo].[AccHeader]", query)
                 + Environment.NewLine;
            #endregion
            #region AccSales Header
            // BillDiscRate is decimal(8, 4), up to 9999.9999, and Refund is decimal(12, 4), up to
            // 99999999.9999; wider values fail on insert. The tab characters after some commas sit
            // inside the SQL text and are treated as whitespace.
            query = " CREATE TABLE [dbo].[AccSalesHeader]( " + Environment.NewLine +
" 		[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" 		[TransId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[DiscSctrAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[BillDiscAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[BillDiscRate] [decimal](8, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[BillDisc] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[CashAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[CashAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[CardAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[CardAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[Refund] [decimal](12, 4) DEFAULT (0) NOT NULL,	 " + Environment.NewLine +
" 		[CustomerId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
" 		[CB] [int] DEFAULT (0) NOT NULL,	 " + Environment.NewLine +
"    	[UPIAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
"  	    [UPI] [decimal](18, 4) DEFAULT (0) NOT NULL) ";
            result += TableConstraintValidation("[dbo].[AccSalesHeader]", query)
                 + Environment.NewLine;
            #endregion
            #endregion
            #region Fusil Updater and Fusil Updater Query
            // FusilUpdater and FusilUpdaterQuery both carry a TaskId column. No key or foreign key
            // ties them together in this DDL.
            query = " CREATE TABLE [dbo].[FusilUpdater]( " + Environment.NewLine +
"  	     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
"  	     [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
"  	     [TaskName] [nvarchar](250) DEFAULT ('') NOT NULL) ";
            result += TableConstraintValidation("[dbo].[FusilUpdater]", query)
                 + Environment.NewLine;

            // Sequence is a plain int column with default 0; the table declares no ordering or
            // uniqueness on it.
            query = " CREATE TABLE [dbo].[FusilUpdaterQuery]( " + Environment.NewLine +
"  	      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
"  	      [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
"  	      [Sequence] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
"  	      [GetQuery] [nvarchar](max) DEFAULT ('') NOT NULL, " + Environment.NewLine +
"  	      [FillQuery] [nvarchar](max) DEFAULT ('') NOT NULL) ";
            result += TableConstraintValidation("[dbo].[FusilUpdaterQuery]", query)
                 + Environment.NewLine;
            #endregion
            // Returns the accumulated text, which always holds at least the newline appended after
            // each helper result.
            return result;
        }

        /// <summary>
        /// The caller's script comes first, then a line break, then the text from
        /// Get440VersionSubTablesScript. The parameter is reassigned locally, so the caller's
        /// variable is not changed.
        /// </summary>
        public string Get440VersionTableScript(string script)
        {
            // Calls Get440VersionSubTablesScript, not Get441VersionSubTablesScript from this file.
            string subTablesScript = Get440VersionSubTablesScript();
            // If script is null, C# string concatenation treats it as empty, so the result starts
            // with the line break.
            script = script + Environment.NewLine + subTablesScript;
            return script;
        }
    }
}
