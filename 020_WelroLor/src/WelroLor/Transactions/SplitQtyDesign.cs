/*
 * Builds the layout for a split-quantity sub window: one header row 100 units tall holding a
 * single group box at address H1 with three columns. The columns are a read-only product name, an
 * editable numeric quantity captioned Weight, and a Get Weight button. Each column's Position is
 * the number of header columns already added, so they come out as 0, 1 and 2 in call order.
 */
using System;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public struct SplitQtyDesign
    {
        /// <summary>
        /// Holds the constructor argument cast with as, so it is null when that object does not
        /// implement IFContextMenu.
        /// </summary>
        IFContextMenu _iContextMenu;

        public SplitQtyDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSplitQtyCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100
            });

            HFD hfd = new HFD(0);
            hfd.GBName = " ";
            hfd.address = FTabs.H1.ToString();
            hfd.RowDefinitions = 0;

            // Passing the current count before each Add numbers the columns 0, 1 and 2, so
            // reordering these three lines also changes their positions.
            configData.HeaderColsList.Add(SubWinProduct(configData.HeaderColsList.Count(), hfd.address));
            configData.HeaderColsList.Add(SubWinQty(configData.HeaderColsList.Count(), hfd.address));
            configData.HeaderColsList.Add(GetWeight(configData.HeaderColsList.Count(), hfd.address));

            configData.HfdList.Add(hfd);


            return configData;
        }

        private TransColumnPropertiesData SubWinProduct(int position, string address)
        {


            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductName.ToString(),
                Caption = "Product",
                DataType = FDataTypes.TextBox.ToString(),
                Width = 220.0,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// Keyed SubQty but captioned Weight; unlike the product column it is not read-only, so the
        /// user can type into it.
        /// </summary>
        private TransColumnPropertiesData SubWinQty(int position, string address)
        {


            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SubQty.ToString(),
                Caption = "Weight",
                DataType = FDataTypes.Numeric.ToString(),
                Width = 110.0,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// The button's key is the literal GetWeight, and it has no width or caption width set,
        /// unlike the two columns before it.
        /// </summary>
        private TransColumnPropertiesData GetWeight(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GetWeight",
                Caption = "Get Weight",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }


    }
}
