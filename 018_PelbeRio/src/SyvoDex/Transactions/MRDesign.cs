/*
 * Builds the screen configuration for the MR transaction. GetSystemDefinedColumns fills a
 * caller-supplied FTransFeaturesData with layout rows and columns, four header groups and one body
 * grid, and returns that same object. Optional columns are added according to login-session flags
 * and helper checks. Header columns are numbered from one running counter shared by every header
 * group, while each body column takes its position in the body list. Functionality is meant to run
 * on a configuration built this way: it finds the grid whose address is Body and attaches a
 * pending rule and a stock ledger rule to it.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using TellaDex;

namespace SyvoDex.Transactions
{
    public class MRDesign
    {
        /// <summary>
        /// Supplies the integration check and the extra exchange-rate and body columns that
        /// GetSystemDefinedColumns adds when that check passes.
        /// </summary>
        private TellaDex.Helpers.ZRAHelper _zraHelp;
        /// <summary>
        /// Handed to both CustomMenuItem instances built for the body grid.
        /// </summary>
        IFContextMenu _icontextMenu;
        public MRDesign(object obj)
        {
            // The as cast never throws: an argument that does not implement IFContextMenu, or a
            // null argument, leaves the field null.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates and returns the same configData instance; DesignList, HeaderColsList, HfdList
        /// and BfdList only receive appended items, so calling this twice on one object duplicates
        /// every entry.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "MR";
            // Declares three layout rows (heights 35, 15, 50) and two columns (widths 70, 30); the
            // groups below refer to these indexes through RowDefinitions, ColumnDefinitions and
            // ColSpan.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // The Header group sits at row 0, column 0; its address string ties each header column
            // below to this group.
            HFD header = new HFD(0);
            header.GBName = "Header";
            header.RowDefinitions = 0;
            header.ColumnDefinitions = 0;
            header.address = FTabs.Header.ToString();
            // A single counter numbers header columns across all four groups. Pre-increment makes
            // the first column 1, so with the integration check false, Date, Time, Branch and
            // Location get 1, 2, 3 and 4. Numbering then continues through Summary, Products and
            // the additional group without restarting.
            int columnCount = 0;

            configData.HeaderColsList.Add(new FIDate(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++columnCount, header.address).colData);
            // When the integration check passes, the helper's exchange-rate columns are inserted
            // right after Branch; columnCount is passed by value and is not advanced by this call.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header.address, columnCount));
            configData.HeaderColsList.Add(new FILocation(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIAccount(++columnCount, header.address, true, Convert.ToInt32(MstTypeGroups.MAIN_PARTIES)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++columnCount, header.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.INCOMES)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FIProductHSN(++columnCount, header.address, true).colData);
            configData.HeaderColsList.Add(new FIRemarks(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++columnCount, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++columnCount, header.address).colData);

            // The Summary group shares row 0 with Header but takes column 1; it holds the
            // round-off and bill value columns.
            HFD parties = new HFD(0);
            parties.RowDefinitions = 0;
            parties.ColumnDefinitions = 1;
            parties.GBName = "Summary";
            parties.address = FTabs.H2.ToString();

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++columnCount, parties.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++columnCount, parties.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++columnCount, parties.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++columnCount, parties.address).colData);

            // The Products header group sits at row 1, spans both layout columns, and has
            // RequiredValidation switched off.
            HFD product = new HFD(0);
            product.GBName = "Products";
            product.address = FTabs.H1.ToString();
            product.RequiredValidation = false;
            product.RowDefinitions = 1;
            product.ColSpan = 2;

            // The alias column exists only when product aliases are enabled, so every later header
            // column number shifts by one depending on this option.
            if (LoginUserOptions.EnableProductAlias)
                configData.HeaderColsList.Add(new AccProductAlias(++columnCount, product.address).colData);
            configData.HeaderColsList.Add(new AccProductCode(++columnCount, product.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++columnCount, product.address).colData);
            // With multiple units enabled, unit and conversion factor come before FHQty and
            // quantity-in-base comes after it, which is why the option is checked twice.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++columnCount, product.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++columnCount, product.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++columnCount, product.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++columnCount, product.address).colData);
            }
            configData.HeaderColsList.Add(new FHeaderRate(++columnCount, product.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++columnCount, product.address).colData);

            // The additional group only sets an address (H0); no group name, row, column or span
            // is set for it here.
            HFD additional = new HFD(0);
            additional.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new AccInclusive(++columnCount, additional.address, false).colData);
            // The document attachment column exists only when DocumentStatus is true.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++columnCount, additional.address).colData);
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++columnCount, additional.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++columnCount, additional.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FI_PartyCreation(++columnCount, additional.address).colData);
            // The product creation column is added unless the database mode equals the exact,
            // case-sensitive string Offline.
            if(!LoginUserSession._dataBaseMode.Equals("Offline"))
                configData.HeaderColsList.Add(new TellaDex.Helpers.FI_ProductCreation(++columnCount, additional.address).colData);

            // Groups are registered in the order additional, header, summary, products, which
            // differs from the order in which they were built.
            configData.HfdList.Add(additional);
            configData.HfdList.Add(header);
            configData.HfdList.Add(parties);
            configData.HfdList.Add(product);

            // The body grid is named "Products" but its address is Body. Functionality
            // looks the grid up by that address.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            // Requests a footer for the body grid.
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            var ERPValid = new AccERPTransHelper();
            // When row adding is allowed, the grid asks for a default row. The same check is
            // repeated below, through a new helper instance, to make the product column editable.
            if (ERPValid.ValidationForRowAdding())
            {
                bfd.RequiredDefaultRow = 1;
            }
            // Both menu items share the context-menu handler and the body address. The first uses
            // Delete as its key; the second uses DeleteInvalidRows with a readable header.
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = bfd.address
            };
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = bfd.address,
                Header = "Delete Invalid Rows"
            };
            bfd._menuItemsList = new CustomMenuItem[] { deleteRow, deleteInvalidRows };
            // The body grid occupies layout row 2 across both columns.
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;
            // Each body column takes the list's current count as its index, so indexes follow
            // insertion order. Starting from an empty list, product is 0 and base unit is 1; HSN
            // is then 2 without multiple units or 4 with them.
            TransColumnPropertiesData productcoluns = new FIProduct(bfd.bodyColsList.Count(), bfd.address).colData;

            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                // Allowed row adding turns the product column into an editable drop-down text box
                // instead of its default type.
                productcoluns.DataType = FDataTypes.DropDownTextBox.ToString();
                productcoluns.IsReadOnly = false;
            }
            bfd.bodyColsList.Add(productcoluns);
            bfd.bodyColsList.Add(new FIBaseUnit(bfd.bodyColsList.Count(), bfd.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBUnitId(bfd.bodyColsList.Count(), bfd.address).colData);
                bfd.bodyColsList.Add(new AccBCF(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            // Unlike the header HSN column, this one is created with the flag false.
            bfd.bodyColsList.Add(new FIProductHSN(bfd.bodyColsList.Count(), bfd.address, false).colData);
            // The six pending columns follow HSN and come before Qty; the pending rule in
            // Functionality targets this same Body grid.
            bfd.bodyColsList.Add(new FPendingVNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(bfd.bodyColsList.Count(), bfd.address).colData);
            // The base quantity column follows Qty only when multiple units are enabled, which
            // shifts every later body index by one.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBQtyInBase(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            bfd.bodyColsList.Add(new FIRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccGross(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDiscRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccGMD(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccCGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccSGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccIGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccNet(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(bfd.bodyColsList.Count(), bfd.address).colData);
            // Integration columns are appended after Narration. The helper receives the current
            // list, so it can see the columns already added.
            if (_zraHelp.IntegrationTypeValidation())
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));

            // Exactly one body grid is added, and Functionality finds it again by its Body
            // address.
            configData.BfdList.Add(bfd);

            return configData;
        }

        /// <summary>
        /// Returns an empty list when no grid has the Body address.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // When a Body grid exists, the result holds two entries: the pending rule, then the
            // stock ledger rule.
            List<ScreenLevelFunctionalityData> functionality = new List<ScreenLevelFunctionalityData>();
            // ToArray never returns null, so the count test is the real guard; only the first
            // matching grid is used.
            BFD[] products = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (products != null && products.Count() > 0)
            {
                //Pendendings
                ScreenLevelFunctionalityData functionality1 = new ScreenLevelFunctionalityData(0);

                // Branch, base unit and product name identify the pending item, and MRP in the
                // Body grid is the value, under the STR_BAR_BASE_MRP pending type.
                TransPendingsData PendingParam1 = new TransPendingsData(0);
                PendingParam1.PendingBranch = FCols.BranchId.ToString();
                PendingParam1.PendingBase = FCols.BaseUnitId.ToString();
                PendingParam1.PendingItem = FCols.ProductName.ToString();
                PendingParam1.PendingItemAddress = FTabs.Body.ToString();
                PendingParam1.PendingValue = FCols.MRP.ToString();
                PendingParam1.PendingValueAddress = FTabs.Body.ToString();
                PendingParam1.PendingType = Convert.ToInt32(PendingType.STR_BAR_BASE_MRP);

                // This address is copied from the first matching grid, so because of the filter it
                // always equals the Body address.
                functionality1.address = products[0].address;

                functionality1._screenLevelPendingsList.Add(PendingParam1);
                functionality.Add(functionality1);

                //Stock Ledger
                ScreenLevelFunctionalityData functionality2 = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData stockLedger = new FTransStockLedgerData(0);
                // Key and InputQty both get the value GetTransactionQtyType computes from the same
                // configData, through two separate AccERPScreenConfigData instances.
                stockLedger.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger.BarcodeId = FCols.ProductName.ToString();
                stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedger.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedger.InputQtyTabName = FTabs.Body.ToString();
                // Stock moves are tied to the storage bin column and recorded under the
                // tStockTrans tab id.
                stockLedger.BinId = FCols.FStorageBinId.ToString();
                stockLedger.TabId = StockLedgerTabIds.tStockTrans.ToString();
                stockLedger.Rate = FCols.RATE.ToString();
                stockLedger.RateTabName = FTabs.Body.ToString();
                // Valuation postings are requested, with RATE from the Body grid as the rate.
                stockLedger.RequiredStockValuationPostings = true;
                functionality2._screenLevelStockLedgerList.Add(stockLedger);
                // Unlike the pending entry, this address is set directly to Body rather than
                // copied from the matched grid.
                functionality2.address = FTabs.Body.ToString();
                functionality.Add(functionality2);
            }
            return functionality;
        }
    }
}
