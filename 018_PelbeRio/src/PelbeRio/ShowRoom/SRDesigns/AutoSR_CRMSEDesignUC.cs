/*
 * Builds the header-only entry layout for the VSE screen and the screen-level functionality that
 * goes with it. GetSystemDefinedColumns fills the configData it is given and returns that same
 * object. Functionality then checks that object's HfdList, so it returns an entry only once a
 * header group has been added.
 */
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_CRMSEDesignUC
    {
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The `as` cast leaves _icontextMenu null, without throwing, when obj does not implement
        /// IFContextMenu.
        /// </summary>
        public AutoSR_CRMSEDesignUC(object obj,LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // Appends to DesignList and HeaderColsList rather than replacing them, so calling this
            // twice on one configData doubles the rows and the columns.
            configData.DefaultVS = "VSE";
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 50 });
            #region Header & Group1
            HFD hfd = new HFD(0); hfd.GBName = "Header";
            // Columns are numbered with ++i, so the first gets 1 and the seventeen header columns
            // run from 1 to 17 in the order they are added; inserting one shifts every number
            // after it.
            hfd.RowDefinitions = 0; hfd.ColumnDefinitions = 0; hfd.address = FTabs.Header1.ToString(); int i = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, hfd.address,true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMVModelId(++i, hfd.address,true).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMVColorId(++i, hfd.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMCustomer(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMMobileNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMEmail(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMAddress1(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMAddress2(++i, hfd.address).colData);
            TransColumnPropertiesData address3 = new AutoSR_CRMAddress3(++i, hfd.address).colData;
            configData.HeaderColsList.Add(address3);
            // The executive column has IsPopupColumn switched off before it is added to the list.
            TransColumnPropertiesData execulstive = new FIExecutive(++i, hfd.address).colData;
            execulstive.IsPopupColumn = false;
            configData.HeaderColsList.Add(execulstive);
            configData.HeaderColsList.Add(new AutoSR_CRMEnquiry(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_CRMNextFollowUpDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hfd.address).colData);
            // The group itself is added only after its columns, each of which already points at
            // Header1 through hfd.address.
            configData.HfdList.Add(hfd);
            #endregion
            return configData;
        }
        /// <summary>
        /// Returns one ScreenLevelFunctionalityData with no further settings when at least one
        /// header group exists. Otherwise it returns an empty list, for example when
        /// GetSystemDefinedColumns has not run on this configData and no group was added elsewhere.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData slf = new ScreenLevelFunctionalityData((object)0);
                screenLevelFunctionality.Add(slf);
            }
            return screenLevelFunctionality;
        }
    }
}
