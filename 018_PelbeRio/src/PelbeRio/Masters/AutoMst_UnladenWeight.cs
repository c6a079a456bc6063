/*
 * Defines a hidden numeric Unladen Weight column mapped to the SubName column of MstVehicleInfo.
 * The vehicle model designer places it eighth on the General tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_UnladenWeight
    {
         public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_UnladenWeight(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.Unladenweight.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.SubName.ToString(),
                Caption="Unladen Weight",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
