/*
 * Describes the required Combo column "Rack Type", bound to RackTypeId in the MstRackTypes table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    public struct PRackType
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PRackType(int position, string address)
        {
            // The master type Id comes from MstTypeGroups.RackType, not MstTypeId, so it is
            // numbered in that enum. Convert resolves through using System.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.RackTypeId.ToString(),
                Caption = "Rack Type",
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstRackTypes.ToString(),
                TableColumnName = MstColNames.RackTypeId.ToString(),
                Width = 200,
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.RackType) },
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
        #endregion
    }
}
