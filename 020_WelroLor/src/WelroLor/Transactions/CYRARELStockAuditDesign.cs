/*
 * Sets up the layout and stock ledger mapping for a screen whose product rows carry system,
 * physical and difference quantity columns. GetSystemDefinedColumns adds to the caller's
 * FTransFeaturesData: row heights, three header groups (ops, header, products) and one body tab of
 * product, quantity-difference and price columns. Each column is tied to its group by an address
 * string. Functionality then reads that same configData and maps the body's difference columns to
 * one stock ledger entry, but only when BfdList is not empty. The constructor sets _fmData, which
 * feeds the barcode-type lookup in Functionality, and _icontextMenu, which goes to the body tab's
 * context menu items.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The class keeps no layout of its own. Each GetSystemDefinedColumns call appends to the
    /// caller's lists, so calling it twice on one configData adds every row, group and column
    /// twice.
    /// </summary>
    public class CYRARELStockAuditDesign
    {
        /// <summary>
        /// May be null, and it is passed as it is to each of the body tab's CustomMenuItem objects.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only in Functionality, as the argument to GetCYRARELTransBarcodeTypes.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Its IntegrationTypeValidation is checked twice before optional columns are added: once
        /// for the header exchange-rate columns and once for the body columns.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// _fmData always ends up set: it is taken from a LandevelBaseTrans when given one,
        /// otherwise it is a new empty instance. _icontextMenu stays null when obj does not
        /// implement IFContextMenu.
        /// </summary>
        public CYRARELStockAuditDesign(object obj)
        {
            // The `as` operator gives null for a null or unrelated obj instead of throwing, so
            // neither cast fails for any argument.
            var baseObj = obj as LandevelBaseTrans;
            this._icontextMenu = obj as IFContextMenu;
            if (baseObj != null)
                this._fmData = baseObj.FMData;
            else
                this._fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Returns the same configData instance it was given, after adding to it. DesignList,
        /// HeaderColsList, HfdList and BfdList must already exist, since the method only adds to
        /// them.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = VocSegments.SA.ToString();
            // The RowDefinitions values set below on the groups and the body tab are 0, 1 and 2,
            // the same indices as these three rows.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            // All header columns, whatever their group, go into the single HeaderColsList. Only
            // the address string links a column to hfdHeader, hfdHProducts or hfdOps.
            var hfdHeader = new HFD(0) { GBName = "Header", RowDefinitions = 0, address = FTabs.Header.ToString() };
            // One counter runs across all three header groups, and the pre-increment makes the
            // first column 1. For example, Date, Time and Branch take 1, 2 and 3, Merge takes 8,
            // and the products group starts at 9.
            var hDisplayIndex = 0;
            /** hfdHeader section **/
            configData.HeaderColsList.Add(new FIDate(++hDisplayIndex, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(++hDisplayIndex, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++hDisplayIndex, hfdHeader.address).colData);
            // The helper receives the current value (3, after Branch) by value, and the counter is
            // not advanced here. So Location still takes 4, whatever the helper adds.
            if (this._zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(this._zraHelp.AddExchangeRateMultiCurColumns(hfdHeader.address, hDisplayIndex));
            configData.HeaderColsList.Add(new CYRARELLocation(++hDisplayIndex, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++hDisplayIndex, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++hDisplayIndex, hfdHeader.address, true, "BBrowse").colData);
            configData.HeaderColsList.Add(new FIRemarks(++hDisplayIndex, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStockAuditMerge(++hDisplayIndex, hfdHeader.address).colData);

            // This product-entry group turns off RequiredValidation and uses RowDefinitions 1,
            // where the header group uses 0.
            var hfdHProducts = new HFD(0) { GBName = "Products", address = FTabs.HProducts.ToString(), RequiredValidation = false, RowDefinitions = 1 };
            configData.HeaderColsList.Add(new RGFHStorageBin(++hDisplayIndex, hfdHProducts.address).colData);

            configData.HeaderColsList.Add(new FProductBarcode(++hDisplayIndex, hfdHProducts.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++hDisplayIndex, hfdHProducts.address).colData);
            // The quantity column's colData is kept in a variable so its CommonMst can be replaced
            // with a new empty CommonMstData before it is added.
            var prop = new FIWOPQty(++hDisplayIndex, hfdHProducts.address).colData;
            prop.CommonMst = new CommonMstData();
            configData.HeaderColsList.Add(prop);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++hDisplayIndex, hfdHProducts.address).colData);

            /** hfdOps **/
            var hfdOps = new HFD(0) { address = FTabs.H0.ToString() };
            // The ops group was created with only an address, so no GBName or RowDefinitions is
            // set on it. Its numbering carries on from the products group, starting with Hold at
            // 14.
            configData.HeaderColsList.Add(new FIHold(++hDisplayIndex, hfdOps.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(++hDisplayIndex, hfdOps.address).colData);
            // DocumentStatus is read from the logged-in session when the layout is built. When it
            // is false, the attachment column is skipped and every later ops column takes one
            // index lower: DoNotAppendQty gets 16 instead of 17.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++hDisplayIndex, hfdOps.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++hDisplayIndex, hfdOps.address).colData);
            // The search panel's colData is set visible (IsHidden = false) before it is added.
            var scrPanel = new CYRARELSearchPanel(++hDisplayIndex, hfdOps.address).colData;
            scrPanel.IsHidden = false;
            configData.HeaderColsList.Add(scrPanel);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++hDisplayIndex, hfdOps.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++hDisplayIndex, hfdOps.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++hDisplayIndex, hfdOps.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++hDisplayIndex, hfdOps.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++hDisplayIndex, hfdOps.address).colData);

            /** Header tab **/
            configData.HfdList.Add(hfdOps);
            // The groups are listed ops, header, products, which is not the order their columns
            // were numbered in. List order does not change any index, because each index was fixed
            // when its column was created.
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdHProducts);

            // B1 is also the address Functionality gives its item and every tab name in its ledger
            // entry.
            var bfdProducts = new BFD(1) { TabName = "Products", RequiredFooter = 1, address = FTabs.B1.ToString() };
            /**Context Menu List**/
            CustomMenuItem modifyProducts = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.Modify.ToString()) { address = bfdProducts.address };
            CustomMenuItem deleteProducts = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.Delete.ToString()) { address = bfdProducts.address };
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(this._icontextMenu, CustomMenuIFunc.DeleteInvalidRows.ToString()) { address = bfdProducts.address, Header = "Delete Invalid Rows" };
            // The array has exactly three slots, so adding another menu item also means changing
            // its size.
            bfdProducts._menuItemsList = new CustomMenuItem[3];
            bfdProducts._menuItemsList[0] = modifyProducts;
            bfdProducts._menuItemsList[1] = deleteProducts;
            bfdProducts._menuItemsList[2] = deleteInvalidRows;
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
            bfdProducts.bodyColsList.Add(new RGFSAEBarcodes(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELSystemQty(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELPhysicalQty(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELDiffQty(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELDiffAdd(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELDiffLess(++bodyDisplayIndex, bfdProducts.address).colData);
            // The rate column is kept but made read-only and not required. The discount rate and
            // discount columns below are also made read-only.
            var prop1 = new FENLATRORate(++bodyDisplayIndex, bfdProducts.address).colData;
            prop1.IsReadOnly = true;
            prop1.IsRequired = false;
            bfdProducts.bodyColsList.Add(prop1);
            bfdProducts.bodyColsList.Add(new RGFPCost(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new RGFRSP(++bodyDisplayIndex, bfdProducts.address, true, true).colData);
            // WSP and OSP are added only when their feature flags are on, and each one left out
            // lowers every later body index by one. MRP therefore takes 29 with both flags on and
            // 27 with neither (Rate 24, PCost 25, RSP 26).
            if (LoginUserFeatures.EnableWSP)
                bfdProducts.bodyColsList.Add(new RGFWSP(++bodyDisplayIndex, bfdProducts.address, true).colData);
            if (LoginUserFeatures.EnableOSP)
                bfdProducts.bodyColsList.Add(new RGFOSP(++bodyDisplayIndex, bfdProducts.address, true).colData);
            bfdProducts.bodyColsList.Add(new RGFFIMRP(++bodyDisplayIndex, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRPAmount(++bodyDisplayIndex, bfdProducts.address).colData);
            var prop2 = new FENLATRODiscRate(++bodyDisplayIndex, bfdProducts.address).colData;
            prop2.IsReadOnly = true;
            bfdProducts.bodyColsList.Add(prop2);
            var prop3 = new FENLATRODisc(++bodyDisplayIndex, bfdProducts.address).colData;
            prop3.IsReadOnly = true;
            bfdProducts.bodyColsList.Add(prop3);
            // The bin column gets the Combo data type name as its type argument.
            bfdProducts.bodyColsList.Add(new RGFBStorageBin(++bodyDisplayIndex, bfdProducts.address, FDataTypes.Combo.ToString(), true).colData);

            // The helper receives the body list as built so far, and the columns it returns are
            // appended to that same list.
            if (this._zraHelp.IntegrationTypeValidation())
                bfdProducts.bodyColsList.AddRange(this._zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));
            
            // Without this body tab, Functionality returns an empty list, because it checks
            // BfdList.Count first.
            configData.BfdList.Add(bfdProducts);
            return configData;
        }

        /// <summary>
        /// Must run after GetSystemDefinedColumns on the same configData. It only checks that
        /// BfdList has some entry, not which tab it is, and returns at most one item.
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

                // A new helper is created on each call, and only its barcode-type lookup is used,
                // fed with _fmData. The constructor ensures _fmData is never null.
                var settingObj = new TransConfigHelper();

                // One movement posts both directions from the same row. DiffAdd is the input
                // quantity and DiffLess the output, both in the row's BBinId, against the row's
                // product (Product, its id as the strip's Add writes it). For example, system
                // 10 and physical 8 give 2 out, while physical 12 gives 2 in. No rate is mapped.
                var stockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = settingObj.GetCYRARELTransBarcodeTypes(this._fmData),
                    BarcodeList = FCols.Barcodes.ToString(),
                    BinId = CYRARELColNames.BBinId.ToString(),
                    BinIdTabName = FTabs.B1.ToString(),
                    Key = CYRARELColNames.DiffQty.ToString(),
                    BarcodeId = FCols.Product.ToString(),
                    BarcodeIdTabName = FTabs.B1.ToString(),
                    InputQty = CYRARELColNames.DiffAdd.ToString(),
                    InputQtyTabName = FTabs.B1.ToString(),
                    OutputQty = CYRARELColNames.DiffLess.ToString(),
                    OutputQtyTabName = FTabs.B1.ToString(),
                    TabId = StockLedgerTabIds.Branch.ToString(),
                };
                FData._screenLevelStockLedgerList.Add(stockLedger);

                screenLevelFData.Add(FData);
            }
            return screenLevelFData;
        }

    }
}
