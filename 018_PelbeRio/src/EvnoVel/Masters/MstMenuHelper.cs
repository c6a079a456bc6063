/*
 * Maps a menu entry to the user control that shows its payroll master screen. GetUCData reads the
 * entry's MenuItemId and builds the matching control for fourteen payroll masters, passing each
 * one the whole entry and the flag true. It reports the view type through an out parameter.
 * MstScreenConfigData switches on the same menu identifiers to supply the column layouts for those
 * masters.
 */
using EvnoVel.Masters.Views;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using CalroVio.Enums;

namespace EvnoVel.Masters
{
    public struct MstMenuHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // The out value is set before the switch, so every path reports TransView, including
            // an id that matches no case.
            screenViewType = CalroVio.Enums.ScreenViewType.TransView.ToString();

            // The switch uses MenuItemId alone, and BaseMenuItemId is not read here.
            // MstScreenConfigData does read it, so the two can resolve different ids for the same
            // entry.
            var menuItemId = userMenuItemData.MenuItemId;
            switch (menuItemId)
            {
                //Payroll Masters
                case (int)MenuItemId.Payroll_PayLocations:
                    // Each case hands the same menu entry object to the new control's constructor,
                    // along with true as its second argument.
                    return new PayLocationsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_Periodicities:
                    return new PeriodicitiesUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_PayPeriods:
                    return new PayPeriodsUC(userMenuItemData, true);
                case (int)MenuItemId.PayrollYears:
                    return new PayrollYearsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_HolidayList:
                    return new HolidayListsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_AttendanceTypes:
                    return new AttendanceTypesUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_Shifts:
                    return new PayRollShiftsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_LeaveTypes:
                    return new LeaveTypesUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_LeaveStructure:
                    return new LeaveEntitlementsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_Employees:
                    return new EmployeesMstUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_PayComponentTypes:
                    return new PayComponentTypesUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_PayComponent:
                    return new PayComponentsUC(userMenuItemData, true);
                case (int)MenuItemId.Payroll_PayStructures:
                    return new PayStructureUC(userMenuItemData, true);

                case (int)MenuItemId.Payroll_Designations:
                    return new DesignationUC(userMenuItemData, true);

            }
            // An id outside the listed cases gets a blank UserControl rather than null, so callers
            // always receive a non-null control.
            return new UserControl();
        }
    }
}
