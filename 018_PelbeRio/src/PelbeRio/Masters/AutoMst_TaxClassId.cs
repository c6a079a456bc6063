/*
 * Defines a required tax class column for the Taxes grid. Its values come from the TaxClasses
 * master type and are stored in TaxClassId of MstTaxes. It sits second, between the tax effective
 * date and the tax rate.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_TaxClassId
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_TaxClassId(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.TaxClassId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Tax Class",
                TableName = AutoMstTables.MstTaxes.ToString(),
                TableColumnName = AutoMstCols.TaxClassId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.TaxClasses)
                },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
