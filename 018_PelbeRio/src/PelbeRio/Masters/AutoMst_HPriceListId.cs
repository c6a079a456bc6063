/*
 * Defines a hidden price-list column for a header tab. Its values come from the PriceLists master
 * type and it is stored in PriceListId of MstPreferences. It differs from AutoMst_BPriceListId,
 * which is the visible, required grid column that writes to MstRates.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_HPriceListId
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_HPriceListId(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.PriceListId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                TableName = AutoMstTables.MstPreferences.ToString(),
                TableColumnName = AutoMstCols.PriceListId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.PriceLists)
                },
                Caption = "Price List",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }


    }
}
