/*
 * Builds the Bool descriptor for the Monday column of MstWeeklyHolidaysHeaderData, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstMonday
    {
        public FMstColumnPropertiesData colData;
        public PRMstMonday(int position, string address)
        {
            // Width is left unset here, unlike most descriptors in this folder, which set 200.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Monday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Monday.ToString(),
                Caption = "Monday",
                Position = position,
                Address = address,
            };
        }
    }
}
