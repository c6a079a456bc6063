/*
 * Read-only "Balance as per Bank" field, sixth and last in the Summary header group, at Position
 * 6.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSBalanceasperBank
    {
        public TransColumnPropertiesData colData;
        public BRSBalanceasperBank(int position, string address)
        {
            // Typed as String like the books balance, while the uncleared amounts between them are
            // Decimal; no table mapping is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.BalanceAsPerBanks.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption="Balance as per Bank",
                Width=200,
                IsReadOnly=true,
                LabelWidth=200
            };
        }
    }
}
