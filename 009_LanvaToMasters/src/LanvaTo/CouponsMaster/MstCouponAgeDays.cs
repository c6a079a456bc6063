/*
 * Declares the coupon column names and a struct whose constructor builds the required Age Days
 * column as a Number field. The text of each CouponsMstCols member serves both as ColumnName and
 * as TableColumnName in Mst_CouponsProperties.
 */
using System.Windows;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.Views;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.CouponsMaster
{
    /// <summary>
    /// CouponsMstCols for Master
    /// </summary>
    public enum CouponsMstCols
    {
        /// <summary>
        /// Renaming a member changes both the form column name and the table column name that the
        /// three coupon structs produce.
        /// </summary>
        AgeDays, CouponValue, MinSalesValueToRedeem
    }

    public struct MstCouponAgeDays
    {
        public FMstColumnPropertiesData colData;

        public MstCouponAgeDays(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = CouponsMstCols.AgeDays.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Age Days",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = MstTableNames.Mst_CouponsProperties.ToString(),
                TableColumnName = CouponsMstCols.AgeDays.ToString(),
            };
        }
    }
}
