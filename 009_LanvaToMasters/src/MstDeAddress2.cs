/*
 * Describes the second delivery address line, named DLAddress2 on the form and stored in the
 * Address2 column of MstDeliveryAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeAddress2
    {
        public FMstColumnPropertiesData colData;
        public MstDeAddress2(int position, string address)
        {
            // Apart from the table and the DL-prefixed column name, every value matches
            // MstAddress2, including the Address2 caption.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLAddress2.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address2.ToString(),
                Caption = "Address2",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
