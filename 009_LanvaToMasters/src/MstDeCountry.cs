/*
 * Describes the delivery country field, named DLCountry on the form and stored as Country in
 * MstDeliveryAddress, created hidden.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeCountry
    {
        public FMstColumnPropertiesData colData;
        public MstDeCountry(int position, string address)
        {
            // It has the same ColumnName and table column as CDeCountry. This one is hidden and
            // captioned Country instead of Citizenship.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLCountry.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Country.ToString(),
                Caption = "Country",
                Position = position,
                Address = address,IsHidden = true,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
