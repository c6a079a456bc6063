/*
 * Builds the screen layout for a stock conversion voucher, in which raw-material quantities go out
 * and finished-goods quantities come in, together with its stock-ledger mapping.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with three layout rows, three
 * header groups and one body grid, adding unit and base-quantity columns only when multiple units
 * are enabled. Functionality reads the same object afterwards and returns two ledger records,
 * whose keys come from a helper that is passed configData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System.Collections.Generic;
using System.Linq;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    public class StockConversionDesign
    {
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;
        /// <summary>
        /// A constructor argument that does not implement IFContextMenu leaves _icontextMenu null
        /// rather than throwing; both body menu items receive it.
        /// </summary>
        public StockConversionDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData's existing lists and returns the same object, so a second call on
        /// it adds duplicate entries.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = nameof(AccERPVoucherSeries.SC);

            // 0
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            // 1
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            // 2
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 65 });

            var hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = nameof(FTabs.H2);

            // One pre-incremented counter numbers all header columns from 1 across the three
            // groups: Date 1, Time 2 and so on up to Remarks 11.
            int position = 0;

            configData.HeaderColsList.Add(new FIDate(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FITime(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIBranch(++position, hfdHeader.address).colData);

            // The integration columns are given position 3 without advancing the counter, so
            // Location is still 4.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdHeader.address, position));

            configData.HeaderColsList.Add(new FILocation(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new AccStorageBin(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new AccPriceList(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIRefBillNo(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIRefBillDate(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(++position, hfdHeader.address).colData);

            // Product-entry header group at address H1, RowDefinitions 1, with RequiredValidation
            // off.
            var hfdProducts = new HFD(0);
            hfdProducts.GBName = "Products";
            hfdProducts.address = nameof(FTabs.H1);
            hfdProducts.RequiredValidation = false;
            hfdProducts.RowDefinitions = 1;

            if (LoginUserOptions.EnableProductAlias)
                configData.HeaderColsList.Add(new AccProductAlias(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccHeaderProduct(++position, hfdProducts.address).colData);

            // Traced with the alias off: with multiple units on, Product 12, Unit 13, CF 14, RMQty
            // 15, RMQtyInBase 16, FGQty 17, FGQtyInBase 18, WOPRate 19, Add 20; with them off,
            // Product 12, RMQty 13, FGQty 14, WOPRate 15, Add 16.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++position, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++position, hfdProducts.address).colData);
            }

            configData.HeaderColsList.Add(new AccERPHRMQty(++position, hfdProducts.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
                configData.HeaderColsList.Add(new RMHQtyInBase(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccERPHFGQty(++position, hfdProducts.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
                configData.HeaderColsList.Add(new FGHQtyInBase(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccERPWOPRate(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccERPAdd(++position, hfdProducts.address).colData);

            // Flag columns go in an unnamed group at address H0 and keep taking positions from the
            // shared counter.
            var hfdFlags = new HFD(0);
            hfdFlags.address = nameof(FTabs.H0);
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++position, hfdFlags.address).colData);

            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++position, hfdFlags.address).colData);

            // Groups are added after their columns; the link between them is the address string
            // alone.
            configData.HfdList.Add(hfdFlags);
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdProducts);

            // Body grid in layout row 2; its columns are numbered from 0 by bodyColsList.Count().
            var bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;
            bfdProducts.address = nameof(FTabs.Body);
            // Checked again below with a new helper instance; when true the grid gets a default
            // row and the product column becomes an editable popup drop-down.
            if (new AccERPTransHelper().ValidationForRowAdding())
                bfdProducts.RequiredDefaultRow = 1;
            var firstMenuItem = new CustomMenuItem(_icontextMenu, nameof(ContextMenuItems.Delete));
            firstMenuItem.address = bfdProducts.address;
            var secondMenuItem = new CustomMenuItem(_icontextMenu, nameof(ContextMenuItems.DeleteInvalidRows)) { Header = "Delete Invalid Rows" };
            secondMenuItem.address = bfdProducts.address;
            bfdProducts._menuItemsList = new CustomMenuItem[] { firstMenuItem, secondMenuItem };


            bfdProducts.RowDefinitions = 2;

            // Traced positions: with multiple units on, Product 0, BaseUnit 1, UnitId 2, CF 3, HSN
            // 4, RMQty 5, RMQtyInBase 6, FGQty 7, FGQtyInBase 8, Rate 9, Narration 10; with them
            // off, Product 0, BaseUnit 1, HSN 2, RMQty 3, FGQty 4, Rate 5, Narration 6.
            var prodCol = new FIProduct(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData;
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                prodCol.DataType = nameof(FDataTypes.DDL_Popup);
                prodCol.IsReadOnly = false;
            }
            bfdProducts.bodyColsList.Add(prodCol);

            bfdProducts.bodyColsList.Add(new FIBaseUnit(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            // These two flag checks must stay in step with the ones in the header, since each
            // base-quantity column follows its quantity column in both places.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfdProducts.bodyColsList.Add(new AccBUnitId(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new AccBCF(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);
            }

            bfdProducts.bodyColsList.Add(new FIProductHSN(bfdProducts.bodyColsList.Count(), bfdProducts.address, false).colData);

            bfdProducts.bodyColsList.Add(new AccERPRMQty(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
                bfdProducts.bodyColsList.Add(new RMQtyInBase(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new AccERPFGQty(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            if (LoginUserFeatures.EnableMultiUnits)
                bfdProducts.bodyColsList.Add(new FGQtyInBase(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FIRate(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FINarration(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            // The helper receives the current body list and its result is appended after
            // Narration.
            if (_zraHelp.IntegrationTypeValidation())
                bfdProducts.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));

            configData.BfdList.Add(bfdProducts);

            return configData;
        }
        
        /// <summary>
        /// this is for Stock Ledger Key change conditionally
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Empty when GetSystemDefinedColumns has not yet added a body grid to configData.
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenFunctionality = new ScreenLevelFunctionalityData(0);
                // Finished-goods record: inward side only, its key and input column both taken
                // from StockConvertiontFGQtyType(configData) through a fresh helper instance each
                // time.
                FTransStockLedgerData stockLedgerDataInputQty = new FTransStockLedgerData(0);
                stockLedgerDataInputQty.Key = new AccERPScreenConfigData().StockConvertiontFGQtyType(configData);
                stockLedgerDataInputQty.BarcodeId = nameof(FCols.ProductName);
                stockLedgerDataInputQty.BarcodeIdTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.InputQty = new AccERPScreenConfigData().StockConvertiontFGQtyType(configData);
                stockLedgerDataInputQty.InputQtyTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.Rate = nameof(FCols.RATE);
                stockLedgerDataInputQty.RateTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.BinId = nameof(FCols.FStorageBinId);
                stockLedgerDataInputQty.TabId = nameof(StockLedgerTabIds.Products);
                screenFunctionality._screenLevelStockLedgerList.Add(stockLedgerDataInputQty);
                screenFunctionality.address = nameof(FTabs.Body);

                // Raw-material record: outward side only, its key and output column both taken
                // from StockConvertiontRMQtyType(configData); the rate, bin and product columns
                // match the finished-goods record.
                FTransStockLedgerData stockLedgerDataOutputQty = new FTransStockLedgerData(0);
                stockLedgerDataOutputQty.Key = new AccERPScreenConfigData().StockConvertiontRMQtyType(configData);
                stockLedgerDataOutputQty.BarcodeId = nameof(FCols.ProductName);
                stockLedgerDataOutputQty.BarcodeIdTabName = nameof(FTabs.Body);
                stockLedgerDataOutputQty.OutputQty = new AccERPScreenConfigData().StockConvertiontRMQtyType(configData);
                stockLedgerDataOutputQty.OutputQtyTabName = nameof(FTabs.Body);
                stockLedgerDataOutputQty.Rate = nameof(FCols.RATE);
                stockLedgerDataOutputQty.RateTabName = nameof(FTabs.Body);
                stockLedgerDataOutputQty.BinId = nameof(FCols.FStorageBinId);
                stockLedgerDataOutputQty.TabId = nameof(StockLedgerTabIds.Products);
                screenFunctionality._screenLevelStockLedgerList.Add(stockLedgerDataOutputQty);
                screenFunctionality.address = nameof(FTabs.Body);

                // The one returned entry carries two ledger records, the finished-goods one first
                // and the raw-material one second.
                list.Add(screenFunctionality);
            }
            return list;
        }
    }

}
