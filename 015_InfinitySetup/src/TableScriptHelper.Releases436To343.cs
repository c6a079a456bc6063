/*
 * Builds SQL Server upgrade text for a run of releases as plain strings; nothing here opens a
 * connection or executes SQL. Releases come in pairs of methods: a Get…VersionTableScript wrapper
 * takes the text gathered so far and appends a newline plus the output of its matching
 * Get…VersionSubTablesScript. The sub-script methods build their SQL in three ways. Some pass
 * CREATE or ALTER text, with a table or column name, to the class's validation helpers. Some
 * return T-SQL that carries its own IF guard against the system catalog views, and one returns
 * bare UPDATE statements. None of these methods reads or writes a field, so the only order that
 * matters is the order in which text is concatenated.
 */
using System;
using System.Linq;


namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Example: given "A", the result is "A" followed by a newline and then the 436 sub-script,
        /// so earlier text always comes first. A null argument concatenates as an empty string in
        /// C#, so the result then starts with the newline.
        /// </summary>
        public string Get436VersionTableScript(string script)
        {
            string SubScript = Get436VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Builds one CREATE TABLE statement and returns whatever TableConstraintValidation
        /// produces for it, followed by a newline so that any later append starts on a fresh line.
        /// </summary>
        public string Get436VersionSubTablesScript()
        {
            string script = string.Empty;

            // Every column except EntityId is NOT NULL with an inline default of 0 or an empty
            // string, so an INSERT that names only some columns still succeeds. EntityId is
            // generated by the server, starting at 1 and increasing by 1.
            string TableSchema = " CREATE TABLE [dbo].[MstTypeGroups](" + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                                " [RNo] [int] Default(0)  NOT NULL," + Environment.NewLine +
                                " [MstTypeGroupId] [int] Default(0)  NOT NULL," + Environment.NewLine +
                                " [MstTypeGroupName] nvarchar(250) Default('')  NOT NULL," + Environment.NewLine +
                                " [TypeId] [int] Default(0)  NOT NULL)";

            // The bracketed name passed here matches the form used inside the CREATE statement.
            script = script + TableConstraintValidation("[dbo].[MstTypeGroups]", TableSchema) + Environment.NewLine;

            return script;
        }

        /// <summary>
        /// Same append shape as the other wrappers: the 433 text lands after whatever the caller
        /// passed in.
        /// </summary>
        public string Get433VersionTableScript(string script)
        {
            string SubScript = Get433VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Produces a single guarded CREATE TABLE for UserReports through
        /// TableConstraintValidation.
        /// </summary>
        public string Get433VersionSubTablesScript()
        {

            string script = string.Empty;

            // The three xml columns are NOT NULL with no default, so every insert must supply
            // Query, ReportOptions and ReportColumns; the other columns fall back to 0 or an empty
            // string. DEFAULT ((0)) sets the same value as Default(0); the doubled parentheses are
            // only extra grouping, and the missing space before DEFAULT still parses because the
            // closing parenthesis ends the type.
            string TableSchema = " CREATE TABLE [dbo].[UserReports]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                " [MenuItemName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                                " [SubModule] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                " [Query] [xml] NOT NULL, " + Environment.NewLine +
                                " [ReportOptions] [xml] NOT NULL, " + Environment.NewLine +
                                " [ReportColumns] [xml] NOT NULL, " + Environment.NewLine +
                                " [Position] [int]DEFAULT ((0)) NOT NULL)";

            script = script + TableConstraintValidation("[dbo].[UserReports]", TableSchema) + Environment.NewLine;

            return script;
        }

        /// <summary>
        /// Appends the 430 column drop after the given script, separated by a newline.
        /// </summary>
        public string Get430VersionTableScript(string script)
        {
            string SubScript = Get430VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Returns ColumnDropValidation's text for the SyncData column directly, with a newline
        /// appended, rather than building up a local script.
        /// </summary>
        public string Get430VersionSubTablesScript()
        {
            string script = string.Empty;
            // The table name goes to ColumnDropValidation in the same unbracketed form used in the
            // statement. Once executed, DROP COLUMN removes SyncData together with every value
            // stored in it.
            string Constraint = "Alter table dbo.VoucherSynchronizationData" + Environment.NewLine +
                                "drop Column SyncData";

            return ColumnDropValidation("dbo.VoucherSynchronizationData", "SyncData", Constraint) + Environment.NewLine;
        }


        /// <summary>
        /// Appends the 423 column additions for Othercosts after the given script.
        /// </summary>
        public string Get423VersionTableScript(string script)
        {
            string SubScript = Get423VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Builds one ALTER TABLE that adds eleven decimal columns at once, and passes it to
        /// ColumnConstraintValidation.
        /// </summary>
        public string Get423VersionSubTablesScript()
        {
            string script = string.Empty;
            // These columns are nullable and have a default but no WITH VALUES clause, so SQL
            // Server leaves rows that already exist as NULL in each new column; only rows inserted
            // later get 0. decimal(18,6) keeps 6 digits after the point and up to 12 before it.
            string Constraint = " alter table dbo.Othercosts add" + Environment.NewLine +
                                " ServiceTaxRate decimal(18,6) Default(0)," + Environment.NewLine +
                                " ServiceTax decimal(18,6) Default(0)," + Environment.NewLine +
                                " EdCessRate decimal(18,6) Default(0)," + Environment.NewLine +
                                " EdCess decimal(18,6) Default(0)," + Environment.NewLine +
                                " SHEdCessRate decimal(18,6) Default(0)," + Environment.NewLine +
                                " SHEdCess decimal(18,6) Default(0)," + Environment.NewLine +
                                " VATRate decimal(18,6) Default(0)," + Environment.NewLine +
                                " VAT decimal(18,6) Default(0)," + Environment.NewLine +
                                " TotalCharges decimal(18,6) Default(0)," + Environment.NewLine +
                                " CSTRate decimal(18,6) Default(0)," + Environment.NewLine +
                                " CST decimal(18,6) Default(0)  " + Environment.NewLine;

            // ServiceTaxRate, the first of the eleven columns, is the only column name handed to
            // ColumnConstraintValidation alongside the table name and the full ALTER text.
            return ColumnConstraintValidation("dbo.Othercosts", "ServiceTaxRate", Constraint) + Environment.NewLine;

        }


        /// <summary>
        /// Appends the 406 table creation after the given script.
        /// </summary>
        public string Get406VersionTableScript(string script)
        {
            string SubScript = Get406VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }

        /// <summary>
        /// Creates OtherReleaseInfo through TableConstraintValidation and returns the result with a
        /// trailing newline.
        /// </summary>
        public string Get406VersionSubTablesScript()
        {
            string script = string.Empty;

            // No column has a default and all are NOT NULL, so an insert must provide every column
            // except the identity EntityId. Rel_UpdatedTime is kept as text, separate from the
            // datetime columns.
            string TableSchema = "CREATE TABLE [dbo].[OtherReleaseInfo](" + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [DB_RelNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [DB_Minor_RelNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [App_RelNo] [int] NOT NULL, " + Environment.NewLine +
                                " [ProjectId] [int] NOT NULL,  " + Environment.NewLine +
                                " [App_VersionNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Rel_Date] [datetime] NOT NULL," + Environment.NewLine +
                                " [Rel_UpdatedDate] [datetime] NOT NULL," + Environment.NewLine +
                                " [Rel_UpdatedTime] [nvarchar](250) NOT NULL" + Environment.NewLine +
                                ") ON [PRIMARY]";

            script = script + TableConstraintValidation("[dbo].[OtherReleaseInfo]", TableSchema) + Environment.NewLine;

            return script;
        }

        /// <summary>
        /// Appends the 400 UserRights columns after the given script.
        /// </summary>
        public string Get400VersionTableScript(string script)
        {
            string SubScript = Get400VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Returns self-guarded T-SQL rather than calling a validation helper, so the existence
        /// check runs on the server at execution time.
        /// </summary>
        public string Get400VersionSubTablesScript()
        {
            // The guard tests only CanEditAuth, but both columns are added in one ALTER, so on a
            // normal run they appear together. LIKE without wildcards compares as plain equality
            // under the column's collation, and the object lookup matches by name alone, not
            // schema. Because the new columns are NOT NULL with a default, SQL Server fills
            // existing rows with it: a table of 10 rows ends with 0 in both columns on all 10.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UserRights') and name like 'CanEditAuth')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Alter Table dbo.UserRights" + Environment.NewLine +
                    " Add CanEditAuth int not Null default(0)," + Environment.NewLine +
                    " CanDeleteAuth int not Null default(0) " + Environment.NewLine +
                    "End";
        }

        /// <summary>
        /// Appends the 395 LoyalityPointDef column after the given script.
        /// </summary>
        public string Get395VersionTableScript(string script)
        {
            string SubScript = Get395VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Adds MaxRedimPoints only if the catalog shows no such column on an object named
        /// LoyalityPointDef, so running the text twice adds it once.
        /// </summary>
        public string Get395VersionSubTablesScript()
        {
            // NOT NULL with Default(0) makes existing rows take 0; decimal(18,6) holds up to 12
            // integer digits and 6 fractional digits.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'LoyalityPointDef') and name like 'MaxRedimPoints')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Alter Table dbo.LoyalityPointDef" + Environment.NewLine +
                    "Add MaxRedimPoints decimal(18,6) Not null Default(0)" + Environment.NewLine +
                    "End";
        }

        /// <summary>
        /// Appends the 384 scheme columns after the given script.
        /// </summary>
        public string Get384VersionTableScript(string script)
        {
            string SubScript = Get384VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Two independent IF blocks, one per table; the second runs whether or not the first found
        /// its column.
        /// </summary>
        public string Get384VersionSubTablesScript()
        {
            // Each guard checks only SchemeQty, and SchemeDiscRate is added in the same ALTER.
            // SchemeQty is decimal(12,6), so its largest value is 999999.999999; SchemeDiscRate is
            // decimal(18,6), which allows 12 integer digits. Existing rows receive 0 for both
            // columns because they are NOT NULL with a default.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AccountingBarcodes') and name like 'SchemeQty')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Alter Table dbo.AccountingBarcodes" + Environment.NewLine +
                    "Add SchemeQty decimal(12,6) NOT NULL Default(0)," + Environment.NewLine +
                    "SchemeDiscRate decimal(18,6) NOT NULL Default(0)" + Environment.NewLine +
                    "End" + Environment.NewLine +
                    "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UniqueAccountingBarcodes') and name like 'SchemeQty')" + Environment.NewLine +
                     "Begin" + Environment.NewLine +
                     "Alter Table dbo.UniqueAccountingBarcodes" + Environment.NewLine +
                    "Add SchemeQty decimal(12,6) NOT NULL Default(0)," + Environment.NewLine +
                    "SchemeDiscRate decimal(18,6) NOT NULL Default(0)" + Environment.NewLine +
                    "End";
        }

        /// <summary>
        /// Appends the six 381 tables after the given script.
        /// </summary>
        public string Get381VersionTableScript(string script)
        {
            string SubScript = Get381VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Passes six CREATE texts to TableConstraintValidation in turn and accumulates the results
        /// in this order: Cart, MstSubCategoryProperties, MstTypeProperties, MstECommCustomer,
        /// CustomerAddress, WishList.
        /// </summary>
        public string Get381VersionSubTablesScript()
        {
            string script = string.Empty;
            // Each string is a whole batch: the CREATE followed by ALTER … ADD DEFAULT statements
            // on separate lines. The helper therefore receives the default constraints along with
            // the table. The defaults are unnamed, so SQL Server generates their constraint names.
            // In Cart, MstId gets no default, so inserts must supply it.
            string TableSchema = "CREATE TABLE [dbo].[Cart](" + Environment.NewLine +
                            "   [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                            "   [MstId] [bigint] NOT NULL," + Environment.NewLine +
                            "   [ProductId] [bigint] NOT NULL," + Environment.NewLine +
                            "   [Qty] [decimal](18, 6) NOT NULL," + Environment.NewLine +
                            "   [UnitId] [bigint] NOT NULL," + Environment.NewLine +
                            "   [SupplierId] [bigint] NOT NULL" + Environment.NewLine +
                            ") ON [PRIMARY]" + Environment.NewLine +
                            "ALTER TABLE [dbo].[Cart] ADD  DEFAULT ((0)) FOR [ProductId]" + Environment.NewLine +
                            "ALTER TABLE [dbo].[Cart] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine +
                            "ALTER TABLE [dbo].[Cart] ADD  DEFAULT ((0)) FOR [UnitId]" + Environment.NewLine +
                            "ALTER TABLE [dbo].[Cart] ADD  DEFAULT ((0)) FOR [SupplierId]";

            script = script + TableConstraintValidation("[dbo].[Cart]", TableSchema) + Environment.NewLine;

            // All four non-identity columns get a default of 0 through separate ALTER statements
            // after the CREATE.
            string ASQLString = "CREATE TABLE [dbo].[MstSubCategoryProperties]( " + Environment.NewLine +
                   "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                   "   [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                   "   [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                   "   [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                   "\t[CategoryId] [bigint] NOT NULL " + Environment.NewLine +
                   ") ON [PRIMARY] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstSubCategoryProperties] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstSubCategoryProperties] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstSubCategoryProperties] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstSubCategoryProperties] ADD  DEFAULT ((0)) FOR [CategoryId] ";

            script = script + TableConstraintValidation("[dbo].[MstSubCategoryProperties]", ASQLString) + Environment.NewLine;

            // Mirrors MstSubCategoryProperties with SubCategoryId in place of CategoryId.
            // System.Environment.NewLine is the same property as Environment.NewLine.
            string ASQLString1 = "CREATE TABLE [dbo].[MstTypeProperties]( " + System.Environment.NewLine +
                   "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                   "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                   "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                   "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                   "\t[SubCategoryId] [bigint] NOT NULL " + Environment.NewLine +
                   ") ON [PRIMARY] " + Environment.NewLine +
                   " " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstTypeProperties] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstTypeProperties] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstTypeProperties] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                   "ALTER TABLE [dbo].[MstTypeProperties] ADD  DEFAULT ((0)) FOR [SubCategoryId] ";
            script = script + TableConstraintValidation("[dbo].[MstTypeProperties]", ASQLString1) + Environment.NewLine;



            // MstId has no default, so inserts must supply it; the five text columns default to an
            // empty string.
            string ASQLString2 = "CREATE TABLE [dbo].[MstECommCustomer]( " + Environment.NewLine +
                "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[EmailId] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[Password] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[FirstName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[LastName] [nvarchar](250) NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                " " + Environment.NewLine +
                "ALTER TABLE [dbo].[MstECommCustomer] ADD  DEFAULT ('') FOR [EmailId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[MstECommCustomer] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[MstECommCustomer] ADD  DEFAULT ('') FOR [Password] " + Environment.NewLine +
                "ALTER TABLE [dbo].[MstECommCustomer] ADD  DEFAULT ('') FOR [FirstName] " + Environment.NewLine +
                "ALTER TABLE [dbo].[MstECommCustomer] ADD  DEFAULT ('') FOR [LastName] ";
            script = script + TableConstraintValidation("[dbo].[MstECommCustomer]", ASQLString2) + Environment.NewLine;


            // Here EntityId is bigint rather than int. Every column except EntityId and MstId gets
            // a default, with DefaultAddress defaulting to 0.
            string ASQLString3 = "CREATE TABLE [dbo].[CustomerAddress]( " + Environment.NewLine +
                "\t[EntityId] [bigint] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[Name] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[Address1] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "   [Address2] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[Address3] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[City] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[State] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[Pincode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "\t[DefaultAddress] [int] NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [Address3] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [State] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [Pincode] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[CustomerAddress] ADD  DEFAULT ((0)) FOR [DefaultAddress] ";
            script = script + TableConstraintValidation("[dbo].[CustomerAddress]", ASQLString3) + Environment.NewLine;


            // Unlike Cart, WishList gives MstId a default as well, so every non-identity column
            // falls back to 0.
            string ASQLString4 = "CREATE TABLE [dbo].[WishList]( " + Environment.NewLine +
                "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[UnitId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[SupplierId] [bigint] NOT NULL, " + Environment.NewLine +
                "\t[IsPublic] [int] NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[WishList] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[WishList] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[WishList] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[WishList] ADD  DEFAULT ((0)) FOR [SupplierId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[WishList] ADD  DEFAULT ((0)) FOR [IsPublic] ";
            script = script + TableConstraintValidation("[dbo].[WishList]", ASQLString4) + Environment.NewLine;

            return script;
        }


        /// <summary>
        /// Appends the 373 UserRights updates after the given script.
        /// </summary>
        public string Get373VersionTableScript(string script)
        {
            string SubScript = Get373VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Returns two bare UPDATE statements with no catalog guard.
        /// </summary>
        public string Get373VersionSubTablesScript()
        {
            // Running this again is harmless because each WHERE requires MenuItemTypeId=1 while
            // the SET writes 3. Example: a row with MenuItemId 1190 and type 1 becomes type 3, and
            // a second run matches no rows. Rows with any other MenuItemTypeId are left untouched.
            return "update dbo.UserRights set MenuItemTypeId=3 where MenuItemId=1190 and MenuItemTypeId=1 " + Environment.NewLine +
                    "  update dbo.UserRights set MenuItemTypeId=3 where MenuItemId=1194 and MenuItemTypeId=1 ";
        }

        /// <summary>
        /// Appends the 357 SecurityAuthorization column after the given script.
        /// </summary>
        public string Get357VersionTableScript(string script)
        {
            string SubScript = Get357VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Adds MobileUsers as NOT NULL with Default(0), so rows that already exist receive 0; the
        /// IF guard skips the ALTER when the column is already present.
        /// </summary>
        public string Get357VersionSubTablesScript()
        {
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'SecurityAuthorization') and name like 'MobileUsers')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                     "Alter Table dbo.SecurityAuthorization" + Environment.NewLine +
                     "Add MobileUsers int NOT NULL Default(0)" + Environment.NewLine +
                    "End";

        }

        /// <summary>
        /// Appends the 354 UserDefinedMenu rebuild after the given script.
        /// </summary>
        public string Get354VersionTableScript(string script)
        {
            string SubScript = Get354VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Rebuilds UserDefinedMenu without an IDENTITY column, keeping its rows. The copy into
        /// #tempUserDefinedMenu must come before the DROP, or the data is lost.
        /// </summary>
        public string Get354VersionSubTablesScript()
        {
            // The guard fires only while some column of a table named exactly UserDefinedMenu is
            // an identity. Once the rebuild runs, the new table has no identity, so the block is
            // skipped on later runs. INSERT … SELECT * has no column list, so the old table's
            // column count and order must match the nine new columns. This form works only because
            // the new table has no identity column; an identity target would reject explicit
            // values. Old ids are kept as they are, and any duplicate UserMenuItemId would violate
            // the new primary key.
            return "IF Exists(Select * from sys.identity_columns where object_id In(Select object_id from sys.tables where name='UserDefinedMenu'))" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Select * into #tempUserDefinedMenu from dbo.UserDefinedMenu" + Environment.NewLine +
                    "Drop Table dbo.UserDefinedMenu" + Environment.NewLine +
                    "CREATE TABLE [dbo].[UserDefinedMenu](" + Environment.NewLine +
                    "[UserMenuItemId] [int] Primary Key NOT NUll Default(0)," + Environment.NewLine +
                    "[BaseMenuItemId] [int] NOT NULL Default(0)," + Environment.NewLine +
                    "[TransId] [int] NOT NULL Default(0)," + Environment.NewLine +
                    "[UserMenuItemName] [nvarchar](250) NOT NULL Default('')," + Environment.NewLine +
                    "[PositionId] [int] NOT NULL Default(0)," + Environment.NewLine +
                    "[UserRoleId] [bigint] NOT NULL Default(0)," + Environment.NewLine +
                    "[DefaultVoucherSeries] [nvarchar](250) NOT NULL Default('')," + Environment.NewLine +
                    "[Properties] [xml] NOT NULL Default('')," + Environment.NewLine +
                    "[MenuItemParentId] [int] NOT NULL Default(0))" + Environment.NewLine +
                    "insert into dbo.UserDefinedMenu select * from #tempUserDefinedMenu" + Environment.NewLine +
                    "drop table #tempUserDefinedMenu" + Environment.NewLine +
                    "End";
        }

        /// <summary>
        /// Appends the 353 PassportDetails table after the given script.
        /// </summary>
        public string Get353VersionTableScript(string script)
        {
            string SubScript = Get353VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Creates PassportDetails through TableConstraintValidation and returns the result with a
        /// trailing newline.
        /// </summary>
        public string Get353VersionSubTablesScript()
        {
            string script = string.Empty;

            // No defaults are declared and every column is NOT NULL, so inserts must fill all
            // columns except EntityId. The [date] columns store no time of day.
            string TableSchema = "CREATE TABLE [dbo].[PassportDetails](" + Environment.NewLine +
                                "[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                                "[MenuItemId] [int] NOT NULL," + Environment.NewLine +
                                "[TransId] [bigint] NOT NULL," + Environment.NewLine +
                                "[PassportNo] [nvarchar](250) NOT NULL," + Environment.NewLine +
                                "[PlaceOfIssue] [nvarchar](250) NOT NULL," + Environment.NewLine +
                                "[Country] [nvarchar](250) NOT NULL," + Environment.NewLine +
                                "[IssueDate] [date] NOT NULL," + Environment.NewLine +
                                "[ValidDate] [date] NOT NULL," + Environment.NewLine +
                                "[VisaNo] [nvarchar](250) NOT NULL," + Environment.NewLine +
                                "[VisaIssueDate] [date] NOT NULL," + Environment.NewLine +
                                "[VisaValidDate] [date] NOT NULL," + Environment.NewLine +
                                "[ArrDate] [date] NOT NULL," + Environment.NewLine +
                                "[ExpDepDate] [date] NOT NULL," + Environment.NewLine +
                                "[Details] [nvarchar](250) NOT NULL" + Environment.NewLine +
                                ") ON [PRIMARY]";

            script = script + TableConstraintValidation("[dbo].[PassportDetails]", TableSchema) + Environment.NewLine;

            return script;
        }

        /// <summary>
        /// Appends the four 350 tables after the given script.
        /// </summary>
        public string Get350VersionTableScript(string script)
        {
            string SubScript = Get350VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Accumulates four tables in this order: UniqueGiftVoucherBarcodes, GiftVoucherBarcodes,
        /// GiftVoucherNo, ClientRegistrationInfo.
        /// </summary>
        public string Get350VersionSubTablesScript()
        {
            string script = string.Empty;

            // GiftVoucherNo is nvarchar(max), and TEXTIMAGE_ON places that large-value storage on
            // the PRIMARY filegroup. Every non-identity column gets a default, and both datetime
            // columns default to the same fixed literal.
            string TableSchema = "CREATE TABLE [dbo].[UniqueGiftVoucherBarcodes](" + Environment.NewLine +
                                    "\t[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                                    "\t[GiftVoucherNo] [nvarchar](max) NOT NULL," + Environment.NewLine +
                                    "\t[BranchId] [bigint] NOT NULL," + Environment.NewLine +
                                    "\t[GiftVoucherId] [bigint] NOT NULL," + Environment.NewLine +
                                    "\t[Validity] [int] NOT NULL," + Environment.NewLine +
                                    "\t[ExpiryDate] [datetime] NOT NULL," + Environment.NewLine +
                                    "\t[Qty] [decimal](12, 6) NOT NULL," + Environment.NewLine +
                                    "\t[Value] [decimal](18, 6) NOT NULL," + Environment.NewLine +
                                    "\t[IssuedDate] [datetime] NOT NULL," + Environment.NewLine +
                                    "\t[Remarks] [nvarchar](250) NOT NULL" + Environment.NewLine +
                                    ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ('') FOR [GiftVoucherNo]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [BranchId]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [GiftVoucherId]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [Validity]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ('1800-01-01') FOR [ExpiryDate]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [Value]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ('1800-01-01') FOR [IssuedDate]" + Environment.NewLine +
                                    "ALTER TABLE [dbo].[UniqueGiftVoucherBarcodes] ADD  DEFAULT ('') FOR [Remarks]";

            script = script + TableConstraintValidation("[dbo].[UniqueGiftVoucherBarcodes]", TableSchema) + Environment.NewLine;

            // Has the same shape as the unique table, but adds MenuItemId, TransId and RNo and
            // splits Qty into InputQty and OutputQty, each decimal(12,6) with a default of 0.
            string ASQLString = "CREATE TABLE [dbo].[GiftVoucherBarcodes](" + Environment.NewLine +
                "\t[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                "\t[MenuItemId] [int] NOT NULL," + Environment.NewLine +
                "\t[TransId] [bigint] NOT NULL," + Environment.NewLine +
                "\t[GiftVoucherNo] [nvarchar](max) NOT NULL," + Environment.NewLine +
                "\t[RNo] [int] NOT NULL," + Environment.NewLine +
                "\t[BranchId] [bigint] NOT NULL," + Environment.NewLine +
                "\t[GiftVoucherId] [bigint] NOT NULL," + Environment.NewLine +
                "\t[Validity] [int] NOT NULL," + Environment.NewLine +
                "\t[ExpiryDate] [datetime] NOT NULL," + Environment.NewLine +
                "\t[InputQty] [decimal](12, 6) NOT NULL," + Environment.NewLine +
                "\t[OutputQty] [decimal](12, 6) NOT NULL," + Environment.NewLine +
                "\t[Value] [decimal](18, 6) NOT NULL," + Environment.NewLine +
                "\t[IssuedDate] [datetime] NOT NULL," + Environment.NewLine +
                "\t[Remarks] [nvarchar](250) NOT NULL" + Environment.NewLine +
                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [TransId]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ('') FOR [GiftVoucherNo]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [RNo]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [BranchId]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [GiftVoucherId]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [Validity]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ('1800-01-01') FOR [ExpiryDate]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [InputQty]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [OutputQty]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ((0)) FOR [Value]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ('1800-01-01') FOR [IssuedDate]" + Environment.NewLine +
                "ALTER TABLE [dbo].[GiftVoucherBarcodes] ADD  DEFAULT ('') FOR [Remarks]";

            script = script + TableConstraintValidation("[dbo].[GiftVoucherBarcodes]", ASQLString) + Environment.NewLine;

            // GiftVoucherNo is the clustered primary key with IGNORE_DUP_KEY = OFF, so inserting
            // an existing number raises an error instead of being silently dropped. nvarchar(250)
            // takes at most 500 bytes, within SQL Server's 900-byte limit for a clustered key. Its
            // default of an empty string can be used by only one row.
            string ASQLString1 = "CREATE TABLE [dbo].[GiftVoucherNo](" + Environment.NewLine +
                                "\t[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                                "\t[GiftVoucherNo] [nvarchar](250) NOT NULL," + Environment.NewLine +
                                "PRIMARY KEY CLUSTERED " + Environment.NewLine +
                                "(" + Environment.NewLine +
                                "\t[GiftVoucherNo] ASC" + Environment.NewLine +
                                ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" + Environment.NewLine +
                                ") ON [PRIMARY]" + Environment.NewLine +
                                "ALTER TABLE [dbo].[GiftVoucherNo] ADD  DEFAULT ('') FOR [GiftVoucherNo] ";
            script = script + TableConstraintValidation("[dbo].[GiftVoucherNo]", ASQLString1) + Environment.NewLine;

            // Declares its defaults inline instead of through separate ALTER statements; every
            // non-identity column has one.
            string ASQLString2 = "CREATE TABLE [dbo].[ClientRegistrationInfo]( " + Environment.NewLine +
                "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "\t[SystemName] [nvarchar](250) NOT NULL Default(''), " + Environment.NewLine +
                "\t[MachineId] [nvarchar](250) NOT NULL  Default(''), " + Environment.NewLine +
                "\t[ClientTypeId] [int] NOT NULL  Default(0), " + Environment.NewLine +
                "\t[Active] [int] NOT NULL  Default(0), " + Environment.NewLine +
                "\t[Remarks] [nvarchar](250) NOT NULL  Default('') " + Environment.NewLine +
                ") ON [PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[ClientRegistrationInfo]", ASQLString2) + Environment.NewLine;

            return script;
        }



        /// <summary>
        /// Appends the 343 index creation after the given script.
        /// </summary>
        public string Get343VersionTableScript(string script)
        {
            string SubScript = Get343VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }


        /// <summary>
        /// Both blocks are guarded by table OBJECT_ID and index name. Renaming an index therefore
        /// means changing both its guard and its CREATE, or a rerun will try to create it again.
        /// </summary>
        public string Get343VersionSubTablesScript()
        {
            // Date is the only key column of the first index, and MenuItemId is the only key
            // column of the second. The INCLUDE columns are stored only at the leaf level, so they
            // can be read without a lookup but cannot be used to seek. The second IF block runs
            // whether or not the first one created its index.
            return "IF not EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Header]') AND name = N'NCI_Header_Date_TransId_BranchId')" + Environment.NewLine +
                     "Begin" + Environment.NewLine +
                     "Create NonClustered Index NCI_Header_Date_TransId_BranchId" + Environment.NewLine +
                     "On dbo.Header(Date) Include (MenuItemId,TransId,BranchId)" + Environment.NewLine +
                     "End" + Environment.NewLine +
                     "IF not EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Products]') AND name = N'NCI_Products_MenuItemId_TransId_RNo')" + Environment.NewLine +
                     "Begin" + Environment.NewLine +
                     "Create NonClustered Index NCI_Products_MenuItemId_TransId_RNo" + Environment.NewLine +
                     "On dbo.Products(MenuItemId) Include (TransId,RNo)" + Environment.NewLine +
                     "End";

        }


        /// <summary>
        /// Same append shape as the other wrappers: the text from Get348VersionSubTablesScript
        /// follows the given script after a newline.
        /// </summary>
        public string Get348VersionTableScript(string script)
        {
            string SubScript = Get348VersionSubTablesScript();
            script = script + Environment.NewLine + SubScript;
            return script;
        }
    }
}
