/*
 * String column captioned "LineInfo" for the "Previous Statements" tab, at Position 12 in
 * FIERPBRSDesign, stored in LineInfo of FBRSBody2.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct BRSB2LineInfo
    {
        public TransColumnPropertiesData colData;
        public BRSB2LineInfo(int position, string address)
        {
            // It is neither hidden nor read-only, unlike the AgainestRNo column that follows it in
            // the tab; BRSBLineInfo is the FBRSBody copy.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.LineInfo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                TableName = FinTables.FBRSBody2.ToString(),
                TableColumnName = FinColNames.LineInfo.ToString(),
                Caption="LineInfo",
                Width=100
            };
        }
    }
}
