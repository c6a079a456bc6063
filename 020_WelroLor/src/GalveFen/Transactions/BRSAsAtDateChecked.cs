/*
 * Check box field placed first in the BRS header at Position 0, with the same caption as the
 * required date field that follows it.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    public struct BRSAsAtDateChecked
    {
        public TransColumnPropertiesData colData;
        public BRSAsAtDateChecked(int position, string address)
        {
            // No TableName or TableColumnName is set, so, unlike BRSAsAtDate, this value is not
            // bound to a stored column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.AsAtDate.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                Caption="As At Date",
Width=90
            };
        }
    }
}
