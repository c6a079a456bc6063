/*
 * These methods build T-SQL text for database schema upgrades, one group per release number, and
 * only return strings; nothing here runs SQL. Each GetNNNVersionTableScript appends its matching
 * GetNNNVersionSubTablesScript to the script passed in, separated by a newline, so a caller can
 * feed the result of one call into the next to build up one upgrade script. Each sub-script does
 * one of three things. It adds columns inside an IF NOT EXISTS check against sys.all_columns, or
 * it sends CREATE TABLE text through TableConstraintValidation, or it drops a column's default
 * constraint and then changes the column type. The 318 columns are added to MstGstRates, which the
 * 316 script creates, so the 316 text has to come first in the combined script.
 */
namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Returns a single guarded block for LoyalityPointDef on its own; unlike the other
        /// releases, no matching appending method sits beside it here.
        /// </summary>
        public string Get348VersionSubTablesScript()
        {
            // Only MenuItemId is checked, yet MenuItemId and TransId are added in the same ALTER.
            // So a table that already has MenuItemId gets neither column, and one without it gets
            // both. NOT NULL with a default lets the ADD succeed on a table that already has rows,
            // because SQL Server fills existing rows with the default. The names in the LIKE
            // patterns have no % or _, so LIKE here matches the exact name.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'LoyalityPointDef') and name like 'MenuItemId')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                             "Alter Table dbo.LoyalityPointDef" + System.Environment.NewLine +
                             "Add MenuItemId int NOT NULL default(0)," + System.Environment.NewLine +
                             "TransId bigint NOT NULL default(0)" + System.Environment.NewLine +
                             "End";
            return script;
        }
        /// <summary>
        /// Appends the 336 block to the accumulated script and returns the combined text; the
        /// argument is not changed in place. For example, an input of "X" gives "X", a newline,
        /// then the 336 IF...End block. A null input is treated as empty by C# string
        /// concatenation, so the result then starts with the newline.
        /// </summary>
        public string Get336VersionTableScript(string script)
        {
            string Get336VersionSubTablesScript = this.Get336VersionSubTablesScript();
            // The newline is needed because the previous script usually ends with "End" and this
            // one starts with "IF". Without a separator they would merge into "EndIF" and the
            // combined batch would fail to parse.
            script = script + System.Environment.NewLine + Get336VersionSubTablesScript;
            return script;
        }
        /// <summary>
        /// Adds four tax-related decimal columns to AutoProducts in one ALTER. Like the 348 block,
        /// the check only looks at ServiceTaxRate, so the four columns are added together or not at
        /// all.
        /// </summary>
        public string Get336VersionSubTablesScript()
        {
            // ServiceTaxRate is decimal(12,6) while the other three columns are decimal(18,6).
            // Every column is NOT NULL with a default of 0, so existing rows get 0.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AutoProducts') and name like 'ServiceTaxRate')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.AutoProducts" + System.Environment.NewLine +
                                           "Add ServiceTaxRate decimal(12, 6) NOT NULL Default(0), " + System.Environment.NewLine +
                                           "ServiceTax decimal(18, 6) NOT NULL Default(0)," + System.Environment.NewLine +
                                           "CessRate decimal(18, 6) NOT NULL Default(0)," + System.Environment.NewLine +
                                           "Cess decimal(18,6) NOT NULL Default(0) " + System.Environment.NewLine +
                                           "End";
            return script;

        }

        /// <summary>
        /// Same append pattern as the 336 method: input, newline, then the 330 block.
        /// </summary>
        public string Get330VersionTableScript(string script)
        {
            string Get330VersionSubTablesScript = this.Get330VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get330VersionSubTablesScript;
            return script;
        }




        /// <summary>
        /// Returns three independent IF...End blocks for three different tables, joined by
        /// newlines. Each table is checked on its own, so a database where only some of these
        /// columns already exist still gets the missing ones and skips the rest.
        /// </summary>
        public string Get330VersionSubTablesScript()
        {
            // The third block checks only CessRate but adds both CessRate and Cess to
            // ProductsExchange. The first two add one nvarchar(250) column each, defaulting to an
            // empty string.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstBaseUnit') and name like 'HSN')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.MstBaseUnit" + System.Environment.NewLine +
                                           "Add HSN nvarchar(250) NOT NULL Default('')" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +

                            "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'CompanyDetails') and name like 'State')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.CompanyDetails" + System.Environment.NewLine +
                                           "Add State nvarchar(250)NOT NULL Default('')" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +


                                         "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'CessRate')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.ProductsExchange" + System.Environment.NewLine +
                                           "Add CessRate decimal(12,6) NOT NULL Default(0), " + System.Environment.NewLine +
                                           "Cess decimal(18,6) NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End";
            return script;
        }



        /// <summary>
        /// Same append pattern: the 328 block follows the incoming script after a newline.
        /// </summary>
        public string Get328VersionTableScript(string script)
        {
            string Get328VersionSubTablesScript = this.Get328VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get328VersionSubTablesScript;
            return script;
        }



        /// <summary>
        /// Adds the same UPLUG int column to AccountingBarcodes, UniqueAccountingBarcodes and
        /// Products, with a separate existence check per table.
        /// </summary>
        public string Get328VersionSubTablesScript()
        {
            // The blocks are joined with newlines after each "End" for the same reason as in the
            // append methods: "End" and the next "IF" must stay separate tokens. The last block
            // ends without a newline, and the caller's join supplies one.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AccountingBarcodes') and name like 'UPLUG')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.AccountingBarcodes" + System.Environment.NewLine +
                                           "Add UPLUG int NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UniqueAccountingBarcodes') and name like 'UPLUG')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.UniqueAccountingBarcodes" + System.Environment.NewLine +
                                           "Add UPLUG int NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'Products') and name like 'UPLUG')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.Products" + System.Environment.NewLine +
                                           "Add UPLUG int NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End";
            return script;
        }
        /// <summary>
        /// Same append pattern for the 326 block.
        /// </summary>
        public string Get326VersionTableScript(string script)
        {
            string Get326VersionSubTablesScript = this.Get326VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get326VersionSubTablesScript;
            return script;
        }

        /// <summary>
        /// Adds RackId (bigint) and StyleNo (nvarchar(250)) to the same three barcode and product
        /// tables that the 328 script later gives UPLUG.
        /// </summary>
        public string Get326VersionSubTablesScript()        
        {
            // Each table's check looks only at RackId. A table that already has RackId but not
            // StyleNo is skipped entirely, and a table with neither gets both columns in one
            // ALTER.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AccountingBarcodes') and name like 'RackId')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.AccountingBarcodes" + System.Environment.NewLine +
                                           "Add RackId bigint NOT NULL Default(0),StyleNo nvarchar(250) NOT NULL Default('')" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UniqueAccountingBarcodes') and name like 'RackId')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.UniqueAccountingBarcodes" + System.Environment.NewLine +
                                           "Add RackId bigint NOT NULL Default(0), StyleNo nvarchar(250) NOT NULL Default('')" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'Products') and name like 'RackId')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.Products" + System.Environment.NewLine +
                                           "Add RackId bigint NOT NULL Default(0), StyleNo nvarchar(250) NOT NULL Default('')" + System.Environment.NewLine +
                                           "End";
            return script;
        }

        /// <summary>
        /// Same append pattern for the 319 block.
        /// </summary>
        public string Get319VersionTableScript(string script)
        {
            string Get319VersionSubTablesScript = this.Get319VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get319VersionSubTablesScript;
            return script;
        }

        /// <summary>
        /// Adds ServiceTaxRate and ServiceTax to ProductsExchange as two separately checked blocks,
        /// so each column is added only if it is absent, whatever the state of the other.
        /// </summary>
        public string Get319VersionSubTablesScript()
        {

            // LIKE 'ServiceTax' has no wildcard, so the second check does not match the
            // ServiceTaxRate column. Adding ServiceTaxRate in the first block therefore does not
            // cause the second block to be skipped.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'ServiceTaxRate')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.ProductsExchange" + System.Environment.NewLine +
                                           "Add ServiceTaxRate decimal(12,6) NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                                           "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'ServiceTax')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.ProductsExchange" + System.Environment.NewLine +
                                           "Add ServiceTax decimal(18,6) NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End";
            return script;

        }

        /// <summary>
        /// Same append pattern for the 318 block.
        /// </summary>
        public string Get318VersionTableScript(string script)
        {
            string Get318VersionSubTablesScript = this.Get318VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get318VersionSubTablesScript;
            return script;
        }
        /// <summary>
        /// Adds CGSTRate and IGSTRate to MstGstRates, each with its own check. The ALTERs need
        /// MstGstRates to exist, and that table is created by the 316 script.
        /// </summary>
        public string Get318VersionSubTablesScript()
        {

            // If MstGstRates is missing, the IF NOT EXISTS test is true because no column row is
            // found. The ALTER TABLE then runs and fails, which is why the 316 text has to run
            // first.
            string script = "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstGstRates') and name like 'CGSTRate')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.MstGstRates" + System.Environment.NewLine +
                                           "Add CGSTRate decimal(12,6) NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End" + System.Environment.NewLine +
                                           "IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstGstRates') and name like 'IGSTRate')" + System.Environment.NewLine + "Begin" + System.Environment.NewLine +
                                           "Alter Table dbo.MstGstRates" + System.Environment.NewLine +
                                           "Add IGSTRate decimal(12,6) NOT NULL Default(0)" + System.Environment.NewLine +
                                           "End";
            return script;

        }
        /// <summary>
        /// Same append pattern for the 316 block.
        /// </summary>
        public string Get316VersionTableScript(string script)
        {
            string Get316VersionSubTablesScript = this.Get316VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get316VersionSubTablesScript;
            return script;
        }
        /// <summary>
        /// Builds CREATE TABLE text for MstGstRates, plus one ALTER per column that adds a default
        /// of 0. The text is handed to TableConstraintValidation together with the table name, and
        /// its result, followed by a newline, is what gets returned.
        /// </summary>
        public string Get316VersionSubTablesScript()
        {
            // This empty value is overwritten below before it is read.
            var script = string.Empty;
            // EntityId is an IDENTITY column, so it gets no default. Every other column is
            // declared NOT NULL here, and a default of 0 is then attached through a separate
            // unnamed ALTER ... ADD DEFAULT, so SQL Server generates the constraint names.
            var value = "CREATE TABLE [dbo].[MstGstRates](" + System.Environment.NewLine +
                               "[EntityId] [int] IDENTITY(1,1) NOT NULL," + System.Environment.NewLine +
                               "[MenuItemId] [int] NOT NULL," + System.Environment.NewLine +
                               "[TransId] [bigint] NOT NULL," + System.Environment.NewLine +
                               "[MstId] [bigint] NOT NULL," + System.Environment.NewLine +
                               "[RNo] [int] NOT NULL," + System.Environment.NewLine +
                               "[FromValue] [decimal](18, 6) NOT NULL," + System.Environment.NewLine +
                               "[GSTRate] [decimal](12, 6) NOT NULL" + System.Environment.NewLine +
                               ") ON [PRIMARY]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [MenuItemId]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [TransId]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [MstId]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [RNo]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [FromValue]" + System.Environment.NewLine +

                               "ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [GSTRate]";

            // The bracketed, schema-qualified name is passed exactly as it appears in the DDL.
            // Only what TableConstraintValidation returns ends up in the script, not the raw
            // value.
            script = TableConstraintValidation("[dbo].[MstGstRates]", value) + System.Environment.NewLine;
            return script;
        }
        /// <summary>
        /// Same append pattern for the 286 block.
        /// </summary>
        public string Get286VersionTableScript(string script)
        {            
            string Get286VersionSubTablesScript = this.Get286VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get286VersionSubTablesScript;
            return script;
        }
        /// <summary>
        /// Changes a set of chit fund money columns to decimal(18,6) NOT NULL, across
        /// ChitFundAmountPending, ChitFundAmountPendingSetOff, ChitFundAuctionInfo,
        /// ChitFundPaymentBody and ChitFundPayments.
        /// </summary>
        public string Get286VersionSubTablesScript()
        {
            // Each column gets the same three steps: look up the name of its default constraint
            // from sys.columns.default_object_id, drop that constraint through dynamic EXEC, then
            // ALTER COLUMN. The drop comes first because SQL Server will not alter a column while
            // a default constraint depends on it. EXEC is used because a constraint name cannot be
            // given as a variable in DROP CONSTRAINT. When a column has no default, OBJECT_NAME
            // gives NULL, NULL != '' is not true, and the drop is skipped. Every variable has its
            // own name because they share one batch, and declaring the same name twice would fail.
            return
                " DECLARE @cfPAmountObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfPAmountObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAmountPending]') AND [name] = 'Amount'; " + System.Environment.NewLine +
                " if(@cfPAmountObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundAmountPending] DROP CONSTRAINT ' + @cfPAmountObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundAmountPending Alter Column Amount decimal(18,6) Not Null  " + System.Environment.NewLine +

                " DECLARE @cfPSAmountObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfPSAmountObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAmountPendingSetOff]') AND [name] = 'Amount'; " + System.Environment.NewLine +
                " if(@cfPSAmountObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundAmountPendingSetOff] DROP CONSTRAINT ' + @cfPSAmountObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundAmountPendingSetOff Alter Column Amount decimal(18,6) Not Null     " + System.Environment.NewLine +
              
                " DECLARE @cfARaisedObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfARaisedObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'Raised'; " + System.Environment.NewLine +
                " if(@cfARaisedObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfARaisedObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundAuctionInfo Alter Column Raised decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfAMemberRecObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfAMemberRecObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'MemberRec'; " + System.Environment.NewLine +
                " if(@cfAMemberRecObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfAMemberRecObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundAuctionInfo Alter Column MemberRec decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfAPFObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfAPFObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'ProcessingFee'; " + System.Environment.NewLine +
                " if(@cfAPFObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfAPFObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundAuctionInfo Alter Column ProcessingFee decimal(18,6) Not Null " + System.Environment.NewLine +


                " DECLARE @cfChitValueObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfChitValueObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'ChitValue'; " + System.Environment.NewLine +
                " if(@cfChitValueObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfChitValueObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPaymentBody Alter Column ChitValue decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfDividendObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfDividendObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'Dividend'; " + System.Environment.NewLine +
                " if(@cfDividendObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfDividendObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPaymentBody Alter Column Dividend decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfBPObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfBPObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'BidPayable'; " + System.Environment.NewLine +
                " if(@cfBPObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfBPObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPaymentBody Alter Column BidPayable decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfICObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfICObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'IC'; " + System.Environment.NewLine +
                " if(@cfICObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfICObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column IC decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfBankChargesObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfBankChargesObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'BankCharges'; " + System.Environment.NewLine +
                " if(@cfBankChargesObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfBankChargesObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column BankCharges decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfAPObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfAPObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'AuctionPenality'; " + System.Environment.NewLine +
                " if(@cfAPObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfAPObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column AuctionPenality decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfInstDuesObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfInstDuesObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'InstDues'; " + System.Environment.NewLine +
                " if(@cfInstDuesObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfInstDuesObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column InstDues decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfLCRObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfLCRObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'LCR'; " + System.Environment.NewLine +
                " if(@cfLCRObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfLCRObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column LCR decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfPaymentObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfPaymentObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'Payment'; " + System.Environment.NewLine +
                " if(@cfPaymentObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfPaymentObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column Payment decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfBalanceObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfBalanceObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'Balance'; " + System.Environment.NewLine +
                " if(@cfBalanceObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfBalanceObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column Balance decimal(18,6) Not Null " + System.Environment.NewLine +

                " DECLARE @cfAAObj NVARCHAR(100) " + System.Environment.NewLine +
                " SELECT @cfAAObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + System.Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'AuctionAmount'; " + System.Environment.NewLine +
                " if(@cfAAObj !='') " + System.Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfAAObj) " + System.Environment.NewLine +
                " Alter table dbo.ChitFundPayments Alter Column AuctionAmount decimal(18,6) Not Null";
        }
      
        /// <summary>
        /// Same append pattern for the 282 block.
        /// </summary>
        public string Get282VersionTableScript(string script)
        {
            string Get282VersionSubTablesScript = this.Get282VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get282VersionSubTablesScript;
            return script;
        }        

        /// <summary>
        /// Creates the UserLog table through TableConstraintValidation, then adds two unguarded
        /// ALTER COLUMN statements that set Brsbody.Debit and Brsbody.Credit to decimal(18,6) NOT
        /// NULL.
        /// </summary>
        public string Get282VersionSubTablesScript()
        {

            // This empty value is replaced on the next line before it is used.
            string value = string.Empty;
            // Defaults follow the column types: an empty string for the nvarchar columns, 0 for
            // the bigint ones, and getdate() for Date. Time is kept as nvarchar(250) with an empty
            // default, apart from the datetime Date column.
            value = " CREATE TABLE [dbo].[UserLog]( " + System.Environment.NewLine + 
                            "\t[EntityId] [int] IDENTITY(1,1) NOT NULL,  " + System.Environment.NewLine + 
                            "\t[SystemName] [nvarchar](250) NOT NULL, " + System.Environment.NewLine + 
                            "\t[MACAddress] [nvarchar](250) NOT NULL, " + System.Environment.NewLine + 
                            "\t[UserId] [bigint] NOT NULL, " + System.Environment.NewLine + 
                            "\t[Date] [datetime] NOT NULL, " + System.Environment.NewLine + 
                            "\t[Time] [nvarchar](250) NOT NULL, " + System.Environment.NewLine + 
                            "\t[Status] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                            "\t[ShiftId] [bigint] NOT NULL " + System.Environment.NewLine + 
                            ") ON [PRIMARY] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [SystemName] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [MACAddress] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ((0)) FOR [UserId] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT (getdate()) FOR [Date] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [Time] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [Status] " + System.Environment.NewLine +
                            "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ((0)) FOR [ShiftId]";

            // This empty value is replaced by the validated table script on the next line.
            string script = string.Empty;
            // The validated UserLog text ends with a newline, and the next step adds another, so a
            // blank line separates it from the Brsbody statements.
            script = TableConstraintValidation("[dbo].[UserLog]", value) + System.Environment.NewLine;
            // These two alters have no existence check and none of the default-constraint lookup
            // used in the 286 script. They run as written every time this text is executed.
            script = script + System.Environment.NewLine +
                              " alter table dbo.Brsbody alter column Debit decimal(18,6) Not Null " + System.Environment.NewLine +
                              " alter table dbo.Brsbody alter column Credit decimal(18,6) Not Null ";

            return script;
        }

        /// <summary>
        /// Same append pattern for the 272 block.
        /// </summary>
        public string Get272VersionTableScript(string script)
        {
            string Get272VersionSubTablesScript = this.Get272VersionSubTablesScript();
            script = script + System.Environment.NewLine + Get272VersionSubTablesScript;
            return script;
        }
        /// <summary>
        /// Creates the TransactionSystemInfo table, with a transaction id and the system name and
        /// MAC address fields, through TableConstraintValidation. The result is followed by a
        /// newline.
        /// </summary>
        public string Get272VersionSubTablesScript()
        {
            string script = string.Empty;

             // TransId defaults to 0, and both nvarchar(250) columns default to an empty string.
             // EntityId is an IDENTITY column with no default.
             string value = " CREATE TABLE [dbo].[TransactionSystemInfo]( " + System.Environment.NewLine +
                             " \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                             " \t[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                             " \t[SystemName] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                             " \t[MACAddress] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
                             " ) ON [PRIMARY] " + System.Environment.NewLine +
                             " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                             " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ('') FOR [SystemName] " + System.Environment.NewLine +
                             " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ('') FOR [MACAddress] ";

            // Only the value returned by TableConstraintValidation is kept, so any change to how
            // that method wraps the DDL also changes this output.
            script = TableConstraintValidation("[dbo].[TransactionSystemInfo]", value) + System.Environment.NewLine;
            return script;
        }

        /// <summary>
        /// Unlike the other releases shown, this one has no appending wrapper here. It returns the
        /// concatenation of the two numbered 270 parts.
        /// </summary>
        public string Get270VersionSubTablesScript()
        {
            string script = string.Empty;
            // The two parts are joined with no newline between them. If the first part ends with a
            // keyword and the second starts with one, they run together, so any separation has to
            // come from the parts themselves.
            script = Get270VersionSubTablesScript1() + Get270VersionSubTablesScript2();
            return script;
        }
    }
}
