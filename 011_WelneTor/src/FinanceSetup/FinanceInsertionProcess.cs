/*
 * Installs the finance module's database objects. The finance report stored procedures are
 * installed in every mode; user reports, pending scripts, print formats, role rights and
 * transaction-to-report rows are added in online mode only. Most steps build a list of resource
 * paths and pass it to the matching FISetupHelper method, while two run inline SQL through
 * DataConnectionHelper. SetupSession._IntegrationType decides whether menu item 14381 is removed
 * from user reports (type 0) or mapped in dbo.FusilTransactionToReport (type above 0).
 */
using CalroVio;
using CalroVio.Enums;
using WelneTor.CommonSetup;
using WelneTor.FinanceSetup.Reports;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelneTor.FinanceSetup
{
    public struct FinanceInsertionProcess
    {
        /// <summary>
        /// Helper that every file-list step goes through; the struct has no other state.
        /// </summary>
        FISetupHelper _helper;

        /// <summary>
        /// FinanceUserReportsQuery must follow FinanceUserReportsInsertion, because its delete acts
        /// on the user report rows that insertion step has just written.
        /// </summary>
        public void FinanceScriptInsertionProcess()
        {
            FinanceStoredProceduresInsertion();

            if (SetupSession._LMode.Equals("Online"))
            {
                FinanceUserReportsInsertion();
                FinanceUserReportsQuery();
                FinancePendingsScriptInsertion();
                FinancePrintFormatsScriptInsertion();
                FinanceUserRightsInsertion();
                FinanceTransToReportInsertion();
            }
        }

        #region Pendings Insertion
        public void FinancePendingsScriptInsertion()
        {
            List<string> FinancePendingsFilesList = FinancePendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(FinancePendingsFilesList);
        }

        private List<string> FinancePendingsScriptFilesList()
        {
            return new List<string>() { "/WelneTor;component/FinanceSetup/Pendings/Fin_PendingsFillingAtExtView.txt" };
        }
        #endregion

        #region User Report Query

        private void FinanceUserReportsQuery()
        {

            // Only type 0 deletes. A negative integration type passes neither this test nor the
            // one above 0 in FinanceTransToReportInsertion, so menu item 14381 is then neither
            // deleted nor mapped.
            if (SetupSession._IntegrationType == 0)
            {
                StringBuilder script = new StringBuilder();
                script.AppendLine("Delete  from dbo." + FTables.UserReports.ToString() + " where MenuItemId in(14381)");
                DataConnectionHelper dhObj = new DataConnectionHelper();
                dhObj.GetResult(script.ToString());
            }
        }
        #endregion

        #region Menu Rights 
        public void FinanceUserRightsInsertion()
        {
            List<string> FinanceUserRightsFilesList = this.FinanceUserRightsFilesList();
            _helper.UserRightsInsertionFromFiles(FinanceUserRightsFilesList);
        }

        private List<string> FinanceUserRightsFilesList()
        {
            return new List<string>() { "/WelneTor;component/FinanceSetup/UserRights/Fin_AdminRole_Rights.xml", "/WelneTor;component/FinanceSetup/UserRights/Fin_BillinRole_Rights.xml", "/WelneTor;component/FinanceSetup/UserRights/Fin_StockRole_Rights.xml" };
        }

        #endregion

        #region Print Formats
        private void FinancePrintFormatsScriptInsertion()
        {
            List<string> FinancePrintFormatsFilesList = this.FinancePrintFormatsFilesList();
            _helper.PrintFormatsInsertionByFiles(FinancePrintFormatsFilesList);
        }

        private List<string> FinancePrintFormatsFilesList()
        {
            return new List<string>() { "/WelneTor;component/FinanceSetup/PrintFormats/Finance_PrintFormats.xml" };
        }
        #endregion

        #region Stored Procedures

        public List<string> FinanceStoredProceduresFilesList()
        {
            return new List<string>() { _helper.GetEnumDescription(FileNamePathName.SPFinanceReports)};
        }

        public void FinanceStoredProceduresInsertion()
        {
            List<string> FinanceStoredProceduresFilesList = this.FinanceStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(FinanceStoredProceduresFilesList);
        }

        #endregion

        #region User Reports

        public void FinanceUserReportsInsertion()
        {
            List<string> reportFileList = ReportFileList();
            _helper.UserReportsInsertionFromFiles(reportFileList);
        }

        public List<string> ReportFileList()
        {
            return new List<string>() { _helper.GetEnumDescription(ReportFilePath.FinListingReports), _helper.GetEnumDescription(ReportFilePath.FinStatementReports), _helper.GetEnumDescription(ReportFilePath.FinAutoChequeReports), _helper.GetEnumDescription(ReportFilePath.FinLogReports), _helper.GetEnumDescription(ReportFilePath.FinNaturewiseChargesReports) };
        }

        public void FinanceTransToReportInsertion()
        {
            // All seventeen pairs form one multi-row INSERT with no existence check, so a second
            // run inserts them again unless the table refuses duplicates.
            string query = " Insert into dbo.FusilTransactionToReport Values" +
                "(8002,14001)," + Environment.NewLine +
                "(8003,14002)," + Environment.NewLine +
                "(8004,14003)," + Environment.NewLine +
                "(8005,14004)," + Environment.NewLine +
                "(8008,14005)," + Environment.NewLine +
                "(8009,14006)," + Environment.NewLine +
                "(8012,14007)," + Environment.NewLine +
                "(8014,14008)," + Environment.NewLine +
                "(8016,14009)," + Environment.NewLine +
                "(8018,14010)," + Environment.NewLine +
                "(8022,14011)," + Environment.NewLine +
                "(8024,14012)," + Environment.NewLine +
                "(8023,14563)," + Environment.NewLine +
                "(8025,14562)," + Environment.NewLine +
                "(8028,14013) ," + Environment.NewLine +
                "(8039,14356) ," + Environment.NewLine +
                "(8030,14355)";

            // The extra row is a separate statement appended on a new line. An integration type of
            // 1 therefore sends two INSERTs, and 0 sends one, matching FinanceUserReportsQuery,
            // which deletes the same menu item 14381 in that case.
            if (SetupSession._IntegrationType > 0)
            {
                query += Environment.NewLine + "Insert into dbo.FusilTransactionToReport Values(8034,14381)";
            }
            DataConnectionHelper Dobj = new DataConnectionHelper();
            Dobj.GetResult(query);
        }
        #endregion

    }
}
