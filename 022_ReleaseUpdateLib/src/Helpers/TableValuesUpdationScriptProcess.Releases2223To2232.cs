/*
 * Builds SQL Server upgrade scripts as plain text and never runs them. Each private method takes
 * the script built so far, writes it first, then adds its own batch of statements on new lines and
 * returns the combined string. The methods share no state, so one method's result can be passed as
 * the next method's input, and the statements then sit in the order they were added. The batches
 * change reference and setup tables such as SystemReports, LandevelGSTMenu and
 * LandevelLedgerTabIds, and fill PryContraAccId on ledger rows.
 */
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        /// <summary>
        /// Adds one select-into, update and drop block per TabId and LIdentity pair to fill
        /// PryContraAccId. In most groups, 'PRY' rows take ContraAccountId and 'REV' rows take
        /// AccountId. In the TabId 18 group, both take ContraAccountId. Each update matches on
        /// EntityId alone, so every target row that shares that EntityId gets the value. For
        /// example, if a TabId 6 'PRY' row has EntityId 7 and ContraAccountId 101, every FLedger
        /// row with EntityId 7 gets PryContraAccId 101. A later block that matches EntityId 7
        /// overwrites that value, so the block order matters.
        /// </summary>
        private string Get2232VersionTableValuesUpdationScript(string script)
        {
            // The builder holds only SQL text. The incoming script goes in first so that earlier
            // statements stay ahead of this batch.
            var email = new StringBuilder();
            // AppendLine ends the earlier text with a newline, so the new batch starts on its own
            // line. A null script appends only the newline.
            email.AppendLine(script);
            // Each temp table has its own name and is dropped right after its update, so later
            // blocks never hit an existing object. TabId 27 rows update FI_Trans_CCLedger instead
            // of FLedger. The '#othersTemp' pair joins FHeader and Voucher and takes the header's
            // ContraAccId or AccountId, leaving out the listed MenuItemIds. The last two blocks
            // take TabIds 14 to 17 for exactly those MenuItemIds, straight from FLedger. So TabId
            // 14 to 17 rows get their value from the header or from the ledger, depending on their
            // voucher's menu item.
            email.AppendLine("select ContraAccountId as PryContra,EntityId as EntityId into #cashTempcc  from dbo.FLedger where TabId = 6 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cashTempcc as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #cashTempcc\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #cashTemp1cv  from dbo.FLedger where TabId = 6 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cashTemp1cv as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #cashTemp1cv\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #cardTempcr  from dbo.FLedger where TabId = 7 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cardTempcr as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #cardTempcr\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #cardTemp1crd  from dbo.FLedger where TabId = 7 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cardTemp1crd as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #cardTemp1crd\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #upiTempup  from dbo.FLedger where TabId = 8 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upiTempup as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upiTempup\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #upiTemp1upi  from dbo.FLedger where TabId = 8 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upiTemp1upi as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upiTemp1upi\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #upi2Tempu2 from dbo.FLedger where TabId = 28 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upi2Tempu2 as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upi2Tempu2\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #upi2Temp1uu2  from dbo.FLedger where TabId = 28 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upi2Temp1uu2 as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upi2Temp1uu2\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #refundTemprf  from dbo.FLedger where TabId = 9 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #refundTemprf as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #refundTemprf\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #refundTemp1rfn  from dbo.FLedger where TabId = 9 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #refundTemp1rfn as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #refundTemp1rfn\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #finBodyAmountTempbm  from dbo.FLedger where TabId = 18 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #finBodyAmountTempbm as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #finBodyAmountTempbm\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #finBodyAmountTemp2bm  from dbo.FLedger where TabId = 18 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #finBodyAmountTemp2bm as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #finBodyAmountTemp2bm\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #billvalueTempbv  from dbo.FLedger where TabId = 12 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #billvalueTempbv as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #billvalueTempbv\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #billvalueTemp1bvv from dbo.FLedger where TabId =12 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #billvalueTemp1bvv as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #billvalueTemp1bvv\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #ICTempic  from dbo.FLedger where TabId = 4 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #ICTempic as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #ICTempic\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #ICTemp1icc  from dbo.FLedger where TabId = 4 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #ICTemp1icc as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #ICTemp1icc\r\n\r\nselect h.ContraAccId as PryContra,a.EntityId as EntityId into #othersTemp  from dbo.FLedger a\r\njoin dbo.FHeader h on a.TransId = h.TransId\r\njoin dbo.Voucher v on h.TransId = v.TransId\r\nwhere TabId in(5,10,11,14,15,16,17,19,20,21,22,43,44,25,32,34,35,36,37,38,39,40,41,42,45) and LIdentity ='PRY'\r\nand v.MenuItemId not in(8002,8003,8004,8005,8008,8009,8012,8014,8022,8023,8024,8025,8016,8028)\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #othersTemp as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #othersTemp\r\n\r\nselect h.AccountId as PryContra,a.EntityId as EntityId into #othersTemp1  from dbo.FLedger a\r\njoin dbo.FHeader h on a.TransId = h.TransId\r\njoin dbo.Voucher v on h.TransId = v.TransId\r\nwhere TabId in(5,10,11,14,15,16,17,19,20,21,22,43,44,25,32,34,35,36,37,38,39,40,41,42,45) and LIdentity ='REV'\r\nand v.MenuItemId not in(8002,8003,8004,8005,8008,8009,8012,8014,8022,8023,8024,8025,8016,8028)\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #othersTemp1 as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #othersTemp1\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #csTempcx  from dbo.FLedger where TabId = 26 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #csTempcx as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #csTempcx\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #csTemp1cxx  from dbo.FLedger where TabId =26 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #csTemp1cxx as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #csTemp1cxx\r\n\r\nselect ContraAccountId as PryContra,EntityId as EntityId into #cclederTempclc  from dbo.FLedger where TabId = 27 and LIdentity ='PRY'\r\n\r\nUPDATE dbo.FI_Trans_CCLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cclederTempclc as t1\r\nWHERE FI_Trans_CCLedger.EntityId = t1.EntityId \r\ndrop table #cclederTempclc\r\n\r\nselect AccountId as PryContra,EntityId as EntityId into #cclederTemp1clcc  from dbo.FLedger where TabId =27 and LIdentity ='REV'\r\n\r\nUPDATE dbo.FI_Trans_CCLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #cclederTemp1clcc as t1\r\nWHERE FI_Trans_CCLedger.EntityId = t1.EntityId \r\ndrop table #cclederTemp1clcc\r\n\r\n\r\nselect ContraAccountId as PryContra,h.EntityId as EntityId into #upiTemp23 \r\nfrom dbo.FLedger h\r\njoin dbo.Voucher v on h.TransId = v.TransId\r\nwhere TabId in (14,15,16,17) and LIdentity ='PRY'\r\nand v.MenuItemId in(8002,8003,8004,8005,8008,8009,8012,8014,8022,8023,8024,8025,8016,8028)\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upiTemp23 as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upiTemp23\r\n\r\nselect AccountId as PryContra,h.EntityId as EntityId into #upiTemp234 \r\nfrom dbo.FLedger h\r\njoin dbo.Voucher v on h.TransId = v.TransId\r\nwhere TabId in (14,15,16,17) and LIdentity ='REV'\r\nand v.MenuItemId in(8002,8003,8004,8005,8008,8009,8012,8014,8022,8023,8024,8025,8016,8028)\r\n\r\nUPDATE dbo.FLedger \r\nSET PryContraAccId = t1.PryContra\r\nFROM #upiTemp234 as t1\r\nWHERE FLedger.EntityId = t1.EntityId \r\ndrop table #upiTemp234\r\n");
            // Returns the earlier script followed by this batch, ready to pass to another of these
            // methods.
            return email.ToString();
        }
        /// <summary>
        /// Registers TabId 45 in LandevelLedgerTabIds and a set of MenuItemId and TransType pairs
        /// in LandevelGSTMenu. Every insert is wrapped in an existence check, so running the text
        /// twice adds no second copy.
        /// </summary>
        private string Get2231VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            // The insert gives no column list, so it relies on the table's columns being in
            // TabId-then-name order with no other required columns.
            email.AppendLine("If Not Exists (select * From dbo.LandevelLedgerTabIds where TabId = 45)\r\nBegin\r\ninsert dbo.LandevelLedgerTabIds values (45,'TCSAmount')\r\nend");
            // Each MenuItemId is checked on its own. A row that already exists keeps its current
            // TransType, even if it differs from the value written here, because nothing here
            // updates it.
            email.AppendLine("if not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8089)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8089,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8090)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8090,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8096)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8096,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8289)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8289,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8290)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8290,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8296)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8296,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8613)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8613,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8614)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8614,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 8617)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8617,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 9368)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (9368,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 9374)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (9374,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 2909)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (2909,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 2910)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (2910,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 2916)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (2916,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 2935)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (2935,3)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 2941)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (2941,4)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6214)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6214,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6216)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6216,1)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6220)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6220,2)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6227)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6227,3)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6230)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6230,3)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6235)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6235,4)\r\nend");
            return email.ToString();
        }

        /// <summary>
        /// Replaces one report's options XML, removes report 14017 if it is there, and adds two
        /// names to FSystemTransTables.
        /// </summary>
        private string Get2230VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            // The whole ReportOptions value is overwritten, not merged. The XML sits inside single
            // quotes, so any apostrophe added to it must be doubled for SQL. Its double quotes are
            // escaped only for C#. The Position values 1, 2 and 10 order the three option entries.
            email.AppendLine("update dbo.SystemReports set ReportOptions='<ReportOptions>\r\n  <ReportOptionsData ColumnName=\"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />\r\n  <ReportOptionsData ColumnName=\"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />\r\n  <ReportOptionsData ColumnName=\"BultPrint\" Caption=\"Bulk Print\" DataType=\"Button\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"10\" Width=\"100\" />\r\n</ReportOptions>' where MenuItemId =14624");
            // The existence check turns the delete into a no-op when report 14017 is missing.
            // Get2226VersionTableValuesUpdationScript appends the same guarded statement.
            email.AppendLine("If Exists(Select MenuItemId from dbo.SystemReports where MenuItemId =14017)\r\nBegin\r\nDelete from dbo.SystemReports where MenuItemId = 14017\r\nEnd");
            // The multi-row VALUES list inserts both table names in one statement.
            email.AppendLine("Insert into dbo.FSystemTransTables (TableName) Values\r\n('CYRARELProductBarcodeDetails'),\r\n('FBId')");
            return email.ToString();
        }
        /// <summary>
        /// Removes one user-master entry, points a popup query at another stored procedure,
        /// registers GST menu rows, moves and renames reports, and clears UserLoginDetails.
        /// </summary>
        private string Get2229VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            email.AppendLine("Delete  from dbo.FI_Mst_UserMasters where MenuItemId =6000012");
            // Both Id and GettingQueryId must match. If no row fits, the update changes nothing.
            email.AppendLine("update dbo.LandevelPopupGettingQuery set SPName ='FSP_Production_FGRSPlanningsGettingQuery' where Id = 684 and GettingQueryId = 685");
            // The first statement inserts 19 MenuItemId and TransType pairs at once, without
            // checks. Only 6227, 6230 and 6235 are inserted one at a time behind existence checks.
            // The leading space is ignored by SQL Server.
            email.AppendLine(" Insert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values\r\n(8089,1),(8090,1),(8096,2),(8289,1),(8290,1),(8296,2),(8613,1),(8614,1),(8617,2),\r\n(9368,1),(9374,2),(2909,1),(2910,1),(2916,2),(2935,3),(2941,4),(6214,1),(6216,1),(6220,2)\r\n\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6227)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6227,3)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6230)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6230,3)\r\nend\r\nif not exists(select * From dbo.LandevelGSTMenu where MenuItemId = 6235)\r\nbegin\r\nInsert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (6235,4)\r\nend");
            // Moves the ten listed reports under SubModule 495. The line break inside the IN list
            // is just whitespace in SQL.
            email.AppendLine("Update dbo.SystemReports set SubModule = 495 where MenuItemId in(14100,14101,14102,14107,\r\n14108,14111,14345,14346,14351,14353)");
            email.AppendLine("Update dbo.SystemReports set MenuItemName ='Customer Accounts Report' where MenuItemId = 14203");
            // Changes SubModule and MenuItemName together, for report 14161 only.
            email.AppendLine("update dbo.SystemReports set SubModule = 391,MenuItemName ='Customers Info Report'  where MenuItemId = 14161");
            // This delete has no WHERE clause, so it removes every row in UserLoginDetails.
            email.AppendLine("delete from dbo.UserLoginDetails");
            return email.ToString();
        }
        /// <summary>
        /// Renames one report, replaces the stored BA query text, and registers TabIds 35 to 44
        /// with their names.
        /// </summary>
        private string Get2227VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            email.AppendLine("update dbo.SystemReports set MenuItemName ='Stock Production Barcode Wise Report' where MenuItemId = 14514");
            // This update has no WHERE clause, so every LandevelBA row gets the same Query text.
            // The @@#PendingTypeId@@#, @@#BranchId@@# and @@#AccountId@@# tokens stay in the
            // stored text, and nothing here replaces them. Balance is PendingValue minus the
            // summed PendingSetoffValue, with ISNULL giving 0 when there are no setoffs. For
            // example, 500 with setoffs of 200 and 100 leaves 200 and is listed, while setoffs
            // totalling 500 leave 0 and the row is dropped. Dates use CONVERT style 105
            // (dd-mm-yyyy), and only vouchers with Status 0 are joined.
            email.AppendLine("Update dbo.LandevelBA set Query=' Select a.PendingId as BAPendingId, CONVERT(VARCHAR(10), b.Date, 105) AS BADate,dbo.VoucherSeriesNo(b.TransId) as BAVoucherNo,    b.RefBillNo as BARefBillNo,   CONVERT(VARCHAR(10), b.RefBillDate, 105) AS BARefBillDate,    b.TransId as AgainstTransId,   dbo.MstName(a.PendingBranchId) as BranchId,   dbo.MstName(a.PendingBaseId) as AccountId,   PendingValue as BAPendingRaised,    (Select a.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps Where a.PendingId = ps.PendingId),0)) as BABalance    From dbo.Pending a  Join dbo.FHeader b ON a.TransId=b.TransId  join dbo.Voucher v on v.TransId=b.TransId and v.Status=0    Where a.PendingTypeId IN(@@#PendingTypeId@@#)  And a.PendingBranchId in (@@#BranchId@@#)    And a.PendingBaseId =  @@#AccountId@@# and (Select a.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps Where a.PendingId = ps.PendingId),0)) > 0  order by b.Date,BAVoucherNo '");
            // Each of the ten TabIds is guarded separately, so a partly filled table only gets the
            // missing entries. The column list names TabId and TabName explicitly.
            email.AppendLine(" if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 35)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values (35,'Auto_JI_LabourNet')\r\n end\r\n  if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 36)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values (36,'Auto_JB_Adv')\r\n end\r\n  if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 37)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values (37,'Auto_BodyAmount')\r\n end\r\n  if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 38)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values (38,'ASMSIPAV')\r\n end\r\n   if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 39)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (39,'ASMSIPCGST')\r\n end\r\n if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 40)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (40,'ASMSIPSGST')\r\n end\r\n if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 41)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (41,'ASMSIPIGST')\r\n end\r\n if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 42)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (42,'Hypothecation')\r\n end\r\n if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 43)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (43,'Cess')\r\n end\r\n if not exists (select TabId From dbo.LandevelLedgerTabIds where TabId = 44)\r\n Begin\r\n insert Into dbo.LandevelLedgerTabIds(TabId,TabName) Values  (44,'CessPer1K')\r\n end");
            return email.ToString();
        }
        /// <summary>
        /// Copies sales and purchase accounts into the return-account columns, renames and removes
        /// reports, moves some GST headers from TransType 3 to 4, and adjusts one popup column
        /// width.
        /// </summary>
        private string Get2226VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            // The string holds two UPDATE statements separated by a newline and indentation.
            // Neither has a WHERE clause, so every MstBranchPreferences row is changed. Any
            // earlier return-account value is lost.
            email.AppendLine("update dbo.MstBranchPreferences set SalesReturnAccId = SalesAccId\r\n                                              update dbo.MstBranchPreferences set PurchaseReturnAccId = PurchaseAccId");
            email.AppendLine("update dbo.SystemReports set MenuItemName='Deposit Interest Calculations Report' where MenuItemId = 14412");
            email.AppendLine("delete from dbo.SystemReports where MenuItemId in (14509,14510,14511,14513,14536,14537,14538)");
            // Only headers whose voucher has Status 0 and a MenuItemId from
            // dbo.GetMultiMenuItemIds are changed. That function gets the comma-separated list as
            // one string, and its MenuItemId column supplies the IN list. Headers with TransType 3
            // outside that set keep 3.
            email.AppendLine("Update dbo.FI_Trans_GSTHeader set TransType = 4 where TransType = 3 \r\n            and TransId in (select TransId From dbo.Voucher where MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('8136,8137,8336,8337,8628,8629,9393')) and status = 0)");
            // Width is set to 120 only on the row matching both MenuItemId 8330 and Id 644. When
            // that row is missing, the guard skips the update.
            email.AppendLine("If  exists (select MenuItemId from dbo.LandevelAssignPopupBAData where MenuItemId =8330 and Id =644) \r\n            Begin\r\n            update dbo.LandevelAssignPopupBAData set Width =120 where MenuItemId =8330 and Id =644\r\n            End");
            // This is the same guarded delete that Get2230VersionTableValuesUpdationScript
            // appends. When both run, the second finds nothing and does nothing.
            email.AppendLine("If Exists(Select MenuItemId from dbo.SystemReports where MenuItemId =14017)\r\n            Begin\r\n            Delete from dbo.SystemReports where MenuItemId = 14017\r\n            End");
            return email.ToString();
        }
        /// <summary>
        /// Resets ExistingTransactionId on three reports, removes a list of reports plus report
        /// 14557 and its buttons, renames two reports, adds two GST menu rows and sets IsHidden on
        /// three reports.
        /// </summary>
        private string Get2225VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            // The value is written as the string '0'. Get2224VersionTableValuesUpdationScript
            // writes it as the number 0, so SQL Server converts whichever form does not match the
            // column's type.
            email.AppendLine("update dbo.SystemReports set ExistingTransactionId ='0' where MenuItemId in (14460,14459,14461)");
            // This is the same MenuItemId list that Get2224VersionTableValuesUpdationScript
            // deletes. If that runs first, this delete finds no rows.
            email.AppendLine("DELETE from dbo.SystemReports where  MenuItemId in(14159,14160,14165,14166,14193,14194,14128,14169,14170,14171,14172,14347,\r\n14348,14349,14364,14376,14367,14369,14370,14371)");
            email.AppendLine("delete from dbo.SystemReports where MenuItemId = 14557 ");
            // Button rows are matched on ReportId, not MenuItemId. This removes the 8130 and 14557
            // button that Get2223VersionTableValuesUpdationScript inserts, so running both in that
            // order leaves no such row.
            email.AppendLine("delete from dbo.LandevelReportButton where  ReportId=14557");
            // One appended string holds two UPDATE statements, one for report 14011 and one for
            // 14012.
            email.AppendLine("update dbo.SystemReports set MenuItemName ='Supplier Debit Notes Report' where MenuItemId = 14011\r\n            update dbo.SystemReports set MenuItemName ='Customer Credit Notes Report' where MenuItemId = 14012");
            // Adds two pairs with TransType 9 and 10 in one multi-row insert, with no existence
            // check.
            email.AppendLine("Insert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values (8025,9),(8023,10) ");
            email.AppendLine("update dbo.SystemReports set IsHidden =1  where MenuItemId in(14134,14143,14553)");
            return email.ToString();
        }
        /// <summary>
        /// Resets ExistingTransactionId on a list of reports, deletes a list of reports, copies
        /// each storage bin's branch from its location, and registers an admin sync task with one
        /// detail row.
        /// </summary>
        private string Get2224VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            email.AppendLine("update dbo.SystemReports set ExistingTransactionId =0 where MenuItemId in(14088,14089,14090,14095,14113,14114,14079,14080,14081,\r\n14082,14083,14084,14110,14116,14117,14119,14183,14373,14382)");
            email.AppendLine("DELETE from dbo.SystemReports where  MenuItemId in(14159,14160,14165,14166,14193,14194,14128,14169,14170,14171,14172,14347,\r\n14348,14349,14364,14376,14367,14369,14370,14371)");
            // Each MstStorageBinProperties row takes BranchId from the MstLocationBranches row
            // whose MstId equals its LocationId. Rows with no such location row keep their current
            // BranchId.
            email.AppendLine("UPDATE dbo.MstStorageBinProperties \r\nSET BranchId = t1.BranchId\r\nFROM dbo.MstLocationBranches as t1\r\nWHERE MstStorageBinProperties.LocationId = t1.MstId ");
            // The task row and the detail row on the next line are both keyed by MenuItemId 9959
            // and are appended in that order.
            email.AppendLine("Insert into dbo.Sync_AdminTasks (MenuItemId) values (9959) ");
            email.AppendLine(" Insert into dbo.Sync_AdminTasksDetails(MenuItemId, TableName) values(9959, 'Features')");
            return email.ToString();
        }
        /// <summary>
        /// Adds a sync detail row, adds one report button if it is missing, and resets
        /// ExistingTransactionId on twelve reports.
        /// </summary>
        private string Get2223VersionTableValuesUpdationScript(string script)
        {
            var email = new StringBuilder();
            email.AppendLine(script);
            // This insert has no existence check.
            email.AppendLine("Insert into dbo.Sync_AdminTasksDetails (MenuItemId,TableName) values(9900,'CompanyLogo')");
            // The check matches both MenuItemId 8130 and ReportId 14557, so running it again adds
            // no second button. The values set TabName 'H0', Position 10, Width 60, Caption 'OSS'
            // and IsHide 0.
            email.AppendLine("If not exists (select MenuItemId From dbo.LandevelReportButton where MenuItemId = 8130 and ReportId =  14557)\r\n            Begin\r\n            Insert into dbo.LandevelReportButton (MenuItemId,ReportId,TabName,Position,Width,Caption,IsHide) values\r\n            (8130,14557,'H0',10,60,'OSS',0)\r\n            end");
            // Every listed report gets ExistingTransactionId 0, whatever its earlier value.
            email.AppendLine("update dbo.SystemReports set ExistingTransactionId = 0 where MenuItemId in(14125,14133,14378,14552,14141,14144,14137,14140,14146,14153,14147,14118)");
            return email.ToString();
        }
    }
}
