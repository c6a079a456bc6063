/*
 * Builds the required Min Sales Value to Redeem column as a Decimal field stored under
 * MinSalesValueToRedeem in Mst_CouponsProperties.
 */
using System;
using System.Windows;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.Views;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.CouponsMaster
{
    public struct MstCouponMinSalevalToRedeem
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// Position and address are copied unchanged from the caller. Unlike Age Days, which is a
        /// Number field, this one is Decimal.
        /// </summary>
        public MstCouponMinSalevalToRedeem(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = CouponsMstCols.MinSalesValueToRedeem.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Min Sales Value to Redeem",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = MstTableNames.Mst_CouponsProperties.ToString(),
                TableColumnName = CouponsMstCols.MinSalesValueToRedeem.ToString(),
            };
        }
    }
}
