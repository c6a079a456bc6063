/*
 * Read-only decimal Credit column used by both BRS body tabs at Position 5, right after BRSBDebit.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct BRSBCredit
    {
        public TransColumnPropertiesData colData;
        public BRSBCredit(int position, string address)
        {
            // No TableName or TableColumnName is set, so this description shows the value but does
            // not map it to a stored column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Credit.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                IsReadOnly=true,
                Position = position,
                Address = address,
                Caption="Credit",
                Width=100
                
            };
        }
    }
}
