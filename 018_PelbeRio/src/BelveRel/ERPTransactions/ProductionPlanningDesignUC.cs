/*
 * Builds the production planning screen layout and, on the entry screen only, one pending rule
 * keyed on FGQty. The menu item id taken from the constructor's argument decides the case. For
 * ProductionPlanningReport, DefaultVS is "SPC" and the Finished Goods group gains two columns. For
 * any other id, DefaultVS is "SPP" and Functionality adds the rule. Functionality takes the rule's
 * address from configData.HfdList[0], so it expects GetSystemDefinedColumns to have filled that
 * list first.
 */
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ProductionPlanningDesignUC
    {
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;

        /// <summary>
        /// Same fallback as the other design classes: without a LandevelBaseTrans, _fmData is an
        /// empty item, so MenuItemId comparisons below fall to the entry-screen branch unless the
        /// default matches the report id.
        /// </summary>
        public ProductionPlanningDesignUC(object obj)
        {
            LandevelBaseTrans fiBase = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fiBase != null)
            {
                _fmData = fiBase.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // One comparison against the report's menu id drives both this choice and the two
            // extra Finished Goods columns below.
            configData.DefaultVS = _fmData.MenuItemId == System.Convert.ToInt32(MenuItemId.ProductionPlanningReport) ? "SPC" : "SPP";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 40 });
            // i numbers only the optional attachment column. When LoginUserSession.DocumentStatus
            // is true, that column gets position 1 on H0; when it is false, nothing is added and i
            // stays 0.
            int i = 0;
            HFD hfdDoc = new HFD(0);
            hfdDoc.address = FTabs.H0.ToString();
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, hfdDoc.address).colData);
            }

            #region Header

            HFD hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = FTabs.Header.ToString();
            // Header positions run 1 to 9 on their own counter, so they do not depend on whether
            // the attachment column was added.
            int j = 0;
            configData.HeaderColsList.Add(new FIDate(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++j, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++j, hfdHeader.address).colData);
            configData.HfdList.Add(hfdHeader);
            #endregion

            #region Production Issues
            HFD hfdCMTProduction = new HFD(0);
            hfdCMTProduction.GBName = "Finished Goods";
            hfdCMTProduction.RowDefinitions = 1;
            hfdCMTProduction.address = FTabs.H1.ToString();
            // This is the only group on this screen given a ColSpan.
            hfdCMTProduction.ColSpan = 2;
            int h = 0;
            configData.HeaderColsList.Add(new ProductionFinishedGoodId(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ProductionQty(++h, hfdCMTProduction.address).colData);
            // On the report, PHPlanningTransId and ProductionPendingId follow at positions 3 and
            // 4. On the entry screen the group keeps only positions 1 and 2.
            if (_fmData.MenuItemId == System.Convert.ToInt32(MenuItemId.ProductionPlanningReport))
            {
                configData.HeaderColsList.Add(new PHPlanningTransId(++h, hfdCMTProduction.address).colData);
                configData.HeaderColsList.Add(new ProductionPendingId(++h, hfdCMTProduction.address).colData);
            }
            configData.HfdList.Add(hfdCMTProduction);
            #endregion

            return configData;
        }

        /// <summary>
        /// Returns an empty list on the report screen or when HfdList is empty. Otherwise it
        /// returns one entry holding one pending rule.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> scrLvlSLList = new List<ScreenLevelFunctionalityData>();
            if (_fmData.MenuItemId != System.Convert.ToInt32(MenuItemId.ProductionPlanningReport))
            {
                if (configData.HfdList.Count() > 0)
                {

                    ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
                    TransPendingsData transStockLedger = new TransPendingsData(0);
                    transStockLedger.PendingBranch = FCols.BranchId.ToString();
                    // Branch and base both name BranchId here, unlike the indent screen's
                    // BasetBranchId base.
                    transStockLedger.PendingBase = FCols.BranchId.ToString();
                    // Key, Condition and ConditionValue together form the test FGQty IsEqual "0".
                    // FGQty is also used as the PendingValue.
                    transStockLedger.Key = ERPTransCols.FGQty.ToString();
                    transStockLedger.Condition = FConditions.IsEqual.ToString();
                    transStockLedger.ConditionValue = "0";
                    transStockLedger.PendingItem = ProductionColNames.FinishedGoodId.ToString();
                    transStockLedger.PendingValue = ERPTransCols.FGQty.ToString();
                    transStockLedger.PendingType = System.Convert.ToInt32(PendingType.ProduionPlanningZeroQty);
                    // If configData's lists were empty before GetSystemDefinedColumns ran,
                    // HfdList[0] is the Header group, because the attachment check adds a column
                    // but no group. The rule then sits on the Header address.
                    screenLevelFunc.address = configData.HfdList[0].address;
                    screenLevelFunc._screenLevelPendingsList.Add(transStockLedger);
                    scrLvlSLList.Add(screenLevelFunc);
                }
            }
            return scrLvlSLList;
        }

    }
}
