/*
 * Required From Date field, third in the BRS header at Position 2, between the as-at date and the
 * To Date field.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    public struct BRSFromDate
    {
        public TransColumnPropertiesData colData;
        public BRSFromDate(int position, string address)
        {
            // No TableName is set, so, unlike the as-at date, this value is not mapped to a stored
            // column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption="From Date",
                Width=150,
                IsRequired=true
            };
        }
    }
}
