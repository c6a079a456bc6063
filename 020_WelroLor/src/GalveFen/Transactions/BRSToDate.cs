/*
 * Required To Date field, fourth in the BRS header at Position 3, just before the branch field.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    public struct BRSToDate
    {
        public TransColumnPropertiesData colData;
        public BRSToDate(int position, string address)
        {
            // Same settings as BRSFromDate except name and caption, and likewise not mapped to a
            // stored column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption="To Date",
                Width=150,
                IsRequired=true
            };
        }
    }
}
