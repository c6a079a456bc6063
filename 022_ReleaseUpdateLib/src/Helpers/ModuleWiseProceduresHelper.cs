/*
 * Builds the text of SQL scripts for a release update and returns it to the caller without running
 * it. The statements included depend on a list of module descriptions. AlterOrCreateAllProcedures
 * always gathers two shared procedure scripts through the FISetupHelper, then adds procedure
 * scripts for each recognised module. ModuleWiseTablesUpdation picks one private per-version
 * method by exact version number, and that method emits literal data-change SQL for the Inventory
 * module only. Both public entry points create _eth before anything else, because every module
 * lookup, including those in the private per-version methods, goes through it.
 */
using CalroVio.Helpers;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio.Enums;
using Helper = WelneTor.Helpers.FISetupHelper;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// Both helpers are fields of a struct. _helper keeps no state, so its default value works;
        /// _eth is created at the start of each public entry point.
        /// </summary>
        private Helper _helper;
        private EnumsDescHelper _eth;

        #region NEWLY CREATED PROCEUDRES
        /// <summary>
        /// Returns one string holding the procedure scripts, each followed by a line break from
        /// AppendLine. The two shared procedures always come first, then each module's procedures
        /// in moduleList order. An empty moduleList yields just the two shared scripts. For
        /// example, a list whose only entry maps to WorkFlow yields six scripts: the two shared
        /// ones, then the four WorkFlow ones in the order listed in that case. A duplicate module
        /// entry appends its scripts a second time.
        /// </summary>
        public string AlterOrCreateAllProcedures(List<string> moduleList)
        {
            // The lookups in the loop below depend on _eth, so it is created before any module is
            // read.
            _eth = new EnumsDescHelper();
            StringBuilder sb = new StringBuilder();
            // Each script is found in two steps: GetEnumDescription turns the FileNamePathName
            // value into its description text, and PreprareAllFSPQuery builds the script text from
            // that description.
            sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_FI_GetUserWiseItemMasterCodeRuleProperties)));
            sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_Sys_ValidateOutstandingInRunningTrans)));
            // The list is read by index in its own order, which fixes the order of the module
            // sections in the output; a null moduleList fails here on Count.
            for (int i = 0; i < moduleList.Count; i++)
            {
                // The module names in moduleList are matched to the GALBEVIKModule enum by their
                // description text.
                var currentModuleEnum = _eth.GetFIModuleEnumByDescription(moduleList[i]);
                // The switch has no default branch, so a module value that matches none of these
                // cases adds nothing beyond the two shared scripts.
                switch (currentModuleEnum)
                {
                    // The InventorisSoftware case adds four scripts, and the separate Inventory
                    // case below adds two different ones; the two values each select their own
                    // set.
                    case GALBEVIKModule.InventorisSoftware:
                         sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_INV_GetTransStockHistory)));
                         sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_INV_GetBatchWiseOpeningStockLedger)));
                         sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_INV_GetOverallBranches)));
                         sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_INV_GetAccountsAsPerBranch)));
                         break;
                    case GALBEVIKModule.RoutineGatePassApp:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_CYRAREL_GetCombinedStockOverall)));
                        break;
                    case GALBEVIKModule.Inventory:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_IMP_ImportAllIssuesQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_IMP_ImportAllReceiptsQuery)));
                        break;
                    case GALBEVIKModule.WorkFlow:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_WFL_FinalStageCommonFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_WFL_FormDuplicationCommonFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_WFL_InitiatedStageCommonFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_WFL_StoreAtFormDuplicationFillingQuery)));
                        break;

                    // From here on, each case adds its module's scripts in the order written;
                    // moving lines within a case changes their order in the output.
                    case GALBEVIKModule.CGatePass:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_CGP_UserWiseItemWiseQtyDataFilling)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_CGP_UserWiseItemWiseQtyHeadFilling)));
                        break;

                    case GALBEVIKModule.TradingDistributives:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_TD_PhySmryFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_TD_PhySmryIdsFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_TD_PhySmryBodyFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_TD_PhySmryDetailFillingQuery)));
                        break;

                    case GALBEVIKModule.CPMS:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_CPMS_StockReportBodyFilling)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_CPMS_StockReportDetailFilling)));
                        break;

                    case GALBEVIKModule.Review:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_REV_PendingActivityBodyFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_REV_PendingActivityHeadFillingQuery)));
                        break;

                    case GALBEVIKModule.Production:
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_PRD_PendingBodyFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_PRD_PendingHeadFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_PRD_StockBodyFillingQuery)));
                        sb.AppendLine(_helper.PreprareAllFSPQuery(_helper.GetEnumDescription(FileNamePathName.FSP_PRD_StockDetailFillingQuery)));
                        break;

                }
            }
            // Nothing is run here; the caller receives the whole script text and decides how to
            // execute it.
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Returns the data-change script for one release version, or an empty string when
        /// versionNo matches no case. The match is exact, so numbers in the gaps of the list, such
        /// as 2213 or 2235, also give an empty string and never fall back to a nearby version. Each
        /// call yields one version only; a caller moving across several versions must call once per
        /// version.
        /// </summary>
        public string ModuleWiseTablesUpdation(int versionNo, List<string> moduleList)
        {
            // The per-version methods read _eth but never create it, so it is set here before
            // dispatch; calling one of them by another path would leave the lookup without a fresh
            // helper.
            _eth = new EnumsDescHelper();
            switch (versionNo)
            {
                case 2206: return AlterProcedures2206(moduleList);
                case 2207: return AlterProcedures2207(moduleList);
                case 2208: return AlterProcedures2208(moduleList);
                case 2209: return AlterProcedures2209(moduleList);
                case 2210: return AlterProcedures2210(moduleList);
                case 2211: return AlterProcedures2211(moduleList);
                case 2212: return AlterProcedures2212(moduleList);
                case 2216: return AlterProcedures2216(moduleList);
                case 2217: return AlterProcedures2217(moduleList);
                case 2218: return AlterProcedures2218(moduleList);
                case 2219: return AlterProcedures2219(moduleList);
                case 2220: return AlterProcedures2220(moduleList);
                case 2221: return AlterProcedures2221(moduleList);
                case 2222: return AlterProcedures2222(moduleList);
                case 2223: return AlterProcedures2223(moduleList);
                case 2224: return AlterProcedures2224(moduleList);
                case 2225: return AlterProcedures2225(moduleList);
                case 2226: return AlterProcedures2226(moduleList);
                case 2227: return AlterProcedures2227(moduleList);
                case 2228: return AlterProcedures2228(moduleList);
                case 2229: return AlterProcedures2229(moduleList);
                case 2230: return AlterProcedures2230(moduleList);
                case 2231: return AlterProcedures2231(moduleList);
                case 2232: return AlterProcedures2232(moduleList);
                case 2233: return AlterProcedures2233(moduleList);
                case 2234: return AlterProcedures2234(moduleList);
                case 2236: return AlterProcedures2236(moduleList);
                case 2239: return AlterProcedures2239(moduleList);
                case 2240: return AlterProcedures2240(moduleList);
                case 2241: return AlterProcedures2241(moduleList);
                case 2242: return AlterProcedures2242(moduleList);
                case 2243: return AlterProcedures2243(moduleList);
                case 2244: return AlterProcedures2244(moduleList);
                case 2245: return AlterProcedures2245(moduleList);
                case 2247: return AlterProcedures2247(moduleList);
                case 2251: return AlterProcedures2251(moduleList);
                case 2252: return AlterProcedures2252(moduleList);
                // An unlisted version is treated as having nothing to change, not as an error.
                default: return string.Empty;
            }
        }

        #region V2252
        /// <summary>
        /// Emits four linked rows that define a button action and its filling procedure, for the
        /// Inventory module only.
        /// </summary>
        private string AlterProcedures2252(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();
            // Every entry is checked, not just the first one that matches, so the block is
            // appended once for each Inventory entry in the list.
            for (int i = 0; i < moduleList.Count; i++)
            {
                var currentModuleEnum = _eth.GetFIModuleEnumByDescription(moduleList[i]);
                // The comparison uses GALBEVIKModule.Inventory, so other modules add nothing. An
                // empty moduleList gives an empty string.
                if (currentModuleEnum == GALBEVIKModule.Inventory)
                {
                    // Each insert is wrapped in "if not exists", so running the script again, or
                    // once per duplicate entry in moduleList, adds no second row. The four rows
                    // refer to each other by name: the action name links the properties, data and
                    // assignment rows, and ButtonFillingQueryName 'CYRARELStockPreReqDataBodyFilling'
                    // matches the ButtonFillName inserted in the third block. Renaming one of them
                    // means renaming its partner too.
                    sb.AppendLine(
                        "if not exists(select ButtonActionName from dbo.LandevelButtonActionProperties where ButtonActionName='Get Stock Pre Req Data')\r\n" +
                        "Begin\r\n" +
                        "Insert into dbo.LandevelButtonActionProperties(TabName,ComponentName,ButtonActionName) values\r\n" +
                        "('H1','CYRAREL ButtonAction Component','Get Stock Pre Req Data')\r\n" +
                        "End\r\n" +
                        "\r\n" +
                        "if not exists(select ButtonActionName from dbo.LandevelButtonActionData where ButtonActionName='Get Stock Pre Req Data')\r\n" +
                        "Begin\r\n" +
                        "Insert into dbo.LandevelButtonActionData(FillingTabName,ButtonActionName,ButtonFillingQueryName) values\r\n" +
                        "('B1','Get Stock Pre Req Data','CYRARELStockPreReqDataBodyFilling')\r\n" +
                        "End\r\n" +
                        "\r\n" +
                        "if not exists(select ButtonFillName from dbo.LandevelButtonFillingQuery where ButtonFillName='CYRARELStockPreReqDataBodyFilling')\r\n" +
                        "Begin\r\n" +
                        "Insert into dbo.LandevelButtonFillingQuery(SPName,ButtonFillName) values\r\n" +
                        "('FSP_CYRAREL_StockPreReqDataFilling','CYRARELStockPreReqDataBodyFilling')\r\n" +
                        "End\r\n" +
                        "\r\n" +
                        "if not exists(select ButtonActionName from dbo.LandevelAssignButtonActionData where ButtonActionName='Get Stock Pre Req Data')\r\n" +
                        "Begin\r\n" +
                        "Insert into dbo.LandevelAssignButtonActionData(MenuItemId,Position,Width,ButtonActionName) values\r\n" +
                        "(8255,20,150,'Get Stock Pre Req Data')\r\n" +
                        "End");
                }
            }
            // The result is also empty when moduleList has entries but none of them maps to
            // Inventory.
            return sb.ToString();
        }
        #endregion

        #region V2251
        /// <summary>
        /// Emits the 2251 data changes for the Inventory module: pending setoff definitions,
        /// extension-view rows, report links, a BinId copy into product rows, and BinId metadata
        /// for many menu items. The blocks are appended in the order written. A duplicate Inventory
        /// entry appends all of them again.
        /// </summary>
        private string AlterProcedures2251(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < moduleList.Count; i++)
            {
                var currentModuleEnum = _eth.GetFIModuleEnumByDescription(moduleList[i]);
                // As in 2252, only Inventory adds anything. Only the first block has existence
                // checks; the inserts in the later blocks run each time the text is executed.
                if (currentModuleEnum == GALBEVIKModule.Inventory)
                {


                    // The three variables hold the names that link the rows, and the last insert
                    // refers to all three, so the names cannot drift apart between inserts. In
                    // T-SQL an IF without BEGIN/END governs only the next single statement, which
                    // here is each insert. The last check tests both MenuItemId 8256 and the
                    // getting-query name, so a row for another menu item or another query name
                    // does not block this one. Each Query column is given '' and the work is named
                    // by SPName instead.
                    sb.AppendLine("declare @cyrarelSRFBinGettingQueryId nvarchar(max) set @cyrarelSRFBinGettingQueryId=('CYRAREL SRFBin Getting Query')\r\n" +
                        "declare @cyrarelSRFBinFillingQueryId nvarchar(max) set @cyrarelSRFBinFillingQueryId =('CYRAREL SRFBin Filling Query')\r\n" +
                        "declare @cyrarelSRFBinQtySetoffId nvarchar(max) set @cyrarelSRFBinQtySetoffId =('CYRAREL SRFB Qtyin Setoff')\r\n" +
                        "\r\n" +
                        "if not exists(select  GettingQueryName from  LandevelPendingGettingQuery where GettingQueryName = @cyrarelSRFBinGettingQueryId)\r\n" +
                        "Insert into dbo.LandevelPendingGettingQuery(GettingQueryName,Query,SPName) Values(@cyrarelSRFBinGettingQueryId,'','FSP_CYRAREL_SRFBinGettingQuery')\r\n" +
                        "\r\n" +
                        "if not exists(select  FillingQueryName from  LandevelPendingFillingQuery where FillingQueryName = @cyrarelSRFBinFillingQueryId)\r\n" +
                        "Insert into dbo.LandevelPendingFillingQuery(FillingQueryName,Query,SPName) Values(@cyrarelSRFBinFillingQueryId,'','FSP_CYRAREL_SRFBinFillingQuery')\r\n" +
                        "\r\n" +
                        "if not exists(select  PendingSetOffName from  LandevelPendingSetoffPostings where PendingSetOffName = @cyrarelSRFBinQtySetoffId)\r\n" +
                        "Insert into dbo.LandevelPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@cyrarelSRFBinQtySetoffId,'Qty','B1')\r\n" +
                        "\r\n" +
                        "if not exists(select  MenuItemId from  LandevelPendingsSetoff where MenuItemId IN(8256) and GettingQueryName = @cyrarelSRFBinGettingQueryId)\r\n" +
                        "Insert into dbo.LandevelPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName) \r\n" +
                        "Values(8256,2022021,'H1',@cyrarelSRFBinGettingQueryId,@cyrarelSRFBinFillingQueryId,'Get Pendings',@cyrarelSRFBinQtySetoffId,1,'CYRAREL Pendings Component')");


                    // There is no column list, so the values are placed by position and each tuple
                    // must match the table's column order and count. Menu items 8255 and 8256 each
                    // get an H1 row using the same procedure, and 8256 also gets a B1 row.
                    sb.AppendLine(" Insert into dbo.LandevelTransExtViewData Values \r\n" +
                        " (8256,0,'B1','','FSP_CYRAREL_PendingIdFillingAtExtView','CYRAREL ExtView Component'),\r\n" +
                        " (8255,0,'H1','','FSP_CYRAREL_STToBranchToLocationFillAtExtView','CYRAREL ExtView Component'),\r\n" +
                        " (8256,0,'H1','','FSP_CYRAREL_STToBranchToLocationFillAtExtView','CYRAREL ExtView Component')");


                    // Each statement links one transaction menu item to one report id. Like the
                    // block above, it uses positional values with no column list and no existence
                    // check.
                    sb.AppendLine("Insert into dbo.LandevelTransactionToReport Values (8255,14755)\r\n" +
                        "Insert into dbo.LandevelTransactionToReport Values (8256,14756)");

                    // UPDATE ... FROM joins product rows to header rows on TransId and copies the
                    // header's BinId onto every matching product row. Product rows with no
                    // matching header keep their BinId. If several header rows share a TransId,
                    // SQL Server does not define which BinId is used.
                    sb.AppendLine("UPDATE dbo.FI_Trans_CYRAREL_Products \r\nSET BinId = t1.BinId\r\nFROM dbo.CYRARELHeader as t1\r\nWHERE FI_Trans_CYRAREL_Products.TransId = t1.TransId");

                    // Each row adds the same column definition, BBinId captioned Stock Bin, bound
                    // to FI_Trans_CYRAREL_Products.BinId at address B1 with MstTypeId 1147. Only
                    // MenuItemId and Position differ, so the column can sit at a different place
                    // on each menu: for example, 8241 gets Position 46 and 8329 gets Position 70.
                    // Adding a menu item means adding a row with that item's own position.
                    sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8241,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',46,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8243,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',22,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8244,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',22,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8246,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',41,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8251,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',41,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8253,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',40,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8255,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',41,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8256,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',40,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8286,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',41,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8288,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8290,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8289,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8292,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',43,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8294,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8296,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',47,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8323,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',43,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8326,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',43,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8328,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8329,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',70,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8330,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',69,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8332,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',43,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8334,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',46,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8336,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',49,0)\r\n" +
                        "Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'BBinId','Stock Bin','FI_Trans_CYRAREL_Products','BinId','B1',1147,'String',45,0)");

                }
            }
            // The returned text contains declare statements for the three variables, so it must
            // run as one batch for the later references to those variables to resolve.
            return sb.ToString();
        }
        #endregion
    }
}
