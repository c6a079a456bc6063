using ZenviRex.Controls;
using ZenviRex.MastersData;
using FI_SessionLib.Constants;

namespace EvnoVel.Masters
{
    /// <summary>
    /// Chooses the column design for a payroll master screen by its menu item id.
    /// </summary>
    public struct MstScreenConfigData
    {
        /// <summary>
        /// uc is cast with "as", so a screen that is not an IFContextMenu passes null to the
        /// design. That matters only where the design uses the menu, as Pay Structure does.
        /// </summary>
        public FMstFeaturesData GetMastersColumns(LandevelMenuItemData fmData, FMstFeaturesData configData, object uc, int masterTypeId)
        {
            var menuItemId = fmData.MenuItemId;
            // A positive BaseMenuItemId replaces MenuItemId. A menu entry derived from a base
            // screen therefore gets the base screen's columns. Zero or negative keeps the item's
            // own id.
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            // The ids must stay in step with MstMenuHelper.GetUCData.
            switch (menuItemId)
            {
                case 1703:
                    configData = new PayLocationsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1705:
                    configData = new PeriodicitiesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1706:
                    configData = new PayPeriodsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1707:
                    configData = new PayrollYearsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1709:
                    configData = new HolidayListsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1712:
                    configData = new AttendanceTypesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1713:
                    configData = new PayRollShiftsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1716:
                    configData = new LeaveTypesDesing(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1717:
                    configData = new LeaveEntitlementsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1734:
                    configData = new EmployeesMstDesignUc(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1721:
                    configData = new PayComponentTypesDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1722:
                    configData = new PayComponentsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1723:
                    configData = new PayStructureDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case 1730:
                    configData = new DesignationDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
            }
            // For an unmatched id, configData is returned unchanged, with no columns added.
            return configData;
        }
       
    }
}
