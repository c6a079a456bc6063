/*
 * Builds the descriptor for AnySpecialpayonHolidays in MstShiftTimings as a Bool field with
 * caption "Any Special Pay on Holidays" and position and address from the caller.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstAnySpecialpayonHolidays
    {
        public FMstColumnPropertiesData colData;
        public PRMstAnySpecialpayonHolidays(int position, string address)
        {
            // Width is 350 rather than the 200 most descriptors here use, and TableColumnName is
            // left unset.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AnySpecialpayonHolidays.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "Any Special Pay on Holidays",
                Position = position,
                Address = address,
                Width = 350,
            };
        }
    }
}
