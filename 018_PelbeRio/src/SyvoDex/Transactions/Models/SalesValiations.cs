/*
 * Decides whether a sales or sales-return entry passes validation, choosing the checks by the menu
 * the screen was opened from and showing an information message at the first failure.
 * SalesScreenValidations is the entry point: it resolves the menu id, then runs the loyalty-redeem
 * check and, for sales, a per-row balance quantity check over the body rows fetched through
 * _dexph. The constructor does nothing.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Linq;

namespace SyvoDex.Transactions.Models
{
    public class SalesValiations
    {
        MSGHelper _msgh;
        FIDevExpHelper _dexph;
        public SalesValiations()
        {

        }
        public bool SalesScreenValidations(LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            // A positive BaseMenuItemId takes precedence over MenuItemId, so a derived menu whose
            // base is Sales gets the Sales checks.
            int MenuId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                MenuId = fmData.BaseMenuItemId;

            switch (MenuId)
            {
                case (int)EMenu.SalesReturns:
                    return SalesReturnsValidations(configData);
                case (int)EMenu.Sales:
                    // && short-circuits, so the balance check and its row message run only after
                    // the loyalty check passes; any failure leaves the switch and reaches return
                    // false.
                    if (SalesReturnsValidations(configData) && BalanceQtyValidation(configData))
                        return true;
                    break;
                default:
                    // Menus other than Sales and SalesReturns pass without any check.
                    return true;
            }
            return false;
        }
        private bool SalesReturnsValidations(FTransFeaturesData configData)
        {
            // The returns check consists only of the loyalty redeem check.
            if(ValidationForLoyaltiReturn(configData))
                return true;
            return false;
        }
        bool ValidationForLoyaltiReturn(FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableLoyalityPoints == true)
            {
                // Applies only when loyalty points are enabled and some amount is redeemed;
                // otherwise the method falls through to true.
                if (configData._headerData.GetDecimalTValue(FCols.CInvLReedemAmt.ToString()) > 0)
                {
                    // The redeemed amount may equal the bill value: redeeming 40 against a bill of
                    // 40 passes, while 50 against 40 shows the message and fails.
                    if (configData._headerData.GetDecimalTValue(FCols.CInvLReedemAmt.ToString()) <= configData._headerData.GetDecimalTValue(FCols.CBillValue.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "BillValue Sholud be Greater Then Invoice Loyality Redeem Value.");
                        return false;
                    }
                }
            }
            return true;
        }
        bool BalanceQtyValidation(FTransFeaturesData configData)
        {
            BFD _bfdBody = _dexph.GetBFD(FTabs.FTab.ToString(), configData);
            var bodyData = _dexph.GetBodyDataSource(_bfdBody).ToList();
            // Starts false, so an empty body makes the method return false without showing any
            // message.
            bool isValid = false;
            for (int i = 0; i < bodyData.Count; i++)
            {
                // Each row's ExQty must be at least its quantity; for example, ExQty 5 with Qty 6
                // fails.
                if (bodyData[i].GetDecimalTValue("ExQty") >=bodyData[i].GetDecimalTValue( FCols.CQty.ToString()))
                {
                    isValid = true;
                }
                else
                {
                    // The loop index is 0-based, so the third row (i = 2) is reported as Row 3;
                    // checking stops at the first failing row.
                    int rowNo = i + 1;
                    var _msgh = new MSGHelper();
                    _msgh.MessageBox(MessageType.Information, "Row " + rowNo + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return isValid;
        }
    }
}
