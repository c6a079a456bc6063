/*
 * Defines a two-field header for a quantity popup: a read-only balance quantity and a required
 * entry quantity, both in one group addressed TabIF1. ERPThanBarcodePopup builds its grid from
 * this layout and validates against these same two fields.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public struct ERPThanBarQtyDesign
    {
        public ERPThanBarQtyDesign(object iContextMenu)
        {
        }

        public FTransFeaturesData GetThanBarQtyCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            configData.DefaultVS = "TH";

            HFD _hfd = new HFD(0);

            _hfd.address = FTabs.TabIF1.ToString();
            _hfd.RowDefinitions = 0;
            _hfd.ColumnDefinitions = 0;

            // Each position is the list count before the Add, so BalQty gets 0 and Qty gets 1.
            // This numbering is zero-based, unlike the pre-increment numbering in the other
            // layouts.
            configData.HeaderColsList.Add(BalQty(configData.HeaderColsList.Count(), _hfd.address));
            configData.HeaderColsList.Add(Qty(configData.HeaderColsList.Count(), _hfd.address));

            configData.HfdList.Add(_hfd);

            return configData;

        }

        /// <summary>
        /// Read-only Number column for the balance; the popup fills it in before the dialog is
        /// shown.
        /// </summary>
        TransColumnPropertiesData BalQty(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(FCols.BalQty),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };

            return columnData;
        }

        /// <summary>
        /// Required Number column in which the user types the quantity.
        /// </summary>
        TransColumnPropertiesData Qty(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };

            return columnData;
        }
    }
}
