/*
 * Turns a showroom menu selection into the screen control that serves it, and reports through an
 * out string whether the result is a plain user control or a design view. GetUCData first picks
 * the id to dispatch on, using BaseMenuItemId when it is positive and the item is not a user
 * transaction, then switches over MenuItemId enum values and builds one control per case.
 * GetOthersUCData matches two literal ids without that step and builds design controls whose
 * report design comes from a helper control. The struct holds no fields, so a default instance
 * serves both methods and either may be called first.
 */
using SyvoDex.Transactions;
using PelbeRio.ShowRoom.Inventory;
using PelbeRio.ShowRoom.PDI;
using PelbeRio.ShowRoom.SRCRM;
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRPurchase;
using PelbeRio.ShowRoom.SRSales;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;

namespace PelbeRio.ShowRoom.SRHelper
{
    public struct AutoSRMenuHelper
    {
        /// <summary>
        /// Returns a control for the chosen id, or null when no case matches. Every control built
        /// here receives the whole userMenuItemData rather than the chosen id, so it still sees the
        /// item's own MenuItemId and BaseMenuItemId.
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // Set before any branch, so the out value reads UC on every path, including the null
            // default.
            screenViewType = ScreenViewType.UC.ToString();

            // Starts as the item's own id and is replaced below only for items that point at a
            // base item.
            var menuItemId = userMenuItemData.MenuItemId;

            // ----------------- Transaction Designs -----------------//
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                // For example, an item with BaseMenuItemId 5 and UserTransaction false is
                // dispatched as 5, whatever its own MenuItemId. With UserTransaction true, or with
                // BaseMenuItemId 0 or below, the item's own id is kept.
                if (userMenuItemData.UserTransaction)
                {
                    new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                }
                else
                    menuItemId = userMenuItemData.BaseMenuItemId;
            }
            // ------------------------------------ //

            switch (menuItemId)
            {
                #region Inventory

                // Each case casts the MenuItemId enum to int, because the id being switched on is
                // an int.
                case (int)MenuItemId.Auto_VehicleOpeningStock: //OpeningStock
                    using (var uc = new AutoSR_VehicleOpeningStockUC(userMenuItemData))
                        return uc;

                // Builds the same control type as the Auto_VehiclePurchaseAgainestReceipts case
                // further down, so both ids open the same voucher screen.
                case (int)MenuItemId.Auto_VehiclePurchaseVouchers: //PurchaseReturnVouchers
                    using (var uc = new AutoSR_VehiclePurchaseVouchersUC(userMenuItemData))
                        return uc;

                #endregion Inventory

                #region Purchase

                case (int)MenuItemId.Auto_VehiclePurchaseOrders: //PurchaseOrders
                    using (var uc = new AutoSR_VPurchaseOrderUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleReceipts: //Receipts
                    using (var uc = new AutoSR_VReceiptsUC(userMenuItemData))
                        return uc;
                // Shares its control type with Auto_VehiclePurchaseVouchers. The two cases differ
                // only in the menu data passed in.
                case (int)MenuItemId.Auto_VehiclePurchaseAgainestReceipts: //PurchaseVouchers
                    using (var uc = new AutoSR_VehiclePurchaseVouchersUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehiclePurchaseOrdersCancellation: //PurchaseOrder Cancellation
                    using (var uc = new AutoSR_VPurchaseOrderCancellationUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleReceiptsReturns: //Returns
                    using (var uc = new AutoSR_VReturnsUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehiclePurchaseReturns: //Purchase Returns
                    using (var uc = new AutoSR_VPurchaseReturnsUC(userMenuItemData))
                        return uc;

                #endregion Purchase

                #region Transfers

                case (int)MenuItemId.Auto_VehicleTransfers: //Stock Transfers
                    using (var uc = new AutoSR_VehicleTransfersUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleTransferToBranch: //Stock Transfer To Branch
                    using (var uc = new AutoSR_VStockTransfertoBranchUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleReceivedFromBranch: //Receive Stock from Branch
                    using (var uc = new AutoSR_VStockReceivedFromBranchUC(userMenuItemData))
                        return uc;

                #endregion Transfers

                #region Sales

                case (int)MenuItemId.Auto_VehicleProforma: //Proforma
                    using (var uc = new AutoSR_VehicleProformaUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleBookings: //Bookings
                    using (var uc = new AutoSR_VehicleBookingsUC(userMenuItemData))
                        return uc;

                // The Auto_VehicleAllotment id opens the deliveries control, and
                // Auto_VehicleAllotmentReturns below opens the delivery returns control.
                case (int)MenuItemId.Auto_VehicleAllotment: //Deliveries
                    using (var uc = new AutoSR_VehicleDeliveriesUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleBookingsCancellation: //Cancellation
                    using (var uc = new AutoSR_VehicleBookingsCancellationUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleAllotmentReturns: //Delivery Return
                    using (var uc = new AutoSR_VehicleDeliveryReturnsUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleSalesReturns: //Vehicle Sales Return
                    using (var uc = new AutoSR_VehicleSalesReturnUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleSalesInvoices: //Invoices
                    using (var uc = new AutoSR_VehicleSalesInvoicesUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_VehicleGatePass: //Vehicle GatePass
                    using (var uc = new AutoSR_VehicleGatePassUC(userMenuItemData))
                        return uc;

                #endregion Sales

                #region PDI

                case (int)MenuItemId.Auto_PDIJobcardBookings: //JobCard
                    using (var uc = new AutoSR_PDIJobCardBookingUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_PDISparesIssues: //SparesIssue
                    using (var uc = new AutoSR_PDISparesIssueUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_PDISparesReturns: //SparesReturn
                    using (var uc = new AutoSR_PDISparesReturnUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_ClosePDIJobcard: //JobCard Close
                    using (var uc = new AutoSR_PDIJobCardCloseUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_PDIClaimSent: //ClaimSent
                    using (var uc = new AutoSR_PDIClaimSentUC(userMenuItemData))
                        return uc;

                case (int)MenuItemId.Auto_PDIClaimReceived: //ClaimReceived
                    using (var uc = new AutoSR_PDIClaimReceivedUC(userMenuItemData))
                        return uc;

                #endregion PDI

                #region CRM

                case (int)MenuItemId.Auto_SalesEnquiries: //SalesEnquiry.
                    using (var uc = new AutoSR_SalesEnquiriesUC(userMenuItemData))
                        return uc;

                #endregion

                // Ids with no case here, including ids taken from a base item, yield null while
                // screenViewType stays UC. Callers must therefore test the result rather than the
                // view type.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Dispatches on the item's own MenuItemId only. BaseMenuItemId is not read here, so an
        /// item that points at a base item reaches these cases only when its own id matches.
        /// </summary>
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // Stays empty unless a case matches, so an empty string means that no design screen
            // was produced.
            screenViewType = string.Empty;

            var menuItemId = userMenuItemData.MenuItemId;


            switch (menuItemId)
            {
                // Matched as a literal int, not through the MenuItemId enum.
                case 2904:
                    screenViewType = ScreenViewType.Designs.ToString();
                    var menuItemId1 = userMenuItemData.MenuItemId;
                    // The design control takes the id, the report design that a newly built
                    // AutoSR_ChassisNoUpdateUC returns for that same id, and the full menu data.
                    // The helper control is used only to produce that design.
                    using (var designUC = new AutoSR_ChassisNoUpdateDesignUC(menuItemId1,
                               new AutoSR_ChassisNoUpdateUC().ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                        return designUC;

                #region CRM Reports

                case 6003:
                    screenViewType = ScreenViewType.Designs.ToString();
                    var menuItemId2 = userMenuItemData.MenuItemId;
                    // Follows the pattern of the case above, with AutoSR_CRMOpenSEDesign supplying
                    // the report design for the id.
                    using (var designUC = new AutoSR_CRMOpenSEDesignUC(menuItemId2,
                               new AutoSR_CRMOpenSEDesign().ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                        return designUC;


                #endregion CRM Reports

                // Unmatched ids return null and leave screenViewType empty.
                default:
                    return null;
            }
        }
    }
}
