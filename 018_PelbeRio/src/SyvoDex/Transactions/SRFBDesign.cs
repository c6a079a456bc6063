/*
 * Builds the layout and behaviour settings for a transaction screen. GetSystemDefinedColumns fills
 * an FTransFeaturesData with grid sizes, three header groups (options, header fields and summary)
 * and one product body grid. Functionality then reads that same object back and attaches
 * stock-ledger mappings to the body tab. Call GetSystemDefinedColumns first, because Functionality
 * finds the body tab by its address in BfdList and returns an empty list if it is not there. Some
 * columns are added only when session flags or ZRAHelper checks pass, so the set and numbering of
 * columns vary with login and integration settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;

namespace SyvoDex.Transactions
{
    public class SRFBDesign
    {
        /// <summary>
        /// Used for the integration-type checks that add exchange-rate header columns and extra
        /// body columns. The smart-invoice checks further down create their own ZRAHelper instead.
        /// </summary>
        private ZRAHelper _zraHelp = new ZRAHelper();
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// The as cast leaves _icontextMenu null, without throwing, when obj does not implement
        /// IFContextMenu. That value is passed on to the body grid's menu items.
        /// </summary>
        public SRFBDesign(object obj) { _icontextMenu = obj as IFContextMenu; }

        #region SYSTEM DEFINED COLUMNS
        
        /// <summary>
        /// Changes and returns the same configData it receives. Every list here is appended to and
        /// never cleared, so calling this twice on one object duplicates all rows, groups and
        /// columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region BFD, HFD ...
            // minimum requirement

            configData.DefaultVS = VerticalSplitter.SRB.ToString();

            // Two layout rows (header above body) and two layout columns. The body grid later sets
            // ColSpan = 2 so it covers both columns.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 }); //HEADER
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 }); //BODY

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });
            #endregion

            //HEADER GROUPBOX
            HFD Header = new HFD(0);
            Header.GBName = "Header"; Header.RowDefinitions = 0; Header.ColumnDefinitions = 0;
            // count is one running index shared by all three header groups. Each count += 1 yields
            // the new value before the constructor runs, so Date gets 1, Time 2 and Branch 3. The
            // numbers stay unique across the whole HeaderColsList, whatever group a column belongs
            // to.
            Header.address = FTabs.Header.ToString(); int count = 0;

            //ROW - 0 (COL - 0, 1)
            configData.HeaderColsList.Add(new FIDate(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FITime(count += 1, Header.address).colData);

            //ROW - 1 (COL - 0)
            var relation = new FIBranch(count += 1,Header.address).colData;
            // The column object is built first, then its IsHidden flag is cleared before it is
            // added, so the branch field is shown.
            relation.IsHidden = false;
            configData.HeaderColsList.Add(relation);

            // The exchange-rate and multi-currency columns are added only when the
            // integration-type check passes. They go between the branch and location fields.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(Header.address, count));

            var inc = new FILocation(count += 1, Header.address).colData;
            // Location and storage bin are shown the same way as branch. Functionality maps the
            // stock-ledger bin to the FStorageBinId column.
            inc.IsHidden = false;
            configData.HeaderColsList.Add(inc);

            var sb = new AccStorageBin(count += 1, Header.address).colData;
            sb.IsHidden = false;
            configData.HeaderColsList.Add(sb);

            configData.HeaderColsList.Add(new AccERPToBranch(count += 1, Header.address, "From Branch").colData);
            // Labels the contra account "Purchase A/C" and passes the Purchase master type group
            // as an int.
            configData.HeaderColsList.Add(new FIContraAccount(count += 1, Header.address, true, "Purchase A/C", (int)MstTypeGroups.Purchase).colData);
            configData.HeaderColsList.Add(new FITaxClass(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(count += 1, Header.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(count += 1, Header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(count += 1, Header.address).colData);

            //SUMMARY GROUPBOX
            HFD SUMMARIES = new HFD(0);
            SUMMARIES.RowDefinitions = 0;
            SUMMARIES.ColumnDefinitions = 1; SUMMARIES.GBName = "Summary";
            // The summary group uses the H1 tab address, but its columns go into the same
            // HeaderColsList, and count keeps running from the header fields.
            SUMMARIES.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(count += 1, SUMMARIES.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(count += 1, SUMMARIES.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(count += 1, SUMMARIES.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(count += 1, SUMMARIES.address).colData);

            //OPTION ...
            HFD CBOptions = new HFD(0);
            CBOptions.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new AccInclusive(count += 1, CBOptions.address, false).colData);
            configData.HeaderColsList.Add(new FIDocumentAttachment(count += 1, CBOptions.address).colData);
            // count advances only when this column is added. When DocumentStatus is false, every
            // later option column therefore gets a number one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new AccERPDoNotAppendQty(count += 1, CBOptions.address).colData);
            }

            ZRAHelper zraHelp = new ZRAHelper();
            // When the smart-invoice check passes, three related option columns are added here,
            // and a tax-rate code column is added to the body below.
            if (zraHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(count += 1, CBOptions.address).colData);
                configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(count += 1, CBOptions.address).colData);
                configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(count += 1, CBOptions.address).colData);
            }
            //...........................HEADER COLUMNS END ...........................................

            configData.HfdList.Add(CBOptions);
            configData.HfdList.Add(Header);
            configData.HfdList.Add(SUMMARIES);
            
            //BODY TABLE
            BFD Body = new BFD((int)VisibleGridStatus.Visible); Body.TabName = "Products";
            // The body grid is created with the Visible grid status and a visible footer.
            Body.RequiredFooter = (int)FooterColumns.Visible;
            Body.address = FTabs.Body.ToString();

            //intialise Context Menu Array
            CustomMenuItem _deleteItem = new CustomMenuItem(_icontextMenu, CustomMenuOptions.Delete.ToString()); _deleteItem.address = Body.address;
            CustomMenuItem _delInvalidItem = new CustomMenuItem(_icontextMenu, CustomMenuOptions.DeleteInvalidRows.ToString()); _delInvalidItem.address = Body.address; _delInvalidItem.Header = "Delete Invalid Rows";
            Body._menuItemsList = new CustomMenuItem[] { _deleteItem, _delInvalidItem };

            Body.RowDefinitions = 1; Body.ColSpan = 2;
            // Body column indices come from the list's current count, so they start at 0 and each
            // conditional column moves all later ones. With multi-units on, Qty is at index 8
            // (Product 0, BaseUnit 1, BUnitId 2, BCF 3, HSN 4, three pending columns 5–7). With
            // multi-units off, Qty is at 6.
            Body.bodyColsList.Add(new FIProduct(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIBaseUnit(Body.bodyColsList.Count(), Body.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                Body.bodyColsList.Add(new AccBUnitId(Body.bodyColsList.Count(), Body.address).colData);
                Body.bodyColsList.Add(new AccBCF(Body.bodyColsList.Count(), Body.address).colData);
            }
            Body.bodyColsList.Add(new FIProductHSN(Body.bodyColsList.Count(), Body.address, false).colData);
            Body.bodyColsList.Add(new FPendingVNo(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FPendingQty(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FPendingBalanceQty(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIQty(Body.bodyColsList.Count(), Body.address).colData);
            // The base-quantity column follows Qty only when multi-units are enabled. This shifts
            // the rate and tax columns after it by one.
            if (LoginUserFeatures.EnableMultiUnits) Body.bodyColsList.Add(new AccBQtyInBase(Body.bodyColsList.Count(), Body.address).colData);

            
            if (zraHelp.ZRASmartInvoiceValidation())
            {
                Body.bodyColsList.Add(new AccTaxRateCode(Body.bodyColsList.Count(), Body.address).colData);
            }


            // The pricing chain (rate, gross, MRP, discounts and additional discounts, GMD, AV)
            // comes before the tax rate and amount pairs and the net amount.
            Body.bodyColsList.Add(new FIRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccGross(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIMRP(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIMRPAmount(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIDiscRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIDisc(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIAddlDiscRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIAddlDisc(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccGMD(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIAV(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FICGSTRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccCGST(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FISGSTRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccSGST(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FIIGSTRate(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccIGST(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new AccNet(Body.bodyColsList.Count(), Body.address).colData);
            Body.bodyColsList.Add(new FINarration(Body.bodyColsList.Count(), Body.address).colData);
            // End Body Table Group

            if (_zraHelp.IntegrationTypeValidation())
                Body.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(Body.address, Body.bodyColsList));

            // Any integration columns appended just above come after narration, so they are the
            // last body columns. The body is the only entry this method adds to BfdList.
            configData.BfdList.Add(Body);
            return configData;
        }
        #endregion
        
        #region functional rules, column actions
        /// <summary>
        /// Selects body grids by address rather than by position, so it works whatever order
        /// BfdList holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> pdList = new List<ScreenLevelFunctionalityData>();

            var headerCount = configData.HfdList.Count();
            var bodyTabs = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();

            #region BFD - BODY - ProductWise

            //BODY TAB
            if (bodyTabs != null && bodyTabs.Count() > 0)
            {
                // At most one ScreenLevelFunctionalityData is produced, even if several grids
                // share the body address.
                ScreenLevelFunctionalityData bodyList = new ScreenLevelFunctionalityData(0);

                #region Body - STOCK LEDGER

                // SCREEN INWARD AND OUTWARD RELATED COLUMNS AND TAB ID ...
                FTransStockLedgerData slList = new FTransStockLedgerData(0); slList.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                slList.BarcodeId = FCols.ProductName.ToString(); slList.BarcodeIdTabName = FTabs.Body.ToString();
                slList.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData); slList.InputQtyTabName = FTabs.Body.ToString();
                // Barcode and rate are mapped to body columns and the bin to the header's storage bin,
                // so each grid row posts to the stock ledger with its rate and the header's bin.
                slList.BinId = FCols.FStorageBinId.ToString(); slList.TabId = StockLedgerTabIds.Sales.ToString();
                slList.Rate = FCols.RATE.ToString(); slList.RateTabName = FTabs.Body.ToString();
                // The stock-ledger entry is tied to the body address, matching the tab that the
                // barcode, quantity and rate mappings point to.
                bodyList.address = FTabs.Body.ToString(); bodyList._screenLevelStockLedgerList.Add(slList);
                pdList.Add(bodyList);
                #endregion
            }

            #endregion

            // Empty when no body tab with the body address exists in configData.
            return pdList;
        }

        #endregion
    }
}
