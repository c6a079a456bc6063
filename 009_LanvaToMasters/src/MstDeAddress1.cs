/*
 * Describes the first delivery address line. The form knows it as DLAddress1, but it is stored in
 * the Address1 column of MstDeliveryAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeAddress1
    {
        public FMstColumnPropertiesData colData;
        public MstDeAddress1(int position, string address)
        {
            // The DL prefix on ColumnName is what separates this field from MstAddress1, whose
            // ColumnName is the plain Address1.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLAddress1.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address1.ToString(),
                Caption = "Address1",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
