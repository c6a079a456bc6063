/*
 * Seeds the production module into the database. ProductionScriptInsertionProcess is the entry
 * point. It assigns the shared dc field, posts one tool master and one user master script through
 * it, and loads two report stored-procedure files. Only in "Online" mode does it go on to user
 * reports, pivot reports, pendings scripts, menu-to-report links and custom report options. The
 * script text comes from TransToolTablesHelper and MstScript, while file lists are enum
 * descriptions resolved and run through _helper. ProductionTransToReportInsertion opens its own
 * DataConnectionHelper rather than using dc, but CustomReportOptionInsertion depends on dc having
 * been assigned first.
 */
using CalroVio;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Text;
using CalroVio.Enums;
namespace WelneTor.ProductionSetup
{
    /// <summary>
    /// A struct like CYRARELInsertionProcess; dc is set only inside
    /// ProductionScriptInsertionProcess, so it holds a connection only after that method starts.
    /// </summary>
    public struct ProductionInsertionProcess
    {
        FISetupHelper _helper;
        private DataConnectionHelper dc;
        public void ProductionScriptInsertionProcess()
        {
            // Assigning dc here, before any script runs, is what lets CustomReportOptionInsertion
            // use it at the end of the online branch.
            dc = new DataConnectionHelper();
            // The tool master is posted before the user master, and the user master script is
            // passed the same _100032 tool master id.
            dc.GetResult(this.InsertFI_Mst_ToolMstScript());
            dc.GetResult(this.InsertFI_Mst_UserMastersScript());
            this.ProductionStoredProceduresInsertion();
            // Same exact, case-sensitive "Online" check as the CYRAREL setup; offline runs get
            // only the masters and the stored procedures.
            if (SetupSession._LMode.Equals("Online"))
            {
                this.ProductionUserReportsInsertion();
                this.ProductionPivotReportsInsertion();
                this.ProductionPendingsScriptInsertion();
                this.ProductionTransToReportInsertion();
                this.CustomReportOptionInsertion();
            }
        }
        /// <summary>
        /// Relies on dc having been assigned by ProductionScriptInsertionProcess. It is private and
        /// only called from there.
        /// </summary>
        void CustomReportOptionInsertion()
        {
            // Two statements are sent in one batch, separated by \r\n. The first adds option rows
            // 3 and 4 positionally, each pairing a key with a stored procedure name. The second
            // names its columns, and its order is report id then menu item id, the reverse of the
            // LandevelTransactionToReport pairs, with a width of 150.
            string sqlScript = "Insert into dbo.LandevelCustomReportOptions values(3,'ProductionPlanningIds','FSP_PP_PlanningVNos'),\r\n(4,'ProductsByProductClass','FSP_Production_GetProductsByProductClass')\r\nInsert into dbo.LandevelTransToReportButton (ReportId,TransactionId,Width) Values(" + Convert.ToInt32(ReportIds.FGRReport).ToString() + "," + Convert.ToInt32(MenuItemId.DailyProductionEntry).ToString() + ",150)";
            dc.GetResult(sqlScript);
        }

        /// <summary>
        /// The helper call receives the user master id, the tool master id, an empty string and the
        /// literals 103, 22 and 0. AppendLine adds a trailing newline to the returned text.
        /// </summary>
        public string InsertFI_Mst_UserMastersScript()
        {
            TransToolTablesHelper _toolHelper = new TransToolTablesHelper();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_toolHelper.GetFIMstUserMastersScript(Convert.ToInt32(FIMstUserMastersIds._6000032), Convert.ToInt32(FIMstToolMstIds._100032), string.Empty, 103, 22, 0));
            return sb.ToString();
        }

        /// <summary>
        /// The tool master's display name comes from the description of its own enum value, and the
        /// master is posted under the Documents group.
        /// </summary>
        public string InsertFI_Mst_ToolMstScript()
        {
            MstScript _mstscript = new MstScript();
            TransToolTablesHelper _toolHelper = new TransToolTablesHelper();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_toolHelper.GetCommonMasterPostingScript(Convert.ToInt32(FIMstToolMstIds._100032), _mstscript.GetEnumDescription(FIMstToolMstIds._100032)
                , Convert.ToInt32(MstTypeGroups.Documents)));
            return sb.ToString();
        }

        /// <summary>
        /// Pivot reports use their own importer, separate from the user reports loaded just before.
        /// </summary>
        public void ProductionPivotReportsInsertion()
        {
            List<string> filelist = this.PivotReportFileList();
            _helper.PivotReportsInsertionFromFiles(filelist);
        }
        /// <summary>
        /// Returns a single-entry list holding the Production report path description.
        /// </summary>
        public List<string> PivotReportFileList()
        {
            List<string> files = new List<string>
            {
            _helper.GetEnumDescription(ReportFilePath.Production),
            };
            return files;
        }
        public void ProductionUserReportsInsertion()
        {
            List<string> filelist = this.ReportFileList();
            _helper.UserReportsInsertionFromFiles(filelist);
        }
        /// <summary>
        /// Returns a single-entry list holding the WeavingReport path, used by
        /// ProductionUserReportsInsertion.
        /// </summary>
        public List<string> ReportFileList()
        {
            List<string> files = new List<string>
            {
            _helper.GetEnumDescription(ReportFilePath.WeavingReport),
            };
            return files;
        }
        /// <summary>
        /// Seven script files run in list order, starting with the external views file.
        /// </summary>
        List<string> ProductionPendingsScriptFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/ProductionSetup/Pendings/Production_ExtViews.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_GetBOM_Btn.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_Indent_Pendings.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_Issues_CustomBtn.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_PlanningClose_Pendings.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_GetIssues_Btn.txt",
                "/WelneTor;component/ProductionSetup/Pendings/Production_FGR_GetIssues_Btn.txt"
            };
        }
        public void ProductionPendingsScriptInsertion()
        {
            List<string> pendingsList = ProductionPendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(pendingsList);
        }
        /// <summary>
        /// Two report procedure files load in order: daily production first, then ply and zipper
        /// stock.
        /// </summary>
        public List<string> ProductionReportStoredProceduresFilesList()
        {
            List<string> files = new List<string>
            {
            _helper.GetEnumDescription(FileNamePathName.Report_DailyProduction),
            _helper.GetEnumDescription(FileNamePathName.Report_Ply_Zipper_Stock)
            };
            return files;
        }

        public void ProductionStoredProceduresInsertion()
        {
            List<string> filelist = this.ProductionReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(filelist);
        }
        /// <summary>
        /// Builds one multi-row INSERT of 10 (menu item id, report id) pairs, using the same
        /// comma-newline pattern as the CYRAREL version. PDCList, DailyProductionList and
        /// ProductionPlanningList each appear twice, so one menu item can open two reports.
        /// </summary>
        public void ProductionTransToReportInsertion()
        {
            string sqlScript = @" Insert into dbo.LandevelTransactionToReport Values("
+ Convert.ToInt32(MenuItemId.PDCEntry).ToString() + "," + Convert.ToInt32(ReportIds.PDCEntry).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.DailyProductionEntry).ToString() + "," + Convert.ToInt32(ReportIds.DailyProductionEntry).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.PDCList).ToString() + "," + Convert.ToInt32(ReportIds.PDCList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.PDCList).ToString() + "," + Convert.ToInt32(ReportIds.FFGRList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.DailyProductionList).ToString() + "," + Convert.ToInt32(ReportIds.DailyProductionList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.DailyProductionList).ToString() + "," + Convert.ToInt32(ReportIds.DailyFGList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductionPlanningList).ToString() + "," + Convert.ToInt32(ReportIds.ProductionPlanningList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductionPlanningList).ToString() + "," + Convert.ToInt32(ReportIds.ProductionPlanningListInERP).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.FGRList).ToString() + "," + Convert.ToInt32(ReportIds.FGRList).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.DailyProductionTag).ToString() + "," + Convert.ToInt32(ReportIds.DailyProductlabels).ToString() + @")";
            // This uses a fresh helper rather than the dc field, so it does not depend on
            // ProductionScriptInsertionProcess having run first.
            DataConnectionHelper _dc = new DataConnectionHelper();
            _dc.GetResult(sqlScript);
        }

    }
}
