/*
 * Describes a hidden Combo column captioned "Location" in the MstProductPrefernces table, whose
 * choices come from the InventoryLocation master type.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PLocation
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PLocation(int position,string address)
        {
            // ColumnName is LocationId while TableColumnName is AgentId, so the selected location
            // is stored in the AgentId field. IsHidden is true, unlike PBFDLocation.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.LocationId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.AgentId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.InventoryLocation) },
                Caption = "Location",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
        #endregion
    }
}
