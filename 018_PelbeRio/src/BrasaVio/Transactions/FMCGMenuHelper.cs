/*
 * Maps a menu item to the user control that should open for it and reports, through
 * screenViewType, whether it is a transaction or a master screen. For an item with a
 * BaseMenuItemId, the UserTransaction flag decides the path. User transactions whose base item
 * belongs to the Inventory or Purchase sub-module open FMCGPurchaseMasterTransaction directly.
 * Other user transactions are switched on their own MenuItemId, while non-user items are switched
 * on the base id. Ids that match no case return null. GetOthersUCData handles the separate
 * other-tabs menu and covers only the schemes master.
 */
#region NameSpaces

using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Masters;
using BrasaVio.Transactions.Purchases;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data.SqlClient;
using System.Windows;


#endregion NameSpaces

namespace BrasaVio.Transactions
{
    public class FMCGMenuHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuId = userMenuItemData.MenuItemId;
            // Transaction screen is the default; only the batches master case changes it to master
            // screen.
            screenViewType = ScreenViewType.TransactionScreen.ToString();
            #region Menu Id Assignment
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction)
                {
                    // The sub-module starts empty, so a base item that cannot be found fails both
                    // comparisons and falls through to the switch on MenuItemId.
                    string subModuleName = string.Empty;
                    // The lookup takes the base id as a string and may return null, which the next
                    // check handles.
                    LandevelMenuItemData menuItem = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    if (menuItem != null)
                    {
                        subModuleName = menuItem.SubModule;
                    }

                    //Inventory and Purchase transactions open the purchase master transaction
                    if (subModuleName.Equals("Inventory") || subModuleName.Equals("Purchase"))
                    {
                        return new FMCGPurchaseMasterTransaction(userMenuItemData);
                    }
                }
                else
                {
                    // A non-user item derived from a base item opens the same control as its base.
                    // The user-transaction branch keeps its own MenuItemId instead.
                    menuId = userMenuItemData.BaseMenuItemId;
                }
            }
            #endregion

            // Several ids share one control and pass it the full menu data. The three purchase
            // invoice variants all build FMCGPurchaseVoucherUC, and both sales invoice ids build
            // FMCGSalesInvoicesUC.
            switch (menuId)
            {
                case ((int)FMenuItems.PURCHASE_INVOICE)://6201                                      //1. Purchase Voucher
                    {
                        using (var _ucData = new FMCGPurchaseVoucherUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.EXCESS)://6203                                                //4. Exccess
                    {
                        using (var _ucData = new FMCGExcessUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SHORTAGES)://6202                                             //5. Shortages
                    {
                        using (var _ucData = new FMCGShortagesUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.STOCK_ADJUSTMENT)://6210                                      //6. Stock Adjustment
                    {
                        using (var _ucData = new FMCGStockAuditUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.STOCK_TRANSFER)://(6204)                                      //3. STOCK TRANSFER
                    {
                        using (var _ucData = new FMCGStockTransfersUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.PURCHASE_ORDER)://(6212)                                      //7.PURCHASE Order
                    {
                        using (var _ucData = new FMCGPurchaseOrderUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.MATERIAL_RECEIPTS)://(6213)                                   //8. MATERIAL RECEIPTS
                    {
                        using (var _ucData = new FMCGMaterialReceiptsUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.PURCHASE_INVOICE_AGAINST_MR)://(6216)                         //9. PURCHASE INVOICE AGAINST MR
                    {
                        using (var _ucData = new FMCGPurchaseVoucherUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.PURCHASE_INVOICE_AGAINST_PURCHASE_ORDER)://(6214)             //9. PURCHASE INVOICE AGAINST Purchase ORDER
                    {
                        using (var _ucData = new FMCGPurchaseVoucherUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.MATERIAL_RETURNS)://(6219)                                    //2. MATERIAL RETURN
                    {
                        using (var _ucData = new FMCGMaterialReturnsUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.PURCHASE_RETURNS)://(6220)                                    //3.PURCHASE RETURNS
                    {
                        using (var _ucData = new FMCGPurchaseReturnsUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.PURCHASE_ORDER_CANCELLATION)://(6218)                         //6.Purchase Order Cancellation
                    {
                        using (var _ucData = new FMCGPurchaseOrderCancellationUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SALES_ORDER_2)://(6225)                                       //1. Sales Order
                    {
                        using (var _ucData = new FMCGSalesOrdersUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.DELIVERY)://(6226)                                            //2. Delivery
                    {
                        using (var _ucData = new FMCGDeliveriesUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SALES_INVOICE_2)://(6230)                                     //3. Sales Invoice
                    {
                        using (var _ucData = new FMCGSalesInvoicesUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SALES_INVOICE)://(6227)                                       //4. Sales Invoice against Delivery
                    {
                        using (var _ucData = new FMCGSalesInvoicesUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SALES_ORDER_CANCELLATION)://(6232)                            //5. Sales Order Cancellation
                    {
                        using (var _ucData = new FMCGSalesOrderCancellationUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.DELIVERY_RETURN)://(6233)                                     //6. Delivery Return
                    {
                        using (var _ucData = new FMCGDeliveriesReturnsUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                case ((int)FMenuItems.SALES_RETURN)://(6235)                                        //7. Sales Returns
                    {
                        using (var _ucData = new FMCGSalesReturnsUC(userMenuItemData))
                        {
                            return _ucData;
                        }
                    }
                // Of the ids handled in this switch, only this one reports a master screen.
                case ((int)FMenuItems.BATCHES_MASTER)://(6185)                                     //Batches Mst - Batch Properties Option
                    {
                        using (var _ucData = new FMCG_BatchesMstUC(userMenuItemData))
                        {
                            screenViewType = ScreenViewType.MasterScreen.ToString();
                            return _ucData;
                        }
                    }
                // Unknown ids return null, so callers must check the result before showing it.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Get other tabs UC data
        /// </summary>
        /// <param name="userMenuItemData">menu item data</param>
        /// <param name="screenViewType">screen view type out variable</param>
        /// <returns>Usercontrol</returns>
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // screenViewType is empty unless the schemes master case matches.
            screenViewType = string.Empty;
            // Only MenuItemId is examined here; BaseMenuItemId is ignored for other tabs.
            switch (userMenuItemData.MenuItemId)
            {
                case ((int)FMenuItems.SCHEMES_MASTER)://(9971)
                    {
                        using (BrasaVio.Schemes.FMCGSchemesUC _ucData = new BrasaVio.Schemes.FMCGSchemesUC(userMenuItemData))
                        {
                            // The schemes control is reported as a master screen.
                            screenViewType = ScreenViewType.MasterScreen.ToString();
                            return _ucData;
                        }
                    }
            }
            // Reached for every id other than the schemes master.
            return null;
        }
    }
}
