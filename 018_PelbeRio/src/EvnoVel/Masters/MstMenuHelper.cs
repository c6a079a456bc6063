using EvnoVel.Masters.Views;
using FI_SessionLib.Constants;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    /// <summary>
    /// Maps a menu item id to the user control for that payroll master.
    /// </summary>
    public struct MstMenuHelper
    {
        /// <summary>
        /// screenViewType is always set to TransView, whichever id is given.
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            screenViewType = CalroVio.Enums.ScreenViewType.TransView.ToString();

            var menuItemId = userMenuItemData.MenuItemId;
            // Only MenuItemId is checked here, not BaseMenuItemId. The ids must match the cases in
            // MstScreenConfigData, or a screen will open without its columns.
            switch (menuItemId)
            {
                //Payroll Masters
                case 1703:
                    // Every screen is created with the menu item data and true.
                    return new PayLocationsUC(userMenuItemData, true);
                case 1705:
                    return new PeriodicitiesUC(userMenuItemData, true);
                case 1706:
                    return new PayPeriodsUC(userMenuItemData, true);
                case 1707:
                    return new PayrollYearsUC(userMenuItemData, true);
                case 1709:
                    return new HolidayListsUC(userMenuItemData, true);
                case 1712:
                    return new AttendanceTypesUC(userMenuItemData, true);
                case 1713:
                    return new PayRollShiftsUC(userMenuItemData, true);
                case 1716:
                    return new LeaveTypesUC(userMenuItemData, true);
                case 1717:
                    return new LeaveEntitlementsUC(userMenuItemData, true);
                case 1734:
                    return new EmployeesMstUC(userMenuItemData, true);
                case 1721:
                    return new PayComponentTypesUC(userMenuItemData, true);
                case 1722:
                    return new PayComponentsUC(userMenuItemData, true);
                case 1723:
                    return new PayStructureUC(userMenuItemData, true);

                case 1730:
                    return new DesignationUC(userMenuItemData, true);

            }
            // An unknown id yields an empty UserControl, not null, so callers get a blank screen.
            return new UserControl();
        }
    }
}
