/*
 * Posts the CYRAREL production setup into the database by building or loading SQL and running it.
 * ProductionScriptInsertionProcess is the entry point. It creates the shared dc helper, runs the
 * tool master script and then the user masters script built by the two InsertFI_* methods, and
 * loads the stored procedure files. Only when SetupSession._LMode is "Online" does it go on to
 * load user reports, pivot reports and pending scripts from files through _helper. In that mode it
 * also runs the two inline insert batches that link transactions to reports.
 */
using Enums = CalroVio.Enums;
using CalroVio;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

namespace WelneTor.CYRAREL_ProductionSetup
{
    public class CYRARELProductionInsertionProcess
    {
        FISetupHelper _helper;
        /// <summary>
        /// Set only by ProductionScriptInsertionProcess and read by CustomReportOptionInsertion, so
        /// that method depends on the entry point having run first;
        /// ProductionTransToReportInsertion creates its own helper instead.
        /// </summary>
        DataConnectionHelper dc;
        public void ProductionScriptInsertionProcess()
        {
            dc = new DataConnectionHelper();
            // The tool master script runs before the user masters script because the user masters
            // are posted under that tool master's id.
            dc.GetResult(InsertFI_Mst_ToolMstScript());
            dc.GetResult(InsertFI_Mst_UserMastersScript());
            // Stored procedures are loaded in every mode; everything in the block below is skipped
            // unless the mode equals "Online".
            ProductionStoredProceduresInsertion();
            if (SetupSession._LMode.Equals("Online"))
            {
                ProductionUserReportsInsertion();
                ProductionPivotReportsInsertion();
                ProductionPendingsScriptInsertion();
                ProductionTransToReportInsertion();
                CustomReportOptionInsertion();
            }
        }
        void CustomReportOptionInsertion()
        {
            // One batch with two statements. It adds custom report options 8 and 9, each naming
            // the stored procedure that supplies its values, then adds a button of width 150 that
            // links the process status report to the planning list transaction. The enum members
            // are cast to int and concatenated into the SQL text.
            string CustomReportOptions = @"Insert into dbo.LandevelCustomReportOptions values(8,'CYRARELProductionPlanningIds','FSP_CYRAREL_PP_PlanningVNos'),
(9,'CYRARELProductsByProductClass','FSP_CYRAREL_Production_GetProductsByProductClass')
Insert into dbo.LandevelTransToReportButton (ReportId,TransactionId,Width) Values(" + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_PP_OrderToProductionPlanning_ProcessStatus) + "," + Convert.ToInt32(Enums.MenuItemId.OrderToProductionPlanning_List) + ",150)";
            dc.GetResult(CustomReportOptions);
        }
        /// <summary>
        /// Groups the production user masters under the tool master posted by
        /// InsertFI_Mst_ToolMstScript. They are restricted to the CYRAREL security module and the
        /// SuperVisor user mode.
        /// </summary>
        public string InsertFI_Mst_UserMastersScript()
        {
            TransToolTablesHelper transHelper = new TransToolTablesHelper();
            StringBuilder FaiMstTools = new StringBuilder();
            FaiMstTools.AppendLine(transHelper.GetFIMstUserMastersScript(Convert.ToInt32(Enums.FIMstUserMastersIds.CYRAREL_ProductionUserMasters_Group), Convert.ToInt32(Enums.FIMstToolMstIds.CYRAREL_ProductionMst_Masters), string.Empty, (int)Enums.Module.CYRAREL_Production, (int)Enums.SecurityModules.CYRAREL, (int)Enums.UserModes.SuperVisor));
            return FaiMstTools.ToString();
        }
        /// <summary>
        /// Returns, without running it, the script that posts the production tool master. The enum
        /// member's int value is its id, its enum description is its name, and it uses the
        /// production master type group.
        /// </summary>
        public string InsertFI_Mst_ToolMstScript()
        {
            MstScript script = new MstScript();
            TransToolTablesHelper transHelper = new TransToolTablesHelper();
            StringBuilder FaiMstTools = new StringBuilder();
            FaiMstTools.AppendLine(transHelper.GetCommonMasterPostingScript(Convert.ToInt32(Enums.FIMstToolMstIds.CYRAREL_ProductionMst_Masters), script.GetEnumDescription(Enums.FIMstToolMstIds.CYRAREL_ProductionMst_Masters), Convert.ToInt32(Enums.MstTypeGroups.CYRAREL_ProductionMaster)));
            return FaiMstTools.ToString();
        }
        public void ProductionPivotReportsInsertion()
        {
            List<string> PivotReportFiles = PivotReportFileList();
            _helper.PivotReportsInsertionFromFiles(PivotReportFiles);
        }
        /// <summary>
        /// Returns a one-element list holding the path stored as the description of the pivot
        /// reports enum member; ReportFileList does the same for the user reports file.
        /// </summary>
        public List<string> PivotReportFileList()
        {
            return new List<string>() { _helper.GetEnumDescription(Enums.ReportFilePath.CYRAREL_ProductionPivotReports) };
        }
        public void ProductionUserReportsInsertion()
        {
            List<string> ReportFiles = ReportFileList();
            _helper.UserReportsInsertionFromFiles(ReportFiles);
        }
        public List<string> ReportFileList()
        {
            return new List<string>() { _helper.GetEnumDescription(Enums.ReportFilePath.CYRAREL_ProductionReports) };
        }
        /// <summary>
        /// These are WPF pack-URI resource paths. Each text file must be compiled into WelneTor
        /// as a Resource, or it cannot be loaded.
        /// </summary>
        private List<string> ProductionPendingsScriptFilesList()
        {
            // The verbatim @ prefix on most entries makes no difference, as the paths contain no
            // escape sequences.
            List<string> SPNames = new List<string>()
            {
                "/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_ExtViews.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_GetBOM_Btn.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_Indent_Pendings.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_Issues_CustomBtn.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_PlanningClose_Pendings.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_GetIssues_Btn.txt",
                @"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_Production_FGR_GetIssues_Btn.txt"
            };
            return SPNames;
        }
        public void ProductionPendingsScriptInsertion()
        {
            List<string> PendingsScriptsPath = ProductionPendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(PendingsScriptsPath);
        }
        public List<string> ProductionReportStoredProceduresFilesList()
        {
            // Two files: the production stored procedures and the production helper functions,
            // each path read from its enum member's description.
            List<string> SPNames = new List<string>()
            {
                _helper.GetEnumDescription(Enums.FileNamePathName.CYRAREL_Production_StoredProcedures),
                _helper.GetEnumDescription(Enums.FileNamePathName.CYRAREL_ProductionHelperFunctions),
            };
            return SPNames;
        }
        public void ProductionStoredProceduresInsertion()
        {
            List<string> SPFilesPaths = ProductionReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(SPFilesPaths);
        }
        public void ProductionTransToReportInsertion()
        {
            // Builds one multi-row INSERT of seven (menu item id, report id) pairs, with a comma
            // and newline between rows and none after the last. For ids 12 and 40 a row reads
            // (12,40).
            string InsQuery = @" Insert into dbo.LandevelTransactionToReport Values(" + Convert.ToInt32(Enums.MenuItemId.PP_OrderToProductionPlanning) + "," + Convert.ToInt32(Enums.ReportIds.rptPendinng_PP_OrderToProduction_ProcessStatus) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.OrderToProductionPlanning_List) + "," + Convert.ToInt32(Enums.ReportIds.rptPP_OrderToProductionPlanning_Lising) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.PP_NonRGPorAssemblyIndent) + "," + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_Primary_IndentInfo) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.PP_Materials_RequirementPlanning) + "," + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_Primary_IndentMRP_RateCalculation) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.CYRAREL_Production_IssueEntry) + "," + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_DeptIssue_Pending_Issues) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.CYRAREL_Production_KanbanFGReceipt) + "," + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_Production_KanbanFGrReceipt_KanbanInfo) + ")," + Environment.NewLine + "(" + Convert.ToInt32(Enums.MenuItemId.CYRAREL_Production_DeptCloseIssues) + "," + Convert.ToInt32(Enums.ReportIds.rptCYRAREL_DeptCloseLocationIssues_PendingsShouldBeIssued) + ")";
            // A separate DataConnectionHelper is used, so this method does not need dc to be set.
            DataConnectionHelper InsTransToTran = new DataConnectionHelper();
            InsTransToTran.GetResult(InsQuery);
        }
    }
}
