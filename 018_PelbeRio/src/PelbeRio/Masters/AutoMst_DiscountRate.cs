/*
 * Defines a decimal Discount Rate column stored in DiscRate of MstRates. Unlike the Rate column
 * beside it, IsRequired is left at its default. It is the fourth and last column of the Rates
 * grid.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_DiscountRate
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_DiscountRate(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.DiscRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Discount Rate",
                TableName = AutoMstTables.MstRates.ToString(),
                TableColumnName = AutoMstCols.DiscRate.ToString(),             
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
}
