/*
 * Defines a required Tax Rates column whose values come from the TaxRates master type and are
 * stored in TaxRateId of MstTaxes. It is the third and last column of the Taxes grid.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_TaxRateId
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_TaxRateId(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.TaxRateId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Tax Rates",
                TableName = AutoMstTables.MstTaxes.ToString(),
                TableColumnName = AutoMstCols.TaxRateId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.TaxRates)
                },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
