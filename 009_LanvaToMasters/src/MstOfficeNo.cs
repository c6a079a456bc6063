/*
 * Describes the main office number as a string field in the OfficeNo column of MstAddress, created
 * hidden.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstOfficeNo
    {
        public FMstColumnPropertiesData colData;
        public MstOfficeNo(int position, string address)
        {
            // IsHidden comes last in the initializer. Its place there has no effect, since each
            // property is set independently.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.OfficeNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.OfficeNo.ToString(),
                Caption = "Office No",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,
                IsHidden = true
            };
        }
    }
}
