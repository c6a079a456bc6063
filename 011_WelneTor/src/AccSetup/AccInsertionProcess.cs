/*
 * Installs accounting-module database objects, partly by handing lists of script and XML resource
 * paths to a shared FISetupHelper and partly by building and running SQL directly.
 * AccScriptInsertionProcess is the main entry point. It always installs stored procedures first,
 * then, only in Online mode, user reports, print formats, user rights and the
 * transaction-to-report map, in that order. Each file list is either a fixed set of resource URIs
 * or paths resolved from enum descriptions through _helper, which is the struct's only shared
 * state. The all-masters and pendings groups follow the same list-then-insert pattern but are
 * separate entry points that callers must invoke themselves.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WelneTor.CommonSetup;
using WelneTor.Helpers;

namespace WelneTor.AccSetup
{
    /// <summary>
    /// Holds no state besides _helper. Every method either returns a list of paths, passes such a
    /// list to the helper, or builds SQL text, and the Online checks read SetupSession directly
    /// rather than anything stored here.
    /// </summary>
    public struct AccInsertionProcess
    {
        /// <summary>
        /// Used wherever an enum description is resolved to a path or a file list is handed over
        /// for insertion. The SQL built in AccTransToReportInsertion and
        /// DeleteFromFusilTransactionToReport does not go through it.
        /// </summary>
        private FISetupHelper _helper;

        /// <summary>
        /// Runs the accounting setup steps in a fixed order, with the report, print-format, rights
        /// and mapping steps limited to Online mode.
        /// </summary>
        public void AccScriptInsertionProcess()
        {            
            // Runs before the mode check, so stored procedures are installed whatever
            // SetupSession._LMode holds.
            AccStoredProceduresInsertion();
            // The four Online-only steps run in this order. AccTransToReportInsertion comes last,
            // after the user reports have been inserted.
            if (SetupSession._LMode.Equals("Online"))
            {
                AccUserReportsInsertion();
                AccPrintFormatsScriptInsertion();
                AccUserRightsInsertion();
                AccTransToReportInsertion();
            }
        }

        #region UserRightsInsertion


        /// <summary>
        /// Sends the three role-rights XML resources from AccUserRightsFilesList to the helper,
        /// which does the actual insertion.
        /// </summary>
        public void AccUserRightsInsertion()
        {
            List<string> fileListPath = AccUserRightsFilesList();
            _helper.UserRightsInsertionFromFiles(fileListPath);
        }

        /// <summary>
        /// Returns a fresh list on each call, with one rights file per role. Adding a role means
        /// adding its resource path here.
        /// </summary>
        private List<string> AccUserRightsFilesList()
        {
            var files = new List<string>
            {
                "/WelneTor;component/AccSetup/UserRights/Acc_AdminRole_Rights.xml",
                "/WelneTor;component/AccSetup/UserRights/Acc_BillinRole_Rights.xml",
                "/WelneTor;component/AccSetup/UserRights/Acc_StockRole_Rights.xml"
            };

            return files;
        }

        #endregion

        #region Acc PrintFormatInsertion


        /// <summary>
        /// Same list-then-helper pattern as the rights step, but for print-format XML files.
        /// </summary>
        private void AccPrintFormatsScriptInsertion()
        {
            List<string> files = AccPrintFormatsFilesList();
            // PrintFormatsInsertionByFiles gets the whole list in one call, so the order of
            // entries in AccPrintFormatsFilesList is the order passed to the helper.
            _helper.PrintFormatsInsertionByFiles(files);
        }


        /// <summary>
        /// Lists one print-format XML resource each for inventory, purchase and sales.
        /// </summary>
        private List<string> AccPrintFormatsFilesList()
        {
            var files = new List<string>
            {
                "/WelneTor;component/AccSetup/PrintFormats/Acc_Inventory_PrintFormats.xml",
                "/WelneTor;component/AccSetup/PrintFormats/Acc_Purchase_PrintFormats.xml",
                "/WelneTor;component/AccSetup/PrintFormats/Acc_Sales_PrintFormats.xml"
            };

            return files;
        }

        #endregion

        #region Acc UserReportsInsertion       

        /// <summary>
        /// Builds a SQL script that first clears SystemReports rows for a fixed set of menu items
        /// and then appends one user-report script per accounting report: 7 sales, 7 purchase and 9
        /// billing. The script is only built into a local StringBuilder in this method. Sales
        /// reports use MenuItemId.AccSalesRegReport, purchase reports MenuItemId.AccPurchase and
        /// billing reports MenuItemId.AccBilling as the third argument. The fifth argument is a
        /// comma-separated list of transaction menu item ids, which has two ids for DayBook
        /// (AccDayBook, AccCashDayBook) and JournalVoucher (AccJournalVoucher, AccJournalEntry).
        /// </summary>
        public void AccountingUserReportsQuery()
        {
            var query = new StringBuilder();
            var toolTablesHelper = new TransToolTablesHelper();
            // Pre-incremented before every use, so the first report gets 12 and the 23rd
            // (JournalEntry) gets 34. Inserting a report in the middle shifts the sequence of
            // every report after it.
            int reportId = 11;
            // The delete comes first in the script so that the rows appended after it are not
            // removed. The embedded "\r\n" breaks inside the IN list are only whitespace to SQL.
            query.AppendLine("Delete from dbo.SystemReports where MenuItemId in(14113,14114,14182,14088,14089,14090,14095,14110,14183,14115,14116,14117,\r\n" +
                             "14118, 14119, 14080, 14079, 14081, 14082, 14083,\r\n"  +
                             "14084,14373,14374,14382)");
            //*********************Sales************************//
            //SalesInvoice
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesRegReport), _helper.GetEnumDescription(ReportIds.AccSalesRegReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesInvoice).ToString(), 0, 1));
            //DeliverNote
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccDeliveryNoteReport), _helper.GetEnumDescription(ReportIds.AccDeliveryNoteReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccDeliveryNote).ToString(), 0, 1));
            //SalesOrder
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesOrderReport), _helper.GetEnumDescription(ReportIds.AccSalesOrderReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesOrder).ToString(), 0, 1));
            //SalesCreditNote
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesCreditNoteReport), _helper.GetEnumDescription(ReportIds.AccSalesCreditNoteReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesCreditNote).ToString(), 0, 1));
            //SalesSysReturn
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesSysReturnReport), _helper.GetEnumDescription(ReportIds.AccSalesSysReturnReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesSysReturn).ToString(), 0, 1));
            //SalesInvoiceReturn
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesInvoiceReturnReport), _helper.GetEnumDescription(ReportIds.AccSalesInvoiceReturnReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesInvoiceReturn).ToString(), 0, 1));
            //SalesReturn
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccSalesReturnReport), _helper.GetEnumDescription(ReportIds.AccSalesReturnReport), Convert.ToInt32(MenuItemId.AccSalesRegReport), ++reportId, Convert.ToInt32(MenuItemId.AccSalesReturn).ToString(), 0, 1));
            //*********************Purchase************************//
            //Purchase Order
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPurchaseOrderReport), _helper.GetEnumDescription(ReportIds.AccPurchaseOrderReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccPurchaseOrder).ToString(), 0, 1));
            //Purchase Invoice
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPurchaseInvoiceReport), _helper.GetEnumDescription(ReportIds.AccPurchaseInvoiceReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccPurchaseInvoice).ToString(), 0, 1));
            //ReceiptNote
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccReceiptNoteReport), _helper.GetEnumDescription(ReportIds.AccReceiptNoteReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccReceiptNote).ToString(), 0, 1));
            //MaterialReceived
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccMaterialReceivedReport), _helper.GetEnumDescription(ReportIds.AccMaterialReceivedReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccMaterialReceived).ToString(), 0, 1));
            //PurchaseCreditNote
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPurchaseCreditNoteReport), _helper.GetEnumDescription(ReportIds.AccPurchaseCreditNoteReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccPurchaseCreditNote).ToString(), 0, 1));
            //PurchaseSysReturn
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPurchaseSysReturnReport), _helper.GetEnumDescription(ReportIds.AccPurchaseSysReturnReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccPurchaseSysReturn).ToString(), 0, 1));
            //PurchaseInvoiceReturn
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPurchaseInvoiceReturnReport), _helper.GetEnumDescription(ReportIds.AccPurchaseInvoiceReturnReport), Convert.ToInt32(MenuItemId.AccPurchase), ++reportId, Convert.ToInt32(MenuItemId.AccPurchaseInvoiceReturn).ToString(), 0, 1));
            //*********************Billing************************//
            //CashReceipt
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccCashReceiptReport), _helper.GetEnumDescription(ReportIds.AccCashReceiptReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccCashReceipt).ToString(), 0, 1));
            //BankReceipt
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccBankReceiptReport), _helper.GetEnumDescription(ReportIds.AccBankReceiptReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccBankReceipt).ToString(), 0, 1));
            //BankPayment
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccBankPaymentReport), _helper.GetEnumDescription(ReportIds.AccBankPaymentReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccBankPayment).ToString(), 0, 1));
            //ContraVoucher
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccContraVoucherReport), _helper.GetEnumDescription(ReportIds.AccContraVoucherReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccContraVoucher).ToString(), 0, 1));
            //Payment
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccPaymentReport), _helper.GetEnumDescription(ReportIds.AccPaymentReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccPayment).ToString(), 0, 1));
            //DayBook
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccDayBookReport), _helper.GetEnumDescription(ReportIds.AccDayBookReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccDayBook).ToString() + "," + Convert.ToInt32(MenuItemId.AccCashDayBook).ToString(), 0, 1));
            //iCash
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccCashDayBookReport), _helper.GetEnumDescription(ReportIds.AccCashDayBookReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccCashDayBook).ToString(), 0, 1));
            //JournalVoucher
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccJournalVoucherReport), _helper.GetEnumDescription(ReportIds.AccJournalVoucherReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccJournalVoucher).ToString() + "," + Convert.ToInt32(MenuItemId.AccJournalEntry).ToString(), 0, 1));
            //JournalEntry
            query.AppendLine(toolTablesHelper.GetUserReportTableScript(Convert.ToInt32(ReportIds.AccJournalEntryReport), _helper.GetEnumDescription(ReportIds.AccJournalEntryReport), Convert.ToInt32(MenuItemId.AccBilling), ++reportId, Convert.ToInt32(MenuItemId.AccJournalEntry).ToString(), 0, 1));
        }
        /// <summary>
        /// Rebuilds the FusilTransactionToReport mapping from accounting transaction menu items to
        /// report ids in one batch: delete statements for 24 menu items, followed by a single
        /// multi-row insert of the same 24 items. Because each inserted item is deleted first,
        /// running this again leaves one row per item instead of duplicates.
        /// </summary>
        public void AccTransToReportInsertion()
        {
            var query = new StringBuilder();
            // The menu items listed here must stay in step with the rows in the insert below. An
            // item inserted but not listed here would gain a duplicate row on each rerun.
            query.AppendLine(DeleteFromFusilTransactionToReport(Convert.ToInt32(MenuItemId.AccSalesInvoice), Convert.ToInt32(MenuItemId.AccDeliveryNote), Convert.ToInt32(MenuItemId.AccSalesOrder), Convert.ToInt32(MenuItemId.AccSalesCreditNote), Convert.ToInt32(MenuItemId.AccSalesReturn), Convert.ToInt32(MenuItemId.AccSalesQuotation), Convert.ToInt32(MenuItemId.AccSalesSysReturn), Convert.ToInt32(MenuItemId.AccSalesInvoiceReturn), Convert.ToInt32(MenuItemId.AccPurchaseInvoice), Convert.ToInt32(MenuItemId.AccPurchaseCreditNote), Convert.ToInt32(MenuItemId.AccMaterialReceived), Convert.ToInt32(MenuItemId.AccReceiptNote), Convert.ToInt32(MenuItemId.AccPurchaseOrder), Convert.ToInt32(MenuItemId.AccPurchaseSysReturn), Convert.ToInt32(MenuItemId.AccPurchaseInvoiceReturn), Convert.ToInt32(MenuItemId.AccBankReceipt), Convert.ToInt32(MenuItemId.AccBankPayment), Convert.ToInt32(MenuItemId.AccContraVoucher), Convert.ToInt32(MenuItemId.AccDayBook), Convert.ToInt32(MenuItemId.AccCashReceipt), Convert.ToInt32(MenuItemId.AccPayment), Convert.ToInt32(MenuItemId.AccJournalEntry), Convert.ToInt32(MenuItemId.AccJournalVoucher), Convert.ToInt32(MenuItemId.AccRejectionOut)));
            // Each tuple is (transaction menu item id, report id), and VALUES has no column list,
            // so the order inside each tuple must match the table's column order.
            // AccMaterialReceived maps to AccReceiptNoteReport, not to AccMaterialReceivedReport.
            // The Environment.NewLine after each "(" is only whitespace in the SQL.
            query.AppendLine(" Insert into dbo.FusilTransactionToReport Values(" + Convert.ToInt32(MenuItemId.AccSalesInvoice).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesRegReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccDeliveryNote).ToString() + "," + Convert.ToInt32(ReportIds.AccDeliveryNoteReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesOrder).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesOrderReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesCreditNote).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesCreditNoteReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesReturn).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesReturnReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesQuotation).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesQuotationReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesSysReturn).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesSysReturnReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccSalesInvoiceReturn).ToString() + "," + Convert.ToInt32(ReportIds.AccSalesInvoiceReturnReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPurchaseInvoice).ToString() + "," + Convert.ToInt32(ReportIds.AccPurchaseInvoiceReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPurchaseCreditNote).ToString() + "," + Convert.ToInt32(ReportIds.AccPurchaseCreditNoteReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccReceiptNote).ToString() + "," + Convert.ToInt32(ReportIds.AccReceiptNoteReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccMaterialReceived).ToString() + "," + Convert.ToInt32(ReportIds.AccReceiptNoteReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPurchaseOrder).ToString() + "," + Convert.ToInt32(ReportIds.AccPurchaseOrderReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPurchaseSysReturn).ToString() + "," + Convert.ToInt32(ReportIds.AccPurchaseSysReturnReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPurchaseInvoiceReturn).ToString() + "," + Convert.ToInt32(ReportIds.AccPurchaseInvoiceReturnReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccBankReceipt).ToString() + "," + Convert.ToInt32(ReportIds.AccBankReceiptReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccBankPayment).ToString() + "," + Convert.ToInt32(ReportIds.AccBankPaymentReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccContraVoucher).ToString() + "," + Convert.ToInt32(ReportIds.AccContraVoucherReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccDayBook).ToString() + "," + Convert.ToInt32(ReportIds.AccDayBookReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccCashReceipt).ToString() + "," + Convert.ToInt32(ReportIds.AccCashReceiptReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccPayment).ToString() + "," + Convert.ToInt32(ReportIds.AccPaymentReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccJournalEntry).ToString() + "," + Convert.ToInt32(ReportIds.AccJournalEntryReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccJournalVoucher).ToString() + "," + Convert.ToInt32(ReportIds.AccJournalVoucherReport).ToString() + ")," +
                                              "(" + Environment.NewLine + Convert.ToInt32(MenuItemId.AccRejectionOut).ToString() + "," + Convert.ToInt32(ReportIds.AccRejectionOutReport).ToString() + ")");

            // The deletes and the insert go to the database as one text batch through a single
            // GetResult call. The deletes come earlier in the text, so they run before the insert.
            DataConnectionHelper dbh = new DataConnectionHelper();
            dbh.GetResult(query.ToString());
        }
        /// <summary>
        /// Turns menu item ids into one " Delete from dbo.FusilTransactionToReport Where
        /// TransMenuItemId =&lt;id&gt;" line per id. For example, ids (5, 7) give two lines ending
        /// "=5" and "=7".
        /// </summary>
        private string DeleteFromFusilTransactionToReport(params Int32[] menuItemId)
        {
            // A null or empty argument skips the loop and returns string.Empty, so the caller's
            // AppendLine adds just a blank line.
            if (menuItemId != null && menuItemId.Count() > 0)
            {
                StringBuilder query = new StringBuilder();

                // Ids are emitted in argument order. A repeated id produces a repeated delete,
                // which matches no extra rows the second time.
                for (int i = 0; i < menuItemId.Count(); i++)
                {
                    query.AppendLine(" Delete from dbo.FusilTransactionToReport Where TransMenuItemId =" + menuItemId[i]);
                }
                return query.ToString();
            }
            return string.Empty;
        }
        #endregion

        #region FinancialStatements UserReportsInsertion

        /// <summary>
        /// Installs the three financial-statement register reports by passing their resolved paths
        /// to UserReportsInsertionFromFiles.
        /// </summary>
        public void AccUserReportsInsertion()
        {
            var fileListPath = ReportFileList();
            _helper.UserReportsInsertionFromFiles(fileListPath);
        }

        #region File List


        /// <summary>
        /// Paths come from the Description of each ReportFilePath value via
        /// _helper.GetEnumDescription, so renaming or moving a report file means changing that enum
        /// description, not this list.
        /// </summary>
        public List<string> ReportFileList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(ReportFilePath.Acc_Mgt_Sales_Register_Report),
                _helper.GetEnumDescription(ReportFilePath.Acc_Mgt_Inventry_Register_Report),
                _helper.GetEnumDescription(ReportFilePath.Acc_Mgt_Purchase_Register_Report)
            };
        }

        #endregion

        #endregion

        #region AccStored Procedure Insertion

        #region File List

        /// <summary>
        /// Resolves the stored-procedure script paths for financial statements 03, 04 and 05 from
        /// FileNamePathName descriptions.
        /// </summary>
        public List<string> AccStoredProceduresFilesList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(FileNamePathName.SpFileForFinancialStatement03),
                _helper.GetEnumDescription(FileNamePathName.SpFileForFinancialStatement04),
                _helper.GetEnumDescription(FileNamePathName.SpFileForFinancialStatement05)
            };
        }

        #endregion

        /// <summary>
        /// Called first by AccScriptInsertionProcess, so these procedures are installed before any
        /// reports that might use them.
        /// </summary>
        public void AccStoredProceduresInsertion()
        {
            var fileListPath = AccStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(fileListPath);
        }

        #endregion

        #region AllMasters UserReportsInsertion

        /// <summary>
        /// Installs the single master-register report through the same helper call used by
        /// AccUserReportsInsertion.
        /// </summary>
        public void AllMastersUserReportsInsertion()
        {
            var fileListPath = AllMastersReportFileList();
            _helper.UserReportsInsertionFromFiles(fileListPath);
        }

        #region File List


        /// <summary>
        /// A one-entry list, so the helper gets a single report path.
        /// </summary>
        public List<string> AllMastersReportFileList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(ReportFilePath.Acc_Mgt_Master_Register_Report),
            };
        }

        #endregion

        #endregion

        #region AllMasters StoredProcedure Insertion

        #region File List

        /// <summary>
        /// Resolves only the statement 07 stored-procedure script for the masters setup.
        /// </summary>
        public List<string> AllMastersStoredProceduresFilesList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(FileNamePathName.SpFileForFinancialStatement07)
            };
        }

        #endregion

        /// <summary>
        /// Hands the masters procedure list to the same StoredProceduresInsertionFromFiles routine
        /// used by AccStoredProceduresInsertion.
        /// </summary>
        public void AllMastersStoredProceduresInsertion()
        {
            var fileListPath = AllMastersStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(fileListPath);
        }

        /// <summary>
        /// Masters counterpart of AccScriptInsertionProcess: the stored procedure is always
        /// installed, and the master report only when the session is Online.
        /// </summary>
        public void AllMastersReportsScriptInsertionProcess()
        {
            AllMastersStoredProceduresInsertion();
            // Compares SetupSession._LMode with "Online" the same way AccScriptInsertionProcess
            // does, so both entry points share the same notion of Online mode.
            if (SetupSession._LMode.Equals("Online"))
            {
                AllMastersUserReportsInsertion();
            }
        }

        #endregion

        #region AccOutStanding Pendings Script Insertion

        #region Files List

        /// <summary>
        /// The paths are resource URIs inside the WelneTor assembly, so each file must be built
        /// into it as a resource.
        /// </summary>
        private List<string> AccPendingsScriptFilesList()
        {
            // Purchase-order and sales-order pendings plus the pending-id filling script are
            // installed for every version.
            var filesList = new List<string>
            {
                "/WelneTor;component/AccSetup/Pendings/Acc_PO_Pendings.txt",
                "/WelneTor;component/AccSetup/Pendings/Acc_SO_Pendings.txt",
                "/WelneTor;component/AccSetup/Pendings/Acc_PendingIdFillingAtExtView.txt"
            };

            // The comparison is strictly greater-than, so a session whose version equals the
            // VersionE value gets only the three base files.
            if (SetupSession._Version > Convert.ToInt32(FVersion.VersionE))
            {
                // The three later-version scripts are appended after the base ones, so they come
                // after them in the list handed to the helper.
                filesList.Add("/WelneTor;component/AccSetup/Pendings/Acc_MR_Pendings.txt");
                filesList.Add("/WelneTor;component/AccSetup/Pendings/Acc_SRFB_Pendings.txt");
                filesList.Add("/WelneTor;component/AccSetup/Pendings/Acc_DL_Pendings.txt");
            }
            // Returns three paths up to the VersionE value and six above it.
            return filesList;
        }

        #endregion

        /// <summary>
        /// Unlike the other groups, this one goes through SqlFilesScriptInsertion, taking plain
        /// .txt SQL scripts rather than stored-procedure or report files.
        /// </summary>
        public void AccPendingsScriptInsertion()
        {
            var filesList = AccPendingsScriptFilesList();
            // The version-dependent list is rebuilt on every call, so it follows
            // SetupSession._Version as it stands when this method runs.
            _helper.SqlFilesScriptInsertion(filesList);
        }

        #endregion

        #region AccOutStanding StoredProcedure Insertion

        #region File List

        /// <summary>
        /// Resolves only the statement 02 stored-procedure script for pendings.
        /// </summary>
        private List<string> AccPendingsStoredProceduresFilesList()
        {
            return new List<string>
            {
                _helper.GetEnumDescription(FileNamePathName.SpFileForFinancialStatement02)
            };
        }

        #endregion

        /// <summary>
        /// Separate from AccPendingsScriptInsertion, so callers decide whether to run the procedure
        /// step, the script step or both, and in which order.
        /// </summary>
        public void AccPendingsStoredProceduresInsertion()
        {
            var fileListPath = AccPendingsStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(fileListPath);
        }

        #endregion
    }
}
