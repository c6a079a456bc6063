/*
 * Builds the layout description for a branch-rates grid: a single body section at the B1 address
 * with a footer, a default row, a 400 minimum height, and three columns (branch, BRSP1, BRSP2). A
 * Delete context-menu item is added only when a context-menu handler was passed in.
 * GetFunctionality adds no screen-level functionality and returns an empty list.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public struct RGFFBBranchRatesDesign
    {
        IFContextMenu _iContextMenu;
        public RGFFBBranchRatesDesign(object iContextMenu)
        {
            // The as cast yields null for an object that is not an IFContextMenu, and then
            // GetBranchWiseRateCols adds no Delete menu item.
            _iContextMenu = (iContextMenu as IFContextMenu);
        }
        public FTransFeaturesData GetBranchWiseRateCols()
        {
            FTransFeaturesData chargesViewData = new FTransFeaturesData(0);
            chargesViewData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });
            chargesViewData.DefaultVS = "BR";

            BFD bfd = new BFD(1);
            bfd.TabName = "Branch Rates";
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredFooter = 1;
            bfd.RequiredDefaultRow = 1;
            bfd.SetGCMinHeight(400);
            bfd.RowDefinitions = 0;
            if (_iContextMenu != null)
            {
                CustomMenuItem cmiDel = new CustomMenuItem(_iContextMenu, "Delete");
                cmiDel.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[] { cmiDel };
            }
            // Each column takes the current column count as its index, so the three columns land
            // at positions 0, 1 and 2 in the order added.
            bfd.bodyColsList.Add(new FBRBranch(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FBRBRSP1(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FBRBRSP2(bfd.bodyColsList.Count(), bfd.address).colData);
            chargesViewData.BfdList.Add(bfd);
            return chargesViewData;
        }
        public List<ScreenLevelFunctionalityData> GetFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
