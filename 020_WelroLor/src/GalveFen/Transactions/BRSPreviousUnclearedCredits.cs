/*
 * Read-only decimal field at Position 5 of the Summary group, between the previous uncleared
 * debits and the bank balance.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSPreviousUnclearedCredits
    {
        public TransColumnPropertiesData colData;
        public BRSPreviousUnclearedCredits(int position, string address)
        {
            // No Caption is set here, unlike the current uncleared credits field; Width and
            // LabelWidth are both 200.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.PreviousUnclearedCredits.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                LabelWidth = 200
            };
        }
    }
}
