/*
 * Describes the second address line as a string field saved to Address2 in MstAddress. It uses the
 * standard column width and a caller-chosen position and address.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAddress2
    {
        public FMstColumnPropertiesData colData;
        public MstAddress2(int position, string address)
        {
            // Every value besides position and address is fixed. This setup follows the same
            // scheme as MstAddress1, with Address2 in place of Address1.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Address2.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address2.ToString(),
                Caption = "Address2",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
