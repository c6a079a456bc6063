/*
 * Builds the T-SQL text that upgrades an existing SQL Server database schema one release at a
 * time, with one pair of methods for most release numbers. Each GetNNNVersionTableScript takes the
 * script built so far, appends a newline and the text from its matching
 * GetNNNVersionSubTablesScript, and returns the longer string, so a caller can pass one string
 * through several of them in release order. The sub-table methods only build text and never touch
 * a database. Most guard each ALTER with an IF NOT EXISTS lookup in sys.all_columns so a rerun
 * adds nothing twice, while the table-creating ones pass their CREATE text and the table name to
 * TableConstraintValidation. Some scripts depend on earlier ones: the 318 columns need the
 * MstGstRates table that the 316 script creates.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Produces one guarded block for dbo.LoyalityPointDef. The guard tests only for
        /// MenuItemId, so MenuItemId and TransId are added together in a single ALTER or not at
        /// all; a table that already has MenuItemId but lacks TransId is left unchanged. Both new
        /// NOT NULL columns carry default(0), which is what lets SQL Server add them to a table
        /// that already holds rows.
        /// </summary>
        public string Get348VersionSubTablesScript()
        {
            // The LIKE patterns contain no wildcards, so they act as name equality under the
            // database collation. The object lookup goes by name alone through sys.all_objects,
            // not by schema, so any object with that name counts. The text ends at End with no
            // trailing newline; the Table wrapper methods supply the newline before any text that
            // follows.
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'LoyalityPointDef') and name like 'MenuItemId')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.LoyalityPointDef" + Environment.NewLine +
                       @"Add MenuItemId int NOT NULL default(0)," + Environment.NewLine +
                       @"TransId bigint NOT NULL default(0)" + Environment.NewLine +
                       @"End";

        }
        /// <summary>
        /// Appends rather than replaces: for an incoming script S the result is S, then
        /// Environment.NewLine, then the 336 block. C# string concatenation treats a null S as
        /// empty, so in that case the result starts with a newline. Every other Table method in
        /// this file has the same shape, each paired with its own SubTables method.
        /// </summary>
        public string Get336VersionTableScript(string script)
        {
            string subTablesScript = Get336VersionSubTablesScript();
            // The newline keeps the previous script's final End or statement from running into the
            // next IF on the same line.
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }
        /// <summary>
        /// Adds four tax columns to dbo.AutoProducts, keyed on ServiceTaxRate alone. All four
        /// arrive in one ALTER TABLE when ServiceTaxRate is absent, and none are added when it is
        /// present. ServiceTaxRate is decimal(12,6) while the other three are decimal(18,6), the
        /// same split between rate and amount columns used elsewhere in this file.
        /// </summary>
        public string Get336VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AutoProducts') and name like 'ServiceTaxRate')" + Environment.NewLine +
                      @"Begin" + Environment.NewLine +
                      @"Alter Table dbo.AutoProducts" + Environment.NewLine +
                      @"Add ServiceTaxRate decimal(12, 6) NOT NULL Default(0), " + Environment.NewLine +
                      @"ServiceTax decimal(18, 6) NOT NULL Default(0)," + Environment.NewLine +
                      @"CessRate decimal(18, 6) NOT NULL Default(0)," + Environment.NewLine +
                      @"Cess decimal(18,6) NOT NULL Default(0) " + Environment.NewLine +
                      @"End";
        }

        public string Get330VersionTableScript(string script)
        {
            string subTablesScript = Get330VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Emits three independent guarded blocks, for dbo.MstBaseUnit, dbo.CompanyDetails and
        /// dbo.ProductsExchange. Each table is checked and altered on its own, so a block that was
        /// already applied does not stop the others. Each End except the last is followed by
        /// Environment.NewLine. On ProductsExchange only CessRate is tested, so Cess is added or
        /// skipped along with it. The string columns default to the empty string rather than
        /// allowing NULL.
        /// </summary>
        public string Get330VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstBaseUnit') and name like 'HSN')" + Environment.NewLine +
                      @"Begin" + Environment.NewLine +
                      @"Alter Table dbo.MstBaseUnit" + Environment.NewLine +
                      @"Add HSN nvarchar(250) NOT NULL Default('')" + Environment.NewLine +
                      @"End" + Environment.NewLine +

                      @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'CompanyDetails') and name like 'State')" + Environment.NewLine +
                      @"Begin" + Environment.NewLine +
                      @"Alter Table dbo.CompanyDetails" + Environment.NewLine +
                      @"Add State nvarchar(250)NOT NULL Default('')" + Environment.NewLine +
                      @"End" + Environment.NewLine +

                      @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'CessRate')" + Environment.NewLine +
                      @"Begin" + Environment.NewLine +
                      @"Alter Table dbo.ProductsExchange" + Environment.NewLine +
                      @"Add CessRate decimal(12,6) NOT NULL Default(0), " + Environment.NewLine +
                      @"Cess decimal(18,6) NOT NULL Default(0)" + Environment.NewLine +
                      @"End";
        }

        public string Get328VersionTableScript(string script)
        {
            string subTablesScript = Get328VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Adds an int UPLUG column with default 0 to dbo.AccountingBarcodes,
        /// dbo.UniqueAccountingBarcodes and dbo.Products, each under its own existence check. On a
        /// database where only some of the three tables already have UPLUG, the column is added to
        /// the rest.
        /// </summary>
        public string Get328VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AccountingBarcodes') and name like 'UPLUG')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.AccountingBarcodes" + Environment.NewLine +
                       @"Add UPLUG int NOT NULL Default(0)" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                        @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UniqueAccountingBarcodes') and name like 'UPLUG')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.UniqueAccountingBarcodes" + Environment.NewLine +
                       @"Add UPLUG int NOT NULL Default(0)" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                       @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'Products') and name like 'UPLUG')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.Products" + Environment.NewLine +
                       @"Add UPLUG int NOT NULL Default(0)" + Environment.NewLine +
                       @"End";
        }

        /// <summary>
        /// The 326 and 328 blocks touch the same three tables but test different columns, so
        /// neither depends on the other having run first.
        /// </summary>
        public string Get326VersionTableScript(string script)
        {
            string subTablesScript = Get326VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Adds RackId and StyleNo to the same three tables as the 328 script. Each block tests
        /// only RackId, so on a table where RackId already exists StyleNo is not added even if it
        /// is missing. RackId is bigint with default 0 and StyleNo is nvarchar(250) with an
        /// empty-string default, both NOT NULL.
        /// </summary>
        public string Get326VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'AccountingBarcodes') and name like 'RackId')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.AccountingBarcodes" + Environment.NewLine +
                       @"Add RackId bigint NOT NULL Default(0),StyleNo nvarchar(250) NOT NULL Default('')" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                        @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'UniqueAccountingBarcodes') and name like 'RackId')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.UniqueAccountingBarcodes" + Environment.NewLine +
                       @"Add RackId bigint NOT NULL Default(0), StyleNo nvarchar(250) NOT NULL Default('')" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                       @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'Products') and name like 'RackId')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.Products" + Environment.NewLine +
                       @"Add RackId bigint NOT NULL Default(0), StyleNo nvarchar(250) NOT NULL Default('')" + Environment.NewLine +
                       @"End";
        }

        public string Get319VersionTableScript(string script)
        {
            string subTablesScript = Get319VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Unlike the multi-column blocks elsewhere, ServiceTaxRate and ServiceTax on
        /// dbo.ProductsExchange each get their own guard, so either can be added when only the
        /// other exists. The pattern 'ServiceTax' has no wildcard, so an existing ServiceTaxRate
        /// column does not satisfy the second guard.
        /// </summary>
        public string Get319VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'ServiceTaxRate')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.ProductsExchange" + Environment.NewLine +
                       @"Add ServiceTaxRate decimal(12,6) NOT NULL Default(0)" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                       @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'ProductsExchange') and name like 'ServiceTax')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.ProductsExchange" + Environment.NewLine +
                       @"Add ServiceTax decimal(18,6) NOT NULL Default(0)" + Environment.NewLine +
                       @"End";
        }

        public string Get318VersionTableScript(string script)
        {
            string subTablesScript = Get318VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Adds CGSTRate and IGSTRate to dbo.MstGstRates under separate guards. If the table itself
        /// is missing, the guard still passes because no column row is found, and the ALTER TABLE
        /// then fails. This text therefore has to run after the 316 script that creates the table.
        /// </summary>
        public string Get318VersionSubTablesScript()
        {
            return @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstGstRates') and name like 'CGSTRate')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.MstGstRates" + Environment.NewLine +
                       @"Add CGSTRate decimal(12,6) NOT NULL Default(0)" + Environment.NewLine +
                       @"End" + Environment.NewLine +

                       @"IF not EXISTS (Select column_id from sys.all_columns Where object_id in (Select object_id from sys.all_objects where name like 'MstGstRates') and name like 'IGSTRate')" + Environment.NewLine +
                       @"Begin" + Environment.NewLine +
                       @"Alter Table dbo.MstGstRates" + Environment.NewLine +
                       @"Add IGSTRate decimal(12,6) NOT NULL Default(0)" + Environment.NewLine +
                       @"End";
        }

        /// <summary>
        /// The 318 script alters the table this text creates, so a caller must pass the script
        /// through this method before Get318VersionTableScript.
        /// </summary>
        public string Get316VersionTableScript(string script)
        {
            string subTablesScript = Get316VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Builds a CREATE TABLE for dbo.MstGstRates, followed by one ALTER TABLE ... ADD DEFAULT
        /// for each column except the identity EntityId. The defaults are unnamed, so SQL Server
        /// generates their constraint names. Any later script that must drop one of them has to
        /// look the name up first, as the 286 script does for its columns.
        /// </summary>
        public string Get316VersionSubTablesScript()
        {
            var script = string.Empty;
            script = @"CREATE TABLE [dbo].[MstGstRates](" + Environment.NewLine +
                            @"[EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                            @"[MenuItemId] [int] NOT NULL," + Environment.NewLine +
                            @"[TransId] [bigint] NOT NULL," + Environment.NewLine +
                            @"[MstId] [bigint] NOT NULL," + Environment.NewLine +
                            @"[RNo] [int] NOT NULL," + Environment.NewLine +
                            @"[FromValue] [decimal](18, 6) NOT NULL," + Environment.NewLine +
                            @"[GSTRate] [decimal](12, 6) NOT NULL" + Environment.NewLine +
                        @") ON [PRIMARY]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [TransId]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [MstId]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [RNo]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [FromValue]" + Environment.NewLine +
                        @"ALTER TABLE [dbo].[MstGstRates] ADD  DEFAULT ((0)) FOR [GSTRate]";

            // The bracketed, schema-qualified name passed here is the same one the CREATE TABLE
            // text uses. The result of TableConstraintValidation gets a trailing newline before it
            // is returned.
            return TableConstraintValidation("[dbo].[MstGstRates]", script) + Environment.NewLine;
        }

        /// <summary>
        /// A second run of the appended text finds no defaults left to drop, since the first run
        /// removed them, and re-applies the same column type.
        /// </summary>
        public string Get286VersionTableScript(string script)
        {
            string subTablesScript = Get286VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Converts sixteen money columns in dbo.ChitFundAmountPending,
        /// dbo.ChitFundAmountPendingSetOff, dbo.ChitFundAuctionInfo, dbo.ChitFundPaymentBody and
        /// dbo.ChitFundPayments to decimal(18,6) NOT NULL. Each column gets the same group of
        /// steps: declare a variable, read the name of the column's default constraint from
        /// sys.columns, drop that constraint through dynamic SQL if a name was found, then ALTER
        /// COLUMN. SQL Server rejects ALTER COLUMN on a column bound to a default, so the drop has
        /// to come first. The dropped defaults are not re-created.
        /// </summary>
        public string Get286VersionSubTablesScript()
        {
            var script = string.Empty;

            // Every variable name is distinct because the whole text runs as one batch, and T-SQL
            // rejects declaring the same variable twice in a batch. When a column has no default,
            // default_object_id is 0 and OBJECT_NAME returns NULL. Under the default ANSI_NULLS
            // ON, NULL != '' is then unknown rather than true, so the DROP is skipped and only the
            // ALTER runs. For example, if ChitFundPayments.IC has a default with a generated name,
            // @cfICObj receives that name, the EXEC drops it, and IC is then altered. The NOT NULL
            // change succeeds only if the column holds no NULLs.
            return
                             @" DECLARE @cfPAmountObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfPAmountObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAmountPending]') AND [name] = 'Amount'; " + Environment.NewLine +
                              @" if(@cfPAmountObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundAmountPending] DROP CONSTRAINT ' + @cfPAmountObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundAmountPending Alter Column Amount decimal(18,6) Not Null  " + Environment.NewLine +

                               @" DECLARE @cfPSAmountObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfPSAmountObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAmountPendingSetOff]') AND [name] = 'Amount'; " + Environment.NewLine +
                              @" if(@cfPSAmountObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundAmountPendingSetOff] DROP CONSTRAINT ' + @cfPSAmountObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundAmountPendingSetOff Alter Column Amount decimal(18,6) Not Null     " + Environment.NewLine +

                              @" DECLARE @cfARaisedObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfARaisedObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'Raised'; " + Environment.NewLine +
                              @" if(@cfARaisedObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfARaisedObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundAuctionInfo Alter Column Raised decimal(18,6) Not Null " + Environment.NewLine +

                               @" DECLARE @cfAMemberRecObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfAMemberRecObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'MemberRec'; " + Environment.NewLine +
                              @" if(@cfAMemberRecObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfAMemberRecObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundAuctionInfo Alter Column MemberRec decimal(18,6) Not Null " + Environment.NewLine +

                               @" DECLARE @cfAPFObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfAPFObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundAuctionInfo]') AND [name] = 'ProcessingFee'; " + Environment.NewLine +
                              @" if(@cfAPFObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundAuctionInfo] DROP CONSTRAINT ' + @cfAPFObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundAuctionInfo Alter Column ProcessingFee decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfChitValueObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfChitValueObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'ChitValue'; " + Environment.NewLine +
                              @" if(@cfChitValueObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfChitValueObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPaymentBody Alter Column ChitValue decimal(18,6) Not Null " + Environment.NewLine +

                               @" DECLARE @cfDividendObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfDividendObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'Dividend'; " + Environment.NewLine +
                              @" if(@cfDividendObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfDividendObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPaymentBody Alter Column Dividend decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfBPObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfBPObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPaymentBody]') AND [name] = 'BidPayable'; " + Environment.NewLine +
                              @" if(@cfBPObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPaymentBody] DROP CONSTRAINT ' + @cfBPObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPaymentBody Alter Column BidPayable decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfICObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfICObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'IC'; " + Environment.NewLine +
                              @" if(@cfICObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfICObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column IC decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfBankChargesObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfBankChargesObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'BankCharges'; " + Environment.NewLine +
                              @" if(@cfBankChargesObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfBankChargesObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column BankCharges decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfAPObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfAPObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'AuctionPenality'; " + Environment.NewLine +
                              @" if(@cfAPObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfAPObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column AuctionPenality decimal(18,6) Not Null " + Environment.NewLine +


                              @" DECLARE @cfInstDuesObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfInstDuesObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'InstDues'; " + Environment.NewLine +
                              @" if(@cfInstDuesObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfInstDuesObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column InstDues decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfLCRObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfLCRObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'LCR'; " + Environment.NewLine +
                              @" if(@cfLCRObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfLCRObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column LCR decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfPaymentObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfPaymentObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'Payment'; " + Environment.NewLine +
                              @" if(@cfPaymentObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfPaymentObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column Payment decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfBalanceObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfBalanceObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'Balance'; " + Environment.NewLine +
                              @" if(@cfBalanceObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfBalanceObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column Balance decimal(18,6) Not Null " + Environment.NewLine +

                              @" DECLARE @cfAAObj NVARCHAR(100) " + Environment.NewLine +
                              @" SELECT @cfAAObj = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                              @" WHERE [object_id] = OBJECT_ID('[dbo].[ChitFundPayments]') AND [name] = 'AuctionAmount'; " + Environment.NewLine +
                              @" if(@cfAAObj !='') " + Environment.NewLine +
                              @" EXEC('ALTER TABLE [dbo].[ChitFundPayments] DROP CONSTRAINT ' + @cfAAObj) " + Environment.NewLine +
                              @" Alter table dbo.ChitFundPayments Alter Column AuctionAmount decimal(18,6) Not Null";
        }

        /// <summary>
        /// The appended text ends with the two unguarded Brsbody ALTER statements, which run again
        /// each time the result is executed.
        /// </summary>
        public string Get282VersionTableScript(string script)
        {
            string subTablesScript = Get282VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Returns two parts separated by a blank line: the dbo.UserLog create script after
        /// TableConstraintValidation, then two ALTER COLUMN statements that set dbo.Brsbody Debit
        /// and Credit to decimal(18,6) NOT NULL. The Brsbody statements have no guard and drop no
        /// default. Unlike the 286 script, they succeed only if no default constraint is bound to
        /// those columns and neither column holds NULLs.
        /// </summary>
        public string Get282VersionSubTablesScript()
        {
            var script = string.Empty;

            // UserLog's Date column defaults to getdate() at insert time, and the other
            // non-identity columns default to 0 or the empty string. EntityId is an identity that
            // starts at 1 and steps by 1.
            var script1 =
                                     @" CREATE TABLE [dbo].[UserLog]( " + Environment.NewLine +
                                     "\t[EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine +
                                     "\t[SystemName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                     "\t[MACAddress] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                     "\t[UserId] [bigint] NOT NULL, " + Environment.NewLine +
                                     "\t[Date] [datetime] NOT NULL, " + Environment.NewLine +
                                     "\t[Time] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                     "\t[Status] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                     "\t[ShiftId] [bigint] NOT NULL " + Environment.NewLine +
                                     ") ON [PRIMARY] " + Environment.NewLine +

                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [SystemName] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [MACAddress] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [Time] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ('') FOR [Status] " + Environment.NewLine +
                                     "ALTER TABLE [dbo].[UserLog] ADD  DEFAULT ((0)) FOR [ShiftId]";

            var script2 = " alter table dbo.Brsbody alter column Debit decimal(18,6) Not Null " + Environment.NewLine +
                          " alter table dbo.Brsbody alter column Credit decimal(18,6) Not Null ";

            // Only script1 goes through TableConstraintValidation; script2 is appended unchanged
            // after whatever text that method returns.
            script = TableConstraintValidation("[dbo].[UserLog]", script1) + Environment.NewLine +
                     Environment.NewLine + script2;

            return script;
        }

        public string Get272VersionTableScript(string script)
        {
            string subTablesScript = Get272VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;

            return script;
        }

        /// <summary>
        /// Creates dbo.TransactionSystemInfo with defaults of 0 for TransId and empty strings for
        /// SystemName and MACAddress. It passes the text through TableConstraintValidation and adds
        /// a trailing newline, the same shape as the 316 script.
        /// </summary>
        public string Get272VersionSubTablesScript()
        {
            var script = string.Empty;

            // Despite its name, scriptUserLog holds the TransactionSystemInfo table script;
            // dbo.UserLog is created by the 282 script.
            var scriptUserLog = " CREATE TABLE [dbo].[TransactionSystemInfo]( " + Environment.NewLine +
                                " \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " \t[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " \t[SystemName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " \t[MACAddress] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ('') FOR [SystemName] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[TransactionSystemInfo] ADD  DEFAULT ('') FOR [MACAddress] ";

            script = TableConstraintValidation("[dbo].[TransactionSystemInfo]", scriptUserLog) + Environment.NewLine;


            return script;
        }

        /// <summary>
        /// Builds its text by joining the results of Get270VersionSubTablesScript1 and
        /// Get270VersionSubTablesScript2, in that order.
        /// </summary>
        public string Get270VersionSubTablesScript()
        {
            var script = string.Empty;
            // The two parts are joined directly with no Environment.NewLine between them, unlike
            // in the wrappers above. The boundary between them therefore relies on whitespace at
            // the end of the first part or at the start of the second.
            script = Get270VersionSubTablesScript1() + Get270VersionSubTablesScript2();
            return script;
        }
    }
}
