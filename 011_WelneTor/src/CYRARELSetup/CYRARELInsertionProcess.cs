/*
 * Seeds the CYRAREL setup into the database by building resource paths and SQL text, then handing
 * them to FISetupHelper or DataConnectionHelper to run. CYRARELScriptInsertionProcess is the entry
 * point. It always loads the ReportProcs stored procedures and then the Strd_Procs ones. Only when
 * SetupSession._LMode is "Online" does it go on to user reports, pendings scripts, print formats,
 * default masters, user rights and menu-to-report links, in that order. Each public insertion
 * method pairs with a list builder that returns paths, either in the "/WelneTor;component/..."
 * resource form or taken from enum descriptions through _helper. Shared state is limited to the
 * _helper field and the static SetupSession mode and version values.
 */
using CalroVio;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;

namespace WelneTor.CYRARELSetup
{
    /// <summary>
    /// Its only field is _helper, which every method reads and none assigns, so calling methods on
    /// a copy of the struct behaves the same as calling them on the original.
    /// </summary>
    public struct CYRARELInsertionProcess
    {
        FISetupHelper _helper;
        /// <summary>
        /// Runs the whole CYRAREL setup in a fixed order: stored procedures first, then everything
        /// else, since later scripts can call those procedures.
        /// </summary>
        public void CYRARELScriptInsertionProcess()
        {
            // Both stored-procedure steps call StoredProceduresInsertionFromFiles. Only the file
            // differs: ReportProcs loads here, and Strd_Procs loads on the next line.
            this.CYRARELStoredProceduresInsertion();
            this.CYRARELProceduresInsertion();
            // string.Equals is an ordinal, case-sensitive match, so "online" or "Offline" skips
            // all six steps below. Such a run leaves only the two stored-procedure loads done.
            if (SetupSession._LMode.Equals("Online"))
            {
                this.CYRARELUserReportsInsertion();
                this.CYRARELPendingsScriptInsertion();
                this.CYRARELPrintFormatsScriptInsertion();
                this.CYRARELDefaultMastersInsertion();
                this.CYRARELUserRightsInsertion();
                this.CYRARELTransToReportInsertion();
            }
        }

        /// <summary>
        /// The role XML files load in list order, with admin first, then billing, then stock.
        /// </summary>
        public void CYRARELUserRightsInsertion()
        {
            List<string> rolesFiles = CYRARELUserRightsFilesList();
            _helper.UserRightsInsertionFromFiles(rolesFiles);
        }

        List<string> CYRARELUserRightsFilesList()
        {
            return new List<string> {
                "/WelneTor;component/CYRARELSetup/UserRights/CYRAREL_AdminRole_TransRights.xml",
                "/WelneTor;component/CYRARELSetup/UserRights/CYRAREL_BillingRole_TRRights.xml",
                "/WelneTor;component/CYRARELSetup/UserRights/CYRAREL_StockRole_STRRights.xml",
            };
        }

        /// <summary>
        /// Five master scripts run one after another on a single DataConnectionHelper: salesmen,
        /// colors, sizes, product classes and barcode policy. Each GetResult call is a separate
        /// round trip.
        /// </summary>
        void CYRARELDefaultMastersInsertion()
        {
            MstScript mstscript = new MstScript();
            DataConnectionHelper _dc = new DataConnectionHelper();
            _dc.GetResult(mstscript.CYRARELGetSalesManScript());
            _dc.GetResult(mstscript.CYRARELGetColorsScript());
            _dc.GetResult(mstscript.CYRARELGetSizesScript());
            // Uses the ERP product class script, not a CYRAREL-specific one, so this set of
            // masters shares that data with the ERP setup.
            _dc.GetResult(mstscript.ERPProductClassScript());
            _dc.GetResult(mstscript.CYRARELBarcodePolicyScript());
        }

        /// <summary>
        /// The three print-format XML files are handed over together, ordered inventory, purchase,
        /// sales.
        /// </summary>
        public void CYRARELPrintFormatsScriptInsertion()
        {
            List<string> filelist = CYRARELPrintFormatsFilesList();
            _helper.PrintFormatsInsertionByFiles(filelist);
        }
        List<string> CYRARELPrintFormatsFilesList()
        {
            return new List<string>
            {
            "/WelneTor;component/CYRARELSetup/PrintFormats/CYRAREL_Inventory_PrintFormats.xml",
            "/WelneTor;component/CYRARELSetup/PrintFormats/CYRAREL_Purchase_PrintFormats.xml",
            "/WelneTor;component/CYRARELSetup/PrintFormats/CYRAREL_Sales_PrintFormats.xml"
            };
        }
        /// <summary>
        /// Builds the pendings list in a fixed order that SqlFilesScriptInsertion receives
        /// unchanged. Six files are always present, one of them taken from the Others folder rather
        /// than Pendings. Twelve more are appended for higher editions.
        /// </summary>
        List<string> CYRARELPendingsScriptFilesList()
        {
            List<string> _pendingsList = new List<string>();
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_PendingIdFillingAtExtView.txt");
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_Cumulative.txt");
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Others/FI_CYRARELCustomerData.txt");
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_CardAndUPIAmt_Pendings.txt");
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_PS_Pendings.txt");
            _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_DL_Agnst_POS_Pendings.txt");
            // The comparison is strictly greater, so the Professional_Cloud_Classic edition itself
            // gets only the first six files. An edition whose enum value is higher gets all 18
            // files, in the order listed.
            if (SetupSession._Version > Convert.ToInt32(FVersion.Professional_Cloud_Classic))
            {
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_SRFB_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_SRFBin_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_PO_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_SO_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_MR_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_DL_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_DTR_PVWI_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_PVWI_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_TR_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_TPR_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_DTR_MRN_Pendings.txt");
                _pendingsList.Add(@"/WelneTor;component/CYRARELSetup/Pendings/CYRAREL_StockPreReqDataBtnAction.txt");
            }
            return _pendingsList;
        }
        /// <summary>
        /// The pendings are plain script files rather than XML, so they go through the SQL file
        /// runner instead of a typed importer.
        /// </summary>
        public void CYRARELPendingsScriptInsertion()
        {
            List<string> pendingsList = CYRARELPendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(pendingsList);
        }
        /// <summary>
        /// Returns a one-element list holding the Strd_Procs path. CYRARELScriptInsertionProcess
        /// loads it second, after the ReportProcs file.
        /// </summary>
        public List<string> CYRARELTransProceduresFilesList()
        {
            string currentScriptFilePath = _helper.GetEnumDescription(FileNamePathName.Strd_Procs);
            List<string> files = new List<string>
            {
                currentScriptFilePath
            };
            return files;
        }
        public void CYRARELProceduresInsertion()
        {
            List<string> filelist = CYRARELTransProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(filelist);
        }
        /// <summary>
        /// Same shape as the transaction list, but it reads the ReportProcs description;
        /// CYRARELScriptInsertionProcess runs this one first.
        /// </summary>
        public List<string> CYRARELReportStoredProceduresFilesList()
        {
            List<string> files = new List<string>
            {
            _helper.GetEnumDescription(FileNamePathName.ReportProcs)
            };
            return files;
        }
        public void CYRARELStoredProceduresInsertion()
        {
            List<string> filelist = CYRARELReportStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(filelist);
        }
        /// <summary>
        /// Runs the three report files from ReportFileList through the user-report importer. In the
        /// online branch this is the first step after the stored procedures.
        /// </summary>
        public void CYRARELUserReportsInsertion()
        {
            List<string> filelist = this.ReportFileList();
            _helper.UserReportsInsertionFromFiles(filelist);
        }
        /// <summary>
        /// The three report files load in this order: generic, then reverse, then the
        /// CYRAREL-specific set.
        /// </summary>
        public List<string> ReportFileList()
        {
            List<string> files = new List<string>
            {
            _helper.GetEnumDescription(ReportFilePath.Generic),
            _helper.GetEnumDescription(ReportFilePath.Reverse),
            _helper.GetEnumDescription(ReportFilePath.CYRARELReport),
            };
            return files;
        }
        /// <summary>
        /// Links menu items to reports by writing one multi-row INSERT with 31 (menu item id,
        /// report id) pairs. Each enum is cast to int and written as a number, so a menu value of
        /// 12 paired with a report value of 34 becomes the row "(12,34)".
        /// </summary>
        public void CYRARELTransToReportInsertion()
        {
            // The VALUES list has no column names, so each pair must match the table's column
            // order. Every row but the last ends in a comma, a newline and the next "(", and the
            // last closes with ")". A new row therefore goes before the final one and keeps that
            // pattern.
            string sqlScript = @" Insert into dbo.LandevelTransactionToReport Values("
+ Convert.ToInt32(MenuItemId.SalesManMaster).ToString() + "," + Convert.ToInt32(ReportIds.CYRARELSalesManMaster).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductDiscountMaster).ToString() + "," + Convert.ToInt32(ReportIds.DiscountMaster).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductCumulative).ToString() + "," + Convert.ToInt32(ReportIds.Cumulative).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductBarcodePolicy).ToString() + "," + Convert.ToInt32(ReportIds.BarcodePolicy).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.BranchConfigurationMaster).ToString() + "," + Convert.ToInt32(ReportIds.BranchConfigMaster).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.SalesmanCommissionPolicy).ToString() + "," + Convert.ToInt32(ReportIds.SalesmanCommission).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.CardPolicy).ToString() + "," + Convert.ToInt32(ReportIds.CardPolicy).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.UPIPolicy).ToString() + "," + Convert.ToInt32(ReportIds.UPIPolicy).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.SizeMaster).ToString() + "," + Convert.ToInt32(ReportIds.SizeIndexMaster).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.SizeSetMaster).ToString() + "," + Convert.ToInt32(ReportIds.SizeSetMaster).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ColorWiseSizeReport).ToString() + "," + Convert.ToInt32(ReportIds.ColorWiseSizeReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.BatchIndexReport).ToString() + "," + Convert.ToInt32(ReportIds.BatchIndexReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.NewFloor).ToString() + "," + Convert.ToInt32(ReportIds.NewFloorIndexReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.StoveColorWise).ToString() + "," + Convert.ToInt32(ReportIds.StoveColorWise).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.RackSizeWise).ToString() + "," + Convert.ToInt32(ReportIds.RackSizeWise).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.CustomerCategoryWisePrice).ToString() + "," + Convert.ToInt32(ReportIds.CustomerCategoryWisePrice).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductClassification).ToString() + "," + Convert.ToInt32(ReportIds.CustomerCategoryWisePrice).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.UOMConv).ToString() + "," + Convert.ToInt32(ReportIds.UOMReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ReorderLevelSKUCodeWise).ToString() + "," + Convert.ToInt32(ReportIds.ReOrderLevelSKUCodeWise).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ReorderLevelMappingColorWise).ToString() + "," + Convert.ToInt32(ReportIds.ReOrderLevelColorWise).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.BOMReport).ToString() + "," + Convert.ToInt32(ReportIds.BOMReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductReorderLevel).ToString() + "," + Convert.ToInt32(ReportIds.ReOrderLevel).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ProductBarcodePolicyReport).ToString() + "," + Convert.ToInt32(ReportIds.BarcodePolicyReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.UrdDetailsReport).ToString() + "," + Convert.ToInt32(ReportIds.UrdDetailsReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.SKUCodeWiseReport).ToString() + "," + Convert.ToInt32(ReportIds.SKUCodeWiseReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.OrderReconciliationReport).ToString() + "," + Convert.ToInt32(ReportIds.OrderReconciliationReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.IndentReconciliationReport).ToString() + "," + Convert.ToInt32(ReportIds.OrderReconciliationReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ChequeDetailsReport).ToString() + "," + Convert.ToInt32(ReportIds.ChequeDetails).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.LinenReceiptVsConsumptionReport).ToString() + "," + Convert.ToInt32(ReportIds.LinenReceiptVsConsumptionReport).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.ShortClosedPendings).ToString() + "," + Convert.ToInt32(ReportIds.ShortClosedPendings).ToString() + @")," + System.Environment.NewLine + @"("
+ Convert.ToInt32(MenuItemId.MrVsPoPendingPVI).ToString() + "," + Convert.ToInt32(ReportIds.MrVsPoPendingPVI).ToString() + @")";
            // The whole batch runs as a single statement on its own helper, so one bad pair stops
            // the batch rather than just its row.
            DataConnectionHelper _dc = new DataConnectionHelper();
            _dc.GetResult(sqlScript);
        }
    }
}
