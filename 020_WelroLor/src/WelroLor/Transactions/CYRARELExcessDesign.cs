/*
 * Builds the screen layout and stock-ledger settings for one transaction screen.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with three header tabs and
 * one product grid tab (B1) with its context menu. Some columns are added only when login
 * features, document status or the integration check allow them. Functionality then reads the same
 * configData and, if it holds at least one body tab, returns one stock-ledger entry that points at
 * B1 columns. GetSystemDefinedColumns therefore has to run first. The constructor only takes menu
 * data and the context-menu host from the object it is given.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class CYRARELExcessDesign
    {
        /// <summary>
        /// Handed to each CustomMenuItem on the product grid; it is null when the constructor
        /// argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read by Functionality to choose barcode types; the constructor never leaves it null.
        /// </summary>
        private FusilMenuItemData _fmData;
        ZRAHelper _zraHelp;
        /// <summary>
        /// The one argument is cast two ways: as FusilBaseTrans for its FMData, and as
        /// IFContextMenu for the menu host. A null or non-matching argument still gives an empty
        /// FusilMenuItemData.
        /// </summary>
        public CYRARELExcessDesign(object obj)
        {
            FusilBaseTrans fbTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fbTrans != null) _fmData = fbTrans.FMData;
            else _fmData = new FusilMenuItemData();
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Nothing in configData is cleared, so every Add below appends to whatever lists the
            // caller passed in; calling this twice on one object duplicates tabs and columns.
            configData.DefaultVS = ValueSets.Ex.ToString();
            // Declares grid rows 0, 1 and 2 with heights 20, 15 and 65. tab2, tab3 and tab4 set
            // RowDefinitions to 0, 1 and 2, the same row numbers.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });
            #region HeaderTab
            var tab1 = new HFD(0);
            tab1.address = Enums.FTabs.Header.ToString();
            // Each tab keeps its own counter from 0, and every column pre-increments it, so
            // numbering starts at 1. With DocumentStatus true the attachment column is 1 and
            // CopyOSPToRate is 8. With it false DoNotAppendQty becomes 1 and CopyOSPToRate 7.
            int tabHeaderTabIndex = 0;
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++tabHeaderTabIndex, tab1.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++tabHeaderTabIndex, tab1.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++tabHeaderTabIndex, tab1.address).colData);
            #endregion
            #region Header Tab-CYRAREL Specific
            var tab2 = new HFD(0);
            tab2.GBName = "Header";
            tab2.RowDefinitions = 0;
            // Header columns are tied to their tab only through this address string, not through
            // the tab object.
            tab2.address = Enums.FTabs.H0.ToString();
            int tabIndex = 0;
            configData.HeaderColsList.Add(new FIDate(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FITime(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++tabIndex, tab2.address).colData);
            // Exchange-rate columns are added only when the integration check passes. tabIndex is
            // passed by value, so the added columns do not advance it, and Location still gets 4,
            // right after Branch at 3.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(tab2.address, tabIndex));
            configData.HeaderColsList.Add(new CYRARELLocation(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++tabIndex, tab2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++tabIndex, tab2.address).colData);
            #endregion
            #region Products tab
            //Products tab
            var tab3 = new HFD(0);
            tab3.GBName = "Products";
            tab3.address = Enums.FTabs.HeaderParticular.ToString();
            // Only this tab turns required validation off; tab1 and tab2 do not set it.
            tab3.RequiredValidation = false;
            tab3.RowDefinitions = 1;
            int tabProductIndex = 0;
            configData.HeaderColsList.Add(new RGFHStorageBin(++tabProductIndex, tab3.address).colData);
            configData.HeaderColsList.Add(new FProductBarcode(++tabProductIndex, tab3.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++tabProductIndex, tab3.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++tabProductIndex, tab3.address).colData);
            configData.HeaderColsList.Add(new FIWOPRate(++tabProductIndex, tab3.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++tabProductIndex, tab3.address).colData);
            #endregion

            // The header tabs are registered only after all their columns are built, in the order
            // tab1, tab2, tab3.
            configData.HfdList.Add(tab1);
            configData.HfdList.Add(tab2);
            configData.HfdList.Add(tab3);
            #region Products Footer tab2
            //Products Footer tab2
            var tab4 = new BFD(1);
            tab4.TabName = "Products";
            tab4.RequiredFooter = 1;
            // B1 is also used by every column reference in Functionality, so renaming it here
            // needs the same change there.
            tab4.address = Enums.FTabs.B1.ToString();
            // The three menu items share the grid's address so they appear on the product grid.
            // Their command names are Modify, Delete and DeleteInvalidRows.
            var BodyMenu = new CustomMenuItem(_icontextMenu, "Modify");
            BodyMenu.address = tab4.address;
            var BodyMenuRemove = new CustomMenuItem(_icontextMenu, "Delete");
            BodyMenuRemove.address = tab4.address;
            var BodyMenuRemoveInvalid = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            BodyMenuRemoveInvalid.address = tab4.address;
            // Only the third item gets an explicit Header; the other two set none.
            BodyMenuRemoveInvalid.Header = "Delete Invalid Rows";
            tab4._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { BodyMenu, BodyMenuRemove, BodyMenuRemoveInvalid };
            // Body numbering works like the header tabs. The first seventeen columns take 1 to 17.
            // With EnableExpiryDate on, expiry takes 18 and UnitId 19; with it off, UnitId is 18.
            // Every later index shifts the same way, and the WSP and OSP switches shift those
            // after them.
            int tabDataIndex = 0;
            tab4.RowDefinitions = 2;
            tab4.bodyColsList.Add(new FENLATROProduct(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new VELTERELArticleFormulaColumn(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FIBaseUnit(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FIProductHSN(++tabDataIndex, tab4.address, false).colData);
            tab4.bodyColsList.Add(new FIBrand(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FICategory(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FISubCategory(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIType(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIColour(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FISize(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FISubType(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIFit(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIFashion(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIPattern(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIStyleNo(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIDesignNo(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new FIPartNo(++tabDataIndex, tab4.address, true, true).colData);
            if (LoginUserFeatures.EnableExpiryDate)
                tab4.bodyColsList.Add(new CYRARELExpiryDate(++tabDataIndex, tab4.address, true).colData);

            tab4.bodyColsList.Add(new CYRARELUnitId(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new RGFCF(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FENLATROQty(++tabDataIndex, tab4.address).colData);
            // QtyInBU is the column Functionality uses as both the ledger Key and the input
            // quantity.
            tab4.bodyColsList.Add(new CYRARELQtyInBU(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FENLATRORateInBU(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FENLATRORate(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new CYRARELGross(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new CYRARELWinPRate(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new RGFPCost(++tabDataIndex, tab4.address, true, true).colData);
            tab4.bodyColsList.Add(new RGFRSP(++tabDataIndex, tab4.address, true, true).colData);
            if (LoginUserFeatures.EnableWSP)
                tab4.bodyColsList.Add(new RGFWSP(++tabDataIndex, tab4.address, true).colData);
            if (LoginUserFeatures.EnableOSP)
                tab4.bodyColsList.Add(new RGFOSP(++tabDataIndex, tab4.address, true).colData);
            tab4.bodyColsList.Add(new FENLATRODiscRate(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FENLATRODisc(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new RGFFIMRP(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new FENLATROBarcodes(++tabDataIndex, tab4.address).colData);
            tab4.bodyColsList.Add(new RGFBStorageBin(++tabDataIndex, tab4.address, Enums.FDataTypes.Storage.ToString(), true).colData);
            tab4.bodyColsList.Add(new FENLATRONarration(++tabDataIndex, tab4.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
                tab4.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(tab4.address, tab4.bodyColsList));

            // The product tab is the only BFD added, so each call grows BfdList by one.
            configData.BfdList.Add(tab4);
            #endregion  
            return configData;
        }
        /// <summary>
        /// Builds the screen-level stock-ledger settings from a configData that
        /// GetSystemDefinedColumns has already filled.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> slFuncs = new List<ScreenLevelFunctionalityData>();
            // Only the count is checked, not whether a B1 tab exists. When BfdList is empty the
            // method returns an empty list, not null.
            if (configData.BfdList.Count > 0)
            {
                var data = new ScreenLevelFunctionalityData(0);
                // The ledger entry is tied to B1, which is the address given to the
                // product grid tab in GetSystemDefinedColumns. These two must match.
                data.address = CalroVio.Enums.FTabs.B1.ToString();
                var transSL1 = new FTransStockLedgerData(0);
                {
                    TransConfigHelper transHelper = new TransConfigHelper();
                    // Barcode types come from the menu data taken in the constructor, or from a
                    // fresh FusilMenuItemData when the constructor argument was not a
                    // FusilBaseTrans.
                    transSL1.TransBarcodeType = transHelper.GetCYRARELTransBarcodeTypes(_fmData);
                    // Bin, barcode, quantity and rate all read from tab B1, matching the column
                    // names added to the product grid.
                    transSL1.BinId = CYRARELColNames.BBinId.ToString();
                    transSL1.BinIdTabName = CalroVio.Enums.FTabs.B1.ToString();
                    // Key and InputQty both point at the base-unit quantity, so ledger rows are
                    // keyed and counted in base units.
                    transSL1.Key = CYRARELColNames.QtyInBU.ToString();
                    transSL1.BarcodeId = CalroVio.Enums.FCols.ProductId.ToString();
                    transSL1.BarcodeIdTabName = CalroVio.Enums.FTabs.B1.ToString();
                    transSL1.InputQty = CYRARELColNames.QtyInBU.ToString();
                    transSL1.InputQtyTabName = CalroVio.Enums.FTabs.B1.ToString();
                    transSL1.TabId = CalroVio.Enums.StockLedgerTabIds.T.ToString();
                    // The ledger rate comes from Rate, the per-unit rate column. It does not come
                    // from the base-unit rate.
                    transSL1.Rate = CalroVio.Enums.FCols.Rate.ToString();
                    transSL1.RateTabName = CalroVio.Enums.FTabs.B1.ToString();
                    data._screenLevelStockLedgerList.Add(transSL1);
                    // The result holds exactly one functionality entry, and that entry carries
                    // exactly one stock-ledger item.
                    slFuncs.Add(data);
                }
            }
            return slFuncs;
        }
    }
}
