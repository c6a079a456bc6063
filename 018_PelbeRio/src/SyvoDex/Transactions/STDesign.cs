/*
 * Builds the screen definition for a transaction whose default voucher series is "ST", then
 * describes how its product grid posts to the stock ledger. GetSystemDefinedColumns fills the
 * caller's FTransFeaturesData in place and returns that same object. It sets grid row heights and
 * column widths, four header-side field groups and one body grid of product lines. Functionality
 * reads the BfdList that GetSystemDefinedColumns fills, so it returns an empty list unless a body
 * definition was added first. Which columns appear depends on session flags and on the _zraHelp
 * integration check, which is read twice.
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

namespace SyvoDex.Transactions
{
    public class STDesign
    {
        #region Variables

        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;

        #endregion

        /// <summary>
        /// Takes an untyped object so that callers can pass any screen; only its IFContextMenu side
        /// is kept.
        /// </summary>
        public STDesign(object obj)
        {
            // `as` yields null instead of throwing when obj does not implement IFContextMenu, so
            // both body menu items can be built with a null handler.
            _icontextMenu = obj as IFContextMenu;
        }

        #region Configuration

        /// <summary>
        /// Appends to DesignList, HeaderColsList, HfdList and BfdList without clearing them first,
        /// so anything already in those lists stays ahead of these entries.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "ST";

            // Each entry sets either Row or Col, leaving the other property at its default: three
            // rows with heights 35, 15 and 50, then two columns with widths 70 and 30.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            var hfd_header = new HFD(0);
            hfd_header.GBName = "Header";
            hfd_header.RowDefinitions = 0;
            hfd_header.ColumnDefinitions = 0;
            hfd_header.address = FTabs.Header.ToString();
            // colSeq is pre-incremented before each use, so the first header column (FIDate) gets
            // 1. One counter runs across all four header groups, so any optional column shifts
            // every later number. For example, with EnableProductAlias off, AccProductCode takes
            // the number the alias column would have had.
            int colSeq = 0;
            configData.HeaderColsList.Add(new FIDate(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FITime(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++colSeq, hfd_header.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // colSeq is passed by value, so this call cannot advance it. FILocation next takes
                // the number that follows FIBranch's, whatever this call inserted.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd_header.address, colSeq));
            }

            configData.HeaderColsList.Add(new FILocation(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++colSeq, hfd_header.address).colData);

            // These columns sit after the source location and storage bin. AccERPToStorageBin
            // pairs with the ToBinId column that Functionality uses as the receiving bin.
            configData.HeaderColsList.Add(new AccERPSTToBranch(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new AccERPToLocation(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new AccERPToStorageBin(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++colSeq, hfd_header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++colSeq, hfd_header.address).colData);

            // The summary group sits at address H2 in the second layout column (ColumnDefinitions
            // 1) and holds the round-off and bill-value fields.
            var hfd_summary = new HFD(0);
            hfd_summary.RowDefinitions = 0;
            hfd_summary.ColumnDefinitions = 1;
            hfd_summary.GBName = "Summary";
            hfd_summary.address = FTabs.H2.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++colSeq, hfd_summary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++colSeq, hfd_summary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++colSeq, hfd_summary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++colSeq, hfd_summary.address).colData);

            // The products header group spans both layout columns and sits in layout row 1.
            // RequiredValidation is switched off for it.
            var hfd_prod = new HFD(0);
            hfd_prod.GBName = "Products";
            hfd_prod.address = FTabs.H1.ToString();
            hfd_prod.RequiredValidation = false;
            hfd_prod.RowDefinitions = 1;
            hfd_prod.ColSpan = 2;

            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++colSeq, hfd_prod.address).colData);
            }

            configData.HeaderColsList.Add(new AccProductCode(++colSeq, hfd_prod.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++colSeq, hfd_prod.address).colData);

            // The two multi-unit checks read the same flag. AccHHUnitId and AccHHCF therefore come
            // before FHQty and AccHHQtyInBase after it, and all three appear or are left out
            // together.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++colSeq, hfd_prod.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++colSeq, hfd_prod.address).colData);
            }

            configData.HeaderColsList.Add(new FHQty(++colSeq, hfd_prod.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++colSeq, hfd_prod.address).colData);
            }

            configData.HeaderColsList.Add(new FHeaderRate(++colSeq, hfd_prod.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++colSeq, hfd_prod.address).colData);

            // This group at address H0 sets only its address. It carries the inclusive flag, the
            // optional document attachment and AccERPDoNotAppendQty.
            var picthfd = new HFD(0);
            picthfd.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new AccInclusive(++colSeq, picthfd.address, false).colData);

            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++colSeq, picthfd.address).colData);
            }

            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++colSeq, picthfd.address).colData);

            // Groups are added in the order H0, Header, Summary, Products, unlike the order their
            // columns were created. Each column is tied to its group by the address string passed
            // to its constructor.
            configData.HfdList.Add(picthfd);
            configData.HfdList.Add(hfd_header);
            configData.HfdList.Add(hfd_summary);
            configData.HfdList.Add(hfd_prod);

            // The single body grid of product rows lives at the Body address and asks for a
            // footer.
            var bfd_prod = new BFD(1);
            bfd_prod.TabName = "Products";
            bfd_prod.RequiredFooter = 1;
            bfd_prod.address = FTabs.Body.ToString();

            // Each call creates a new AccERPTransHelper. The same check is made again below to
            // make the product cell editable, so the default row and the editable product column
            // go together when both checks return the same result.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                bfd_prod.RequiredDefaultRow = 1;
            }

            // The second argument is the command key that the context-menu handler receives. Both
            // items are bound to the Body grid address so that they act on its rows. Only the second
            // item gets a display header.
            var ItemsLis = new CustomMenuItem(_icontextMenu, "Delete");
            ItemsLis.address = bfd_prod.address;
            var ItemReload = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            ItemReload.address = bfd_prod.address;
            ItemReload.Header = "Delete Invalid Rows";
            bfd_prod._menuItemsList = new CustomMenuItem[] { ItemsLis, ItemReload };

            bfd_prod.RowDefinitions = 2;
            bfd_prod.ColSpan = 2;

            // Every body column takes bodyColsList.Count() as its index before being added, so
            // indices run 0, 1, 2… with no gaps. The product column reads the count before it is
            // added, and nothing is added in between, so it gets 0. FIBaseUnit then gets 1, and
            // with multi-units on, AccBUnitId gets 2 and AccBCF gets 3.
            var prodCol = new FIProduct(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData;

            // When row adding is allowed, the product cell becomes editable and holds the product's
            // id, which the Add writes, as the purchase voucher's does.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                prodCol.DataType = FDataTypes._DataGridRepoGItemProduct.ToString();
                prodCol.IsReadOnly = false;
            }

            bfd_prod.bodyColsList.Add(prodCol);
            bfd_prod.bodyColsList.Add(new FIBaseUnit(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd_prod.bodyColsList.Add(new AccBUnitId(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
                bfd_prod.bodyColsList.Add(new AccBCF(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            }

            bfd_prod.bodyColsList.Add(new FIProductHSN(bfd_prod.bodyColsList.Count(), bfd_prod.address, false).colData);
            // The pending voucher number, pending quantity and pending balance come before the
            // entered quantity FIQty.
            bfd_prod.bodyColsList.Add(new FPendingVNo(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FPendingQty(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FPendingBalanceQty(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIQty(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd_prod.bodyColsList.Add(new AccBQtyInBase(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            }

            // Rate, gross, MRP values, two discount pairs and AccGMD come before FIAV. After it
            // come the CGST, SGST and IGST rate-and-amount pairs, then the net amount and
            // narration.
            bfd_prod.bodyColsList.Add(new FIRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccGross(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIMRP(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIMRPAmount(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIDiscRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIDisc(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIAddlDiscRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIAddlDisc(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccGMD(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIAV(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FICGSTRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccCGST(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FISGSTRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccSGST(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FIIGSTRate(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccIGST(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new AccNet(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);
            bfd_prod.bodyColsList.Add(new FINarration(bfd_prod.bodyColsList.Count(), bfd_prod.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // These columns are appended after FINarration. The list passed in already holds
                // every body column added above.
                bfd_prod.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd_prod.address, bfd_prod.bodyColsList));
            }

            configData.BfdList.Add(bfd_prod);

            // Returns the same instance that was passed in and filled.
            return configData;
        }

        #endregion

        #region ST - Screen Level Functionality

        /// <summary>
        /// Returns either no entries or exactly one entry, bound to the Body grid, which carries
        /// two stock-ledger records.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> prodsL = new List<ScreenLevelFunctionalityData>();

            // Only checks that some body definition exists, not which one, so any earlier BfdList
            // entry is enough to produce the ledger data.
            if (configData.BfdList.Count > 0)
            {
                var prodsF = new ScreenLevelFunctionalityData(0);
                prodsF.address = FTabs.Body.ToString();

                // The first record uses OutputQty against the Header's FStorageBinId bin. The
                // second uses InputQty against the Header's ToBinId bin. Both read the product
                // from ProductName and the rate from RATE in the Body.
                var stockLedger = new FTransStockLedgerData(0);
                // GetTransactionQtyType is called four times, each on a new
                // AccERPScreenConfigData, and its result serves both as each record's Key and as
                // the name of its quantity column.
                stockLedger.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger.BarcodeId = FCols.ProductName.ToString();
                stockLedger.BinId = FCols.FStorageBinId.ToString();
                stockLedger.BinIdTabName = FTabs.Header.ToString();
                stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedger.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger.OutputQtyTabName = FTabs.Body.ToString();
                stockLedger.TabId = StockLedgerTabIds.ACC.ToString();
                stockLedger.Rate = FCols.RATE.ToString();
                stockLedger.RateTabName = FTabs.Body.ToString();
                prodsF._screenLevelStockLedgerList.Add(stockLedger);

                // The second record names the same quantity column as the first, so a Body row
                // with quantity 5 shows 5 as output against FStorageBinId and 5 as input against
                // ToBinId.
                var stockLedger2 = new FTransStockLedgerData(0);
                stockLedger2.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger2.BarcodeId = FCols.ProductName.ToString();
                stockLedger2.BinId = AccERPColNames.ToBinId.ToString();
                stockLedger2.BinIdTabName = FTabs.Header.ToString();
                stockLedger2.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedger2.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger2.InputQtyTabName = FTabs.Body.ToString();
                stockLedger2.TabId = StockLedgerTabIds.ACC.ToString();
                stockLedger2.Rate = FCols.RATE.ToString();
                stockLedger2.RateTabName = FTabs.Body.ToString();
                prodsF._screenLevelStockLedgerList.Add(stockLedger2);

                // Both records go into this one entry's _screenLevelStockLedgerList before the
                // entry is added to the result.
                prodsL.Add(prodsF);
            }

            return prodsL;
        }

        #endregion
    }
}
