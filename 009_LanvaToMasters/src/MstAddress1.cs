/*
 * Describes the first address line as a plain string field kept in the Address1 column of
 * MstAddress, placed where the caller's position and address say.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAddress1
    {
        public FMstColumnPropertiesData colData;
        public MstAddress1(int position, string address)
        {
            // ColumnName and TableColumnName are both Address1, so the form field name equals the
            // stored column name.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Address1.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address1.ToString(),
                Caption = "Address1",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
