/*
 * Read-only "Balance As Per Books" field, first in the Summary header group; it gets Position 1
 * there because FIERPBRSDesign numbers that group with j += 1 starting from 0.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSBalAsPBooks
    {
        public TransColumnPropertiesData colData;
        public BRSBalAsPBooks(int position, string address)
        {
            // LabelWidth and Width are both 200, as for the other Summary fields.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.BalanceAsPerBooks.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Balance As Per Books",
                Width = 200,
                IsReadOnly = true,
                LabelWidth = 200
            };
        }
    }
}
