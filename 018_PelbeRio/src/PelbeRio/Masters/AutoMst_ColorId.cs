/*
 * Defines a required color column for vehicle models. Its values are picked from the ProductColors
 * master type and stored in the ColorId column of MstVehicleModelColor. It is the only column in
 * the Colors grid that Auto_VehicleModelsDesginUC builds.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_ColorId
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_ColorId(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ColorId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Color",
                TableName = AutoMstTables.MstVehicleModelColor.ToString(),
                TableColumnName = AutoMstCols.ColorId.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.ProductColors)
                },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }

    }
}
