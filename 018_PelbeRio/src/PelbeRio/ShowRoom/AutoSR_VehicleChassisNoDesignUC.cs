/*
 * Builds the layout for a chassis-details screen: three vehicle header fields, two alternative
 * chassis group boxes and a chassis grid, all in a new FTransFeaturesData. The isPurchase flag
 * decides which set is enabled: when false the HFirst group and the body detail columns are
 * enabled, when true the HThird group and the body select column are, so exactly one set is live.
 * Functionality takes that data but always returns an empty list. The constructor's context menu
 * feeds the grid's single Delete item.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using PelbeRio.ShowRoom.SRHelper;

namespace PelbeRio.ShowRoom
{
    class AutoSR_VehicleChassisNoDesignUC
    {
        /// <summary>
        /// Cast of the constructor argument; null when it is not an IFContextMenu, and passed as-is
        /// to the body Delete item.
        /// </summary>
        IFContextMenu _chassisno;

        public AutoSR_VehicleChassisNoDesignUC(object obj)
        {
            _chassisno = obj as IFContextMenu;
        }
        #region System defind columns
        /// <summary>
        /// Creates a fresh FTransFeaturesData on each call, so repeated calls never share lists.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(bool isPurchase)
        {
            FTransFeaturesData configData = new FTransFeaturesData();

            //For AutoAdd
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            // Four rows alternate heights 15 and 35; no column widths are set here.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 35 });

            // The misc group at HSecond is added first, so it becomes HfdList[0]; its fields are
            // numbered 1 to 3 by i.
            HFD hfdMisc = new HFD(0) { RowDefinitions = 0, GBName = "", address = FTabs.HSecond.ToString() };
            int i = 0;
            configData.HeaderColsList.Add(new AutoSR_HVehicleModelId(++i, hfdMisc.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HVehicleColorId(++i, hfdMisc.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HQty(++i, hfdMisc.address).colData);
            configData.HfdList.Add(hfdMisc);

            // The two flags are always opposite: isPurchase false gives ischasisEnabled true and
            // isEngIdEnabeled false, and true gives the reverse.
            bool ischasisEnabled = false, isEngIdEnabeled = false;
            if (!isPurchase)
            {
                ischasisEnabled = true;
            }
            else
            {
                isEngIdEnabeled = true;
            }
            // j restarts at 1 for this group, so its fourteen fields are numbered 1 to 14
            // independently of the misc group; every one is enabled only when isPurchase is false.
            HFD hfdChassisDetails = new HFD(0) { GBName = "Chassis Details", RowDefinitions = 1, address = FTabs.HFirst.ToString() };
            int j = 0;
            configData.HeaderColsList.Add(new AutoSR_HChassisNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HEngineNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HKeyNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HBatteryNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HBatteryNo2(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HChargerNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HControllerNo(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HBatteryMake(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HWheelType(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HMFGDate(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HDisk(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HAutoStart(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_HNarration(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HeaderColsList.Add(new AutoSR_CAdd(++j, hfdChassisDetails.address, ischasisEnabled).colData);
            configData.HfdList.Add(hfdChassisDetails);


            // The HThird group, given the same title as the HFirst one, holds three fields
            // numbered 1 to 3 by k and is enabled only when isPurchase is true.
            HFD hfdChassisDetailsEng = new HFD(0) { GBName = "Chassis Details", RowDefinitions = 2, address = FTabs.HThird.ToString() };
            int k = 0;
            configData.HeaderColsList.Add(new AutoSR_ChassisNo(++k, hfdChassisDetailsEng.address, isEngIdEnabeled).colData);
            configData.HeaderColsList.Add(new AutoSR_Add(++k, hfdChassisDetailsEng.address, isEngIdEnabeled).colData);
            configData.HeaderColsList.Add(new AutoSR_DSItems(++k, hfdChassisDetailsEng.address, isEngIdEnabeled).colData);
            configData.HfdList.Add(hfdChassisDetailsEng);




            // Body grid at the Body address with one Delete menu item tied to the constructor's
            // context menu.
            BFD bfdChassisNo = new BFD(1) { TabName = "Chassis Info", RequiredFooter = 1, address = FTabs.Body.ToString() };
            #region _BChassisNoMenuItemsList
            CustomMenuItem _miChassisNoConditionalDelete = new CustomMenuItem(_chassisno, "Delete") { address = bfdChassisNo.address };
            bfdChassisNo._menuItemsList = new CustomMenuItem[1] { _miChassisNoConditionalDelete };
            #endregion
            bfdChassisNo.RowDefinitions = 3;
            bfdChassisNo.ColSpan = 2;

            // Body columns are numbered by the list's Count before each add, so they run from 0:
            // select is 0, chassis number 1, chassis id 2, qty 3, and the last narration column
            // 15. The select column follows isEngIdEnabeled, chassis number, id and qty take no
            // flag, and the rest follow ischasisEnabled.
            bfdChassisNo.bodyColsList.Add(new AutoSR_BSelect(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, isEngIdEnabeled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_BChassisNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_BChassisNoId(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_Qty(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_EngineNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_KeyNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_BatteryNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_BatteryNo2(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_ChargerNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_ControllerNo(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_BatteryMake(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_WheelType(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_MFGDate(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_Disk(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_AutoStart(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            bfdChassisNo.bodyColsList.Add(new AutoSR_CNarration(bfdChassisNo.bodyColsList.Count, bfdChassisNo.address, ischasisEnabled).colData);
            configData.BfdList.Add(bfdChassisNo);



            return configData;
        }
        #endregion
        #region Functionlity
        /// <summary>
        /// Returns a new empty list whatever configData holds, since the count check has nothing
        /// inside it; configData is still dereferenced, so a null argument throws.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
            }
            return screenLevelFunctionality;
        }
        #endregion


    }
}
