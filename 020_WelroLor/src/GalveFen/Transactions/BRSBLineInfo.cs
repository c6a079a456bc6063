/*
 * Editable String column captioned "LineInfo" at Position 12 of the "As At Statements" tab, saved
 * to LineInfo of FBRSBody.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSBLineInfo
    {
        public TransColumnPropertiesData colData;
        public BRSBLineInfo(int position, string address)
        {
            // Matches BRSB2LineInfo apart from the table, which here comes from FTables instead of
            // FinTables.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.LineInfo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                TableName = FTables.FBRSBody.ToString(),
                TableColumnName = FinColNames.LineInfo.ToString(),
                Caption="LineInfo",
                Width=100
            };
        }
    }
}
