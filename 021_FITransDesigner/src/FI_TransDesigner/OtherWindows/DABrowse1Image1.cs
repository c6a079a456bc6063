/*
 * Builds the properties of one "View" button column, 100 wide, at the caller's position and
 * address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct DABrowse1Image1
    {
        public TransColumnPropertiesData colData;
        public DABrowse1Image1(int position, string address,string imageNmae)
        {
            // The column name is the third argument exactly as given, so the caller picks it,
            // unlike the Browse columns, whose names are fixed.
            colData = new TransColumnPropertiesData
            {
                ColumnName = imageNmae,
                DataType =FDataTypes.Button.ToString(),
                Position = position,Address =  address,Caption = "View",
                Width = 100
            };
        }
    }
}
