/*
 * Defines the Decimal column "Purchase Qty" in the MstProductPrefernces table, whose caption
 * depends on a flag the caller passes.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PPurchaseQty
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        /// <summary>
        /// Unlike PAlias and PCode, this constructor gets the EFRIS state as the isEFRIS argument
        /// and does not call ZRAHelper itself.
        /// </summary>
        public PPurchaseQty(int position, string address,bool isEFRIS)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchaseQty.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.PurchaseQty.ToString(),
                Caption = "Purchase Qty",
                Position = position,
                Address = address,
                Width = 200
            };
            // With isEFRIS true, the caption ends as "Stock Prewarning"; with false, it stays
            // "Purchase Qty".
            if (isEFRIS)
            {
                colData.Caption = "Stock Prewarning";
            }
        }
        #endregion
    }
}
