/*
 * Describes the delivery alternate mobile number, named DLAltMobileNo on the form and saved to
 * AltMobileNo of MstDeliveryAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeAltMobileNo
    {
        public FMstColumnPropertiesData colData;
        public MstDeAltMobileNo(int position, string address)
        {
            // Unlike the delivery alternate email, this field is not hidden and uses the full
            // standard width.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLAltMobileNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.AltMobileNo.ToString(),
                Caption = "AltMobileNo",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
