/*
 * Builds the search-panel layout for a transaction as an FTransFeaturesData. It has two design
 * rows, a header group and one body tab listing product and stock columns. The one method fills a
 * fresh object on every call and returns it. The constructor only stores the context-menu
 * argument, and the method never reads it.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using CalveRel.Constants;
using System.Linq;
using FI_TransDesigner;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public struct ERPSIBodySearchPanelDesign
    {
        /// <summary>
        /// Holds the constructor argument cast with `as`, so it is null when the argument is null
        /// or is not an IFContextMenu.
        /// </summary>
        IFContextMenu _iContextMenu;
        public ERPSIBodySearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Each call returns a new object, so callers can change the result without affecting later
        /// calls.
        /// </summary>
        public FTransFeaturesData GetSISearchPanelCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Row 0 is given height 30 and row 1 height 70, one row each for the header group and
            // the body.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            configData.DefaultVS = "SO";

            HFD headerGeneralDetails = new HFD(0);
            headerGeneralDetails.GBName = "Search Panel";
            headerGeneralDetails.address = FTabs.HeaderSearchpanelGB.ToString();
            headerGeneralDetails.RowDefinitions = 0;
            headerGeneralDetails.RequiredPopup = false;
            headerGeneralDetails.ColumnDefinitions = 0;
            headerGeneralDetails.RequiredValidation = false;
            // The header group gets one column, indexed by the header list's count at that moment
            // and tied to the group's address.
            configData.HeaderColsList.Add(new FIAddProduct(configData.HeaderColsList.Count(), headerGeneralDetails.address, true).colData);
            configData.HfdList.Add(headerGeneralDetails);

            BFD body = new BFD(1);
            body.TabName = "Search Panel";
            body.address = FTabs.Body.ToString();
            // Body tab at FTabs.Body with footer and row-definition flags set to 1.
            body.RequiredFooter = 1;
            body.RowDefinitions = 1;
            // Each column takes the list's count before it is added as its index. On an empty
            // list, ERPSelect gets 0, FIProduct 1 and ERPSPLQty 14.
            body.bodyColsList.Add(new ERPSelect(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FIProduct(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FIBarcodes(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new WOPRack(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FIBrand(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FICategory(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FISubCategory(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIType(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIColour(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FISize(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIPartNo(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIStyleNo(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new FIDesignNo(body.bodyColsList.Count(), body.address, true, true).colData);
            body.bodyColsList.Add(new ERPSPAvlQty(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new ERPSPLQty(body.bodyColsList.Count(), body.address).colData);
            configData.BfdList.Add(body);

            return configData;
        }

    }
}
