/*
 * Builds the properties of one read-only numeric grid column captioned "AV" and 100 wide, at the
 * position and address the caller gives.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumAV
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumAV(int position, string address)
        {
            // Position and address pass through unchanged, and every other setting is fixed here.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumAV.ToString(),
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "AV",Width=100,IsReadOnly = true
            };
        }

    }
}
