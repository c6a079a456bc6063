/*
 * Builds the layout and behaviour setup for a transaction screen whose stock-ledger tab id is
 * MaterialReceipt. GetSystemDefinedColumns fills the caller's FTransFeaturesData with grid row and
 * column sizes, three header groups (addresses H0, H1 and H2) and one product body grid. Each
 * column is tied to its group by the group's address string. Functionality then looks up the body
 * grid in that same configData and attaches a pending-quantity link and a stock-ledger posting to
 * it. Functionality therefore finds nothing unless a body with the FTabs.Body address, such as the
 * one GetSystemDefinedColumns adds, is already in BfdList.
 */
using System;
using System.Collections.Generic;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using System.Linq;
using FI_TransDesigner.Helpers;

namespace BrasaVio.Transactions
{
    public class FMCGMRDesign
    {
        #region Declarations
        /// <summary>
        /// Holds the constructor argument after an `as` cast, so it is null when that argument does
        /// not implement IFContextMenu; both product-grid menu items are built from it.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Its IntegrationTypeValidation result is checked twice: once to add header columns and
        /// once to add body columns.
        /// </summary>
        TellaDex.Helpers.ZRAHelper _zraHelp;
        #endregion
        public FMCGMRDesign(object obj)
        {
           // The `as` cast yields null instead of throwing for an argument of another type, so
           // construction itself never fails here.
           _icontextMenu = obj as IFContextMenu;
        }

        
        /// <summary>
        /// Mutates and returns the same configData instance it receives; every list is appended to
        /// and never cleared, so a second call on one instance adds every entry again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "MR";

            // Three row-height entries (35, 15, 50) and two column-width entries (70, 30) each add
            // up to 100; the row entries leave Col unset and the column entries leave Row unset.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            #region Header

            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.H0.ToString();
            // One counter numbers the columns of all three header groups in order; the
            // pre-increment gives the date column 1 and the branch column 2.
            int iData = 0;

            configData.HeaderColsList.Add(new FIDate(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++iData, hfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper gets iData by value and cannot advance it, so whatever columns it
                // adds, the location column below still gets 3.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, iData));
            }

            configData.HeaderColsList.Add(new FMCGLocation(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++iData, hfd.address).colData);

            // The account picker is limited to the SundryCreditorsDebtors group, whose enum value
            // is converted to int for the constructor.
            configData.HeaderColsList.Add(new FIAccount(++iData, hfd.address, true, Convert.ToInt32(MstTypeGroups.SundryCreditorsDebtors)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++iData, hfd.address).colData);
            // The contra account column is labelled "Purchase A/C" and limited to the
            // PurchaseAccounts group, following the same pattern as the party account above.
            configData.HeaderColsList.Add(new FMCGContraAccount(++iData, hfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++iData, hfd.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(++iData, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++iData, hfd.address).colData);

            // The group is registered only after its columns are added; the link between them is
            // the shared address string, not their places in the lists.
            configData.HfdList.Add(hfd);

            #endregion

            #region Summary

            // Summary columns go into the same HeaderColsList as the header, and the counter
            // carries on from the last header column, so FICDCharges gets the number right after
            // FMCGProductGroupId.
            HFD hfdSummary = new HFD(0);
            hfd.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = FTabs.H1.ToString();

            
            // Charges, deductions and their total come first, then the adjusted amount, the value
            // before round-off, the round-off type and amount, and finally the bill value.
            configData.HeaderColsList.Add(new FICDCharges(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++iData, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++iData, hfdSummary.address).colData);

            configData.HfdList.Add(hfdSummary);

            #endregion

            #region Options
            // The options group gets only an address. Its columns still share HeaderColsList and
            // the running counter with the other two header groups.
            HFD hfdOptions = new HFD(0);
            hfdOptions.address = FTabs.H2.ToString();
            
            configData.HeaderColsList.Add(new FIChargesDeductions(++iData, hfdOptions.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++iData, hfdOptions.address).colData);
            // The attachment column is added only when the session's DocumentStatus is true; when
            // it is false, every later options column gets a number one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++iData, hfdOptions.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(++iData, hfdOptions.address).colData);

            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++iData, hfdOptions.address).colData);
            configData.HeaderColsList.Add(new FMCGHSNTaxSummary(++iData, hfdOptions.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++iData, hfdOptions.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++iData, hfdOptions.address).colData);
                       
            configData.HfdList.Add(hfdOptions);

            #endregion

            #region Products
            // The product grid is the only body definition, and it uses the FTabs.Body address
            // that Functionality later filters on.
            BFD bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;
            bfdProducts.address = FTabs.Body.ToString();

            // Both context-menu items share the stored context-menu reference and the body
            // address, so their actions apply to this grid.
            CustomMenuItem mnuDelete = new CustomMenuItem(_icontextMenu, "Delete");
            mnuDelete.address = bfdProducts.address;

            CustomMenuItem mnuRemInvdRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            mnuRemInvdRows.address = bfdProducts.address;
            // Only the second menu item gets an explicit Header; the first has only its "Delete"
            // name.
            mnuRemInvdRows.Header = "Delete Invalid Rows";


            // The array is sized to exactly two slots, one per menu item; adding a third item
            // means growing this array.
            bfdProducts._menuItemsList = new CustomMenuItem[2];
            bfdProducts._menuItemsList[0] = mnuDelete;
            bfdProducts._menuItemsList[1] = mnuRemInvdRows;

            bfdProducts.RowDefinitions = 2;
            bfdProducts.ColSpan = 2;
            bfdProducts.EnableCopyPasteRows = true;
            // The body keeps its own counter from 0, so product columns are numbered 1, 2, 3 and
            // so on, apart from the header numbering.
            int iProduct = 0;
            bfdProducts.RequiredDefaultRow = 1;
            // Column order: product and batch come first, then unit, HSN and the pending-document
            // columns, then quantities and rates, gross and MRP, three discount tiers, dates,
            // taxes with their rates, cess, net and narration.
            bfdProducts.bodyColsList.Add(new FMCGFIProduct(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGBatchNo(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGBatchBalQty(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIBaseUnit(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIProductHSN(++iProduct, bfdProducts.address,false).colData);
            bfdProducts.bodyColsList.Add(new FMCGProductCF(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNo(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNoDate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillNo(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillDate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingQty(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingBalanceQty(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGCQty(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGPQty(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FMCGQtyInBu(++iProduct, bfdProducts.address).colData);

            // The free-quantity constructors get false as a third argument, like FIProductHSN and
            // FMCGPRate; the other columns use the two-argument form.
            bfdProducts.bodyColsList.Add(new FMCGCFreeQty(++iProduct, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new FMCGPFreeQty(++iProduct, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new FMCGFreeQtyInBu(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FMCGCPTotalQty(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FMCGCRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGPRate(++iProduct, bfdProducts.address,false).colData);

            bfdProducts.bodyColsList.Add(new FMCGGross(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGMRP(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGMRPAmount(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new DiscRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new DiscPerPiece(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new Disc(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new AddlDiscRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new AddlDisc(++iProduct, bfdProducts.address).colData);
            
            bfdProducts.bodyColsList.Add(new FMCGSplDiscRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGSplDisc(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FMCGTransMFGDate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGTransExpDate(++iProduct, bfdProducts.address).colData);
            
            bfdProducts.bodyColsList.Add(new FIGMD(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new AV(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new CGSTRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FICGST(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SGSTRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FISGST(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new IGSTRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIIGST(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGCessRate(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGCess(++iProduct, bfdProducts.address).colData);          

            bfdProducts.bodyColsList.Add(new FMCGCessPer1KQty(++iProduct, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FMCGCessPer1KAmount(++iProduct, bfdProducts.address).colData);
            
            bfdProducts.bodyColsList.Add(new FINet(++iProduct, bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FMCGFINarration(++iProduct, bfdProducts.address).colData);

            // Integration columns go after narration, last in the grid. The helper gets the body
            // list itself, and AddRange runs only after it returns, so the helper sees the list
            // without its own additions.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfdProducts.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));
            }

            configData.BfdList.Add(bfdProducts);

            #endregion

            return configData;
        }

        /// <summary>
        /// Builds the pending and stock-ledger setup for the body grid found in configData. It
        /// returns either zero entries, when no body has the FTabs.Body address, or exactly two.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalitiDatasList = new List<ScreenLevelFunctionalityData>();
            // Where and ToArray never give null, so only the count check matters; an empty array
            // skips both entries and returns an empty list.
            BFD[] bfdProducts = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (bfdProducts != null && bfdProducts.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // The pending link matches rows by branch, base unit and product id, and takes its
                // quantity from the body's PieceQty column; its type is PendingType.CSR stored as
                // int.
                TransPendingsData pendinsData = new TransPendingsData(0);
                pendinsData.PendingBranch = FCols.BranchId.ToString();
                pendinsData.PendingBase = FCols.FBaseUnitId.ToString();
                pendinsData.PendingItem = FCols.FIProductId.ToString();
                pendinsData.PendingItemAddress = FTabs.Body.ToString();   
                pendinsData.PendingValue = FMCGCols.PieceQty.ToString();
                pendinsData.PendingValueAddress = FTabs.Body.ToString();
                pendinsData.PendingType = Convert.ToInt32(PendingType.CSR);
                // The first entry uses the matched body's address. Only the first match is used,
                // even if several bodies share that address.
                screenLevelFunctionalityData.address = bfdProducts[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(pendinsData);
                screenLevelFunctionalitiDatasList.Add(screenLevelFunctionalityData);

                ScreenLevelFunctionalityData screenLevelFunctionalityData2 = new ScreenLevelFunctionalityData(0);
                // The stock-ledger entry is keyed on TotalQty, uses BatchId as its barcode column,
                // reads CaseQty and PieceQty as input quantities and CaseRate as the rate, all
                // from the body grid.
                FTransStockLedgerData stockInfo = new FTransStockLedgerData(0);
                stockInfo.Key = FMCGCols.TotalQty.ToString();
                stockInfo.BarcodeId = FMCGCols.BatchId.ToString();
                stockInfo.BarcodeIdTabName = FTabs.Body.ToString();
                stockInfo.InputQty = FMCGCols.CaseQty.ToString();
                stockInfo.InputQtyTabName = FTabs.Body.ToString();
                stockInfo.InputPieceQty = FMCGCols.PieceQty.ToString();
                stockInfo.InputPieceQtyTabName = FTabs.Body.ToString();
                stockInfo.TabId = StockLedgerTabIds.MaterialReceipt.ToString();
                stockInfo.Rate = FMCGCols.CaseRate.ToString();
                stockInfo.RateTabName = FTabs.Body.ToString();
                // Asks for stock valuation postings on top of quantity movement for the
                // MaterialReceipt tab.
                stockInfo.RequiredStockValuationPostings = true;
                screenLevelFunctionalityData2._screenLevelStockLedgerList.Add(stockInfo);
                // Set straight from FTabs.Body rather than from the matched body, which gives the
                // same string because the filter above matched on it.
                screenLevelFunctionalityData2.address = FTabs.Body.ToString();
                screenLevelFunctionalitiDatasList.Add(screenLevelFunctionalityData2);
            }
            // The pending entry always comes before the stock-ledger entry in the returned list.
            return screenLevelFunctionalitiDatasList;
        }

    }
}
