/*
 * Defines a hidden boolean Tandem Axle column mapped to the FuelUsed column of MstVehicleInfo. The
 * vehicle model designer places it thirteenth, as the last column of its General tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_TandemAxle
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_TandemAxle(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.TandemAxle.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.FuelUsed.ToString(),
                Caption="Tandem Axle",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
