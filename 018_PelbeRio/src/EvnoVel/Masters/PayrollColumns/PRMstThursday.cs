/*
 * Builds the Bool descriptor for the Thursday column of MstWeeklyHolidaysHeaderData, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstThursday
    {
        public FMstColumnPropertiesData colData;
        public PRMstThursday(int position, string address)
        {
            // ColumnName, TableColumnName and caption all read Thursday; only the first two follow
            // the enum if it is renamed.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Thursday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Thursday.ToString(),
                Caption = "Thursday",
                Position = position,
                Address = address,
            };
        }
    }
}
