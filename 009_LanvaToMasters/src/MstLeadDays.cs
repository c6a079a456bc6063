/*
 * Defines the Lead Days field of party preferences, stored as text in the LeadDays column of
 * MstPartyPreferences.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Structs;
using LanvaTo.Masters;

namespace LanvaTo.Masters
{
    public struct MstLeadDays
    {
        public FMstColumnPropertiesData colData;
        public MstLeadDays(int position, string address)
        {
            // The setup mirrors MstCreditDays, differing only in the column name and the caption.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.LeadDays.ToString(),
                DataType = FDataTypes.fDataString.ToString(),
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.LeadDays.ToString(),
                Caption = "Lead Days",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
