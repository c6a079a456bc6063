/*
 * Builds the SP screen layout by filling a caller-supplied FTransFeaturesData.
 * GetSystemDefinedColumns sets the default voucher type and adds the fields of two header
 * sections, H0 and H1, to the shared HeaderColsList. It adds no grid, so BfdList is left as given.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public class ERPSPDesignUC
    {
        #region Class level Declarations

        private IFContextMenu _icontextMenu;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        #endregion
        #region Constructor
        /// <summary>
        /// Follows the same pattern as the other design classes: a LandevelBaseTrans supplies menu
        /// data, anything else gets an empty LandevelMenuItemData, and a null argument gets the
        /// empty data and no context menu.
        /// </summary>
        public ERPSPDesignUC(object obj)
        {
            LandevelBaseTrans landevelObj = obj as LandevelBaseTrans;
            if (obj is IFContextMenu)
                this._icontextMenu = obj as IFContextMenu;
            if (landevelObj != null)
            {
                this._fmData = landevelObj.FMData;
            }
            else
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
        }
        #endregion
        #region GetSystemDefinedColumns
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS the caller set; as with the lists below, nothing is cleared
            // first.
            configData.DefaultVS = CalroVio.Enums.FVS.SP.ToString();

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 70 });

            // ColumnDefinitions is not set for this section, so it keeps the HFD default.
            HFD hfdFooter = new HFD(0);
            hfdFooter.GBName = "Header";
            hfdFooter.RowDefinitions = 0;

            int footerHFDCount = 0;

            hfdFooter.address = CalroVio.Enums.FTabs.H0.ToString();

            // H0 fields run 1 to 8, from FIDate to FIRemarks, with ERPGetWtAvgRates at 6 and
            // SPPriceList at 7.
            configData.HeaderColsList.Add(new FIDate(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FITime(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new ERPGetWtAvgRates(++footerHFDCount, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new SPPriceList(++footerHFDCount, hfdFooter.address).colData);            
            configData.HeaderColsList.Add(new FIRemarks(++footerHFDCount, hfdFooter.address).colData);

            // These planning fields are validated, and they sit under the H1 address even
            // though there is no grid body.
            HFD hfdBodyFooter = new HFD(0);
            hfdBodyFooter.GBName = "Products";
            hfdBodyFooter.address = CalroVio.Enums.FTabs.H1.ToString();
            hfdBodyFooter.RequiredValidation = true;
            hfdBodyFooter.RowDefinitions = 1;
            int bodyHFDCount = 0;

            // The five planning fields are numbered 1 to 5 under H1, their own count starting
            // again at 1.
            configData.HeaderColsList.Add(new ERPSPPlanningDate(++bodyHFDCount, hfdBodyFooter.address).colData);
            configData.HeaderColsList.Add(new ERPSPPlanningName(++bodyHFDCount, hfdBodyFooter.address).colData);
            configData.HeaderColsList.Add(new ERPSPProductId(++bodyHFDCount, hfdBodyFooter.address).colData);
            configData.HeaderColsList.Add(new ERPSPBrandId(++bodyHFDCount, hfdBodyFooter.address).colData);
            configData.HeaderColsList.Add(new ERPSPCategoryId(++bodyHFDCount, hfdBodyFooter.address).colData);
        
            // Only these two sections are added, H0 first.
            configData.HfdList.Add(hfdFooter);
            configData.HfdList.Add(hfdBodyFooter);
            return configData;
        }

        #endregion
        #region Functionality
        /// <summary>
        /// Returns a new, empty list and changes nothing in configData.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevel = new List<ScreenLevelFunctionalityData>();
            configData.HfdList.Count();
            configData.BfdList.Count();
            return screenLevel;
        }
        #endregion
    }
}
