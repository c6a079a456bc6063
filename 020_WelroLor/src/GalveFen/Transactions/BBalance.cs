using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Read-only decimal column captioned "Balance", tied to the SystemName column of the
    /// FI_Acc_MST table rather than to a column of its own name.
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
                TableName = FTables.FI_Acc_MST.ToString(),
                TableColumnName = FCols.SystemName.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
}
