/*
 * Builds SQL script text for the versions numbered 2218 to 2228, with one private method per
 * version. Each method takes the list of enabled module descriptions and returns the statements to
 * execute for them. It walks moduleList, converts every description to a GALBEVIKModule value
 * through _eth, and appends fixed insert, update or migration statements for the modules it
 * handles, so modules without a case add nothing. Some versions also append procedure definitions
 * fetched through _helper outside the module loop, and those parts are emitted whatever moduleList
 * holds. Every method builds its text in a fresh StringBuilder and keeps no state between calls,
 * returning an empty string when nothing applies.
 */
using CalroVio.Helpers;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// For Assembly, fills stock valuation from the stock ledger and takes the rate from the
        /// matching product line. For FMCGSales, registers extension-view procedures for a set of
        /// menu items.
        /// </summary>
        private string AlterProcedures2228(List<string> moduleList)
        {
            // Collects the statements for every matched module into one string. AppendLine ends
            // each block with a line break, which keeps the last token of one block apart from the
            // first token of the next. With Append, text such as b.RNo followed by Insert would
            // run together as b.RNoInsert and break the script.
            StringBuilder sb = new StringBuilder();
            // One pass per enabled module. A module named twice in the list emits its SQL twice,
            // and a module with no case adds nothing.
            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                // Each entry in moduleList is a module description, turned here into a
                // GALBEVIKModule value that the switch then matches. The match is on the enum
                // value, so two different descriptions that map to the same value both emit that
                // value's block.
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    // Assembly valuation rows come from the ledger in one insert-select. A ledger
                    // row with TransId 10 and RNo 2 takes the Rate of the product row with TransId
                    // 10 and RNo 2, while its quantities, PRNo, ChassisNoId, TabId and BinId come
                    // from the ledger row itself.
                    case CalroVio.Enums.GALBEVIKModule.Assembly:
                            // The join on both TransId and RNo gives each ledger row the rate of
                            // its own product line. Ledger rows with no matching product line are
                            // left out.
                            sb.AppendLine("Insert into dbo.FI_Trans_ASM_StockValuation (TransId,RNo,PRNo,ChassisNoId,InputQty,OutputQty,Rate,TabId,BinId)\r\n" +
                                "select a.TransId,a.RNo,PRNo,ChassisNoId,InputQty,OutputQty,b.Rate,TabId,BinId from dbo.FI_Trans_ASM_StockLedger a\r\njoin dbo.FI_Trans_ASM_Products b on a.TransId = b.TransId and a.RNo = b.RNo");
                        break;
                    // The FMCGSales insert lists no columns, so each five-value row is matched to
                    // the table's columns by position. That follows the order MenuItemId,
                    // OtherTabId, TabName, Query, SPName that AlterProcedures2225 names
                    // explicitly, and a change to that table's column order would put these values
                    // into the wrong columns. Rows with OtherTabId 3 register
                    // FSP_FMCG_BAValuesFillingAtEXtView, and rows with 0 register the other two
                    // procedures.
                    case CalroVio.Enums.GALBEVIKModule.FMCGSales:
                        // Rows pair a menu item with a tab and a procedure. Menu items such as
                        // 6226 appear several times because each tab or procedure needs its own
                        // row.
                        sb.AppendLine(" Insert into dbo.LandevelTransExtViewData Values \r\n (6226,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6233,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6213,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6219,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView')," +
                            "\r\n (6218,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6216,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6214,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6230,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6227,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView')," +
                            "\r\n (6232,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6206,0,'B1','','FSP_FMCG_PendingIdFillingAtExtView'),\r\n (6226,0,'H1','','FSP_FMCGSales_Customer_ExtView'),\r\n (6233,0,'H1','','FSP_FMCGSales_Customer_ExtView'),\r\n (6230,0,'H1','','FSP_FMCGSales_Customer_ExtView'),\r\n (6235,0,'H1','','FSP_FMCGSales_Customer_ExtView'),\r\n (6227,0,'H1','','FSP_FMCGSales_Customer_ExtView')," +
                            "\r\n (6216,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView'),\r\n (6220,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView'),\r\n (6214,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView'),\r\n (6230,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView'),\r\n (6227,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView')" +
                            ",\r\n (6235,3,'B1','','FSP_FMCG_BAValuesFillingAtEXtView')");
                        break;
                }
            }

            // Blocks for different modules follow the order of moduleList, not enum order. With an
            // empty list or no handled module, the result is an empty string.
            return sb.ToString();

        }
        /// <summary>
        /// Adds SOC master, report button and user master rows, and for ERP sets up the RFP and FGR
        /// production popups.
        /// </summary>
        private string AlterProcedures2227(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                // SOC and ERP are the only modules with work in this version. For any other value
                // the loop moves on without appending.
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    case CalroVio.Enums.GALBEVIKModule.SOC:
                        // Adds one master row named 'Current Deposit'. Its MstId and ParentId are
                        // fixed literals, so it is linked to its parent only through that ParentId
                        // value.
                        sb.AppendLine("Insert into dbo.Mst (MstId,Name,TypeId,ParentId,GroupId,RoleId,UserId)Values\r\n" +
                                        "(10009100000383,'Current Deposit',6011,10009100000169,0,6011,1)");
                        // Two report button rows, one for menu item 6101 and one for 6120. Both
                        // use report 14636 on tab H1 with the caption 'Member Account Details' and
                        // IsHide set to 0.
                        sb.AppendLine(" insert into dbo.LandevelReportButton(MenuItemId,ReportId,TabName,Position,Width,Caption,IsHide) values(6101,14636,'H1',0,0,'Member Account Details',0),\r\n(6120,14636,'H1', 0,0,'Member Account Details',0) ");
                        // Two statements in one string: tool master row 100038 'Salutation' first,
                        // then the user master row that refers to it by MasterId 100038. This
                        // order places the referenced master row ahead of the row that points to
                        // it.
                        sb.AppendLine(" Insert into dbo.FI_Mst_ToolMst(MasterId, Name, TypeId) Values(100038,'Salutation',6015)\r\nInsert into dbo.FI_Mst_UserMasters(MenuItemId, MasterId, Caption, SubModule, Position, IsHidden)Values\r\n(6000038,100038,'',615, 0, 0) ");
                        break;
                    // The ERP case emits three strings in order. First come the RFP filling
                    // queries for popup 635, then the report links and the Get Issues button, then
                    // the FGR popup set built on view 684. The new tool master ids follow the
                    // TypeId pattern also used in AlterProcedures2224: view 684 has TypeId 207,
                    // getting query 685 has 209, and filling queries 682, 683 and 686 have 210.
                    case CalroVio.Enums.GALBEVIKModule.ERP:
                        // The RFP body filling query (682) and header filling query (683) are both
                        // attached to popup 635. The older filling entry 637 for that popup is
                        // deleted in between, so only the new queries remain.
                        sb.AppendLine("Insert into dbo.LandevelToolMst(Id,Name,TypeId)Values " +
                            "(682,'Get RFP Body Filling query',210)\r\n" +
                            "declare @proGettingIssueId int set " +
                            "@proGettingIssueId=(635)\r\n\r\ndeclare @proissuebodyFillingQueryId int set " +
                            "@proissuebodyFillingQueryId =(682)\r\nInsert into  dbo.LandevelPopupFillingQuery ( Id,FillingQueryId,SPName,TabName) " +
                            "\r\nValues (@proGettingIssueId,@proissuebodyFillingQueryId,'FSP_Production_RFPBodyFilling','B1')\r\n\r\ndelete from dbo.LandevelPopupFillingQuery where id = 635 and FillingQueryId = 637" +
                            "\r\n\r\nInsert into dbo.LandevelToolMst(Id,Name,TypeId)Values " +
                            "(683,'Get RFP Header Filling query',210)\r\n" +
                            "declare @proissueFillingQueryId int set @proissueFillingQueryId =(683)\r\n\r\nInsert into  dbo.LandevelPopupFillingQuery ( Id,FillingQueryId,SPName,TabName) " +
                            "\r\nValues (@proGettingIssueId,@proissueFillingQueryId,'FSP_ProductionPlanningIssuesFillingQuery','H1')");


                        // These inserts and the ones around them have no existence check, so
                        // running the script twice fails on any key constraint or leaves duplicate
                        // rows.
                        sb.AppendLine("Insert into  dbo.LandevelTransactionToReport values\r\n(8505,14544),\r\n(8504,14639),\r\n(8503,14638)");
                        // The button on menu item 8504 opens popup 635, the same id that received
                        // the RFP filling queries above, at tab H1, position 0, with the caption
                        // 'Get Issues'. The report-link insert just above lists no columns, so its
                        // pairs (8505,14544), (8504,14639) and (8503,14638) fill the table's
                        // columns by position.
                        sb.AppendLine("Insert into  dbo.LandevelAssignPopupBAData ( MenuItemId,Id,TabName,Position,Caption) " +
                           "\r\nValues(8504,635,'H1',0,'Get Issues')");
                        // This block declares its own variables with a trailing 1 because the
                        // whole script runs as one batch, and T-SQL does not allow a variable name
                        // to be declared twice in a batch. It uses the 686 it inserts as the FGR
                        // body filling query id.
                        sb.AppendLine("Insert Into dbo.LandevelToolMst(Id,Name,TypeId) values (684,'Get Pending Plannings For FGR',207)  " +
                            "\r\nInsert Into dbo.LandevelToolMst(Id,Name,TypeId) values (685 ,'PView',209) " +
                            "\r\nInsert into dbo.LandevelToolMst(Id,Name,TypeId)Values (686,'Get FGR Body Filling query',210)\r\n" +
                            " \r\ndeclare @productionViewId1 int set @productionViewId1=(684) " +
                            "\r\ndeclare @gettingQueryId1 int set @gettingQueryId1=(685)  \r\ndeclare @proissuebodyFillingQueryId1 int" +
                            " set @proissuebodyFillingQueryId1 =(686)\r\n\r\nInsert Into dbo.LandevelPopupViewData(Id,UCData)" +
                            " Values (684,'{    \"UCData\": {    \"Id\": 684    },    \"Header\": {      \"HeaderData\": []    },    \"Body\": " +
                            "{      \"BodyData\": [        {          \"RNo\": 1,          \"ColumnName\": \"Selected\",          \"Address\": \"B1\",    " +
                            "      \"DataType\": \"CheckBox\",          \"Caption\": \"Select\",          \"Height\": 25.0,          \"Width\": 100.0,        " +
                            "  \"IsHidden\": false,          \"IsReadOnly\": false,          \"IsRequired\": false,          \"NonPostingColumn\": 1,         " +
                            " \"Position\": 1,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",        " +
                            "  \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 2,          \"ColumnName\": \"TransId\",    " +
                            "      \"Address\": \"B1\",          \"DataType\": \"String\",          \"Caption\": \"\",          \"Height\": 25.0,          \"Width\"" +
                            ": 100.0,          \"IsHidden\": true,          \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          " +
                            "\"Position\": 2,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,  " +
                            "        \"EditCatogery\": \"\"        },        {          \"RNo\": 3,          \"ColumnName\": \"Date\",          \"Address\": \"B1\",         " +
                            " \"DataType\": \"String\",          \"Caption\": \"Date\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,  " +
                            "        \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 3,          \"MstTypeGroup\"" +
                            ": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        " +
                            "},        {          \"RNo\": 4,          \"ColumnName\": \"PVoucherNo\",          \"Address\": \"B1\",          \"DataType\": \"String\",        " +
                            "  \"Caption\": \"Voucher No\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,  " +
                            "        \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 4,          \"MstTypeGroup\": 0,          \"TableName\": " +
                            "\"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {       " +
                            "   \"RNo\": 5,          \"ColumnName\": \"FinishedGoodId\",          \"Address\": \"B1\",          \"DataType\": \"String\",         " +
                            " \"Caption\": \"Finished Good\",          \"Height\": 25.0,          \"Width\": 250.0,          \"IsHidden\": false,          \"IsReadOnly\": true, " +
                            "         \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 5,          \"MstTypeGroup\": 0,          \"TableName\": " +
                            "\"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        }      ]    },    \"BodyProperties\": " +
                            "{      \"BodyPropertiesData\": []    },    \"HeaderProperties\": {      \"HeaderPropertiesData\": []    },    \"DesignProperties\": {      \"DesignPropertiesData\": [] " +
                            "   }  }')\r\n\r\nInsert Into dbo.LandevelPopupGettingQuery(Id, GettingQueryId, SPName, TabName, OnScreenOpen, RequiredSingleSelection)" +
                            "\r\nValues(@productionViewId1, @gettingQueryId1, 'FSP_Production_StockPlanningGettingInIssues', 'B1', 1, 1)\r\n\r\nInsert Into dbo.LandevelPopupFillingQuery(Id, FillingQueryId, SPName, TabName)" +
                            "\r\nValues(@productionViewId1, @gettingQueryId1, 'FSP_Production_FGRHeaderFillingQuery', 'H2')\r\n\r\nInsert into  dbo.LandevelPopupFillingQuery(Id, FillingQueryId, SPName, TabName)\r\nValues(@productionViewId1, @proissuebodyFillingQueryId1, 'FSP_Production_FGRBodyFilling', 'B1')" +
                            "\r\n\r\nInsert Into dbo.LandevelAssignPopupBAData(MenuItemId, Id, TabName, Position, Caption)\r\nValues(8506, @productionViewId1, 'H1', 15, 'Get Pending Plannings') ");
                        break;
                }
            }
            // SOC and ERP blocks appear in the result in the order their modules appear in
            // moduleList, and an empty string comes back when neither is present.
            return sb.ToString();



        }
        /// <summary>
        /// Both report options are guarded by an Id check, so this script can be rerun without
        /// failing on ids 6 and 7.
        /// </summary>
        private string AlterProcedures2226(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    case CalroVio.Enums.GALBEVIKModule.SOC:
                        // SOC is the only module handled here, and each option has its own
                        // existence check. On a database that already holds option 6 but not 7,
                        // only the row for 7 is inserted, and with both present the block changes
                        // nothing. The check is by Id alone, so an existing row 6 with a different
                        // Name or SPName is left as it is.
                        sb.AppendLine(" if not exists(select Id from dbo.LandevelCustomReportOptions where Id = 6)\r\n                        begin\r\n                        Insert into LandevelCustomReportOptions (Id,Name,SPName) values (6,'SocAllLoanAccs','FSP_Soc_GetAllLoanAccounts')\r\n                        end" +
                            "\r\n                        if not exists(select Id from dbo.LandevelCustomReportOptions where Id = 7)\r\n                        begin\r\n                        Insert into LandevelCustomReportOptions (Id,Name,SPName) values (7,'SocAllDepAccs','FSP_Soc_GetAllDepositAccounts')\r\n                        end");
                        break;
                }
            }

            // Returns an empty string unless SOC is in moduleList.
            return sb.ToString();
        }
        /// <summary>
        /// Registers the customer extension-view procedure on tab H1 for three sales menu items in
        /// each of the Accounts, CYRAREL and ERP modules.
        /// </summary>
        private string AlterProcedures2225(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                // Each of the three modules has its own menu item ids and its own customer
                // procedure. A list holding all three emits all three inserts, in moduleList
                // order.
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    case CalroVio.Enums.GALBEVIKModule.Accounts:
                        // Each row ties a menu item to the procedure run for tab H1, with
                        // OtherTabId 0 and an empty Query. None of these three inserts checks for
                        // existing rows, unlike the guarded report options of AlterProcedures2226,
                        // so each run inserts the rows again.
                        sb.AppendLine("insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName)Values \r\n                    (8128,0,'H1','','FSP_AccSales_Customer_ExtView'),\r\n                    (8129,0,'H1','','FSP_AccSales_Customer_ExtView'),\r\n                    (8134,0,'H1','','FSP_AccSales_Customer_ExtView')");
                        break;
                    case CalroVio.Enums.GALBEVIKModule.CYRAREL:
                        // Same shape as the Accounts rows, for menu items 8328, 8329 and 8334 with
                        // the CYRAREL procedure.
                        sb.AppendLine("insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName)Values \r\n                    (8328,0,'H1','','FSP_CYRAREL_SalesCustomer_ExtView'),\r\n                    (8329,0,'H1','','FSP_CYRAREL_SalesCustomer_ExtView'),\r\n                    (8334,0,'H1','','FSP_CYRAREL_SalesCustomer_ExtView')");
                        break;
                    case CalroVio.Enums.GALBEVIKModule.ERP:
                        // Same shape again, for menu items 8623, 8624 and 8627 with the ERP
                        // procedure.
                        sb.AppendLine("insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName)Values \r\n                    (8623,0,'H1','','FSP_ERP_SalesCustomer_ExtView'),\r\n                    (8624,0,'H1','','FSP_ERP_SalesCustomer_ExtView'),\r\n                    (8627,0,'H1','','FSP_ERP_SalesCustomer_ExtView')");
                        break;
                }
            }

            // Returns an empty string when none of Accounts, CYRAREL or ERP is in moduleList.
            return sb.ToString();
        }
        /// <summary>
        /// Adds the CYRAREL customer summary popup (view 644, getting query 645) and links three
        /// transaction menu items to their reports.
        /// </summary>
        private string AlterProcedures2224(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    // CYRAREL is the only module handled here. The tool master and popup rows are
                    // inserted without an existence check, while the three report links at the end
                    // are guarded. The getting query runs FSP_CYRAREL_CustomerSummaryData for tab
                    // H0 with OnScreenOpen 1 and RequiredSingleSelection 0, and the button on menu
                    // item 8330 sits at position 15 of H0 with IsHide 1.
                    case CalroVio.Enums.GALBEVIKModule.CYRAREL:

                        // The ids 644 and 645 are held in SQL variables so that the popup view,
                        // getting query and assignment rows that follow all share the same ids.
                        // The JSON in UCData lays out the popup grid columns, and its Id must
                        // match the view id.
                        sb.AppendLine("Insert Into dbo.LandevelToolMst(Id,Name,TypeId) values (644,'CYRAREL Customer Summary Data',207)  " +
                            "\r\nInsert Into dbo.LandevelToolMst(Id,Name,TypeId) values (645 ,'CYRAREL Customer Data',209) " +
                            "\r\n\r\ndeclare @customerViewId int set @customerViewId=(644) \r\ndeclare @gettingQueryId int set @gettingQueryId=(645) " +
                            "\r\n\r\nInsert Into dbo.LandevelPopupViewData(Id,UCData) Values (@customerViewId,'{    \"UCData\": {      \"Id\": 644    },    \"Header\": {      \"HeaderData\": []    },    \"Body\": " +
                            "{      \"BodyData\": [        {          \"RNo\": 1,          \"ColumnName\": \"VNo\",          \"Address\": \"B1\",          \"DataType\": \"String\"," +
                            "          \"Caption\": \"Voucher No\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,   " +
                            "       \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 1,          \"MstTypeGroup\": 0,          \"TableName\": \"\",   " +
                            "       \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 2,          \"ColumnName\": " +
                            "\"BillValue\",          \"Address\": \"B1\",          \"DataType\": \"Decimal\",          \"Caption\": \"Bill Value\",          \"Height\": 25.0,   " +
                            "       \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1," +
                            "          \"Position\": 9,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0," +
                            "          \"EditCatogery\": \"\"        },        {          \"RNo\": 3,          \"ColumnName\": \"CashAmt\",          \"Address\": \"B1\"," +
                            "          \"DataType\": \"Decimal\",          \"Caption\": \"Cash\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false, " +
                            "         \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 4,          \"MstTypeGroup\": 0,    " +
                            "      \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {        " +
                            "  \"RNo\": 4,          \"ColumnName\": \"CardAmt\",          \"Address\": \"B1\",          \"DataType\": \"Decimal\",          \"Caption\": \"Card\"," +
                            "          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,          \"IsRequired\": false, " +
                            "         \"NonPostingColumn\": 1,          \"Position\": 5,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\"," +
                            "          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 5,          \"ColumnName\": \"AccountId\",          \"Address\": " +
                            "\"B1\",          \"DataType\": \"String\",          \"Caption\": \"Party\",          \"Height\": 25.0,          \"Width\": 200.0,          \"IsHidden\": true, " +
                            "         \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 4,          \"MstTypeGroup\": 0, " +
                            "         \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {     " +
                            "     \"RNo\": 6,          \"ColumnName\": \"UPI\",          \"Address\": \"B1\",          \"DataType\": \"Decimal\",          \"Caption\": \"UPI\"," +
                            "          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,          \"IsRequired\": false, " +
                            "         \"NonPostingColumn\": 1,          \"Position\": 6,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\"," +
                            "          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 7,          \"ColumnName\": \"Refund\",          \"Address\": " +
                            "\"B1\",          \"DataType\": \"Decimal\",          \"Caption\": \"Refund\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": " +
                            "false,          \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 7,          \"MstTypeGroup\": 0, " +
                            "         \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {    " +
                            "      \"RNo\": 8,          \"ColumnName\": \"Customer\",          \"Address\": \"B1\",          \"DataType\": \"String\",          \"Caption\": " +
                            "\"Customer\",          \"Height\": 25.0,          \"Width\": 150.0,          \"IsHidden\": false,          \"IsReadOnly\": true,          \"IsRequired\": " +
                            "false,          \"NonPostingColumn\": 1,          \"Position\": 2,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\"" +
                            ": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 9,          \"ColumnName\": \"CustMobileNo\",        " +
                            "  \"Address\": \"B1\",          \"DataType\": \"String\",          \"Caption\": \"Mobile No\",          \"Height\": 25.0,          \"Width\": 100.0,  " +
                            "        \"IsHidden\": false,          \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 3," +
                            "          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": " +
                            "\"\"        },        {          \"RNo\": 10,          \"ColumnName\": \"Exchange\",          \"Address\": \"B1\",          \"DataType\": \"Decimal\"," +
                            "          \"Caption\": \"EX\",          \"Height\": 25.0,          \"Width\": 100.0,          \"IsHidden\": false,          \"IsReadOnly\": true,       " +
                            "   \"IsRequired\": false,          \"NonPostingColumn\": 1,          \"Position\": 8,          \"MstTypeGroup\": 0,          \"TableName\": \"\",       " +
                            "   \"TableColumnName\": \"\",          \"OtherTabId\": 0,          \"EditCatogery\": \"\"        },        {          \"RNo\": 11,          \"ColumnName\": " +
                            "\"UserName\",          \"Address\": \"B1\",          \"DataType\": \"String\",          \"Caption\": \"User\",          \"Height\": 25.0,        " +
                            "  \"Width\": 100.0,          \"IsHidden\": true,          \"IsReadOnly\": true,          \"IsRequired\": false,          \"NonPostingColumn\":" +
                            " 1,          \"Position\": 13,          \"MstTypeGroup\": 0,          \"TableName\": \"\",          \"TableColumnName\": \"\",          \"OtherTabId\": " +
                            "0,          \"EditCatogery\": \"\"        }      ]    },    \"BodyProperties\"" +
                            ": {      \"BodyPropertiesData\": [        {          \"RNo\": 1,          \"Address\": \"B1\",          \"RequiredDefaultRow\": 0,          " +
                            "\"RequiredFooter\": 0,          \"ShowFilterRow\": 1,          \"Key\": \"\",          \"Condition\": \"\",          \"ConditionValue\": \"\"," +
                            "          \"TabName\": \"\",          \"ColumnDefinition\": 0,          \"RowDefinition\": 0,          \"IsHeaderDesign\": 0,          \"TabItem\": " +
                            "\"\",          \"ColSpan\": -1,          \"RowSpan\": -1        }      ]    },    \"HeaderProperty" +
                            "s\": {      \"HeaderPropertiesData\": []    },    \"DesignProperties\": {      \"DesignPropertiesData\": []    }  }')" +
                            "\r\n\r\nInsert Into dbo.LandevelPopupGettingQuery(Id,GettingQueryId,SPName,TabName,OnScreenOpen,RequiredSingleSelection) \r\nValues (@customerViewId,@gettingQueryId," +
                            "'FSP_CYRAREL_CustomerSummaryData','H0',1,0)\r\n\r\nInsert Into dbo.LandevelAssignPopupBAData(MenuItemId,Id,TabName,Position,Caption,IsHide)" +
                            " \r\nValues (8330,@customerViewId,'H0',15,'Last 5 Bills',1)");

                        // Each report link is inserted only when its transaction menu item has no
                        // link yet, so an existing mapping is left as it is.
                        sb.AppendLine("If not exists (select TransMenuItemId from dbo.LandevelTransactionToReport where TransMenuItemId =8289)\r\nBEGIN\r\nInsert into dbo.LandevelTransactionToReport(TransMenuItemId,ReportMenuItemId) values (8289,14141)\r\nEND\r\n\r\nIf not exists (select TransMenuItemId from dbo.LandevelTransactionToReport where TransMenuItemId =8323)\r\nBEGIN\r\nInsert into dbo.LandevelTransactionToReport(TransMenuItemId,ReportMenuItemId) values (8323,14380)\r\nEND\r\n\r\nIf not exists (select TransMenuItemId from dbo.LandevelTransactionToReport where TransMenuItemId =8329)\r\nBEGIN\r\nInsert into dbo.LandevelTransactionToReport(TransMenuItemId,ReportMenuItemId) values (8329,14153)\r\nEND\r\n");
                        break;
                }
            }

            // Returns an empty string when CYRAREL is not in moduleList.
            return sb.ToString();
        }
        /// <summary>
        /// Migrates CYRAREL data from the older FProducts, FStockLedger and FStockValuation tables into
        /// the FI_Trans_CYRAREL tables, then rebuilds derived data. The statements in each string run
        /// in the order written, and later ones read rows the earlier ones insert.
        /// </summary>
        private string AlterProcedures2223(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            // The valuation copy moves only old rows with InputQty above zero. InputQty becomes
            // Qty and the old Rate fills both Rate and Cost, so an old row with InputQty 4 and
            // Rate 25 gives Qty 4, Rate 25 and Cost 25, while a row with InputQty 0 is not copied.
            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                // In the CYRAREL case, current stock is rebuilt from the whole ledger after the
                // copy. Ledger rows for one BarcodeId, BId and BinId with inputs 5 and 2 and
                // output 3 give a single current stock row with Qty 4. The table is emptied first,
                // so combinations no longer in the ledger drop out.
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    // Each product line's Barcodes value joins the barcodes of its ledger rows.
                    // For barcodes A1 and B2, FOR XML PATH gives ',A1,B2', STUFF removes the first
                    // comma to give 'A1,B2', and a trailing comma is added, giving 'A1,B2,'. When
                    // no barcode joins, STUFF yields NULL, the appended comma stays NULL, and
                    // ISNULL turns it into an empty string. Product lines with no ledger rows keep
                    // their Barcodes value, because the update only touches lines present in
                    // #barcodes.
                    case CalroVio.Enums.GALBEVIKModule.CYRAREL:

                        // Each copy skips any TransId already present in the target table, so
                        // running the script a second time does not duplicate products, ledger or
                        // valuation rows. The column CRNo in the old tables is copied into BId,
                        // and ExecutiveId into SalesmanId.
                        sb.AppendLine("Insert into dbo.FI_Trans_CYRAREL_Products (TransId,RNo,ProductId,Qty,Rate,MRP,DiscRate,Disc,AddlDiscRate,AddlDisc,AV,CGSTRate,SGSTRate,IGSTRate,SalesmanId,Narration)" +
                                                    "\r\nselect TransId,RNo,ProductId,Qty,Rate,MRP,DiscRate,Disc,AddlDiscRate,AddlDisc,AV,CGSTRate,SGSTRate,IGSTRate,ExecutiveId,Narration \r\n" +
                                                    "from dbo.FProducts  where TransId not in (select TransId from dbo.FI_Trans_CYRAREL_Products)\r\n" +
                                                    "\r\nInsert into dbo.FI_Trans_CYRAREL_StockLedger(TransId,RNo,PRNo,BarcodeId,BId,InputQty,OutputQty,TabId,BinId)\r\n" +
                                                    "select TransId,RNo,PRNo,BarcodeId,CRNo,InputQty,OutputQty,TabId,BinId\r\n" +
                                                    "from dbo.FStockLedger  where TransId not in (select TransId from dbo.FI_Trans_CYRAREL_StockLedger)\r\n" +
                                                    "\r\nInsert Into dbo.FI_Trans_CYRAREL_StockValuation(TransId,RNo,PRNo,BarcodeId,BId,Qty,Rate,Cost,TabId,BinId)\r\n" +
                                                    "Select TransId,RNo,PRNo,BarcodeId,CRNo,InputQty,Rate,Rate,TabId,BinId From dbo.FStockValuation where TransId not in (select TransId from dbo.FI_Trans_CYRAREL_StockValuation)" +
                                                    "\r\nand InputQty > 0\r\n" +
                                                    "\r\nselect TransId as TransId,RNo as RNo,\r\n " +
                                                    "ISNULL(STUFF((SELECT ',' + bm.Barcode\r\n" +
                                                    "        FROM dbo.FI_Trans_CYRAREL_StockLedger sl \r\n" +
                                                    "  join dbo.FBarcodeMst bm on sl.BarcodeId = bm.BarcodeId\r\n " +
                                                    " Where sl.TransId=a.TransId and sl.RNo = a.RNo\r\n" +
                                                    "        FOR XML PATH ('') ),1,1,'')+',','') as Barcodes\r\n " +
                                                    " into #barcodes\r\nfrom FI_Trans_CYRAREL_StockLedger a\r\ngroup by TransId,RNo" +
                                                    " \r\n\r\nUPDATE dbo.FI_Trans_CYRAREL_Products \r\nSET Barcodes = t1.Barcodes\r\nFROM #barcodes as t1" +
                                                    "\r\nWHERE FI_Trans_CYRAREL_Products.TransId = t1.TransId AND FI_Trans_CYRAREL_Products.RNo = t1.Rno\r\n\r\n\r\nselect BarcodeId,BId,SUM(InputQty)-SUM(OutputQty) as Qty,BinId " +
                                                    "\r\nInto #tempCurData\r\nFrom dbo.FI_Trans_CYRAREL_StockLedger " +
                                                    "\r\ngroup by BarcodeId,BId,BinId\r\norder by BarcodeId,BId" +
                                                    "\r\n\r\nDelete from dbo.FI_Trans_CYRAREL_CurrentStock\r\nInsert Into FI_Trans_CYRAREL_CurrentStock(BarcodeId,BId,Qty,BinId) " +
                                                    "\r\nselect BarcodeId,BId,Qty,BinId From dbo.#tempCurData \r\n\r\ndrop table #barcodes,#tempCurData\r\n");

                        // Keeps only the row with the highest EntityId for each BarcodeId in
                        // FI_Trans_FBExp and deletes the rest, so each barcode is left with one
                        // expiry row.
                        sb.AppendLine("select  EntityId as EntityId, BarcodeId as BarcodeId , \r\nROW_NUMBER() OVER (PARTITION BY BarcodeID ORDER BY entityid desc) AS TempRNo into #tempFBExp" +
                            "\r\nfrom dbo.FI_Trans_FBExp \r\ndelete from dbo.FI_Trans_FBExp where EntityId in(select EntityId from #tempFBExp where TempRNo != 1 )" +
                            " \r\ndrop table #tempFBExp");


                        // Links barcode ledger rows to the documents that set off their pending
                        // entries, first for menu item 8289 and then for 8329. Each block skips
                        // TransIds that already have rows in CYRARELProductBarcodeDetails.
                        sb.AppendLine("insert into dbo.CYRARELProductBarcodeDetails (Transid,RNo,PRNo,BarcodeId,BId)" +
                                      "\r\nselect ps.TransId,ps.RNo,a.PRNo,a.BarcodeId,a.BId from dbo.FI_Trans_CYRAREL_StockLedger a\r\njoin dbo.Pending p on a.TransId = p.TransId " +
                                      "\r\njoin dbo.PendingSetoff ps on p.PendingId = ps.PendingId" +
                                      "\r\nwhere ps.MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('8289'))" +
                                      "\r\nand ps.TransId not in (select TransId from dbo.CYRARELProductBarcodeDetails)" +
                                      "\r\n" +
                                      "\r\nand ps.TransId not in(select TransId from dbo.CYRARELProductBarcodeDetails)" +
                                                          "\r\ninsert into dbo.CYRARELProductBarcodeDetails (Transid,RNo,PRNo,BarcodeId,BId)" +
                                                          "\r\nselect ps.TransId,ps.RNo,a.PRNo,a.BarcodeId,a.BId from dbo.FI_Trans_CYRAREL_StockLedger a\r\njoin dbo.Pending p on a.TransId = p.TransId " +
                                                          "\r\njoin dbo.PendingSetoff ps on p.PendingId = ps.PendingId" +
                                                          "\r\nwhere ps.MenuItemId in (select MenuItemId From dbo.GetMultiMenuItemIds('8329'))" +
                                                          "\r\nand ps.TransId not in (select TransId from dbo.CYRARELProductBarcodeDetails)" +
                            "\r\n\r\nInsert into dbo.CYRARELProductBarcodeDetails(TransId,RNo,PRNo,BarcodeId,BId,Qty)" +
                            "\r\nselect TransId,RNo,PRNo,BarcodeId,BId,(InputQty+OutputQty) as Qty from dbo.FI_Trans_CYRAREL_StockLedger");
                        // In the expiry cleanup, a barcode with EntityIds 4, 7 and 9 gets TempRNo
                        // 3, 2 and 1, so rows 4 and 7 are deleted and 9 stays. The last barcode
                        // details insert sets Qty to InputQty plus OutputQty, so a ledger row with
                        // input 0 and output 6 gives Qty 6.
                        break;
                }
            }

            // If CYRAREL appears twice in moduleList, the whole migration text is in the result
            // twice. The TransId filters stop the second copy from adding products, ledger or
            // valuation rows again, and current stock is emptied and refilled each time.
            return sb.ToString();
        }
        /// <summary>
        /// Unlike the other versions, the output here does not depend on moduleList; both procedure
        /// updates are emitted for every customer regardless of enabled modules.
        /// </summary>
        private string AlterProcedures2222(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();


            // The procedure text is pulled from a shared resource by file path and procedure name,
            // so this release picks up whatever definition of FSP_FI_VoucherLogReport that
            // resource holds at build time.
            sb.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(CalroVio.Enums.FileNamePathName.FIProceduresPath_WelneTor), "FSP_FI_VoucherLogReport"));
            // This resource path is a pack URI into the WelneTor assembly, so the XML must be
            // compiled into that assembly as a resource for the lookup to find
            // FSP_EInvEwbDataAtExtView.
            sb.AppendLine(_helper.FSPUpdationProcessInRelUpdation("/WelneTor;component/AccSetup/Reports/EInvoice_Procedures.xml", "FSP_EInvEwbDataAtExtView"));


            // The result is the two procedure texts one after the other, each ended with a line
            // break by AppendLine.
            return sb.ToString();
        }
        /// <summary>
        /// Empty versions still return an empty string, so a caller that concatenates every version
        /// gets nothing extra for this release.
        /// </summary>
        private string AlterProcedures2221(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }
        /// <summary>
        /// Nothing is appended, so the result is an empty string whatever moduleList holds.
        /// </summary>
        private string AlterProcedures2220(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }
        /// <summary>
        /// The procedure update runs for every customer. The stock audit rebuild below only runs
        /// when Accounts is enabled.
        /// </summary>
        private string AlterProcedures2219(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();


            // Appended before the module loop, so this procedure update is always the first part
            // of the result and is present even for an empty moduleList.
            sb.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(CalroVio.Enums.FileNamePathName.FIProceduresPath_WelneTor), "FSP_UserAndUserRoleStatusReport"));

            // The loop only adds the stock audit rebuild. When Accounts is absent, the result is
            // just the procedure text.
            for ( int x = 0 ; x < moduleList.Count ; x++ )
            {
                switch ( _eth.GetFIModuleEnumByDescription(moduleList[x]) )
                {
                    // Only vouchers of menu item 8061 are read. When a ledger row has neither
                    // positive output nor positive input, SystemQty falls to 0, so a physical
                    // count of 10 gives DiffQty 10. The insert filters by TransId alone, so once
                    // any line of a TransId is in FI_Trans_StockAudit, its lines missing from that
                    // table are not added by this script.
                    case CalroVio.Enums.GALBEVIKModule.Accounts:
                        // System quantity is worked back from the physical count and the ledger
                        // adjustment. For a physical count of 10 with output 3, SystemQty is 13
                        // and DiffQty is -3; with input 2, SystemQty is 8 and DiffQty is 2.
                        // Existing audit rows are updated first, then only TransIds not already
                        // present are inserted.
                        sb.AppendLine("select  a.TransId as TransId, a.RNo as RNo, Qty as PhysicalQty,\r\n        case when b.OutputQty > 0 then a.Qty + b.OutputQty \r\n        when b.InputQty > 0 then a.Qty - b.InputQty\r\n        else 0 \r\n        end as SystemQty\r\n        into #satemprr\r\n        from dbo.Voucher v" +
                            "\r\n        join dbo.FProducts a on v.TransId = a.TransId\r\n        join dbo.FStockLedger b on a.TransId = b.TransId and a.RNo=b.RNo\r\n        where v.MenuItemId in(8061)\r\n\r\n        select *, PhysicalQty - SystemQty as DiffQty, ROW_NUMBER()over(order by Transid) as TempRNo" +
                            "\r\n         into #saInsertTemptt \r\n        from #satemprr\r\n\r\n        UPDATE dbo.FI_Trans_StockAudit \r\n        SET SystemQty = t1.SystemQty , DiffQty = t1.DiffQty\r\n        FROM #saInsertTemptt as t1" +
                            "\r\n        WHERE FI_Trans_StockAudit.TransId = t1.TransId AND FI_Trans_StockAudit.RNo = t1.Rno\r\n\r\n        " +
                            "insert into dbo.FI_Trans_StockAudit (TransId,RNo,SystemQty,DiffQty)\r\n        " +
                            "Select TransId,RNo,SystemQty,DiffQty from  #saInsertTemptt where TransId not in(select TransId from dbo.FI_Trans_StockAudit)" +
                            "\r\n\r\n        drop table #saInsertTemptt,#satemprr");
                        break;
                }
            }
            // The procedure text comes first, followed by one audit block for each Accounts entry
            // in moduleList.
            return sb.ToString();
        }
        /// <summary>
        /// Nothing is appended, so the result is an empty string whatever moduleList holds.
        /// </summary>
        private string AlterProcedures2218(List<string> moduleList)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }
    }
}
