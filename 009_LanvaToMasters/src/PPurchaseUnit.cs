/*
 * Describes the Combo column "Purchase Unit", bound to PurchaseUnitId in the MstProductPrefernces
 * table, whose choices come from the Units master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PPurchaseUnit
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PPurchaseUnit(int position,string address)
        {
            // It uses the same Units master type as PSalesUnit and PBFDUnit, so all three draw
            // from one unit list.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchaseUnitId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.Units) },
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.PurchaseUnitId.ToString(),
                Caption = "Purchase Unit",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
