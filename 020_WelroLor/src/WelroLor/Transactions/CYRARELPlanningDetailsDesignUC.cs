/*
 * Builds a planning-details layout of two grids and no header groups: Issues at address B1 and
 * Receipts at B2. Each grid holds the same two columns, a transaction id and an issued quantity,
 * over two layout rows of height 20 and 80. The class keeps no state, so GetSystemDefinedColumns
 * adds to whatever FTransFeaturesData it is given and returns that same object. Functionality
 * contributes no screen-level functionality.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public class CYRARELPlanningDetailsDesignUC
    {

        #region Constructor
        public CYRARELPlanningDetailsDesignUC()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends rather than replaces, so calling it twice on the same configData leaves four
        /// design rows and four grids in the lists.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 80 });

            #region Body Details
            TransData.BFD bodyHfBase = new TransData.BFD(1);
            bodyHfBase.TabName = "Issues";
            bodyHfBase.RequiredFooter = 1;
            bodyHfBase.address = FTabs.B1.ToString();
            bodyHfBase.RowDefinitions = 1;
            bodyHfBase.RequiredFooter = 1;
            bodyHfBase.CheckBody = false;
            // Column positions come from a pre-increment, so the first column gets position 1 and
            // the second gets 2. The Receipts grid keeps its own counter, which also starts at 1.
            int bcolumn = 0;
            bodyHfBase.bodyColsList.Add(new RecIssuesTransId(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new RecIssuedQty(++bcolumn, bodyHfBase.address).colData);
            configData.BfdList.Add(bodyHfBase);

            // The Receipts grid uses the same two column types as Issues. They are kept apart only
            // by the B2 address.
            TransData.BFD bodyHFDReceipts = new TransData.BFD(1);
            bodyHFDReceipts.TabName = "Receipts";
            bodyHFDReceipts.RequiredFooter = 1;
            bodyHFDReceipts.address = FTabs.B2.ToString();
            bodyHFDReceipts.RowDefinitions = 1;
            bodyHFDReceipts.RequiredFooter = 1;
            bodyHFDReceipts.CheckBody = false;
            int ircolumn = 0;
            bodyHFDReceipts.bodyColsList.Add(new RecIssuesTransId(++ircolumn, bodyHFDReceipts.address).colData);
            bodyHFDReceipts.bodyColsList.Add(new RecIssuedQty(++ircolumn, bodyHFDReceipts.address).colData);
            configData.BfdList.Add(bodyHFDReceipts);
            #endregion



            return configData;
        }

        /// <summary>
        /// Always returns a new, empty list, whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            configData.HfdList.Count();
            return screenLevelFunctionalityList;
        }

        #endregion
    }
}
