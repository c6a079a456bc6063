/*
 * Sets up the ZRA tax customisation. Its report stored procedures always load; in Online mode the
 * accounting reports and procedures, ZRA tax reports, print formats, menus, default masters,
 * smart-invoice ExtView rows and, when asked, role rights follow. File-based steps pass resource
 * path lists to _helper. The menu and master steps get SQL text from MenuScript, MstScript and
 * InsertExtViewData and run each through GetResult on one DataConnectionHelper.
 * ZRAScriptInsertionProcess is the entry point and sets the order.
 */
using System.Collections.Generic;
using CalroVio;
using WelneTor.AccSetup;
using WelneTor.CommonSetup;
using WelneTor.Helpers;

namespace WelneTor.ZRASetup
{
    public struct ZRAInsertionProcess
    {
        private FISetupHelper _helper;
        /// <summary>
        /// The rights flag matters only in Online mode. Outside it, only the ZRA procedure file is
        /// loaded, whatever the flag's value.
        /// </summary>
        public void ZRAScriptInsertionProcess(bool rights)     // FI ZRA Custom MAIN
        {
            ZRAStoredProceduresInsertion();                   // FI ZRA VAT Store procedure 
            // _LMode must equal "Online" exactly, because string.Equals is case-sensitive.
            if (SetupSession._LMode.Equals("Online"))
            {
                // A new AccInsertionProcess loads the accounting reports and procedures before the
                // ZRA reports and print formats.
                AccInsertionProcess accInserInstance = new AccInsertionProcess();
                accInserInstance.AccUserReportsInsertion();             // FI Acc Report Insertion  (Online)
                accInserInstance.AccStoredProceduresInsertion();        // FI Acc Store procedure (Online)
                ZRAUserReportsInsertion();                             // FI ZRA VAT Report Insertion  (Online)
                ZRAPrintFormatsScriptInsertion();                      // FI ZRA vat Print Insertion    (Online)
                ZRADefaultMastersInsertion();                          // FI ZRA Default Master insertion (Online)
                if (rights)
                {
                    ZRAUserRightsInsertion();                          // FI ZRA VAT User rights (Online)
                }
            }
        }
        public void ZRAUserRightsInsertion()
        {
            List<string> userRightsFilesList = ZRAUserRightsFilesList();
            _helper.UserRightsInsertionFromFiles(userRightsFilesList);
        }
        /// <summary>
        /// One file per role, passed to UserRightsInsertionFromFiles in this order.
        /// </summary>
        private List<string> ZRAUserRightsFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/ZRASetup/UserRights/Acc_AdminRole_Rights.xml",
                "/WelneTor;component/ZRASetup/UserRights/Acc_BillinRole_Rights.xml",
                "/WelneTor;component/ZRASetup/UserRights/Acc_StockRole_Rights.xml"
            };
        }
        /// <summary>
        /// Runs fifteen separate scripts: three menu scripts, eleven master scripts and the ExtView
        /// data. There is no try/catch here, so an exception from any script stops the rest and
        /// propagates out of ZRAScriptInsertionProcess, and user rights are then not inserted.
        /// </summary>
        private void ZRADefaultMastersInsertion()                                // FI  ZRA Vat default Master Insertion
        {
            MstScript mstScript = new MstScript();
            DataConnectionHelper dataConnHelper = new DataConnectionHelper();
            MenuScript menuInstance = new MenuScript();
            dataConnHelper.GetResult(menuInstance.GetZRADeviceMenu());             // Device Menu for ZRA  
            dataConnHelper.GetResult(menuInstance.GetMultiCurrencyMenu());         // Multi Currency Menu creation
            dataConnHelper.GetResult(menuInstance.GetZRASmartInvoiceMenuDeviceMenu());  //Smart Invoice utility device menu
            dataConnHelper.GetResult(mstScript.GetZRATaxClassesScript());           // VAT Classes Default Masters
            dataConnHelper.GetResult(mstScript.GetZRATaxRatesScript());             // VAT Rates Default Masters
            dataConnHelper.GetResult(mstScript.GetZRACurrenciesScript());           // Currency Default Masters
            dataConnHelper.GetResult(mstScript.GetCountryScript());                 // Country Default Masters
            dataConnHelper.GetResult(mstScript.GetPackagingUnitScript());           // PackagingUnit Default Masters
            dataConnHelper.GetResult(mstScript.GetPaymentMethodScript());           // Payment Method Default Masters
            dataConnHelper.GetResult(mstScript.GetRefundReasonScript());             // Refund Reason Default Masters
            dataConnHelper.GetResult(mstScript.GetZRAUnitsScript());                 // ZRA Unit Default Masters
            dataConnHelper.GetResult(mstScript.ERPProductClassScript());             // ZRA ERP Product Class Default Masters
            dataConnHelper.GetResult(mstScript.GetDebitNoteMethodScript());           //ZRA DebitNote  Masters
            dataConnHelper.GetResult(mstScript.GetImportStatusScript());             // ZRA Import Status Default Masters
            // The ExtView rows run last, after the menu scripts.
            dataConnHelper.GetResult(InsertExtViewData());
        }
        private void ZRAPrintFormatsScriptInsertion()
        {
            List<string> printFormatsFileList = ZRAPrintFormatsFilesList();   // FI  ZRA VAT Print Format Insertion
            _helper.PrintFormatsInsertionByFiles(printFormatsFileList);
        }
        private List<string> ZRAPrintFormatsFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/ZRASetup/PrintFormats/ZRA_Invetory_PrintFormats.xml",
                "/WelneTor;component/ZRASetup/PrintFormats/ZRA_Purchase_PrintFormats.xml",
                "/WelneTor;component/ZRASetup/PrintFormats/ZRA_Sales_PrintFormats.xml"
            };
        }
        public void ZRAUserReportsInsertion()                                // FI  ZRA VAT Reports Insertion
        {
            List<string> files = ReportFileList();
            _helper.UserReportsInsertionFromFiles(files);
        }
        /// <summary>
        /// Same name as the society class's method, but it returns a fixed ZRA path instead of an
        /// enum description.
        /// </summary>
        public List<string> ReportFileList()
        {
            return new List<string>
                {
                    "/WelneTor;component/ZRASetup/Reports/ZRA_TaxReports.xml"
                };
        }
        public List<string> ZRAStoredProceduresFilesList()
        {
            return new List<string>
                {
                    "/WelneTor;component/ZRASetup/Procedures/ZRA_TaxReportsProcedures.xml"
                };
        }
        public void ZRAStoredProceduresInsertion()                          // FI ZRA VAT Sp Insertion
        {
            List<string> spTransFileNames = ZRAStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(spTransFileNames);
        }
        //Function for inserting extview data for ZRA Smart Invoice
        private string InsertExtViewData()
        {
            // Five guarded inserts tie FSP_AccZRA_SmartInvoiceResponse to the H1 tab of menu items
            // 8130, 8141, 8136, 8142 and 8143 under Acc ExtView Component. Each if not exists
            // tests both MenuItemId and SPName, so rerunning setup adds no duplicates. A row for
            // the same menu item with another procedure does not block the insert.
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            // The verbatim string keeps its line breaks and indentation inside the SQL, which the
            // server treats as whitespace.
            query.AppendLine(@"if not exists(select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8130 and SPName = 'FSP_AccZRA_SmartInvoiceResponse')
        begin
        Insert into dbo.LandevelTransExtViewData(MenuItemId, TabName, SPName, ComponentName) values
        (8130, 'H1', 'FSP_AccZRA_SmartInvoiceResponse', 'Acc ExtView Component')
        end

        if not exists(select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8141 and SPName = 'FSP_AccZRA_SmartInvoiceResponse')
        begin
        Insert into dbo.LandevelTransExtViewData(MenuItemId, TabName, SPName, ComponentName) values
          (8141, 'H1', 'FSP_AccZRA_SmartInvoiceResponse', 'Acc ExtView Component')
        end

        if not exists(select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8136 and SPName = 'FSP_AccZRA_SmartInvoiceResponse')
        begin
        Insert into dbo.LandevelTransExtViewData(MenuItemId, TabName, SPName, ComponentName) values
          (8136, 'H1', 'FSP_AccZRA_SmartInvoiceResponse', 'Acc ExtView Component')
        end

        if not exists(select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8142 and SPName = 'FSP_AccZRA_SmartInvoiceResponse')
        begin
        Insert into dbo.LandevelTransExtViewData(MenuItemId, TabName, SPName, ComponentName) values
          (8142, 'H1', 'FSP_AccZRA_SmartInvoiceResponse', 'Acc ExtView Component')
        end

        if not exists(select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8143 and SPName = 'FSP_AccZRA_SmartInvoiceResponse')
        begin
        Insert into dbo.LandevelTransExtViewData(MenuItemId, TabName, SPName, ComponentName) values
          (8143, 'H1', 'FSP_AccZRA_SmartInvoiceResponse', 'Acc ExtView Component')
        end");
            return query.ToString();
        }
    }
}
