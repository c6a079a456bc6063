/*
 * Defines the PAN field as hidden text stored in the PAN column of MstRegistrationInfo.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstPAN
    {
        public FMstColumnPropertiesData colData;
        public MstPAN(int position, string address)
        {
            // No other field here uses MstRegistrationInfo. The rest point at address, delivery
            // address, party preference or branch preference tables, or at no table at all.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.PAN.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColumns.MstColNames.PAN.ToString(),
                Caption = "PAN",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,IsHidden =true
            };
        }
    }
}
