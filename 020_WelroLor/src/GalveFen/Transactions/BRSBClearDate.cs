/*
 * Editable Clear Date column at Position 11 of the "As At Statements" tab, saved to ClearDate of
 * FBRSBody.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace GalveFen.Transactions
{
    public struct BRSBClearDate
    {
        public TransColumnPropertiesData colData;
        public BRSBClearDate(int position, string address)
        {
            // Only the table differs from BRSB2ClearDate, so the caption, width and data type of
            // the two should be changed together to keep both tabs alike.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.ClearDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FBRSBody.ToString(),
                TableColumnName = FinColNames.ClearDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Date",
                Width=150
            };
        }
    }
}
