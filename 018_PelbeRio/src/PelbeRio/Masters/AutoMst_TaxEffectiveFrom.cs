/*
 * Defines the required Effective From date column for MstTaxes, first in the Taxes grid. It shares
 * its EffectiveFrom column name and caption with AutoMst_EffectiveFrom, so only TableName tells
 * the two apart.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_TaxEffectiveFrom
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_TaxEffectiveFrom(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Effective From",
                TableName = AutoMstTables.MstTaxes.ToString(),
                TableColumnName = AutoMstCols.EffectiveFrom.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
