/*
 * Installs the procurement module's database objects through a shared setup helper.
 * ProductionScriptInsertionProcess is the entry point: it always loads the report stored-procedure
 * files, and only in online mode does it go on to load user reports, then pending-button scripts,
 * then the transaction-to-report links. Each loading step builds a list of file locations and
 * hands the whole list to one helper call, while the link rows are written as a single SQL
 * statement.
 */
using Enums = CalroVio.Enums;
using System;
using System.Collections.Generic;
using CalroVio;
using WelneTor.CommonSetup;
using WelneTor.Helpers;

namespace WelneTor.CYRAREL_ProcurementSetup
{
    public class CYRARELProcurementInsertionProcess
    {

        /// <summary>
        /// Shared by every insertion step; each one passes its file list to this helper, and the
        /// list builders also use it to turn enum values into file paths.
        /// </summary>
        private FISetupHelper _helper;
        /// <summary>
        /// Set by ProductionScriptInsertionProcess, but the link insert further down opens its own
        /// DataConnectionHelper instead of this one.
        /// </summary>
        private DataConnectionHelper dc;
        public void ProductionScriptInsertionProcess()
        {
            dc = new DataConnectionHelper();
            ProcurementStoredProceduresInsertion();
            
            // The comparison is an exact, case-sensitive string match, so any mode other than
            // "Online" leaves only the stored procedures installed.
            if (SetupSession._LMode.Equals("Online"))
            {
                ProcurementUserReportsInsertion();
                ProcurementPendingsScriptInsertion();
                ProductionTransToReportInsertion();
            }
        }
        public void ProcurementUserReportsInsertion()
        {
            // The list holds a single entry, so this loads one report file location.
            var reportFilesList = ReportFileList();
            _helper.UserReportsInsertionFromFiles(reportFilesList);
        }
        public List<string> ReportFileList()
        {
            var filesList = new List<string>
            {
                // ReSharper disable once RedundantCast
                _helper.GetEnumDescription((Enum)Enums.ReportFilePath.CYRAREL_ProcurementReports)
            };
            return filesList;
        }
        /// <summary>
        /// Pack URIs of script resources embedded in WelneTor. Every listed file must exist as a
        /// resource under the Pendings folder with a matching build action.
        /// </summary>
        List<string> ProcurementPendingsScriptFilesList()
        {
            // Eleven entries, given to the helper in this order, with the views script first.
            var filesList = new List<string>
            {
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_ExtViews.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_GetPendingAuthInPO_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_GetPendingIndent_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_GetPendingQuoInPO_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_IndentAuthClose_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_IndentClose_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_IndentFill_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_PurchaseEnquiry_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_PurchaseEnquiryAuth_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_PurchaseQuatation_Btn.txt",
                "/WelneTor;component/CYRAREL_ProcurementSetup/Pendings/CYRAREL_Procur_PurchaseQuatationAuth_Btn.txt",
            };

            return filesList;
        }
        public void ProcurementPendingsScriptInsertion()
        {
            // The helper receives the whole list in one call rather than one call per file.
            var sqlFilesList = ProcurementPendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(sqlFilesList);
        }

        public List<string> ProcurementReportStoredProceduresFilesList()
        {
            // Two stored-procedure file locations, both read from the FileNamePathName enum
            // through the helper.
            var spfilesList = new List<string>
            {
                // ReSharper disable RedundantCast
                _helper.GetEnumDescription((Enum)Enums.FileNamePathName.CYRAREL_ProcurementReportStoredProceduresFile),
                _helper.GetEnumDescription((Enum)Enums.FileNamePathName.CYRAREL_ProcurementReportStoredProceduresFile1),
                // ReSharper restore RedundantCast
            };
            return spfilesList;
        }
        public void ProcurementStoredProceduresInsertion()
        {
            var spfilesList = ProcurementReportStoredProceduresFilesList();
            // Runs before the online-only steps, so the procedures are present even when the mode
            // is not "Online".
            _helper.StoredProceduresInsertionFromFiles(spfilesList);
        }

        #region Transaction to Report Insertion
        public void  ProductionTransToReportInsertion()
        {
            // Builds one multi-row INSERT of eight (menu item id, report id) pairs, each enum
            // converted to its integer value. If, say, a menu item were 5 and its report 12, that
            // row would read "(5,12)". The statement lists no columns, so each pair fills the
            // table's columns in their declared order.
            var strquery =
                " Insert into dbo.FusilTransactionToReport Values(" +
                Convert.ToInt32(Enums.MenuItemId.PurchaseEnquiry) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseEnquiryReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseEnquiryAuth) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseEnquiryAuthorizationReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseIndent) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseIndentReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseOrderEntry) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseOrderEntryReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseOrderVoucherCancel) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseOrderCancelReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseQuotation) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseQuotationReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseQuotationAuth) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseQuoteAuthorizationReport) + ")," + Environment.NewLine +
                "(" + Convert.ToInt32(Enums.MenuItemId.PurchaseVendorAddressRegn) + "," +
                Convert.ToInt32(Enums.ReportIds.PurchaseVendorAddressRegnReport) + ")";

            // Nothing here checks for rows that already exist, so each call sends the same eight
            // rows again.
            new DataConnectionHelper().GetResult(strquery);
        }
        #endregion
    }

}
