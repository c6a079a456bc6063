/*
 * Describes the Country field of the main address as a string column in MstAddress that is always
 * created hidden.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstCountry
    {
        public FMstColumnPropertiesData colData;
        public MstCountry(int position, string address)
        {
            // It shares the table column name Country with the delivery country fields. Its
            // ColumnName lacks the DL prefix, and that is what tells them apart.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.Country.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.Country.ToString(),
                Caption = "Country",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,IsHidden = true
            };
        }
    }
}
