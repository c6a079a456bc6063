/*
 * Lays out a screen whose rows move stock. GetSystemDefinedColumns adds row and column sizes to
 * the caller's FTransFeaturesData, along with four header groups (ops, header, summary, products)
 * and a body tab of quantity, rate, discount, tax and price columns. The whole build sits inside a
 * catch-all, so a failure returns configData holding only what was added before it. Functionality
 * then reads the same configData and, when a body tab exists, maps each row's QtyInBU to two stock
 * ledger entries, both priced at RateInBU. One entry takes stock out of the row's bin, and the
 * other puts it into a bin read from the header. The constructor supplies the context menu target
 * and the barcode-type data these steps use.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FenlaTra;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The class keeps no layout itself. Every call to GetSystemDefinedColumns appends to the lists
    /// in configData, so repeated calls on one configData duplicate every entry.
    /// </summary>
    public class RGFSTDesign
    {
        /// <summary>
        /// Null when the constructor's argument does not implement IFContextMenu. It is passed as
        /// it is to the three body menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only in Functionality, where both ledger entries take their barcode types from it.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Its IntegrationTypeValidation is checked twice: once before the header exchange-rate
        /// columns and once before the body columns it adds.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// Accepts any object. When it is a LandevelBaseTrans, its FMData is kept for barcode type
        /// lookups. Otherwise an empty LandevelMenuItemData is used, so _fmData is never null after
        /// construction.
        /// </summary>
        public RGFSTDesign(object obj)
        {
            // For a null or unrelated obj, the `as` operator gives null instead of throwing, so
            // neither cast fails.
            var baseObj = obj as LandevelBaseTrans;
            this._icontextMenu = obj as IFContextMenu;

            if (baseObj != null)
                this._fmData = baseObj.FMData;
            else
                this._fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Returns the same configData it was given, after adding to its lists. DesignList,
        /// HeaderColsList, HfdList and BfdList must already exist.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The empty catch below swallows any exception from this block. Whatever columns and
            // groups were added before the failure stay in configData. If the failure comes before
            // the body tab is added, BfdList stays empty, and Functionality then returns an empty
            // list.
            try
            {
                configData.DefaultVS = VocSegments.ST.ToString();
                // Rows 0 to 2 get heights 30, 15 and 50. The RowDefinitions and ColumnDefinitions
                // values set on the groups below use these same indices.
                configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
                configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
                configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

                // ColSpan = 2 on the products group and the body tab matches these two column
                // entries, with widths 70 and 30.
                configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
                configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

                // The header group shares RowDefinitions 0 with the summary group, but has
                // ColumnDefinitions 0 where the summary has 1.
                var hfdHeader = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.Header.ToString() };

                // One counter numbers all four header groups in the order their columns are
                // created, starting at 1. Date is 1, Branch 2 and Location 3, up to Remarks at 18.
                // The summary columns take 19 to 22, the products columns 23 to 28, and the ops
                // columns start at 29.
                var hDisplayIndex = 0;
                /** hfdHeader section **/
                configData.HeaderColsList.Add(new FIDate(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIBranch(++hDisplayIndex, hfdHeader.address).colData);
                // The helper receives 2, the index after Branch, by value, and the counter is not
                // moved. So Location takes 3, whatever the helper returns.
                if (this._zraHelp.IntegrationTypeValidation())
                    configData.HeaderColsList.AddRange(this._zraHelp.AddExchangeRateMultiCurColumns(hfdHeader.address, hDisplayIndex));
                configData.HeaderColsList.Add(new CYRARELLocation(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELStorageBin(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new RGFSTToBranch(++hDisplayIndex, hfdHeader.address, "To Branch").colData);
                configData.HeaderColsList.Add(new CYRARELToLocation(++hDisplayIndex, hfdHeader.address, "To Location").colData);
                configData.HeaderColsList.Add(new CYRARELToStorageBin(++hDisplayIndex, hfdHeader.address, "To StorageBin").colData);
                // The contra account column is captioned Sales A/C and receives the SalesLedgers
                // group converted to its integer enum value.
                configData.HeaderColsList.Add(new FIContraAccount(++hDisplayIndex, hfdHeader.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesLedgers)).colData);
                configData.HeaderColsList.Add(new FITaxClass(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELPriceList(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIVoucherType(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIExecutive(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIRefBillNo(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIRefBillDate(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FCopyVNo(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FCopyVNoFill(++hDisplayIndex, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new FIBBrowse(++hDisplayIndex, hfdHeader.address, true, "BBrowse").colData);
                configData.HeaderColsList.Add(new FIRemarks(++hDisplayIndex, hfdHeader.address).colData);
                /** hfdSummary Section**/
                var hfdSummary = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Summary", address = FTabs.H2.ToString() };
                // All four summary columns use the H2 address of hfdSummary, which is how they are
                // tied to that group.
                configData.HeaderColsList.Add(new FIBVBfrRoundoff(++hDisplayIndex, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new FIRoundoffType(++hDisplayIndex, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new FIRoundoff(++hDisplayIndex, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new FIBillValue(++hDisplayIndex, hfdSummary.address).colData);

                // The product-entry group turns off RequiredValidation, uses RowDefinitions 1 and
                // spans both layout columns.
                var hfdHProducts = new HFD(0) { GBName = "Products", address = FTabs.HProducts.ToString(), RequiredValidation = false, RowDefinitions = 1, ColSpan = 2 };
                configData.HeaderColsList.Add(new RGFHStorageBin(++hDisplayIndex, hfdHProducts.address).colData);
                configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++hDisplayIndex, hfdHProducts.address).colData);
                configData.HeaderColsList.Add(new FHeaderProduct(++hDisplayIndex, hfdHProducts.address).colData);
                configData.HeaderColsList.Add(new FIWOPQty(++hDisplayIndex, hfdHProducts.address).colData);
                configData.HeaderColsList.Add(new FHeaderRate(++hDisplayIndex, hfdHProducts.address).colData);
                configData.HeaderColsList.Add(new CYRARELOutAdd(++hDisplayIndex, hfdHProducts.address).colData);


                // This H0 group sets no GBName, unlike the other groups.
                var hfdOps = new HFD(0) { address = FTabs.H0.ToString() };
                // The ops columns carry on from the products group, so Inclusive takes 29.
                configData.HeaderColsList.Add(new FIInclusive(++hDisplayIndex, hfdOps.address).colData);
                // DocumentStatus is read from the session when the layout is built. When it is
                // false the attachment column is skipped, so DoNotAppendQty takes 30 instead of 31
                // and every later ops column also moves down by one.
                if (LoginUserSession.DocumentStatus)
                    configData.HeaderColsList.Add(new FIDocumentAttachment(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELShowQty(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++hDisplayIndex, hfdOps.address, string.Empty).colData);
                configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++hDisplayIndex, hfdOps.address).colData);
                configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++hDisplayIndex, hfdOps.address).colData);
                // The search panel is added last, and its colData keeps whatever IsHidden value it
                // was created with.
                configData.HeaderColsList.Add(new CYRARELSearchPanel(++hDisplayIndex, hfdOps.address).colData);

                /** Header tab **/
                configData.HfdList.Add(hfdOps);
                // The groups are listed with ops first even though the ops columns were numbered
                // last. List order does not change any index, since each index was fixed when its
                // column was created.
                configData.HfdList.Add(hfdHeader);
                configData.HfdList.Add(hfdSummary);
                configData.HfdList.Add(hfdHProducts);


                /** Body **/
                var bfdProducts = new BFD(1) { TabName = "Products", RequiredFooter = 1, address = FTabs.B1.ToString(), ColSpan = 2 };

                // All three menu items carry the body tab's address and the same _icontextMenu,
                // which may be null.
                CustomMenuItem modifyProducts = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.Modify.ToString()) { address = bfdProducts.address };
                CustomMenuItem deleteProducts = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.Delete.ToString()) { address = bfdProducts.address };
                CustomMenuItem deleteInvalidRows = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.DeleteInvalidRows.ToString()) { address = bfdProducts.address, Header = "Delete Invalid Rows" };
                // The array holds exactly three items, so adding another menu entry also means
                // changing its size.
                bfdProducts._menuItemsList = new CustomMenuItem[3];
                bfdProducts._menuItemsList[0] = modifyProducts;
                bfdProducts._menuItemsList[1] = deleteProducts;
                bfdProducts._menuItemsList[2] = deleteInvalidRows;

                // Body rows use RowDefinitions 2, the same index as the third DesignList row
                // (height 50).
                bfdProducts.RowDefinitions = 2;
                // Body indices restart at 1 and do not depend on the header counter.
                var bodyDisplayIndex = 0;
                //Mandatory//
                bfdProducts.bodyColsList.Add(new FENLATROProduct(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new VELTERELArticleFormulaColumn(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FIBaseUnit(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FIProductHSN(++bodyDisplayIndex, bfdProducts.address, false).colData);
                bfdProducts.bodyColsList.Add(new FIBrand(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FICategory(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FISubCategory(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIType(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIColour(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FISize(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FISubType(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIFit(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIFashion(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIPattern(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIStyleNo(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIDesignNo(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new FIPartNo(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                // The expiry column depends on a feature flag. When the flag is on, FPendingVNo
                // moves from 18 to 19 and every later body column shifts up by one.
                if (LoginUserFeatures.EnableExpiryDate)
                    bfdProducts.bodyColsList.Add(new CYRARELExpiryDate(++bodyDisplayIndex, bfdProducts.address, true).colData);
                //Optional//
                bfdProducts.bodyColsList.Add(new FPendingVNo(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FPendingQty(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FPendingBalanceQty(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new CYRARELUnitId(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFCF(++bodyDisplayIndex, bfdProducts.address).colData);
                // QtyInBU, added right after Qty, is the column both ledger entries in
                // Functionality use as Key and quantity.
                bfdProducts.bodyColsList.Add(new FENLATROQty(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new CYRARELQtyInBU(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FBarcodesChange(++bodyDisplayIndex, bfdProducts.address).colData);
                // The rate in base units (RateInBU) is the ledger rate of both movements.
                bfdProducts.bodyColsList.Add(new FENLATRORateInBU(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATRORate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new CYRARELGross(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFFIMRP(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FIMRPAmount(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATRODiscRate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATRODisc(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATROAddlDiscRate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATROAddlDisc(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFGMD(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new CYRARELWinPRate(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new RGFPCost(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new RGFRSP(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
                // WSP and OSP are added only when their feature flags are on, and each one left
                // out lowers every later body index by one.
                if (LoginUserFeatures.EnableWSP)
                    bfdProducts.bodyColsList.Add(new RGFWSP(++bodyDisplayIndex, bfdProducts.address, true).colData);
                if (LoginUserFeatures.EnableOSP)
                    bfdProducts.bodyColsList.Add(new RGFOSP(++bodyDisplayIndex, bfdProducts.address, true).colData);
                bfdProducts.bodyColsList.Add(new RGFFIAV(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFFICGSTRate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFCGST(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFFISGSTRate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFSGST(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFFIIGSTRate(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFIGST(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new CYRARELNet(++bodyDisplayIndex, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FENLATROBarcodes(++bodyDisplayIndex, bfdProducts.address).colData);
                // The bin column gets the Combo data type name as its type argument. The first
                // ledger entry reads its bin from BBinId on this B1 tab.
                bfdProducts.bodyColsList.Add(new RGFBStorageBin(++bodyDisplayIndex, bfdProducts.address, FDataTypes.Combo.ToString(), true).colData);
                bfdProducts.bodyColsList.Add(new FENLATRONarration(++bodyDisplayIndex, bfdProducts.address).colData);
                
                // The helper receives the current body list, and its returned columns are appended
                // to that same list.
                if (this._zraHelp.IntegrationTypeValidation())
                    bfdProducts.bodyColsList.AddRange(this._zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));
                
                // The body tab is added last, so an exception anywhere above leaves BfdList
                // without it.
                configData.BfdList.Add(bfdProducts);
            }
            catch { }
            // Reached both after a normal build and after a swallowed exception, and returns the
            // same configData in both cases.
            return configData;
        }

        /// <summary>
        /// Run after GetSystemDefinedColumns on the same configData. With no body tab it returns an
        /// empty list; otherwise it returns one item holding two ledger entries.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {

            var screenLevelFData = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                // The item's address B1 matches the body tab built in GetSystemDefinedColumns.
                var FData = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.B1.ToString()
                };
                var settingObj = new TransConfigHelper();

                // The first entry sets only OutputQty, taking the row's QtyInBU from the bin in
                // BBinId on B1. For example, a row with QtyInBU 5 and RateInBU 20 gives an output
                // of 5 at 20.
                var stockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = settingObj.GetCYRARELTransBarcodeTypes(this._fmData),
                    Key = CYRARELColNames.QtyInBU.ToString(),
                    BarcodeId = FCols.ProductId.ToString(),
                    BinId = CYRARELColNames.BBinId.ToString(),
                    BinIdTabName = FTabs.B1.ToString(),
                    BarcodeIdTabName = FTabs.B1.ToString(),
                    OutputQty = CYRARELColNames.QtyInBU.ToString(),
                    OutputQtyTabName = FTabs.B1.ToString(),
                    TabId = StockLedgerTabIds.Branch.ToString(),
                    Rate = CYRARELColNames.RateInBU.ToString(),
                    RateTabName = FTabs.B1.ToString()
                };
                // The first entry is added before the variable is reused, so the reassignment
                // below leaves it in the list unchanged.
                FData._screenLevelStockLedgerList.Add(stockLedger);

                // The second entry sets only InputQty, with the same QtyInBU, but reads its bin
                // from ToBinId on the Header tab rather than from the row. The same row of 5 at 20
                // thus gives an input of 5 at 20 into the header's bin. Key, BarcodeId (ProductId
                // on B1), TabId and Rate are the same in both entries.
                stockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = settingObj.GetCYRARELTransBarcodeTypes(this._fmData),
                    Key = CYRARELColNames.QtyInBU.ToString(),
                    BarcodeId = FCols.ProductId.ToString(),
                    BinId = CYRARELColNames.ToBinId.ToString(),
                    BinIdTabName = FTabs.Header.ToString(),
                    BarcodeIdTabName = FTabs.B1.ToString(),
                    InputQty = CYRARELColNames.QtyInBU.ToString(),
                    InputQtyTabName = FTabs.B1.ToString(),
                    TabId = StockLedgerTabIds.Branch.ToString(),
                    Rate = CYRARELColNames.RateInBU.ToString(),
                    RateTabName = FTabs.B1.ToString()
                };
                FData._screenLevelStockLedgerList.Add(stockLedger);

                screenLevelFData.Add(FData);
            }
            // A new list is built on every call, so nothing carries over from earlier calls.
            return screenLevelFData;
        }

    }
}
