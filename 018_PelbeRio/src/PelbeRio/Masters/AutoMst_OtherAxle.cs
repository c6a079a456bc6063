/*
 * Defines a hidden boolean Other Axle column mapped to the CubicCapacity column of MstVehicleInfo.
 * Auto_VehicleModelsDesginUC places it twelfth on the vehicle model General tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_OtherAxle
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_OtherAxle(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.OtherAxle.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.CubicCapacity.ToString(),
                Caption="Other Axle",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
