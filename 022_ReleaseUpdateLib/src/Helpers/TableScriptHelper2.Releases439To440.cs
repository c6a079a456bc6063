/*
 * Builds SQL Server schema-change text as one string and returns it without executing anything.
 * Each change is written as raw T-SQL, then passed to TableConstraintValidation or
 * ColumnDefaultConstraintValidation together with its bracketed table name and, for column
 * additions, one column name. Whatever those helpers return is appended in sequence, each piece
 * followed by Environment.NewLine. Every table created here gets an IDENTITY(1,1) EntityId, and
 * each of its other columns gets an unnamed default through a separate ALTER TABLE ... ADD
 * DEFAULT. The order of appends is the order the statements appear in the final script, which
 * matters where a later step alters a table created earlier. Get439VersionTableScript appends the
 * output of Get439VersionSubTablesScript to a script the caller supplies.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// The fragments come back in exactly the order they are appended below. Each fragment is
        /// the helper's return value, not the raw SQL, so TableConstraintValidation and
        /// ColumnDefaultConstraintValidation decide what actually reaches the final script for
        /// every step.
        /// </summary>
        public string Get440VersionSubTablesScript()
        {
            // This is the accumulator for the whole result. Every append adds Environment.NewLine
            // after the helper's output, so a helper that returns an empty string or null still
            // adds a blank line, because C# string concatenation treats null as empty.
            string str = string.Empty;

            // The table is created with no inline defaults, and each default is attached
            // afterwards by its own ALTER line. The pieces are joined only by Environment.NewLine,
            // with no semicolons or GO separators, so the CREATE and the three ALTERs form one
            // block of text. EntityId is IDENTITY(1,1), so the first inserted row gets 1, the next
            // 2, and so on. Id is a plain int that falls back to 0 when an insert omits it.
            string sql = " CREATE TABLE [dbo].[LandevelToolMst]( " + Environment.NewLine +
                         " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                         " 	[Id] [int] NOT NULL, " + Environment.NewLine +
                         " 	[Name] [nvarchar](150) NOT NULL, " + Environment.NewLine +
                         " 	[TypeId] [int] NOT NULL " + Environment.NewLine +
                         " ) ON [PRIMARY] " + Environment.NewLine +
                         " ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ((0)) FOR [Id] " + Environment.NewLine +
                         " ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
                         " ALTER TABLE [dbo].[LandevelToolMst] ADD  DEFAULT ((0)) FOR [TypeId]";
            // Apart from the SQL text, the bracketed name is the only table identifier the helper
            // receives. If the table in sql is renamed, this argument must change with it.
            str += TableConstraintValidation("[dbo].[LandevelToolMst]", sql) + Environment.NewLine;

            // This adds no column. It only attaches a default to ExchangeAmt, so DALDEFENOthHeader and
            // ExchangeAmt must already exist when the script runs. The constraint is unnamed, so
            // SQL Server generates its name. Any later drop has to look that name up rather than
            // hard-code it.
            string sql1 = " ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [ExchangeAmt]";
            // The column argument names ExchangeAmt on DALDEFENOthHeader. DALDEFENSalesHeader,
            // created further down, is a different table with its own ExchangeAmt and its own
            // default.
            str += ColumnDefaultConstraintValidation("[dbo].[DALDEFENOthHeader]", "ExchangeAmt", sql1) + Environment.NewLine;

            // One ALTER adds two columns. Both are NOT NULL with an inline default, which SQL
            // Server needs when a NOT NULL column is added to a table that already holds rows.
            // Existing rows receive '' for Aadhaar and 0 for DisableTCS. Aadhaar is nvarchar and
            // holds up to 50 characters.
            string sql2 = " Alter table dbo.MstRegistrationInfo  add Aadhaar nvarchar(50) Default('') NOT NULL, DisableTCS int Default(0) NOT NULL";
            // Only Aadhaar is named to the helper. DisableTCS rides in the same single statement
            // and is not passed as an argument, so the two columns are added or rejected together
            // when the script runs.
            str += ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "Aadhaar", sql2) + Environment.NewLine;

            // EventType is varchar, not nvarchar, so it holds non-Unicode text up to 150
            // characters. Rows already in LandevelColumnProperties get '' through the inline
            // default.
            string sql3 = " Alter table dbo.LandevelColumnProperties Add EventType varchar(150) default('') not null";
            str += ColumnDefaultConstraintValidation("[dbo].[LandevelColumnProperties]", "EventType", sql3) + Environment.NewLine;

            // Adds four bigint columns in a single statement, each NOT NULL with default 0. After
            // the change, every existing header row reads 0 for CGSTAccId, SGSTAccId, IGSTAccId
            // and RoundoffAccId.
            string sql4 = " Alter table dbo.DALDEFENHeader add CGSTAccId bigint default(0) not null, SGSTAccId  bigint default(0) not null, IGSTAccId  bigint default(0) not null, RoundoffAccId  bigint default(0) not null";
            // CGSTAccId, the first of the four, is the column handed to the helper. If this
            // statement is ever split into several, each new statement needs its own call with its
            // own column name.
            str += ColumnDefaultConstraintValidation("[dbo].[DALDEFENHeader]", "CGSTAccId", sql4) + Environment.NewLine;
            // TEXTIMAGE_ON [PRIMARY] appears because FillingQuery is nvarchar(max). SQL Server
            // allows that clause only when the table has a large-value column, so dropping
            // FillingQuery from the definition would also mean dropping the clause. ButtonName,
            // TabName and FillingTabName are non-Unicode varchar(150).
            string sql5 = " CREATE TABLE [dbo].[LandevelButtonAction]( " + Environment.NewLine +
                          " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                          " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                          " 	[ButtonName] [varchar](150) NOT NULL, " + Environment.NewLine +
                          " 	[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
                          " 	[FillingQuery] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                          " 	[FillingTabName] [varchar](150) NOT NULL " + Environment.NewLine +
                          " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [ButtonName] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [FillingQuery] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelButtonAction] ADD  DEFAULT ('') FOR [FillingTabName]";
            str += TableConstraintValidation("[dbo].[LandevelButtonAction]", sql5) + Environment.NewLine;

            // Query is nvarchar(max), which again is why TEXTIMAGE_ON is present. MenuItemId and
            // OtherTabId default to 0, and TabName and Query default to ''. A row inserted with
            // only MenuItemId set therefore still satisfies every NOT NULL column.
            string sql6 = " CREATE TABLE [dbo].[LandevelTransExtViewData]( " + Environment.NewLine +
                          " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                          " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                          " 	[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
                          " 	[TabName] [nvarchar](150) NOT NULL, " + Environment.NewLine +
                          " 	[Query] [nvarchar](max) NOT NULL " + Environment.NewLine +
                          " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[LandevelTransExtViewData] ADD  DEFAULT ('') FOR [Query]";
            str += TableConstraintValidation("[dbo].[LandevelTransExtViewData]", sql6) + Environment.NewLine;
            // All six value columns default to 0. L1ValueOrQty and L2ValueOrQty are decimal(18,
            // 6): 18 digits with 6 after the point leaves 12 before it, so the largest value they
            // can store is 999999999999.999999. A value with more than six decimals is rounded to
            // six places.
            string sql7 = " CREATE TABLE [dbo].[AuthConfig]( " + Environment.NewLine +
                          " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                          " 	[UserId] [bigint] NOT NULL, " + Environment.NewLine +
                          " 	[TransactionId] [int] NOT NULL, " + Environment.NewLine +
                          " 	[L1AuthRoleId] [bigint] NOT NULL, " + Environment.NewLine +
                          " 	[L1ValueOrQty] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                          " 	[L2AuthRoleId] [bigint] NOT NULL, " + Environment.NewLine +
                          " 	[L2ValueOrQty] [decimal](18, 6) NOT NULL " + Environment.NewLine +
                          " ) ON [PRIMARY] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [TransactionId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L1AuthRoleId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L1ValueOrQty] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L2AuthRoleId] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[AuthConfig] ADD  DEFAULT ((0)) FOR [L2ValueOrQty]";
            str += TableConstraintValidation("[dbo].[AuthConfig]", sql7) + Environment.NewLine;
            // EnableBranchWise and CalcTCSOnReceipts are plain int columns defaulting to 0, and
            // nothing in the schema limits them to 0 and 1. The two turnover columns use the same
            // decimal(18, 6) range as the value columns in AuthConfig.
            string sql8 = " CREATE TABLE [dbo].[TCSHeader]( " + Environment.NewLine +
                          " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                          " 	[LastYearTurnover] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                          " 	[PartyTurnoverLimit] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                          " 	[EnableBranchWise] [int] NOT NULL, " + Environment.NewLine +
                          " 	[CalcTCSOnReceipts] [int] NOT NULL " + Environment.NewLine +
                          " ) ON [PRIMARY] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [LastYearTurnover] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [PartyTurnoverLimit] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [EnableBranchWise] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSHeader] ADD  DEFAULT ((0)) FOR [CalcTCSOnReceipts]";
            str += TableConstraintValidation("[dbo].[TCSHeader]", sql8) + Environment.NewLine;

            // EffectiveFrom is datetime with the string default '1800-01-01', which SQL Server
            // converts to datetime when the default is applied. The date lies inside the datetime
            // range, whose earliest date is 1753-01-01, so the default is valid. Both rate columns
            // are decimal(12, 6), which leaves 6 integer digits, so their maximum is
            // 999999.999999.
            string sql9 = " CREATE TABLE [dbo].[TCSBody]( " + Environment.NewLine +
                          " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                          " 	[RNo] [int] NOT NULL, " + Environment.NewLine +
                          " 	[EffectiveFrom] [datetime] NOT NULL, " + Environment.NewLine +
                          " 	[WithoutPANorAadhaar] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                          " 	[WithPANorAadhaar] [decimal](12, 6) NOT NULL " + Environment.NewLine +
                          " ) ON [PRIMARY] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ('1800-01-01') FOR [EffectiveFrom] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [WithoutPANorAadhaar] " + Environment.NewLine +
                          " ALTER TABLE [dbo].[TCSBody] ADD  DEFAULT ((0)) FOR [WithPANorAadhaar]";
            str += TableConstraintValidation("[dbo].[TCSBody]", sql9) + Environment.NewLine;
            // The six columns besides EntityId each default to 0 or ''. DefaultVoucherSeries is
            // capped at 50 characters and MenuItemName at 150, both as non-Unicode varchar.
            // Position is an ordinary int with no uniqueness declared, so two rows can share a
            // position.
            string sql10 = " CREATE TABLE [dbo].[LandevelUserTransactions]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[BaseMenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemParentId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemName] [varchar](150) NOT NULL, " + Environment.NewLine +
                           " 	[DefaultVoucherSeries] [varchar](50) NOT NULL, " + Environment.NewLine +
                           " 	[Position] [int] NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [BaseMenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [MenuItemParentId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ('') FOR [MenuItemName] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ('') FOR [DefaultVoucherSeries] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelUserTransactions] ADD  DEFAULT ((0)) FOR [Position]";
            str += TableConstraintValidation("[dbo].[LandevelUserTransactions]", sql10) + Environment.NewLine;

            // Formula is varchar(250) rather than a max type, so this table has no large-value
            // column and its CREATE carries no TEXTIMAGE_ON. ColumnId defaults to 0, and Parameter
            // and Formula default to ''.
            string sql11 = " CREATE TABLE [dbo].[LandevelInboundColumnProperties]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[Parameter] [varchar](150) NOT NULL, " + Environment.NewLine +
                           " 	[Formula] [varchar](250) NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ('') FOR [Parameter] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelInboundColumnProperties] ADD  DEFAULT ('') FOR [Formula]";
            str += TableConstraintValidation("[dbo].[LandevelInboundColumnProperties]", sql11) + Environment.NewLine;

            // Besides EntityId, the table holds two int columns, MenuItemId and Basis, both
            // defaulting to 0.
            string sql12 = " CREATE TABLE [dbo].[LandevelAuthData]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[Basis] [int] NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAuthData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAuthData] ADD  DEFAULT ((0)) FOR [Basis]";
            str += TableConstraintValidation("[dbo].[LandevelAuthData]", sql12) + Environment.NewLine;
            // This is the widest table in the script: 21 columns after EntityId, each paired with
            // its own ADD DEFAULT below. Adding a column therefore means adding both a definition
            // line and a matching ALTER line. Precisions differ. BillDiscRate is decimal(8, 4),
            // maximum 9999.9999. Refund is decimal(12, 4), maximum 99999999.9999. The other
            // amounts are decimal(18, 4), with 14 integer digits. UPIAccId and UPI are not in this
            // definition; the last step adds them.
            string sql13 = " CREATE TABLE [dbo].[DALDEFENSalesHeader]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[BillDiscAccId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[BillDiscRate] [decimal](8, 4) NOT NULL, " + Environment.NewLine +
                           " 	[BillDisc] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[CashAccId] [bigint] NOT NULL, " + Environment.NewLine +
                           "    [CashAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[CardAccId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[CardAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[ExchangeAccId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[ExchangeAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[BuyBackAccId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[BuyBackAmt] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[Payment] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[Refund] [decimal](12, 4) NOT NULL, " + Environment.NewLine +
                           " 	[Balance] [decimal](18, 4) NOT NULL, " + Environment.NewLine +
                           " 	[CustomerId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[CB] [int] NOT NULL, " + Environment.NewLine +
                           " 	[IsFinance] [int] NOT NULL, " + Environment.NewLine +
                           " 	[FinancierId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[AuthCode] [varchar](150) NOT NULL, " + Environment.NewLine +
                           " 	[WOI] [int] NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDiscAccId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDiscRate] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BillDisc] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CashAccId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CashAmt] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CardAccId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CardAmt] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [ExchangeAccId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [ExchangeAmt] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BuyBackAccId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [BuyBackAmt] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Payment] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Refund] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [Balance] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CustomerId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [CB] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [IsFinance] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [FinancierId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ('') FOR [AuthCode] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[DALDEFENSalesHeader] ADD  DEFAULT ((0)) FOR [WOI]";
            str += TableConstraintValidation("[dbo].[DALDEFENSalesHeader]", sql13) + Environment.NewLine;
            // Holds three columns, MenuItemId, ColumnId and TabName, which default to 0, 0 and ''.
            // A row inserted without a TabName therefore stores an empty string there.
            string sql14 = " CREATE TABLE [dbo].[LandevelAssignInboundColumns]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[TabName] [varchar](150) NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAssignInboundColumns] ADD  DEFAULT ('') FOR [TabName]";
            str += TableConstraintValidation("[dbo].[LandevelAssignInboundColumns]", sql14) + Environment.NewLine;
            // TabName here is varchar(50), narrower than the 150-character TabName columns in
            // LandevelButtonAction and LandevelTransExtViewData, so text that fits those may not
            // fit here. GenerationData is nvarchar(max), hence TEXTIMAGE_ON.
            string sql15 = " CREATE TABLE [dbo].[LandevelCustomFinancialPostings]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
                           " 	[GenerationData] [nvarchar](max) NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelCustomFinancialPostings] ADD  DEFAULT ('') FOR [GenerationData]";
            str += TableConstraintValidation("[dbo].[LandevelCustomFinancialPostings]", sql15) + Environment.NewLine;
            // ValueOrQty is decimal(18, 6), the same precision as the L1 and L2 value columns in
            // AuthConfig, so values copied between them keep all six decimals. TransId is bigint,
            // defaulting to 0.
            string sql16 = " CREATE TABLE [dbo].[LandevelTransAuth]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[ValueOrQty] [decimal](18, 6) NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelTransAuth] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelTransAuth] ADD  DEFAULT ((0)) FOR [ValueOrQty]";
            str += TableConstraintValidation("[dbo].[LandevelTransAuth]", sql16) + Environment.NewLine;

            // Query is nvarchar(max) and Dependent is varchar(150). Both default to '', and
            // ColumnId defaults to 0. The nvarchar(max) Query column is what makes TEXTIMAGE_ON
            // valid here.
            string sql17 = " CREATE TABLE [dbo].[LandevelDependencyColumnProperties]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[ColumnId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[Query] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                           " 	[Dependent] [varchar](150) NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ('') FOR [Query] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelDependencyColumnProperties] ADD  DEFAULT ('') FOR [Dependent]";
            str += TableConstraintValidation("[dbo].[LandevelDependencyColumnProperties]", sql17) + Environment.NewLine;
            // Pairs a MenuItemId with a ColumnId, both int defaulting to 0. No uniqueness is
            // declared, so the same pair can be stored more than once.
            string sql18 = " CREATE TABLE [dbo].[LandevelAssignDependencyColumns]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[ColumnId] [int] NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAssignDependencyColumns] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelAssignDependencyColumns] ADD  DEFAULT ((0)) FOR [ColumnId]";
            str += TableConstraintValidation("[dbo].[LandevelAssignDependencyColumns]", sql18) + Environment.NewLine;
            // AmountAdjust is the one column here declared NULL. Its default of 0 applies only
            // when an insert omits the column; an insert that passes NULL explicitly stores NULL,
            // so readers must handle both cases. TransId, RNo and PendingId are NOT NULL and
            // default to 0.
            string sql19 = " CREATE TABLE [dbo].[FBillsAdj]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[RNo] [int] NOT NULL, " + Environment.NewLine +
                           " 	[PendingId] [bigint] NOT NULL, " + Environment.NewLine +
                           " 	[AmountAdjust] [decimal](18, 6) NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [PendingId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FBillsAdj] ADD  DEFAULT ((0)) FOR [AmountAdjust]";
            str += TableConstraintValidation("[dbo].[FBillsAdj]", sql19) + Environment.NewLine;

            // CGSTRate is declared NULL, while SGSTRate and IGSTRate are NOT NULL. All three are
            // decimal(7, 4), with maximum 999.9999 and default 0, and only CGSTRate accepts an
            // explicit NULL. InstrumentDate is a date column defaulting to getdate(), evaluated at
            // each insert. Conversion to date drops the time part, so a row inserted late in the
            // day stores only that day.
            string sql20 = " CREATE TABLE [dbo].[FAccounts](" + Environment.NewLine +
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
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [ContraAccountId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [Amount] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [AV] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [CGSTRate] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [SGSTRate] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [IGSTRate] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [InstrumentType] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [InstrumentNo] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [InstrumentDetails] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [ChargesAccountId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ((0)) FOR [Charges] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[FAccounts] ADD  DEFAULT ('') FOR [Narration]";
            str += TableConstraintValidation("[dbo].[FAccounts]", sql20) + Environment.NewLine;
            // Holds two int columns, TransMenuItemId and ReportMenuItemId, both defaulting to 0.
            // No uniqueness is declared on either column or on the pair.
            string sql21 = " CREATE TABLE [dbo].[LandevelTransactionToReport]( " + Environment.NewLine +
                           " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                           " 	[TransMenuItemId] [int] NOT NULL, " + Environment.NewLine +
                           " 	[ReportMenuItemId] [int] NOT NULL " + Environment.NewLine +
                           " ) ON [PRIMARY] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelTransactionToReport] ADD  DEFAULT ((0)) FOR [TransMenuItemId] " + Environment.NewLine +
                           " ALTER TABLE [dbo].[LandevelTransactionToReport] ADD  DEFAULT ((0)) FOR [ReportMenuItemId]";
            str += TableConstraintValidation("[dbo].[LandevelTransactionToReport]", sql21) + Environment.NewLine;

            // This step must stay after the creation of DALDEFENSalesHeader above. On a database where
            // that table is created in this same script, the new table has no UPIAccId, so these
            // columns are then added to it. The guard checks UPIAccId only, so UPI travels with
            // it. Both are NOT NULL with default 0 and are backfilled on existing rows.
            string sql22 = " alter table dbo.DALDEFENSalesHeader add UPIAccId bigint default(0) not null, UPI [decimal](18, 4) default(0) NOT NULL";
            // The bracketed name passed here and the unbracketed dbo.DALDEFENSalesHeader in sql22
            // refer to the same table in the dbo schema, so a rename must change both.
            str += ColumnDefaultConstraintValidation("[dbo].[DALDEFENSalesHeader]", "UPIAccId", sql22) + Environment.NewLine;

            // The whole block goes back to the caller, which decides where it is placed and when
            // it runs. Its last characters are the Environment.NewLine from the final append.
            return str;
        }

        /// <summary>
        /// Joins the caller's script and the text from Get439VersionSubTablesScript with a line
        /// break. A null script is treated as empty by string concatenation, so the result then
        /// starts with Environment.NewLine. The parameter is only reassigned locally, so the
        /// caller's own variable keeps its old value.
        /// </summary>
        public string Get439VersionTableScript(string script)
        {
            // The sub-script is rebuilt on every call; nothing here stores it between calls.
            string sql = Get439VersionSubTablesScript();

            // The separator makes the appended block start on its own line even when the incoming
            // script does not end with a line break.
            script = script + Environment.NewLine + sql;
            return script;
        }
    }
}
