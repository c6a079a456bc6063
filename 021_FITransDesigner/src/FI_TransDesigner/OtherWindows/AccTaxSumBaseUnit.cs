/*
 * Builds the properties of one read-only text column captioned "Unit" and 100 wide, at the
 * position and address the caller gives.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumBaseUnit
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumBaseUnit(int position, string address)
        {
            // The column name is taken from FCols.AccTaxSumUnit, and the caption is fixed as
            // "Unit".
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumUnit.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Unit",
                IsReadOnly = true,
                Width = 100
            };
        }

    }
}
