using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Hidden, read-only Long column for the previous grid, linking each row to a transaction through
    /// AgainestTransId in FBRSBody2.
    /// </summary>
    public struct BRSB2AgainestTransId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are taken as given by the caller.
        /// </summary>
        public BRSB2AgainestTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.AgainestTransId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Position = position,
                Address = address,
                Width=100,
                TableName = FinTables.FBRSBody2.ToString(),
                TableColumnName = FinColNames.AgainestTransId.ToString(),
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
}
