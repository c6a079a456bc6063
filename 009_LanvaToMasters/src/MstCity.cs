/*
 * Describes the City column of MstAddress as a string field that is built with IsHidden set to
 * true.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstCity
    {
        public FMstColumnPropertiesData colData;
        public MstCity(int position, string address)
        {
            // IsHidden is fixed to true here with no condition. This differs from MstState, whose
            // hiding depends on ZRAValidation.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.City.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.City.ToString(),
                Caption = "City",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,IsHidden =true
            };
        }
    }
}
