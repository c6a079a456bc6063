/*
 * Describes the main address pincode as a hidden string field bound to PIN in MstAddress.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstPincode
    {
        public FMstColumnPropertiesData colData;
        public MstPincode(int position, string address)
        {
            // ColumnName is the plain PIN, while the delivery pincode uses DLPIN for a table
            // column of the same name.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.PIN.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.PIN.ToString(),
                Caption = "Pincode",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,
                IsHidden = true
            };
        }
    }
}
