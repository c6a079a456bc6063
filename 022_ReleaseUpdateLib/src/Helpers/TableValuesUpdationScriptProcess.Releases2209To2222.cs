/*
 * Builds the data-update SQL for a series of releases as text, with one private method per
 * release. Each method copies the script it is given into a new StringBuilder, appends its own
 * batches with AppendLine and returns the combined string. Passing one method's result into
 * another therefore gives a script whose statements run in call order. The methods share no fields
 * or other state, so the only order they rely on is the order of statements inside each one and
 * the order a caller chains them in. The SQL backfills tables from existing rows, inserts fixed
 * menu, report, sync and lookup ids, and renames or deletes rows by fixed id. Most inserts carry
 * no existence check, so running the output twice on one database adds many rows again.
 */
using System;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        /// <summary>
        /// Backfills the GST transaction tables from existing vouchers and registers the GST menu
        /// mapping, after the incoming script. The GST inserts have no existence check, so this
        /// script must run only once per database, or rows are added again.
        /// </summary>
        private string Get2222VersionTableValuesUpdationScript(string script)
        {
            // Further down, six groups share one shape: a temp table of menu ids from
            // dbo.GetMultiMenuItemIds, one FI_Trans_GSTHeader row per voucher on those menus, then
            // that voucher's FI_Trans_GSTProducts lines. Headers inner-join FHeader and
            // FSecHeader, so a voucher lacking either gets no header, yet its lines, joined only
            // to Voucher, are still copied. TransType 3 and 4 copy FProducts lines with IsCDTab 0
            // and FChargesDeductions lines with IsCDTab 1. TransType 5 to 8 copy FAccounts lines,
            // all with IsCDTab 0. These inserts name no target columns, so each select must match
            // the table's column order.
            StringBuilder sb = new StringBuilder();
            // The incoming script comes first, so earlier versions' statements run before this
            // version's. Every method below keeps that order.
            sb.AppendLine(script);
            // These fixed-id deletes and the update affect nothing when the target row is missing,
            // so they can be rerun.
            sb.AppendLine("update dbo.Mst set Code = '3' where MstId = 10009100000201");
            // Deletes by MenuItemId, so every report button on menu 6107 goes, however many rows
            // that is.
            sb.AppendLine("Delete from dbo.LandevelReportButton where MenuItemId = 6107");
            // Deletes by TypeId, so all tool rows of type 1141 are removed whatever their own ids.
            sb.AppendLine("Delete from dbo.FI_Mst_ToolMst where TypeId =1141 ");
            // Ids 501 and 502 are guarded by "if not exists", so rerunning this part adds nothing.
            // Ids already present keep their old Name and SPName.
            sb.AppendLine("if not exists(select Id from dbo.LandevelCustomReportOptions where Id = 501)\r\n" +
                "            begin\r\n" +
                "            Insert into LandevelCustomReportOptions (Id,Name,SPName) values (501,'SocAllDepAccs','FSP_Soc_GetAllDepositAccounts')\r\n" +
                "            end\r\n" +
                "            if not exists(select Id from dbo.LandevelCustomReportOptions where Id = 502)\r\n" +
                "            begin\r\n" +
                "            Insert into LandevelCustomReportOptions (Id,Name,SPName) values (502,'SocAllLoanAccs','FSP_Soc_GetAllLoanAccounts')\r\n" +
                "            end");
            // The TransType given to each menu here must match the literal TransType used for the
            // same menus in the backfill below. For example, 8129 is 3 in both places and 8136 is
            // 4. If one side changes, the other must change with it.
            sb.AppendLine("Insert Into dbo.LandevelGSTMenu(MenuItemId,TransType) Values\r\n" +
                "            (8129,3),(8130,3),(8136,4),(8137,4),(8329,3),(8330,3),(8336,4),(8337,4),\r\n" +
                "            (8624,3),(8625,3),(8628,4),(8629,4),(9386,3),(9393,4),(8012,5),(8014,6),\r\n" +
                "            (8022,7),(8024,8),(2961,3),(2994,4)");
            // A "select into" creates each temp table, and it fails if a table of that name
            // already exists in the session. That is why each group uses its own name and all six
            // are dropped together at the end.
            sb.AppendLine("select MenuItemId into #tempSIMenu From dbo.GetMultiMenuItemIds('8129,8130,8329,8330,8624,8625,9386')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,3 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId from #tempSIMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FProducts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId from #tempSIMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab \r\n" +
                "            from dbo.FChargesDeductions a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId from #tempSIMenu)\r\n" +
                "\r\n" +
                "            select MenuItemId into #tempSRMenu From dbo.GetMultiMenuItemIds('8136,8137,8336,8337,8628,8629,9393')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId from #tempSRMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FProducts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId from #tempSRMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab \r\n" +
                "            from dbo.FChargesDeductions a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId from #tempSRMenu)\r\n" +
                "\r\n" +
                "            select MenuItemId into #temoBEMenu From dbo.GetMultiMenuItemIds('8012')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,5 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId From #temoBEMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Amount as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FAccounts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId From #temoBEMenu)\r\n" +
                "\r\n" +
                "            select MenuItemId into #temoBIMenu From dbo.GetMultiMenuItemIds('8014')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,6 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId From #temoBIMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Amount as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FAccounts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId From #temoBIMenu)\r\n" +
                "\r\n" +
                "            select MenuItemId into #temoDNMenu From dbo.GetMultiMenuItemIds('8022')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,7 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId From #temoDNMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Amount as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FAccounts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId From #temoDNMenu)\r\n" +
                "\r\n" +
                "            select MenuItemId into #temoCNMenu From dbo.GetMultiMenuItemIds('8024')\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTHeader\r\n" +
                "            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,8 as TransType\r\n" +
                "            from dbo.Voucher a\r\n" +
                "            join dbo.FHeader b on a.TransId = b.TransId\r\n" +
                "            join dbo.FSecHeader c on a.TransId = c.TransId\r\n" +
                "            where a.MenuItemId in (select MenuItemId From #temoCNMenu)\r\n" +
                "\r\n" +
                "            Insert into dbo.FI_Trans_GSTProducts \r\n" +
                "            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Amount as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\n" +
                "            from dbo.FAccounts a \r\n" +
                "            join dbo.Voucher v on a.TransId =v.TransId\r\n" +
                "            where v.MenuItemId in (select MenuItemId From #temoCNMenu)\r\n" +
                "\r\n" +
                "            drop table #temoBEMenu,#temoBIMenu,#temoCNMenu,#temoDNMenu,#tempSIMenu,#tempSRMenu");
            // Returns the incoming script with this version's statements appended. Each statement
            // ends in a line break.
            return sb.ToString();
        }
        /// <summary>
        /// Id 5 is inserted with no existence check, so a second run tries to add the same Id
        /// again.
        /// </summary>
        private string Get2221VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // Unlike ids 501 and 502 in the 2222 method, this insert is not wrapped in "if not
            // exists". It names its three columns, so the column order of
            // LandevelCustomReportOptions does not matter here.
            sb.AppendLine("Insert into LandevelCustomReportOptions (Id,Name,SPName) values(5,'SocDepAccs','FSP_Soc_GetDepositAccountsForReport')");
            // Returns the input followed by this single insert line.
            return sb.ToString();
        }
        /// <summary>
        /// Removes the ShowPAndLAccAsDiffInBS option and menu 13065. It renames reports 14414 and
        /// 14416 and moves both to SubModule 624.
        /// </summary>
        private string Get2220VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // Deletes by name rather than by id, so every options row called
            // ShowPAndLAccAsDiffInBS goes, and a later run finds none to delete.
            sb.AppendLine("delete from dbo.options where OptionName='ShowPAndLAccAsDiffInBS'");
            // Only the Menu row for 13065 is removed; this method deletes nothing else keyed on
            // 13065.
            sb.AppendLine("Delete from dbo.Menu where MenuItemId = 13065");
            // Both updates travel in one appended string and each changes the name and SubModule
            // together. A report id that is absent just updates no rows, so rerunning this leaves
            // the same result.
            sb.AppendLine("update dbo.SystemReports set MenuItemName='Deposits Ledger',SubModule = 624 where MenuItemId = 14414\r\n" +
            "            update dbo.SystemReports set MenuItemName='Loans Ledger',SubModule = 624 where MenuItemId = 14416");
            // Returns the input plus the two deletes and the two-update batch, in that order.
            return sb.ToString();
        }
        /// <summary>
        /// Registers sync task 8150, renames two user reports, moves user reports numbered below
        /// 7000000 into SystemReports, renumbers user role types 0 to 2 and renames two menus.
        /// </summary>
        private string Get2218VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // There are no existence checks on these sync task inserts. Each MenuItemId is listed
            // with the tables that are synchronised under it.
            sb.AppendLine("Insert into dbo.Sync_AdminTasks (MenuItemId) values (8150) ");
            // Each pair is (MenuItemId, TableName), so adding another table for this task means
            // another (8150,'Name') pair. All three point at the single 8150 task row inserted
            // just above.
            sb.AppendLine("Insert into dbo.Sync_AdminTasksDetails (MenuItemId,TableName) values\r\n" +
                "             (8150,'AccSchemesHeader'), (8150,'AccSchemesBranch'), (8150,'AccSchemesFreeProducts')");
            // Each rename runs only when its report row exists. Otherwise nothing happens.
            sb.AppendLine(" if exists (select MenuItemId From dbo.UserReports where MenuItemId = 14351)\r\n" +
                "            Begin\r\n" +
                "            update dbo.UserReports set MenuItemName = 'Stock Valuation Wt Avg Report' where MenuItemId =14351\r\n" +
                "            End\r\n" +
                "\r\n" +
                "            if exists (select MenuItemId From dbo.UserReports where MenuItemId = 14353)\r\n" +
                "            Begin\r\n" +
                "            update dbo.UserReports set MenuItemName = 'Stock Valuation Wt Avg With PriceList Report' where MenuItemId = 14353\r\n" +
                "            End");
            // The copy into SystemReports has to run before the delete in the same block.
            // Reversing them would drop those UserReports rows without moving them.
            sb.AppendLine("if exists(select MenuItemId From dbo.UserReports where MenuItemId < 7000000)\r\n" +
                "            Begin\r\n" +
                "            Insert into dbo.SystemReports (MenuItemId,MenuItemName,SubModule,Query,ReportOptions,ReportColumns,\r\n" +
                "            Position,ExistingReportMenuItemId,ExistingTransactionId,IsHidden)\r\n" +
                "            select MenuItemId,MenuItemName,SubModule,Query,ReportOptions,ReportColumns,\r\n" +
                "            Position,ExistingReportMenuItemId,ExistingTransactionId,IsHidden \r\n" +
                "            from dbo.UserReports where MenuItemId < 7000000\r\n" +
                "            delete from dbo.UserReports where MenuItemId < 7000000\r\n" +
                "            End");
            // This check reads SystemReports, so it also sees rows the block above has just moved
            // out of UserReports. A UserReports row 14079 would be moved first and then get
            // ExistingTransactionId 8092. Likewise, 14351 and 14353 are under 7000000, so they are
            // renamed before the move and carry the new names into SystemReports.
            sb.AppendLine("if exists(select MenuItemId From dbo.SystemReports where MenuItemId = 14079)\r\n" +
                "            Begin\r\n" +
                "            update dbo.SystemReports set ExistingTransactionId = 8092 where MenuItemId = 14079 \r\n" +
                "            End");
            // Role types 0, 1 and 2 map to three separate new ids. None of the new values is 0, 1
            // or 2, so the order of the three updates does not change the result.
            sb.AppendLine("update dbo.MstUserRoleType set UserRoleTypeId =10009100000210 where UserRoleTypeId = 0\r\n" +
                "            update dbo.MstUserRoleType set UserRoleTypeId = 10009100000211 where UserRoleTypeId = 1\r\n" +
                "            update dbo.MstUserRoleType set UserRoleTypeId = 10009100000212 where UserRoleTypeId = 2");
            // The inserted row refers to 10009100000210, which exists only after the role-type
            // update above runs. This statement has to stay after it.
            sb.AppendLine("if not exists(select MstId from dbo.MstUserRoleType Where MstId = 10010100000066)\r\n" +
                "            begin\r\n" +
                "            Insert into dbo.MstUserRoleType (MenuItemId, MstId,UserRoleTypeId) values\r\n" +
                "            (9902,10010100000066,10009100000210)\r\n" +
                "            end");
            // Only 9860 is checked. The 9861 rename runs whenever 9860 exists.
            sb.AppendLine("if exists(select MenuItemId From dbo.Menu where MenuItemId = 9860)\r\n" +
                "            begin\r\n" +
                "            update dbo.Menu  set MenuItemName ='E-Way Bill Setup' where MenuItemId = 9860\r\n" +
                "            update dbo.Menu  set MenuItemName ='EInvoice Setup' where MenuItemId = 9861\r\n" +
                "            end");
            // Returns the input followed by the eight appended blocks in the order they were
            // added. The role-type insert relies on that order.
            return sb.ToString();
        }
        /// <summary>
        /// Backfills voucher series and number into save history, adds ledger tab ids 27 and 28,
        /// and registers fourteen sync tasks together with the tables synchronised under them.
        /// </summary>
        private string Get2216VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // Copies VS and VN from Voucher onto each save-history row with the same TransId.
            // History rows with no matching voucher keep their values.
            sb.AppendLine("UPDATE dbo.FI_Trans_VoucherSaveHistory \r\n" +
            "            SET VS = t1.VS,VN=t1.VN\r\n" +
            "            FROM dbo.Voucher as t1\r\n" +
            "            WHERE FI_Trans_VoucherSaveHistory.TransId = t1.TransId ");
            // This insert has no column list, so the values must follow LandevelLedgerTabIds'
            // column order: the id first, then the name.
            sb.AppendLine("insert into dbo.LandevelLedgerTabIds values \r\n" +
            "            (27,'ExchangeFlucAmount'),\r\n" +
            "            (28,'UPI2')");
            // -3 has a task row here, and below it is linked to UserDefinedMenu. Some task ids,
            // such as 9938, get no detail rows in this script.
            sb.AppendLine("Insert into dbo.Sync_AdminTasks (MenuItemId) \r\n" +
            "            values (-3),(9905),(1189),(9900),(9943),(9917),(9921),(9918),(9803),(9804),(9925),(9956),(9938),(9919) ");
            // Sixteen pairs cover thirteen of the fourteen task ids inserted above. 9900 carries
            // four tables and each of the other covered ids carries one.
            sb.AppendLine("Insert into dbo.Sync_AdminTasksDetails (MenuItemId,TableName) values\r\n" +
                "             (9905,'UserRights'),\r\n" +
                "             (1189,'CurrencyExchangeRates'),\r\n" +
                "             (9900,'CompanyDetails'),\r\n" +
                "             (9900,'CompanyBankInfo'),\r\n" +
                "             (9900,'PeriodLocking'),\r\n" +
                "             (9900,'HospDoctorPrescribedMedicines'),\r\n" +
                "             (9943,'AuthConfig'),\r\n" +
                "             (9921,'Options'),\r\n" +
                "             (9803,'FApplicationSettings'),\r\n" +
                "             (9804,'UserShortcuts'),\r\n" +
                "             (9925,'VoucherSeriesConfigurationData'),\r\n" +
                "             (-3,'UserDefinedMenu'),\r\n" +
                "             (9917,'SendingMailInfo'),\r\n" +
                "             (9918,'SMSConfiguration'),\r\n" +
                "             (9956,'LandevelDBConfig'),\r\n" +
                "             (9919,'BarcodeConfiguration')");
            // Returns the input followed by the four appended statements in order. The history
            // backfill comes first but reads only Voucher, so it does not depend on the inserts
            // after it.
            return sb.ToString();
        }
        /// <summary>
        /// Rewrites the stored code and the parameter list of LandevelFunctions row 558. If no row
        /// has FunctionId 558, the update changes nothing.
        /// </summary>
        private string Get2215VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            // The stored function returns hunit when unitId is "0" and unitId otherwise. With
            // hunit "5", unitId "0" gives "5" and unitId "7" gives "7". A null unitId fails the
            // null check, so the else branch returns null. FunctionParameter lists @@#HUnitId then
            // @@#UnitId, the same order as Process's parameters hunit and unitId.
            sb.AppendLine(script);
            // FunctionCode is a JSON document that holds C# source, inside a SQL string, inside a
            // C# literal. Each layer has its own escaping. "\\r\\n" here reaches SQL as \r\n, and
            // the JSON reader turns that into a line break. "\\\"" reaches SQL as \", which is a
            // JSON-escaped quote.
            sb.AppendLine("\r\n"+
                "update dbo.LandevelFunctions set FunctionCode='{\"Code\":{\"FunctionCode\":{\"FunctionCode\":\"using System;\\r\\nusing System.Data.SqlClient;\\r\\nnamespace HUnitIdAddToBodyFun\\r\\n{\\r\\n    public class Landevel\\r\\n    {\\r\\n        public static string Process(string hunit, string unitId)\\r\\n        {\\r\\nif(  unitId!=null && unitId.Equals(\\\"0\\\"))\\r\\n{\\r\\n    return hunit;\\r\\n}\\r\\nelse\\r\\n{\\r\\nreturn unitId;\\r\\n}\\r\\n        }\\r\\n    }\\r\\n}\"}}}'\r\n" +
                ",FunctionParameter='@@#HUnitId,@@#UnitId'\r\n"+
                "Where FunctionId = 558\r\n");
            // Returns the input followed by one update batch, which starts on a blank line because
            // of its leading line break.
            return sb.ToString();
        }
        /// <summary>
        /// Registers transaction table names and adds one FTP settings row, both without existence
        /// checks.
        /// </summary>
        private string Get2213VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // Registers these names in FSystemTransTables, one row per table. There is no
            // existence check, so a rerun adds them again.
            sb.AppendLine("Insert into dbo.FSystemTransTables (TableName) Values\r\n" +
                                            "                                            ('AccHeader'),('AccSalesHeader'),('EditedMst'),('EditVoucherSynchronizationData'),\r\n" +
                                            "                                            ('DALDEFENHeader'),('DALDEFENOthHeader'),('DALDEFENProducts'),('DALDEFENSalesHeader'), \r\n" +
                                            "                                            ('FAccounts'), ('FBRates'), ('FBarcodeMst'), ('FBAttributes'), ('FBarcodeSeries'), \r\n" +
                                            "                                            ('FBillsAdj'), ('FBRSBody'), ('FBuyBack'), ('FBToken'), ('FBWSP'),\r\n" +
                                            "                                            ('FChargesDeductions'),('FCompositeProducts'),('FCurrentStock'),\r\n" +
                                            "                                            ('FCustomerEditSyncData'),('FCustomerMst'),('FCustomerMstEdit'),('FCustomerSyncData'),\r\n" +
                                            "                                            ('FHeader'),('FLandedCost'),('FLedger'),('FLinkedData'),('FLinkedDataSetoff'),('FLoyalityLedger'),\r\n" +
                                            "                                            ('FMultiCurrency'),('FMultiUnits'),('FOtherCosts'),('FPendingBranch'),('FProducts'),('FSecHeader'),('FStockLedger'),\r\n" +
                                            "                                            ('FStockValuation'),('FTransReasons'),('FVoucherDelete'),('ESDMetaData'),('ESDTransData'),\r\n" +
                                            "                                            ('FEInvoice'),('FVoucherDocuments'),('FVoucherEdit'),('GSP_MetaData'),('GSP_SignedInvCode'),('GSP_SignedInvData'),\r\n" +
                                            "                                            ('GSP_SignedQRCode'),('GSP_SignedQRData'),('GSP_TransData'),('GSP_TransDispDetails'),('GSP_TransEInCancelData'),('GSP_TransEWBCancelData'),\r\n" +
                                            "                                            ('GSP_TransEWBData'),('GSP_TransEWBDetails'),('GSP_TransResponseMetaData'),('GSP_TransShipDetails'),('GV_TransHeaderData'),\r\n" +
                                            "                                            ('JwlCurrentStock'),('JwlHeader'),('JwlProducts'),('JwlRackTransfers'),('JwlSalesHeader'),('JwlStonesDetails'),('LineWiseOtherCosts'),('LinkedTransId'),\r\n" +
                                            "                                            ('MaxTransEntityId'),('MaxEntityIdData'),('MRAcceptedRejectedInfo'),('OfflineBranchesInfo'),('OtherCosts'),('Pending'),('PendingSetoff'),\r\n" +
                                            "                                            ('PendingsForBST'),('CYRARELHeader'),('CYRARELHoldStock'),('CYRARELProducts'),('CYRARELSalesHeader'),('CYRARELStockPanningData'),('SMBarcodeMst'),\r\n" +
                                            "                                            ('SMBarcodes'),('SMCurrentStock'),('SMFBRates'),('SMHeader'),('SMHoldStock'),('SMMultipleRates'),('SMProducts'),('SMSalesHeader'),\r\n" +
                                            "                                            ('StockConversionOutput'),('TransDelete'),('VoucherCancel'),('VoucherDelete'),('VoucherDocuments'),('VoucherEdit'),('VoucherSynchronizationData'),\r\n" +
                                            "                                            ('PendingId'),('TransId'),('Voucher')");
            // Adds FTPCredentials row 101 with its six columns named. Like the insert above, it
            // has no existence check, so a rerun tries to insert id 101 again.
            sb.AppendLine("Insert into dbo.FTPCredentials (Id,FTPURL,FTPPort,UserName,FTPPassword,FolderName)Values\r\n" +
                                                           "                                                           (101,'203.0.113.10',2016,'<FTP_USER>','<FTP_PASSWORD>','FIReleases')");
            return sb.ToString();
        }
        /// <summary>
        /// Copies product rates into the stock ledger and resets the touch-menu rows for menus
        /// 14118 and 14119. The touch-menu insert has no column list, so each pair such as
        /// (14118,1) follows LandevelAssignTouchMenu's column order, and an added column on that
        /// table would make the insert fail.
        /// </summary>
        private string Get2212VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(script);
            // Copies each product line's Rate onto the stock-ledger row with the same TransId and
            // row number. Ledger rows with no matching product line are left unchanged.
            sb.AppendLine("UPDATE dbo.FStockLedger \r\n" +
                                            "                                            SET Rate = t1.Rate\r\n" +
                                            "                                            FROM dbo.FProducts as t1\r\n" +
                                            "                                            WHERE FStockLedger.TransId = t1.TransId AND FStockLedger.RNo = t1.Rno");
            // The delete runs first, so the insert that follows leaves exactly one row each for
            // 14118 and 14119, even on a rerun.
            sb.AppendLine("delete from dbo.LandevelAssignTouchMenu where MenuItemId IN(14118,14119)\r\n" +
                                            "                                            Insert into dbo.LandevelAssignTouchMenu Values(14118,1),(14119,1)");
            // Returns the input followed by the stock-ledger update and the touch-menu batch.
            return sb.ToString();
        }
        /// <summary>
        /// Builds FApplicationSettings rows under menu 9803 from ApplicationSettings and
        /// Preferences. A user found in both ends with font, screen, format and decimal settings. A
        /// user found only in ApplicationSettings gets no Preferences values from this script. A
        /// user found only in Preferences gets a row from the last insert, and this script does not
        /// set that row's font and screen columns.
        /// </summary>
        private string Get2209VersionTableValuesUpdationScript(string script)
        {
            StringBuilder sb = new StringBuilder();
            // After the first insert, #temp1 numbers, by ROW_NUMBER ordered by UserId, the
            // Preferences users who now have a settings row. The while loop then copies six
            // Preferences columns to those users one at a time. With three such users, @rowno
            // takes 1, 2 and 3 and the loop stops at 4; with none, the count is 0 and the body
            // never runs. The updates filter only on UserId, so every FApplicationSettings row of
            // that user changes, not only the 9803 rows.
            sb.AppendLine(script);
            // Moves per-user display settings into FApplicationSettings under menu 9803. The first
            // insert copies the font and screen settings from ApplicationSettings.
            sb.AppendLine("Insert into dbo.FApplicationSettings (MenuItemId,TransId,UserId,AppFontType,AppFontStyle,AppFontSize,AppScreenSize)\r\n" +
                                        "                                        select 9803,TransId,UserId,AppFontType,AppFontStyle,AppFontSize,AppScreenSize from dbo.ApplicationSettings\r\n" +
                                        "                                        select  UserId, ROW_NUMBER() over(order by UserId) as RNo into #temp1  from dbo.Preferences\r\n" +
                                        "                                        where UserId in(select UserId from dbo.FApplicationSettings)\r\n" +
                                        "                                        declare @rowno int set @rowno =1\r\n" +
                                        "                                        declare @rownocount int set @rownocount = (select Count(UserId) from #temp1)\r\n" +
                                        "                                        while(@rowno <= @rownocount)\r\n" +
                                        "                                        begin\r\n" +
                                        "                                        update dbo.FApplicationSettings set DateFormat = (select DateFormat from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        update dbo.FApplicationSettings set QtyDecimalPlaces = (select QtyDecimalPlaces from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        update dbo.FApplicationSettings set RateDecimalPlaces = (select RateDecimalPlaces from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        update dbo.FApplicationSettings set AmountDecimalPlaces = (select AmountDecimalPlaces from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        update dbo.FApplicationSettings set IntegrationMode = (select IntegrationMode from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        update dbo.FApplicationSettings set AmountFormat = (select AmountFormat from dbo.Preferences Where UserId =(select UserId from #temp1 Where RNo = @rowno)) Where UserId =(select UserId from #temp1 Where RNo = @rowno)\r\n" +
                                        "                                        set @rowno = @rowno+1\r\n" +
                                        "                                        end\r\n" +
                                        "                                        drop table #temp1\r\n" +
                                        "                                        Insert into dbo.FApplicationSettings (MenuItemId,TransId,UserId,DateFormat,QtyDecimalPlaces,RateDecimalPlaces,AmountDecimalPlaces,IntegrationMode,AmountFormat)\r\n" +
                                        "                                        select 9803,TransId,UserId,DateFormat,QtyDecimalPlaces,RateDecimalPlaces,AmountDecimalPlaces,IntegrationMode,AmountFormat from dbo.Preferences\r\n" +
                                        "                                        where UserId not in(select UserId from dbo.FApplicationSettings) ");
            // The batch drops #temp1 before its final insert, so a later "select into #temp1" in
            // the same session does not clash with it. The final insert uses "not in" to skip
            // users the loop has already filled. The result is the input plus this one batch.
            return sb.ToString();
        }
    }
}
