/*
 * Builds a standalone configuration for a read-only jobcard-details panel and pairs it with an
 * empty functionality list. GetJobcardDetailsCols creates its own FTransFeaturesData and puts nine
 * AutoSr_JB columns into one HeaderTab group, at positions 1 to 9. It then sets each header
 * column's label width to 150. GetSalesLedgerFunctionality ignores its argument and returns a new
 * empty list on every call.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.Transactions
{
    public struct Auto_JobcardDetialsDesignWinUC
    {
        private IFContextMenu _iContextMenu;
        public Auto_JobcardDetialsDesignWinUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        /// <summary>
        /// Adds no design rows and no body grid, only one header group with HeaderLabelWidth 100
        /// and RowDefinitions 0.
        /// </summary>
        public FTransFeaturesData GetJobcardDetailsCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            configData.HeaderLabelWidth = 100;
            HFD hfd = new HFD(0);
            hfd.GBName = "Jobcard Details";
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.HeaderTab.ToString();
            //----------
            int position = 0;
            // The order sets the positions: service schedule 1, fuel status 2, current kms 3, next
            // service kms 4, next service date 5, service type 6, coupon 7, delivery date 8,
            // delivery time 9.
            configData.HeaderColsList.Add(new AutoSr_JBServSche(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBFuelStatusId(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBCurrentKms(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBNextServKms(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBNextServDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBServiceTypeId(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBCouponNo(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBDelDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JBDelTime(++position, hfd.address).colData);
            // ToList forces the lazy Select to run, and the lambda sets LabelWidth to 150 on each
            // header column. The list that ToList returns is not kept.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 150; return x; }).ToList();
            configData.HfdList.Add(hfd);
            return configData;
        }
        /// <summary>
        /// Returns a fresh empty list whatever configData holds, so this panel adds no ledger
        /// postings or pending rules.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
