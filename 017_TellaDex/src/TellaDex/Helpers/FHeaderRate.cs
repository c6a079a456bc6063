/*
 * Builds the descriptor for the required header Rate column, a CurrencyDeci column 100 wide. The
 * ref overload places it at the caller's counter and then advances that counter by one.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FHeaderRate
    {
        public TransColumnPropertiesData colData;

        public FHeaderRate(ref int position, string address) : this(position++, address)
        {
        }

        public FHeaderRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.CurrencyDeci.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate",
                Width=100,
                IsRequired=true
            };
        }
    }
}
