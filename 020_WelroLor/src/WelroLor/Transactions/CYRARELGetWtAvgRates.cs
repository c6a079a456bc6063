/*
 * Describes a 120-wide bold grid button column captioned "Get WtAvg Rates"; the caller supplies
 * its position and address, and the constructor fills colData with the remaining fixed settings.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct CYRARELGetWtAvgRates
    {
        public TransColumnPropertiesData colData;


        public  CYRARELGetWtAvgRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WtAvgRates.ToString(),
                DataType = FDataTypes.ButtonGridControl.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get WtAvg Rates",
                ToolTip = "Get WtAvg Rates"
            };
        }
    }
}
