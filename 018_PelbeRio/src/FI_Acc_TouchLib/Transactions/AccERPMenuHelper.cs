/*
 * Chooses the transaction screen to open for a menu entry, builds the accounting report for an
 * open transaction, and turns on the touch keyboard for a control. GetUCData maps the sales
 * invoice and sales return ids to their own controls and every other id to the general sales
 * master screen. A derived menu entry (BaseMenuItemId above zero) can borrow its base id.
 * GetReportFeturesData only answers for a control that is a FusilBaseTrans with menu data loaded.
 */
using ZenviRex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPMenuHelper
    {
        public UserControl GetUCData(FusilMenuItemData userMenuItemData)
        {
            int menuItemId = userMenuItemData.MenuItemId;
            // A derived user transaction is routed by its base id here only when SubModule is
            // "Sales", because the negated OR holds just for that value. Other user transactions
            // fall through and use their own MenuItemId, while derived entries that are not user
            // transactions take the base id below.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction)
                {
                    if (!(userMenuItemData.SubModule.Equals("Inventory") || userMenuItemData.SubModule.Equals("Purchase") || !userMenuItemData.SubModule.Equals("Sales")))
                    {
                        switch (userMenuItemData.BaseMenuItemId)
                        {
                            case (int)MenuItemId.FISalesInvoices: return new AccERPSalesInvoicesUC(userMenuItemData);
                            case (int)MenuItemId.FISalesReturns: return new AccERPSalesReturnsUC(userMenuItemData);
                            default: return new AccERPSalesMasterTransaction(userMenuItemData);
                        }
                    }
                }
                else
                    menuItemId = userMenuItemData.BaseMenuItemId;
            }

            switch (menuItemId)
            {
                case (int)MenuItemId.FISalesInvoices: using (AccERPSalesInvoicesUC f = new AccERPSalesInvoicesUC(userMenuItemData)) return f;
                case (int)MenuItemId.FISalesReturns: using (AccERPSalesReturnsUC f = new AccERPSalesReturnsUC(userMenuItemData)) return f;
                default: return new AccERPSalesMasterTransaction(userMenuItemData);
            }
        }

        public UserControl GetReportFeturesData(string existingTransactionId, FusilMenuItemData userMenuItemData,
            UserControl uc, out string query)
        {
            // Cleared first so that every path, including the null return, hands the caller an
            // empty query.
            query = string.Empty;

            if (uc != null && uc is FusilBaseTrans f1 && f1.FMData != null)
            {
                return new GenerateStatementHelper().GetAccountingReportByTransMenuId(existingTransactionId, f1._configData, userMenuItemData, out query);
            }
            return null;
        }

        public void EnableTouchScreenKeyBoardProcessForUserNamePassword(int enableTouchKeyboard, UIElement control)
        {
            // Only the value 1 switches the keyboard on; any other value leaves the control as it
            // is rather than switching it off.
            if (enableTouchKeyboard == 1)//switch on
                FI_TransDesigner.TouchKeyboard.TouchScreenKeyboard.SetTouchScreenKeyboard(control, true);
        }
    }
}
