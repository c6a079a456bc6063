/*
 * Defines the alternate mobile number as a text field bound to AltMobileNo in MstAddress. Its
 * caption is written without spaces, as AltMobileNo.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAltMobileNo
    {
        public FMstColumnPropertiesData colData;
        public MstAltMobileNo(int position, string address)
        {
            // Position and address pass straight through. Type, table and width match the other
            // MstAddress string fields.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AltMobileNo.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.AltMobileNo.ToString(),
                Caption = "AltMobileNo",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
