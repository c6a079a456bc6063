/*
 * Describes a 120-wide bold grid button column, captioned "Get Last PRates", for fetching last
 * purchase rates; the caller supplies its position and address, and the constructor fills colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct CYRARELGetLastPeriodRates
    {
        public TransColumnPropertiesData colData;


        public  CYRARELGetLastPeriodRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LastPRates.ToString(),
                DataType = FDataTypes.ButtonGridControl.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get Last PRates",
                ToolTip = "Get Last Purchase Rates"
            };
        }
    }
}
