/*
 * Builds the layout description for a product search panel: two design rows, a header section of
 * filter fields and action columns, and a body grid of product lines with stock, price, discount
 * and optional feature columns. The struct's only state is the context menu reference kept by the
 * constructor, which decides whether the grid gets a Delete menu item. GetSearchPanelCols fills
 * one header descriptor and one body descriptor, adds both to a new FTransFeaturesData and returns
 * it, so each call builds a fresh layout.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Linq;
using System.Windows;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
    public struct CYRARELProductSearchPanelDesign 
    {
        #region Members

        /// <summary>
        /// Holds null when the constructor got null or an object that does not implement
        /// IFContextMenu, and also in a default-constructed struct; in those cases the grid gets no
        /// custom menu.
        /// </summary>
        private IFContextMenu _iContextMenu;

        #endregion

        #region Constructor

        public CYRARELProductSearchPanelDesign(object iContextMenu)
        {
            // The as cast yields null instead of throwing for an incompatible object, so any
            // object can be passed and only an IFContextMenu enables the Delete item.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        #endregion

        #region Function

        /// <summary>
        /// LoginUserFeatures is read during the call, so the body columns reflect the feature flags
        /// at the time of each call, not at construction.
        /// </summary>
        public FTransFeaturesData  GetSearchPanelCols()
        {
            FTransFeaturesData _purchaseFTData = new FTransFeaturesData(0);
            // Row 0 is 30 high and row 1 is 70 high; the header and body descriptors below are
            // built with the same numbers 0 and 1.
            _purchaseFTData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            _purchaseFTData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });
            _purchaseFTData.DefaultVS = "SO";
            HFD header = new HFD(0);
            header.GBName = "Search Panel";
            // Every header column receives this address, which ties it to the header section
            // rather than the body.
            header.address = FTabs.Header.ToString();
            header.RowDefinitions = 0;
            header.RequiredPopup = false;
            header.ColumnDefinitions = 0;
            header.RequiredValidation = false;
            // Every column takes the current list count as its index, so the order of these Add
            // calls sets the column order. For example, FIBrand gets index 2 because it follows
            // FIAddProduct (0) and CYRARELProductBarcode (1). Inserting a line shifts the index
            // of every column after it.
            _purchaseFTData.HeaderColsList.Add(new FIAddProduct(_purchaseFTData.HeaderColsList.Count(), header.address, true).colData);
            _purchaseFTData.HeaderColsList.Add(new CYRARELProductBarcode(_purchaseFTData.HeaderColsList.Count(), header.address, true).colData);
            _purchaseFTData.HeaderColsList.Add(new FIBrand(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FICategory(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FISubCategory(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIType(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIColour(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FISize(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FISubType(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIFit(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIFashion(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIPattern(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new FIPartNo(_purchaseFTData.HeaderColsList.Count(), header.address).colData);
            _purchaseFTData.HeaderColsList.Add(new Find(_purchaseFTData.HeaderColsList.Count(), header.address, true).colData);
            _purchaseFTData.HeaderColsList.Add(new Refresh(_purchaseFTData.HeaderColsList.Count(), header.address, true).colData);
            _purchaseFTData.HeaderColsList.Add(new FillQty(_purchaseFTData.HeaderColsList.Count(), header.address, true).colData);
            // The header is added to HfdList only after all of its columns are in place.
            _purchaseFTData.HfdList.Add(header);


            BFD gridLines = new BFD(1);
            gridLines.TabName = "Search Panel";
            // Body columns and the menu item take this address, so they belong to the body
            // section, not the header.
            gridLines.address = FTabs.Body.ToString();
            gridLines.RequiredFooter = 1;
            gridLines.RowDefinitions = 1;
            gridLines.SetDonotShowFilterRow(1);
            // Without a usable context menu, _menuItemsList is not assigned here and stays as the
            // BFD left it.
            if (_iContextMenu != null)
            {
                // The item copies the grid's address so the Delete action is bound to the body
                // section.
                CustomMenuItem customMenuItem = new CustomMenuItem(_iContextMenu, "Delete") { address = gridLines.address };
                gridLines._menuItemsList = new CustomMenuItem[] { customMenuItem };
            }
            // These columns get fixed indices: CYRARELSelect is 0, FIProduct 1, FIBarcodes 2,
            // RGFSPAvlQty 3, FIQty 4, and so on up to CYRARELIsSerialNoProduct at 18.
            gridLines.bodyColsList.Add(new CYRARELSelect(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIProduct(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIBarcodes(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new RGFSPAvlQty(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIQty(gridLines.bodyColsList.Count(), gridLines.address).colData);
            // FIBrand through FISize pass true here but no third argument in the header, while
            // FISubType through FIPattern pass none in either section, so the same column types
            // are set up differently in the two sections.
            gridLines.bodyColsList.Add(new FIBrand(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FICategory(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FISubCategory(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FIType(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FIColour(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FISize(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FISubType(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIFit(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIFashion(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIPattern(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new FIPartNo(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new FIStyleNo(gridLines.bodyColsList.Count(), gridLines.address, true, true).colData);
            gridLines.bodyColsList.Add(new FIDesignNo(gridLines.bodyColsList.Count(), gridLines.address, true, true).colData);
            gridLines.bodyColsList.Add(new CYRARELIsSerialNoProduct(gridLines.bodyColsList.Count(), gridLines.address).colData);
            // Optional columns are added conditionally, so the indices of every later column, such
            // as CYRARELWinPRate, depend on which features the logged-in user has enabled. Code
            // must not assume a fixed index for any column from here on.
            if(LoginUserFeatures.EnableExpiryDate)
                gridLines.bodyColsList.Add(new CYRARELExpiryDate(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            // With EnableExpiryDate on, this column is index 20 after the expiry date at 19; with
            // it off, it takes 19.
            gridLines.bodyColsList.Add(new CYRARELWinPRate(gridLines.bodyColsList.Count(), gridLines.address, true, true).colData);
            gridLines.bodyColsList.Add(new CYRARELDiscRate(gridLines.bodyColsList.Count(), gridLines.address, true, true).colData);
            gridLines.bodyColsList.Add(new CYRARELDisc(gridLines.bodyColsList.Count(), gridLines.address, true, true).colData);
            gridLines.bodyColsList.Add(new CYRARELWinPCost(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new RGFMRP(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            gridLines.bodyColsList.Add(new RGFRSP(gridLines.bodyColsList.Count(), gridLines.address, true, false).colData);
            gridLines.bodyColsList.Add(new RGFRSPDiscRate(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            if (LoginUserFeatures.EnableWSP)
                gridLines.bodyColsList.Add(new RGFWSP(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            if (LoginUserFeatures.EnableOSP)
                gridLines.bodyColsList.Add(new RGFOSP(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            // The token flag adds two columns together, so turning it on shifts every later column
            // by two.
            if(LoginUserFeatures.EnableToken)
            {
                gridLines.bodyColsList.Add(new CYRARELTokenRate(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
                gridLines.bodyColsList.Add(new CYRARELTokenAmt(gridLines.bodyColsList.Count(), gridLines.address, true).colData);
            }
            // These two columns always come last but their indices vary: with all four flags on,
            // CYRARELVendorId is 31 (19 fixed, 1 expiry, 7 fixed, 1 WSP, 1 OSP, 2 token) and
            // CYRARELCreatedDate 32; with all off they are 26 and 27.
            gridLines.bodyColsList.Add(new CYRARELVendorId(gridLines.bodyColsList.Count(), gridLines.address).colData);
            gridLines.bodyColsList.Add(new CYRARELCreatedDate(gridLines.bodyColsList.Count(), gridLines.address).colData);

            // The body is added to BfdList only once its column list is complete, so the returned
            // object holds one header and one body descriptor.
            _purchaseFTData.BfdList.Add(gridLines);

            return _purchaseFTData;
        }

        #endregion

    }
}
