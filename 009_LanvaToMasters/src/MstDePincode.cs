/*
 * Defines the delivery pincode, named DLPIN on the form and stored as PIN in MstDeliveryAddress,
 * as a hidden string field.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDePincode
    {
        public FMstColumnPropertiesData colData;
        public MstDePincode(int position, string address)
        {
            // The type is text rather than a number. MstPincode, the main address pincode, is set
            // up the same way and is also hidden.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLPIN.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.PIN.ToString(),
                Caption = "Pincode",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
