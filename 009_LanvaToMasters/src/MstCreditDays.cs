/*
 * Defines the Credit Days field of party preferences, stored in the CreditDays column of
 * MstPartyPreferences.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Structs;
using LanvaTo.Masters;

namespace LanvaTo.Masters
{
    public struct MstCreditDays
    {
        public FMstColumnPropertiesData colData;
        public MstCreditDays(int position, string address)
        {
            // The data type is fDataString, unlike the decimal type used for CreditLimit in the
            // same table.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.CreditDays.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.CreditDays.ToString(),
                Caption = "Credit Days",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
