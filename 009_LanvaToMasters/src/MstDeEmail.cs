/*
 * Defines the delivery email, named DLEmail on the form and stored in the Email column of
 * MstDeliveryAddress. It is visible at the standard width.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeEmail
    {
        public FMstColumnPropertiesData colData;
        public MstDeEmail(int position, string address)
        {
            // ColumnName and TableColumnName differ only by the DL prefix. Every delivery address
            // field here follows that naming rule.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLEmail.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Email.ToString(),
                Caption = "Email",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
