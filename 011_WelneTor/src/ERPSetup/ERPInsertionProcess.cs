/*
 * Drives the ERP module's part of setup. ERPScriptInsertionProcess first sends the barcode
 * procedure file and then the transaction procedure file to the helper's stored-procedure loader.
 * Only in "Online" mode does it go on to add default master data, three report definitions, the
 * pendings SQL scripts and the menu-to-report link rows. File paths come either from literal
 * resource URIs or from enum descriptions resolved through _helper. Master scripts and link rows
 * bypass the helper and run through a new DataConnectionHelper each time, and user-rights loading
 * sits outside this sequence and runs only when called directly.
 */
using CalroVio.Enums;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using WelneTor.CommonSetup;
using WelneTor.DALDEFENSetup;
using WelneTor.Helpers;
namespace WelneTor.ERPSetup
{
    /// <summary>
    /// Holds only the helper reference that every file-based step goes through; being a struct,
    /// each copy carries its own _helper value.
    /// </summary>
    public struct ERPInsertionProcess
    {
        #region Variables
        private FISetupHelper _helper;
        #endregion Variables
        #region ERP

        #region ERP SCRIPTS
        // STORED PROCEDURE AND OTHER SCRIPTS ---> ERPSCRIPTS
        public void ERPScriptInsertionProcess()
        {
            // Procedures load in a fixed order: the barcode file through
            // ERPStoredProceduresInsertion, then the transaction procedures file.
            ERPStoredProceduresInsertion();
            ERPProceduresInsertion();
            // Same exact, case-sensitive match as the DALDEFEN setup; offline runs end after the
            // two procedure loads.
            if (SetupSession._LMode.Equals("Online"))
            {
                // Online steps run in this order: masters, report files, pendings scripts, then
                // link rows.
                ERPDefaultMastersInsertion();
                ERPUserReportsInsertion();
                ERPPendingsScriptInsertion();
                ERPTransToReportInsertion();
            }
        }
        #endregion ERP SCRIPTS
        #region ERPMASTERS
        // MASTER SCRIPT
        private void ERPDefaultMastersInsertion()
        {
            // Both master scripts share one try block, so if the product class script throws, the
            // rack type script is skipped; the catch swallows the exception, so the online steps
            // after it still run.
            try
            {
                var mstScript = new MstScript();
                var dataConnHelper = new DataConnectionHelper();
                dataConnHelper.GetResult(mstScript.ERPProductClassScript());
                dataConnHelper.GetResult(mstScript.ERPRackTypeScript());
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs four master scripts in a row with no exception handling, so a failure in one stops
        /// the rest and passes the exception to the caller.
        /// </summary>
        private void CYRARELDefaultMastersInsertion()
        {
            var mstScript = new MstScript();
            var dataConnHelper = new DataConnectionHelper();
            dataConnHelper.GetResult(mstScript.CYRARELGetSalesManScript());
            dataConnHelper.GetResult(mstScript.CYRARELGetColorsScript());
            dataConnHelper.GetResult(mstScript.CYRARELGetSizesScript());
            dataConnHelper.GetResult(mstScript.CYRARELBarcodePolicyScript());
        }
        #endregion ERPMASTERS
        #region ERPUSERRIGHTS
        // USER ROLE RIGHTS AND USER ROLE MENU TREE INSERTION
        public void ERPUserRightsInsertion()
        {
            // Passes the three role-rights XML paths to the helper in one call;
            // ERPScriptInsertionProcess does not call this method.
            var urFilesList = ERPUserRightsFilesList();
            _helper.UserRightsInsertionFromFiles(urFilesList);
        }
        // FILE LIST FOR USER ROLE RIGHTS AND USER ROLE MENU TREE INSERTION
        private List<string> ERPUserRightsFilesList()
        {
            // Literal resource URIs into this assembly, one per role file, returned as a new list
            // per call.
            return new List<string>
                {
                        "/WelneTor;component/ERPSetup/UserRights/CYRAREL_AdminRole_TransRights.xml",
                        "/WelneTor;component/ERPSetup/UserRights/CYRAREL_BillingRole_TRRights.xml",
                        "/WelneTor;component/ERPSetup/UserRights/CYRAREL_StockRole_STRRights.xml"
                };
        }
        #endregion ERPUSERRIGHTS
        #region Pendings ScriptQuery
        // FILE LIST FOR PENDINGS SCRIPT INSERTION
        private List<string> ERPPendingsScriptFilesList()
        {
            // The first two scripts are always included, and the version check below decides
            // whether five more are appended after them.
            var pendingsList = new List<string>();
            pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_PendingIdFillingAtExtView.txt");
            pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_Cumulative.txt");
            // Example: if _Version equals the integer value of FVersion.Version1 or is lower, the
            // list holds 2 files; for any higher value it holds 7, with the two base scripts
            // first.
            if (SetupSession._Version > Convert.ToInt32(FVersion.Version1))
            {
                pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_PO_Pendings.txt");
                pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_SO_Pendings.txt");
                pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_MR_Pendings.txt");
                pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_SRFB_Pendings.txt");
                pendingsList.Add("/WelneTor;component/ERPSetup/Pendings/ERP_DL_Pendings.txt");
            }
            return pendingsList;
        }
        public void ERPPendingsScriptInsertion()
        {
            var urFilesList = ERPPendingsScriptFilesList();
            // These are .txt SQL scripts, so they go through SqlFilesScriptInsertion rather than
            // the procedure or report loaders.
            _helper.SqlFilesScriptInsertion(urFilesList);
        }
        #endregion
        #region ERPPROCEDURES
        // STORED PROCEDURE INSERTION FROM FILES
        public List<string> ERPTransProceduresFilesList()
        {
            // The path is the enum member's description as resolved by the helper, and the
            // returned list always holds exactly this one entry.
            var filepath = _helper.GetEnumDescription(FileNamePathName.CYRAREL_TransactionProceduresPath);
            return new List<string>
                {
                    filepath
                };
        }
        public void ERPProceduresInsertion()
        {
            // Sends the single transaction-procedures file through the same loader that
            // ERPStoredProceduresInsertion uses.
            var spFilesList = ERPTransProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(spFilesList);
        }
        #endregion ERPPROCEDURES

        #region ERPREPORTINSERTION
        public void ERPUserReportsInsertion()
        {
            // Sends the three report definition files resolved in ReportFileList to the helper in
            // a single call.
            var reportFilesList = ReportFileList();
            _helper.UserReportsInsertionFromFiles(reportFilesList);
        }
        // FILE LIST FOR USER REPORTS INSERTION
        public List<string> ReportFileList()
        {
            // Unlike the DALDEFEN report list, these three paths are resolved from ReportFilePath
            // enum descriptions each time the list is built.
            return new List<string>()
                {
                    _helper.GetEnumDescription(ReportFilePath.AuditLog),
                    _helper.GetEnumDescription(ReportFilePath.Dashboard),
                    _helper.GetEnumDescription(ReportFilePath.BarcodeCreation)
                };
        }
        // ERP - REPORT EXTENDED REPORT INSERTION QUERY
        private void ERPUserReportsQuery()
        {
            // Builds a single SQL batch: a delete followed by 24 report-row scripts, all sent
            // together at the end.
            var transToolTablesHelper = new TransToolTablesHelper();
            StringBuilder reportsQuery = new StringBuilder();
            // orderNo starts at 11 and each row pre-increments it, so the 24 rows get order
            // numbers 12 through 35 in the order they are appended.
            int orderNo = 11;
            // The delete comes first in the same batch and clears rows whose MenuItemId is one of
            // the listed ids; the "\r\n" inside the string is only a line break within the IN
            // list.
            reportsQuery.AppendLine("Delete  from dbo." + FTables.UserReports.ToString() + " where MenuItemId in(14471,14472,14473,14474,14475,14476,14477,14478,14479,14480,14481,\r\n14482,14483,14484,14485,14486,14487,14488,14489,14490,14491,14492,14493,14494)");
            // Each call passes the report id, the report's enum description, the parent menu id
            // (Purchases, Sales or Statutory), the next order number, the linked menu id as text,
            // then 0 and either 1 or 3 as written per row.
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.MRExtRpt), _helper.GetEnumDescription(ReportIds.MRExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.MRRpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.CommContractExtRpt), _helper.GetEnumDescription(ReportIds.CommContractExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.CommissionContractRpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.SRFBExtRpt), _helper.GetEnumDescription(ReportIds.SRFBExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.SRFBRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.PORptExt), _helper.GetEnumDescription(ReportIds.PORptExt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.PORpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.DLExtRpt), _helper.GetEnumDescription(ReportIds.DLExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.DCRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.DLWithLRExtRpt), _helper.GetEnumDescription(ReportIds.DLWithLRExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.DLWithLRRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.DLWithoutLRExtRpt), _helper.GetEnumDescription(ReportIds.DLWithoutLRExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.DLWithoutLRRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.SRExtRpt), _helper.GetEnumDescription(ReportIds.SRExtRpt), Convert.ToInt32(MenuItemId.Purchases), ++orderNo, Convert.ToInt32(MenuItemId.SRRpt).ToString(), 0, 3));
            // Rows from here on use Sales as the parent menu instead of Purchases.
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.RepDefExtRpt), _helper.GetEnumDescription(ReportIds.RepDefExtRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.ReplaceDefect).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.ActRpt), _helper.GetEnumDescription(ReportIds.ActRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.ActDCRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.RepRcvExtRpt), _helper.GetEnumDescription(ReportIds.RepRcvExtRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.RepRcvRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTAnxTaxStnExportRpt), _helper.GetEnumDescription(ReportIds.GSTAnxTaxStnExportRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.GSTAnx1Rpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.TaxStmtRpt), _helper.GetEnumDescription(ReportIds.TaxStmtRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.TaxStnRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1ExcelRpt), _helper.GetEnumDescription(ReportIds.GSTR1ExcelRpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.GSTR3BRpt).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1Rpt), _helper.GetEnumDescription(ReportIds.GSTR1Rpt), Convert.ToInt32(MenuItemId.Sales), ++orderNo, Convert.ToInt32(MenuItemId.B2CLRpt).ToString(), 0, 1));
            // Rows from here on use Statutory as the parent menu.
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1_EInvoice), _helper.GetEnumDescription(ReportIds.GSTR1_EInvoice), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1EInvoice).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1_ZeroRateSupply), _helper.GetEnumDescription(ReportIds.GSTR1_ZeroRateSupply), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1ZeroRateSupply).ToString(), 0, 3));
            // The linked-menu argument can hold a comma-separated pair of ids, as here and in the
            // B2BInvoicesinGSTR1Excl row.
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1_AdvReceiptSplup), _helper.GetEnumDescription(ReportIds.GSTR1_AdvReceiptSplup), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1AdvReceipt).ToString() + "," + Convert.ToInt32(MenuItemId.GSTR1B2BA).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.GSTR1_DataCorrectionScreenDetails), _helper.GetEnumDescription(ReportIds.GSTR1_DataCorrectionScreenDetails), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1DCSDetails).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AmendmentInvoicesinGSTR1Exclve), _helper.GetEnumDescription(ReportIds.AmendmentInvoicesinGSTR1Exclve), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1Amendment).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.B2BInvoicesinGSTR1Excl), _helper.GetEnumDescription(ReportIds.B2BInvoicesinGSTR1Excl), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1B2B).ToString() + "," + Convert.ToInt32(MenuItemId.GSTR1Rpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.B2BAExcl), _helper.GetEnumDescription(ReportIds.B2BAExcl), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1B2BA).ToString(), 0, 3));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.B2CSInvoicesinGSTR1), _helper.GetEnumDescription(ReportIds.B2CSInvoicesinGSTR1), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1Rpt).ToString(), 0, 1));
            reportsQuery.AppendLine(transToolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.B2CLInvoicesinGSTR1), _helper.GetEnumDescription(ReportIds.B2CLInvoicesinGSTR1), Convert.ToInt32(MenuItemId.Statutory), ++orderNo, Convert.ToInt32(MenuItemId.GSTR1B2CL).ToString(), 0, 3));
            // The delete and all inserts reach the database as one string through one GetResult
            // call.
            var dataConn = new DataConnectionHelper();
            dataConn.GetResult(reportsQuery.ToString());
        }
        // STORED PROCEDURE FILE FOR ERP REPORTS - INSERTION
        public List<string> ERPReportStoredProceduresFilesList()
        {
            // A single entry whose path is the CYRAREL_BarcodePath description, resolved at call
            // time.
            return new List<string>
                {
                    _helper.GetEnumDescription(FileNamePathName.CYRAREL_BarcodePath)
                };
        }
        public void ERPStoredProceduresInsertion()
        {
            var spFilesList = ERPReportStoredProceduresFilesList();
            // Runs first in ERPScriptInsertionProcess, so the barcode procedures are sent before
            // the transaction procedures.
            _helper.StoredProceduresInsertionFromFiles(spFilesList);
        }
        public void ERPTransToReportInsertion()
        {
            // Same single multi-row INSERT pattern as the DALDEFEN link rows, here with 18 (menu
            // item id, report id) pairs. The last row has no trailing comma, and the leading space
            // before Insert has no effect on the SQL. No delete comes before it, so repeated setup
            // runs send these rows again.
            string query = " Insert into dbo.LandevelTransactionToReport Values(" + Convert.ToInt32(MenuItemId.MRRpt).ToString() + "," + Convert.ToInt32(ReportIds.MRExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.CommissionContractRpt).ToString() + "," + Convert.ToInt32(ReportIds.CommContractExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.SRFBRpt).ToString() + "," + Convert.ToInt32(ReportIds.SRFBExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.DCRpt).ToString() + "," + Convert.ToInt32(ReportIds.DLExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.DLWithLRRpt).ToString() + "," + Convert.ToInt32(ReportIds.DLWithLRExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.DLWithoutLRRpt).ToString() + "," + Convert.ToInt32(ReportIds.DLWithoutLRExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.ActDCRpt).ToString() + "," + Convert.ToInt32(ReportIds.ActRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTAnx1Rpt).ToString() + "," + Convert.ToInt32(ReportIds.GSTAnxTaxStnExportRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.ReplaceDefect).ToString() + "," + Convert.ToInt32(ReportIds.RepDefExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR3BRpt).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1ExcelRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.RepRcvRpt).ToString() + "," + Convert.ToInt32(ReportIds.RepRcvExtRpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.B2CLRpt).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1Rpt).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1ZeroRateSupply).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1_ZeroRateSupply).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1EInvoice).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1_EInvoice).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1DCSDetails).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1_DataCorrectionScreenDetails).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1AdvReceipt).ToString() + "," + Convert.ToInt32(ReportIds.GSTR1_AdvReceiptSplup).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1Amendment).ToString() + "," + Convert.ToInt32(ReportIds.AmendmentInvoicesinGSTR1Exclve).ToString() + ")," + Environment.NewLine +
                              "(" + Convert.ToInt32(MenuItemId.GSTR1B2B).ToString() + "," + Convert.ToInt32(ReportIds.B2BInvoicesinGSTR1Excl).ToString() + ")";

            // A new connection helper is created for each call, and the value GetResult returns is
            // not examined.
            var dataConn = new DataConnectionHelper();
            dataConn.GetResult(query);
        }

        #endregion ERPREPORTINSERTION

        #endregion ERP
    }
}
