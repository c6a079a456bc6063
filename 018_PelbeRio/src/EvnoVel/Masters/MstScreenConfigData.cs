/*
 * Fills a master screen's configuration with its system-defined columns, chosen by menu item.
 * GetMastersColumns first settles which menu id applies. It then creates the design struct for
 * that payroll master around the screen's control and lets its GetSystemDefinedColumns append
 * header tabs and columns to configData, plus a body grid for pay structures. The same object is
 * returned. An id that matches no case comes back untouched. The fourteen cases mirror those in
 * MstMenuHelper, which builds the user controls for the same ids.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using CalroVio.Enums;

namespace EvnoVel.Masters
{
    public struct MstScreenConfigData
    {
        /// <summary>
        /// uc is typed as object, and each design receives it through an as cast. A control that
        /// does not implement IFContextMenu therefore passes null instead of throwing. masterTypeId
        /// is forwarded unchanged to the design.
        /// </summary>
        public FMstFeaturesData GetMastersColumns(LandevelMenuItemData fmData, FMstFeaturesData configData, object uc, int masterTypeId)
        {
            var menuItemId = fmData.MenuItemId;
            // A positive BaseMenuItemId takes precedence over MenuItemId, so a derived menu entry
            // reuses its base master's layout. For example, an entry with its own MenuItemId but
            // BaseMenuItemId set to Payroll_Shifts gets the five-tab shift layout. Zero or a
            // negative value keeps MenuItemId.
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            switch (menuItemId)
            {
                case (int)MenuItemId.Payroll_PayLocations:
                    // Each case builds a fresh design struct and reassigns configData with its
                    // return value. The designs append to the lists of the object passed in and
                    // hand that object back.
                    configData = new PayLocationsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_Periodicities:
                    configData = new PeriodicitiesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_PayPeriods:
                    configData = new PayPeriodsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.PayrollYears:
                    configData = new PayrollYearsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_HolidayList:
                    configData = new HolidayListsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_AttendanceTypes:
                    configData = new AttendanceTypesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_Shifts:
                    configData = new PayRollShiftsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_LeaveTypes:
                    configData = new LeaveTypesDesing(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_LeaveStructure:
                    configData = new LeaveEntitlementsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_Employees:
                    configData = new EmployeesMstDesignUc(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_PayComponentTypes:
                    configData = new PayComponentTypesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_PayComponent:
                    configData = new PayComponentsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_PayStructures:
                    // Among the designs shown, this is the only one whose layout uses the cast
                    // control. It becomes the _ifContextmenu of the body grid's Delete item, so a
                    // failed cast leaves that item with null there.
                    configData = new PayStructureDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MenuItemId.Payroll_Designations:
                    configData = new DesignationDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
            }
            // For an unmatched id, configData is returned exactly as received, with no columns
            // added.
            return configData;
        }
       
    }
}
