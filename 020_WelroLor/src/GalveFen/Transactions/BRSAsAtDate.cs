/*
 * Supplies the second field of the BRS header group, at Position 1, directly after the As At Date
 * check box that shares its caption.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Required as-at date, bound to the Date column of FHeader.
    /// </summary>
    public struct BRSAsAtDate
    {
        public TransColumnPropertiesData colData;
        public BRSAsAtDate(int position, string address)
        {
            // Unlike the From Date and To Date fields, this one is mapped to a stored table
            // column, and IsRequired is set on it.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.Date.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption="As At Date",
                Width=150,
                IsRequired=true,
TableName = FTables.FHeader.ToString(),
                TableColumnName = FinColNames.Date.ToString()
            };
        }
    }
}
