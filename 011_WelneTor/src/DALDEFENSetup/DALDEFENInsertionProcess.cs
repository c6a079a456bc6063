/*
 * Registers the DALDEFEN module's database objects during setup. DALDEFENScriptInsertionProcess is
 * the entry point. It always hands three procedure XML resource paths to the helper. When the
 * session mode is exactly "Online", it also hands three report XML paths to the helper and then
 * inserts menu-item-to-report pairs directly through a new data connection. The list builders
 * return new lists on every call, so a caller can change the list it gets without affecting later
 * calls.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using WelneTor.CommonSetup;
using WelneTor.Helpers;

namespace WelneTor.DALDEFENSetup
{
    /// <summary>
    /// DALDEFEN module setup: stored procedures always, then reports and transaction-report links only
    /// in online mode. As a struct it is copied on assignment, and _helper is never set in the
    /// shown code.
    /// </summary>
    public struct DALDEFENInsertionProcess
    {
        #region Variables
        private FISetupHelper _helper;
        #endregion Variables
        #region DALDEFEN
        public void DALDEFENScriptInsertionProcess()
        {
            DALDEFENStoredProceduresInsertion();
            // string.Equals here is ordinal and case-sensitive, so "online" or any other spelling
            // skips both online steps; a null _LMode throws at this point, after the procedures
            // have already been sent.
            if (SetupSession._LMode.Equals("Online"))
            {
                DALDEFENUserReportsInsertion();
                DALDEFENTransToReportInsertion();
            }
        }
        public void DALDEFENUserReportsInsertion()
        {
            var reportFilesList = ReportFileList();
            _helper.UserReportsInsertionFromFiles(reportFilesList);
        }
        /// <summary>
        /// The paths follow the "/Assembly;component/..." resource URI form, so they point at
        /// resources built into the WelneTor assembly rather than at loose files on disk.
        /// </summary>
        public List<string> ReportFileList()
        {
            return new List<string>
                {
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_InvertoryReports.xml",
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_PurchaseReports.xml",
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_SalesReports.xml"
                };
        }
        /// <summary>
        /// These procedure files sit under the same Reports folder as the report files; only the
        /// file names tell the two lists apart.
        /// </summary>
        public List<string> DALDEFENStoredProceduresFilesList()
        {
            return new List<string>
                {
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_InventoryProcedures.xml",
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_PurchaseProcedures.xml",
                    "/WelneTor;component/DALDEFENSetup/Reports/DALDEFEN_SalesProcedures.xml"
                };
        }
        public void DALDEFENStoredProceduresInsertion()
        {
            var spFilesList = DALDEFENStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(spFilesList);
        }
        public void DALDEFENTransToReportInsertion()
        {
            // Builds one multi-row INSERT of 11 (menu item id, report id) pairs taken from the
            // enums' integer values; for example, the first row is "(x, y)" where x is
            // Convert.ToInt32(MenuItemId.ProductStockRpt) and y is
            // Convert.ToInt32(ReportIds.ProductStock). Rows are joined by "," plus a line break,
            // and the last row has no trailing comma. With no column list, each pair fills the
            // table's columns in declared order, and because no delete comes first, a second run
            // sends the same rows again.
            string query = "Insert into dbo.LandevelTransactionToReport Values (" + Convert.ToInt32(MenuItemId.ProductStockRpt).ToString() + ", " + Convert.ToInt32(ReportIds.ProductStock).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.ProductMovementRpt).ToString() + "," + Convert.ToInt32(ReportIds.ProductMovementAnalysisRpt).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.PBRpt).ToString() + "," + Convert.ToInt32(ReportIds.PurchaseReports).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.VatSummaryRpt).ToString() + "," + Convert.ToInt32(ReportIds.VatSummaryReport).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.PRSRpt).ToString() + "," + Convert.ToInt32(ReportIds.PurchaseReturns).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.ExDefReplaceRpt).ToString() + "," + Convert.ToInt32(ReportIds.ExpiredDefectiveGoodsReplacement).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.LossRpt).ToString() + "," + Convert.ToInt32(ReportIds.LossReport).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.SBRpt).ToString() + "," + Convert.ToInt32(ReportIds.SalesReport).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.PreGSTSBRpt).ToString() + "," + Convert.ToInt32(ReportIds.PreGSTSalesReport).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.ReportRpt).ToString() + "," + Convert.ToInt32(ReportIds.CreditorDebtorBill).ToString() + ")," + Environment.NewLine +
                            "(" + Convert.ToInt32(MenuItemId.SalesReturnRpt).ToString() + "," + Convert.ToInt32(ReportIds.SalesReturnReport).ToString() + ")";

            // A new connection helper is created for each call, and the value GetResult returns is
            // not examined.
            var dataConn = new DataConnectionHelper();
            dataConn.GetResult(query);
        }
        #endregion DALDEFEN
    }
}
