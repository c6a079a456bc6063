/*
 * Maps a menu item's numeric id to the WPF UserControl that shows it, and reports through an out
 * parameter whether the screen is a master view or a transaction view. GetMstUCData compares
 * MenuItemId with master type ids and passes true as the second constructor argument to each
 * master control. GetUCData may first swap the id for BaseMenuItemId, then compares it with
 * transaction menu ids. The struct holds no fields, so the result depends only on the menu item
 * data passed in and the helpers the methods call.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using PelbeRio.Masters.Views;
using System.Windows.Controls;
using ZenviRex.Controls;
using TellaDex.Helpers;

namespace PelbeRio.Masters
{
    /// <summary>
    /// Stateless struct, so a default instance is enough to call either method.
    /// </summary>
    public struct AutoMenuHelper
    {
        /// <summary>
        /// To Get Masters
        /// </summary>
        public UserControl GetMstUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            #region defaults
            ScreenViewType viewType = ScreenViewType.Mst;
            screenViewType = viewType.ToString();
            int menuItemId = userMenuItemData.MenuItemId;
            #endregion

            // Each case casts a MstTypeId member to int so it can be compared with MenuItemId; a
            // new master screen needs a new case here.
            switch (menuItemId)
            {


                case (int)MstTypeId.VehicleModels:

                    // Every master control in this switch is built with the same two arguments:
                    // the menu item data and true.
                    using (var uc = new Auto_VehicleModelsMstUC(userMenuItemData, true)) { return uc; }

                case (int)MstTypeId.Vehicles:
                    using (var uc = new Auto_VehiclesMstUC(userMenuItemData, true)) { return uc; }


                case (int)MstTypeId.ServiceExecutives:
                    using (var uc = new Auto_ServiceExecutivesMstUC(userMenuItemData, true)) { return uc; }

                case (int)MstTypeId.ServiceSchedule:
                    using (var uc = new Auto_SereviceScheduleMstUC(userMenuItemData, true)) { return uc; }

                // An unmatched id yields a new, empty UserControl rather than null.
                default: return new UserControl();
            }
        }

        /// <summary>
        /// Returns the transaction control for a menu item, with screenViewType set to the name of
        /// ScreenViewType.UC; an id that matches no case returns null, unlike GetMstUCData, so
        /// callers must check the result.
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            #region defaults
            ScreenViewType viewType = ScreenViewType.UC;

            screenViewType = viewType.ToString();
            int menuItemId = userMenuItemData.MenuItemId;
            #endregion

            // When BaseMenuItemId is positive and UserTransaction is not true, the switch uses the
            // base id instead; for example, an item with MenuItemId 500 and BaseMenuItemId 42
            // opens the same control as item 42, while the control still receives item 500's own
            // data.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction == true)
                {
                    // On the user-transaction path the base item is looked up through
                    // MenuListHelper by its id as a string, its SubModule is read when the lookup
                    // succeeds, and menuItemId keeps the item's own id.
                    string subModule = string.Empty;
                    LandevelMenuItemData reportMenuItemData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    if (reportMenuItemData != null)
                        subModule = reportMenuItemData.SubModule;
                }
                else
                {
                    menuItemId = userMenuItemData.BaseMenuItemId;
                }
            }

            // The cases compare the cast MenuItemIDs values, so the id chosen above decides which
            // transaction screen opens.
            switch (menuItemId)
            {
                #region
                case (int)MenuItemIDs.Auto_ServiceAppointments:
                    using (var uc = new Transactions.Auto_ServiceAppointmentsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_ServiceEstimations:
                    using (var uc = new Transactions.Auto_ServiceEstimationsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_ServiceAppointmentsCancelation:
                    using (var uc = new Transactions.Auto_ServiceAppointmentsCancelationUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_JobcardBookings:
                    using (var uc = new Transactions.Auto_JobcardBookingsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_SparesRequest:
                    using (var uc = new Transactions.Auto_SparesRequestUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_SparesIssues:
                    using (var uc = new Transactions.Auto_SparesIssuesUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_SparesReturns:
                    using (var uc = new Transactions.Auto_SparesReturnsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_JobCardInvoice:
                    using (var uc = new Transactions.Auto_JobCardInvoiceUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_WarrantyClaims:
                    using (var uc = new Transactions.Auto_WarrantyClaimsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_WarrantyClaimsReceipts:
                    using (var uc = new Transactions.Auto_WarrantyClaimsReceiptsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_VehicleServiceReceipts:
                    using (var uc = new Transactions.Auto_VehicleServiceReceiptsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_FeedBackFromCustomer:
                    using (var uc = new Transactions.Auto_FeedBackFromCustomerUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_JobcardBookingCancellation:
                    using (var uc = new Transactions.Auto_JobcardBookingCancellationUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_ReceiveDocuments:
                    using (var uc = new Transactions.Auto_ReceiveDocumentsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_InsuranceCompanyEstimation:
                    using (var uc = new Transactions.Auto_InsuranceCompanyEstimationUC(userMenuItemData)) { return uc; }

                // Auto_ServiceBill opens the same Auto_JobCardInvoiceUC control as
                // Auto_JobCardInvoice, passing this menu item's data.
                case (int)MenuItemIDs.Auto_ServiceBill:
                    using (var uc = new Transactions.Auto_JobCardInvoiceUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_JobcardInvoiceReturns:
                    using (var uc = new Transactions.Auto_JobcardInvoiceReturnsUC(userMenuItemData)) { return uc; }

                case (int)MenuItemIDs.Auto_VehicleCustomerData:
                    using (var uc = new Transactions.Auto_VehicleCustomerDataUC(userMenuItemData)) { return uc; }
                #endregion

                default: return null;
            }
        }

    }
}
