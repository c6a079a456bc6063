/*
 * Builds the properties of one "Browse" button column, 100 wide and named from FCols.Browse2, at
 * the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct DABrowse2
    {
        public TransColumnPropertiesData colData;
        public DABrowse2(int position, string address)
        {
            // Only the column name differs from the other Browse columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Browse2.ToString(),
                DataType =FDataTypes.Button.ToString(),
                Position = position,Address =  address,Caption = "Browse",
                Width = 100
            };
        }
    }
}
