/*
 * Read-only decimal "Uncleared Credits" field at Position 3 of the Summary group, following the
 * uncleared debits.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSUnclearedCredits
    {
        public TransColumnPropertiesData colData;
        public BRSUnclearedCredits(int position, string address)
        {
            // Width and LabelWidth are both 200, as in every other Summary field, and no table
            // mapping is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.UnclearedCredits.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption="Uncleared Credits",
                Width=200,
                IsReadOnly=true,
                LabelWidth=200
            };
        }
    }
}
