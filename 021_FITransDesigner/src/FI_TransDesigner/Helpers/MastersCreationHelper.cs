using FI_TransDesigner.TransData;
using LanvaTo.Masters;
using ZenviRex.Helpers;
using System;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The ProductCreation and PartyCreation buttons of a transaction header: each opens the master
    /// screen of its menu item in the main panel, the same way a click on that menu does, so a
    /// master missing from the voucher can be created without leaving the program.
    /// </summary>
    public class MastersCreationHelper
    {
        /// <summary>
        /// Opens the product (items) master.
        /// </summary>
        public void ProductCreation()
        {
            new FMstValidationHelper().AssignScreenToContentPanel(Convert.ToInt32(MstMenuItemIds.Items));
        }

        /// <summary>
        /// Opens the party master of the given menu item (customers for sales, accounts for
        /// purchases); the header is neither read nor set, so the created party is not put in it.
        /// </summary>
        public void PartyCreation(int menuItemId, FTransDynamicData headerData)
        {
            new FMstValidationHelper().AssignScreenToContentPanel(menuItemId);
        }
    }
}
