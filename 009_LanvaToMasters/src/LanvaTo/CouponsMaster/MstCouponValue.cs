/*
 * Builds the required Coupon Value column, a Decimal field stored under CouponValue in
 * Mst_CouponsProperties, at the position and section address the caller passes.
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
    public struct MstCouponValue
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// ColumnName and TableColumnName use the same enum text, so the form field and the table
        /// column share one name.
        /// </summary>
        public MstCouponValue(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = CouponsMstCols.CouponValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Coupon Value",
                Position = position,
                Address = address,
                IsRequired = true,
                TableName = MstTableNames.Mst_CouponsProperties.ToString(),
                TableColumnName = CouponsMstCols.CouponValue.ToString(),
            };
        }
    }
}
