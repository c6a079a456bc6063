/*
 * Describes a delivery address text field named DLCountry on the form and stored in the Country
 * column of MstDeliveryAddress. It is captioned Citizenship.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct CDeCountry
    {
        public FMstColumnPropertiesData colData;
        public CDeCountry(int position, string address)
        {
            // ColumnName carries the DL prefix while TableColumnName does not. So the form name
            // differs from the MstAddress country field even though both store to a column named
            // Country.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLCountry.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Country.ToString(),
                Caption = "Citizenship",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
