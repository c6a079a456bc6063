/*
 * Maps a payroll menu item to a new screen control, with one method for form screens and one for
 * tool screens. Both pick the effective menu id the same way, report the view type through the out
 * parameter, and return null for ids they do not handle.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace EvnoVel.Transactions
{
    public struct PayrollTransHelper
    {
        /// <summary>
        /// screenViewType is set to FORM before any branching, so the caller receives it even when
        /// the method returns null.
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuId;
            screenViewType = Enums.ScreenViewType.FORM.ToString();
            menuId = userMenuItemData.MenuItemId;
            // A derived item that is not a user transaction opens its base screen's control, while
            // a user transaction keeps its own MenuItemId. For example, MenuItemId 500 with
            // BaseMenuItemId 42 switches on 42 only when UserTransaction is false.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction)
                {
                    string subMenu = string.Empty;
                    LandevelMenuItemData sfData = new TellaDex.Helpers.MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    if (sfData != null)
                        subMenu = sfData.SubModule;
                }
                else
                    menuId = userMenuItemData.BaseMenuItemId;
            }
            // Each matched case passes the whole userMenuItemData to the control's constructor,
            // not just the effective id.
            switch (menuId)
            {


                case (int)PayrollSubMenuID.Payroll_LeaveApplication:
                    using (Payroll_ProcessLeaveApplicationsUC uc = new Payroll_ProcessLeaveApplicationsUC(userMenuItemData))
                    {
                        return uc;
                    }

                case (int)PayrollSubMenuID.Payroll_AssignLossOfPay:
                    using (Payroll_AssignLossOfPayUC uc = new Payroll_AssignLossOfPayUC(userMenuItemData))
                    {
                        return uc;
                    }
                case (int)PayrollSubMenuID.GenerateBulkPaySlip:
                    using (GenerateBulkPaySlipUC uc = new GenerateBulkPaySlipUC(userMenuItemData))
                    {
                        return uc;
                    }

                case (int)PayrollSubMenuID.AssignSalary:
                    using (PayrollAssignSalaryUC uc = new PayrollAssignSalaryUC(userMenuItemData))
                    {
                        return uc;
                    }
                case (int)PayrollSubMenuID.AdhocEarningsAndDeductions:
                        using (AdhocEarningsAndDeductionsUC uc = new AdhocEarningsAndDeductionsUC(userMenuItemData))
                        {
                            return uc;
                        }
                    case (int)PayrollSubMenuID.Payroll_LeaveOpenings:
                        using (Payroll_LeaveOpeningsUC uc = new Payroll_LeaveOpeningsUC(userMenuItemData))
                        {
                            return uc;
                        }

                    // Any id not listed here returns null, with screenViewType still FORM.
                    default:
                        return null;
            }

        }
        /// <summary>
        /// Picks the id the same way as GetUCData but reports TOOL and handles only leave openings.
        /// GetUCData also maps leave openings, so the method the caller uses decides the view type
        /// reported for that screen.
        /// </summary>
        public UserControl GetToolUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuId;
            screenViewType = Enums.ScreenViewType.TOOL.ToString();
            menuId = userMenuItemData.MenuItemId;
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                if (userMenuItemData.UserTransaction)
                {
                    string subMenu = string.Empty;
                    LandevelMenuItemData sfData = new TellaDex.Helpers.MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    if (sfData != null)
                        subMenu = sfData.SubModule;
                }
                else
                    menuId = userMenuItemData.BaseMenuItemId;
            }

            switch (menuId)
            {
                //Leave opening
                case (int)PayrollSubMenuID.Payroll_LeaveOpenings:
                    using (Payroll_LeaveOpeningsUC uc = new Payroll_LeaveOpeningsUC(userMenuItemData))
                    {
                        return uc;
                    }

                    // Every other id returns null, with screenViewType still TOOL.
                    default:
                        return null;
            }

        }
    }
}
