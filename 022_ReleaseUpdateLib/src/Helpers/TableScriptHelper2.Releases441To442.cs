/*
 * Builds database upgrade T-SQL as text and returns it to the caller. The 4.4.2 method adds two
 * columns, creates nine tables and changes one column type, in a fixed order. Most fragments go
 * through the class's TableConstraintValidation or ColumnDefaultConstraintValidation helper, and
 * each returned piece is joined with a newline. The 4.4.1 method appends the 4.4.1 sub-table text
 * to a script the caller passes in.
 */
using System;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        #region Script on version 4.4.2
        /// <summary>
        /// Starts from an empty string and appends twelve pieces in call order, each followed by
        /// Environment.NewLine. The returned text has no leading newline and always ends with one.
        /// Order is part of the contract: a later step that alters a table created earlier in this
        /// method must stay below that step.
        /// </summary>
        public string Get442VersionSubTablesScript()
        {
            string result = string.Empty;

            // Adding a NOT NULL int column with DEFAULT(0) makes SQL Server fill every existing
            // UserReports row with 0. The helper receives the bracketed table name, the bare
            // column name and this statement.
            string changeTable = " Alter table dbo.UserReports add ExistingReportMenuItemId int Default(0) NOT NULL";
            result += ColumnDefaultConstraintValidation("[dbo].[UserReports]", "ExistingReportMenuItemId", changeTable) + Environment.NewLine;

            // decimal(18, 6) allows 12 digits before the point and 6 after, up to
            // 999999999999.999999. The three rate columns are decimal(12, 6), so they keep 6
            // integer digits, and a rate of 9 is stored as 9.000000. IDENTITY(1,1) numbers
            // EntityId from 1 upward by 1.
            string fChargesDeductions = " CREATE TABLE [dbo].[FChargesDeductions] " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[FChargesDeductions]", fChargesDeductions) + Environment.NewLine;

            // ColumnName, Parameter, Formula, PositiveSuffix and NegativeSuffix have no inline
            // default; the ALTERs at the end of this string give them ''. The two prefix columns
            // get '' inline instead. TEXTIMAGE_ON is accepted only when the table has a
            // large-value column, which Parameter nvarchar(max) provides.
            string landevelCumulative = " CREATE TABLE [dbo].[LandevelCumulative]( " + Environment.NewLine +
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
            // The CREATE and its five ALTERs travel as one string, so they reach the helper
            // together and stay together in the output.
            result += TableConstraintValidation("[dbo].[LandevelCumulative]", landevelCumulative) + Environment.NewLine;

            // Missing spaces such as "[bigint]DEFAULT" still parse, because the closing bracket
            // ends the type name. A row inserted without DueDate gets the server's current date
            // and time from getdate(). RoundoffAmt is decimal(8, 4), so it tops out at 9999.9999,
            // while BillValue as decimal(18, 4) reaches 99999999999999.9999.
            string accHeader = " CREATE TABLE [dbo].[AccHeader]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[AccHeader]", accHeader) + Environment.NewLine;

            // Payment amounts are decimal(18, 4), but Refund is decimal(12, 4) and holds at most
            // 99999999.9999. BillDiscRate is decimal(8, 4), so a 12.5 percent rate is stored as
            // 12.5000. The stray tabs and spaces inside the literals are whitespace to SQL and
            // change nothing.
            string accSalesHeader = " CREATE TABLE [dbo].[AccSalesHeader]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[AccSalesHeader]", accSalesHeader) + Environment.NewLine;

            // DEFAULT ((0)) with doubled parentheses means the same as DEFAULT (0).
            string landevelUpdater = " CREATE TABLE [dbo].[LandevelUpdater]( " + Environment.NewLine +
                "  \t     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "  \t     [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "  \t     [TaskName] [nvarchar](250) DEFAULT ('') NOT NULL) ";
            result += TableConstraintValidation("[dbo].[LandevelUpdater]", landevelUpdater) + Environment.NewLine;

            // TaskId matches the TaskId in LandevelUpdater by value only. No foreign key is
            // declared between the two tables.
            string landevelUpdaterQuery = " CREATE TABLE [dbo].[LandevelUpdaterQuery]( " + Environment.NewLine +
                "  \t      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "  \t      [TaskId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "  \t      [Sequence] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "  \t      [GetQuery] [nvarchar](max) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  \t      [FillQuery] [nvarchar](max) DEFAULT ('') NOT NULL) ";
            result += TableConstraintValidation("[dbo].[LandevelUpdaterQuery]", landevelUpdaterQuery) + Environment.NewLine;

            // MenuItemId and OtherTabId have no inline default. As with LandevelCumulative, their
            // defaults come from the ALTERs that follow the CREATE in the same string.
            string landevelAssignTablePostings = " CREATE TABLE [dbo].[LandevelAssignTablePostings]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[LandevelAssignTablePostings]", landevelAssignTablePostings) + Environment.NewLine;

            // No column is a large-value type, so the table is placed with ON [PRIMARY] alone.
            // ExchangeRate is decimal(12, 4), so a rate sent as 83.12345 is rounded to 83.1235,
            // and the largest value is 99999999.9999.
            string fMultiCurrency = " CREATE TABLE [dbo].[FMultiCurrency]( " + Environment.NewLine +
                " \t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                " \t\t\t[CurrencyId] [bigint] NOT NULL, " + Environment.NewLine +
                " \t\t\t[ExchangeRate] [decimal](12, 4) NOT NULL " + Environment.NewLine +
                " \t\t) ON [PRIMARY] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [CurrencyId] " + Environment.NewLine +
                " \t\tALTER TABLE [dbo].[FMultiCurrency] ADD  DEFAULT ((0)) FOR [ExchangeRate]";
            result += TableConstraintValidation("[dbo].[FMultiCurrency]", fMultiCurrency) + Environment.NewLine;

            // This must stay after the LandevelUpdaterQuery step above. On a database without that
            // table, the column can only be added once the table exists, and the CREATE there has
            // no ShowQuery of its own.
            string changeTable1 = " Alter table dbo.LandevelUpdaterQuery add ShowQuery nvarchar(max) DEFAULT ('') NOT NULL";
            // Existing rows receive '' in the new ShowQuery column, because the column is NOT NULL
            // with a default.
            result += ColumnDefaultConstraintValidation("[dbo].[LandevelUpdaterQuery]", "ShowQuery", changeTable1) + Environment.NewLine;

            // Appended as raw text with no helper around it, so the statement appears in every
            // script this method returns. decimal(12,4) leaves 8 integer digits; if an existing
            // Qty value is larger, SQL Server rejects the ALTER with an arithmetic overflow.
            string alterProductsQty = "Alter table dbo.FProducts Alter Column Qty decimal(12,4)";
            result += alterProductsQty + Environment.NewLine;

            // Same pattern as the tables above: NOT NULL columns with no inline default, then one
            // ALTER per column in the same string to add defaults of 0 or ''.
            string landevelButtonActionProperties = " CREATE TABLE [dbo].[LandevelButtonActionProperties]( " + Environment.NewLine +
                                                        " \t\t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                                        " \t\t\t\t[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
                                                        " \t\t\t\t\t[TabName] [varchar](150) NOT NULL, " + Environment.NewLine +
                                                        " \t\t\t\t\t[ButtonValidation] [int] NOT NULL " + Environment.NewLine +
                                                        " \t\t\t\t) ON [PRIMARY] " + Environment.NewLine +
                                                        " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
                                                        " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ('') FOR [TabName] " + Environment.NewLine +
                                                        " \t\t\t\tALTER TABLE [dbo].[LandevelButtonActionProperties] ADD  DEFAULT ((0)) FOR [ButtonValidation]";
            result += TableConstraintValidation("[dbo].[LandevelButtonActionProperties]", landevelButtonActionProperties) + Environment.NewLine;


            // Each of the twelve steps added its own trailing newline, so the caller can append
            // more text directly after this result.
            return result;
        }
        #endregion

        #region Script on version 4.4.1
        /// <summary>
        /// Returns the caller's script, then a newline, then the 4.4.1 sub-table text. A null
        /// script is treated as empty by string concatenation, so the result then starts with the
        /// newline. Reassigning the parameter does not change the caller's variable; only the
        /// return value carries the combined text.
        /// </summary>
        public string Get441VersionTableScript(string script)
        {
            // Calls the 4.4.1 builder, not Get442VersionSubTablesScript, so the 4.4.2 tables above
            // are not part of this method's output.
            string subTablesScript = Get441VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;
            return script;
        }
        #endregion
    }
}
