/*
 * Builds the screen layout and stock-ledger mapping for an FMCG voucher that sets DefaultVS to
 * "SA" and whose body lists system and physical case and piece quantities for each product and
 * batch. The constructor reads the host object, keeping its context-menu interface for the body's
 * row menu and its menu item data for barcode lookups. GetSystemDefinedColumns appends row
 * heights, two header groups and a Products body tab to the passed FTransFeaturesData and returns
 * that same instance. Functionality reads the result and needs GetSystemDefinedColumns to have
 * added the body tab first; otherwise it returns an empty list. Its stock ledger entry maps the
 * difference-add columns to stock input and the difference-less columns to stock output.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public class FMCGSADesign
    {
        #region Global Declaration
        /// <summary>
        /// Set by an as-cast of the constructor argument, so it is null when that object does not
        /// implement IFContextMenu; both body menu items are built with it.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Holds the host transaction's menu item data, or a fresh FusilMenuItemData when the host
        /// is not a FusilBaseTrans; only Functionality uses it, passing it to
        /// GetCYRARELTransBarcodeTypes.
        /// </summary>
        FusilMenuItemData _fmData;
        /// <summary>
        /// Its IntegrationTypeValidation result decides two optional column blocks: the exchange
        /// rate columns in the header and the extra columns at the end of the body.
        /// </summary>
        ZRAHelper _zraHelp;
        #endregion

        #region Constructor
        /// <summary>
        /// Both casts use as, so an argument of an unrelated type does not throw; it leaves the
        /// menu null and the item data empty.
        /// </summary>
        public FMCGSADesign(object obj)
        {
            var baseTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (baseTrans != null)
                _fmData = baseTrans.FMData;
            else
                _fmData = new FusilMenuItemData();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Appends to configData's lists instead of replacing them, so a second call on the same
        /// instance adds every row height, header column and tab again. The return value is the
        /// argument itself.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS
            configData.DefaultVS = "SA";
            // Design
            ///////////////////////////////////// Design /////////////////////////////////////
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 });     //RedLineArea
            // The three heights sum to 100, the same total as the shortage screen, which puts the
            // header row before the red-line row.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 40 });     //H0
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });     //Tabcontrol
            ///////////////////////////////////// Design /////////////////////////////////////


            ////////////////////////////////////// HEADER //////////////////////////////////////
            HFD headerTab = new HFD(0);
            // This group box holds every field from Date through ProductGroupId. All of them share
            // the H0 address.
            headerTab.GBName = "Header";
            headerTab.RowDefinitions = 1;
            headerTab.ColSpan = 2;
            headerTab.address = FTabs.H0.ToString();
            // One counter numbers every header column in both header groups. Each call
            // pre-increments it, so Date gets 1, Time 2 and Branch 3.
            int headerIndex = 0;

            #region Header Major

            configData.HeaderColsList.Add(new FIDate(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FITime(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++headerIndex, headerTab.address).colData);

            #region ExchangeRate

            // headerIndex goes to the helper by value and is not advanced afterwards, so Location
            // gets 4 whether or not this block runs.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerTab.address, headerIndex));
            }

            #endregion

            configData.HeaderColsList.Add(new FMCGLocation(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++headerIndex, headerTab.address).colData);

            configData.HeaderColsList.Add(new FMCGOtherInfo1(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++headerIndex, headerTab.address, true, "BBrowse").colData);
            configData.HeaderColsList.Add(new FIRemarks(++headerIndex, headerTab.address).colData);
            // After this line the counter stands at 15: Date through Branch take 1 to 3, Location
            // through Executive 4 to 7, OtherInfo1 to 5 take 8 to 12, BBrowse 13, Remarks 14 and
            // ProductGroupId 15.
            configData.HeaderColsList.Add(new FMCGProductGroupId(++headerIndex, headerTab.address).colData);

            #endregion

            configData.HfdList.Add(headerTab);
            ////////////////////////////////////// HEADER //////////////////////////////////////


            ////////////////////////////////////// HEADER 1 //////////////////////////////////////
            HFD header1Tab = new HFD(0);
            // The H1 group continues the same headerIndex counter as the H0 group. Hold
            // therefore gets the index after ProductGroupId, not 1.
            header1Tab.address = FTabs.H1.ToString();
            // With the counter at 15, Hold gets 16 and UnHold gets 17.
            configData.HeaderColsList.Add(new FIHold(++headerIndex, header1Tab.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(++headerIndex, header1Tab.address).colData);
            // DocumentAttachment is added only when the session's DocumentStatus is true. It then
            // takes 18 and DoNotAppendQty takes 19; otherwise DoNotAppendQty takes 18.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerIndex, header1Tab.address).colData);

            #region Header Minor
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++headerIndex, header1Tab.address).colData);

            #endregion

            configData.HfdList.Add(header1Tab);
            ////////////////////////////////////// HEADER 1 //////////////////////////////////////

            ////////////////////////////////////// BODY //////////////////////////////////////
            BFD bodyTab = new BFD(1);
            bodyTab.TabName = "Products";
            bodyTab.RequiredFooter = 1;
            bodyTab.address = FTabs.Body.ToString();
            // Copy-paste of rows is enabled only on this screen's body. The shortage body leaves
            // it and ColSpan unset.
            bodyTab.EnableCopyPasteRows = true;
            bodyTab.RowDefinitions = 2;
            bodyTab.ColSpan = 2;
            #region Menu Items

            CustomMenuItem deleteItem = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyTab.address };
            CustomMenuItem invalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bodyTab.address, Header = "Delete Invalid Rows" };

            // The array is sized for exactly two entries, so adding a menu item means enlarging
            // the array as well as filling a new slot.
            bodyTab._menuItemsList = new CustomMenuItem[2];
            bodyTab._menuItemsList[0] = deleteItem;
            bodyTab._menuItemsList[1] = invalidRow;


            #endregion

            int bodyIndex = 0;

            bodyTab.RequiredDefaultRow = 1;
            bodyTab.bodyColsList.Add(new FMCGFIProduct(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGBatchNo(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGBatchBalQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FIBaseUnit(++bodyIndex, bodyTab.address).colData);

            bodyTab.bodyColsList.Add(new FIProductHSN(++bodyIndex, bodyTab.address, false).colData);
            bodyTab.bodyColsList.Add(new FMCGProductCF(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCSysQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPSysQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCPhysicalQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPPhysicalQty(++bodyIndex, bodyTab.address).colData);
            // The column is kept so that its index still counts: QtyInBu takes 11 and CPTotalQty
            // starts at 12. Only IsHidden on its column data is changed before it is added.
            TransColumnPropertiesData fmcgQTYINBU = new FMCGQtyInBu(++bodyIndex, bodyTab.address).colData;
            fmcgQTYINBU.IsHidden = true;
            bodyTab.bodyColsList.Add(fmcgQTYINBU);
            bodyTab.bodyColsList.Add(new FMCGCPTotalQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCDiffQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPDiffQty(++bodyIndex, bodyTab.address).colData);
            // The four DiffAdd and DiffLess columns (15 to 18) are the quantities Functionality
            // maps into the stock ledger.
            bodyTab.bodyColsList.Add(new FMCGDiffAdd(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPDiffAdd(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCDiffLess(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPDiffLess(++bodyIndex, bodyTab.address).colData);
            // Case and piece rates appear on the grid, but Functionality maps no rate into the
            // stock ledger entry.
            bodyTab.bodyColsList.Add(new FMCGCRate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPRate(++bodyIndex, bodyTab.address, false).colData);
            bodyTab.bodyColsList.Add(new FMCGTransMFGDate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGTransExpDate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGMRP(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGMRPAmount(++bodyIndex, bodyTab.address).colData);
            // Narration is the last fixed column, at index 25.
            bodyTab.bodyColsList.Add(new FMCGFINarration(++bodyIndex, bodyTab.address).colData);

            #region ZRA Columns
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list as built so far, and the columns it returns
                // are appended after Narration.
                bodyTab.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyTab.address, bodyTab.bodyColsList));
            }
            #endregion
            ////////////////////////////////////// BODY //////////////////////////////////////
            configData.BfdList.Add(bodyTab);

            return configData;
        }

        /// <summary>
        /// Builds at most one screen-level entry, addressed to the Body tab. The check only
        /// requires BfdList to contain any tab; it does not test which tab it is.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData barcodeProduct = new ScreenLevelFunctionalityData(0);
                barcodeProduct.address = FTabs.Body.ToString();

                // TotalQty is the key and BatchId the barcode id. Case and piece DiffAdd columns
                // feed input quantity and DiffLess columns output quantity, all read from the Body
                // tab. Unlike the shortage mapping, no rate, bin or barcode list is set.
                FTransStockLedgerData transStockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData),
                    Key = FMCGCols.TotalQty.ToString(),
                    BarcodeId = FMCGCols.BatchId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),

                    InputQty = FMCGCols.CDiffAdd.ToString(),
                    InputQtyTabName = FTabs.Body.ToString(),
                    OutputQty = FMCGCols.CDiffLess.ToString(),
                    OutputQtyTabName = FTabs.Body.ToString(),
                    InputPieceQty = FMCGCols.PDiffAdd.ToString(),
                    InputPieceQtyTabName = FTabs.Body.ToString(),
                    OutputPieceQty = FMCGCols.PDiffLess.ToString(),
                    OutputPieceQtyTabName = FTabs.Body.ToString(),

                    TabId = StockLedgerTabIds.Body.ToString()
                };
                barcodeProduct._screenLevelStockLedgerList.Add(transStockLedger);

                screenLevelFunctionalityDatas.Add(barcodeProduct);

            }
            // Returns an empty list, not null, when configData has no body tab.
            return screenLevelFunctionalityDatas;
        }
        #endregion
    }
}
