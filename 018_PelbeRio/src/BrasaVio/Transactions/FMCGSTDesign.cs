/*
 * Builds the layout and behaviour settings for a product transaction screen that moves stock from
 * one branch, location and bin to another. GetSystemDefinedColumns fills the passed config with
 * grid sizes, three header groups (Header, Summary, Footer) and one product body grid, and then
 * returns the same object. Functionality reads that filled config and pairs an outgoing and an
 * incoming stock-ledger entry for the body grid. Functionality gives an empty list unless
 * GetSystemDefinedColumns has already added a body grid, so it must run second. The menu target
 * and the menu data passed to the constructor are kept for these two calls.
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

namespace BrasaVio.Transactions
{
    public class FMCGSTDesign
    {
        /// <summary>
        /// Decides whether the extra multi-currency header columns and the extra body columns are
        /// added; it is read twice while the layout is built.
        /// </summary>
        ZRAHelper _zraHelp;
        /// <summary>
        /// Menu data for this screen, handed to the barcode-type lookup in Functionality.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Target for the body grid's context-menu items; stays null when the constructor's object
        /// does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;

        public FMCGSTDesign(object obj, LandevelMenuItemData fmData)
        {
            _fmData = fmData;
            // The as cast gives null instead of throwing when obj is of another type, and that
            // null is then passed on to both CustomMenuItem instances.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Appends to the lists already in configData rather than replacing them, so calling it
        /// twice on one object would add every group and column a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "ST";

            // Three row heights (35, 15, 50) and two column widths (70, 30) each add up to 100;
            // the body grid below spans both columns through ColSpan 2.
            configData.DesignList.AddRange(
           new List<TransConfigDesignData>
           {
                   new TransConfigDesignData()
                   {
                        Row = 0,
                        RowHeight = 35,
                   },
                   new TransConfigDesignData()
                   {
                        Row = 1,
                        RowHeight = 15
                   },
                   new TransConfigDesignData()
                   {
                        Row = 2,
                        RowHeight = 50
                   },
               new TransConfigDesignData()
               {
                   Col = 0,
                   ColWidth = 70
               },
               new TransConfigDesignData()
               {
                   Col = 1,
                   ColWidth = 30
               }
           });
            //HFD Changes
            HFD hfd = new HFD(0);
            // Header columns are not stored inside the group. They all go into the one flat
            // HeaderColsList, and only the address string passed to each column ties it to this
            // group.
            hfd.GBName = "Header";

            #region HFD Header

            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.Header.ToString();
            // A single running counter numbers the columns of all three header groups. Header
            // starts at 1, and Summary and Footer carry on from wherever Header stopped.
            int index = 0;
            // The prefix ++ gives the date column 1 and the branch column 2.
            configData.HeaderColsList.Add(new FIDate(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++index, hfd.address).colData);

            //Multicurrency Changes
            if (_zraHelp.IntegrationTypeValidation())
            {
                // index goes in by value, so the columns returned here do not move the counter.
                // The location column on the next line still gets 3 whether or not this branch
                // runs.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, index));
            }

            // From here the from-side fields (location, bin) come first and the to-side fields
            // (branch, location, bin) follow. Functionality later reads a to-bin field for its
            // incoming entry.
            configData.HeaderColsList.Add(new FMCGLocation(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSTToBranch(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGToLocation(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGToStorageBin(++index, hfd.address).colData);
            // The contra account column gets a flag, a display label and the SalesAccounts group
            // converted to an int.
            configData.HeaderColsList.Add(new FMCGContraAccount(++index, hfd.address, true, "Sales A/C", System.Convert.ToInt32(MstTypeGroups.SalesAccounts)).colData);
            // Each tax type has its own account column: CGST, SGST, IGST and cess, followed by
            // round-off.
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++index, hfd.address).colData);
            // Each discount type (normal, additional, special) comes as a set of four columns:
            // percentage, percentage fill, amount and amount fill.
            configData.HeaderColsList.Add(new FIDiscPercentage(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++index, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++index, hfd.address).colData);

            // The group is added only after its columns are listed. The order of HfdList and of
            // HeaderColsList is independent, and only the shared address links the two.
            configData.HfdList.Add(hfd);
            #endregion

            #region Tax Summary

            HFD TaxH = new HFD(0);

            hfd.RowDefinitions = 0;
            // The Summary group takes ColumnDefinitions 1, while the Header group above was given
            // 0.
            TaxH.ColumnDefinitions = 1;
            TaxH.GBName = "Summary";

            // A separate address keeps these totals apart from the Header group, even though they
            // go into the same HeaderColsList.
            TaxH.address = FTabs.H0.ToString();

            // Numbering continues from the last Header column. With 36 Header columns and no
            // multi-currency columns, this first Summary column gets 37.
            configData.HeaderColsList.Add(new FICDCharges(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPCess(++index, TaxH.address).colData);
            configData.HeaderColsList.Add(new FINPCessPer1KAmount(++index, TaxH.address).colData);


            // Summary is the second HFD entry, after Header and before Footer.
            configData.HfdList.Add(TaxH);


            #endregion

            #region HFD Footer

            HFD hfdFT = new HFD(0);

            // The Footer group has no name set, unlike the other two groups, and it holds mostly
            // option and action columns.
            hfdFT.address = FTabs.H1.ToString();

            configData.HeaderColsList.Add(new FIPay(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++index, hfdFT.address).colData);
            // The session flag is read once, while the design is built. When it is false, every
            // later footer column gets a number one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++index, hfdFT.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FIDonotPostLedger(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FMCGIneligibleITC(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FMCGHSNTaxSummary(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FMCGGenerateBatch(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++index, hfdFT.address).colData);
            configData.HeaderColsList.Add(new FMCGCalculateAllDiscByGross(++index, hfdFT.address).colData);
            configData.HfdList.Add(hfdFT);

            #endregion

            #region BFD Data

            // The product grid has its own counter and address, so its column numbers start again
            // at 1 and do not follow the header numbers.
            BFD bfd = new BFD(1);

            bfd.TabName = "Products";
            // RequiredFooter and RequiredDefaultRow are both set to 1 for this grid.
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;
            // This item sets no Header text, while the second item sets its display text
            // explicitly. Both items are tied to the body address, so they act on the product
            // grid.
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, "Delete");
            menuItem.address = bfd.address;
            CustomMenuItem menuItem1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuItem1.address = bfd.address;
            menuItem1.Header = "Delete Invalid Rows";
            // The array replaces any menu items the BFD already had rather than adding to them.
            bfd._menuItemsList = new CustomMenuItem[]
            {menuItem,
             menuItem1
            };

            int indexBD = 0;
            bfd.RequiredDefaultRow = 1;
            // The product comes first, then its batch and that batch's balance quantity. The batch
            // id is what Functionality uses as the barcode key.
            bfd.bodyColsList.Add(new FMCGFIProduct(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGBatchNo(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGBatchBalQty(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++indexBD, bfd.address).colData);
            // The false passed here, and to the free-quantity and piece-rate columns below, is a
            // constructor option of those column types.
            bfd.bodyColsList.Add(new FIProductHSN(++indexBD, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGProductCF(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNo(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++indexBD, bfd.address).colData);
            // Quantities come as case, piece and base-unit values, first for billed stock and then
            // for free stock, with a combined total after them. TotalQty is the key Functionality
            // uses.
            bfd.bodyColsList.Add(new FMCGCQty(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPQty(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGQtyInBu(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCFreeQty(++indexBD, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGPFreeQty(++indexBD, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGFreeQtyInBu(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCPTotalQty(++indexBD, bfd.address).colData);
            // Case and piece rates sit next to each other because each stock-ledger entry in
            // Functionality needs both rates to value its case and piece quantities.
            bfd.bodyColsList.Add(new FMCGCRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPRate(++indexBD, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGGross(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRP(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRPAmount(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new DiscRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new DiscPerPiece(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new Disc(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new AddlDiscRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new AddlDisc(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGSplDiscRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGSplDisc(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGTransMFGDate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGTransExpDate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGMD(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new AV(++indexBD, bfd.address).colData);
            // Each GST type has a rate column and an amount column: CGST, SGST, IGST and cess,
            // plus the cess-per-thousand pair.
            bfd.bodyColsList.Add(new CGSTRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new SGSTRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new IGSTRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessRate(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCess(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KQty(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KAmount(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++indexBD, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGFINarration(++indexBD, bfd.address).colData);

            //ZRA Changes
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper gets the full body list, so the columns it returns are appended after
                // the narration column and can be based on what is already there.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }
            // The body grid is added only once all of its columns, including any optional ones,
            // are in place.
            configData.BfdList.Add(bfd);

            #endregion
            return configData;
        }

        /// <summary>
        /// Takes the config filled by GetSystemDefinedColumns and returns at most one entry. That
        /// entry is for the product grid and carries two stock-ledger rules.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityCls = new List<ScreenLevelFunctionalityData>();

            int count = configData.HfdList.Count();

            // With no body grid there is nothing to attach stock handling to, so the method
            // returns an empty list.
            if (configData.BfdList.Count > 0)
            {
                // The entry is bound to the Body address, the same address the product grid was
                // given.
                ScreenLevelFunctionalityData screenLevelFunctionality = new ScreenLevelFunctionalityData(0);
                screenLevelFunctionality.address = FTabs.Body.ToString();
                //Product wise stock available
                FTransStockLedgerData obj = new FTransStockLedgerData(0);
                {
                    // The barcode types come from the menu data given to the constructor, so
                    // different menus can give different types.
                    obj.TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData);
                    obj.Key = FMCGCols.TotalQty.ToString();
                    obj.BarcodeId = FMCGCols.BatchId.ToString();
                    obj.BinId = FCols.BinId.ToString();
                    obj.BinIdTabName = FTabs.Header.ToString();
                    obj.BarcodeIdTabName = FTabs.Body.ToString();
                    obj.OutputQty = FMCGCols.CaseQty.ToString();
                    obj.OutputQtyTabName = FTabs.Body.ToString();
                    obj.Rate = FMCGCols.CaseRate.ToString();
                    obj.RateTabName = FTabs.Body.ToString();
                    obj.OutputPieceQty = FMCGCols.PieceQty.ToString();
                    obj.OutputPieceQtyTabName = FTabs.Body.ToString();
                    obj.PieceRate = FMCGCols.PieceRate.ToString();
                    obj.PieceRateTabName = FTabs.Body.ToString();
                    // The TabId marks this rule as working per product.
                    obj.TabId = StockLedgerTabIds.Product.ToString();
                    screenLevelFunctionality._screenLevelStockLedgerList.Add(obj);
                    // The second rule is the incoming side. It uses the same key and batch id, but
                    // takes the Header's ToBinId and fills input quantities instead of output
                    // quantities.
                    FTransStockLedgerData obj1 = new FTransStockLedgerData(0);
                    {
                        obj1.TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData);
                        obj.BinId = FCols.BinId.ToString();
                        obj1.Key = FMCGCols.TotalQty.ToString();
                        obj1.BarcodeId = FMCGCols.BatchId.ToString();
                        // This is the only field where the two rules take a different column:
                        // ToBinId instead of BinId, both read from the Header.
                        obj1.BinId = FMCGCols.ToBinId.ToString();
                        obj1.BinIdTabName = FTabs.Header.ToString();
                        obj1.BarcodeIdTabName = FTabs.Body.ToString();
                        obj1.InputQty = FMCGCols.CaseQty.ToString();
                        obj1.TabId = StockLedgerTabIds.Product.ToString();
                        obj1.InputQtyTabName = FTabs.Body.ToString();
                        obj1.Rate = FMCGCols.CaseRate.ToString();
                        obj1.RateTabName = FTabs.Body.ToString();
                        obj1.InputPieceQty = FMCGCols.PieceQty.ToString();
                        obj1.TabId = StockLedgerTabIds.Product.ToString();
                        obj1.InputPieceQtyTabName = FTabs.Body.ToString();
                        obj1.PieceRate = FMCGCols.PieceRate.ToString();
                        obj1.PieceRateTabName = FTabs.Body.ToString();

                        // Both rules sit in one list on the same entry, outgoing first and
                        // incoming second.
                        screenLevelFunctionality._screenLevelStockLedgerList.Add(obj1);
                        // The entry is added once, after both rules are attached, so the result
                        // holds exactly one item.
                        screenLevelFunctionalityCls.Add(screenLevelFunctionality);
                    }
                }
            }
            // The result is either empty or holds the single Body entry.
            return screenLevelFunctionalityCls;
        }
    }
}
