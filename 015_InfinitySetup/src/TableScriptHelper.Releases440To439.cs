/*
 * Builds one long T-SQL text by concatenating CREATE TABLE and ALTER TABLE statements in a fixed
 * order, and returns it without running it. Each statement string is handed to one of two helpers
 * together with its target table name. TableConstraintValidation takes the new-table blocks, and
 * ColumnDefaultConstraintValidation takes the added columns and defaults. Whatever a helper
 * returns is appended to the running script, followed by a newline. Because the order is fixed,
 * any ALTER on a table created in the same text must come after that table's CREATE.
 * Get439VersionTableScript takes a script the caller has already built and appends the output of
 * Get439VersionSubTablesScript to it.
 */
using System;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {

        /// <summary>
        /// Produces the text through 23 helper calls: 18 go to TableConstraintValidation and 5 to
        /// ColumnDefaultConstraintValidation. Each result is followed by Environment.NewLine, so
        /// the returned string always ends with a newline. The segments appear in the same order as
        /// the calls below.
        /// </summary>
        public string Get440VersionSubTablesScript()
        {
            // Starts empty so the first append yields just the first helper result plus a newline,
            // and every later block lands after the one before it.
            string script = string.Empty;
            // The CREATE and its ALTER ... ADD DEFAULT lines are joined only by newlines, with no
            // batch separator, so they stay one piece of text. The defaults are added without
            // constraint names, so SQL Server generates the names; dropping one later means
            // looking its name up first. EntityId is IDENTITY(1,1): the first row gets 1, the next
            // 2, and it gets no default of its own. Every other column is NOT NULL with a 0 or ''
            // default.
            string tableQuery = @" CREATE TABLE [dbo].[LandevelToolMst]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[Id] [int] NOT NULL, " + Environment.NewLine +
              @" 	[Name] [nvarchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[TypeId] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ((0)) FOR [Id] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ((0)) FOR [TypeId]";
            // The table name is passed in the same bracketed dbo form used inside the query text.
            // The helper's return value, not tableQuery itself, is what goes into script.
            script += TableConstraintValidation("[dbo].[LandevelToolMst]", tableQuery) + Environment.NewLine;
            // This adds only a default to ExchangeAmt; it does not add the column. The column must
            // already exist on DALDEFENOthHeader for this ALTER to run.
            string tableColumns = @" ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [ExchangeAmt]";
            script += ColumnDefaultConstraintValidation("[dbo].[DALDEFENOthHeader]", "ExchangeAmt", tableColumns) + Environment.NewLine;
            // Adds two columns in one statement but passes only Aadhaar to the helper. Both
            // columns are NOT NULL with a default, so SQL Server fills existing rows with '' for
            // Aadhaar and 0 for DisableTCS instead of rejecting the ALTER.
            tableColumns = @" Alter table dbo.MstRegistrationInfo  add Aadhaar nvarchar(50) Default('') NOT NULL, DisableTCS int Default(0) NOT NULL";
            script += ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "Aadhaar", tableColumns) + Environment.NewLine;
            // Existing rows receive '' in EventType because the column is NOT NULL with
            // default(''). tableColumns is reused for every column statement, so each assignment
            // must be followed by its own helper call before the variable is overwritten.
            tableColumns = @" Alter table dbo.LandevelColumnProperties Add EventType varchar(150) default('') not null";
            script += ColumnDefaultConstraintValidation("[dbo].[LandevelColumnProperties]", "EventType", tableColumns) + Environment.NewLine;
            // Adds four account-id columns in one statement, but only CGSTAccId is named for the
            // check. Existing DALDEFENHeader rows receive 0 in all four, since each column is NOT NULL
            // with default(0).
            tableColumns = @" Alter table dbo.DALDEFENHeader add CGSTAccId bigint default(0) not null, SGSTAccId  bigint default(0) not null, IGSTAccId  bigint default(0) not null, RoundoffAccId  bigint default(0) not null";
            script += ColumnDefaultConstraintValidation("[dbo].[DALDEFENHeader]", "CGSTAccId", tableColumns) + Environment.NewLine;
            // TEXTIMAGE_ON [PRIMARY] appears because FillingQuery is nvarchar(max). SQL Server
            // rejects TEXTIMAGE_ON on a table that has no large-value column, so removing that
            // column from this block also means removing the clause. ButtonName, TabName and
            // FillingTabName are varchar, so they hold single-byte code-page text, unlike the
            // nvarchar FillingQuery.
            tableQuery = @" CREATE TABLE [dbo].[LandevelButtonAction]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[ButtonName] [varchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[FillingQuery] [nvarchar](max) NOT NULL, " + Environment.NewLine +
              @" 	[FillingTabName] [varchar](150) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [ButtonName] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [FillingQuery] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [FillingTabName]";
            script += TableConstraintValidation("[dbo].[LandevelButtonAction]", tableQuery) + Environment.NewLine;
            // Uses TEXTIMAGE_ON for the same reason as the block above, here because of the
            // nvarchar(max) Query column. MenuItemId and OtherTabId both default to 0, and the
            // text columns default to ''.
            tableQuery = @" CREATE TABLE [dbo].[LandevelTransExtViewData]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[TabName] [nvarchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ('') FOR [Query]";
            script += TableConstraintValidation("[dbo].[LandevelTransExtViewData]", tableQuery) + Environment.NewLine;
            // Both ValueOrQty columns are decimal(18, 6). With 6 of the 18 digits after the point,
            // 12 are left before it, so the largest value is 999999999999.999999. The role ids are
            // bigint and TransactionId is int, and every column except EntityId defaults to 0.
            tableQuery = @" CREATE TABLE [dbo].[AuthConfig]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[UserId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[TransactionId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[L1AuthRoleId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[L1ValueOrQty] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
              @" 	[L2AuthRoleId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[L2ValueOrQty] [decimal](18, 6) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [TransactionId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L1AuthRoleId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L1ValueOrQty] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L2AuthRoleId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L2ValueOrQty]";
            script += TableConstraintValidation("[dbo].[AuthConfig]", tableQuery) + Environment.NewLine;
            // The two turnover columns use the same decimal(18, 6) range as AuthConfig.
            // EnableBranchWise and CalcTCSOnReceipts are int columns that default to 0, so a row
            // inserted without them gets 0 in both.
            tableQuery = @" CREATE TABLE [dbo].[TCSHeader]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[LastYearTurnover] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
              @" 	[PartyTurnoverLimit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
              @" 	[EnableBranchWise] [int] NOT NULL, " + Environment.NewLine +
              @" 	[CalcTCSOnReceipts] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [LastYearTurnover] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [PartyTurnoverLimit] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [EnableBranchWise] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [CalcTCSOnReceipts]";
            script += TableConstraintValidation("[dbo].[TCSHeader]", tableQuery) + Environment.NewLine;
            // The two rate columns are decimal(12, 6), so only 6 digits fit before the point. The
            // maximum is 999999.999999, and inserting 1000000 fails with an arithmetic overflow.
            // EffectiveFrom defaults to '1800-01-01', which lies inside the datetime range that
            // begins at 1753-01-01, so the default itself is accepted.
            tableQuery = @" CREATE TABLE [dbo].[TCSBody]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[RNo] [int] NOT NULL, " + Environment.NewLine +
              @" 	[EffectiveFrom] [datetime] NOT NULL, " + Environment.NewLine +
              @" 	[WithoutPANorAadhaar] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              @" 	[WithPANorAadhaar] [decimal](12, 6) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ('1800-01-01') FOR [EffectiveFrom] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [WithoutPANorAadhaar] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [WithPANorAadhaar]";
            script += TableConstraintValidation("[dbo].[TCSBody]", tableQuery) + Environment.NewLine;
            // MenuItemName and DefaultVoucherSeries are varchar rather than nvarchar, so they
            // store single-byte code-page text. Position and the three id columns default to 0, so
            // an insert that names only MenuItemName gets 0 in all four.
            tableQuery = @" CREATE TABLE [dbo].[LandevelUserTransactions]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[BaseMenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemParentId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemName] [varchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[DefaultVoucherSeries] [varchar](50) NOT NULL, " + Environment.NewLine +
              @" 	[Position] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [BaseMenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [MenuItemParentId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ('') FOR [MenuItemName] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ('') FOR [DefaultVoucherSeries] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [Position]";
            script += TableConstraintValidation("[dbo].[LandevelUserTransactions]", tableQuery) + Environment.NewLine;
            // Formula allows 250 characters and Parameter 150. A longer value is rejected with a
            // truncation error while ANSI_WARNINGS is on, and silently cut if it is off.
            tableQuery = @" CREATE TABLE [dbo].[LandevelInboundColumnProperties]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[Parameter] [varchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[Formula] [varchar](250) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ('') FOR [Parameter] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ('') FOR [Formula]";
            script += TableConstraintValidation("[dbo].[LandevelInboundColumnProperties]", tableQuery) + Environment.NewLine;
            // Two int columns after EntityId, both defaulting to 0, so a bare INSERT with DEFAULT
            // VALUES yields a row of zeros apart from EntityId.
            tableQuery = @" CREATE TABLE [dbo].[LandevelAuthData]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[Basis] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAuthData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAuthData] ADD  DEFAULT ((0)) FOR [Basis]";
            script += TableConstraintValidation("[dbo].[LandevelAuthData]", tableQuery) + Environment.NewLine;
            // Has 21 columns after EntityId, and each gets its own default, 20 of 0 and one of ''
            // for AuthCode. BillDiscRate is decimal(8, 4), with a maximum of 9999.9999. Refund is
            // decimal(12, 4), topping out at 99999999.9999, while the other amounts are
            // decimal(18, 4) and reach 99999999999999.9999. UPIAccId and UPI are added to this
            // table by a separate statement at the end.
            tableQuery = @" CREATE TABLE [dbo].[DALDEFENSalesHeader]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[BillDiscAccId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[BillDiscRate] [decimal](8, 4) NOT NULL, " + Environment.NewLine +
              @" 	[BillDisc] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[CashAccId] [bigint] NOT NULL, " + Environment.NewLine +
              @"    [CashAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[CardAccId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[CardAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[ExchangeAccId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[ExchangeAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[BuyBackAccId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[BuyBackAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[Payment] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[Refund] [decimal](12, 4) NOT NULL, " + Environment.NewLine +
              @" 	[Balance] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
              @" 	[CustomerId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[CB] [int] NOT NULL, " + Environment.NewLine +
              @" 	[IsFinance] [int] NOT NULL, " + Environment.NewLine +
              @" 	[FinancierId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[AuthCode] [varchar](150) NOT NULL, " + Environment.NewLine +
              @" 	[WOI] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDiscAccId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDiscRate] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDisc] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CashAccId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CashAmt] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CardAccId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CardAmt] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [ExchangeAccId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [ExchangeAmt] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BuyBackAccId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BuyBackAmt] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Payment] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Refund] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Balance] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CustomerId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CB] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [IsFinance] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [FinancierId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ('') FOR [AuthCode] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [WOI]";
            // This CREATE must remain earlier in script than the UPIAccId/UPI ALTER appended at
            // the end of the method.
            script += TableConstraintValidation("[dbo].[DALDEFENSalesHeader]", tableQuery) + Environment.NewLine;
            // MenuItemId and ColumnId default to 0 and TabName to ''. TabName is varchar(150), the
            // same width as the TabName columns in the LandevelButtonAction and
            // LandevelTransExtViewData blocks.
            tableQuery = @" CREATE TABLE [dbo].[LandevelAssignInboundColumns]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[TabName] [varchar](150) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ('') FOR [TabName]";
            script += TableConstraintValidation("[dbo].[LandevelAssignInboundColumns]", tableQuery) + Environment.NewLine;
            // TabName is varchar(50) here, narrower than the 150 used for TabName in the other
            // tables built in this method, so longer tab names do not fit. GenerationData is
            // nvarchar(max), which is why this block carries TEXTIMAGE_ON.
            tableQuery = @" CREATE TABLE [dbo].[LandevelCustomFinancialPostings]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
              @" 	[GenerationData] [nvarchar](max) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ('') FOR [GenerationData]";
            script += TableConstraintValidation("[dbo].[LandevelCustomFinancialPostings]", tableQuery) + Environment.NewLine;
            // ValueOrQty uses the same decimal(18, 6) range as the AuthConfig limits, up to
            // 999999999999.999999. TransId is bigint, and both columns default to 0.
            tableQuery = @" CREATE TABLE [dbo].[LandevelTransAuth]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[ValueOrQty] [decimal](18, 6) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransAuth] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransAuth] ADD  DEFAULT ((0)) FOR [ValueOrQty]";
            script += TableConstraintValidation("[dbo].[LandevelTransAuth]", tableQuery) + Environment.NewLine;
            // Query is nvarchar(max), hence TEXTIMAGE_ON. Dependent is varchar(150) with a default
            // of '', and ColumnId defaults to 0.
            tableQuery = @" CREATE TABLE [dbo].[LandevelDependencyColumnProperties]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[Query] [nvarchar](max) NOT NULL, " + Environment.NewLine +
              @" 	[Dependent] [varchar](150) NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ('') FOR [Query] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ('') FOR [Dependent]";
            script += TableConstraintValidation("[dbo].[LandevelDependencyColumnProperties]", tableQuery) + Environment.NewLine;
            // A two-column link of MenuItemId to ColumnId. Both are int defaulting to 0, and no
            // uniqueness is declared here, so the same pair can be inserted more than once.
            tableQuery = @" CREATE TABLE [dbo].[LandevelAssignDependencyColumns]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[ColumnId] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAssignDependencyColumns] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelAssignDependencyColumns] ADD  DEFAULT ((0)) FOR [ColumnId]";
            script += TableConstraintValidation("[dbo].[LandevelAssignDependencyColumns]", tableQuery) + Environment.NewLine;
            // AmountAdjust is the only nullable column in this table. Its default of 0 fills it
            // when an INSERT omits the column, but an explicitly supplied NULL is stored as NULL.
            tableQuery = @" CREATE TABLE [dbo].[FBillsAdj]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[RNo] [int] NOT NULL, " + Environment.NewLine +
              @" 	[PendingId] [bigint] NOT NULL, " + Environment.NewLine +
              @" 	[AmountAdjust] [decimal](18, 6) NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [PendingId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [AmountAdjust]";
            script += TableConstraintValidation("[dbo].[FBillsAdj]", tableQuery) + Environment.NewLine;
            // The column lines here use ordinary rather than verbatim string literals; they
            // contain no backslashes, so the resulting text is the same. CGSTRate is declared NULL
            // while SGSTRate and IGSTRate are NOT NULL, so only CGSTRate can hold NULL. All three
            // are decimal(7, 4), with a maximum of 999.9999.
            tableQuery = @" CREATE TABLE [dbo].[FAccounts](" + Environment.NewLine +
"	[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
"	[TransId] [bigint] NOT NULL," + Environment.NewLine +
"	[RNo] [int] NOT NULL," + Environment.NewLine +
"	[AccountId] [bigint] NOT NULL," + Environment.NewLine +
"	[ContraAccountId] [bigint] NOT NULL," + Environment.NewLine +
"	[Amount] [decimal](18, 4) NOT NULL," + Environment.NewLine +
"	[AV] [decimal](18, 4) NOT NULL," + Environment.NewLine +
"	[CGSTRate] [decimal](7, 4) NULL," + Environment.NewLine +
"	[SGSTRate] [decimal](7, 4) NOT NULL," + Environment.NewLine +
"	[IGSTRate] [decimal](7, 4) NOT NULL," + Environment.NewLine +
"	[InstrumentType] [bigint] NOT NULL," + Environment.NewLine +
"	[InstrumentNo] [varchar](150) NOT NULL," + Environment.NewLine +
"	[InstrumentDate] [date] NOT NULL," + Environment.NewLine +
"	[InstrumentDetails] [varchar](150) NOT NULL," + Environment.NewLine +
"	[ChargesAccountId] [bigint] NOT NULL," + Environment.NewLine +
"	[Charges] [decimal](18, 4) NOT NULL," + Environment.NewLine +
"	[Narration] [varchar](150) NOT NULL" + Environment.NewLine +
"    ) ON [PRIMARY]" + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [ContraAccountId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [Amount] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [AV] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [CGSTRate] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [SGSTRate] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [IGSTRate] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [InstrumentType] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [InstrumentNo] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [InstrumentDetails] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [ChargesAccountId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [Charges] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [Narration]";
            // InstrumentDate is a date column whose default is getdate(). An insert that omits it
            // gets the server's current date, and converting to date drops the time part. Amount,
            // AV and Charges share the decimal(18, 4) range.
            script += TableConstraintValidation("[dbo].[FAccounts]", tableQuery) + Environment.NewLine;
            // Maps a transaction menu item to a report menu item through two int columns that
            // default to 0. Nothing here limits how many reports one transaction can map to.
            tableQuery = @" CREATE TABLE [dbo].[LandevelTransactionToReport]( " + Environment.NewLine +
              @" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              @" 	[TransMenuItemId] [int] NOT NULL, " + Environment.NewLine +
              @" 	[ReportMenuItemId] [int] NOT NULL " + Environment.NewLine +
              @" ) ON [PRIMARY] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransactionToReport] ADD  DEFAULT ((0)) FOR [TransMenuItemId] " + Environment.NewLine +
              @" ALTER TABLE [dbo].[LandevelTransactionToReport] ADD  DEFAULT ((0)) FOR [ReportMenuItemId]";
            script += TableConstraintValidation("[dbo].[LandevelTransactionToReport]", tableQuery) + Environment.NewLine;
            // Adds UPIAccId and UPI to DALDEFENSalesHeader in one statement, with only UPIAccId named
            // for the check. It must stay after the CREATE of DALDEFENSalesHeader above, because an
            // ALTER needs the table to exist when the script runs.
            tableColumns = @" alter table dbo.DALDEFENSalesHeader add UPIAccId bigint default(0) not null, UPI [decimal](18, 4) default(0) NOT NULL";
            script += ColumnDefaultConstraintValidation("[dbo].[DALDEFENSalesHeader]", "UPIAccId", tableColumns) + Environment.NewLine;
            // Returns the accumulated text in append order. Nothing in this method opens a
            // connection or executes SQL.
            return script;
        }

        #region Version 439

        /// <summary>
        /// Appends the sub-table text to the caller's script after a newline and returns the new
        /// string. The caller's variable is unchanged unless it stores the result. If script is
        /// null, C# string concatenation treats it as empty, so the result starts with the newline.
        /// </summary>
        public string Get439VersionTableScript(string script)
        {
            // Called once per invocation. Its result is placed after Environment.NewLine so it
            // does not run onto the last line of the incoming script.
            string subScript = Get439VersionSubTablesScript();
            script += Environment.NewLine + subScript;
            return script;
        }
        #endregion
    }
}
