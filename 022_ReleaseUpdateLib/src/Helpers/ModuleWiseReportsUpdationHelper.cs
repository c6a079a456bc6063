/*
 * Maps module descriptions to report files and report names and hands each one to a setup helper
 * for insertion or update. CreateOrUpdatesAllReports passes whole report file paths to
 * AllReportsInsertOrUpdate: one user-log file unconditionally, then a fixed set of files per
 * module. CreateOrUpdatesReports picks one private method by an update number, and that method
 * passes single reports, each as a file path plus a report name, to
 * UserReportsInsertOrUpdateFromFileNameAndReportName. Each per-entry step turns a description into
 * a GALBEVIKModule value with EnumsDescHelper and switches on it, so an entry whose value has no
 * case produces no call. Every call goes through the one _helper field, and neither public method
 * calls the other.
 */
using CalroVio.Enums;
using CalroVio.Helpers;
using System.Collections.Generic;
using WelneTor.Helpers;


namespace ReleaseUpdateLib.Helpers
{
    /// <summary>
    /// Registers report definitions in the setup data when an update is installed. As a struct it
    /// is copied on assignment, so the _helper field travels with every copy.
    /// </summary>
    public struct ModuleWiseReportsUpdationHelper
    {
        /// <summary>
        /// The only state in the struct and the single channel to the setup data. Every file path
        /// and report name below reaches the setup data through this field, and no method here
        /// reads a value back from it or returns anything to the caller.
        /// </summary>
        FISetupHelper _helper;
        /// <summary>
        /// Registers complete report files rather than individual report names. The result is built
        /// purely by side effects on _helper: one call before the loop, then one to five calls per
        /// list entry, in list order. A module that appears twice in the list has its files passed
        /// twice. For example, a list whose two entries map to Loans and JobOrder produces four
        /// calls in this order: ReportUser_UserRolElog, ReportLoan_Loans_Shares, ReportLoan_MIS,
        /// ReportRll_Service.
        /// </summary>
        public void CreateOrUpdatesAllReports(List<string> moduleList)
        {
            // Runs before moduleList is touched, so an empty list still registers this file and
            // nothing else. A null list reaches moduleList.Count only after this call has already
            // gone through, and then throws a NullReferenceException, leaving this single file
            // registered.
            this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportUser_UserRolElog);
            // Index-based walk over the list. Each entry is handled on its own, and nothing is
            // remembered between entries, so the position of a module in the list only changes the
            // order of the calls, not which calls are made.
            for (int i = 0; i < moduleList.Count; i++)
            {
                // A fresh EnumsDescHelper is built for each entry.
                EnumsDescHelper _eth = new EnumsDescHelper();
                // No default branch: a value that matches none of the nine cases below passes
                // through the switch with no call to _helper, and the loop moves on to the next
                // entry.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // InventoryAccounting uses the three ReportMaster files. The versioned methods
                    // place the names with the "CYRAREL" prefix, as well as some plain purchase
                    // and stock names, into these same three files.
                    case GALBEVIKModule.InventoryAccounting:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportMaster_Stock);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportMaster_Purchase);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportMaster_Sales);
                        break;
                    // BusinessIntelligence covers five ReportCommon files.
                    // ReportCommon_FundFlow_BRS also receives "Pending BRS Report" from the
                    // InventoryAccounting case of update 2208, so that file can get a named report
                    // even when BusinessIntelligence is not in the list.
                    case GALBEVIKModule.BusinessIntelligence:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCommon_AccountBalance);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCommon_Day);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCommon_Ledger);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCommon_FundFlow_BRS);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCommon_ParamsAndMultiformat);
                        break;
                    // Production uses the ReportInventory files, which parallel the three
                    // ReportMaster files of InventoryAccounting. Several versioned methods
                    // register identically worded report names into both sets, and only the file
                    // argument tells them apart.
                    case GALBEVIKModule.Production:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportInventory_Stocks);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportInventory_Purchase);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportInventory_Sales);
                        break;
                    // JobOrder has a single file, and every JobOrder report name in the versioned
                    // methods (2221, 2223, 2224) is passed with this same ReportRll_Service path.
                    case GALBEVIKModule.JobOrder:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportRll_Service);
                        break;
                    // ProcessOrder adds two files that have no ReportMaster or ReportInventory
                    // counterpart, Production and Planning. In the versioned methods, names are
                    // passed to ReportProcess_Production, but none to ReportProcess_Planning.
                    case GALBEVIKModule.ProcessOrder:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportProcess_Stock);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportProcess_Purchase);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportProcess_Sales);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportProcess_Production);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportProcess_Planning);
                        break;
                    // CreditCash, Services and FinancialAccounting appear only in this method;
                    // none of the versioned methods has a case for them, so their files are
                    // registered here and they never receive individually named reports.
                    case GALBEVIKModule.CreditCash:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCc_Day);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportCc_ExcessDeposits);
                        break;
                    // Both Loans files are registered here, but the versioned methods add named
                    // Loans reports only into ReportLoan_Loans_Shares; ReportLoan_MIS gets none.
                    case GALBEVIKModule.Loans:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportLoan_Loans_Shares);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportLoan_MIS);
                        break;
                    // The Service_* paths do not follow the Report prefix pattern of the other
                    // constants; they are used as they stand.
                    case GALBEVIKModule.Services:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.Service_Bookings);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.Service_Estimations);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.Service_WarrentyClaims);
                        break;
                    // FinancialAccounting's Day and Ledger files are separate from the
                    // ReportCommon_Day and ReportCommon_Ledger files that BusinessIntelligence
                    // uses, and the versioned methods name reports only in the ReportCommon ones.
                    case GALBEVIKModule.FinancialAccounting:
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportFinance_Day);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportFinance_Ledger);
                        this._helper.AllReportsInsertOrUpdate(ReportFilePath.ReportFinance_Statements);
                        break;
                }
            }
        }
        /// <summary>
        /// Runs the report additions for exactly one update number. Only the eleven numbers with a
        /// case do anything; any other value, for example 2209 or 2217, matches no case, and the
        /// method returns without touching _helper. A case runs only its own method, so passing
        /// 2224 does not also run 2223 or any earlier update. A caller that moves across several
        /// updates has to call this once per number, in whatever order it needs.
        /// </summary>
        public void CreateOrUpdatesReports(int versionNo, List<string> moduleList)
        {
            // The numbers are matched exactly, not as ranges, so there is no "this version or
            // later" behaviour. Each case forwards moduleList unchanged to its method.
            switch (versionNo)
            {
                case 2208:
                    CreateOrUpdatesReports2208(moduleList);
                    break;
                case 2211:
                    CreateOrUpdatesReports2211(moduleList);
                    break;
                case 2212:
                    CreateOrUpdatesReports2212(moduleList);
                    break;
                case 2216:
                    CreateOrUpdatesReports2216(moduleList);
                    break;
                case 2218:
                    CreateOrUpdatesReports2218(moduleList);
                    break;

                case 2219:
                    CreateOrUpdatesReports2219(moduleList);
                    break;
                case 2220:
                    CreateOrUpdatesReports2220(moduleList);
                    break;

                case 2221:
                    CreateOrUpdatesReports2221(moduleList);
                    break;
                case 2222:
                    CreateOrUpdatesReports2222(moduleList);
                    break;
                case 2223:
                    CreateOrUpdatesReports2223(moduleList);
                    break;
                case 2224:
                    CreateOrUpdatesReports2224(moduleList);
                    break;
            }


        }

        /// <summary>
        /// Update 2224 adds named reports for InventoryAccounting, JobOrder and Production only;
        /// any other module entry produces no call. A new EnumsDescHelper is created for each
        /// entry, as in most of the other versioned methods.
        /// </summary>
        private void CreateOrUpdatesReports2224(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // InventoryAccounting is the largest block in this update. Its names are
                    // passed to the three ReportMaster files in an interleaved order (sales,
                    // stock, purchase, then sales, stock and purchase again), and the calls run in
                    // the order they are written.
                    case GALBEVIKModule.InventoryAccounting:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Pending\u00A0Sales\u00A0Orders\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Pending\u00A0Deliveries\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Net\u00A0Profitability\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Net\u00A0Sales\u00A0Summary\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Collection\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Pending\u00A0Holded\u00A0Transactions\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Sales\u00A0Commission\u00A0Detailed\u00A0Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL\u00A0Sales\u00A0Rate\u00A0Difference\u00A0For\u00A0Barcodes\u00A0Report");
                        // Five of these stock names (Opening Stock, Shortages, Excess, Stock
                        // Audit, Stock Transfers) are the exact strings that update 2223 passes
                        // with the same ReportMaster_Stock file. Running both updates therefore
                        // sends identical file and name pairs to the helper twice.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Opening Stock Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Shortages Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Excess Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Audit Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Transfers Report");
                        // These two branch-transfer names carry no "CYRAREL" prefix, unlike the other
                        // stock names in this case. Each name is passed exactly as written.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "Stock Transfer To Branch Report");
                        // Both branch-transfer names here are also passed, with identical wording,
                        // under Production below, but with ReportInventory_Stocks as the file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "Stock Received From Branch Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Ageing Report");
                        // The purchase names from here to "Purchase Returns Report" have no "CYRAREL"
                        // prefix. The same plain names are registered below for Production under
                        // the ReportInventory_Purchase file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Purchase Orders Report");
                        // These plain purchase names match, word for word, the six Production
                        // names that go to ReportInventory_Purchase further down. The file
                        // argument is the only difference between the two sets of calls.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Material Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Purchase Vouchers Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Purchase Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Material Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "Purchase Returns Report");
                        // The "CYRAREL" prefix resumes here. The barcode receipt name is also
                        // passed by update 2223 with the same file and the same string.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Material Receipts with Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Vouchers with Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Net Purchase Book");
                        // The sales orders and sales order cancellation names with the "CYRAREL"
                        // prefix appear in this update only. The deliveries, sales invoice and
                        // return names that follow repeat update 2223's strings for
                        // ReportMaster_Sales.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Invoice Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Deliveries Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Return Report");
                        // This name is spelled "SalesRate", with no space and with ordinary spaces
                        // elsewhere, unlike the non-breaking-space "Sales Rate" name earlier in
                        // this case. Both strings are passed to ReportMaster_Sales, as two
                        // separate calls.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL SalesRate Difference For Barcodes Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Movement With No Stock Report");
                        // These stock names go to ReportMaster_Stock. "Opening Stock With
                        // Barcode", "Barcode History", "Current Stock Balances" and "Barcode Wise
                        // Stock In-Out" are also passed by update 2223 with the same strings.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Opening Stock With Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Barcode History Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Current Stock Balances");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Current Stock Balance Pivot Format");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Ledger Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock In Out Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Barcode Wise Stock In-Out Report");
                        // The spaced "Purchase Book With GST Slab Report" and "Sales Book With GST
                        // Slab Report" names differ as strings from update 2223's "PurchaseBook
                        // With GST SlabReport" and "SalesBook With GST SlabReport". Each update
                        // passes its own form, so running both sends both spellings to the helper.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Return Book With GST Slab Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Return Book With GST Slab Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Book With GST Slab Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Book With GST Slab Report");
                        // "CYRAREL Proforma Sales Report" goes to ReportMaster_Sales. Production
                        // registers "Proforma Sales Report", without the prefix, into
                        // ReportInventory_Sales.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Proforma Sales Report");
                        break;
                    // All seven JobOrder names use ReportRll_Service. "Jobcard Invoices Report" is
                    // also passed by updates 2221 and 2223, and "Jobcard Bookings Report" by 2221,
                    // each with the same file.
                    case GALBEVIKModule.JobOrder:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Warranty Claims Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Warranty Claims Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Invoice Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Pending Warranty Claims Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Vehicle Service Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Bookings Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Invoices Report");
                        break;
                    // Production names have no "CYRAREL" prefix and go to the ReportInventory files.
                    // Several of them share wording with InventoryAccounting names that go to the
                    // ReportMaster files.
                    case GALBEVIKModule.Production:
                        // The first four stock names here are the same words as the
                        // InventoryAccounting stock names, minus the "CYRAREL" prefix. "Stock
                        // Conversion Report" has no counterpart in the InventoryAccounting case.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Opening Stock Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Excess Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Shortages Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Transfers Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Conversion Report");
                        // These two branch names are exactly the strings that InventoryAccounting
                        // passes for ReportMaster_Stock. Update 2222 passes "Stock Received From
                        // Branch" (without "Report") for ReportProcess_Stock, which is a different
                        // string.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Transfer To Branch Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Received From Branch Report");
                        // This purchase block is identical in order and wording to
                        // InventoryAccounting's plain purchase names, but with
                        // ReportInventory_Purchase as the file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Purchase Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Material Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Purchase Vouchers Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Purchase Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Material Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Purchase Returns Report");
                        // "Deliveries Report" and "Sales Order Cancellation Report" are also used
                        // by ProcessOrder in update 2222 with ReportProcess_Sales. "Delivery
                        // Returns Report" and "Sales Returns Report" differ in wording from the
                        // process-side "Deliveries Return Report" and "Sales Return Report".
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Delivery Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Proforma Sales Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Sales Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Sales Returns Report");
                        break;
                }

            }
        }

        /// <summary>
        /// Update 2223 adds named reports for InventoryAccounting, JobOrder, Production and
        /// ProcessOrder. Many of its InventoryAccounting strings are passed again, unchanged, by
        /// 2224.
        /// </summary>
        private void CreateOrUpdatesReports2223(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                // A fresh EnumsDescHelper is created each time through the loop, and the switch is
                // decided only by the description at position i.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // Every name in this case carries the "CYRAREL" prefix and ordinary spaces.
                    // The calls are grouped by file: stock first, then purchase, then sales.
                    case GALBEVIKModule.InventoryAccounting:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Opening Stock Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Shortages Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Excess Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Audit Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Opening Stock With Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Current Stock Balances");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Stock Transfers Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Barcode History Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock, "CYRAREL Barcode Wise Stock In-Out Report");
                        // These purchase names use the "CYRAREL" prefix and singular or different
                        // wording ("Purchase Voucher", "Material Return", "Purchase Return").
                        // Update 2224 passes "Purchase Vouchers Report", "Material Returns Report"
                        // and "Purchase Returns Report" without the prefix for the same file, so
                        // those are separate strings.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Voucher Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Material Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Material Receipts with Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Material Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Vouchers with Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Purchase Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL Net Purchase Book");
                        // "PurchaseBook With GST SlabReport" is written without the spaces that
                        // update 2224 uses for its GST slab name; the string is passed exactly as
                        // it stands.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase, "CYRAREL PurchaseBook With GST SlabReport");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Invoice Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Deliveries Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Return Report");
                        // The Sales Book, Net Profitability, Net Sales Summary, Collection and
                        // Sales Commission names here use ordinary spaces. Update 2224 passes the
                        // same words with non-breaking spaces for several of them, or with
                        // ordinary spaces for the two Sales Book names.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Net Profitability Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Net Sales Summary Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Collection Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL Sales Commission Detailed Report");
                        // Same spacing pattern as the purchase GST slab name above: "SalesBook"
                        // and "SlabReport" are joined without a space.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales, "CYRAREL SalesBook With GST SlabReport");
                        break;
                    // JobOrder adds three pending reports and two jobcard invoice reports.
                    // "Jobcard Invoices Report" also appears in 2221 and 2224.
                    case GALBEVIKModule.JobOrder:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Pending Spare Issue Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Pending Spare Request Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Pending Service Appointments Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Invoice Summary Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Invoices Report");
                        break;
                    // "Stock Valuation Wt Avg With PriceList Report" is also passed by update 2218
                    // with the same file. "Sales Invoice Report" goes to ReportInventory_Sales,
                    // while update 2222 passes the same name to ReportProcess_Sales.
                    case GALBEVIKModule.Production:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Online Stock Search Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation Wt Avg With PriceList Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Sales Invoice Report");
                        break;
                    // Both ProcessOrder names are exact file and name pairs that update 2222
                    // already passes for ReportProcess_Production.
                    case GALBEVIKModule.ProcessOrder:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Receipts From Production With Barcodes Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Inventory Positions Report");
                        break;
                }
            }
        }

        /// <summary>
        /// Update 2222 acts only for ProcessOrder and Loans entries. Other modules in the list
        /// produce no call.
        /// </summary>
        private void CreateOrUpdatesReports2222(List<string> moduleList)
        {
            // Unlike the other versioned methods, a single EnumsDescHelper is created before the
            // loop and reused for every entry. The module chosen for each entry still depends only
            // on the description passed at that position.
            EnumsDescHelper _eth = new EnumsDescHelper();
            for (int i = 0; i < moduleList.Count; i++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // The ProcessOrder names are written in two passes over the files: stock,
                    // purchase, sales and production first, then stock, purchase and sales again
                    // from "Opening Stock Report" on. The order of the calls follows the written
                    // order, not a grouping by file.
                    case GALBEVIKModule.ProcessOrder:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Ledger Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Ledger Summary Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Balances");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Balances Summary Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock In Out Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Ledger With Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Barcode History Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Barcode Wise Stock In-Out Report");
                        // This stock name has a different leading word from the others in this
                        // case; it is passed as written to ReportProcess_Stock.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "ERP Current Stock Balances");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Opening Stock With Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Pending Stock Transfer To Branch Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Ageing Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Transfer To Branch with Barcodes Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Received from Branch with Barcodes Report");
                        // The two transfer summary names differ only in their last word ("WSP" and
                        // "PRate"), and they are passed as two separate reports in the same file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Transfer Summary Report with WSP");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Transfer Summary Report With PRate");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Current Stock Balance Pivot Format");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Current Stock Balances As On Date");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Barcode Rates Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Production Report");
                        // The purchase file also receives the two planning names ("Pending
                        // Plannings", "Section Wise Production Planning"), even though
                        // ReportProcess_Production and ReportProcess_Planning exist as separate
                        // files.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Vendor Wise Stock Balance Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Pending Purchase Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Pending Material Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Pending Material Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Pending Plannings Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Section Wise Production Planning Report");
                        // Most of these sales names match the InventoryAccounting "CYRAREL" names
                        // of updates 2208 and 2223 with the prefix removed, and they go to
                        // ReportProcess_Sales instead of ReportMaster_Sales.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Customers Info Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Commission Detailed Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Movement With No Stock Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Return Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "SalesRate Difference For Barcodes Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Slow Moving Product Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Section Wise Sales Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Collection Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Fast Moving Product Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Lots Status");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Net Profitability Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Net Sales Summary Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Order With payment Details Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Pending Sales Order With payment Details Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Pending Sales order delivery date wise report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Pending Sales Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Pending Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Holded Transactions Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Pending Holded Transactions Report");
                        // These seven names go to ReportProcess_Production. Two of them are passed
                        // again with the same strings by update 2223.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Costing Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Planning Status Tree Format Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Planning Status Tree Format (Bin And Rack Wise) Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Inventory Positions Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Production Multiple Costing Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Receipts From Production Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Production, "Receipts From Production With Barcodes Report");
                        // The second stock pass. "Stock Received From Branch" here has no trailing
                        // "Report", unlike the Production and InventoryAccounting branch names in
                        // update 2224.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Opening Stock Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Excess Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Shortages Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Transfers Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Transfer To Branch Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Received From Branch");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Stock, "Stock Planning Report");
                        // MIR names are used as they stand. "Purchase Voucher Report" and
                        // "Purchase Return Report" are singular here, while the
                        // ReportInventory_Purchase names in 2224 are plural.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Vouchers with Barcode Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "MIR Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Voucher Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "MIR Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Purchase, "Purchase Orders Report");
                        // These six sales names complete the ProcessOrder set for
                        // ReportProcess_Sales. "Sales Invoice Report" is also passed by the
                        // Production case of update 2223, but with ReportInventory_Sales as the
                        // file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Deliveries Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Order Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportProcess_Sales, "Sales Invoice Report");
                        break;
                    // Loans names in every versioned method go to ReportLoan_Loans_Shares; this
                    // update adds "Loan Status Report" alongside the deposits name.
                    case GALBEVIKModule.Loans:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Deposits Loans Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Loan Status Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Deposits Loans Report");
                        break;
                }
            }
        }

        /// <summary>
        /// Update 2221 adds named reports for JobOrder and Loans only. It contains no
        /// InventoryAccounting, Production or ProcessOrder case.
        /// </summary>
        private void CreateOrUpdatesReports2221(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // The first block of JobOrder names, all for ReportRll_Service. Later updates
                    // add pending, invoice summary and warranty names to the same file.
                    case GALBEVIKModule.JobOrder:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Service Appointments Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Service Estimations Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Bookings Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Bookings Cancelaltion Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Spares Request Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Spares Issues Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Spares Return Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Jobcard Invoices Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "Service Appointments Cancellation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportRll_Service, "FeedBack From Customer Report");
                        break;
                    // The Loans names here are separate from those in 2220 and 2222; no Loans name
                    // repeats across these three updates.
                    case GALBEVIKModule.Loans:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Ledger Balances Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Maturity Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Loans Receipts Report");
                        break;
                }
            }
        }

        /// <summary>
        /// Update 2220 is a superset of 2219: the same user report and the same Production name,
        /// plus BusinessIntelligence and Loans cases.
        /// </summary>
        private void CreateOrUpdatesReports2220(List<string> moduleList)
        {
            // Runs before the loop, so the user report is registered even when moduleList is
            // empty. A null list reaches moduleList.Count only after this call and throws there.
            this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportUser_UserRolElog, "User and UserRole Status Report");
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // The exact pair that update 2219 also passes, so running both updates repeats
                    // it.
                    case GALBEVIKModule.Production:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Audit Report");
                        break;
                    // The same file and name pair is passed by update 2218, which registers it
                    // among its other ReportCommon_Ledger names.
                    case GALBEVIKModule.BusinessIntelligence:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger with Interest Calculation Report");
                        break;
                    // All six Loans names go to ReportLoan_Loans_Shares. "Shares Ledger" is the
                    // only one here without "Report" at the end.
                    case GALBEVIKModule.Loans:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Loans Linked Transactions Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Account Balances Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Share Balances Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Ornaments Loans Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Mortgage Loans Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportLoan_Loans_Shares, "Shares Ledger");
                        break;
                }
            }
        }

        /// <summary>
        /// A minimal update: one user report, which is always passed, and one Production report for
        /// each Production entry in the list.
        /// </summary>
        private void CreateOrUpdatesReports2219(List<string> moduleList)
        {
            // The same call as update 2220's first line. Like there, it does not depend on the
            // list, so only a null list stops the rest of the method.
            this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportUser_UserRolElog, "User and UserRole Status Report");
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // The Production report is passed once per Production entry, so a list that
                    // names Production twice sends it twice.
                    case GALBEVIKModule.Production:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Audit Report");

                        break;
                }
            }
        }

        /// <summary>
        /// Update 2218 adds Production valuation reports and the BusinessIntelligence ledger, day
        /// and BRS reports.
        /// </summary>
        private void CreateOrUpdatesReports2218(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                EnumsDescHelper _eth = new EnumsDescHelper();
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // "Stock Valuation Wt Avg Report" is also passed by updates 2211 and 2212 with
                    // the same file. The PriceList variant reappears in 2223.
                    case GALBEVIKModule.Production:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation Wt Avg Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation Wt Avg With PriceList Report");
                        break;
                    // The BusinessIntelligence names are split across three ReportCommon files:
                    // one BRS name, five ledger names, then three day-book names, in that order.
                    case GALBEVIKModule.BusinessIntelligence:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_FundFlow_BRS, "BRS Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger Summary");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger All Accounts");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger With Product Details");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Ledger, "Ledger with Interest Calculation Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Day, "Day Book Summary");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Day, "Day Book");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_Day, "Bank Book");
                        break;

                }
            }

        }

        /// <summary>
        /// The only versioned method that never reads moduleList. It makes the same two calls for
        /// any list, including an empty or a null one, without throwing on null.
        /// </summary>
        private void CreateOrUpdatesReports2216(List<string> moduleList)
        {
            // Both names go to ReportUser_UserRolElog and do not depend on any module.
            this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportUser_UserRolElog, "Voucher Log Report");
            this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportUser_UserRolElog, "User Login Details Report");
        }

        /// <summary>
        /// Update 2212 acts only for Production entries, with three calls each.
        /// </summary>
        private void CreateOrUpdatesReports2212(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                // From 2212 down to 2208, the module lookup builds a new helper inline instead of
                // a named local.
                switch (new EnumsDescHelper().GetFIModuleEnumByDescription(moduleList[i]))
                {
                    case GALBEVIKModule.Production:
                        // "Net Profitability Report" goes to ReportInventory_Sales here, while
                        // update 2222 passes the same string with ReportProcess_Sales.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Net Profitability Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation Wt Avg Report");
                        // "Stock Valuation" is a shorter name than the "Stock Valuation Wt Avg"
                        // names and is passed as a separate report in the same file.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation");
                        break;
                }
            }
        }

        /// <summary>
        /// Update 2211 acts only for Production entries, with two calls each.
        /// </summary>
        private void CreateOrUpdatesReports2211(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                switch (new EnumsDescHelper().GetFIModuleEnumByDescription(moduleList[i]))
                {
                    case GALBEVIKModule.Production:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Stocks, "Stock Valuation Wt Avg Report");
                        // Although it is inside the Production case, this name goes to the
                        // user-log file, ReportUser_UserRolElog. It is registered only when the
                        // list contains a Production entry, and once for each such entry.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportUser_UserRolElog, "Products Reorder Levels Report");
                        break;
                }
            }
        }

        /// <summary>
        /// Update 2208 adds pending and payment-detail reports for InventoryAccounting and
        /// Production. It is the oldest case in the dispatcher.
        /// </summary>
        private void CreateOrUpdatesReports2208(List<string> moduleList)
        {
            for (int i = 0; i < moduleList.Count; i++)
            {
                switch (new EnumsDescHelper().GetFIModuleEnumByDescription(moduleList[i]))
                {
                    // Each call here is split across two lines; the file path comes first and the
                    // report name second, as in the other cases.
                    case GALBEVIKModule.InventoryAccounting:
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Stock,
                            "CYRAREL Opening Stock Report");
                        // This name goes to the BusinessIntelligence file
                        // ReportCommon_FundFlow_BRS but sits under InventoryAccounting. It is
                        // therefore passed when an InventoryAccounting entry is present, whether
                        // or not BusinessIntelligence is in the list.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportCommon_FundFlow_BRS,
                            "Pending BRS Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase,
                            "CYRAREL Pending Purchase Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase,
                            "CYRAREL Pending Material Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Purchase,
                            "CYRAREL Pending Material Receipts Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Pending Holded Transactions Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Holded Transactions Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Pending Deliveries Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Pending Sales Orders Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Pending Sales order delivery date wise report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Pending Sales Order With payment Details Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportMaster_Sales,
                            "CYRAREL Sales Order With payment Details Report");
                        break;
                    // Production registers the plain-named counterparts of some of the CYRAREL pending
                    // reports above, into the ReportInventory files.
                    case GALBEVIKModule.Production:
                        // The purchase name goes to ReportInventory_Purchase, and the three sales
                        // names go to ReportInventory_Sales. Update 2222 passes the same four
                        // strings for the ReportProcess files.
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Purchase, "Pending Material Returns Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Sales Order With payment Details Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Pending Sales Order With payment Details Report");
                        this._helper.UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath.ReportInventory_Sales, "Pending Sales order delivery date wise report");
                        break;
                }
            }
        }
    }
}
