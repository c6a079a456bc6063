/*
 * Builds the system-defined layout for the vehicles master by appending two header tabs, General
 * and CRM, to the given configuration; it adds no grid tabs. The columns of both tabs go into the
 * single HeaderColsList and are told apart by the tab address each one carries. Each tab object
 * goes into HfdList. Position restarts for the CRM tab, so positions are unique only within a tab.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Masters
{
    public struct Auto_VehiclesDesginUC
    {
        private IFContextMenu _icontextMenu;
        public Auto_VehiclesDesginUC(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        /// <summary>
        /// Appends to configData and returns the same instance, so each call adds another full set
        /// of columns and both tabs.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            #region Header Tab
            MstHFD tab0 = new MstHFD(0);
            tab0.RowDefinitions = 0;
            tab0.address = FTabs.Tab0.ToString();
            tab0.TabItemName = "General";
            // Both tabs here allow horizontal scrolling and disable vertical scrolling; the
            // vehicle model General tab leaves these settings unset.
            tab0.HorizontalScrollBarVisibility = "Auto";
            tab0.VerticalScrollBarVisibility = "Disabled";
            tab0.SPMargin = new Thickness(5);
            tab0.WPOrientation = Orientation.Vertical;
            // General tab positions run from 1 to 27: name 1, parent group 2, customer account 3,
            // code 4, up to fuel used at 27.
            int position = 0;
            configData.HeaderColsList.Add(new FIMstName(++position, tab0.address).colData);
            // Only the parent-group column receives masterTypeId.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, tab0.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new AutoMst_CustomerAccId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new Auto_MstVehicleDetails(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleTypeId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleMakeId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleModelId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleSubName(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleYrofManufacture(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleDateofReg(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleLocofRTA(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleEngNo(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleChassisNo(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleKey(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleBatteryNo(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleBatteryNo2(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleControllerNo(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleChargerNo(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleBatteryMake(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleWheelType(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleMfgDate(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleColorId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleHypothecation(++position, tab0.address).colData);            
            configData.HeaderColsList.Add(new AutoMst_VehicleCubicCapcity(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleFuelUsed(++position, tab0.address).colData);
            
            // General is registered before CRM, so HfdList holds the tabs in that order.
            configData.HfdList.Add(tab0);
            #endregion            

            #region CRM
            MstHFD hfdCRM = new MstHFD(0);
            hfdCRM.RowDefinitions = 0;
            // The Tab2 address is what links the following columns to the CRM tab inside the
            // shared HeaderColsList.
            hfdCRM.address = FTabs.Tab2.ToString();
            hfdCRM.TabItemName = "CRM";
            hfdCRM.SPMargin = new Thickness(5);
            hfdCRM.WPOrientation = Orientation.Vertical;
            hfdCRM.HorizontalScrollBarVisibility = "Auto";
            hfdCRM.VerticalScrollBarVisibility = "Disabled";
            // Reset so CRM columns are numbered 1 to 13 within their own tab; for example, the
            // policy number is 2 and the nominee relation is 13.
            position = 0;
            configData.HeaderColsList.Add(new AutoMst_VehicleAvgKMs(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsPolicyNo(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsType(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsCompany(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsValue(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsPremium(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_VehicleInsDueDate(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_InsuranceInfo1(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_InsuranceInfo2(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new Auto_MstNomineeDetails(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_NomineeName(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_NomineeAge(++position, hfdCRM.address).colData);
            configData.HeaderColsList.Add(new AutoMst_NomineeRelation(++position, hfdCRM.address).colData);

            configData.HfdList.Add(hfdCRM);
            #endregion

            // Returns the same object the caller passed, with both tabs and their columns
            // appended.
            return configData;
        } 
    }
}
