/*
 * Describes a Max Hrs duration input for MstShiftsOTInfo, keyed MaxHours, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstMaxHours
    {
        public FMstColumnPropertiesData colData;
        public PRMstMaxHours(int position, string address)
        {
            // TableColumnName is not set and keeps its default. PRMstHPIMaxHours builds the same
            // column for MstShiftsHolidayInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.MaxHours.ToString(),
                DataType = FDataTypes.DurationInput.ToString(),
                TableName = PMstTableNames.MstShiftsOTInfo.ToString(),
                Caption = "Max Hrs",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
