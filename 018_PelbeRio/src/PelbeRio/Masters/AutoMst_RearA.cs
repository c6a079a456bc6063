/*
 * Defines a hidden boolean Rear A column mapped to the Hypothecation column of MstVehicleInfo. The
 * vehicle model designer places it eleventh on its General tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_RearA
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_RearA(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.RearA.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.Hypothecation.ToString(),
                Caption="Rear A",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
