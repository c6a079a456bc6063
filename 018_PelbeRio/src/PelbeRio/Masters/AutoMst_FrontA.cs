/*
 * Defines a hidden boolean Front A column mapped to the VehicleKey column of MstVehicleInfo. The
 * vehicle model designer adds it to the General tab at position 10.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_FrontA
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_FrontA(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.FrontA.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.VehicleKey.ToString(),
                Caption="Front A",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
