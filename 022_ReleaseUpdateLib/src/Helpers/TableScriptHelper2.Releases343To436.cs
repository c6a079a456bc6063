/*
 * Produces the T-SQL text for release steps 343 through 436, with one pair of methods per version.
 * Each GetNNNVersionSubTablesScript builds the statements for its step. The matching
 * GetNNNVersionTableScript appends those statements, after a line break, to whatever script text
 * the caller passes in and returns the longer text, so a caller can thread one string through
 * several versions in turn. Table creations and some column changes are handed, with the target
 * name and the raw statement, to TableConstraintValidation, ColumnDropValidation or
 * ColumnConstraintValidation; the other steps carry their own IF EXISTS checks inside the SQL. No
 * fields are read or written, and nothing here runs the SQL.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Appends the version 436 statements to the script built so far. For an input of "A" and a
        /// sub-script "B", the result is "A", then Environment.NewLine, then "B". A null input
        /// yields just the line break and "B", because C# string concatenation treats null as
        /// empty.
        /// </summary>
        public string Get436VersionTableScript(string script)
        {
            // The sub-script is built fresh on every call, so calling the wrapper twice on the
            // same text appends the same statements twice.
            string subTablesScript = Get436VersionSubTablesScript();
            // The line break keeps batches apart: many sub-scripts begin with no leading space
            // ("IF not", "CREATE TABLE"), so a previous text ending in "End" would otherwise fuse
            // into "EndIF". Environment.NewLine is CRLF on Windows and LF elsewhere.
            script += Environment.NewLine + subTablesScript;
            // The caller's string is not changed in place; only the returned value holds the
            // appended text.
            return script;
        }
        /// <summary>
        /// Builds the creation of dbo.MstTypeGroups: an identity EntityId plus integer and text
        /// columns, each NOT NULL with an inline default of 0 or an empty string, so inserts may
        /// leave any of them out.
        /// </summary>
        public string Get436VersionSubTablesScript()
        { 
            // result starts empty and gains one validated statement plus a line break; the same
            // accumulate pattern lets multi-table versions such as 381 and 350 append several
            // tables in order.
            string result = "";
            // The statement has no ON clause, so SQL Server places the table on the database's
            // default filegroup.
            string script =  " CREATE TABLE [dbo].[MstTypeGroups](" + Environment.NewLine +
                             " [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                             " [RNo] [int] Default(0)  NOT NULL," + Environment.NewLine +
                             " [MstTypeGroupId] [int] Default(0)  NOT NULL," + Environment.NewLine +
                             " [MstTypeGroupName] nvarchar(250) Default('')  NOT NULL," + Environment.NewLine +
                             " [TypeId] [int] Default(0)  NOT NULL)";
            // Only the text returned by TableConstraintValidation, given the bracketed table name
            // and the raw CREATE, goes into the result; the raw script is not appended on its own.
            result += TableConstraintValidation("[dbo].[MstTypeGroups]", script) + Environment.NewLine;
            // The value ends with a line break, so the wrapper's output finishes with an empty
            // line after this step.
            return result;
        }
        /// <summary>
        /// Appends the version 433 step, the creation of dbo.UserReports, to the accumulated
        /// script.
        /// </summary>
        public string Get433VersionTableScript(string script)
        {
            string subTablesScript = Get433VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Builds dbo.UserReports. Its three xml columns (Query, ReportOptions, ReportColumns) are
        /// NOT NULL with no default, so every insert must supply all three. The integer and name
        /// columns default to 0 or an empty string.
        /// </summary>
        public string Get433VersionSubTablesScript()
        {
            string result = "";
            // The doubled-parenthesis defaults ((0)) and (('')) are equivalent to Default(0) and
            // Default('').
            string script =  " CREATE TABLE [dbo].[UserReports]( " + Environment.NewLine +
                             " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             " [MenuItemId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             " [MenuItemName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                             " [SubModule] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             " [Query] [xml] NOT NULL, " + Environment.NewLine +
                             " [ReportOptions] [xml] NOT NULL, " + Environment.NewLine +
                             " [ReportColumns] [xml] NOT NULL, " + Environment.NewLine +
                             " [Position] [int]DEFAULT ((0)) NOT NULL)";
            // The name is passed in bracketed, schema-qualified form, matching the CREATE text.
            result += TableConstraintValidation("[dbo].[UserReports]", script) + Environment.NewLine;
            return result;
        }        
        /// <summary>
        /// Appends the version 430 step, a column drop, to the accumulated script.
        /// </summary>
        public string Get430VersionTableScript(string script)
        {
            string subTablesScript = Get430VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Removes the SyncData column from dbo.VoucherSynchronizationData. Unlike the table steps,
        /// it passes both the table name and the column name to ColumnDropValidation.
        /// </summary>
        public string Get430VersionSubTablesScript()
        {
            string result = "";
            // script is initialised here and then overwritten; only the ALTER text assigned next
            // is used.
            string script = "";
            // The ALTER ... DROP COLUMN spans two lines; T-SQL treats the line break as ordinary
            // whitespace.
            script = "Alter table dbo.VoucherSynchronizationData" + Environment.NewLine +
                     "drop Column SyncData";
            // Here the table name is unbracketed, "dbo.VoucherSynchronizationData", and is passed
            // beside the bare column name "SyncData".
            result += ColumnDropValidation("dbo.VoucherSynchronizationData","SyncData",script) + Environment.NewLine;
            return result;
        }
        /// <summary>
        /// Appends the version 423 column additions for dbo.Othercosts to the accumulated script.
        /// </summary>
        public string Get423VersionTableScript(string script)
        {
            string subTablesScript = Get423VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Adds eleven decimal(18,6) columns to dbo.Othercosts in a single ALTER TABLE ... ADD,
        /// each with Default(0). Because they lack NOT NULL they are nullable. SQL Server gives
        /// existing rows NULL in such columns unless WITH VALUES is used, while new inserts that
        /// omit them get 0.
        /// </summary>
        public string Get423VersionSubTablesScript()
        {
            string result = "";
            string script = "";
            // Columns are separated by commas and the last one, CST, has none. To add a column,
            // place it before CST or move the comma, or the ALTER will not parse.
            script = " alter table dbo.Othercosts add" + Environment.NewLine +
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
            // Only the first column, ServiceTaxRate, is named to ColumnConstraintValidation,
            // together with the whole multi-column ALTER.
            result += ColumnConstraintValidation("dbo.Othercosts", "ServiceTaxRate", script) + Environment.NewLine;
            return result;
        }
        /// <summary>
        /// Appends the version 406 creation of dbo.OtherReleaseInfo to the accumulated script.
        /// </summary>
        public string Get406VersionTableScript(string script)
        {
            string subTablesScript = Get406VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Builds dbo.OtherReleaseInfo on the PRIMARY filegroup. None of its columns has a default,
        /// so every insert must give all eight non-identity values.
        /// </summary>
        public string Get406VersionSubTablesScript()
        {
            string result = "";
            // DB_RelNo and DB_Minor_RelNo are text while App_RelNo is int, and Rel_UpdatedTime is
            // kept as text beside the datetime columns.
            string script = "CREATE TABLE [dbo].[OtherReleaseInfo](" + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[OtherReleaseInfo]", script) + Environment.NewLine;
            return result;
        }
        /// <summary>
        /// Appends the version 400 column additions for dbo.UserRights to the accumulated script.
        /// </summary>
        public string Get400VersionTableScript(string script)
        {
            string subTablesScript = Get400VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Returns the SQL directly rather than through a validation helper; the existence check
        /// lives inside the script.
        /// </summary>
        public string Get400VersionSubTablesScript()
        {
            // The guard looks for any object named UserRights in sys.all_objects and checks only
            // for a CanEditAuth column. If that column exists, CanDeleteAuth is not added either;
            // if it is missing, both columns are added in one ALTER. LIKE without wildcards
            // matches the whole name, as = would.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UserRights') and name like 'CanEditAuth')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Alter Table dbo.UserRights"  + Environment.NewLine +
                    " Add CanEditAuth int not Null default(0)," + Environment.NewLine +
                    " CanDeleteAuth int not Null default(0) " + Environment.NewLine +
                    "End";
        }
        /// <summary>
        /// Appends the version 395 column addition for dbo.LoyalityPointDef to the accumulated
        /// script.
        /// </summary>
        public string Get395VersionTableScript(string script)
        {
            string subTablesScript = Get395VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Adds MaxRedimPoints to dbo.LoyalityPointDef when it is missing. Because the column is
        /// NOT NULL with Default(0), SQL Server fills existing rows with 0 as it adds the column.
        /// </summary>
        public string Get395VersionSubTablesScript()
        {
            // A single column is added, so the guard and the ALTER name the same column, and a
            // second run skips the block entirely.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'LoyalityPointDef') and name like 'MaxRedimPoints')" + Environment.NewLine +
                   "Begin" + Environment.NewLine +
                   "Alter Table dbo.LoyalityPointDef" + Environment.NewLine +
                   "Add MaxRedimPoints decimal(18,6) Not null Default(0)" + Environment.NewLine +                
                   "End";
        }
        /// <summary>
        /// Appends the version 384 column additions for the two barcode tables to the accumulated
        /// script.
        /// </summary>
        public string Get384VersionTableScript(string script)
        {
            string subTablesScript = Get384VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Two independent guarded blocks run in turn, first for AccountingBarcodes and then for
        /// UniqueAccountingBarcodes, each adding SchemeQty and SchemeDiscRate. Each block checks
        /// only SchemeQty on its own table, so one table can be altered while the other is already
        /// up to date.
        /// </summary>
        public string Get384VersionSubTablesScript()
        {
            // SchemeQty is decimal(12,6), which leaves six digits before the point (up to
            // 999999.999999). SchemeDiscRate is decimal(18,6), which leaves twelve.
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
        /// Appends the version 381 step, six table creations, to the accumulated script.
        /// </summary>
        public string Get381VersionTableScript(string script)
        {
            string subTablesScript = Get381VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Creates Cart, MstSubCategoryProperties, MstTypeProperties, MstECommCustomer,
        /// CustomerAddress and WishList. Each table is validated separately and appended to result
        /// in that order, with one line break after each.
        /// </summary>
        public string Get381VersionSubTablesScript()
        {
            string result = "";
            // Defaults are added by separate ALTER TABLE ... ADD DEFAULT statements placed after
            // the CREATE in the same text, so they depend on the CREATE having run first; SQL
            // Server gives these defaults system-generated names. Cart's MstId gets no default, so
            // inserts must supply it.
            string script = "CREATE TABLE [dbo].[Cart](" + Environment.NewLine +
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
            // Cart's text is validated before the next table is built; the order of blocks in
            // result mirrors the order of these calls.
            result += TableConstraintValidation("[dbo].[Cart]", script) + Environment.NewLine;

            // MstSubCategoryProperties uses the same CREATE-then-ALTER DEFAULT layout, and here
            // all four non-identity columns default to 0. The mix of tabs and spaces inside the
            // strings is only whitespace to SQL.
            string script2 = "CREATE TABLE [dbo].[MstSubCategoryProperties]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[MstSubCategoryProperties]", script2) + Environment.NewLine;

            // MstTypeProperties mirrors MstSubCategoryProperties, with SubCategoryId in place of
            // CategoryId; the lone " " line adds only whitespace.
            string script3 = "CREATE TABLE [dbo].[MstTypeProperties]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[MstTypeProperties]", script3) + Environment.NewLine;

            // In MstECommCustomer, MstId has no default, while the five text columns default to an
            // empty string.
            string script4 = "CREATE TABLE [dbo].[MstECommCustomer]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[MstECommCustomer]", script4) + Environment.NewLine;

            // CustomerAddress is the one table in this version whose EntityId is bigint rather
            // than int. Its eight text columns default to an empty string and DefaultAddress to 0,
            // while MstId has no default.
            string script5 = "CREATE TABLE [dbo].[CustomerAddress]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[CustomerAddress]", script5) + Environment.NewLine;

            // WishList gives every non-identity column, MstId included, a default of 0.
            string script6 = "CREATE TABLE [dbo].[WishList]( " + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[WishList]", script6) + Environment.NewLine;
            // result ends with the line break that follows the WishList block.
            return result;
        }
        /// <summary>
        /// Appends the version 373 data updates to the accumulated script.
        /// </summary>
        public string Get373VersionTableScript(string script)
        {
            string subTablesScript = Get373VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Changes data rather than schema: it moves two specific UserRights rows from
        /// MenuItemTypeId 1 to 3, with no existence check.
        /// </summary>
        public string Get373VersionSubTablesScript()
        {
            // Because each UPDATE also filters on MenuItemTypeId=1, a second run finds no matching
            // rows and changes nothing. The two UPDATEs are separate statements on consecutive
            // lines.
            return "update dbo.UserRights set MenuItemTypeId=3 where MenuItemId=1190 and MenuItemTypeId=1 " + Environment.NewLine +
                   "  update dbo.UserRights set MenuItemTypeId=3 where MenuItemId=1194 and MenuItemTypeId=1 ";
        }
        /// <summary>
        /// Appends the version 357 column addition for dbo.SecurityAuthorization to the accumulated
        /// script.
        /// </summary>
        public string Get357VersionTableScript(string script)
        {
            string subTablesScript = Get357VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Adds MobileUsers to dbo.SecurityAuthorization only when the column is missing, using the
        /// same sys.all_columns check as versions 395 and 400.
        /// </summary>
        public string Get357VersionSubTablesScript()
        {
            // The table and column names in the LIKE patterns must stay in step with the ALTER
            // below; otherwise the guard tests one column while another is added.
            return "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'SecurityAuthorization') and name like 'MobileUsers')" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "Alter Table dbo.SecurityAuthorization" + Environment.NewLine +
                    "Add MobileUsers int NOT NULL Default(0)" + Environment.NewLine +
                    "End";
        }
        /// <summary>
        /// Appends the version 354 rebuild of dbo.UserDefinedMenu to the accumulated script.
        /// </summary>
        public string Get354VersionTableScript(string script)
        {
            string subTablesScript = Get354VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Rebuilds dbo.UserDefinedMenu without an identity column while keeping its rows. The
        /// guard fires only while the table still has an identity column; after the rebuild it has
        /// none, so later runs skip the whole block.
        /// </summary>
        public string Get354VersionSubTablesScript()
        {
            // Order matters: rows are copied into #tempUserDefinedMenu, the table is dropped and
            // recreated with UserMenuItemId as primary key, the rows are copied back, and the temp
            // table is dropped. insert ... select * maps columns by position, so the old table
            // must hold these nine columns in this order. A duplicate UserMenuItemId in the old
            // data would break the new primary key.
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
        /// Appends the version 353 creation of dbo.PassportDetails to the accumulated script.
        /// </summary>
        public string Get353VersionTableScript(string script)
        {
            string subTablesScript = Get353VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Creates dbo.PassportDetails. None of its columns has a default, so each insert must
        /// supply all thirteen non-identity values, six of them date columns.
        /// </summary>
        public string Get353VersionSubTablesScript()
        {
            string result = "";
            string script = "CREATE TABLE [dbo].[PassportDetails](" + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[PassportDetails]", script) + Environment.NewLine;
            return result;
        }
        /// <summary>
        /// Appends the version 350 step, four table creations, to the accumulated script.
        /// </summary>
        public string Get350VersionTableScript(string script)
        {
            string subTablesScript = Get350VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Creates UniqueGiftVoucherBarcodes, GiftVoucherBarcodes, GiftVoucherNo and
        /// ClientRegistrationInfo. Each table is validated and appended in that order.
        /// </summary>
        public string Get350VersionSubTablesScript()
        {
            string result = "";
            // GiftVoucherNo here is nvarchar(max), which is why TEXTIMAGE_ON [PRIMARY] appears: it
            // places large-value data on the PRIMARY filegroup. The two datetime columns default
            // to a fixed constant date rather than the current time.
            string script = "CREATE TABLE [dbo].[UniqueGiftVoucherBarcodes](" + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[UniqueGiftVoucherBarcodes]", script) + Environment.NewLine;
            // GiftVoucherBarcodes repeats the unique table's columns, adds MenuItemId, TransId and
            // RNo, and splits Qty into InputQty and OutputQty. Every non-identity column gets a
            // default.
            string script2 = "CREATE TABLE [dbo].[GiftVoucherBarcodes](" + Environment.NewLine +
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
            result += TableConstraintValidation("[dbo].[GiftVoucherBarcodes]", script2) + Environment.NewLine;
            // In GiftVoucherNo the clustered primary key is the voucher number itself, not
            // EntityId. With IGNORE_DUP_KEY = OFF, inserting an existing number fails rather than
            // being skipped, and because of the empty-string default at most one row can have a
            // blank number.
            string script3 = "CREATE TABLE [dbo].[GiftVoucherNo](" + Environment.NewLine +
                             "\t[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                             "\t[GiftVoucherNo] [nvarchar](250) NOT NULL," + Environment.NewLine +
                             "PRIMARY KEY CLUSTERED " + Environment.NewLine +
                             "(" + Environment.NewLine +
                             "\t[GiftVoucherNo] ASC" + Environment.NewLine +
                             ")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" + Environment.NewLine +
                             ") ON [PRIMARY]" + Environment.NewLine +
                             "ALTER TABLE [dbo].[GiftVoucherNo] ADD  DEFAULT ('') FOR [GiftVoucherNo] ";
            result += TableConstraintValidation("[dbo].[GiftVoucherNo]", script3) + Environment.NewLine;
            // ClientRegistrationInfo declares its defaults inline instead of through separate
            // ALTER statements, so its whole step is a single CREATE.
            string script4 = "CREATE TABLE [dbo].[ClientRegistrationInfo]( " + Environment.NewLine +
                                    "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    "\t[SystemName] [nvarchar](250) NOT NULL Default(''), " + Environment.NewLine +
                                    "\t[MachineId] [nvarchar](250) NOT NULL  Default(''), " + Environment.NewLine +
                                    "\t[ClientTypeId] [int] NOT NULL  Default(0), " + Environment.NewLine +
                                    "\t[Active] [int] NOT NULL  Default(0), " + Environment.NewLine +
                                    "\t[Remarks] [nvarchar](250) NOT NULL  Default('') " + Environment.NewLine +
                                    ") ON [PRIMARY]";
            result += TableConstraintValidation("[dbo].[ClientRegistrationInfo]", script4) + Environment.NewLine;
            return result;
        }
        /// <summary>
        /// Appends the version 343 index creations to the accumulated script.
        /// </summary>
        public string Get343VersionTableScript(string script)
        {
            string subTablesScript = Get343VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
        /// <summary>
        /// Adds two nonclustered indexes, each created only when no index of that name already
        /// exists on its table.
        /// </summary>
        public string Get343VersionSubTablesScript()
        {
            // NCI_Header_Date_TransId_BranchId keys dbo.Header on Date and carries MenuItemId,
            // TransId and BranchId as included columns, so a query that filters by Date and reads
            // only those columns can be answered from the index alone.
            // NCI_Products_MenuItemId_TransId_RNo does the same for dbo.Products, keyed on
            // MenuItemId with TransId and RNo included. The two checks are independent of each
            // other.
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
        /// Appends the result of Get348VersionSubTablesScript after a line break, in the same way
        /// as every other wrapper.
        /// </summary>
        public string Get348VersionTableScript(string script)
        {
            string subTablesScript = Get348VersionSubTablesScript();
            script += Environment.NewLine + subTablesScript;
            return script;
        }
    }
}
