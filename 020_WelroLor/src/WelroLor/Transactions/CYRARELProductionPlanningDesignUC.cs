/*
 * Builds the header layout and a pending-lookup rule for a production screen whose shape depends
 * on the menu item it was opened from. The constructor takes the menu item data from the object it
 * is given. GetSystemDefinedColumns then fills the supplied FTransFeaturesData with row heights,
 * header groups and their columns. Functionality reads back the first header group in that data to
 * attach a production pending rule. Functionality therefore belongs after GetSystemDefinedColumns,
 * because on an empty HfdList it returns an empty list.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public class CYRARELProductionPlanningDesignUC
    {
        #region variable declaration
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Initialised here so that the MenuItemId comparisons in both methods always have an
        /// object to read, even when the constructor never replaces it.
        /// </summary>
        LandevelMenuItemData _fmData = new LandevelMenuItemData();
        #endregion variable declaration

        #region Constructors

        /// <summary>
        /// The argument may be a LandevelBaseTrans, an IFContextMenu, both or neither. When it is
        /// not a LandevelBaseTrans, _fmData stays a fresh LandevelMenuItemData, so the menu item
        /// checks below fall through to their non-planning branches.
        /// </summary>
        public CYRARELProductionPlanningDesignUC(object obj)
        {
            LandevelBaseTrans transObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (transObj != null) _fmData = transObj.FMData;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Mutates configData and returns that same object, so the caller's instance holds every
        /// addition. The ProductionPlanningEntry menu item gets DefaultVS "SPC" and four Finished
        /// Goods columns. Every other menu item gets "SPP" and two.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            if (_fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.ProductionPlanningEntry))
                configData.DefaultVS = "SPC";
            else configData.DefaultVS = "SPP";
            // There are four layout rows: rows 0 to 2 are 20 high and row 3 is 40 high.
            configData.DesignList.Add(new TransConfigDesignData  {Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 3, RowHeight = 40 });
            // headerCount numbers only the attachment column, so that column is always position 1
            // at address H3, independent of the other groups' counters.
            int headerCount = 0;
            var documentAttachment = new HFD();
            documentAttachment.address = Enums.FTabs.H3.ToString();
            // The attachment column is added only while the session's DocumentStatus is true. The
            // HFD built for it carries nothing but its address.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerCount,
                 documentAttachment.address).colData);
            }
            var mDate = new HFD();
            mDate.GBName = "Header";
            mDate.RowDefinitions = 0;
            mDate.address = Enums.FTabs.H0.ToString();
            // Each group restarts its own counter at 0, and the prefix ++ yields positions 1
            // through 9 in the order of the lines below. Inserting or moving a line renumbers
            // every later column in H0.
            int mDateCount = 0;
            configData.HeaderColsList.Add(new FIDate(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++mDateCount, mDate.address).colData);
            // Added before the Finished Goods group, so when HfdList is empty on entry this H0
            // group becomes HfdList[0], the address Functionality uses.
            configData.HfdList.Add(mDate);
            var headerReference = new HFD();
            headerReference.GBName = "Finished Goods";
            headerReference.RowDefinitions = 1;
            headerReference.address = Enums.FTabs.H2.ToString();
            // This is the only group in this method given a ColSpan, set to 2.
            headerReference.ColSpan = 2;
            int headerReferenceCount = 0;
            configData.HeaderColsList.Add(new ProductionFinishedGoodId(++headerReferenceCount, headerReference.address).colData);
            configData.HeaderColsList.Add(new ProductionQty(++headerReferenceCount, headerReference.address).colData);
            // For planning entry the group grows to positions 3 and 4, adding the planning trans
            // id and the hidden pending id. Other menu items stop at position 2.
            if (_fmData.MenuItemId == Convert.ToInt32(Enums.MenuItemId.ProductionPlanningEntry))
            {
                configData.HeaderColsList.Add(new PHPlanningTransId(++headerReferenceCount, headerReference.address).colData);
                configData.HeaderColsList.Add(new ProductionPendingId(++headerReferenceCount, headerReference.address).colData);
            }
            configData.HfdList.Add(headerReference);
            return configData;
        }
        /// <summary>
        /// Returns an empty list for the ProductionPlanningEntry menu item, or when configData has
        /// no header groups. Otherwise it returns one entry holding a single production pending
        /// rule.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var s1 = new List<ScreenLevelFunctionalityData>();
            #region production pending

            if (_fmData.MenuItemId != Convert.ToInt32(Enums.MenuItemId.ProductionPlanningEntry) && configData.HfdList.Count() > 0)
            {
                var s2 = new ScreenLevelFunctionalityData(0);
                var t2 = new TransPendingsData(0);
                // Both the branch and the base of the pending rule point at LocationId.
                t2.PendingBranch = CYRARELColNames.LocationId.ToString();
                t2.PendingBase = CYRARELColNames.LocationId.ToString();

                // Key, Condition and ConditionValue together compare FGQty for equality with the
                // string "0".
                t2.Key = CYRARELColNames.FGQty.ToString();
                t2.Condition = Enums.FConditions.Equal.ToString();
                t2.ConditionValue = "0";

                t2.PendingItem = CYRARELProductionColNames.FinishedGoodId.ToString();
                t2.PendingValue = CYRARELColNames.FGQty.ToString();
                t2.PendingType = Convert.ToInt32(Enums.PendingType.Production);
                // Uses the first header group's address, which is H0 when GetSystemDefinedColumns
                // ran on an empty HfdList. The Count() guard above keeps this index from throwing
                // on an empty list.
                s2.address = configData.HfdList[0].address;
                s2._screenLevelPendingsList.Add(t2);
                s1.Add(s2);
            }


            #endregion production pending

            return s1;
        }
        #endregion Methods
    }
}
