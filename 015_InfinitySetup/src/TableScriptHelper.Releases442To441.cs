/*
 * Builds SQL Server schema-change scripts as plain text for two releases and returns the text
 * without running it. Get442VersionSubTablesScript builds a string from two column additions, nine
 * CREATE TABLE statements and one ALTER COLUMN, putting a newline after each piece. Most
 * statements are first passed to ColumnDefaultConstraintValidation or TableConstraintValidation
 * with the target name, and whatever those helpers return is what gets appended.
 * Get441VersionTableScript takes a script from the caller and appends the output of
 * Get441VersionSubTablesScript to it. Order matters inside the 442 script, because a later step
 * adds a column to a table created earlier in the same text.
 */
using System;
using System.Data.SqlClient;
namespace InfinitySetup
{
    public partial class TableScriptHelper
    {


        #region ClasicObject_Link_02-Nov-17

        /// <summary>
        /// Each piece goes onto the end of the string in the order written, so the returned script
        /// runs its steps in that sequence. No connection is opened here, even though SqlClient is
        /// imported.
        /// </summary>
        public string Get442VersionSubTablesScript()
        {
            // Starting from an empty string lets every step use the same append. Every append adds
            // Environment.NewLine, so a non-empty result always ends with a newline.
            string str = string.Empty;

            // The column is NOT NULL and has a default. Because of that, SQL Server fills 0 into
            // rows that already exist in UserReports when the column is added, so adding it to a
            // table that holds data does not fail.
            string query = " Alter table dbo.UserReports add ExistingReportMenuItemId int Default(0) NOT NULL";

            // The table name is passed in bracketed form, with the column name as a separate
            // argument. The helper's return value is appended, not query.
            str += ColumnDefaultConstraintValidation("[dbo].[UserReports]", "ExistingReportMenuItemId", query) + Environment.NewLine;

            // Apart from the identity, every column has an inline default. An insert that names
            // only a few columns therefore still satisfies NOT NULL. Amount columns use
            // decimal(18,6), while the three rates use decimal(12,6), which holds up to
            // 999999.999999.
            string query1 = " CREATE TABLE [dbo].[FChargesDeductions] " + Environment.NewLine +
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

            // Only the helper's returned text for this table reaches the script.
            str += TableConstraintValidation("[dbo].[FChargesDeductions]", query1) + Environment.NewLine;



            // Five NOT NULL columns are declared without defaults, and the ALTER TABLE lines in
            // the same string add those defaults afterwards. The DontCumulative and prefix columns
            // get their defaults inline instead. TEXTIMAGE_ON places the nvarchar(max) Parameter
            // column's large data on PRIMARY.
            string query2 = " CREATE TABLE [dbo].[LandevelCumulative]( " + Environment.NewLine +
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

            // The table name and the whole string, including the trailing ALTERs, go to the helper
            // together.
            str += TableConstraintValidation("[dbo].[LandevelCumulative]", query2) + Environment.NewLine;


            // DueDate takes the server's getdate() at insert time when no value is given.
            // RoundoffAmt is decimal(8,4), so its range is -9999.9999 to 9999.9999. BillValue at
            // decimal(18,4) allows 14 integer digits. The missing space in "[bigint]DEFAULT" still
            // parses, because the closing bracket ends the type name.
            string query3 = " CREATE TABLE [dbo].[AccHeader]( " + Environment.NewLine +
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

            // Appended in the same way as the other table scripts.
            str += TableConstraintValidation("[dbo].[AccHeader]", query3) + Environment.NewLine;


            // CustomerId and CB are int, while the account columns are bigint. Refund is
            // decimal(12,4), which caps it at 99999999.9999; CashAmt, CardAmt and UPI allow up to
            // 18 digits.
            string query4 = " CREATE TABLE [dbo].[AccSalesHeader]( " + Environment.NewLine +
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

            // Each table's text goes onto the end of str in declaration order.
            str += TableConstraintValidation("[dbo].[AccSalesHeader]", query4) + Environment.NewLine;


            // LandevelUpdater and LandevelUpdaterQuery both carry a TaskId, but no foreign key is
            // declared between them, so nothing in this script ties the two together.
            string query5 = " CREATE TABLE [dbo].[LandevelUpdater]( " + Environment.NewLine +
                            "  \t     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             "  \t     [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                 "  \t     [TaskName] [nvarchar](250) DEFAULT ('') NOT NULL) ";

            // The helper's output for LandevelUpdater comes before LandevelUpdaterQuery's in the
            // returned text.
            str += TableConstraintValidation("[dbo].[LandevelUpdater]", query5) + Environment.NewLine;


            // DEFAULT ((0)) means the same as DEFAULT(0); the extra parentheses do not change the
            // value. Sequence is only a stored number, and this table enforces no uniqueness or
            // ordering on it.
            string query6 = " CREATE TABLE [dbo].[LandevelUpdaterQuery]( " + Environment.NewLine +
                            "  \t      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            "  \t      [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            "  \t      [Sequence] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            "  \t      [GetQuery] [nvarchar](max) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                            "  \t      [FillQuery] [nvarchar](max) DEFAULT ('') NOT NULL) ";

            // This must stay ahead of the ShowQuery step, which alters this same table.
            str += TableConstraintValidation("[dbo].[LandevelUpdaterQuery]", query6) + Environment.NewLine;

            // All five non-identity columns are NOT NULL with no inline default, and the ALTER
            // lines that follow give each one its default. TEXTIMAGE_ON applies to the
            // nvarchar(max) GenerationData column.
            string query7 = " CREATE TABLE [dbo].[LandevelAssignTablePostings]( " + Environment.NewLine +
                 " \t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                 " \t\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                 " \t\t[OtherTabId] [int] NOT NULL, " + Environment.NewLine +
                 " \t\t[TabName] [varchar](50) NOT NULL, " + Environment.NewLine +
                 " \t\t[TableName] [varchar](150) NOT NULL, " + Environment.NewLine +
                 " \t\t[GenerationData] [nvarchar](max) NOT NULL " + Environment.NewLine +
                 " \t) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                 " \tALTER TABLE [dbo].[LandevelAssignTablePostings] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                 " \tALTER TABLE [dbo].[LandevelAssignTablePostings] ADD  DEFAULT ((0)) FOR [OtherTabId] " + Environment.NewLine +
                 " \tALTER TABLE [dbo].[LandevelAssignTablePostings] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
                 " \tALTER TABLE [dbo].[LandevelAssignTablePostings] ADD  DEFAULT ('') FOR [TableName] " + Environment.NewLine +
                 " \tALTER TABLE [dbo].[LandevelAssignTablePostings] ADD  DEFAULT ('') FOR [GenerationData]";

            // Appended after the helper processes the full text, including the ALTER lines.
            str += TableConstraintValidation("[dbo].[LandevelAssignTablePostings]", query7) + Environment.NewLine;

            // ExchangeRate is decimal(12,4), so SQL Server rounds a value like 83.12345 to 83.1235
            // when storing it. There is no large-object column here, so only ON [PRIMARY] appears.
            string query8 = " CREATE TABLE [dbo].[FMultiCurrency]( " + Environment.NewLine +
                " \t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                " \t\t\t[CurrencyId] [bigint] NOT NULL, " + Environment.NewLine +
                " \t\t\t[ExchangeRate] [decimal](12, 4) NOT NULL " + Environment.NewLine +
                " \t\t) ON [PRIMARY] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [CurrencyId] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [ExchangeRate]";

            // Appended in the same way as the other tables.
            str += TableConstraintValidation("[dbo].[FMultiCurrency]", query8) + Environment.NewLine;

            // This alters LandevelUpdaterQuery, which query6 creates earlier in this same script.
            // Moving it above that step would target a table that may not yet exist when the
            // script runs.
            string query9 = " Alter table dbo.LandevelUpdaterQuery add ShowQuery nvarchar(max) DEFAULT ('') NOT NULL";

            // Goes through the column helper, like the UserReports column at the start.
            str += ColumnDefaultConstraintValidation("[dbo].[LandevelUpdaterQuery]", "ShowQuery", query9) + Environment.NewLine;

            // Converts the existing Qty values to decimal(12,4), which keeps four fractional
            // digits and at most eight integer digits. For example, 2.56789 becomes 2.5679.
            string query10 = "Alter table dbo.FProducts Alter Column Qty decimal(12,4)";

            // Unlike the other statements, this one is appended directly without any helper, so
            // its text lands in the script unchanged.
            str += query10 + Environment.NewLine;

            // The defaults for all three non-identity columns come from the ALTER lines after the
            // CREATE, not from inline declarations.
            string query11 = " CREATE TABLE [dbo].[LandevelButtonActionProperties]( " + Environment.NewLine +
             " \t\t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
             " \t\t\t\t[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
             " \t\t\t\t\t[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
             " \t\t\t\t\t[ButtonValidation] [int] NOT NULL " + Environment.NewLine +
             " \t\t\t\t) ON [PRIMARY] " + Environment.NewLine +
             " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
             " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
             " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ((0)) FOR [ButtonValidation]";

            // Last table in the 442 script. Anything appended after this runs after it.
            str += TableConstraintValidation("[dbo].[LandevelButtonActionProperties]", query11) + Environment.NewLine;

            // The returned string contains only generated text and has no side effects on the
            // database.
            return str;
        }

        #endregion
        #region ClasicObject_Link_30-Oct-17

        /// <summary>
        /// Extends a script built elsewhere instead of starting a new one. The caller keeps the
        /// combined result from the return value.
        /// </summary>
        public string Get441VersionTableScript(string script)
        {
            // The sub-script is fetched first, so its full text is ready before the concatenation
            // below.
            string str = Get441VersionSubTablesScript();

            // A newline separates the caller's text from the appended part. If script is null, C#
            // concatenation treats it as empty, so the result starts with that newline.
            script = script + Environment.NewLine + str;

            // The reassigned parameter is returned. The caller's own string variable is not
            // changed, because strings are passed by value.
            return script;
        }

        #endregion


    }
}
