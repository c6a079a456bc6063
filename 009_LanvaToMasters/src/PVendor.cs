/*
 * Describes a Combo column captioned "Vendor" in the MstProductPrefernces table, whose choices
 * come from the Vendor master type group.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PVendor
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PVendor(int position,string address)
        {
            // The selection is stored in the TransporterId field. Its Id comes from
            // MstTypeGroups.Vendor rather than MstTypeId, as it does in PRackType.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.TransporterId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(MstTypeGroups.Vendor) },
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.TransporterId.ToString(),
                Caption = "Vendor",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
