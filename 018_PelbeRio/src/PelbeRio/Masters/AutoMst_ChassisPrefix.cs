/*
 * Defines a hidden master-type column, 200 wide, whose values come from the ChassisPrefix master
 * type and are stored under ChassisId in Auto_MstVehicleModelsChassisData. The caller's position
 * and address are copied unchanged, so the column lands at the order and tab given.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_ChassisPrefix
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_ChassisPrefix(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ChassisId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.ChassisPrefix)
                },
                TableName = AutoMstTables.Auto_MstVehicleModelsChassisData.ToString(),
                TableColumnName = AutoMstCols.ChassisId.ToString(),
                Caption="Chassis Prefix",
                IsHidden=true,
                Position=position,
                Address=address,
                Width = 200

            };
        }
    }
}
