/*
 * Defines a required, visible price-list column for the Rates grid. Its values come from the
 * PriceLists master type, and it is stored in the PriceListId column of MstRates while using
 * BPriceListId as its own column name. Position and address are copied from the caller.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_BPriceListId
    {
         /// <summary>
         /// Filled once by the constructor; callers read it to add the column to a layout.
         /// </summary>
         public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_BPriceListId(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.BPriceListId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.PriceLists)
                },
                TableName=AutoMstTables.MstRates.ToString(),
                TableColumnName=AutoMstCols.PriceListId.ToString(),
                Caption = "Price List",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
}
