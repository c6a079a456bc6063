/*
 * Defines the Mobile No text field bound to MobileNo in MstAddress, at a caller-given position and
 * address.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstContactNo
    {
        public FMstColumnPropertiesData colData;


        public MstContactNo(int position, string address)
        {
            // ColumnName and TableColumnName match CContactNo exactly. Only the caption differs,
            // so choosing between the two types changes just the label.
            colData = new FMstColumnPropertiesData
            {

                ColumnName = MstColumns.MstColNames.MobileNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.MobileNo.ToString(),
                Caption = "Mobile No",
                Width = SizeConstants.MstColumnWidth,
                Position = position,
                Address = address
            };
        }
    }
}
