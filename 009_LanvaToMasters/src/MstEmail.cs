/*
 * Describes the main email as a string field stored in the Email column of MstAddress, at the
 * standard width.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstEmail
    {
        public FMstColumnPropertiesData colData;
        public MstEmail(int position, string address)
        {
            // ColumnName and TableColumnName are both Email. That is also the table column
            // MstDeEmail writes in the delivery table.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Email.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Email.ToString(),
                Caption = "Email",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
