/*
 * Builds a screen layout with default series "SP" and no body grid: a details group at H0 and a
 * product group at H2 with planning date, name, product group, product, brand and category
 * columns. The constructor only captures the host's menu data, which GetSystemDefinedColumns does
 * not read, so the layout is the same for every menu item. Functionality returns an empty list.
 */
using CalroVio.Enums;
using System.Collections.Generic;
using System.Linq;
using WelroLor.Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace WelroLor.Transactions
{
    public class RGFSPDesign
    {
        /// <summary>
        /// Kept from the host, but the layout built here creates no context menu items.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Menu data comes from the host only when it is a LandevelBaseTrans; otherwise an empty
        /// LandevelMenuItemData is used. The context menu reference is kept but not used in the
        /// layout.
        /// </summary>
        public RGFSPDesign(object obj)
        {
            LandevelBaseTrans landevelBaseTrans = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (landevelBaseTrans != null)
            {

                _fmData = landevelBaseTrans.FMData;


                return;
            }
            _fmData = new LandevelMenuItemData();
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SP";
            //Row
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            // The heights 15, 15 and 70 add up to 100, and the last two entries both name Row 1.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            //HeaderData

            HFD funDetailsProperties = new HFD();
            funDetailsProperties.GBName = "Header";
            funDetailsProperties.RowDefinitions = 0;
            funDetailsProperties.address = FTabs.H0.ToString();
            // The counter is shared by both groups. Date through remarks take positions 1 to 6, so
            // planning date starts at 7.
            int fposition = 0;

            configData.HeaderColsList.Add(new FIDate(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FITime(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FIBranch(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new CYRARELLocation(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new CYRARELStorageBin(++fposition, funDetailsProperties.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(++fposition, funDetailsProperties.address).colData);

            HFD funProductProp = new HFD();
            funProductProp.GBName = "Products";
            funProductProp.address = FTabs.H2.ToString();
            // Unlike the details group, this group requires validation and uses RowDefinitions 1.
            funProductProp.RequiredValidation = true;
            funProductProp.RowDefinitions = 1;

            configData.HeaderColsList.Add(new RGFSPPlanningDate(++fposition, funProductProp.address).colData);
            configData.HeaderColsList.Add(new RGFSPPlanningName(++fposition, funProductProp.address).colData);
            configData.HeaderColsList.Add(new RGFSPProductGroup(++fposition, funProductProp.address).colData);
            configData.HeaderColsList.Add(new RGFSPProductId(++fposition, funProductProp.address).colData);
            configData.HeaderColsList.Add(new RGFSPBrandId(++fposition, funProductProp.address).colData);
            configData.HeaderColsList.Add(new RGFSPCategoryId(++fposition, funProductProp.address).colData);

            // Both groups are registered, and columns reach them through their address strings.
            configData.HfdList.Add(funDetailsProperties);
            configData.HfdList.Add(funProductProp);

            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            var GetHFDData = configData.HfdList.Count();
            var GetBFDData = configData.BfdList.Count;

            // No pending or other screen-level entries are defined, so callers always get an empty
            // list.
            return ScreenLevelFunctionalityList;
        }
    }
}
