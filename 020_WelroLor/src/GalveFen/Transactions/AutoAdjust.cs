/*
 * Defines the Auto Adjust grid column: the constructor fills the public colData with a CHECKBOX
 * named from FinColNames.AutoAdjust, plus the caller's position and address, and sets no table,
 * hiding or read-only flag.
 */
using CalroVio;
using FDataTypes = CalroVio.Enums.FDataTypes;

namespace GalveFen.Transactions
{
    //Auto Adjust 
    public struct AutoAdjust
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public AutoAdjust(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AutoAdjust.ToString(),
                DataType = FDataTypes.CHECKBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Adjust",
                Width = 100
            };
        }
    }
}
