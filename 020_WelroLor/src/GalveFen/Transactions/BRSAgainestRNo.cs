/*
 * Describes a grid column that FIERPBRSDesign adds fourteenth to the "As At Statements" body tab
 * (B1), so it gets Position 13 there, after the line-info column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Hidden, read-only Int column for the current grid, stored in AgainestRNo of FBRSBody.
    /// </summary>
    public struct BRSAgainestRNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// One enum member, AgainestRNo, gives both the grid column name and the stored column
        /// name, so renaming it changes both at once.
        /// </summary>
        public BRSAgainestRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.AgainestRNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                Width=100,
                TableName = FTables.FBRSBody.ToString(),
                TableColumnName = FinColNames.AgainestRNo.ToString(),
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
}
