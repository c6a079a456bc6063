/*
 * Builds a 110-wide Amount column captioned Disc. The constructor fills colData from position and
 * address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPWOPDisc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPWOPDisc(int position, string address)
        {
            // No read-only, hidden or table settings are given, so this column keeps the
            // descriptor's initial values for those.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.WOPDisc.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Disc",
                Position = position,
                Address = address,
                Width = 110,
            };
        }

    }
}
