/*
 * Read-only decimal Debit column used at Position 4 in both BRS body tabs, before the matching
 * Credit column.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct BRSBDebit
    {
        public TransColumnPropertiesData colData;
        public BRSBDebit(int position, string address)
        {
            // Like the Credit column, it carries no table mapping, so both tabs get identical
            // settings from this one constructor.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Debit.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly=true,
                Caption="Debit",
                Width=100
                
            };
        }
    }
}
