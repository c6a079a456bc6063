/*
 * Builds the layout description for a product search panel and returns it as one
 * FTransFeaturesData. GetSearchPanelCols first adds two layout rows, 30 and 70 high. It then fills
 * the header with filter fields and Find, Refresh and FillQty controls, all tagged with the SP tab
 * address. Finally it builds a product grid under the OP tab address, with an optional Delete
 * context menu and an OSP price column that depends on a login flag. Nothing is shared between
 * calls, so each call returns a fresh object.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
    /// <summary>
    /// Holds only the context menu passed at construction and reads it once per call to
    /// GetSearchPanelCols.
    /// </summary>
    public struct CYRARELProductSPForAuditDesign
    {
        private IFContextMenu _iContextMenu;
        /// <summary>
        /// A caller may pass any object; without an IFContextMenu the grid is built with no context
        /// menu.
        /// </summary>
        public CYRARELProductSPForAuditDesign(object iContextMenu)
        {
            // The as cast yields null rather than throwing for an incompatible object, and the
            // null check in GetSearchPanelCols then skips the menu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSearchPanelCols()
        {
            var transFeatures = new FTransFeaturesData();

            transFeatures.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 30,

            });
            transFeatures.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 70,

            });
            transFeatures.DefaultVS = "SO";

            var headerData = new HFD();
            headerData.GBName = "Search Panel";
            headerData.address = FTabs.SP.ToString();
            headerData.RowDefinitions = 0;
            headerData.RequiredPopup = false;
            headerData.ColumnDefinitions = 0;
            headerData.RequiredValidation = false;
            // Each column receives the list's current count, so the sixteen header columns get 0
            // through 15 in the order listed. Inserting or moving a line shifts the number of
            // every column after it.
            transFeatures.HeaderColsList.Add(new FIAddProduct(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new CYRARELProductBarcode(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIBrand(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FICategory(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FISubCategory(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIType(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIColour(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FISize(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FISubType(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIFit(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIFashion(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIPattern(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FIPartNo(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new Find(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new Refresh(transFeatures.HeaderColsList.Count, headerData.address).colData);
            transFeatures.HeaderColsList.Add(new FillQty(transFeatures.HeaderColsList.Count, headerData.address).colData);
            // The header columns are stored on transFeatures rather than on headerData, so
            // headerData is added only after they are all in place.
            transFeatures.HfdList.Add(headerData);

            var bodyData = new BFD(1);
            bodyData.TabName = "Search Panel";
            bodyData.address = FTabs.OP.ToString();
            bodyData.RequiredFooter = (int)RequiredFooter.No;
            bodyData.RowDefinitions = 1;
            bodyData.SetDonotShowFilterRow((int)RequiredHideFilterRow.Yes);
            if (_iContextMenu != null)
            {
                // The single Delete item is given the grid's OP address so that it belongs to the
                // body grid and not to the header.
                var addition = new CustomMenuItem(_iContextMenu, "Delete");
                addition.address = bodyData.address;
                // Assigning a new one-element array replaces any menu list bodyData already had.
                bodyData._menuItemsList = new CustomMenuItem[1]
                {
                    addition
                };
            }
            // Grid columns are numbered the same way as the header: Select 0, Product 1, Barcodes
            // 2 and so on up to WSP at 7.
            bodyData.bodyColsList.Add(new CYRARELSelect(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIProduct(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIBarcodes(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new CYRARELWinSystemQty(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIQty(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIRate(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new RGFRSP(bodyData.bodyColsList.Count, bodyData.address).colData);
            bodyData.bodyColsList.Add(new RGFWSP(bodyData.bodyColsList.Count, bodyData.address, true).colData);

            // With EnableOSP on, OSP takes index 8 and PCost moves to 9; with it off, PCost is 8.
            if(LoginUserFeatures.EnableOSP)
                bodyData.bodyColsList.Add(new RGFOSP(bodyData.bodyColsList.Count, bodyData.address, true).colData);

            bodyData.bodyColsList.Add(new RGFPCost(bodyData.bodyColsList.Count, bodyData.address).colData);

            // The body is added last, after every optional column has been decided.
            transFeatures.BfdList.Add(bodyData);
            return transFeatures;
        }
    }
}
