/*
 * Builds the properties of one "Clear" button column named from FTransCols.Clear3, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct DAClear3
    {
        public TransColumnPropertiesData colData;
        public DAClear3(int position, string address)
        {
            // No width is set here, unlike the 100 given to the Browse buttons, and
            // DisableEnterKey is a flag these Clear columns add.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Clear3.ToString(),
                DataType =FDataTypes.Button.ToString(),
                DisableEnterKey = true,
                Position = position,Address =  address,Caption = "Clear"
            };
        }
    }
}
