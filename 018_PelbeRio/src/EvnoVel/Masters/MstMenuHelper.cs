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
                    var payLocationsUC = new PayLocationsUC(userMenuItemData, true);
                    return payLocationsUC;
                case 1705:
                    var periodicitiesUC = new PeriodicitiesUC(userMenuItemData, true);
                    return periodicitiesUC;
                case 1706:
                    var payPeriodsUC = new PayPeriodsUC(userMenuItemData, true);
                    return payPeriodsUC;
                case 1707:
                    var payrollYearsUC = new PayrollYearsUC(userMenuItemData, true);
                    return payrollYearsUC;
                case 1709:
                    var holidayListsUC = new HolidayListsUC(userMenuItemData, true);
                    return holidayListsUC;
                case 1712:
                    var attendanceTypesUC = new AttendanceTypesUC(userMenuItemData, true);
                    return attendanceTypesUC;
                case 1713:
                    var payRollShiftsUC = new PayRollShiftsUC(userMenuItemData, true);
                    return payRollShiftsUC;
                case 1716:
                    var leaveTypesUC = new LeaveTypesUC(userMenuItemData, true);
                    return leaveTypesUC;
                case 1717:
                    var leaveEntitlementsUC = new LeaveEntitlementsUC(userMenuItemData, true);
                    return leaveEntitlementsUC;
                case 1734:
                    var employeesMstUC = new EmployeesMstUC(userMenuItemData, true);
                    return employeesMstUC;
                case 1721:
                    var payComponentTypesUC = new PayComponentTypesUC(userMenuItemData, true);
                    return payComponentTypesUC;
                case 1722:
                    var payComponentsUC = new PayComponentsUC(userMenuItemData, true);
                    return payComponentsUC;
                case 1723:
                    var payStructureUC = new PayStructureUC(userMenuItemData, true);
                    return payStructureUC;

                case 1730:
                    var designationUC = new DesignationUC(userMenuItemData, true);
                    return designationUC;

            }
            // An unknown id yields an empty UserControl, not null, so callers get a blank screen.
            return new UserControl();
        }
    }
}
