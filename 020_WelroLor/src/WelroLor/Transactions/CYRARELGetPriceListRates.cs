/*
 * Describes a 120-wide bold grid button column captioned "Get PriceList Rates"; the caller
 * supplies its position and address, and the constructor fills colData with the remaining fixed
 * settings.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct CYRARELGetPriceListRates
    {
        public TransColumnPropertiesData colData;


        public  CYRARELGetPriceListRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PriceListRates.ToString(),
                DataType = FDataTypes.ButtonGridControl.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get PriceList Rates",
                ToolTip = "Get PriceList Rates"
            };
        }
    }
}
