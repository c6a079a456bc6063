/*
 * Fills an FTransFeaturesData object with the screen layout and grid behaviour for one transaction
 * type. The constructor takes a context-menu handler and menu data from the object it is given.
 * GetSystemDefinedColumns then appends row and column sizes, four header groups and one product
 * grid. Within each group, columns are numbered from 1 in the order they are added and tagged with
 * the group's FTabs address. Functionality reads that configuration back and, when a B1 grid is
 * present, returns pending-matching and stock-ledger settings for it. Functionality therefore
 * relies on GetSystemDefinedColumns, or other code, having added the B1 grid first.
 */
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace WelroLor.Transactions
{
    public class RGFMRTDesign
    {

        #region | Variables |

        /// <summary>
        /// Passed to each of the three product-grid menu items that GetSystemDefinedColumns builds.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, which hands it to TransConfigHelper to choose the
        /// stock-ledger barcode type.
        /// </summary>
        private LandevelMenuItemData _fmData;

        #endregion

        /// <summary>
        /// obj supplies both the context-menu handler and the menu data. If obj is not a
        /// LandevelBaseTrans, an empty LandevelMenuItemData is used, so later reads of _fmData
        /// never see null. _icontextMenu stays null when obj does not implement IFContextMenu.
        /// </summary>
        public RGFMRTDesign(object obj)
        {
            // Both casts use as, so an argument of another type gives null instead of throwing; a
            // null obj gives a null handler and fresh menu data.
            LandevelBaseTrans cObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (cObj != null)
                _fmData = cObj.FMData;
            else
                _fmData = new LandevelMenuItemData();


        }

        #region | Get Transaction Document List |

        /// <summary>
        /// Fills configData in place and returns the same instance. Every list is appended to and
        /// never cleared, so calling this twice on one object leaves a second copy of each group
        /// and column. A null configData throws NullReferenceException at the first assignment.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS already present with the fixed string MRT.
            configData.DefaultVS = "MRT";

            // Three rows and two columns are defined. The heights 35, 15 and 50 add up to 100, as
            // do the widths 70 and 30. The groups below use row values 0 to 2 and ColSpan 2, which
            // matches these definitions.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });



            // Each group keeps its own counter and pre-increments it for each column, so positions
            // start at 1 within the group. When LoginUserSession.DocumentStatus is false, the
            // attachment column is skipped. CYRARELDoNotAppendQty then takes position 3 instead of
            // 4, and the later columns shift down by one, so the numbering has no gap.
            HFD hfd1 = new HFD(0);
            hfd1.address = FTabs.H0.ToString();
            int hfd1Total = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIChargesDeductions(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++hfd1Total, hfd1.address).colData);
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FEWaybillDetails(++hfd1Total, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++hfd1Total, hfd1.address).colData);



            // The main header group; hfd2Total numbers its columns 1 to 20, from FIDate through
            // CYRARELComments.
            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Header";
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 0;
            hfd2.address = FTabs.Header.ToString();
            int hfd2Total = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++hfd2Total, hfd2.address).colData);
            // The account column receives the SupplierAccount group id and the contra column the
            // DefaultLedgerAccount id, each converted from its enum to int. The contra column is
            // also given the label Purchase A/C.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++hfd2Total, hfd2.address, true, Convert.ToInt32(MstTypeGroups.SupplierAccount)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++hfd2Total, hfd2.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.DefaultLedgerAccount)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTOutAccount(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTOutAccount(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTOutAccount(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELReason(++hfd2Total, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELComments(++hfd2Total, hfd2.address).colData);
            // Unlike the columns above, the two copy columns take their position from the count of
            // the whole HeaderColsList. That count includes hfd1's columns and anything already in
            // the list on entry. From an empty list with DocumentStatus true, the count is 7 + 20
            // = 27, so FCopyVNo gets 27 and FCopyVNoFill gets 28. With DocumentStatus false they
            // get 26 and 27.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(configData.HeaderColsList.Count(), hfd2.address).colData);


            #region RightGridBill

            // Summary group at address H2 whose seven columns are numbered 1 to 7. It is the only
            // group here that sets ColumnDefinitions to 1.
            HFD hfd3 = new HFD(0);
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 1;
            hfd3.GBName = "Summary";
            hfd3.address = FTabs.H2.ToString();
            int hfd3Total = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDCharges(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDDeductions(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDTotalCharges(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++hfd3Total, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++hfd3Total, hfd3.address).colData);
            #endregion

            // Product-entry group at address H1. It is the only group here that sets
            // RequiredValidation, and it sets it to false.
            HFD hfd4 = new HFD(0);
            hfd4.GBName = "Products";
            hfd4.address = FTabs.H1.ToString();
            hfd4.RequiredValidation = false;
            hfd4.RowDefinitions = 1;
            hfd4.ColSpan = 2;
            int hfd4Total = 0;

            // The counter is incremented before the helper runs, so position 1 is used up even
            // when the helper returns null and no alias column is added. Either way the barcode
            // column gets position 2.
            var isAliasColumn = new CYRARELTransHelper().AddProductAliasColumn(++hfd4Total, hfd4.address);
            if (isAliasColumn != null)
                configData.HeaderColsList.Add(isAliasColumn);

            configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++hfd4Total, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++hfd4Total, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPQty(++hfd4Total, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPRate(++hfd4Total, hfd4.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++hfd4Total, hfd4.address).colData);


            // Groups are registered in the order hfd1 to hfd4, after all their columns are already
            // in HeaderColsList; each column was built with its group's address string.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd4);

            // The single body grid, at address B1, which Functionality later searches for.
            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Products";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.B1.ToString();

            // Every menu item receives the same _icontextMenu, which may be null, and carries the
            // B1 address. Only the third item has its Header set here.
            var menuItemModify = new CustomMenuItem(_icontextMenu, "Modify");
            menuItemModify.address = bfd1.address;
            var menuItemDelete = new CustomMenuItem(_icontextMenu, "Delete");
            menuItemDelete.address = bfd1.address;
            var menuDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuDeleteInvalidRows.address = bfd1.address;
            menuDeleteInvalidRows.Header = "Delete Invalid Rows";

            // The array is sized for exactly three items, placed in slot order: Modify, Delete,
            // then Delete Invalid Rows.
            bfd1._menuItemsList = new CustomMenuItem[3];
            bfd1._menuItemsList[0] = menuItemModify;
            bfd1._menuItemsList[1] = menuItemDelete;
            bfd1._menuItemsList[2] = menuDeleteInvalidRows;
            
            bfd1.RowDefinitions = 2;
            bfd1.ColSpan = 2;
            int bfd1total = 0;

            // bfd1total numbers the body columns 1 to 36 in the order they are added, with
            // FIProduct first and FINarration last.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIProduct(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBaseUnit(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++bfd1total, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new CYRARELRackReadOnly(++bfd1total, bfd1.address, true, false).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICategory(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIType(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIColour(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISize(++bfd1total, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++bfd1total, bfd1.address, false, true).colData);

            // The six pending columns take positions 12 to 17, just before FIQty at 18.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIQty(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIMRP(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIGross(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDisc(++bfd1total, bfd1.address).colData);
            // These two take the next positions after FIDisc, and FIGMD follows them with no gap.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAV(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FINet(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIBarcodes(++bfd1total, bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FINarration(++bfd1total, bfd1.address).colData);
            // Adding bfd1 to BfdList is what allows Functionality to find the B1 grid.
            configData.BfdList.Add(bfd1);
            return configData;
        }

        #endregion

        #region | Functionality |

        /// <summary>
        /// Builds grid behaviour settings from an already filled configData. When no body grid has
        /// the B1 address, it returns an empty list. Otherwise it returns two entries in fixed
        /// order, the pending settings and then the stock-ledger settings, both with address B1.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();

            #region | Products BFD |

            // After a single GetSystemDefinedColumns call there is exactly one match; only the
            // first match's address is used.
            var products = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (products != null && products.Count() > 0)
            {
                ScreenLevelFunctionalityData productsFunctionality = new ScreenLevelFunctionalityData(0);


                // The branch and base column names are given no tab address here, while the item
                // and value columns point at B1.
                TransPendingsData prodScreenLevelPendings = new TransPendingsData(0);

                prodScreenLevelPendings.PendingBranch = FCols.BranchId.ToString();
                prodScreenLevelPendings.PendingBase = FCols.AccountId.ToString();

                // Pending documents are matched per product within the branch and base. The
                // matched quantity is then placed in the grid's MainUnitQty column.
                prodScreenLevelPendings.PendingItem = FCols.ProductId.ToString();
                prodScreenLevelPendings.PendingItemAddress = FTabs.B1.ToString();

                prodScreenLevelPendings.PendingValue = FCols.MainUnitQty.ToString();
                prodScreenLevelPendings.PendingValueAddress = FTabs.B1.ToString();

                prodScreenLevelPendings.PendingType = Convert.ToInt32(PendingType.Item);

                productsFunctionality.address = products[0].address;

                productsFunctionality._screenLevelPendingsList.Add(prodScreenLevelPendings);
                list.Add(productsFunctionality);

                // A second entry for the same grid holds the stock-ledger mapping. Every tab name
                // set on it is B1.
                ScreenLevelFunctionalityData bfd1StockLedger = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData dataprodsLedger = new FTransStockLedgerData(0);


                TellaDex.Helpers.TransConfigHelper transConfig = new TellaDex.Helpers.TransConfigHelper();
                // Uses the menu data captured by the constructor, so the barcode type follows the
                // transaction object that was passed there.
                dataprodsLedger.TransBarcodeType = transConfig.GetERPTransBarcodeTypes(_fmData);
               
                // Unlike the other ledger fields, BinId is given no tab name here.
                dataprodsLedger.BinId = FCols.BinId.ToString();
                // MainUnitQty is both the key and the outgoing quantity, so stock leaves the chosen bin
                // and rack per product row.
                dataprodsLedger.Key = FCols.MainUnitQty.ToString();

                dataprodsLedger.BarcodeId = FCols.ProductId.ToString();
                dataprodsLedger.BarcodeIdTabName = FTabs.B1.ToString();
                dataprodsLedger.OutputQty = FCols.MainUnitQty.ToString();
                dataprodsLedger.OutputQtyTabName = FTabs.B1.ToString();
                // Marks this ledger mapping as belonging to the output tab.
                dataprodsLedger.TabId = StockLedgerTabIds.OutputTab.ToString();

                // The rack column name comes from CYRARELColNames, while every other column name
                // in this mapping comes from FCols.
                dataprodsLedger.RackId = CYRARELColNames.RackId.ToString();
                dataprodsLedger.RackIdTabName = FTabs.B1.ToString();
                dataprodsLedger.Rate = FCols.RATE.ToString();
                dataprodsLedger.RateTabName = FTabs.B1.ToString();

                bfd1StockLedger._screenLevelStockLedgerList.Add(dataprodsLedger);

                bfd1StockLedger.address = FTabs.B1.ToString();
                list.Add(bfd1StockLedger);

            }
            #endregion

            return list;
        }

        #endregion
    }
}
