/*
 * Sets up the additional issues and damage receipts screen: its design rows, its header columns
 * and its stock rules. GetSystemDefinedColumns fills the configuration it is given with four
 * design rows and three header groups (H, H0 and H2), numbering each group's columns with its own
 * counter. Functionality adds two stock ledger rules on the H address, and the damaged-product
 * flag picks which one applies. The constructor takes the screen's menu data and context-menu
 * interface from the object it receives.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    public class CYRARELAddlIssuesAndDamageReceiptsDesignUC
    {
        private IFContextMenu _icontextMenu;
        private FusilMenuItemData _fmData;

        /// <summary>
        /// obj is the hosting screen. If it is not a FusilBaseTrans, an empty FusilMenuItemData is
        /// used, so _fmData is never null. _icontextMenu stays null when obj does not implement
        /// IFContextMenu.
        /// </summary>
        public CYRARELAddlIssuesAndDamageReceiptsDesignUC(object obj)
        {
            var cntrl = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (cntrl != null) _fmData = cntrl.FMData;
            else _fmData = new FusilMenuItemData();
        }

        /// <summary>
        /// Adds to configData and returns that same object, so a second call would append the rows,
        /// groups and columns again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "AIDR";

            // Four design rows: rows 0 to 2 hold H, H0 and H2 through their RowDefinitions.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });
            #region Header
            // Each group starts from HFD(0), and GBName is the caption shown on its group box.
            HFD headerData = new HFD(0);
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            headerData.address = FTabs.H.ToString();
            // The counter is pre-incremented, so the header columns are numbered 1 to 9 in the
            // order they are added: FIDate gets 1 and FIRemarks gets 9.
            int position = 0;
            configData.HeaderColsList.Add(new FIDate(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++position, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++position, headerData.address).colData);
            configData.HfdList.Add(headerData);
            #endregion
            #region P1
            HFD p1Data = new HFD(0);
            p1Data.GBName = "Planning Details";
            p1Data.RowDefinitions = 1;
            p1Data.address = FTabs.H0.ToString();
            // Each group has its own counter, so the H0 columns are numbered again from 1
            // (PPlanningVNo) to 5. Positions repeat across groups and are told apart by their
            // address.
            int position1 = 0;
            configData.HeaderColsList.Add(new PPlanningVNo(++position1, p1Data.address).colData);
            configData.HeaderColsList.Add(new PHPlanningTransId(++position1, p1Data.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++position1, p1Data.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalGoodId(++position1, p1Data.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalStage(++position1, p1Data.address).colData);
            configData.HfdList.Add(p1Data);
            #endregion
            #region P2
            HFD p2Data = new HFD(0);
            p2Data.GBName = "Additional Issues and Damage Receipts";
            p2Data.RowDefinitions = 2;
            p2Data.address = FTabs.H2.ToString();
            int position2 = 0;
            // The section, BOM and rack columns are read-only; the remaining H2 columns keep their
            // defaults.
            var col = new ProductionHSectionId(++position2, p2Data.address).colData;
            col.IsReadOnly = true;
            configData.HeaderColsList.Add(col);
            var col1 = new ProductionBOMId(++position2, p2Data.address).colData;
            col1.IsReadOnly = true;
            configData.HeaderColsList.Add(col1);
            configData.HeaderColsList.Add(new BOMFinishedGood(++position2, p2Data.address).colData);
            var col3 = new IsDamagedProduct(++position2, p2Data.address).colData;
            configData.HeaderColsList.Add(col3);
            configData.HeaderColsList.Add(new HProductId(++position2, p2Data.address).colData);
            configData.HeaderColsList.Add(new P_HQty(++position2, p2Data.address).colData);
            configData.HeaderColsList.Add(new CYRARELAddlIssuesAdd(++position2, p2Data.address, true).colData);
            var col8 = new ProductionRack(++position2, p2Data.address).colData;
            col8.IsReadOnly = true;
            configData.HeaderColsList.Add(col8);
            configData.HeaderColsList.Add(new PHBarcodes(++position2, p2Data.address).colData);
            configData.HeaderColsList.Add(new ProIsNonInventory(++position2, p2Data.address).colData);
            // ProIsSerailNo is the last H2 column, at position 11, so the three addresses hold 9 +
            // 5 + 11 = 25 header columns in all.
            configData.HeaderColsList.Add(new ProIsSerailNo(++position2, p2Data.address).colData);
            configData.HfdList.Add(p2Data);
            #endregion
            return configData;
        }

        /// <summary>
        /// Builds a new list with one screen-level entry on the H address. That entry holds two
        /// stock ledger rules that differ only in their condition value and in whether HQty is set
        /// as the input or the output quantity.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> lst = new List<ScreenLevelFunctionalityData>();
            ScreenLevelFunctionalityData stockLed = new ScreenLevelFunctionalityData(0);
            stockLed.address = FTabs.H.ToString();
            FTransStockLedgerData stock1 = new FTransStockLedgerData(0);
            // stock1 applies when the IsDamageProduct value equals "True". The HQty of the
            // HProductId item is then the input quantity, in bin BinId, with barcodes from
            // HBarcodesList, on the HD tab.
            stock1.ConditionName = CYRARELProductionColNames.IsDamageProduct.ToString();
            stock1.Condition = FConditions.Equal.ToString();
            stock1.ConditionValue = "True";
            stock1.Key = CYRARELProductionColNames.HQty.ToString();
            stock1.BarcodeId = CYRARELProductionColNames.HProductId.ToString();
            stock1.InputQty = CYRARELProductionColNames.HQty.ToString();
            stock1.BinId = FCols.BinId.ToString();
            stock1.BarcodeList = CYRARELColNames.HBarcodesList.ToString();
            stock1.TabId = StockLedgerTabIds.HD.ToString();
            stockLed._screenLevelStockLedgerList.Add(stock1);
            FTransStockLedgerData stock2 = new FTransStockLedgerData(0);
            // stock2 is the same rule for "False", except that HQty is written as the output
            // quantity. The damaged flag alone decides between input and output.
            stock2.ConditionName = CYRARELProductionColNames.IsDamageProduct.ToString();
            stock2.Condition = FConditions.Equal.ToString();
            stock2.ConditionValue = "False";
            stock2.Key = CYRARELProductionColNames.HQty.ToString();
            stock2.BarcodeId = CYRARELProductionColNames.HProductId.ToString();
            stock2.OutputQty = CYRARELProductionColNames.HQty.ToString();
            stock2.BinId = FCols.BinId.ToString();
            stock2.BarcodeList = CYRARELColNames.HBarcodesList.ToString();
            stock2.TabId = StockLedgerTabIds.HD.ToString();
            stockLed._screenLevelStockLedgerList.Add(stock2);
            // Only this one functionality entry is returned; both stock rules sit inside it rather
            // than as separate list items.
            lst.Add(stockLed);
            return lst;
        }
    }
}
