/*
 * Builds T-SQL upgrade scripts as plain strings and never runs them. The guard builders wrap a
 * caller's statement in an IF / Begin / End block, so each step runs only when a catalog check
 * finds the table, column, default, key or index in the expected state. The version methods chain
 * these guards: they build each CREATE TABLE or ALTER TABLE text, wrap it in the right guard, and
 * add it to one growing string with a line break after it. The public wrappers then put that text
 * after whatever script the caller passes in.
 */
using System.Text;
using System.Linq;
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Holds no fields, so each method depends only on its arguments, and one instance can be
        /// reused for any number of calls.
        /// </summary>
        public TableScriptHelper2() { }

        /// <summary>
        /// Runs the given script only when no user table (type U) exists under tableName. The name
        /// goes inside N'...' unchanged, so a bracketed form such as [dbo].[X] works with
        /// OBJECT_ID. Example: ("[dbo].[X]", "CREATE TABLE ...") yields "IF not EXISTS (...
        /// OBJECT_ID(N'[dbo].[X]') AND type in (N'U'))", then Begin, the CREATE text and End, each
        /// on its own line.
        /// </summary>
        public string TableConstraintValidation(string tableName, string tableScript)
        {
            return "IF  not EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U'))" +
                Environment.NewLine + "Begin" + Environment.NewLine + tableScript + Environment.NewLine +
                         "End";
        }

        /// <summary>
        /// Is the opposite of TableConstraintValidation: the script runs only when a user table
        /// named tableName exists. The script can be any statement. Nothing here adds a DROP.
        /// </summary>
        public string TableDropValidation(string tableName, string tableScript)
        {
            return "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U'))" +
                Environment.NewLine +
                "Begin" +
                Environment.NewLine +
             tableScript +
             Environment.NewLine +
                         "End";
        }

        /// <summary>
        /// With exactly two string arguments, C# picks the two-parameter overload above, because it
        /// prefers a method that applies in normal form over one that needs params expansion. To
        /// drop two tables through this overload, pass a string array.
        /// </summary>
        public string TableDropValidation(params string[] tableName)
        {
            // A null or empty argument gives string.Empty, so callers can concatenate the result
            // without a check.
            if (tableName != null && tableName.Count() > 0)
            {
                StringBuilder script = new StringBuilder();
                // Each name gets its own IF EXISTS block that drops only that table. A name given
                // twice yields two blocks, and the second finds the table already gone and does
                // nothing. Example: ("A", "B") gives an A block and then a B block, each ending
                // with a line break from AppendLine.
                for (int i = 0; i < tableName.Count(); i++)
                {
                    script.AppendLine("IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName[i]
             + "') AND type in (N'U'))" + Environment.NewLine + "Begin" + Environment.NewLine + "Drop Table " + tableName[i] + Environment.NewLine + "End");
                }
                return script.ToString();
            }
            return string.Empty;
        }



        /// <summary>
        /// Emits one guarded Drop Procedure block per name. The existence test filters
        /// INFORMATION_SCHEMA.ROUTINES on ROUTINE_NAME alone, with no routine-type or schema
        /// condition. Null or empty input gives an empty string.
        /// </summary>
        public string SPDropValidation(params string[] spName)
        {
            if (spName != null && spName.Count() > 0)
            {
                StringBuilder script = new StringBuilder();
                for (int i = 0; i < spName.Count(); i++)
                {
                    // Here the name is written both inside a quoted literal for the check and bare
                    // after Drop Procedure. Pass it without brackets or a schema, because the
                    // literal must match ROUTINE_NAME as stored.
                    script.AppendLine("IF EXISTS (SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_NAME ='" + spName[i]
            + "')" + Environment.NewLine + "Begin" + Environment.NewLine + "Drop Procedure " + spName[i] + Environment.NewLine + "End");
                }
                return script.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Works like SPDropValidation but also requires ROUTINE_TYPE = 'FUNCTION', so a procedure
        /// with the same name is not matched. Its line breaks are literal \r\n and not
        /// Environment.NewLine.
        /// </summary>
        public string FunctionDropValidation(params string[] function)
        {
            if (function != null && function.Count() > 0)
            {
                StringBuilder script = new StringBuilder();
                for (int i = 0; i < function.Count(); i++)
                {
                    // The spaces inside the literal only indent the generated SQL. Each block
                    // still ends with a line break added by AppendLine.
                    script.AppendLine(" if exists(SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION'\r\n"
                                                    + "                                                    and ROUTINE_NAME ='" + function[i] + "')\r\n" +
                                                        "                                                        begin\r\n" +
                                                          "                                                          Drop Function " + function[i] + "\r\n" +
                                                          "                                                          END");
                }
                return script.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs the script only when sys.all_columns has no column columnName on the named user
        /// table. If the table is missing, the inner SELECT gives NULL, no row matches, and the
        /// script still runs. Typical use is ALTER TABLE ... ADD for a column that is not there
        /// yet.
        /// </summary>
        public string ColumnConstraintValidation(string tableName, string columnName, string tableScript)
        {
            return "if not exists (select *from sys.all_columns where object_id=(SELECT object_id FROM sys.objects"
             + " WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "') " +
             Environment.NewLine + "Begin" + Environment.NewLine + tableScript + Environment.NewLine + "End";
        }

        /// <summary>
        /// Runs the script only when a primary key named constraintName exists on the table, which
        /// suits a script that drops or rebuilds that key. Both names are compared as N'' literals,
        /// so pass them without brackets.
        /// </summary>
        public string TableColumnConstraintValidation(string tableName, string constraintName, string tableScript)
        {
            return "IF EXISTS (SELECT name FROM sys.key_constraints WHERE type = 'PK' "
             + " AND parent_object_id = OBJECT_ID(N'" + tableName + "') AND name = N'" + constraintName + "')" + Environment.NewLine
             + "BEGIN" + Environment.NewLine + tableScript + Environment.NewLine + "END";
        }

        /// <summary>
        /// Uses the same column lookup as ColumnConstraintValidation with the test reversed: the
        /// script runs only when the column exists. Despite the name, it adds no DROP itself; it
        /// runs whatever text it is given, such as the default-replacing block built below.
        /// </summary>
        public string ColumnDropValidation(string tableName, string columnName, string tableScript)
        {
            return "if exists (select *from sys.all_columns where object_id=(SELECT object_id FROM sys.objects"
            + " WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "') " +
            Environment.NewLine + "Begin" + Environment.NewLine + tableScript + Environment.NewLine + "End";
        }

        /// <summary>
        /// Puts a block in front of tableScript that finds the column's default constraint, drops
        /// it, and then runs tableScript. The usual tableScript adds a fresh default, so the
        /// column's default is replaced. Guards are left to the caller: the version scripts wrap
        /// the result in ColumnDropValidation so that it runs only if the column exists.
        /// </summary>
        public string ColumnDropWithConstraintValidation(string tableName, string columnName, string tableScript, int count)
        {
            // T-SQL variables last for the whole batch, and declaring the same name twice in one
            // batch is an error, so count is appended to every variable name. With count 18 this
            // gives @tableName18, @columnName18 and @ConstraintName18, and the next block can use
            // 19. @ConstraintName stays NULL when SYS.DEFAULT_CONSTRAINTS has no matching row, so
            // the dynamic drop is skipped. The drop goes through EXEC because ALTER TABLE cannot
            // take the constraint name from a variable.
            tableScript = " DECLARE @tableName" + count + " VARCHAR(MAX) = '" + tableName + "' " + Environment.NewLine + " DECLARE @columnName" + count + " VARCHAR(MAX) = '" + columnName + "' " + Environment.NewLine +
                            " DECLARE @ConstraintName" + count + " nvarchar(200) " + Environment.NewLine + " SELECT @ConstraintName" + count + " = Name  " + Environment.NewLine + " FROM SYS.DEFAULT_CONSTRAINTS " + Environment.NewLine +
                            " WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableName" + count + ")  " + Environment.NewLine +
                            " AND PARENT_COLUMN_ID = ( " + Environment.NewLine + " SELECT column_id FROM sys.columns " + Environment.NewLine +
                            " WHERE NAME = @columnName" + count + " AND object_id = OBJECT_ID(@tableName" + count + ")) " + Environment.NewLine +
                            " IF @ConstraintName" + count + " IS NOT NULL " + Environment.NewLine + "     EXEC('ALTER TABLE ' + @tableName" + count +
                            " + ' DROP CONSTRAINT ' + @ConstraintName" + count + ")" + Environment.NewLine + tableScript;
            // Returns text that is not wrapped in Begin / End. The caller must either place it
            // inside a guard, as the version scripts do, or accept that it runs without one.
            return tableScript;
        }


        /// <summary>
        /// Runs the script only when the column has no default. The check looks for a row with
        /// default_object_id not equal to 0. A missing column, or a missing table, also gives no
        /// row, so the same guard covers both "ADD column with default" and "ADD DEFAULT FOR
        /// column".
        /// </summary>
        public string ColumnDefaultConstraintValidation(string tableName, string columnName, string tableScript)
        {
            return "if not exists (select default_object_id from sys.all_columns where object_id=(SELECT object_id FROM sys.objects"
              + " WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "' and default_object_id != 0) " +
              Environment.NewLine + "Begin" + Environment.NewLine + tableScript + Environment.NewLine + "End";
        }

        /// <summary>
        /// The script runs in both branches. If the index is absent, it runs once. If the index
        /// exists, drop INDEX indexName ON tableName runs first and then the script. Either way the
        /// index ends up as the script defines it. indexName is used both inside N'' and bare in
        /// the DROP.
        /// </summary>
        public string TabbleColumnIndexValidation(string tableName, string indexName, string tableScript)
        {
            return "IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = N'" + indexName + "' AND object_id = OBJECT_ID(N'" + tableName + "')) " +
                   Environment.NewLine
                   + "Begin" + Environment.NewLine + tableScript + Environment.NewLine + "End" + Environment.NewLine + "Else" + Environment.NewLine + "Begin" + Environment.NewLine +
                   Environment.NewLine + "drop INDEX " + indexName + " ON " + tableName + Environment.NewLine + Environment.NewLine + tableScript + Environment.NewLine + "End";
        }



        /// <summary>
        /// Joins the caller's script, a line break and the version's table script. A null script
        /// concatenates as empty, so the result then starts with the line break.
        /// </summary>
        public string Get2201VersionTableScript(string script)
        {
            string tableScripts = Get2201VersionSubTablesScript();
            script = script + Environment.NewLine + tableScripts;
            return script;
        }

        /// <summary>
        /// The steps run in a fixed order. First it creates the new tables, each guarded so that an
        /// existing table is left alone. Next it adds SPName columns only where no default exists
        /// yet. Then it resets four MstVoucherSeriesText defaults, and last it recreates the
        /// SplitString function. Each step ends with Environment.NewLine, so the next block starts
        /// on a fresh line.
        /// </summary>
        public string Get2201VersionSubTablesScript()
        {
            string sqlSubMainCommand = string.Empty;
            // The table name in this CREATE must match the one passed to TableConstraintValidation
            // below. Otherwise the guard checks one table while the script creates another.
            string createTableSql = " CREATE TABLE [dbo].[FI_Mst_DataStructure]( " + Environment.NewLine +
            "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            "   [MstTypeId] [int]DEFAULT ((0)) NOT NULL,  " + Environment.NewLine +
            "   [ColumnId] [int]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
            "   [TabName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
            "   [Position] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
            "   [Width] [int]DEFAULT ((0)) NOT NULL)";
            // Each guarded block is added to sqlSubMainCommand with a line break after it, in the
            // order the tables appear in this method.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FI_Mst_DataStructure]", createTableSql) + Environment.NewLine;

            //FI_Mst_Tables
            string createsql1 = " CREATE TABLE [dbo].[FI_Mst_Tables]( " + Environment.NewLine +
                "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "    [ColumnId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "    [TableName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                "    [TypeId] [int] DEFAULT ((0))NOT NULL)";
            // Same pattern: the new table is created only if [dbo].[FI_Mst_Tables] does not
            // already exist as a user table.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FI_Mst_Tables]", createsql1) + Environment.NewLine;

            //LandevelLedgerTabIds
            string createsql2 = " CREATE TABLE [dbo].[LandevelLedgerTabIds]( " + Environment.NewLine +
            " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            " [TabId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
            " [TabName] [nvarchar](250)DEFAULT ('') NOT NULL)";
            // Created only when the table is absent. A table that already exists keeps its
            // columns, even if they differ from this definition.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[LandevelLedgerTabIds]", createsql2) + Environment.NewLine;

            //MstBranchPreferences
            string createsql3 = " CREATE TABLE [dbo].[MstBranchPreferences]( " + Environment.NewLine +
                "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "     [MstId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SalesAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [PurchaseAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [AccountId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [IGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [IGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [BillDiscAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [RoundoffAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [RoundoffTypeId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CashAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CardAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [UPIAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [PriceListId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [TaxClassId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [DiscStructureId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [VoucherTypeId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [ExecutiveId] [bigint]default((0)) NOT NULL)";
            // The column list above is applied only when the table is first created. Adding a
            // column to this text later will not change a table that already exists.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[MstBranchPreferences]", createsql3) + Environment.NewLine;

            //MstProductPrefernces
            string createsql4 = " CREATE TABLE [dbo].[MstProductPrefernces]( " + Environment.NewLine +
             "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine+
             "      [MstId][bigint]DEFAULT (0)NOT NULL, " + Environment.NewLine+
             "      [SalesAccId][bigint]DEFAULT (0)NOT NULL, " + Environment.NewLine+
             "      [PurchaseAccId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [SalesUnitId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [PurchaseUnitId][bigint]DEFAULT(0) NOT NULL, " + Environment.NewLine+
             "      [TransporterId][bigint]DEFAULT(0)NOT NULL,\t " + Environment.NewLine+
             "      [ExecutiveId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [LeadDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [SalesQty][decimal]DEFAULT(0) NOT NULL, " + Environment.NewLine+
             "      [PurchaseQty][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [StdSalesRate][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [StdPurchaseRate][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine+
             "      [MRP][decimal]DEFAULT(0)NOT NULL) ";
            // The name passed here is spelled exactly as in the CREATE above, so guard and script
            // refer to the same table.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[MstProductPrefernces]", createsql4) + Environment.NewLine;

            //MstPartyPreferences
            string createsql5 = " CREATE TABLE [dbo].[MstPartyPreferences]( " + Environment.NewLine+
            "  [EntityId][int]IDENTITY(1, 1)NOT NULL, " + Environment.NewLine+
            "   [MstId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
            "   [ReferedById][bigint]DEFAULT(0)NOT NULL, "+Environment.NewLine +
            "   [PriceListId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
            "   [ExecutiveId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [AgentId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [TransporterId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [DiscStructureId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine+
            "   [CurrencyId][bigint]DEFAULT(0)NOT NULL, "+Environment.NewLine +
            "   [TaxClassId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [CreditLimit][decimal](18, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [CreditDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine+
            "   [LeadDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine+
            "   [BillDiscRate][decimal](12, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [NonInventoryDisc][decimal](12, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
            "   [InventoryDisc][decimal](12, 6)DEFAULT(0)NOT NULL)";
            // Guarded create: the whole definition is skipped when [dbo].[MstPartyPreferences]
            // already exists.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[MstPartyPreferences]", createsql5) + Environment.NewLine;

            //GV_MstProperties
            string createsql6 = " CREATE TABLE [dbo].[GV_MstProperties]( " + Environment.NewLine +
            "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
            "  [MstId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
             "  [Validation][int] DEFAULT(0) NOT NULL)";
            // Adds the guarded create for GV_MstProperties to the running script.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[GV_MstProperties]", createsql6) + Environment.NewLine;

            //GV_TransHeaderData
            string createsql7 = " CREATE TABLE [dbo].[GV_TransHeaderData]( " + Environment.NewLine +
            "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
            "  [TransId] [bigint] DEFAULT((0)) NOT NULL, " + Environment.NewLine +
            "  [RNo] [int] DEFAULT((0)) NOT NULL, " + Environment.NewLine +
            "  [IssuedDate] [datetime]DEFAULT((0)) NOT NULL, " + Environment.NewLine +
            "  [GiftVoucherId] [bigint] DEFAULT((0)) NOT NULL, " + Environment.NewLine+
            "  [GiftVoucherNo] [nvarchar](max)DEFAULT((0)) NOT NULL, " + Environment.NewLine+
            "  [InputQty] [decimal](12, 6)DEFAULT((0))  NOT NULL, " + Environment.NewLine+
            "  [OutputQty] [decimal](12, 6)DEFAULT((0))  NOT NULL, " + Environment.NewLine +
            "  [Value] [decimal](12, 6) DEFAULT((0)) NOT NULL, " + Environment.NewLine +
            "  [ExpiryDate] [datetime] DEFAULT(getdate())NOT NULL)";
            // Adds the guarded create for GV_TransHeaderData, again skipped if the table exists.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[GV_TransHeaderData]", createsql7) + Environment.NewLine;

            //LandevelCustomReportOptions
            string createsql8 = "  CREATE TABLE [dbo].[LandevelCustomReportOptions]( " + Environment.NewLine +
            "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            "   [Id] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
            "   [Name] nvarchar(250) DEFAULT ('')NOT NULL, " + Environment.NewLine +
            "   [SPName] nvarchar(250) DEFAULT ('')NOT NULL)";
            // This is the last CREATE TABLE in this method. The steps that follow alter existing
            // tables.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[LandevelCustomReportOptions]", createsql8) + Environment.NewLine;

            //LandevelPendingGettingQuery
            string createsql9 = " Alter Table dbo.LandevelPendingGettingQuery Add SPName nvarchar(150) default('') NOT NULL";
            // ColumnDefaultConstraintValidation lets the ADD run only while SPName has no default.
            // Because the column is added with a default, the guard stops a second run from adding
            // the column again.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[LandevelPendingGettingQuery]", "SPName", createsql9) + Environment.NewLine;

            //LandevelPendingFillingQuery
            string createsql11 = " Alter Table dbo.LandevelPendingFillingQuery Add SPName nvarchar(150) default('') NOT NULL ";
            // Same SPName guard as above, applied to LandevelPendingFillingQuery.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[LandevelPendingFillingQuery]", "SPName", createsql11) + Environment.NewLine;
            //LandevelTransExtViewData
            string createsql10 = " Alter Table dbo.LandevelTransExtViewData Add SPName nvarchar(150) default('') NOT NULL";
            // Same SPName guard, applied to LandevelTransExtViewData.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[LandevelTransExtViewData]", "SPName", createsql10) + Environment.NewLine;

            //LandevelButtonFillingQuery
            string createsql12 = "  Alter Table dbo.LandevelButtonFillingQuery Add SPName nvarchar(150) default('') NOT NULL";
            // Same SPName guard, applied to LandevelButtonFillingQuery.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[LandevelButtonFillingQuery]", "SPName", createsql12) + Environment.NewLine;

            //dropping constraint
            //MstVoucherSeriesText
            string ConstraitName13 = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            // The count 18 makes the variable names used in this block unique. The next three
            // blocks use 19, 20 and 21, so all four can share one batch.
            string deletestatement13 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "MenuItemId", ConstraitName13, 18);
            // The default replacement is wrapped so that it runs only when MenuItemId exists on
            // dbo.MstVoucherSeriesText. Without that wrapper, the ADD DEFAULT would fail on a
            // missing column.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDropValidation(@"dbo.MstVoucherSeriesText", "MenuItemId", deletestatement13) + Environment.NewLine;

             string ConstraitName14 = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [TransId] "+ Environment.NewLine;
            // This block uses count 19, so its variables do not clash with the MenuItemId block.
            string deletestatement14 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "TransId", ConstraitName14, 19);
            // Guarded by the TransId column's existence, in the same way as the MenuItemId step.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDropValidation(@"dbo.MstVoucherSeriesText", "TransId", deletestatement14) + Environment.NewLine;

            string ConstraitName15 = " ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine;
            // This block uses count 20, for the same reason as 18 and 19.
            string deletestatement15 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "MstId", ConstraitName15, 20);
            // Runs only when MstId exists on dbo.MstVoucherSeriesText.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDropValidation(@"dbo.MstVoucherSeriesText", "MstId", deletestatement15) + Environment.NewLine;

             string ConstraitName16 = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT (('')) FOR [VoucherSeriesText] "+ Environment.NewLine;
            // This block uses count 21. The new default here is an empty string, not 0.
            string deletestatement16 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "VoucherSeriesText", ConstraitName16, 21);
            // Finishes the four default resets. Each one drops the current default constraint by
            // its looked-up name and adds a fresh default.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDropValidation(@"dbo.MstVoucherSeriesText", "VoucherSeriesText", deletestatement16) + Environment.NewLine;

            //Function
            string function = "if exists(SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION'" +
                                            " and ROUTINE_NAME = 'SplitString')\r\n" +
                                            "                                            begin\r\n" +
                                              "                                              Drop Function [dbo].[SplitString]\r\n" +
                                              "                                              END\r\n" +
                                              "                                              Go\r\n" +
                                             "                                             Create FUNCTION [dbo].[SplitString] ( @stringToSplit nVARCHAR(MAX) )\r\n" +
                                            "                                            RETURNS\r\n" +
                                             "                                             @returnList1 TABLE ([Name] [nvarchar] (500))\r\n" +
                                            "                                            AS\r\n" +
                                            "                                            BEGIN\r\n" +
                                             "                                             DECLARE @name NVARCHAR(255)\r\n" +
                                             "                                             DECLARE @pos INT\r\n" +
                                             "                                             DECLARE @returnList table ([Name] [nvarchar] (500))\r\n" +
                                             "                                             WHILE CHARINDEX(',', @stringToSplit) > 0\r\n" +
                                             "                                             BEGIN\r\n" +
                                              "                                              SELECT @pos  = CHARINDEX(',', @stringToSplit)  \r\n" +
                                              "                                              SELECT @name = SUBSTRING(@stringToSplit, 1, @pos-1)\r\n" +
                                              "                                              INSERT INTO @returnList \r\n" +
                                              "                                              SELECT @name\r\n" +
                                              "                                              SELECT @stringToSplit = SUBSTRING(@stringToSplit, @pos+1, LEN(@stringToSplit)-@pos)\r\n" +
                                             "                                             END\r\n" +
                                             "                                             INSERT INTO @returnList\r\n" +
                                             "                                             SELECT @stringToSplit\r\n" +
                                             "                                             Insert into @returnList1 (Name)\r\n" +
                                             "                                             Select  REPLACE(REPLACE(Name, CHAR(13), ''), CHAR(10), '') from @returnList\r\n" +
                                             "                                             RETURN\r\n" +
                                            "                                            END ";

            // The function text is added last and without a trailing line break. Its create part
            // follows a Go line, because CREATE FUNCTION must be the first statement in its batch.
            // SplitString splits its input on commas and removes CR and LF from each piece. For
            // example, 'a,b' yields rows 'a' and 'b'.
            sqlSubMainCommand += function;
            return sqlSubMainCommand;
        }


        /// <summary>
        /// Same shape as the 2201 wrapper: the caller's script, a line break, then this version's
        /// table script.
        /// </summary>
        public string Get457VersionTableScript(string script)
        {
            string tableScripts = Get457VersionSubTablesScript();
            script = script + Environment.NewLine + tableScripts;
            return script;
        }

        /// <summary>
        /// Builds guarded CREATE TABLE blocks first. Then it adds BId and FVersion columns where no
        /// default exists yet, and last it adds three ChitFundAuctionInfo defaults.
        /// </summary>
        public string Get457VersionSubTablesScript()
        {
            string sqlSubMainCommand = string.Empty;
            string createTableSql = " CREATE TABLE [dbo].[FMstEdit](" + Environment.NewLine +
			"  [EntityId] [int] IDENTITY(1,1) NOT NULL, "+Environment.NewLine +
			"  [MstId] [bigint] DEFAULT ((0))NOT NULL," + Environment.NewLine +
			"  [UserId] [bigint] DEFAULT ((0))NOT NULL," + Environment.NewLine +
			"  [EditedDate] [datetime] DEFAULT ((getdate()))NOT NULL," + Environment.NewLine +
			"  [EditedTime] [nvarchar](250)DEFAULT ('') NOT NULL," + Environment.NewLine +
			"  [EditedData] [xml] NOT NULL) ";
            // Created only if [dbo].[FMstEdit] is absent. EditedData has no default, so any insert
            // must supply it.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FMstEdit]", createTableSql) + Environment.NewLine;

            //CYRARELRateConversion
            string createsql = " Create Table [dbo].[CYRARELRateConversion]( " +
                Environment.NewLine+"  [Keys][varchar](150) default('') NOT NULL, "+Environment.NewLine +
			"  [Value] [varchar](150) default('') NOT NULL) ";
            // Same guarded create, for the two-column CYRARELRateConversion table.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[CYRARELRateConversion]", createsql) + Environment.NewLine;

            //CYRARELExchangeDays
            string createsql1 = " create table [dbo].[CYRARELExchangeDays] " + Environment.NewLine +
			"  ([ExchangeDays][int] default(0) NOT NULL)";
            // This table has a single column and no identity column.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[CYRARELExchangeDays]", createsql1) + Environment.NewLine;

            //FEInvoice
            string createsql2 = " Create Table [dbo].[FEInvoice]( " +
                Environment.NewLine + "  [EntityId][int] IDENTITY(1, 1) NOT NULL, "+Environment.NewLine +
			"  [TransId] [bigint] default(0) NOT NULL, "+Environment.NewLine +
			"  [IsEInvoice] [int] default(0) NOT NULL, "+Environment.NewLine +
			"  [IsEWayBill] [int] default(0) NOT NULL)";
            // Adds the guarded create for FEInvoice to the running script.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FEInvoice]", createsql2) + Environment.NewLine;

            //FMstConfiguration
            string createsql4 = " CREATE TABLE [dbo].[FMstConfiguration]( " + Environment.NewLine+
			"   [EntityId] [int] IDENTITY(1,1) NOT NULL, "+Environment.NewLine +
			"   [MenuItemId] [int]DEFAULT ((0)) NOT NULL, "+Environment.NewLine +
			"   [UserRoleId] [bigint]DEFAULT ((0)) NOT NULL, "+Environment.NewLine +
			"   [ConfigurationValues] [nvarchar](max)DEFAULT ('') NOT NULL, "+Environment.NewLine +
			"   [Category] [int]DEFAULT ((0)) NOT NULL)  ";
            // Created only when FMstConfiguration does not already exist.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FMstConfiguration]", createsql4) + Environment.NewLine;

            //FI_Mst_ColumnMst
            string createsql5 = " CREATE TABLE [dbo].[FI_Mst_ColumnMst](  " + Environment.NewLine +
            "    [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine +
            "    [ColumnId] [int]DEFAULT ((0)) NOT NULL,  " + Environment.NewLine +
            "    [ColumnName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine +
            "    [Caption] [varchar](150)  DEFAULT ('')NOT NULL)  ";
            // Adds the guarded create for FI_Mst_ColumnMst.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FI_Mst_ColumnMst]", createsql5) + Environment.NewLine;

            //FI_Mst_ColumnProperties
            string createsql6 = " CREATE TABLE [dbo].[FI_Mst_ColumnProperties]( " + Environment.NewLine+
            "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine+
            "    [ColumnId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine+
            "    [DataType] [varchar](150) DEFAULT ('')  NOT NULL, " + Environment.NewLine+
            "    [ColumnType] [varchar](150) DEFAULT ('')  NOT NULL, " + Environment.NewLine+
            "    [FunctionId] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine+
            "    [MstTypeId] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine+
            "    [TableName] [varchar](150)  DEFAULT ('') NOT NULL, " + Environment.NewLine+
            "    [TableColumnName] [varchar](150)  DEFAULT ('') NOT NULL, " + Environment.NewLine+
            "    [NonPostingColumn] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine+
            "    [EventType] [varchar](150) DEFAULT ('')  NOT NULL) ";
            // Last CREATE TABLE in this method. The steps that follow are column changes.
            sqlSubMainCommand = sqlSubMainCommand + TableConstraintValidation(@"[dbo].[FI_Mst_ColumnProperties]", createsql6) + Environment.NewLine;

            //FBarcodeMst
            string createsql7 = " alter table dbo.FBarcodeMst Add BId int default(0) not Null ";
            // The BId column is added only while it has no default. After the first run it has
            // one, so the step is skipped.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[FBarcodeMst]", "BId", createsql7) + Environment.NewLine;

            //FBRates
            string createsql8 = " alter table dbo.FBRates Add BId int default(0) not Null ";
            // Same BId guard, applied to FBRates.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[FBRates]", "BId", createsql8) + Environment.NewLine;

            //FCurrentStock
            string createsql9 = " Alter table dbo.FCurrentStock Add BId int Default(0) not null ";
            // Same BId guard, applied to FCurrentStock.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[FCurrentStock]", "BId", createsql9) + Environment.NewLine;

            //Menu
            string menuitem = " Alter Table dbo.Menu Add FVersion int default(0) NOT NULL";
            // Adds FVersion to Menu under the same no-default guard, so the step can be run again
            // without error.
            sqlSubMainCommand = sqlSubMainCommand + ColumnDefaultConstraintValidation(@"[dbo].[Menu]", "FVersion", menuitem) + Environment.NewLine;

            //ChitFundAuctionInfo
            string createsql10 = ColumnDefaultConstraintValidation(@"[dbo].[ChitFundAuctionInfo]", "Raised", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [Raised]  ") + Environment.NewLine +
			ColumnDefaultConstraintValidation(@"[dbo].[ChitFundAuctionInfo]", "MemberRec", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [MemberRec] ") + Environment.NewLine +
			ColumnDefaultConstraintValidation(@"[dbo].[ChitFundAuctionInfo]", "ProcessingFee", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [ProcessingFee] ");
            // Each of these three defaults is added only when its column does not already carry
            // one.
            sqlSubMainCommand = sqlSubMainCommand + createsql10 + Environment.NewLine;
            // The script ends with a line break, so text the caller adds after it starts on a new
            // line.
            return sqlSubMainCommand;
        }

        /// <summary>
        /// Uses the same join as the other version wrappers: the caller's script,
        /// Environment.NewLine, then the result of Get456VersionSubTablesScript.
        /// </summary>
        public string Get456VersionTableScript(string script)
        {
            // Any text that Get456VersionSubTablesScript returns is placed after the caller's
            // script without change.
            string tableScripts = Get456VersionSubTablesScript();
            script = script + Environment.NewLine + tableScripts;
            return script;
        }
    }
}
