/*
 * Builds the screen layout for a transaction whose default voucher series is "SH", along with its
 * stock-ledger settings. GetSystemDefinedColumns fills the passed FTransFeaturesData in place and
 * returns that same object. It adds three header groups (header, products, settings) and one body
 * grid, and some columns appear only when login options, features or ZRA checks allow them.
 * Functionality then reads the filled configuration and emits a stock-ledger entry only when a
 * body definition exists, so it is only meaningful after GetSystemDefinedColumns has run. The
 * context menu given to the constructor is shared by the body's delete menu items.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;

namespace SyvoDex.Transactions
{
    public class SHDesign
    {
        #region Constructors
        /// <summary>
        /// The argument is cast with as, so anything that is not an IFContextMenu leaves
        /// _icontextMenu null, and that value is passed on unchanged to the body's menu items.
        /// </summary>
        public SHDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        #endregion

        #region Variables
        private readonly ZRAHelper _zraHelp;

        private readonly IFContextMenu _icontextMenu;
        #endregion

        #region Public Methods
        /// <summary>
        /// Mutates and returns the caller's object; every step uses Add, so calling this twice on
        /// one instance appends duplicate design rows, groups and columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SH";
            // Three layout rows with heights 20, 15 and 65; the RowDefinitions values set below
            // place the header group in row 0, the products group in row 1 and the body grid in
            // row 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });
            #region Header
            HFD hfd = new(0);
            hfd.GBName = "Header";
            hfd.address = FTabs.Header.ToString();
            // One shared counter serves all header-side columns; pre-increment makes the first
            // index 1, so date, time and branch get 1, 2 and 3, and numbering continues through
            // the products and settings groups instead of restarting.
            int columnIndex = 0;
            hfd.RowDefinitions = 0;
            configData.HeaderColsList.Add(new FIDate(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++columnIndex, hfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, columnIndex));
            }
            configData.HeaderColsList.Add(new FILocation(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++columnIndex, hfd.address).colData);
            // The smart-invoice check runs separately here, in the settings group and in the body,
            // each time with a new ZRAHelper; when true it adds tax class here, three
            // smart-invoice flags in settings and tax rate code in the body.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new FITaxClass(++columnIndex, hfd.address).colData);
            }
            configData.HeaderColsList.Add(new FIVoucherType(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++columnIndex, hfd.address).colData);
            #endregion
            #region Product
            HFD headerProductData = new HFD(0);
            headerProductData.GBName = "Products";
            headerProductData.address = FTabs.H1.ToString();
            headerProductData.RequiredValidation = false;
            headerProductData.RowDefinitions = 1;
            // If enabled, the alias column comes before the code column and takes the next index,
            // shifting code, product and every later header-side column up by one.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++columnIndex, headerProductData.address).colData);
            }
            configData.HeaderColsList.Add(new AccProductCode(++columnIndex, headerProductData.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++columnIndex, headerProductData.address).colData);
            // Unit id and conversion factor are placed before quantity and quantity-in-base after
            // it, all gated by the same multi-unit feature.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++columnIndex, headerProductData.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++columnIndex, headerProductData.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++columnIndex, headerProductData.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++columnIndex, headerProductData.address).colData);
            }
            configData.HeaderColsList.Add(new FHeaderRate(++columnIndex, headerProductData.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++columnIndex, headerProductData.address).colData);
            #endregion
            #region Settings
            // Unlike the other two groups, the settings group gets no GBName; its columns go to
            // the H0 address.
            HFD settingsData = new(0);
            settingsData.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++columnIndex, settingsData.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++columnIndex, settingsData.address).colData);
            }
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++columnIndex, settingsData.address).colData);
                configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(++columnIndex, settingsData.address).colData);
                configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(++columnIndex, settingsData.address).colData);
            }
            #endregion
            #region Add's
            // Groups are registered settings first, then header, then products, regardless of the
            // order in which their columns were built.
            configData.HfdList.Add(settingsData);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(headerProductData);
            #endregion
            #region Body
            BFD body = new BFD(1);
            body.TabName = "Products";
            body.RequiredFooter = 1;
            body.address = FTabs.Body.ToString();
            // When row adding is allowed, the grid starts with a default row, and the product
            // column below becomes an editable grid combo box so a product can be picked in that
            // row.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                body.RequiredDefaultRow = 1;
            }
            CustomMenuItem menuItemDelete = new CustomMenuItem(_icontextMenu, "Delete");
            menuItemDelete.address = body.address;
            CustomMenuItem menuItemDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuItemDeleteInvalidRows.address = body.address;
            menuItemDeleteInvalidRows.Header = "Delete Invalid Rows";
            // Both delete actions are bound to the body address and share the constructor's
            // context menu; only the second gets an explicit display header.
            body._menuItemsList = new CustomMenuItem[] { menuItemDelete, menuItemDeleteInvalidRows };

            body.RowDefinitions = 2;
            // Body columns take their index from the current list count, so they number from 0 in
            // insertion order; for example, with multi-units on, product is 0, base unit 1, unit
            // id 2, conversion factor 3, HSN 4 and quantity 5.
            var productCol = new FIProduct(body.bodyColsList.Count(), body.address).colData;
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                productCol.DataType = FDataTypes.GridComboBoxEdit.ToString();
                productCol.IsReadOnly = false;
            }
            body.bodyColsList.Add(productCol);
            body.bodyColsList.Add(new FIBaseUnit(body.bodyColsList.Count(), body.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                body.bodyColsList.Add(new AccBUnitId(body.bodyColsList.Count(), body.address).colData);
                body.bodyColsList.Add(new AccBCF(body.bodyColsList.Count(), body.address).colData);
            }
            body.bodyColsList.Add(new FIProductHSN(body.bodyColsList.Count(), body.address,false).colData);
            body.bodyColsList.Add(new FIQty(body.bodyColsList.Count(), body.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                body.bodyColsList.Add(new AccBQtyInBase(body.bodyColsList.Count(), body.address).colData);
            }
            // When the smart-invoice check passes, tax rate code is inserted before rate, which
            // shifts rate, gross and narration up by one index.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                body.bodyColsList.Add(new AccTaxRateCode(body.bodyColsList.Count(), body.address).colData);
            }
            body.bodyColsList.Add(new FIRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccGross(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FINarration(body.bodyColsList.Count(), body.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                body.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(body.address, body.bodyColsList));
            }
            #endregion
            #region AddData
            configData.BfdList.Add(body);
            #endregion
            return configData;
        }

        /// <summary>
        /// Reads configData only to test for a body and to derive the quantity type; it returns an
        /// empty list when BfdList is empty, otherwise a list with one entry.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> details = new();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionality = new ScreenLevelFunctionalityData(0);
                // 'Initializing local variables data'
                FTransStockLedgerData sl = new FTransStockLedgerData(0);
                // Key and OutputQty are both set to the same quantity type taken from the
                // configuration.
                sl.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                // Barcode, output quantity and rate are read from body-tab columns (product name,
                // the quantity column and RATE), and the bin from the storage bin column.
                sl.BarcodeId = FCols.ProductName.ToString();
                sl.BarcodeIdTabName = FTabs.Body.ToString();
                sl.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                sl.OutputQtyTabName = FTabs.Body.ToString();
                sl.BinId = FCols.FStorageBinId.ToString();
                sl.TabId = StockLedgerTabIds.body.ToString();
                sl.Rate = FCols.RATE.ToString();
                sl.RateTabName = FTabs.Body.ToString();
                screenLevelFunctionality._screenLevelStockLedgerList.Add(sl);
                // The entry is addressed to the body tab, the same address used for the grid built
                // by GetSystemDefinedColumns.
                screenLevelFunctionality.address = FTabs.Body.ToString();
                details.Add(screenLevelFunctionality);
            }
            return details;
        }
        #endregion
    }
}
