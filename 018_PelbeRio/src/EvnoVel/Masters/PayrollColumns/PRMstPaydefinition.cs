/*
 * Describes a read-only Pay Definition duration input for MstShiftsOTInfo, keyed PayRate.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPaydefinition
    {
        public FMstColumnPropertiesData colData;
        public PRMstPaydefinition(int position, string address)
        {
            // TableColumnName is left at its default, and position and address pass through.
            // PRMstHPIPaydefinition builds the same column for MstShiftsHolidayInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.PayRate.ToString(),
                DataType = FDataTypes.DurationInput.ToString(),
                TableName = PMstTableNames.MstShiftsOTInfo.ToString(),
                Caption = "Pay Definition",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }
}
