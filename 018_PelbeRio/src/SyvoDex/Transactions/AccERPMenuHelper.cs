/*
 * Maps a menu item to the WPF UserControl that shows its screen, and returns through an out string
 * how that screen should be laid out. GetUCData first sends user transactions to a shared control
 * picked from their base item's submodule. Every other item goes through one large switch, keyed
 * by its base id when it has one and by its own id otherwise. Report-style cases set the view type
 * to Other and build their control from a design object's ReportDesign output. GetOtheUCData
 * covers a separate group of ids, and for two of them it starts an external scheduler process
 * instead of returning a control; it reads static session data to decide whether it may do so.
 */
using System;
using System.Windows.Controls;
using SyvoDex.Transactions.ReportDesigns;
using CalroVio.Enums;
using SyvoDex.Reports;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Holds no fields, so a default instance works the same as any other. The methods depend only
    /// on their arguments and on static session values.
    /// </summary>
    public struct AccERPMenuHelper
    {
        /// <summary>
        /// Returns null when no case matches. Precedence: a user transaction whose base item's
        /// submodule is Inventory, Purchase or Sales always returns from the first block. For
        /// example, BaseMenuItemId = StockAudit with UserTransaction true and submodule "Inventory"
        /// gives AccERPStockAuditUC. The same item with UserTransaction false has _baseMenuItemId
        /// set to StockAudit and reaches the second switch. A user transaction with any other
        /// submodule falls through to the second switch, keyed by its own MenuItemId.
        /// </summary>
        public UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            // Every return path starts from Single. Only the report-style cases near the end
            // change it to Other.
            screenViewType = ScreenViewType.Single.ToString();

            // The item's own id is replaced by the base id only for items that have a base id and
            // are not user transactions.
            int _baseMenuItemId = userMenuItemData.MenuItemId;
            // A base id of zero or less means the item is not derived from another menu item, so
            // the switch below uses its own id.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction)
                {
                    // Starting from an empty string means a null lookup matches none of the
                    // submodule names below. Control then falls to the second switch, which uses
                    // the item's own MenuItemId.
                    string strSubModule = string.Empty;
                    MenuListHelper mlh = new MenuListHelper();
                    // Looks up the base item by its id, passed as a string, only to read its
                    // SubModule.
                    FusilMenuItemData fMenuItemData = mlh.GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    if (fMenuItemData != null)
                        strSubModule = fMenuItemData.SubModule;

                    // string.Equals is an ordinal, case-sensitive comparison, so the submodule
                    // text has to match "Inventory", "Purchase" or "Sales" exactly.
                    if (strSubModule.Equals("Inventory") || strSubModule.Equals("Purchase"))
                    {

                        // Inside Inventory or Purchase, three base ids get dedicated controls and
                        // every other base id gets the purchase master control. A user transaction
                        // in these submodules therefore never reaches the second switch.
                        switch (userMenuItemData.BaseMenuItemId)
                        {
                            case MenuItemIds.StockConversion:
                                return new AccERPStockConversionUC(userMenuItemData);
                            case MenuItemIds.SimpleProduction:
                                return new AccERPSimpleProductionUC(userMenuItemData);
                            case MenuItemIds.StockAudit:
                                return new AccERPStockAuditUC(userMenuItemData);
                            default:
                                return new AccERPPurchaseMasterTransaction(userMenuItemData);
                        }
                        
                    }
                    else if (strSubModule.Equals("Sales"))
                    {
                        // Inside Sales, only SalesInvoiceMgt has a dedicated control; all other
                        // base ids open the sales master control.
                        if (userMenuItemData.BaseMenuItemId == MenuItemIds.SalesInvoiceMgt)
                        {
                            return new AccERPSalesInvoicesUC(userMenuItemData);
                        }
                        else
                        {
                            return new AccERPSalesMasterTransaction(userMenuItemData);
                        }
                    }
                }
                else
                {
                    // A derived item that is not a user transaction takes its base id, so it opens
                    // the same control as the item it is based on.
                    _baseMenuItemId = userMenuItemData.BaseMenuItemId;
                }
            }

            // The key here is either the item's own id or its base id, as chosen above. For all
            // the control cases, screenViewType stays Single.
            switch (_baseMenuItemId)
            {
                case MenuItemIds.AdjustMentStockIn:
                    // Stock-in and stock-out adjustments build the same control type. Each
                    // receives the full menu item data.
                    using (AccERPOpeningStockUC _AccERPOpeningStockUC = new AccERPOpeningStockUC(userMenuItemData))
                    {
                        return _AccERPOpeningStockUC;
                    }

                case MenuItemIds.AdjustMentStockOut:
                    using (AccERPOpeningStockUC _AccERPOpeningStockUC = new AccERPOpeningStockUC(userMenuItemData))
                    {
                        return _AccERPOpeningStockUC;
                    }

                case MenuItemIds.StockShortages:
                    using (AccERPShortagesUC _AccERPShortagesUC = new AccERPShortagesUC(userMenuItemData))
                    {
                        return _AccERPShortagesUC;
                    }
                case MenuItemIds.StockTransfers:
                    using (AccERPStockTransfersUC _AccERPStockTransfersUC = new AccERPStockTransfersUC(userMenuItemData))
                    {
                        return _AccERPStockTransfersUC;
                    }
                case MenuItemIds.StockAudit:
                    using (AccERPStockAuditUC _AccERPStockAuditUC = new AccERPStockAuditUC(userMenuItemData))
                    {
                        return _AccERPStockAuditUC;
                    }

                case MenuItemIds.StockConversion:
                    using (AccERPStockConversionUC _AccERPStockConversionUC = new AccERPStockConversionUC(userMenuItemData))
                    {
                        return _AccERPStockConversionUC;
                    }

                case MenuItemIds.SimpleProduction:
                    using (AccERPSimpleProductionUC _AccERPSimpleProductionUC = new AccERPSimpleProductionUC(userMenuItemData))
                    {
                        return _AccERPSimpleProductionUC;
                    }

                case MenuItemIds.PurchaseOrder:
                    using (AccERPPurchaseOrdersUC _AccERPPurchaseOrdersUC = new AccERPPurchaseOrdersUC(userMenuItemData))
                    {
                        return _AccERPPurchaseOrdersUC;
                    }

                case MenuItemIds.MaterialReceiptNote:
                    using (AccERPMaterialReceiptsUC _AccERPMaterialReceiptsUC = new AccERPMaterialReceiptsUC(userMenuItemData))
                    {
                        return _AccERPMaterialReceiptsUC;
                    }

                // PurchaseInvoice, PurchaseExpense and ExcisePVNetOff all open
                // AccERPPurchaseVouchersUC.
                case MenuItemIds.PurchaseInvoice:
                    using (AccERPPurchaseVouchersUC _AccERPPurchaseVouchersUC = new AccERPPurchaseVouchersUC(userMenuItemData))
                    {
                        return _AccERPPurchaseVouchersUC;
                    }

                case MenuItemIds.PurchaseExpense:
                    using (AccERPPurchaseVouchersUC _AccERPPurchaseVouchersUC = new AccERPPurchaseVouchersUC(userMenuItemData))
                    {
                        return _AccERPPurchaseVouchersUC;
                    }
                case MenuItemIds.ExcisePVNetOff:
                    using (AccERPPurchaseVouchersUC _AccERPPurchaseVouchersUC = new AccERPPurchaseVouchersUC(userMenuItemData))
                    {
                        return _AccERPPurchaseVouchersUC;
                    }
                case MenuItemIds.ZRAGetImportsAndUpdate:
                    using (AccZRAGetImportsAndUpdateUC _AccZRAGetImportsAndUpdateUC = new AccZRAGetImportsAndUpdateUC(userMenuItemData))
                    {
                        return _AccZRAGetImportsAndUpdateUC;
                    }

                case MenuItemIds.PurchaseOrderCancellation:
                    using (AccERPPurchaseOrdersCancellationUC _AccERPPurchaseOrdersCancellationUC = new AccERPPurchaseOrdersCancellationUC(userMenuItemData))
                    {
                        return _AccERPPurchaseOrdersCancellationUC;
                    }

                case MenuItemIds.MaterialReturnNote:
                    using (AccERPMaterialReturnsUC _AccERPMaterialReturnsUC = new AccERPMaterialReturnsUC(userMenuItemData))
                    {
                        return _AccERPMaterialReturnsUC;
                    }

                case MenuItemIds.PurchaseReturnNote:
                    using (AccERPPurchaseReturnsUC _AccERPPurchaseReturnsUC = new AccERPPurchaseReturnsUC(userMenuItemData))
                    {
                        return _AccERPPurchaseReturnsUC;
                    }
                case MenuItemIds.TransferToBranch:
                    using (AccERPStockTransferToBranchUC _AccERPStockTransferToBranchUC = new AccERPStockTransferToBranchUC(userMenuItemData))
                    {
                        return _AccERPStockTransferToBranchUC;
                    }
                case MenuItemIds.StockReceivedFromBranch:
                    using (AccERPStockReceivedFromBranchUC _AccERPStockReceivedFromBranchUC = new AccERPStockReceivedFromBranchUC(userMenuItemData))
                    {
                        return _AccERPStockReceivedFromBranchUC;
                    }

                // SO and CO share AccERPSalesOrdersUC.
                case MenuItemIds.SO:
                    using (AccERPSalesOrdersUC _AccERPSalesOrdersUC = new AccERPSalesOrdersUC(userMenuItemData))
                    {
                        return _AccERPSalesOrdersUC;
                    }


                case MenuItemIds.CO:
                    using (AccERPSalesOrdersUC _AccERPSalesOrdersUC = new AccERPSalesOrdersUC(userMenuItemData))
                    {
                        return _AccERPSalesOrdersUC;
                    }


                case MenuItemIds.DeliveryNote:
                    using (AccERPDeliveriesUC _AccERPDeliveriesUC = new AccERPDeliveriesUC(userMenuItemData))
                    {
                        return _AccERPDeliveriesUC;
                    }

                // SalesInvoice, SalesInvoiceMgt, SavedExcisePVNetOff and both EFRIS excise ids all
                // build AccERPSalesInvoicesUC.
                case MenuItemIds.SalesInvoice:
                    using (AccERPSalesInvoicesUC _AccERPSalesInvoicesUC = new AccERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _AccERPSalesInvoicesUC;
                    }

                case MenuItemIds.SalesInvoiceMgt:
                    using (AccERPSalesInvoicesUC _AccERPSalesInvoicesUC = new AccERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _AccERPSalesInvoicesUC;
                    }

                case MenuItemIds.SOCancellation:
                    using (AccERPSalesOrdersCancellationUC _AccERPSalesOrdersCancellationUC = new AccERPSalesOrdersCancellationUC(userMenuItemData))
                    {
                        return _AccERPSalesOrdersCancellationUC;
                    }



                case MenuItemIds.DeliveryReturnNote:
                    using (AccERPDeliveryReturnsUC _AccERPDeliveryReturnsUC = new AccERPDeliveryReturnsUC(userMenuItemData))
                    {
                        return _AccERPDeliveryReturnsUC;
                    }

                case MenuItemIds.SalesReturnNote:
                    using (AccERPSalesReturnsUC _AccERPSalesReturnsUC = new AccERPSalesReturnsUC(userMenuItemData))
                    {
                        return _AccERPSalesReturnsUC;
                    }
                case MenuItemIds.SalesReturnAgainstSI:
                    using (AccERPSRAgainstSIUC _AccERPSRAgainstSIUC = new AccERPSRAgainstSIUC(userMenuItemData))
                    {
                        return _AccERPSRAgainstSIUC;
                    }

                case MenuItemIds.SavedExcisePVNetOff:
                    using (AccERPSalesInvoicesUC _AccERPSalesInvoicesUC = new AccERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _AccERPSalesInvoicesUC;
                    }

                case MenuItemIds.EFRISExcisePVNetOff:
                    using (AccERPSalesInvoicesUC _AccERPSalesInvoicesUC = new AccERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _AccERPSalesInvoicesUC;
                    }
                case MenuItemIds.EFRISExcisePVNetOffDebitNote:
                    using (AccERPSalesInvoicesUC _AccERPSalesInvoicesUC = new AccERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _AccERPSalesInvoicesUC;
                    }

                // The EFRIS cases construct their control directly and leave the view type at
                // Single. All of them except EFRISLoginTimeUC come from the URAReports namespace.
                case MenuItemIds.EFRISServerTimeChecking:
                    return new URAReports.EFRISServerTimeCheckingUC(userMenuItemData);

                case MenuItemIds.EFRISGetAllBranches:
                    return new URAReports.EFRISGetAllBranchesUC(userMenuItemData);

                case MenuItemIds.EFRISLoginTime:
                    return new EFRISLoginTimeUC(userMenuItemData);

                case MenuItemIds.EFRISGoodsUploadVerification:
                    return new URAReports.EFRISGoodsUploadVerificationUC(userMenuItemData);

                case MenuItemIds.EFRISGoodsServicesInqunquiry:
                    return new URAReports.EFRISGoodsServicesInquiryUC(userMenuItemData);

                case MenuItemIds.EFRISEditGoods:
                    return new URAReports.EFRISStockQtyByGoodsIdUC(userMenuItemData);

                case MenuItemIds.EFRISGoodsServiceInquiryByGoodsCode:
                    return new URAReports.EFRISGoodsServiceInquiryByGoodsCodeUC(userMenuItemData);

                case MenuItemIds.EFRISCurrentStockSearch:
                    return new URAReports.EFRISCurrentStockReportUC(userMenuItemData);

                case MenuItemIds.EFRISGetUsersByTaxPayerDetails:
                    return new URAReports.EFRISTaxPayerDetailsUC(userMenuItemData);

                case MenuItemIds.EFRISSystemDictionaryUpdate:
                    return new URAReports.EFRISSystemDictionaryUpdateUC(userMenuItemData);

                case MenuItemIds.EFRISGetAllExchangeRates:
                    return new URAReports.EFRISGetAllExchangeRatesUC(userMenuItemData);

                case MenuItemIds.EFRISQueryExciseDuty:
                    return new URAReports.EFRISQueryExciseDutyUC(userMenuItemData);

                case MenuItemIds.EFRISConfig:
                    return new URAReports.EFRISConfiguratonUC(userMenuItemData);

                // Report-style case: the view type switches to Other, and the control takes the
                // layout from its design object. The id passed is always the item's own
                // MenuItemId, even when the switch was keyed by the base id.
                case MenuItemIds.EWBEwaybillGeneration:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        FI_TransDesigner.OtherWindows.EWBGenerationDesign reportDes = new FI_TransDesigner.OtherWindows.EWBGenerationDesign();
                        return new FI_TransDesigner.OtherWindows.EWBGenerationUC(menuItemId, reportDes.ReportDesign(userMenuItemData.MenuItemId));
                    }
                case MenuItemIds.OnlineStockSearch:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        OnlineStockSearchReportDesignUC reportDes = new OnlineStockSearchReportDesignUC();
                        // This control and the offline smart invoice one differ in the boolean
                        // argument: true here, false below.
                        return new OnlineStockSearchReportUC(menuItemId, reportDes.ReportDesign(), true);
                    }

                case MenuItemIds.OfflineSmartInvoiceTransStatus:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        OfflineSmartInvoiceTransReportDesignUC reportDes = new OfflineSmartInvoiceTransReportDesignUC();
                        return new OfflineSmartInvoiceTransReportUC(menuItemId, reportDes.ReportDesign(), false);
                    }
                case MenuItemIds.ZRASmartInvoiceLog:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        ZRASmartInvoiceLogReportDesignUC reportDes = new ZRASmartInvoiceLogReportDesignUC();
                        return new ZRASmartInvoiceLogReportUC(menuItemId, reportDes.ReportDesign());
                    }
                case MenuItemIds.ZRATransactionResponse:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        ZRATransactionResponseReportDesignUC reportDes = new ZRATransactionResponseReportDesignUC();
                        return new ZRATransactionResponseReportUC(menuItemId, reportDes.ReportDesign());
                    }

                case MenuItemIds.ZRAUpdatedImports:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        ZRAUpdatedImportsReportDesignUC reportDes = new ZRAUpdatedImportsReportDesignUC();
                        return new ZRAUpdatedImportsReportUC(menuItemId, reportDes.ReportDesign());
                    }


                // Unlike the surrounding ZRA report cases, the products upload screen keeps the
                // Single view type and takes the menu item data directly.
                case MenuItemIds.ZRAProductsUpload:
                    return new ZRAProductsUploadUC(userMenuItemData);


                case MenuItemIds.ZRAUploadFailedTransactions:
                    {
                        screenViewType = ScreenViewType.Other.ToString();
                        int menuItemId = userMenuItemData.MenuItemId;
                        ZRAUploadFailedTransactionsDesignUC reportDes = new ZRAUploadFailedTransactionsDesignUC();
                        return new ZRAUploadFailedTransactionsUC(menuItemId, reportDes.ReportDesign());
                    }

                // Ids with no case return null, and screenViewType is left at Single.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Switches only on the item's own MenuItemId and ignores any base id. Four ids return a
        /// control, each with a specific view type. BackupScheduler and SynchronizationData set
        /// SingleWithSrNo, start their process and return null. DayClosing and unknown ids return
        /// null with an empty view type.
        /// </summary>
        public UserControl GetOtheUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            screenViewType = string.Empty;
            switch (userMenuItemData.MenuItemId)
            {
                case MenuItemIds.SchemeMaster:
                    screenViewType = ScreenViewType.SingleWithSrNo.ToString();
                    return new SyvoDex.Transactions.Schemes.AccSchemesUC(userMenuItemData);

                case MenuItemIds.ComboMaster:
                    screenViewType = ScreenViewType.Single.ToString();
                    return new SyvoDex.Transactions.Schemes.ComboSchemeMstUC(userMenuItemData, true);
                case MenuItemIds.StaticBarcodePrinting:
                    screenViewType = ScreenViewType.SingleWithSrNo.ToString();
                    return new AccStaticBarcodePrintingUC(userMenuItemData);
                case MenuItemIds.LedgerRepost:
                    screenViewType = ScreenViewType.SingleWithSrNo.ToString();
                    return new SyvoDex.Transactions.LedgerRepost.AccLegderRepostingUC(userMenuItemData);
                case MenuItemIds.BackupScheduler:
                    screenViewType = ScreenViewType.SingleWithSrNo.ToString();
                    // The break leads to the final return null, so the caller gets no control even
                    // after the process has started.
                    RunBackupSchedulerApp();
                    break;
                case MenuItemIds.SynchronizationData:
                    screenViewType = ScreenViewType.SingleWithSrNo.ToString();
                    RunSyncSchedulerApp();
                    break;
                case MenuItemIds.DayClosing:
                    break;
            }

            return null;
        }
        /// <summary>
        /// Does nothing for a cloud connection, or when the scheduler executable is missing from
        /// the application base directory. Otherwise it starts the executable with the base
        /// directory as working directory and passes "--main" followed by the quoted connection
        /// string.
        /// </summary>
        private void RunBackupSchedulerApp()
        {
            if (!LoginUserSession.ConnStr1IsCloud)
            {
                string appName = AppDomain.CurrentDomain.BaseDirectory + "FI_Backupscheduler.exe";
                if (System.IO.File.Exists(appName))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory)
                    {
                        FileName = appName,
                        Arguments = "--main " + QuoteArgument(LoginUserSession._connectionString)
                    });
                }
            }
        }
        private void RunSyncSchedulerApp()
        {
            // All three conditions must hold: the connection is not cloud, the database mode is
            // exactly "Offline", and the L type is exactly "Client". The == comparisons are
            // case-sensitive.
            if (!LoginUserSession.ConnStr1IsCloud && LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client")
            {
                string appName = AppDomain.CurrentDomain.BaseDirectory + "VelleVo.exe";


                if (System.IO.File.Exists(appName))
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory)
                    {
                        FileName = appName
                    };

                    // Arguments follow a fixed order: the flag, then the connection string, user
                    // name and password. Each is quoted so that a value containing spaces still
                    // arrives as one argument.
                    startInfo.Arguments = "--syncmain " + QuoteArgument(LoginUserSession._connectionString) + " " + QuoteArgument(CalroVio.Enums.LoginUserSessionForDataLib._userName) + " " + QuoteArgument(LoginUserSession._userPassword);
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
        }
        /// <summary>
        /// Wraps the value in double quotes and puts a backslash before each embedded quote; null
        /// is treated as empty. For example, a"b becomes "a\"b", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\\\"") + "\"";
        }
        public UserControl GetReportUCData(FusilMenuItemData userMenuItemData)
        {
            return null;
        }


    }
}
