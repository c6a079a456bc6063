/*
 * Builds the grid column for the coupon number: a read-only string column, 200 wide, captioned
 * Coupon No.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBCouponNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address come from the caller. The detail panel passes position 7.
        /// </summary>
        public AutoSr_JBCouponNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CouponNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Coupon No",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
