/*
 * Maps a menu entry to the screen control that opens for it, and reports how that screen is to be
 * shown. GetUCData serves transaction menus. An entry derived from a base entry is first resolved
 * through the base entry's sub-module, or redirected to the base entry's id. A switch on the id
 * then picks one control class, built from the full menu data. GetOthersUCData serves search,
 * master and grid screens by the entry's own id and sets the view type in each case. Both return
 * null for an id they do not handle, and the struct holds no state, so calls do not affect each
 * other.
 */
using System;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using BelveRel.ERP_Transactions;
namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Has no fields, so a default instance is enough to call either method.
    /// </summary>
    public struct ERPMenuHelper
    {
        /// <summary>
        /// Returns null when no branch matches. screenViewType is set once to FormView and never
        /// changed, so it does not tell callers which control came back.
        /// </summary>
        public System.Windows.Controls.UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // Starts as the entry's own id. Only a derived entry that is not a user transaction
            // replaces it with the base id before the switch.
            int menuId = userMenuItemData.MenuItemId;
            screenViewType = ScreenViewType.FormView.ToString();

            // A base id of zero or less means the entry is not derived, so it goes straight to the
            // switch with its own id.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                string subModule = string.Empty;
                var menuItemDataBase = new TellaDex.Helpers.MenuListHelper();
                var baseMenuItemId = userMenuItemData.BaseMenuItemId;
                // The base entry is looked up by its id passed as a string. When nothing is found,
                // subModule stays empty and none of the sub-module branches below can match.
                var baseMenuData = menuItemDataBase.GetTransLandevelMenuItemDataByMenuItemId(baseMenuItemId.ToString());
                if(baseMenuData != null)
                {
                    subModule = baseMenuData.SubModule;
                }
                
                // A user transaction built on an Inventory, Purchase or Sales base gets a generic
                // master-transaction screen instead of its base screen. For example, a user
                // transaction on a Sales base other than the sales invoice returns
                // ERPSalesMasterTransaction. For any other sub-module it falls through to the
                // switch with its own MenuItemId, not the base id.
                if (userMenuItemData.UserTransaction)
                {
                    // string.Equals here is ordinal and case-sensitive, so "sales" or "Inventory "
                    // with a trailing space would not match.
                    if (subModule.Equals("Inventory") || subModule.Equals("Purchase"))
                    {
                        return new ERPPurchaseMasterTransaction(userMenuItemData);
                    }
                    else if (subModule.Equals("Sales"))
                    {
                        // Only the sales invoice base gets the invoice control; every other Sales
                        // base uses the sales master transaction.
                        if(userMenuItemData.BaseMenuItemId == (int)ERPMenuItemIdEnum.SalesInvoiceMenuListItemId)
                            return new ERPSalesInvoicesUC(userMenuItemData);
                        else
                            return new ERPSalesMasterTransaction(userMenuItemData);
                    }
                }
                else
                {
                    // A derived entry that is not a user transaction opens the same screen as its
                    // base entry, while its own menu data is still what gets passed to the
                    // control.
                    menuId = userMenuItemData.BaseMenuItemId;
                }

            }

            // Each case builds one control from the full menu data. Several ids share a class, so
            // the menu data passed in is all that separates those screens.
            switch (menuId)
            {
                // Goods received note, purchase invoice and purchase invoice from PO all open
                // ERPPurchaseVoucherUC.
                case (int)ERPMenuItemIdEnum.GoodsReceivedNoteMenuListItemId:
                    using (var _uc = new ERPPurchaseVoucherUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.ExcessMenuListItemId:
                    using (var _uc = new ERP_Transactions.ERPExcessUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.ShortageMenuListItemId:
                    using (var _uc = new ERPShortagesUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.StockTransfersMenuListItemId:
                    using (ERPStockTransfersUC _uc = new ERPStockTransfersUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.StockTransferToBranchMenuListItemId:
                    using (ERPStockTransferToBranchUC _uc = new ERPStockTransferToBranchUC(userMenuItemData))
                    {
                        return _uc;
                    }


                case (int)ERPMenuItemIdEnum.StockReceivedFromBranchMenuListItemId:
                    using (ERPStockReceivedFromBranchUC _uc = new ERPStockReceivedFromBranchUC(userMenuItemData))
                    {
                        return _uc;
                    }

                    
                case (int)ERPMenuItemIdEnum.StockPlanningMenuListItemId:
                    using (ERPStockPlanningUC _uc = new ERPStockPlanningUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.StockAuditExecutionMenuListItemId:
                    using (ERPStockAuditExecutionUC _uc = new ERPStockAuditExecutionUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.StockAuditMenuListItemId:
                    using (ERPStockAuditUC _uc = new ERPStockAuditUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.BatchCreationMenuListItemId:
                    using (ERPInventory.ERPSingleBatchUC _uc = new ERPInventory.ERPSingleBatchUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.PurchaseOrdersMenuListItemId:
                    using (ERPPurchaseOrdersUC _uc = new ERPPurchaseOrdersUC(userMenuItemData))
                    {
                        return _uc;
                    }

                // A goods received note raised from a purchase order opens the material receipts
                // control, not the purchase voucher one used for a plain goods received note.
                case (int)ERPMenuItemIdEnum.GRNFromPOMenuListItemId:
                    using (ERPMaterialReceiptsUC _uc = new ERPMaterialReceiptsUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.PurchaseInvoiceMenuListItemId:
                    using (ERPPurchaseVoucherUC _uc = new ERPPurchaseVoucherUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.PurchaseInvoiceFromPOMenuListItemId:
                    using (ERPPurchaseVoucherUC _uc = new ERPPurchaseVoucherUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.POClosureMenuListItemId:
                    using (ERPPurchaseOrdersCancellationUC _uc = new ERPPurchaseOrdersCancellationUC(userMenuItemData))
                    {
                        return _uc;
                    }

                // Replacement entries open the material returns control, while plain returns open
                // the purchase returns control below.
                case (int)ERPMenuItemIdEnum.ReplacementMenuListItemId:
                    using (ERPMaterialReturnsUC _uc = new ERPMaterialReturnsUC(userMenuItemData))
                    {
                        return _uc;
                    }


                case (int)ERPMenuItemIdEnum.ReturnsMenuListItemId:
                    using (ERPPurchaseReturnsUC _uc = new ERPPurchaseReturnsUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.StatePurchaseMenuListItemId:
                    using (ERPSPUC _uc = new ERPSPUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.SalesOrderMenuListItemId:
                    using (ERPSalesOrdersUC _uc = new ERPSalesOrdersUC(userMenuItemData))
                    {
                        return _uc;
                    }

                // Sales quotations reuse the sales order control.
                case (int)ERPMenuItemIdEnum.SalesQuotationMenuListItemId:
                    using (ERPSalesOrdersUC _uc = new ERPSalesOrdersUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.DeliveryMenuListItemId:
                    using (ERPDeliveriesUC _uc = new ERPDeliveriesUC(userMenuItemData))
                    {
                        return _uc;
                    }

                // Invoice from sales order and direct sales invoice both open ERPSalesInvoicesUC.
                // This matches the sales invoice check in the user transaction branch above.
                case (int)ERPMenuItemIdEnum.SalesInvoiceFromSoMenuListItemId:
                    using (ERPSalesInvoicesUC _uc = new ERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.SalesInvoiceMenuListItemId:
                    using (ERPSalesInvoicesUC _uc = new ERPSalesInvoicesUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.SalesOrderClosureMenuListItemId:
                    using (ERPSalesOrdersCancellationUC _uc = new ERPSalesOrdersCancellationUC(userMenuItemData))
                    {
                        return _uc;
                    }

                // Sales return opens the delivery returns control, while direct sales return opens
                // the sales returns control.
                case (int)ERPMenuItemIdEnum.SalesReturnMenuListItemId:
                    using (ERPDeliveryReturnsUC _uc = new ERPDeliveryReturnsUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.DirectSalesReturnMenuListItemId:
                    using (ERPSalesReturnsUC _uc = new ERPSalesReturnsUC(userMenuItemData))
                    {
                        return _uc;
                    }

                case (int)ERPMenuItemIdEnum.POSReturnMenuListItemId:
                    using (ERPPOSReturnsAgainstPOSUC _uc = new ERPPOSReturnsAgainstPOSUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.ProductionPlanningMenuListItemId:
                    using (ProductionPlanningUC _uc = new ProductionPlanningUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.ProductionIndentMenuListItemId:
                    using (ProductionIndentUC _uc = new ProductionIndentUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.IssuesToProductionMenuListItemId:
                    using (IssuesToProductionUC _uc = new IssuesToProductionUC(userMenuItemData))
                    {
                        return _uc;
                    }
                // The damages entry opens ReceiptsFromProductionUC, while the additional issue
                // entry opens AddlIssuesAndDamageReceiptsUC.
                case (int)ERPMenuItemIdEnum.DamagesMenuListItemId:
                    using (ReceiptsFromProductionUC _uc = new ReceiptsFromProductionUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.AdditionalIssueMenuListItemId:
                    using (AddlIssuesAndDamageReceiptsUC _uc = new AddlIssuesAndDamageReceiptsUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.ReceiptsInProductionMenuListItemId:
                    using (FinishedGoodReceiptsUC _uc = new FinishedGoodReceiptsUC(userMenuItemData))
                    {
                        return _uc;
                    }
                case (int)ERPMenuItemIdEnum.ProductionClosingMenuListItemId:
                    using (ProductionClosingUC _uc = new ProductionClosingUC(userMenuItemData))
                    {
                        return _uc;
                    }
                // Reached by any id with no case, including a user transaction whose base
                // sub-module is outside Inventory, Purchase and Sales and whose own id matches
                // none of the cases above.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike GetUCData, this ignores BaseMenuItemId and matches only the entry's own id.
        /// screenViewType stays empty whenever null is returned.
        /// </summary>
        public System.Windows.Controls.UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            screenViewType = string.Empty;
            int _menuItemId = userMenuItemData.MenuItemId;
            switch (_menuItemId)
            {
                // Report screens get a design built for this menu id and receive the id
                // separately, not the whole menu data.
                case (int)ERPMenuItemIdEnum.BatchWiseStockSearchMenuListItemId:
                    screenViewType = ScreenViewType.SearchView.ToString();
                    int menuId = userMenuItemData.MenuItemId;
                    using (ERPStockSearchReportUC _uc = new ERPStockSearchReportUC(menuId, new StockSearchReportDesign().ReportDesign(userMenuItemData.MenuItemId)))
                    {
                        return _uc;
                    }

                // Master screens are shown as MasterFormView and constructed directly from the
                // menu data.
                case (int)ERPMenuItemIdEnum.MasterRateConversionMenuItemId:
                    screenViewType = ScreenViewType.MasterFormView.ToString();
                    return new ERPRateConversionUC(userMenuItemData);
                case (int)ERPMenuItemIdEnum.ExchangeDayClosureMenuItemId:
                    screenViewType = ScreenViewType.MasterFormView.ToString();
                    return new ERP_Masters.ERPExchangeDaysUC(userMenuItemData);
                // Production stages is the only case shown here as a grid view.
                case (int)ERPMenuItemIdEnum.MasterProductionStagesMenuItemId:
                     screenViewType = ScreenViewType.GridView.ToString();
                    using (ERP_Masters.ProductionStagesUC _uc = new ERP_Masters.ProductionStagesUC(userMenuItemData, true))
                    {
                        return _uc;
                    }
                // Built the same way as the stock search report: a design made for the menu id is
                // passed along with the id.
                case (int)ERPMenuItemIdEnum.BatchWiseSearchEmployessMenuListItemId:
                    screenViewType = ScreenViewType.SearchView.ToString();
                    int rptMenuId = userMenuItemData.MenuItemId;
                    using (ERPSPAttributeUpdationReportUC _uc = new ERPSPAttributeUpdationReportUC(rptMenuId, new ERPSPAttributeUpdationReportDesign().ReportDesign(userMenuItemData.MenuItemId)))
                    {
                        return _uc;
                    }
                default:
                    return null;
            }
        }
    }
}
