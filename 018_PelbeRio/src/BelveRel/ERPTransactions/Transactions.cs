/*
 * Builds the grid layout for a product search panel, returned as an FTransFeaturesData holding two
 * sized design rows, one header group of search controls and one body tab of result columns. Each
 * struct keeps only an optional context-menu handler from its constructor, and GetSearchPanelCols
 * builds a new object on every call without sharing any other state. Header columns go into the
 * features object's own list and are linked to the header group by its address string, while body
 * columns go into the body tab's list under the B1 address. The purchase and sales structs add the
 * same columns in the same order with the same flags, so a layout change made in one is not seen
 * in the other unless it is repeated there.
 */
using FI_DataLib;
using FI_TransDesigner;
using CalroVio;
using System;
using Newtonsoft.Json.Linq;
using System.Windows;
using TellaDex.Helpers;
using CalveRel.Constants;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Linq;
using CalroVio.Enums;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using DevExpress.Xpf.Core;
using System.Data.SqlClient;
using System.Linq.Expressions;
using DevExpress.Printing;
using DevExpress.Xpf.Grid.Printing;
using GarbeVik;
namespace BelveRel.ERPTransactions
{
    #region search panel

    #region purchase

    /// <summary>
    /// Search panel layout in the purchase region. Because this is a struct,
    /// default(ERPPVSearchPanelDesign) leaves _iContextMenu null, and the body tab is then built
    /// without a Delete menu.
    /// </summary>
    public struct ERPPVSearchPanelDesign
    {
        /// <summary>
        /// Null when the constructor argument is null or does not implement IFContextMenu;
        /// GetSearchPanelCols checks this before creating the menu item.
        /// </summary>
        private IFContextMenu _iContextMenu;

        /// <summary>
        /// Takes any object; the as cast stores a wrongly typed argument as null instead of
        /// throwing, so a bad handler only drops the menu.
        /// </summary>
        public ERPPVSearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Builds the layout in a fixed order: row sizes, then the header group and its search
        /// controls, then the body tab and its grid columns. Nothing is cached, so editing the
        /// returned object does not affect later calls.
        /// </summary>
        public FTransFeaturesData GetSearchPanelCols()
        {
            FTransFeaturesData features = new FTransFeaturesData(0);


            // Row 0 is given height 30 and row 1 height 70.
            features.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 30
            });

            features.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 70
            });

            features.DefaultVS = "SO";

            HFD item = new HFD(0);

            item.GBName = "Search Panel";

            // The header group's address is the string form of FTabs.HTabData, and every header
            // column below is created with this same string, which is what ties them to this
            // group.
            item.address = FTabs.HTabData.ToString();

            item.RowDefinitions = 0;

            item.RequiredPopup = false;

            item.ColumnDefinitions = 0;

            item.RequiredValidation = false;

            // Each column's index is the list count just before it is added, so indices follow
            // line order: FIAddProduct gets 0, FProductBarcode 1, and so on to FillQty at 11.
            // Inserting, removing or moving a line renumbers every column after it.
            features.HeaderColsList.Add(new FIAddProduct(features.HeaderColsList.Count(),
                item.address, false).colData);
            features.HeaderColsList.Add(new FProductBarcode(features.HeaderColsList.Count(),
                item.address).colData);
            // The attribute filters here take (false, true), while the same column types in the
            // body take (true, true); only the first flag differs between header and body.
            features.HeaderColsList.Add(new FIBrand(features.HeaderColsList.Count(), item.address,
    false, true).colData);
            features.HeaderColsList.Add(new FICategory(features.HeaderColsList.Count(), item.address,
     false, true).colData);
            features.HeaderColsList.Add(new FISubCategory(features.HeaderColsList.Count(), item.address,
    false, true).colData);
            features.HeaderColsList.Add(new FIType(features.HeaderColsList.Count(), item.address,
    false, true).colData);
            features.HeaderColsList.Add(new FIColour(features.HeaderColsList.Count(), item.address,
    false, true).colData);

            features.HeaderColsList.Add(new FISize(features.HeaderColsList.Count(), item.address,
    false, true).colData);
            features.HeaderColsList.Add(new FIPartNo(features.HeaderColsList.Count(), item.address,
    false, true).colData);

            // Find, Refresh and FillQty end the header at indices 9, 10 and 11.
            features.HeaderColsList.Add(new Find(features.HeaderColsList.Count(), item.address,
    false).colData);
            features.HeaderColsList.Add(new Refresh(features.HeaderColsList.Count(), item.address,
    false).colData);
            features.HeaderColsList.Add(new FillQty(features.HeaderColsList.Count(), item.address,
    false).colData);

            // The group is added after its columns are built; those columns sit in
            // features.HeaderColsList, not on item itself.
            features.HfdList.Add(item);

            BFD bodyFeature = new BFD(1);

            bodyFeature.TabName = "Search Panel";

            // The Delete menu item and every body column use this B1 address, so it has to be set
            // before any of them is created.
            bodyFeature.address = FTabs.B1.ToString();

            // The enum value is stored as a short.
            bodyFeature.RequiredFooter = (short)CalroVio.Enums.Option.Yes;
            bodyFeature.RowDefinitions = 1;

            bodyFeature.SetDonotShowFilterRow(1);

            // With no valid handler, _menuItemsList is left as the BFD constructor set it; with
            // one, it becomes an array holding a single Delete item bound to the body address.
            if (_iContextMenu != null)
            {
                CustomMenuItem customMenuItem = new CustomMenuItem(_iContextMenu, "Delete") { address = bodyFeature.address };

                bodyFeature._menuItemsList = new CustomMenuItem[]
                {
                    customMenuItem
                };
            }

            // Body columns are indexed the same way as header ones: ERPSelect is 0, FIProduct 1,
            // FIBarcodes 2, FIBrand through FIDesignNo 3 to 11, ERPPRate through ERPTokenAmt 12 to
            // 20, ERPSPAvlQty 21 and FIQty 22, giving 23 columns.
            bodyFeature.bodyColsList.Add(new ERPSelect(bodyFeature.bodyColsList.Count(),
bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIProduct(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIBarcodes(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIBrand(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FICategory(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                 true, true).colData);
            bodyFeature.bodyColsList.Add(new FISubCategory(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIType(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIColour(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FISize(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIPartNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            // FIStyleNo and FIDesignNo appear only in the body; the header has no matching filter
            // for them.
            bodyFeature.bodyColsList.Add(new FIStyleNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIDesignNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);

            // ERPPRate, ERPDiscRate and ERPDisc take two flags, while ERPMRP through ERPTokenAmt
            // take only one.
            bodyFeature.bodyColsList.Add(new ERPPRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPDiscRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPDisc(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPMRP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);

            bodyFeature.bodyColsList.Add(new ERPRSP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);
            bodyFeature.bodyColsList.Add(new ERPRSPDiscRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);
            bodyFeature.bodyColsList.Add(new ERPWSP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
              true).colData);
            bodyFeature.bodyColsList.Add(new ERPTokenRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
             true).colData);
            bodyFeature.bodyColsList.Add(new ERPTokenAmt(bodyFeature.bodyColsList.Count(), bodyFeature.address,
              true).colData);


            // These two take just the index and address and close the row at indices 21 and 22.
            bodyFeature.bodyColsList.Add(new ERPSPAvlQty(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIQty(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            // The returned object holds exactly one header group and one body tab.
            features.BfdList.Add(bodyFeature);

            return features;


        }
    }

    #endregion purchase

    #region sales

    /// <summary>
    /// Search panel layout in the sales region. Its row sizes, DefaultVS, header columns and body
    /// columns match the purchase struct; it differs only in calling SetDonotShowFilterRow before
    /// RequiredFooter and RowDefinitions are set.
    /// </summary>
    public struct ERPSearchPanelDesign
    {
        /// <summary>
        /// Same rule as the purchase struct: a null or wrongly typed handler leaves the body tab
        /// without a Delete menu.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public ERPSearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Returns a new object on each call with 12 header columns (indices 0 to 11) and 23 body
        /// columns (indices 0 to 22).
        /// </summary>
        public FTransFeaturesData GetSearchPanelCols()
        {
            FTransFeaturesData features = new FTransFeaturesData(0);


            features.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 30
            });

            features.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 70
            });

            features.DefaultVS = "SO";

            HFD item = new HFD(0);

            item.GBName = "Search Panel";

            // Header columns are linked to this group only through this HTabData address string,
            // so it must be set before they are built.
            item.address = FTabs.HTabData.ToString();

            item.RowDefinitions = 0;

            item.RequiredPopup = false;

            item.ColumnDefinitions = 0;

            item.RequiredValidation = false;

            // Indices come from the list count before each add, so the line order here fixes each
            // header column's index, from FIAddProduct at 0 to FillQty at 11.
            features.HeaderColsList.Add(new FIAddProduct(features.HeaderColsList.Count(),
                item.address, false).colData);
            features.HeaderColsList.Add(new FProductBarcode(features.HeaderColsList.Count(),
                item.address).colData);
            features.HeaderColsList.Add(new FIBrand(features.HeaderColsList.Count(), item.address,
    false, true).colData);
            features.HeaderColsList.Add(new FICategory(features.HeaderColsList.Count(), item.address,
                 false, true).colData);
            features.HeaderColsList.Add(new FISubCategory(features.HeaderColsList.Count(), item.address,
                false, true).colData);
            features.HeaderColsList.Add(new FIType(features.HeaderColsList.Count(), item.address,
                false, true).colData);
            features.HeaderColsList.Add(new FIColour(features.HeaderColsList.Count(), item.address,
                false, true).colData);

            features.HeaderColsList.Add(new FISize(features.HeaderColsList.Count(), item.address,
                false, true).colData);
            features.HeaderColsList.Add(new FIPartNo(features.HeaderColsList.Count(), item.address,
                false, true).colData);

            features.HeaderColsList.Add(new Find(features.HeaderColsList.Count(), item.address,
    false).colData);
            features.HeaderColsList.Add(new Refresh(features.HeaderColsList.Count(), item.address,
    false).colData);
            features.HeaderColsList.Add(new FillQty(features.HeaderColsList.Count(), item.address,
    false).colData);

            features.HfdList.Add(item);

            BFD bodyFeature = new BFD(1);

            bodyFeature.TabName = "Search Panel";

            // Set before the menu item and body columns, all of which copy this address.
            bodyFeature.address = FTabs.B1.ToString();


            bodyFeature.SetDonotShowFilterRow(1);

            bodyFeature.RequiredFooter = (short)CalroVio.Enums.Option.Yes;
            bodyFeature.RowDefinitions = 1;

            // The Delete item is created only for a valid handler, and it shares the body tab's
            // address.
            if (_iContextMenu != null)
            {
                CustomMenuItem customMenuItem = new CustomMenuItem(_iContextMenu, "Delete") { address = bodyFeature.address };

                bodyFeature._menuItemsList = new CustomMenuItem[]
                {
                    customMenuItem
                };
            }

            // ERPSelect holds index 0; adding any column before it shifts all 23 body indices by
            // one.
            bodyFeature.bodyColsList.Add(new ERPSelect(bodyFeature.bodyColsList.Count(),
bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIProduct(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIBarcodes(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIBrand(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                              true, true).colData);
            bodyFeature.bodyColsList.Add(new FICategory(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                 true, true).colData);
            bodyFeature.bodyColsList.Add(new FISubCategory(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIType(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIColour(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FISize(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIPartNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIStyleNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);
            bodyFeature.bodyColsList.Add(new FIDesignNo(bodyFeature.bodyColsList.Count(), bodyFeature.address,
                true, true).colData);

            // The priced columns occupy indices 12 to 20, ERPPRate through ERPTokenAmt, with the
            // same flags as in the purchase layout.
            bodyFeature.bodyColsList.Add(new ERPPRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPDiscRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPDisc(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true, true).colData);

            bodyFeature.bodyColsList.Add(new ERPMRP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);

            bodyFeature.bodyColsList.Add(new ERPRSP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);
            bodyFeature.bodyColsList.Add(new ERPRSPDiscRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
               true).colData);
            bodyFeature.bodyColsList.Add(new ERPWSP(bodyFeature.bodyColsList.Count(), bodyFeature.address,
              true).colData);
            bodyFeature.bodyColsList.Add(new ERPTokenRate(bodyFeature.bodyColsList.Count(), bodyFeature.address,
             true).colData);
            bodyFeature.bodyColsList.Add(new ERPTokenAmt(bodyFeature.bodyColsList.Count(), bodyFeature.address,
              true).colData);


            // The last two body columns, at indices 21 and 22.
            bodyFeature.bodyColsList.Add(new ERPSPAvlQty(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            bodyFeature.bodyColsList.Add(new FIQty(bodyFeature.bodyColsList.Count(),
                bodyFeature.address).colData);

            // The body tab is attached last, after all of its columns and its menu are in place.
            features.BfdList.Add(bodyFeature);

            return features;


        }
    }

    #endregion sales

    #endregion search panel
}
