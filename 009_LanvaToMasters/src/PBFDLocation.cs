/*
 * Describes a Combo column captioned "Location", bound to LocationId in the MstReorder table,
 * whose choices come from the InventoryLocation master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDLocation
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDLocation(int position,string address)
        {
            // The MstTypeGroup Id is the InventoryLocation enum value converted to long with
            // Convert.ToInt64, so it carries that enum member's numeric value. PLocation uses the
            // same master type, but with a different table.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.LocationId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstReorder.ToString(),
                TableColumnName = MstColNames.LocationId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.InventoryLocation) },
                Caption = "Location",
                Position = position,
                Address = address,
                Width = 150
            };
        }
        #endregion
    }
}
