/*
 * Builds the properties of one required numeric column captioned "Amount" and 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct SIAmount
    {
        public TransColumnPropertiesData colData;
        public SIAmount(int position, string address)
        {
            // The column binds to the Amount column of the StandingInstructions table, with both
            // names taken from FTransTables and FTransTableColumns, and IsReadOnly is not set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.SIAmount.ToString(),
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "Amount",
                IsRequired = true,
                TableName=  FTransTables.StandingInstructions.ToString(),
                TableColumnName = FTransTableColumns.Amount.ToString(),
                Width = 200
            };
        }
    }
}
