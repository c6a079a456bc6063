/*
 * Read-only decimal "Uncleared Debits" field at Position 2 of the Summary group, right after the
 * books balance.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSUnclearedDebits
    {
        public TransColumnPropertiesData colData;
        public BRSUnclearedDebits(int position, string address)
        {
            // It is typed Decimal, unlike the two balance fields at either end of the Summary
            // group, which are String; it has no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.UnclearedDebits.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Uncleared Debits",
                Width = 200,
                IsReadOnly = true,
                LabelWidth = 200
            };
        }
    }
}
