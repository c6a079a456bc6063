/*
 * Defines a hidden boolean column captioned Body Type, named BodyType and mapped to the
 * LocationOfRTA column of MstVehicleInfo. Position and address are passed straight through to
 * place it on a tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_BodyType
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_BodyType(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.BodyType.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName=AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName=AutoMstCols.LocationOfRTA.ToString(),
                Caption="Body Type",                
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
    }
}
