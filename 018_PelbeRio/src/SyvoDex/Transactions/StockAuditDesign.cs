/*
 * Builds the screen layout for a stock audit voucher and the stock-ledger mapping that goes with
 * it. GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with three layout rows,
 * three header groups, their columns and one body grid with a context menu. Functionality then
 * reads the same object and, only once a body grid exists, returns one ledger record that posts
 * the difference quantity. The three structs at the end each build a single read-only difference
 * column for the grid.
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
    public class StockAuditDesign
    {
        /// <summary>
        /// Consulted twice per build: once to add exchange-rate columns to the header and once to
        /// append extra columns to the body grid.
        /// </summary>
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;
        public StockAuditDesign(object obj)
        {
            // The 'as' cast yields null rather than throwing when obj does not implement
            // IFContextMenu, and that reference is handed to both body context-menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists already in configData and returns the same instance, so calling it
        /// twice on one object duplicates every row, group and column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = nameof(AccERPVoucherSeries.SA);

            // 0
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            // 1
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            // 2
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 65 });

            // The header group uses RowDefinitions 0, the products group 1 and the body grid 2,
            // matching the three layout rows registered above with heights 20, 15 and 65.
            var hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = nameof(FTabs.H2);

            // One counter runs through the header, products and flags groups, so positions stay
            // unique across the whole HeaderColsList; the pre-increment makes the first column 1
            // (Date 1, Time 2, Branch 3).
            int position = 0;

            configData.HeaderColsList.Add(new FIDate(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FITime(++position, hfdHeader.address).colData);

            configData.HeaderColsList.Add(new FIBranch(++position, hfdHeader.address).colData);
            // The integration columns receive the current position (3, after Branch) but the
            // counter is not advanced, so Location still takes 4.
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

            // Header fields for picking a product sit in their own group at address H1, with
            // RequiredValidation switched off.
            var hfdProducts = new HFD(0);
            hfdProducts.GBName = "Products";
            hfdProducts.address = nameof(FTabs.H1);
            hfdProducts.RequiredValidation = false;
            hfdProducts.RowDefinitions = 1;

            // The optional alias column shifts every later header position by one: ProductCode is
            // 12 without it and 13 with it.
            if (LoginUserOptions.EnableProductAlias)
                configData.HeaderColsList.Add(new AccProductAlias(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccProductCode(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccHeaderProduct(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new FHQty(++position, hfdProducts.address).colData);

            configData.HeaderColsList.Add(new AccERPAdd(++position, hfdProducts.address).colData);

            // Flag columns live at address H0 in a group with no GBName set.
            var hfdFlags = new HFD(0);
            hfdFlags.address = nameof(FTabs.H0);
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++position, hfdFlags.address).colData);

            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++position, hfdFlags.address).colData);

            // Groups are registered only after all columns exist; columns are tied to a group by
            // its address string, not by a reference to the group object.
            configData.HfdList.Add(hfdFlags);
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdProducts);

            // Body columns take their position from bodyColsList.Count(), so they are numbered
            // from 0, unlike the header which starts at 1.
            var bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;
            bfdProducts.address = nameof(FTabs.Body);
            // The same check is repeated below with a fresh helper instance; when it is true the
            // grid gets a default row and the product column becomes editable, otherwise
            // FIProduct's own settings stand.
            if (new AccERPTransHelper().ValidationForRowAdding())
                bfdProducts.RequiredDefaultRow = 1;
            var firstMenuItem = new CustomMenuItem(_icontextMenu, nameof(ContextMenuItems.Delete));
            firstMenuItem.address = bfdProducts.address;
            var secondMenuItem = new CustomMenuItem(_icontextMenu, nameof(ContextMenuItems.DeleteInvalidRows)) { Header = "Delete Invalid Rows" };
            secondMenuItem.address = bfdProducts.address;
            bfdProducts._menuItemsList = new CustomMenuItem[] { firstMenuItem, secondMenuItem };


            // Places the grid in layout row 2, the 65-high row.
            bfdProducts.RowDefinitions = 2;

            // Traced positions: Product 0, BaseUnit 1, HSN 2, PhysicalQty 3, SystemQty 4, DiffQty
            // 5, DiffAdd 6, DiffLess 7, Rate 8, DiffValue 9, DiffAddValue 10, DiffLessValue 11,
            // Narration 12; inserting a column shifts every later one.
            var prodCol = new FIProduct(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData;
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                prodCol.DataType = nameof(FDataTypes.DDL_Popup);
                prodCol.IsReadOnly = false;
            }
            bfdProducts.bodyColsList.Add(prodCol);

            bfdProducts.bodyColsList.Add(new FIBaseUnit(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FIProductHSN(bfdProducts.bodyColsList.Count(), bfdProducts.address, false).colData);

            bfdProducts.bodyColsList.Add(new FPhysicalQty(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FSystemQty(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffQty(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffAdd(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffLess(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FIRate(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffValue(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffAddValue(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FDiffLessValue(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            bfdProducts.bodyColsList.Add(new FINarration(bfdProducts.bodyColsList.Count(), bfdProducts.address).colData);

            // The helper is given the list itself, holding the 13 columns added so far, and
            // whatever it returns is appended after Narration.
            if (_zraHelp.IntegrationTypeValidation())
                bfdProducts.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));

            configData.BfdList.Add(bfdProducts);

            return configData;
        }

        /// <summary>
        /// Must run after GetSystemDefinedColumns on the same configData; with an empty BfdList it
        /// returns an empty list. Otherwise it returns a single Body entry whose one ledger record
        /// is keyed on DiffQty and posts inward and outward quantities from two separate posting
        /// columns, with rate, storage bin and product taken from the Body tab.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenFunctionality = new ScreenLevelFunctionalityData(0);
                screenFunctionality.address = nameof(FTabs.Body);
                FTransStockLedgerData stockLedgerDataInputQty = new FTransStockLedgerData(0);
                stockLedgerDataInputQty.Key = nameof(AccERPColNames.DiffQty);
                stockLedgerDataInputQty.BarcodeId = nameof(FCols.ProductName);
                stockLedgerDataInputQty.BarcodeIdTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.InputQty = nameof(AccERPColNames.DiffQtyInForStockPosting);
                stockLedgerDataInputQty.InputQtyTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.OutputQty = nameof(AccERPColNames.DiffQtyOutForStockPosting);
                stockLedgerDataInputQty.OutputQtyTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.Rate = nameof(FCols.RATE);
                stockLedgerDataInputQty.RateTabName = nameof(FTabs.Body);
                stockLedgerDataInputQty.BinId = nameof(FCols.FStorageBinId);
                stockLedgerDataInputQty.TabId = nameof(StockLedgerTabIds.Products);
                screenFunctionality._screenLevelStockLedgerList.Add(stockLedgerDataInputQty);
                list.Add(screenFunctionality);
            }
            return list;
        }
    }

    /// <summary>
    /// Read-only grid column holding the physical count minus the system quantity; for example a
    /// physical count of 12 against a system quantity of 10 gives 2, and 8 against 10 gives -2. It
    /// is the only one of these structs mapped to a table column.
    /// </summary>
    public struct FDiffQty
    {
        public TransColumnPropertiesData colData;
        public FDiffQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Qty",
                Width = 100,
                FormulaNew = "PhysicalQty-SystemQty",
                IsReadOnly = true,
                TableName = FTables.FI_Trans_StockAudit.ToString(),
                TableColumnName = AccERPColNames.DiffQty.ToString()
            };
        }
    }

    /// <summary>
    /// Visible, read-only value column; unlike DiffQty it sets neither a formula nor a table
    /// mapping.
    /// </summary>
    public struct FDiffValue
    {
        public TransColumnPropertiesData colData;
        public FDiffValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffValue.ToString(),
                DataType = FDataTypes.DecWORates.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Value",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden, read-only value column with no formula or table mapping set here.
    /// </summary>
    public struct FDiffLessValue
    {
        public TransColumnPropertiesData colData;
        public FDiffLessValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffLessValue.ToString(),
                DataType = FDataTypes.DecWORates.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Less Value",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Hidden, read-only companion to FDiffLessValue, built the same way under its own column name.
    /// </summary>
    public struct FDiffAddValue
    {
        public TransColumnPropertiesData colData;
        public FDiffAddValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffAddValue.ToString(),
                DataType = FDataTypes.DecWORates.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Add Value",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
