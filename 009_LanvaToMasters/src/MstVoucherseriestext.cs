/*
 * Defines the optional "Voucher Series Text" text box column, bound to VoucherSeriesText in its
 * own table.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct MstVoucherseriestext
    {
        #region --Public Variables--
        public FMstColumnPropertiesData colData;
        #endregion

        public MstVoucherseriestext(int position, string address)
        {

            // No width, lookup group or required flag is set, so those stay at the
            // FMstColumnPropertiesData defaults. Position and tab address come from the caller.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.VoucherSeriesText.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = MstTableNames.MstVoucherSeriesText.ToString(),
                TableColumnName = MstColNames.VoucherSeriesText.ToString(),
                Caption = "Voucher Series Text",
                Position = position,
                Address = address
            };
        }
    }
}
