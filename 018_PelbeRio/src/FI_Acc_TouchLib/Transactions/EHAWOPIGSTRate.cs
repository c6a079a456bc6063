/*
 * Builds a hidden, read-only, 110-wide column with the Rate data type, named FCols.WOPIGSTRate.
 * The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct EHAWOPIGSTRate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public EHAWOPIGSTRate(int position, string address)
        {
            // It has no caption and no table binding, so only display and edit settings are
            // carried.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.WOPIGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden=true,
                IsReadOnly=true,
            };
        }
    }
}
