/*
 * Describes the third delivery address line, named DLAddress3 on the form and stored in Address3
 * of MstDeliveryAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeAddress3
    {
        public FMstColumnPropertiesData colData;
        public MstDeAddress3(int position, string address)
        {
            // The caption here is just Address3. The matching main address field, MstAddress3, is
            // captioned Dist/Address3.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLAddress3.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address3.ToString(),
                Caption = "Address3",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
