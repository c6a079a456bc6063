using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Read-only decimal column captioned "Balance", saved to the SGST column of
    /// FProducts, as the exchange fluctuation grid's other amounts are.
    /// </summary>
    public struct BBalance
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller supplies position and address, so the same column can be placed on any tab or
        /// group.
        /// </summary>
        public BBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Balance.ToString(),
                Caption = "Balance",
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.SGST.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
}
