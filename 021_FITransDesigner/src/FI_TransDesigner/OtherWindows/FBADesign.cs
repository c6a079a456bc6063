/*
 * Builds the screen configuration for a bills-adjustments transaction view, then supplies the
 * pending set-off setup that goes with it. GetBACols creates two layout rows with heights 15 and
 * 85. It adds a header section holding one auto-adjust column and a body grid that takes the
 * caller's columns and appends three adjustment columns. GetFunctionality ties set-off behaviour
 * to the same body address, FTabs.BillsAdjustments. The struct's only state is an optional
 * context-menu handler, which decides whether the grid gets a Delete item.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FI_TransDesigner.OtherWindows
{
    public struct FBADesign
    {
        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu, and then GetBACols builds
        /// the grid with no context menu.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _iContextMenu;

        /// <summary>
        /// Because the argument is converted with `as`, an argument of any other type gives a null
        /// handler instead of throwing.
        /// </summary>
        public FBADesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as FI_TransDesigner.Rules.IFContextMenu;
        }

        // Header and Body Tabs Details
        public FTransFeaturesData GetBACols(List<CalveRel.Constants.TransColumnPropertiesData> bodyColsList)
        {
            FTransFeaturesData data = new FTransFeaturesData(0);
            // The header is given RowDefinitions 0 and the body RowDefinitions 1, matching the Row
            // values of these two entries.
            data.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 15,
            });
            data.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 85,
            });
            HFD hfdValue = new HFD(0);
            hfdValue.GBName = "Bills Adjustments";
            hfdValue.address = FTabs.Header.ToString();
            hfdValue.RowDefinitions = 0;
            // The column index passed is the current count of HeaderColsList, so the auto-adjust
            // column is numbered after any columns already in that list.
            data.HeaderColsList.Add(new BAAutoAdjust(data.HeaderColsList.Count(), hfdValue.address).colData);

            data.HfdList.Add(hfdValue);

            BFD bfdValue = new BFD(1);
            bfdValue.TabName = "Bills Adjustments";
            bfdValue.address = FTabs.BillsAdjustments.ToString();
            bfdValue.RequiredFooter = 1;// Add Footer by default
            bfdValue.RowDefinitions = 1;            
            bfdValue.SetGCMinHeight(380);
            // These three values set the condition BillId Equals "0" on the body section.
            bfdValue.Key = FCols.BillId.ToString();
            bfdValue.Condition = FConditions.Equals.ToString();
            bfdValue.ConditionValue = "0";            
            bfdValue.SetDonotShowFilterRow(1);

            // The Delete item is only created when a handler was supplied. Its address is the body
            // tab's address, so it belongs to this grid.
            if (_iContextMenu != null)
            {                
                CustomMenuItem deleteItem = new CustomMenuItem(_iContextMenu, "Delete");
                deleteItem.address = bfdValue.address;
                bfdValue._menuItemsList = new CustomMenuItem[] { deleteItem };
            }

            // The caller's columns are copied first and in order, so the three appended columns
            // are numbered after them. For example, with 5 caller columns, BAAdjust gets 5,
            // BAAdjustments 6 and BAPRNo 7.
            for (int I = 0; I < bodyColsList.Count; I++)
            {
                bfdValue.bodyColsList.Add(bodyColsList[I]);
            }

            bfdValue.bodyColsList.Add(new BAAdjust(bfdValue.bodyColsList.Count(), bfdValue.address).colData);
            bfdValue.bodyColsList.Add(new BAAdjustments(bfdValue.bodyColsList.Count(), bfdValue.address).colData);
            bfdValue.bodyColsList.Add(new BAPRNo(bfdValue.bodyColsList.Count(), bfdValue.address).colData);

            data.BfdList.Add(bfdValue);
            return data;
        }

        /// <summary>
        /// Returns one entry that enables pending set-off on the Bills Adjustments grid: each row with an
        /// Adjusted amount sets that amount off against the row's BAPendingId.
        /// </summary>
        public List<ScreenLevelFunctionalityData> GetFunctionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> listData = new List<ScreenLevelFunctionalityData>();
            ScreenLevelFunctionalityData _screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
            _screenLevelFunctionalityData.address = FTabs.BillsAdjustments.ToString();
            TransPendingsSettoffData _transPendingsSettoffData = new TransPendingsSettoffData(0);
            // Both the key and the set-off value are the Adjusted column, and PendingId names the
            // column that identifies the pending entry.
            _transPendingsSettoffData.Key = FCols.Adjusted.ToString();
            _transPendingsSettoffData.PendingSetoffValue = FCols.Adjusted.ToString();
            _transPendingsSettoffData.PendingId = FCols.BAPendingId.ToString();
            _transPendingsSettoffData.TabId = PendingSetoffTabIds.Pendingsetoff.ToString();
            _screenLevelFunctionalityData._screenLevelPendingsSetoffList.Add(_transPendingsSettoffData);
            listData.Add(_screenLevelFunctionalityData);
            return listData;
        }
    }
}
