/*
 * Defines a required customer account column whose data type is MstGroup rather than MstType. It
 * draws on the Customers master and is stored in CustomerId of MstVehicleInfo.
 * Auto_VehiclesDesginUC places it third on the General tab, after the name and parent group.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Masters
{
    public struct AutoMst_CustomerAccId
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public AutoMst_CustomerAccId(int position, string address)
        {           
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.CustomerId.ToString(),
                DataType = FDataTypes.MstGroup.ToString(),
                Caption = "Customer Account",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeId.Customers)
                },
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.CustomerId.ToString(),
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
}
