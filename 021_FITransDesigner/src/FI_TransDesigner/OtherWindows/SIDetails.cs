/*
 * Builds the properties of one text column captioned "Details" and 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct SIDetails
    {
        public TransColumnPropertiesData colData;
        public SIDetails(int position, string address)
        {
            // IsRequired is set to false, unlike on the Amount column, and the column binds to the
            // Details column of the StandingInstructions table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.SIDetails.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Details",
                IsRequired = false,
                TableName=  FTransTables.StandingInstructions.ToString(),
                TableColumnName = FTransTableColumns.Details.ToString(),
                Width = 200
            };
        }
    }
}
