/*
 * Builds the screen layout and behaviour settings for one transaction design. The constructor
 * keeps the host's context-menu owner and menu data. GetSystemDefinedColumns then fills a
 * caller-supplied FTransFeaturesData with layout sizes, four header groups and one body grid, and
 * returns that same object. Functionality should be called afterwards with that filled object. It
 * finds the body grid by its B1 address and returns the pending-line link and the stock-ledger
 * posting link for that grid. The two methods share the class fields, and the address strings and
 * column names must match between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPMRDesignUC 
    {
        /// <summary>
        /// Owner handed to every grid context-menu item created in GetSystemDefinedColumns. It
        /// stays null when the host object is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, which passes it to GetERPTransBarcodeTypes to choose the
        /// stock-ledger barcode types.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// The host object may be a LandevelBaseTrans, an IFContextMenu, both or neither. When it
        /// is not an IFContextMenu, the grid menu items get a null handler owner. When it is not a
        /// LandevelBaseTrans, an empty LandevelMenuItemData is used, so _fmData is never null for
        /// the stock-ledger barcode lookup.
        /// </summary>
        public ERPMRDesignUC(object obj)
        {
            // Both casts use 'as', so an unrelated or null host yields nulls instead of an
            // exception. The two checks are independent of each other.
            LandevelBaseTrans _transMD = obj as LandevelBaseTrans;

            _icontextMenu = obj as IFContextMenu;

            if (_transMD != null)
            {
                _fmData = _transMD.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Appends to the lists already held by configData and returns the same instance, so
        /// calling it twice duplicates every row, column and group. DesignList, HeaderColsList,
        /// HfdList and BfdList must already exist, or the first Add throws NullReferenceException.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS value the caller had set.
            configData.DefaultVS = "MR";

            // Declares three rows and two columns. Row heights 35 + 15 + 50 and column widths 70 +
            // 30 each sum to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #region Header
            {
                HFD hfd = new HFD(0);
                hfd.address = FTabs.H0.ToString();

                // Each group has its own counter, pre-incremented, so the first column in a group
                // gets 1. Conditional columns keep the numbers contiguous. When DocumentStatus is
                // false, ERPDoNotAppendQty gets 5 instead of 6.
                int cntA = 0;
                configData.HeaderColsList.Add(new FIChargesDeductions(++cntA, hfd.address).colData);
                configData.HeaderColsList.Add(new ERPSearchPanel(++cntA, hfd.address).colData);
                configData.HeaderColsList.Add(new FIBC(++cntA, hfd.address).colData);
                configData.HeaderColsList.Add(new FIInclusive(++cntA, hfd.address).colData);
                if (LoginUserSession.DocumentStatus)
                {
                    configData.HeaderColsList.Add(new FIDocumentAttachment(++cntA, hfd.address).colData);
                }
                configData.HeaderColsList.Add(new ERPDoNotAppendQty(++cntA, hfd.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++cntA, hfd.address).colData);
                configData.HeaderColsList.Add(new FI_PartyCreation(++cntA, hfd.address).colData);
                // The product-creation column is added unless the mode string equals "Offline"
                // exactly, compared case-sensitively.
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    configData.HeaderColsList.Add(new FI_ProductCreation(++cntA, hfd.address).colData);
                }

                // The group counter restarts at zero, so column numbers run from 1 within this
                // group regardless of how many columns the first group received.
                HFD hfd1 = new HFD(0);
                hfd1.GBName = "Header";
                hfd1.RowDefinitions = 0;
                hfd1.ColumnDefinitions = 0;
                hfd1.address = FTabs.H1.ToString();
                int cntB = 0;

                configData.HeaderColsList.Add(new FIDate(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FITime(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIBranch(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new ERPLocation(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new ERPStorageBin(++cntB, hfd1.address).colData);
                // The account lookups are restricted by group id. The enum values are converted to
                // int, the form the column constructors take here.
                configData.HeaderColsList.Add(new FIAccount(++cntB,
                    hfd1.address, true, Convert.ToInt32(MstTypeGroups.Accounts)).colData);
                configData.HeaderColsList.Add(new FIContraAccount(++cntB,
                    hfd1.address, true, "Purchase A/C",
                    Convert.ToInt32(MstTypeGroups.InventoryLedgers)).colData);

                configData.HeaderColsList.Add(new FICGSTInAccount(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FISGSTInAccount(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIIGSTInAccount(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIRoundoffAccount(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FITaxClass(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new ERPPriceList(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new ERPBarcodePolicy(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new FIVoucherType(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIExecutive(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new FIRefBillNo(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIRefBillDate(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new FIRemarks(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new FCopyVNo(++cntB, hfd1.address).colData);
                configData.HeaderColsList.Add(new FCopyVNoFill(++cntB, hfd1.address).colData);

                configData.HeaderColsList.Add(new ERPLCodeId(++cntB, hfd1.address).colData);

                // Declared third but bound to the H2 address. Its RowDefinitions 0 and
                // ColumnDefinitions 1 match row 0 and column 1 of DesignList.
                HFD hfd3 = new HFD(0);
                hfd3.RowDefinitions = 0;
                hfd3.ColumnDefinitions = 1;
                hfd3.GBName = "Summary";
                hfd3.address = FTabs.H2.ToString();
                int cntD = 0;
                configData.HeaderColsList.Add(new FICDCharges(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FICDDeductions(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FICDTotalCharges(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIRoundoffType(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIRoundoff(++cntD, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIBillValue(++cntD, hfd3.address).colData);

                // Bound to H3. RowDefinitions 1 and ColSpan 2 match DesignList row 1 across both
                // columns. RequiredValidation is turned off for this group alone.
                HFD hfd2 = new HFD(0);
                hfd2.GBName = "Products";
                hfd2.address = FTabs.H3.ToString();
                hfd2.RequiredValidation = false;
                hfd2.RowDefinitions = 1;
                hfd2.ColSpan = 2;
                int cntC = 0;
                // The footwear option swaps the whole product-entry strip. It offers either a size
                // range with quantity and ERPAddProducts, or an alias, barcode, product and
                // quantity with ERPAdd.
                if (LoginUserOptions.EnableFootwear)
                {
                    configData.HeaderColsList.Add(new ERPFromSize(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new ERPToSize(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new FHQty(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new ERPAddProducts(++cntC, hfd2.address).colData);
                }
                else
                {
                    // The counter is incremented before the null check. When no alias column is
                    // returned, FProductBarcode gets 2 and no column in this group has number 1.
                    TransColumnPropertiesData productAliasCol = new ERPTransHelper()
                        .AddProductAliasColumn(++cntC, hfd2.address);
                    if (productAliasCol != null)
                        configData.HeaderColsList.Add(productAliasCol);

                    configData.HeaderColsList.Add(new FProductBarcode(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new FHeaderProduct(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new FIWOPQty(++cntC, hfd2.address).colData);
                    configData.HeaderColsList.Add(new ERPAdd(++cntC, hfd2.address).colData);
                }

                // Adding current object header list to config data list
                configData.HfdList.Add(hfd);
                // Groups are added in address order H0, H1, H2, H3, which is why hfd3 comes before
                // hfd2.
                configData.HfdList.Add(hfd1);
                configData.HfdList.Add(hfd3);
                configData.HfdList.Add(hfd2);
            }
            #endregion

            #region Body

            // The grid uses the B1 address that Functionality looks up. Changing it here
            // disconnects the pending and stock-ledger links.
            BFD bh = new BFD(1);
            bh.TabName = "Products";
            // RequiredFooter is set to 1 for the body grid.
            bh.RequiredFooter = 1;
            bh.address = FTabs.B1.ToString();
            bh.EnableCopyPasteRows = true;
            // Each menu item receives the possibly null owner and the grid's address. The second
            // constructor argument is the action name. Only the invalid-row item overrides its
            // Header text.
            var cmiModify = new CustomMenuItem(_icontextMenu, "Modify");
            cmiModify.address = bh.address;
            var cmiDelete = new CustomMenuItem(_icontextMenu, "Delete");
            cmiDelete.address = bh.address;
            var cmiDeleteInValidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            cmiDeleteInValidRows.address = bh.address;
            cmiDeleteInValidRows.Header = "Delete Invalid Rows";
            var cmiCopy = new CustomMenuItem(_icontextMenu, "Copy");
            cmiCopy.address = bh.address;
            var cmiPaste = new CustomMenuItem(_icontextMenu, "Paste");
            cmiPaste.address = bh.address;
            // Replaces any existing menu array with these five items in this order.
            bh._menuItemsList = new CustomMenuItem[] { cmiModify, cmiDelete, cmiDeleteInValidRows, cmiCopy, cmiPaste };
            // RowDefinitions 2 with ColSpan 2 matches DesignList row 2, the tallest row at height
            // 50, spanning both columns.
            bh.RowDefinitions = 2;
            bh.ColSpan = 2;
            int bcnt = 0;
            // Body columns are numbered 1 upward in insertion order. Inserting a column shifts the
            // number of every column after it.
            bh.bodyColsList.Add(new FIProduct(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIBaseUnit(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIProductHSN(++bcnt, bh.address, false).colData);
            bh.bodyColsList.Add(new FIRack(++bcnt, bh.address, false, false).colData);
            bh.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FICategory(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FISubCategory(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FIType(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FIColour(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FISize(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FIPartNo(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FIStyleNo(++bcnt, bh.address, false, true).colData);
            bh.bodyColsList.Add(new FIDesignNo(++bcnt, bh.address, false, true).colData);
            // The pending reference and quantity columns sit on each row so pending purchase-bill
            // lines can be shown against the products.
            bh.bodyColsList.Add(new FPendingVNo(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FPendingVNoDate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FPendingRefBillNo(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FPendingRefBillDate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FPendingQty(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FPendingBalanceQty(++bcnt, bh.address).colData);
            // The unit id column is declared with the _int data type.
            bh.bodyColsList.Add(new ERPUnitId(++bcnt, bh.address, false, FDataTypes._int.ToString()).colData);
            bh.bodyColsList.Add(new ERPCF(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new ERPCFQty(++bcnt, bh.address).colData);
            // The Qty column named here is the same FCols.Qty column that Functionality uses as
            // the pending value, the stock-ledger key and the input quantity.
            bh.bodyColsList.Add(new ERPQty(++bcnt, bh.address, true, "QtyInBase").colData);
            bh.bodyColsList.Add(new FIMBAdd(++bcnt, bh.address, true).colData);

            bh.bodyColsList.Add(new ERPIsBarcodeUnique(++bcnt, bh.address).colData);
            // The rate column holds the FCols.RATE value that the stock ledger reads for
            // valuation.
            bh.bodyColsList.Add(new FIRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new ERPRateConversion(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIGross(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIDiscRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIDisc(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIAddlDiscRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIAddlDisc(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIMRP(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIRSP(++bcnt, bh.address, false).colData);
            bh.bodyColsList.Add(new FIGMD(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIAV(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FICGSTRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FICGST(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FISGSTRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FISGST(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIIGSTRate(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIIGST(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FINet(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FIBarcodes(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new FINarration(++bcnt, bh.address).colData);
            bh.bodyColsList.Add(new ERPBCPrint(++bcnt, bh.address).colData);
            // Only one body grid is added. Functionality locates it by the B1 address rather than
            // by its position in BfdList.
            configData.BfdList.Add(bh);

            #endregion

            return configData;
        }
        /// <summary>
        /// Reads only configData.BfdList and the _fmData field, and does not modify configData.
        /// When the B1 grid is found, the list holds two entries: the pending link first, then the
        /// stock-ledger link.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> sscList = new List<ScreenLevelFunctionalityData>();

            // Pending and stock-ledger links are built only when a body grid sits at the B1
            // address. Without it the method returns an empty list, not null.
            BFD[] bfdA = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            // ToArray never returns null, so the Count test decides the outcome. If several grids
            // share B1, only the first is used below.
            if (bfdA != null && bfdA.Count() > 0)
            {
                // Pending Data

                ScreenLevelFunctionalityData scfd1 = new ScreenLevelFunctionalityData(0);

                // Pending purchase-bill lines are matched by branch, base unit and product (the
                // master the Add and the barcode fills put on each row). Their quantity is drawn
                // into the Qty column of the B1 grid, so those columns must stay in the body grid.
                TransPendingsData pd = new TransPendingsData(0);
                // Each of these values is a column name, not a row value. They are resolved
                // against the grid at the address given beside them.
                pd.PendingBranch = FCols.BranchId.ToString();
                pd.PendingBase = FCols.BaseUnit.ToString();
                pd.PendingItem = FCols.ProductId.ToString();
                pd.PendingItemAddress = FTabs.B1.ToString();
                pd.PendingValue = FCols.Qty.ToString();
                pd.PendingValueAddress = FTabs.B1.ToString();
                // The PendingType enum is stored as its int value.
                pd.PendingType = Convert.ToInt32(PendingType.PurchaseBill);
                // Taken from the matched grid, which is always the B1 address because of the
                // filter above.
                scfd1.address = bfdA[0].address;
                scfd1._screenLevelPendingsList.Add(pd);

                sscList.Add(scfd1);

                // Stock Ledger Data

                ScreenLevelFunctionalityData scfdB = new ScreenLevelFunctionalityData(0);

                // Posts one stock-ledger entry per grid row under the purchase-bill base tab. The
                // key, quantity, product, rack and rate all come from the B1 grid. The rate feeds
                // the stock valuation postings that are switched on below.
                FTransStockLedgerData fTrnSL = new FTransStockLedgerData(0);
                // When the host was not a LandevelBaseTrans, this lookup receives the empty
                // LandevelMenuItemData made in the constructor instead of null.
                fTrnSL.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                // BinId is the only posting column set without a tab name beside it.
                fTrnSL.BinId = FCols.BinId.ToString();

                // The rack column name comes from ERPTransCols, while the other columns come from
                // FCols. A rename in either enum must be matched in the body grid.
                fTrnSL.RackId = ERPTransCols.RackId.ToString();
                fTrnSL.RackIdTabName = FTabs.B1.ToString();
                // Key and InputQty both point at the same Qty column, so the grid's quantity
                // serves as both the entry key and the posted quantity.
                fTrnSL.Key = FCols.Qty.ToString();
                fTrnSL.BarcodeId = FCols.ProductId.ToString();
                fTrnSL.BarcodeIdTabName = FTabs.B1.ToString();
                fTrnSL.InputQty = FCols.Qty.ToString();
                fTrnSL.InputQtyTabName = FTabs.B1.ToString();
                // Entries are posted under the PBBase stock-ledger tab id.
                fTrnSL.TabId = StockLedgerTabIds.PBBase.ToString();
                fTrnSL.Rate = FCols.RATE.ToString();
                fTrnSL.RateTabName = FTabs.B1.ToString();
                fTrnSL.RequiredStockValuationPostings = true;

                // Set from the constant rather than bfdA[0].address. The two addresses are equal
                // only because of the filter that produced bfdA.
                scfdB.address = FTabs.B1.ToString();
                scfdB._screenLevelStockLedgerList.Add(fTrnSL);

                sscList.Add(scfdB);
            }

            // Returns an empty list, not null, when no B1 grid exists, so callers can iterate the
            // result without a null check.
            return sscList;
        }
    }
}
