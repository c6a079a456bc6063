/*
 * Defines the required decimal Rate column of MstRates. It sits third in the Rates grid, between
 * the price list and the discount rate, and the caller supplies its position and grid address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_Rate
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_Rate(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.Rate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Rate",
                TableName = AutoMstTables.MstRates.ToString(),
                TableColumnName = AutoMstCols.Rate.ToString(),               
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
