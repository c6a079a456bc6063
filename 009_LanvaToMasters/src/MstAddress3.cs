/*
 * Describes the third address line, captioned Dist/Address3, as a string field bound to Address3
 * in the MstAddress table.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAddress3
    {
        public FMstColumnPropertiesData colData;
        public MstAddress3(int position, string address)
        {
            // Type, table and width follow the same scheme as Address1 and Address2. Only the
            // names and the longer caption differ.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Address3.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Address3.ToString(),
                Caption = "Dist/Address3",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
