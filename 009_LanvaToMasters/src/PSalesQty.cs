/*
 * Defines the Decimal column "Sales Qty", bound to SalesQty in the MstProductPrefernces table.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PSalesQty
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PSalesQty(int position,string address)
        {
            // Unlike PPurchaseQty, this caption never changes, because the constructor takes no
            // EFRIS flag.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesQty.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.SalesQty.ToString(),
                Caption = "Sales Qty",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
