/*
 * Defines a hidden price-list column, 200 wide, drawn from the PriceLists master type. Unlike the
 * other price-list structs, it sets neither TableName nor TableColumnName, so both stay at their
 * defaults.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_PriceList
     {
       public ZenviRex.MastersData.FMstColumnPropertiesData colData;
       public AutoMst_PriceList(int position, string address)
       {
           colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
           {
           ColumnName = AutoMstCols.PriceListId.ToString(),
           DataType = FDataTypes.MstType.ToString(),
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
