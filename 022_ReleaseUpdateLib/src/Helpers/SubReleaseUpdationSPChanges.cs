/*
 * Builds the text of one SQL update script that moves a database to a sub-release, chosen by
 * release version (2209 or 2215); the script is returned, not run here.
 * GetSubVersionScriptBySubRelNo first creates the table-script and module-description helpers held
 * in fields, then calls a version builder, and the private builders read those fields, so they
 * depend on that setup. For 2215 sub-release 1 the text is joined in a fixed order: table creation
 * and column changes, module-specific stored procedure updates, removal of tool metadata rows,
 * then report updates. Which procedure and report sections appear depends on the module
 * descriptions in moduleList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using WelneTor;
using WelneTor.Helpers;

using CalroVio.Helpers;
using CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
    //Sub Release Updation Database procedure and Other Changes 
    public struct SubReleaseUpdationSPChanges
    {
        /// <summary>
        /// Supplies the procedure-file and report-file script generators
        /// (FSPUpdationProcessInRelUpdation, UserReportsUpdationFromScript) and GetEnumDescription,
        /// which turns a FileNamePathName value into the folder those generators read from.
        /// </summary>
        FISetupHelper _helper;

        /// <summary>
        /// Used only by Get2215Point1TablesScript, to wrap each CREATE TABLE statement through
        /// TableConstraintValidation and to build the function drops through
        /// FunctionDropValidation; it is replaced at the start of every
        /// GetSubVersionScriptBySubRelNo call.
        /// </summary>
        TableScriptHelper2 tsh;

        /// <summary>
        /// Maps module description strings from the module list to GALBEVIKModule values; created
        /// for each call in GetSubVersionScriptBySubRelNo.
        /// </summary>
        EnumsDescHelper _eth;
        // Method used to GetScriptBySubRelNo
        public string GetSubVersionScriptBySubRelNo(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList)
        {
            // Both helper fields are rebuilt on each call before any builder runs, because the
            // private builders read tsh and _eth and have no other way to get them.
            tsh = new TableScriptHelper2();
            _eth = new EnumsDescHelper();
            string script = string.Empty;
            // Any version other than 2209 or 2215 matches no case, so the method returns
            // string.Empty. Only the 2215 result is trimmed; that removes the leading newline
            // Get2215SubVersionScript adds and any trailing line break left by the last
            // AppendLine.
            switch (version)
            {
                case 2209:
                    script = Get2209SubVersionScript(version, oldSubReleaseNo, subRelNo, moduleList, script);
                    break;
                case 2215:
                    script = Get2215SubVersionScript(version, oldSubReleaseNo, subRelNo, moduleList, script).Trim();
                    break;
            }
            return script;
        }

        #region AFTER 2215
        private string Get2215SubVersionScript(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList, string script)
        {
            // The callee returns its script argument with its own text added, so any text already
            // in script here would appear twice in the result. The only caller passes
            // string.Empty, which gives a result of Environment.NewLine followed by the generated
            // sections.
            script += Environment.NewLine + Get2215TablesScriptSubVersion1(version, oldSubReleaseNo, subRelNo, moduleList, script);
            return script;
        }

        // Method used to Create Table
        private string Get2215TablesScriptSubVersion1(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList, string script)
        {

            // The range is inclusive and only i == 1 adds anything, so the sections are added
            // once, and only when oldSubReleaseNo <= 1 <= subRelNo. For example, 0 to 3 adds them
            // on the pass where i is 1; 2 to 3 adds nothing and returns script unchanged; an old
            // number above subRelNo runs no passes.
            for (int i = oldSubReleaseNo; i <= subRelNo; i++)
            {
                if (i == 1)
                {
                    // The four sections are added in this order: table and column changes first,
                    // then procedures, then removal of tool metadata rows, then reports. Each
                    // section begins with a newline so that one section's last statement and the
                    // next section's first statement are never on the same line.
                    script += Environment.NewLine + Get2215Point1TablesScript();
                    // The old and new sub-release numbers are passed on, and each per-module
                    // procedure builder checks the same 1-in-range condition again itself.
                    script += Environment.NewLine + GetModuleWise2215Point1ProceduresScript(version, oldSubReleaseNo, subRelNo, moduleList);
                    script += Environment.NewLine + Get2215Point1VersionTableValuesUpdationScript();
                    script += Environment.NewLine + CreateOrUpdatesReports2215Point1(moduleList);
                }
            }
            return script;
        }

        // Method used to Create Tables
        private string Get2215Point1TablesScript()
        {
            // Each statement is added with AppendLine, so the statements in the returned text are
            // separated by line breaks and the result ends with one.
            StringBuilder sb = new StringBuilder();

            // The statement has no existence check of its own; it is passed with the bracketed
            // table name to TableConstraintValidation, and that method's output is what reaches
            // the script. The same pattern is used for each CREATE TABLE below.
            string scCCLedger = $"CREATE TABLE [dbo].[FI_Trans_CCLedger](\r\n" +
"             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n             [TransId] [bigint] DEFAULT ((0))NOT NULL,\r\n             [RNo] [int]DEFAULT ((0)) NOT NULL,\r\n             [AccountId] [bigint]DEFAULT ((0)) NOT NULL,\r\n             [ContraAccountId] [bigint]DEFAULT ((0)) NOT NULL,\r\n             [DebitInCC] [decimal](18, 6)DEFAULT ((0)) NOT NULL,\r\n             [CreditInCC] [decimal](18, 6) DEFAULT ((0))NOT NULL,\r\n             [TabId] [int]DEFAULT ((0)) NOT NULL,\r\n             [LIdentity] [nvarchar](150)DEFAULT (('')) NOT NULL)";

            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_CCLedger]", scCCLedger));

            string scvoucherimage = "CREATE TABLE [dbo].[FI_Trans_FVoucherImages](\r\n            [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n            [TransId] [bigint] DEFAULT(0) NOT NULL, \r\n            [Image1] [image] DEFAULT('') NULL, \r\n            [Image2] [image] DEFAULT('') NULL, \r\n            [Image3] [image] DEFAULT('') NULL,\r\n            [Image4] [image] DEFAULT('') NULL,\r\n            [Image5] [image] DEFAULT('') NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_FVoucherImages]", scvoucherimage));

            string sgAssignOtherTabIds = $"CREATE TABLE [dbo].[FusilAssignOtherTabIds](\r\n" +
"             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n             [MenuItemId] [int] DEFAULT(0) NOT NULL,\r\n             [OtherTabId] [int] DEFAULT(0) NOT NULL,\r\n             [Caption] [nvarchar](150) DEFAULT ('') NOT NULL,\r\n             [TabName] [nvarchar](150)  DEFAULT ('')  NOT NULL,\r\n             [Position] [int] DEFAULT ((0)) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FusilAssignOtherTabIds]", sgAssignOtherTabIds));
            
            string scFreeQty = "CREATE TABLE [dbo].[FI_Trans_FreeQty](\r\n            [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n            [TransId] [bigint] DEFAULT(0) NOT NULL, \r\n            [RNo] [int] DEFAULT(0) NOT NULL, \r\n            [FreeQty] [decimal](12, 6) DEFAULT(0) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_FreeQty]", scFreeQty));

            string scVoucherSaveHistory = $"CREATE TABLE [dbo].[FI_Trans_VoucherSaveHistory](\r\n" +
            "            [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n            [TransId] [bigint] DEFAULT(0) NOT NULL, \r\n            [MenuItemId] [int] DEFAULT(0) NOT NULL, \r\n            [VoucherData]nvarchar(max) default('') NOT NULL,\r\n            [CreatedDate] datetime default(getdate()) not null,\r\n            [CreatedTime] nvarchar(150) default('') not null, \r\n            [MachineId]nvarchar(150) default('') not null,\r\n            [VoucherQuery] nvarchar(max) default('') not null,\r\n            [UserId] bigint default(0) not null,\r\n            [VoucherMethod] int default(0) not null)";

            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_VoucherSaveHistory]", scVoucherSaveHistory));

            // This insert has no existence guard, so each run of the script adds another
            // (6,'FreeQty') row to FusilStockLedgerTabIds.
            sb.AppendLine("Insert into dbo.FusilStockLedgerTabIds Values(6,'FreeQty')");


            // CustomerId is made bigint NOT NULL before the primary key is added further down,
            // since a primary key column cannot be nullable.
            sb.AppendLine("ALTER TABLE FCustomerMst ALTER COLUMN CustomerId bigint NOT NULL");
           
            // GO is a batch separator understood by SQL Server client tools, not by the server, so
            // whatever runs this script has to split the text on it. It also ends the batch here,
            // so the column change is applied before the next batch is compiled.
            sb.AppendLine("GO");
           
            // Removes duplicate customers and then adds the primary key. CustomerIds that occur
            // more than once are numbered 1..N in #custtemp; for each one, the row with the
            // highest EntityId is kept and the others are deleted. For example, CustomerId 7 with
            // EntityIds 3 and 9 keeps only row 9. With no duplicates, @InsMaxRowNo is NULL, the
            // WHILE test is not true and the loop is skipped. The key is added only if no
            // duplicates remain.
            sb.AppendLine("select CustomerId, ROW_NUMBER() over (order by CustomerId) as RNo into #custtemp from dbo.FCustomerMst \r\n            group by CustomerId\r\n            Having COUNT(customerId) > 1\r\n            declare @inrowNo int  \r\n             set @inrowNo = 1;  \r\n             declare @InsMaxRowNo int  \r\n             set @InsMaxRowNo = (select top(1) RNo from #custtemp order by RNo desc)  \r\n             while(@inrowNo <= @InsMaxRowNo)  \r\n             begin\r\n               declare @customerId bigint set @customerId=(select CustomerId from #custtemp Where RNo = @inrowNo )\r\n             declare @maxEntityId int set @maxEntityId=\r\n             (select top(1) EntityId from dbo.FCustomerMst Where CustomerId =@customerId order by EntityId desc)\r\n\r\n             delete from dbo.FCustomerMst where CustomerId = @customerId and EntityId !=@maxEntityId\r\n\r\n             set @inrowNo = @inrowNo+1\r\n             End \r\n\r\n            if not exists(select CustomerId  from dbo.FCustomerMst \r\n            group by CustomerId\r\n            Having COUNT(customerId) > 1 )\r\n            begin\r\n            ALTER TABLE dbo.FCustomerMst\r\n            ADD CONSTRAINT PK_FCustomerMst PRIMARY KEY (CustomerId)\r\n            end\r\n            drop table #custtemp");

            // Rows whose TransId has no matching Voucher are deleted first because WITH CHECK
            // makes the new foreign key validate existing rows, and a single orphan row would make
            // the ALTER fail. FLedger below follows the same two steps.
            sb.AppendLine("delete from dbo.FStockLedger where TransId not in (select TransId from dbo.Voucher)");
            sb.AppendLine("ALTER TABLE dbo.FStockLedger  WITH CHECK ADD FOREIGN KEY([TransId])\r\n            REFERENCES [dbo].[Voucher] ([TransId])");

            sb.AppendLine("delete from dbo.FLedger where TransId not in (select TransId from dbo.Voucher)");
            sb.AppendLine("ALTER TABLE [dbo].[FLedger]  WITH CHECK ADD FOREIGN KEY([TransId])\r\n            REFERENCES [dbo].[Voucher] ([TransId])");

            string sgOfflineReleaseCompatability = "CREATE TABLE [dbo].[OfflineReleaseCompatability](\r\n             [EntityId] [int] IDENTITY(1,1) NOT NULL, \r\n             [OBReleaseNo] [int] default(0) NOT NULL,\r\n             [OMSCompatabilityReleaseNo] [int] default(0) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[OfflineReleaseCompatability]", sgOfflineReleaseCompatability));
           
            // Delete-then-insert keeps exactly one UserReports row for menu item 14381 and one
            // mapping from transaction 8034 to that report, however often the script is run.
            sb.AppendLine($"delete from dbo.UserReports where MenuItemId = 14381\r\n" +
"insert into  dbo.UserReports(MenuItemId, MenuItemName, SubModule, Position, ExistingTransactionId,IsHidden,Query,ReportOptions,ReportColumns) \r\n" +
"values(14381,'Book Exchange Fluctuation',345,20,8034,0,'','','')\r\n" +
"delete from dbo.FusilTransactionToReport where TransMenuItemId = 8034\r\n" +
"Insert into dbo.FusilTransactionToReport Values(8034,14381)");

            // Drops for the three named functions are built by the table-script helper from a
            // single array, so adding a function here only means adding its name to the list.
            sb.AppendLine(tsh.FunctionDropValidation(new string[] {"dbo.GetMaxPendingId","dbo.GetMaxTransId","dbo.GetMaxFCustomerId" }));

            // The whole block is skipped when LConfig marks this database as an Offline Client.
            // Otherwise it inserts tool ids 402–404 with one property each, and tool types 207,
            // 209 and 210 with their properties (207 has two).
            sb.AppendLine($"if not exists(select LMode from dbo.LConfig where LMode='Offline' and LType='Client')\r\n" +
"Begin\r\n" +
"Insert into dbo.FusilTransTool Values(402,'Assign Other Tabs','',0),\r\n" +
"(403,'Fusil Report Button','',0),\r\n(404,'FI Shortcut keys','',0)\r\n" +
"Insert into dbo.FusilTransToolProperties Values (402,1,'FusilAssignOtherTabIds',0),\r\n" +
"(403,1,'FusilReportButton',0),\r\n(404,1,'FIShortcutkeys',0)\r\n" +

"Insert into dbo.FusilToolMstTypes Values\r\n" +
"(207,'Popup Button Names'),\r\n" +
"(209,'Popup Button Getting Query'),\r\n" +
"(210,'Popup Button Filling Query')\r\n" +
"Insert into dbo.FusilToolMstProperties Values\r\n" +
"(207,1,'FusilAssignPopupBAData',0),\r\n" +
"(207,2,'FusilPopupViewData',0),\r\n" +
"(209,1,'FusilPopupGettingQuery',0),\r\n" +
"(210,1,'FusilPopupFillingQuery',0)\r\n" +
"End");


            // The same pattern is used for five columns: find the default constraint on the
            // column, drop it through dynamic SQL because its name is system-generated and not
            // known in advance, change the column to decimal(18,6), and add a default of 0 again.
            // SQL Server refuses ALTER COLUMN on a column a default constraint depends on, so the
            // drop has to come first.
            sb.AppendLine($"DECLARE @tableNameslg VARCHAR(MAX) = 'FStockLedger'\r\n" +
"DECLARE @columnNameslg VARCHAR(MAX) = 'OutputQty'\r\n" +
"DECLARE @ConstraintNameslg nvarchar(200) \r\n" +
"SELECT @ConstraintNameslg = Name  \r\n" +
"FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
"WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNameslg)  \r\n" +
"AND PARENT_COLUMN_ID = ( \r\n" +
"SELECT column_id FROM sys.columns \r\n" +
"WHERE NAME = @columnNameslg AND object_id = OBJECT_ID(@tableNameslg)) \r\n" +
"IF @ConstraintNameslg IS NOT NULL \r\n" +
"    EXEC('ALTER TABLE '+@tableNameslg+' DROP CONSTRAINT ' + @ConstraintNameslg) \r\n" +
"\r\n" +
"Alter table dbo.FStockLedger \r\n" +
"alter column OutputQty decimal(18,6)\r\n" +
"\r\n" +
"ALTER TABLE [dbo].FStockLedger ADD  DEFAULT ((0)) FOR OutputQty ");

            // Each block uses its own variable suffix because these blocks share one batch, and
            // T-SQL rejects declaring the same variable twice in a batch.
            sb.AppendLine($"DECLARE @tableNamefstq VARCHAR(MAX) = 'FStockLedger'\r\n" +
"DECLARE @columnNamefstq VARCHAR(MAX) = 'InputQty'\r\n" +
"DECLARE @ConstraintNamefstq nvarchar(200) \r\n" +
"SELECT @ConstraintNamefstq = Name  \r\n" +
"FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
"WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamefstq)  \r\n" +
"AND PARENT_COLUMN_ID = ( \r\n" +
"SELECT column_id FROM sys.columns \r\n" +
"WHERE NAME = @columnNamefstq AND object_id = OBJECT_ID(@tableNamefstq)) \r\n" +
"IF @ConstraintNamefstq IS NOT NULL \r\n" +
"    EXEC('ALTER TABLE '+@tableNamefstq+' DROP CONSTRAINT ' + @ConstraintNamefstq) \r\n" +
"\r\n" +
"Alter table dbo.FStockLedger \r\n" +
"alter column InputQty decimal(18,6)\r\n" +
"\r\n" +
"ALTER TABLE [dbo].FStockLedger ADD  DEFAULT ((0)) FOR InputQty");

            sb.AppendLine($"DECLARE @tableNamestvq VARCHAR(MAX) = 'FStockValuation'\r\n" +
"DECLARE @columnNamestvq VARCHAR(MAX) = 'InputQty'\r\n" +
"DECLARE @ConstraintNamestvq nvarchar(200) \r\n" +
"SELECT @ConstraintNamestvq = Name  \r\n" +
"FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
"WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamestvq)  \r\n" +
"AND PARENT_COLUMN_ID = ( \r\n" +
"SELECT column_id FROM sys.columns \r\n" +
"WHERE NAME = @columnNamestvq AND object_id = OBJECT_ID(@tableNamestvq)) \r\n" +
"IF @ConstraintNamestvq IS NOT NULL \r\n" +
"    EXEC('ALTER TABLE '+@tableNamestvq+' DROP CONSTRAINT ' + @ConstraintNamestvq) \r\n" +
"\r\n" +
"Alter table dbo.FStockValuation \r\n" +
"alter column InputQty decimal(18,6)\r\n" +
"\r\n" +
"ALTER TABLE [dbo].FStockValuation ADD  DEFAULT ((0)) FOR InputQty");

            sb.AppendLine($"DECLARE @tableNamefstv VARCHAR(MAX) = 'FStockValuation'\r\n" +
"DECLARE @columnNamefstv VARCHAR(MAX) = 'OutputQty'\r\n" +
"DECLARE @ConstraintNamefstv nvarchar(200) \r\n" +
"SELECT @ConstraintNamefstv = Name  \r\n" +
"FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
"WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamefstv)  \r\n" +
"AND PARENT_COLUMN_ID = ( \r\n" +
"SELECT column_id FROM sys.columns \r\n" +
"WHERE NAME = @columnNamefstv AND object_id = OBJECT_ID(@tableNamefstv)) \r\n" +
"IF @ConstraintNamefstv IS NOT NULL \r\n" +
"    EXEC('ALTER TABLE '+@tableNamefstv+' DROP CONSTRAINT ' + @ConstraintNamefstv) \r\n" +
"\r\n" +
"Alter table dbo.FStockValuation \r\n" +
"alter column OutputQty decimal(18,6)\r\n" +
"\r\n" +
"ALTER TABLE [dbo].FStockValuation ADD  DEFAULT ((0)) FOR OutputQty  ");

            // This block does the same as those above for FProducts.Qty; it is the last column
            // change in the table section.
            sb.AppendLine($"DECLARE @tableNamefpq VARCHAR(MAX) = 'FProducts'\r\n" +
"DECLARE @columnNamefpq VARCHAR(MAX) = 'Qty'\r\n" +
"DECLARE @ConstraintNamefpq nvarchar(200) \r\n" +
"SELECT @ConstraintNamefpq = Name  \r\n" +
"FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
"WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamefpq)  \r\n" +
"AND PARENT_COLUMN_ID = ( \r\n" +
"SELECT column_id FROM sys.columns \r\n" +
"WHERE NAME = @columnNamefpq AND object_id = OBJECT_ID(@tableNamefpq)) \r\n" +
"IF @ConstraintNamefpq IS NOT NULL \r\n" +
"    EXEC('ALTER TABLE '+@tableNamefpq+' DROP CONSTRAINT ' + @ConstraintNamefpq) \r\n" +
"\r\n" +
"Alter table dbo.FProducts \r\n" +
"alter column Qty decimal(18,6)\r\n" +
"\r\n" +
"ALTER TABLE [dbo].FProducts ADD  DEFAULT ((0)) FOR Qty  ");


            return sb.ToString();
        }

        // Method used to Create StoreProcedures
        private string GetModuleWise2215Point1ProceduresScript(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList)
        {
            // Accounting and FinalGoodsInventory are the only descriptions that add text here; any
            // other module description adds nothing. The same module listed twice adds its
            // procedure scripts twice.
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < moduleList.Count; i++)
            {
                // The Accounting case also brings in three stock report procedures from the
                // inventory procedures folder, as well as the accounting ones.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    case GALBEVIKModule.Accounting:
                        sb.AppendLine(Get2215Point1ACCProceduresScript(version, oldSubReleaseNo, subRelNo, moduleList));
                        break;
                    case GALBEVIKModule.FinalGoodsInventory:
                        sb.AppendLine(Get2215Point1FinProceduresScript(version, oldSubReleaseNo, subRelNo, moduleList));
                        break;
                }
            }
            return sb.ToString();
        }

        // Method used to UPDATE Version Tables
        private string Get2215Point1VersionTableValuesUpdationScript()
        {
            StringBuilder sb = new StringBuilder();

            // Removes tool ids 557–567 from FusilToolMst and from the tables that refer to them
            // through FunctionId or ColumnId. Since these are only deletes, running the script
            // again does no harm, and nothing in this section adds the rows back.
            sb.AppendLine(" Delete from dbo.FusilToolMst where Id in (557,558,559,560)\r\n" +
            "            Delete from dbo.FusilFunctions where FunctionId in (557,558,559,560)\r\n" +
            "            Delete from dbo.FusilToolMst where Id in (561,562,563,564)\r\n" +
            "            Delete from dbo.FusilColumnProperties where ColumnId in (561,562,563,564)\r\n" +
            "            Delete from dbo.FusilUserDataStructure where ColumnId in (561,562,563,564)\r\n" +
            "            Delete from dbo.FusilToolMst where Id in (565,566)\r\n" +
            "            Delete from dbo.FusilAssignInboundColumns where ColumnId in (565,566)\r\n" +
            "            Delete from dbo.FusilToolMst where Id in (567)\r\n" +
            "            Delete from dbo.FusilDependencyColumnProperties where ColumnId in (567)\r\n" +
            "            Delete from dbo.FusilAssignDependencyColumns where ColumnId in (567)");

            return sb.ToString();
        }

        // Method used to get ACC Procedure script
        private string Get2215Point1ACCProceduresScript(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList)
        {
            StringBuilder procedureScript = new StringBuilder();
            // This repeats the caller's 1-in-range check, so the procedures are added only when
            // sub-release 1 lies between oldSubReleaseNo and subRelNo.
            for (int i = oldSubReleaseNo; i <= subRelNo; i++)
            {
                if (i == 1)
                {
                    // Each line reads the procedure folder from the enum's description and passes
                    // it with one procedure name; the generated script for that procedure is added
                    // on its own line. The first three come from the inventory folder and the
                    // other five from the accounting folder.
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.INVStoreProceduresPath), "FSP_AccInv_StockLedgerReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.INVStoreProceduresPath), "FSP_AccInv_StockLedgerSummaryReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.INVStoreProceduresPath), "FSP_AccInv_StockInOutReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.AccountingProceduresPath), "FSP_Acc_ZRA_AgainstInvBodyFilling"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.AccountingProceduresPath), "FSP_Acc_ZRA_AgainstInvHeaderFilling"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.AccountingProceduresPath), "FSP_Acc_ZRA_AgainstInvValidation"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.AccountingProceduresPath), "FSP_Acc_AgainstInvValidation"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.AccountingProceduresPath), "FSP_Acc_AgainstInvBodyFilling"));



                }
            }
            return procedureScript.ToString();
        }

        // Method used to get FIN Procedure script
        private string Get2215Point1FinProceduresScript(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList)
        {
            StringBuilder procedureScript = new StringBuilder();
            for (int i = oldSubReleaseNo; i <= subRelNo; i++)
            {
                if (i == 1)
                {
                    // All thirteen procedures here come from the final goods inventory folder;
                    // together they back the ledger, balance, bank, cash and day book reports that
                    // CreateOrUpdatesReports2215Point1 updates for the same module.
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_Fin_LedgerAllAccounts"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_Fin_LedgerWithProductDetailsReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinLedgerSummaryReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinLedgerReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_Fin_LedgerAccountsStatement"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinCustomerBalancesReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinBalancesAllReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinSupplierBalancesReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinBankBookReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinCashBookReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinDayBookReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinDayBookSummaryReport"));
                    procedureScript.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.FinalGoodsInventoryProceduresPath), "FSP_FinDateWiseDayBookReport"));


                }
            }
            return procedureScript.ToString();
        }

        // Method used to create Reports
        private string CreateOrUpdatesReports2215Point1(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();
            // Walks moduleList like the procedure builder, with the same effect on duplicates and
            // on modules not handled here. ReportFilePath values go straight to the helper, not
            // through GetEnumDescription as the procedure folders do.
            for (int i = 0; i < moduleList.Count; i++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    
                    case GALBEVIKModule.Accounting:
                        // Accounting adds only the stock in/out report, which matches the
                        // FSP_AccInv_StockInOutReport procedure added for the same module.
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.StockReportsPath, "Stock In Out Report"));
                        break;
                    case GALBEVIKModule.FinalGoodsInventory:
                        // The FinalGoodsInventory case updates eleven reports from three report
                        // folders: five ledger reports, three balance reports and three day book
                        // reports.
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.LedgerReportsPath, "Ledger"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.LedgerReportsPath, "Ledger Summary"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.LedgerReportsPath, "Ledger With Product Details"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.LedgerReportsPath, "Ledger All Accounts"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.LedgerReportsPath, "Accounts Statement"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.BalanceReportsPath, "Balances All"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.BalanceReportsPath, "Customer Balances"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.BalanceReportsPath, "Supplier Balances"));                       
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.DayBookReport, "Day Book"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.DayBookReport, "Day Book Summary"));
                        sb.AppendLine(_helper.UserReportsUpdationFromScript(ReportFilePath.DayBookReport, "Date Wise Day Book"));
                        break;
                }
            }

            return sb.ToString();
        }
        #endregion
        #region 2209
        /// <summary>
        /// Only moduleList entries whose description maps to DBMS reach the sub-version builder;
        /// every other module leaves script as it was passed in.
        /// </summary>
        private string Get2209SubVersionScript(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList, string script)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                if (_eth.GetFIModuleEnumByDescription(moduleList[i]) == GALBEVIKModule.DBMS)
                {


                    script = Get2209SubVersion1Script(version, oldSubReleaseNo, subRelNo, moduleList, script);
                }
            }
            return script;
        }

        private string Get2209SubVersion1Script(int version, int oldSubReleaseNo, int subRelNo, List<string> moduleList, string script)
        {

            for (int i = oldSubReleaseNo; i <= subRelNo; i++)
            {
            }
            return script;
        }
        #endregion
    }
}
