/*
 * Describes a read-only Pay Definition duration input for MstShiftsHolidayInfo, keyed PayRate.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstHPIPaydefinition
    {
        public FMstColumnPropertiesData colData;
        public PRMstHPIPaydefinition(int position, string address)
        {
            // ColumnName is PayRate while the caption reads Pay Definition. TableColumnName is
            // left at its default, and IsReadOnly is set to true.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.PayRate.ToString(),
                DataType = FDataTypes.DurationInput.ToString(),
                TableName = PMstTableNames.MstShiftsHolidayInfo.ToString(),
                Caption = "Pay Definition",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }
}
