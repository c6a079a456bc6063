/*
 * Describes a Max Hrs duration input for MstShiftsHolidayInfo, keyed MaxHours, with a width of
 * 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstHPIMaxHours
    {
        public FMstColumnPropertiesData colData;
        public PRMstHPIMaxHours(int position, string address)
        {
            // This matches PRMstMaxHours except for the table name. TableColumnName and all flags
            // keep their FMstColumnPropertiesData defaults.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.MaxHours.ToString(),
                DataType = FDataTypes.DurationInput.ToString(),
                TableName = PMstTableNames.MstShiftsHolidayInfo.ToString(),
                Caption = "Max Hrs",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
