/*
 * Defines the Decimal column "Lead Days", bound to LeadDays in the MstProductPrefernces table and
 * 200 wide.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PLeadDays
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PLeadDays(int position,string address)
        {
            // Neither IsRequired nor IsHidden is set, so the column keeps their default values.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.LeadDays.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstProductPrefernces.ToString(),
                TableColumnName = MstColNames.LeadDays.ToString(),
                Caption = "Lead Days",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        #endregion
    }
}
