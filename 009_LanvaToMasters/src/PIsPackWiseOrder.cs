/*
 * Defines a hidden Boolean column captioned "IsPacksWiseOrder" in the MstProductPrefernces table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PIsPackWiseOrder
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PIsPackWiseOrder(int position,string address)
        {
            // Both ColumnName and TableColumnName are PriceListId even though the type is Boolean,
            // so the value is stored in that field of MstProductPrefernces.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PriceListId.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.PriceListId.ToString(),
                Caption = "IsPacksWiseOrder",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
        #endregion
    }
}
