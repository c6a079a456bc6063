/*
 * Builds the screen configuration for a transaction whose pendings are typed as
 * PendingType.ERPStockTransfer, moving products from BranchId to ToBranchId.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with grid sizing, four header
 * field groups and one products body grid carrying a context menu. Functionality then reads that
 * same object back, finds the body grid by its FTabs.B1 address and attaches pending tracking and
 * stock ledger settings to it. Functionality therefore depends on a B1 body already being in
 * BfdList, normally put there by GetSystemDefinedColumns. The constructor captures the context
 * menu and the menu item data that those two methods later use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public class RGFSTTBDesign
    {
        /// <summary>
        /// Handed to every CustomMenuItem built for the body grid; it stays null when the
        /// constructor's argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, to pick the stock ledger barcode types.
        /// </summary>
        private LandevelMenuItemData _fmData;

        /// <summary>
        /// Accepts any object; when it is not a LandevelBaseTrans, an empty LandevelMenuItemData is
        /// used so _fmData is never null. The context menu may still be null if obj does not
        /// implement IFContextMenu.
        /// </summary>
        public RGFSTTBDesign(object obj)
        {
            var baseTrns = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (baseTrns != null)
            {
                _fmData = baseTrns.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        /// <summary>
        /// Mutates and returns the same configData instance. Every step only appends to its lists,
        /// so a second call on the same object adds a second copy of each design row, header group
        /// and body grid.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region configdata

            configData.DefaultVS = "STB";
            // Rows 0 to 2 and columns 0 to 1 are sized here; HFDHeader and the body grid use
            // ColSpan 2 to stretch across both defined columns.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #endregion

            #region Header

            // Each header group keeps its own counter (i, j, k, d), so column positions restart at
            // 1 within each group address rather than running across the whole header.
            var i = 0;

            var headerHfd1 = new HFD(0)
            {
                address = FTabs.Header.ToString()
            };

            // Pre-increment gives the first column position 1, not 0.
            configData.HeaderColsList.Add(new FIInclusive(++i, headerHfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++i, headerHfd1.address).colData);
            // The attachment column exists only when the session's DocumentStatus flag is set.
            // When it is false, the counter is not advanced, so FIsEWaybill takes position 3
            // instead of 4 and FEWaybillDetails takes 4 instead of 5.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, headerHfd1.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++i, headerHfd1.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++i, headerHfd1.address).colData);

            //-----Above Products Details------//
            var headerHfd2 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.HeaderDetails.ToString()
            };

            var j = 0;
            configData.HeaderColsList.Add(new FIDate(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++j, headerHfd2.address).colData);
            // The ToBranchId this column feeds is the destination branch that Functionality uses
            // for PendingBranch and PendingToBranch.
            configData.HeaderColsList.Add(new CYRARELToBranch(++j, headerHfd2.address, "To Branch", false, true).colData);
            // The contra account lookup is restricted to the MstTypeGroups.SalesTypes group and
            // labelled "Sales A/C".
            configData.HeaderColsList.Add(new FIContraAccount(++j, headerHfd2.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesTypes)).colData);
            configData.HeaderColsList.Add(new FITaxClass(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++j, headerHfd2.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++j, headerHfd2.address, true, "BBrowse").colData);

            //-------Float Side---------//
            var headerHfd3 = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H2.ToString()
            };

            // These four summary columns share the H2 address. The group differs from headerHfd2
            // in its ColumnDefinitions value (1 instead of 0).
            var k = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++k, headerHfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++k, headerHfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++k, headerHfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++k, headerHfd3.address).colData);

            //---Product Grid----//
            var HFDHeader = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColSpan = 2
            };

            var d = 0;

            var template = new CYRARELTransHelper();
            // The counter advances even when the helper returns no column. In that case position 1
            // is left unused and the barcode column still gets 2.
            var aliasColumnData = template.AddProductAliasColumn(++d, HFDHeader.address);

            if (aliasColumnData != null)
            {
                configData.HeaderColsList.Add(aliasColumnData);
            }

            configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++d, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++d, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++d, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++d, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++d, HFDHeader.address).colData);

            // Columns are linked to their group only through the address string, so the groups can
            // be registered after their columns have been added.
            configData.HfdList.Add(headerHfd1);
            configData.HfdList.Add(headerHfd2);
            configData.HfdList.Add(headerHfd3);
            configData.HfdList.Add(HFDHeader);

            #endregion

            #region Body

            // The body grid's address is FTabs.B1. Functionality and the stock ledger settings
            // look the grid up by this same address.
            var bfd = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };
            bfd.ColSpan = 2;

            // All three menu items carry the grid's address so their actions apply to this grid.
            // Only the third overrides its Header text.
            var Modify = new CustomMenuItem(_icontextMenu, "Modify") { address = bfd.address };
            var Delete = new CustomMenuItem(_icontextMenu, "Delete") { address = bfd.address };
            var deleteinvalidrows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bfd.address, Header = "Delete Invalid Rows" };
            // Replaces whatever menu list the BFD held with exactly these three items.
            bfd._menuItemsList = new CustomMenuItem[] { Modify, Delete, deleteinvalidrows };

            bfd.RowDefinitions = 2;
            // Body columns are numbered from 1 (FIProduct) through 36 (FINarration), in the order
            // they are added below.
            var j1 = 0;
            bfd.bodyColsList.Add(new FIProduct(++j1, bfd.address).colData);

            bfd.bodyColsList.Add(new FIBaseUnit(++j1, bfd.address).colData);

            bfd.bodyColsList.Add(new FIProductHSN(++j1, bfd.address, false).colData);
            // The rack column is read-only in the grid, yet the stock ledger reads RackId per row
            // from B1.
            bfd.bodyColsList.Add(new CYRARELRackReadOnly(++j1, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(++j1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FPendingVNo(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGross(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDiscRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGMD(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++j1, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++j1, bfd.address).colData);
            // The grid is registered only after its menu and columns are set. Functionality finds
            // it here by address.
            configData.BfdList.Add(bfd);

            #endregion

            return configData;
        }

        /// <summary>
        /// Returns an empty list when configData has no body at FTabs.B1. Otherwise it returns a
        /// single entry that carries one pending rule and one stock ledger rule.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            // ToArray never yields null, so the null test in the next check never fails; the Count
            // test is what guards against a missing B1 grid.
            var bfd = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();

            #region ScreenLevel Pendings

            // If several bodies share the B1 address, only the first one's address is used below.
            if (bfd != null && bfd.Count() > 0)
            {
                var screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);

                // Pending quantity is tracked per product from BranchId to ToBranchId using the MainUnitQty
                // column of the products grid.
                var sldata1 = new TransPendingsData(0)
                {
                    PendingBranch = CYRARELColNames.ToBranchId.ToString(),
                    PendingBase = FCols.BranchId.ToString(),
                    PendingItem = FCols.ProductId.ToString(),
                    PendingItemAddress = FTabs.B1.ToString(),
                    PendingValue = FCols.MainUnitQty.ToString(),
                    PendingValueAddress = FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(PendingType.ERPStockTransfer),
                    PendingToBranch = CYRARELColNames.ToBranchId.ToString()
                };
                // Ties both the pending rule and the stock ledger rule to the grid found above.
                screenLevelFunctionalityData.address = bfd[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(sldata1);

                #endregion

                #region StockLedger

                // Maps stock ledger fields to column names and the tab each one lives in: product,
                // quantity, rack and rate come from the B1 grid rows.
                var SLdata1 = new FTransStockLedgerData(0);
                var transConfigHelper = new TransConfigHelper();
                // When the constructor received something other than a LandevelBaseTrans, the
                // value passed here is the empty LandevelMenuItemData it created.
                SLdata1.TransBarcodeType
                    = transConfigHelper.GetERPTransBarcodeTypes(_fmData);
                SLdata1.Key = FCols.MainUnitQty.ToString();
                SLdata1.BarcodeId = FCols.ProductId.ToString();
                SLdata1.BarcodeIdTabName = FTabs.B1.ToString();
                SLdata1.RackId = CYRARELColNames.RackId.ToString();
                SLdata1.RackIdTabName = FTabs.B1.ToString();
                SLdata1.BinId = CYRARELColNames.BinId.ToString();
                // Bin is read from the HeaderDetails group, where the CYRARELStorageBin column was
                // added, so one bin applies to the whole document. Rack is read per row.
                SLdata1.BinIdTabName = FTabs.HeaderDetails.ToString();
                // MainUnitQty feeds both the key and the output quantity, so the transfer posts as stock
                // going out of the source branch.
                SLdata1.OutputQty = FCols.MainUnitQty.ToString();
                SLdata1.OutputQtyTabName = FTabs.B1.ToString();
                // The rate is taken per row from the products grid's RATE column.
                SLdata1.Rate = FCols.RATE.ToString();
                SLdata1.RateTabName = FTabs.B1.ToString();
                SLdata1.TabId = StockLedgerTabIds.TabId4.ToString();

                screenLevelFunctionalityData._screenLevelStockLedgerList.Add(SLdata1);
                // The entry is added only after both of its lists are filled, and only inside the
                // B1 check.
                screenLevelFunctionalityDataList.Add(screenLevelFunctionalityData);

                #endregion
            }

            return screenLevelFunctionalityDataList;
        }
    }
}
