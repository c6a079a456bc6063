/*
 * Last column of the "Previous Statements" body tab (B2), at Position 13 in FIERPBRSDesign; it is
 * the counterpart of BRSAgainestRNo in the B1 tab.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Hidden, read-only Int column for the previous grid, stored in AgainestRNo of FBRSBody2.
    /// </summary>
    public struct BRSB2AgainestRNo
    {
        public TransColumnPropertiesData colData;
        public BRSB2AgainestRNo(int position, string address)
        {
            // Its table name comes from FinTables, while the current-grid version takes its table
            // from FTables.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.AgainestRNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                Width=100,
                TableName = FinTables.FBRSBody2.ToString(),
                TableColumnName = FinColNames.AgainestRNo.ToString(),
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
}
