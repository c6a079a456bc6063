/*
 * Defines the delivery city field, named DLCity on the form and stored as City in
 * MstDeliveryAddress. It is captioned Location/City and created hidden.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeCity
    {
        public FMstColumnPropertiesData colData;
        public MstDeCity(int position, string address)
        {
            // IsHidden is set unconditionally in the initializer, and nothing else in the
            // constructor changes it.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLCity.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.City.ToString(),
                Caption = "Location/City",
                Position = position,
                Address = address,IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
