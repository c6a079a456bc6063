/*
 * Defines a text field captioned Contact Number that is bound to MobileNo in MstAddress, at the
 * position and address the caller gives.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct CContactNo
    {
        public FMstColumnPropertiesData colData;


        /// <summary>
        /// Apart from the caption, the column data built here matches MstContactNo, so both fields
        /// map to the same MobileNo table column.
        /// </summary>
        public CContactNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {

                ColumnName = MstColumns.MstColNames.MobileNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.MobileNo.ToString(),
                Caption = "Contact Number",
                Width = SizeConstants.MstColumnWidth,
                Position = position,
                Address = address
            };
        }
    }
}
