/*
 * Builds the descriptor for the Enable column of MstWeeklyHolidaysBodyData as a Bool field 200
 * wide, positioned by the caller's arguments.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDEnable
    {
        public FMstColumnPropertiesData colData;
        public PRBFDEnable(int position, string address)
        {
            // No required or read-only flag is set, so both keep whatever default the property
            // type gives them.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Enable.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.Enable.ToString(),
                Caption = "Enable",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
