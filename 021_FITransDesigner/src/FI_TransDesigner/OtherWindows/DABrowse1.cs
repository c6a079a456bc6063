/*
 * Builds the properties of one "Browse" button column, 100 wide and named from FCols.Browse1, at
 * the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct DABrowse1
    {
        public TransColumnPropertiesData colData;
        public DABrowse1(int position, string address)
        {
            // IsReadOnly is not set here, unlike the document text columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Browse1.ToString(),
                DataType =FDataTypes.Button.ToString(),
                Position = position,Address =  address,Caption = "Browse",
                Width = 100
            };
        }
    }
}
