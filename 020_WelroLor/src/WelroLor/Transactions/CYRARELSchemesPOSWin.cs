/*
 * Builds a popup window that shows point-of-sale scheme details, and every column it shows is
 * read-only. The header group "Scheme" holds a product and a quantity. A Products tab lists the
 * free product, the scheme free quantity, the eligible free quantity and the given free quantity.
 * The constructor first fills _configData with this column layout, then passes it to the designer
 * to get a Grid, and wraps that Grid in a 650 by 450 CustomWindow with OK and Close buttons. Each
 * column factory returns one TransColumnPropertiesData with its column name, data type, caption,
 * position and tab address.
 */
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using System.Windows.Controls;
using System;
using System.Linq;
using CalveRel.Constants;
using System.Windows;
using FI_MessageLib.Default;
using CalroVio;
using CalroVio.Enums;
using static TellaDex.Helpers.FBAHelper;
using GarbeVik.Reports;

namespace WelroLor.Transactions
{
    public class CYRARELSchemesPOSWin : FBaseIFControls
    {
        /// <summary>
        /// Designer bound to this control; Design uses it to turn _configData into the grid layout.
        /// </summary>
        FusilTransDesigner _dh;
        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        public FusilTransProcess _oth;

        public CYRARELSchemesPOSWin(CommonMstData productData, decimal qty)
        {
            _dh = new FusilTransDesigner(this);
            // _configData must be assigned before Design runs two lines below, because Design
            // reads it to build the grid.
            _configData = GetSchemesCols();
            _oth = new FusilTransProcess();
            var g = Design();
            // The generated grid becomes the window content, with OK and Close as its buttons and
            // Schemes as its title.
            cwin = new CustomWindow(g, "OK", "Close", "Schemes", true);
            cwin.Height = 450;
            cwin.Width = 650;
        }

        Grid Design()
        {
            return _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// Header and body positions are counted differently. For the header, pos = pos + 1 gives 1
        /// to the product and 2 to the qty. For the body, each column takes the list count before
        /// its own Add, which gives 0, 1, 2 and 3 to free product, free qty, eligible free qty and
        /// given free qty.
        /// </summary>
        public FTransFeaturesData GetSchemesCols()
        {
            FTransFeaturesData configdata = new FTransFeaturesData();
            HFD h = new HFD(0);
            h.GBName = "Scheme";
            // Every column below is given the address of the group or tab it is added to, H for
            // the header group and IC for the Products tab.
            h.address = FTabs.H.ToString();
            h.RowDefinitions = 0;
            h.ColumnDefinitions = 0;
            int pos = 0;
            configdata.HeaderColsList.Add(GetSchemeProduct(pos = pos + 1, h.address));
            configdata.HeaderColsList.Add(GetSchemeQty(pos = pos + 1, h.address));
            configdata.HfdList.Add(h);

            BFD b = new BFD(1);
            b.TabName = "Products";
            b.address = FTabs.IC.ToString();
            b.RequiredFooter = 1;
            // The order of these four Add calls sets both the column positions and the order of
            // the columns in the Products tab.
            b.bodyColsList.Add(GetFreeProduct(b.bodyColsList.Count(), b.address));
            b.bodyColsList.Add(GetSchemeFreeQty(b.bodyColsList.Count(), b.address));
            b.bodyColsList.Add(GetEligibleFreeQty(b.bodyColsList.Count(), b.address));
            b.bodyColsList.Add(GetGivenFreeQty(b.bodyColsList.Count(), b.address));
            configdata.BfdList.Add(b);
            return configdata;
        }

        /// <summary>
        /// Read-only header product column linked to the products master group.
        /// </summary>
        TransColumnPropertiesData GetSchemeProduct(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.HProduct.ToString(),
                DataType = FDataTypes.MstText.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PRODUCTS) },
                Caption = "Product",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Editable product column: unlike GetSchemeProduct, it is required, not read-only, and
        /// fixed at width 190.
        /// </summary>
        TransColumnPropertiesData GetHProduct(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.HProduct.ToString(),
                DataType = FDataTypes.MstText.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PRODUCTS) },

                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 190
            };
        }
        TransColumnPropertiesData GetSchemeQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.HQty.ToString(),
                DataType = FDataTypes.Qty.ToString(),

                Caption = "Qty",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Barcode search column with the Enter key disabled for it.
        /// </summary>
        TransColumnPropertiesData GetSchemeProductBarcode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductBarcode.ToString(),
                DataType = FDataTypes.SearchText.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                DisableEnterKey = true
            };
        }

        TransColumnPropertiesData GetSchemeFreeQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.FreeQty.ToString(),
                DataType = FDataTypes.Qty.ToString(),
                Caption = "Free Qty",
                Position = position,
                Address = address,
                IsReadOnly = true

            };
        }

        TransColumnPropertiesData GetEligibleFreeQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.EligibleFreeQty.ToString(),
                DataType = FDataTypes.Qty.ToString(),
                Caption = "Eligible Free Qty",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }

        TransColumnPropertiesData GetGivenFreeQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.GivenFreeQty.ToString(),
                DataType = FDataTypes.Qty.ToString(),
                Caption = "Given Free Qty",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// The free product sits in the ProductId column and is typed as plain text, with the
        /// products master group attached.
        /// </summary>
        TransColumnPropertiesData GetFreeProduct(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductId.ToString(),
                Caption = "Free Product",
                DataType = FDataTypes.PureText.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PRODUCTS) },
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
}
