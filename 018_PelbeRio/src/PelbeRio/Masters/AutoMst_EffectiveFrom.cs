/*
 * Defines a required Effective From date column in MstRates, and it opens the Rates grid at
 * position 1. AutoMst_TaxEffectiveFrom uses the same column name for the MstTaxes table.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_EffectiveFrom
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_EffectiveFrom(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = AutoMstTables.MstRates.ToString(),
                TableColumnName = AutoMstCols.EffectiveFrom.ToString(),
                Caption = "Effective From",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
