/*
 * Installs the ASM module's database objects and data during setup by gathering resource paths and
 * handing them to FISetupHelper. ASM_ScriptInsertionProcess is the entry point. It always installs
 * the transaction and report stored procedures, then adds user reports, pending scripts,
 * menu-to-report links and print formats only in online mode. Each insertion method pairs with a
 * list method that only builds paths. The link rows are the one step here that sends its own SQL
 * text, through DataConnectionHelper.
 */
using CalroVio.Enums;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;

namespace WelneTor.ASMSetup
{
    public struct ASM_InsertionProcess
    {
        private FISetupHelper _helper;

        /// <summary>
        /// Runs the steps in a fixed order. The first two run in every mode, so an offline setup
        /// gets the stored procedures but none of the report, pending, link or print-format data.
        /// </summary>
        public void ASM_ScriptInsertionProcess()
        {
            TransProceduresInsertion();
            ReportStoredProceduresInsertion();
            // String.Equals here is ordinal and case-sensitive, so a mode of "online" or "Online "
            // skips all four steps below.
            if (SetupSession._LMode.Equals("Online"))
            {
                AutoUserReportsInsertion();
                Auto_PendingsScriptInsertion();
                ASM_TransToReportInsertion();
                ASMPrintFormatsScriptInsertion();
            }
        }

        /// <summary>
        /// Paths use the WPF pack-URI form for resources compiled into the WelneTor assembly. All
        /// nine, including the ASM_ExtView script, go to SqlFilesScriptInsertion in one call.
        /// </summary>
        private List<string> Auto_PendingsScriptFilesList()
        {
            return new List<string>()
            {
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VB_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VDL_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VGP_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VPO_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VR_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_VRFB_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_PDI_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_PDIWC_Pendings.txt"},
                {@"/WelneTor;component/ASMSetup/Pendings/ASM_ExtView.txt"}
            };
        }

        public void Auto_PendingsScriptInsertion()
        {
            var filesList = Auto_PendingsScriptFilesList();
			_helper.SqlFilesScriptInsertion(filesList);
        }

        private void ASMPrintFormatsScriptInsertion()
        {
            var filesList = ASMPrintFormatsFilesList();
			_helper.PrintFormatsInsertionByFiles(filesList);
        }

        /// <summary>
        /// A single-entry list: further print-format XML resources added here are passed on
        /// unchanged by ASMPrintFormatsScriptInsertion.
        /// </summary>
        private List<string> ASMPrintFormatsFilesList()
        {
            return new List<string>()
            {
                {@"/WelneTor;component/ASMSetup/PrintFormats/ASM_Sales_PrintFormats.xml"},
            };
        }

        public void AutoUserReportsInsertion()
        {
            var filesList = ReportFileList();

            _helper.UserReportsInsertionFromFiles(filesList);
        }

        /// <summary>
        /// Each entry is the string GetEnumDescription returns for a ReportFilePath member, so the
        /// actual resource paths are defined on that enum, not here. All five go to
        /// UserReportsInsertionFromFiles in one call.
        /// </summary>
        public List<string> ReportFileList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(ReportFilePath.RB_ASM_1099),
                _helper.GetEnumDescription(ReportFilePath.RB_ASM_Annex_VII_A),
                _helper.GetEnumDescription(ReportFilePath.RB_ASM_AV_GoodsRecord),
                _helper.GetEnumDescription(ReportFilePath.BV_ASM_DailyLog),
                _helper.GetEnumDescription(ReportFilePath.RB_ASM_Record_Exp_Particulars),
            };
        }

        public List<string> Auto_TransProceduresFilesList()
        {
            // Only one transaction SQL resource is installed. It is wrapped in a list because
            // StoredProceduresInsertionFromFiles takes a list.
            string filePath = _helper.GetEnumDescription(FileNamePathName.ASMTransactionSql);

            return new List<string>() { filePath };
        }

        public void TransProceduresInsertion()
        {
            var filesList = Auto_TransProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(filesList);
        }

        /// <summary>
        /// Five report procedure files, resolved through FileNamePathName descriptions.
        /// ASM_ScriptInsertionProcess installs them before the online-only report insertion runs.
        /// </summary>
        public List<string> ReportStoredProceduresFilesList()
        {
            return new List<string>()
            {
                { _helper.GetEnumDescription(FileNamePathName.ASMReport1099Sql) },
                { _helper.GetEnumDescription(FileNamePathName.ASMReportAnnexSql) },
                { _helper.GetEnumDescription(FileNamePathName.ASMReportGoodsRecordSql) },
                { _helper.GetEnumDescription(FileNamePathName.ASMReportDailyLogSql) },
                { _helper.GetEnumDescription(FileNamePathName.ASMReportExpDetailsSql) }
            };
        }

        public void ReportStoredProceduresInsertion()
        {
            var filesList = ReportStoredProceduresFilesList();

            _helper.StoredProceduresInsertionFromFiles(filesList);
        }

        /// <summary>
        /// Builds one multi-row INSERT into dbo.LandevelTransactionToReport with no column list, so
        /// each pair fills the table's columns by position. The enum-based pairs put a MenuItemId
        /// first and a ReportIds value second, both turned into integers by Convert.ToInt32. For
        /// example, if MenuItemId.VB_Invoice were 10 and ReportIds.ASM_VB_Report were 20, that row
        /// would read (10,20). Rows are joined by a comma and Environment.NewLine, and the last row
        /// has none, so a row appended after it needs a comma added first.
        /// </summary>
        public void ASM_TransToReportInsertion()
        {
            var reportIdsQry = @" Insert into dbo.LandevelTransactionToReport Values " + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_PendingDoc) + "," + Convert.ToInt32(ReportIds.ASM_PendingDoc) + ")," + Environment.NewLine
                         + "(2909,14568)," + Environment.NewLine
                         + "(2906,14566)," + Environment.NewLine
                         + "(2906,14573)," + Environment.NewLine
                         + "(2908,14567)," + Environment.NewLine
                         + "(2908,14572)," + Environment.NewLine
                         + "(2910,14568)," + Environment.NewLine
                         + "(2912,14570)," + Environment.NewLine
                         + "(2914,14571)," + Environment.NewLine
                         + "(2929,14574)," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VDL_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VDL_Report) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VDL_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VDLCloseSummaryReport) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VGP_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VGP_Report) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VGP_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VGPPanel) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_VGP_Summary) + "," + Convert.ToInt32(ReportIds.ASM_VGP_SummaryReport) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VB_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VB_Report) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.VPO_Invoice) + "," + Convert.ToInt32(ReportIds.ASM_VPO_Report) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_FarmerRequest) + "," + Convert.ToInt32(ReportIds.ASM_FarmerRequest) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_FRSummary) + "," + Convert.ToInt32(ReportIds.ASM_FRSummaryReport) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_PDAnalysis) + "," + Convert.ToInt32(ReportIds.ASM_PDAnalysis) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_PDReport) + "," + Convert.ToInt32(ReportIds.ASM_PDReport) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_VB_NWCommodities) + "," + Convert.ToInt32(ReportIds.ASM_VB_NWCRpt) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_VB_WCCommodities) + "," + Convert.ToInt32(ReportIds.ASM_VB_WCCRpt) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_VB_OWN) + "," + Convert.ToInt32(ReportIds.ASM_VB_OWNRpt) + ")," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_FarmRegister) + "," + Convert.ToInt32(ReportIds.ASM_FarmRegister) + ")," + Environment.NewLine
                         + "(2916,14605)," + Environment.NewLine
                         + "(2936,14606)," + Environment.NewLine
                         + "(" + Convert.ToInt32(MenuItemId.ASM_PDASummary) + "," + Convert.ToInt32(ReportIds.ASM_PDASummaryRpt) + ")";


            // Sent as a single INSERT statement, which the database applies as a whole. Nothing
            // here checks for rows already present, so every online setup run inserts the full set
            // again.
            new DataConnectionHelper().GetResult(reportIdsQry);
        }
    }
}
