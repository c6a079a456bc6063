/*
 * Builds the layout and stock behaviour of a sale transaction screen against one customer account.
 * The constructor takes the context-menu owner and menu data from the object it is given.
 * GetSystemDefinedColumns fills an FTransFeaturesData with header groups and one product grid.
 * Functionality then reads the same configData to attach a stock-ledger mapping to that grid.
 * Functionality only returns an entry when BfdList already has one, so it should run after
 * GetSystemDefinedColumns.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class RGFDLAgPOSDesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu; it is handed to
        /// each CustomMenuItem of the product grid.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction: it is either the base transaction's FMData or a fresh
        /// empty instance.
        /// </summary>
        FusilMenuItemData _fmData;
        /// <summary>
        /// Queried twice in GetSystemDefinedColumns; when IntegrationTypeValidation is true, extra
        /// header and body columns are appended.
        /// </summary>
        ZRAHelper _zraHelp = new ZRAHelper();

        /// <summary>
        /// Both casts use `as`, so a null or unrelated obj leaves the fields at their fallbacks
        /// instead of throwing.
        /// </summary>
        public RGFDLAgPOSDesign(Object obj)
        {
            FusilBaseTrans brBasTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (brBasTrans != null)
            {
                _fmData = brBasTrans.FMData;

            }
            else
            {
                _fmData = new FusilMenuItemData();
            }
        }


        /// <summary>
        /// Appends to the lists of the configData it receives and returns that same instance;
        /// nothing is cleared first, so a second call on one instance adds every column and group
        /// again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = GeneralConstants.TrListViews.DLAPOS.ToString();
            // Two design rows are registered, with heights 40 and 60.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 60 });

            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.Header.ToString();
            // One counter numbers all header columns across the Header, H2 and H0 groups. Without
            // the optional columns, Date is 1, Remarks is 18, the summary columns are 19 to 22,
            // and EWaybill details end at 26.
            int counter = 0;

            configData.HeaderColsList.Add(new FIDate(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++counter, hfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // counter is an int passed by value, so the helper cannot advance it; Location
                // gets counter + 1 whatever number of exchange-rate columns comes back.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, counter));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++counter, hfd.address).colData);
            // The account picker is tied to the Customer master type group, converted from the
            // enum to its integer value.
            configData.HeaderColsList.Add(new FIAccount(++counter, hfd.address, true, Convert.ToInt32(MstTypeGroups.Customer)).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++counter, hfd.address).colData);

            configData.HeaderColsList.Add(new CYRARELCustomerId(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustName(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustMobileNo(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress1(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress2(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress3(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustGSTN(++counter, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++counter, hfd.address).colData);

            // Round-off and bill-value columns are placed under the H2 address and continue the
            // shared counter.
            HFD hfd1 = new HFD(0);
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 1;
            hfd1.GBName = "Summary";
            hfd1.address = FTabs.H2.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++counter, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++counter, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++counter, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++counter, hfd1.address).colData);

            HFD hfd2 = new HFD(0);
            hfd2.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIInclusive(++counter, hfd2.address).colData);
            // A session-level flag; when it is false the attachment column is left out and the
            // columns after it number one lower.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++counter, hfd2.address).colData);

            }
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++counter, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++counter, hfd2.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++counter, hfd2.address).colData);

            // hfd2 is added before hfd, so the H0 group sits at index 0 of HfdList and Header at
            // index 1.
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd);

            // The single product grid lives at B1, spans two columns and needs a footer; every
            // body column and menu below uses this address.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            bfd.ColSpan = 2;

            // Each menu item is built with the same context-menu owner and pointed at B1, so its
            // actions apply to the product grid.
            CustomMenuItem modMenu = new CustomMenuItem(_icontextMenu, GeneralConstants.TrMenu.Modify.ToString());
            modMenu.address = bfd.address;
            CustomMenuItem delMenu = new CustomMenuItem(_icontextMenu, GeneralConstants.TrMenu.Delete.ToString());
            delMenu.address = bfd.address;

            CustomMenuItem DeleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, GeneralConstants.TrMenu.DeleteInvalidRows.ToString());
            DeleteInvalidRowsMenu.Header = "Delete Invalid Rows";
            DeleteInvalidRowsMenu.address = bfd.address;
            // Menu order here is Modify, Delete, Delete Invalid Rows.
            bfd._menuItemsList = new CustomMenuItem[] { modMenu, delMenu, DeleteInvalidRowsMenu };

            bfd.RowDefinitions = 1;
            // Body numbering has its own counter and starts again at 1, apart from the header
            // counter.
            int sno = 0;
            bfd.bodyColsList.Add(new FENLATROProduct(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new VELTERELArticleFormulaColumn(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++sno, bfd.address, false).colData);

            bfd.bodyColsList.Add(new FIBrand(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubType(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(++sno, bfd.address, true, true).colData);

            // When the expiry-date feature is on, the column is inserted here and every later body
            // column moves up by one.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++sno, bfd.address, true).colData);
            }

            bfd.bodyColsList.Add(new FIPartNo(++sno, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FPendingVNo(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROQty(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELBarcodesAdd(++sno, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELGross(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++sno, bfd.address).colData);

            bfd.bodyColsList.Add(new FENLATRODisc(++sno, bfd.address).colData);

            bfd.bodyColsList.Add(new FENLATROAddlDiscRate(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROAddlDisc(++sno, bfd.address).colData);

            bfd.bodyColsList.Add(new RGFGMD(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIAV(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFICGSTRate(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFCGST(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFSGST(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFIGST(++sno, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELNet(++sno, bfd.address).colData);
            // The storage-bin cell is set up with the Combo data type.
            bfd.bodyColsList.Add(new RGFBStorageBin(++sno, bfd.address, FDataTypes.Combo.ToString(), false).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(++sno, bfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list built so far, and whatever it returns is
                // appended after Narration.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }

            // Exactly one body grid is added, and Functionality relies on this to produce its
            // output.
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Returns an empty list when configData has no body grid, and one entry otherwise.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityDataList = new List<ScreenLevelFunctionalityData>();

            int hfdCnt = configData.HfdList.Count();
            if (configData.BfdList.Count > 0)
            {

                ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
                screenLevelFunc.address = FTabs.B1.ToString();
                // Maps the ledger onto B1 columns: Barcodes as the barcode list, ProductId as the
                // barcode id, Qty as both key and output quantity, and Rate as the rate, under the
                // Sale barcode type and ledger tab.
                FTransStockLedgerData stockLedgerData = new FTransStockLedgerData(0);
                stockLedgerData.TransBarcodeType = "Sale";
                stockLedgerData.BarcodeList = FCols.Barcodes.ToString();
                stockLedgerData.Key = FCols.Qty.ToString();
                stockLedgerData.BarcodeId = FCols.ProductId.ToString();
                stockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
                stockLedgerData.OutputQty = FCols.Qty.ToString();
                stockLedgerData.OutputQtyTabName = FTabs.B1.ToString();
                stockLedgerData.TabId = StockLedgerTabIds.Sale.ToString();
                stockLedgerData.Rate = FCols.Rate.ToString();
                stockLedgerData.RateTabName = FTabs.B1.ToString();

                // The bin column name comes from CYRARELColNames, not FCols, because this
                // screen's grid uses its own storage-bin column.
                stockLedgerData.BinId = CYRARELColNames.BBinId.ToString();
                stockLedgerData.BinIdTabName = FTabs.B1.ToString();

                screenLevelFunc.address = FTabs.B1.ToString();

                // The only ledger mapping attached to the B1 screen entry.
                screenLevelFunc._screenLevelStockLedgerList.Add(stockLedgerData);
                functionalityDataList.Add(screenLevelFunc);

            }
            return functionalityDataList;
        }
    }
}
