/*
 * Describes the alternate email as a string field saved to AltEmail in MstAddress. It is drawn
 * narrower than the other address fields.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstAltEmail
    {
        public FMstColumnPropertiesData colData;
        public MstAltEmail(int position, string address)
        {
            // Width is the standard width minus 50, so a base of 200 gives 150. Position and
            // address pass straight through.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.AltEmail.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.AltEmail.ToString(),
                Caption = "Alt Email",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth - 50
            };
        }
    }
}
