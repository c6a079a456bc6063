/*
 * Fills a transaction-designer configuration for a device registration screen and returns the same
 * configData it was given. It appends row heights, a button group addressed H0, a field group
 * addressed H, and a grid addressed B that has a Delete context menu. Each header column is built
 * from the current HeaderColsList count, so positions run on across both header groups, while grid
 * columns are numbered from the grid's own bodyColsList. The context-menu handler passed to the
 * constructor is what the Delete item receives. Functionality only returns an empty list.
 */
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace JalveRio.Views
{
    public class ESDRegistrationDesign
    {
        /// <summary>
        /// Result of the `as` cast in the constructor. It is null when the constructor argument
        /// does not implement IFContextMenu, and that null is then what the Delete menu item
        /// receives.
        /// </summary>
        IFContextMenu icontextMenu;

        public ESDRegistrationDesign(object obj)
        {
            icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates configData in place, appending to DesignList, HeaderColsList, HfdList and
        /// BfdList, and returns the same instance. A null argument throws at the first DesignList
        /// access, and calling it twice on one object appends every entry twice.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Constructing BO Structure 
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 55 });

            configData.DefaultVS = "ESD";

            FI_TransDesigner.TransData.HFD headerFooterData = new FI_TransDesigner.TransData.HFD(0);
            headerFooterData.address = CalroVio.Enums.FTabs.H0.ToString();
            headerFooterData.RowDefinitions = 0;
            headerFooterData.GBRequired = false;
            headerFooterData.RequiredPopup = false;

            // Each header column takes the list count just before it is added as its position.
            // With an empty HeaderColsList on entry, Save gets 0, Clear 1 and Get 2, and the nine
            // registration columns that follow get 3 to 11.
            var SaveDetails = new ESDSave(configData.HeaderColsList.Count(), headerFooterData.address);
            configData.HeaderColsList.Add(SaveDetails.colData);

            var ClearSetting = new ESDClear(configData.HeaderColsList.Count(), headerFooterData.address);
            configData.HeaderColsList.Add(ClearSetting.colData);

            var GetRegDetails = new ESDGet(configData.HeaderColsList.Count(), headerFooterData.address);
            configData.HeaderColsList.Add(GetRegDetails.colData);

            FI_TransDesigner.TransData.HFD hfData2 = new FI_TransDesigner.TransData.HFD(0);
            hfData2.GBName = "Registration Details";
            hfData2.RequiredPopup = false;
            hfData2.RowDefinitions = 1;
            hfData2.ColumnDefinitions = 0;
            // The screen handles header buttons by an address starting with H and clears the
            // registration fields by the H address.
            hfData2.address = CalroVio.Enums.FTabs.H.ToString();

            var hName = new ESDHName(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hName.colData);

            var hIPAddress = new ESDHIPAddress(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hIPAddress.colData);

            var hPortNo = new ESDHPortNo(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hPortNo.colData);

            var hTerminalId = new ESDHTerminalId(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hTerminalId.colData);

            var hPOSSerialNo = new ESDHPOSSerialNo(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hPOSSerialNo.colData);

            var hPOSVender = new ESDHPOSVender(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hPOSVender.colData);

            var hPOSModel = new ESDHPOSModel(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hPOSModel.colData);

            var hPOSSoftVersion = new ESDHPOSSoftVersion(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hPOSSoftVersion.colData);

            var hAdd = new ESDAdd(configData.HeaderColsList.Count(), hfData2.address);
            configData.HeaderColsList.Add(hAdd.colData);

            // Both groups are registered only after their columns are added, with the H0 button
            // group ahead of the H registration group in HfdList.
            configData.HfdList.Add(headerFooterData);
            configData.HfdList.Add(hfData2);

            // Grid of registered devices, on the B address the screen reads; its body positions are numbered
            // from the grid's own column count, so ESDId through ESDStatus take 0 to 9 on an empty
            // list.
            FI_TransDesigner.TransData.BFD bFD2 = new FI_TransDesigner.TransData.BFD(1);
            bFD2.TabName = "Products";
            bFD2.RowDefinitions = 2;
            bFD2.RequiredFooter = 1;
            bFD2.address = CalroVio.Enums.FTabs.B.ToString();
            bFD2.SetGCMinHeight(450);
            bFD2.RequiredDefaultRow = 0;

            var ContextMenuItems = new[]
            {
                    new FI_TransDesigner.Helpers.CustomMenuItem(icontextMenu, "Delete"),
                };

            // Copying the grid address onto each menu item ties Delete to the B grid, so this must
            // run after bFD2.address is set above.
            foreach (var item in ContextMenuItems)
                item.address = bFD2.address;

            bFD2._menuItemsList = ContextMenuItems;

            var ESDId = new ESDId(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDId.colData);

            var ESDName = new ESDName(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDName.colData);

            var ESDIPAddress = new ESDIPAddress(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDIPAddress.colData);

            var ESDPortNo = new ESDPortNo(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDPortNo.colData);

            var ESDTerminalId = new ESDTerminalId(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDTerminalId.colData);

            var ESDPOSSerialNo = new ESDPOSSerialNo(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDPOSSerialNo.colData);

            var ESDPOSVender = new ESDPOSVender(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDPOSVender.colData);

            var ESDPOSModel = new ESDPOSModel(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDPOSModel.colData);

            var ESDPOSSoftVersion = new ESDPOSSoftVersion(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDPOSSoftVersion.colData);

            var ESDStatus = new ESDStatus(bFD2.bodyColsList.Count(), bFD2.address);
            bFD2.bodyColsList.Add(ESDStatus.colData);

            configData.BfdList.Add(bFD2);

            return configData;
        }
        /// <summary>
        /// Builds a new list, adds nothing to it and returns it, so the result is always empty. The
        /// counts read from configData do not change that, though a null configData still throws.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelFunctionality = new List<ScreenLevelFunctionalityData>();

            int hcnt = configData.HfdList.Count();
            int bcnt = configData.BfdList.Count;
            return ScreenLevelFunctionality;
        }
    }
}
