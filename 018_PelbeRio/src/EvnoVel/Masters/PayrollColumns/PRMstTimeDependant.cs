/*
 * Describes a Time Dependent checkbox, keyed and stored as TimeDependent in
 * Payroll_MstPayComponentTypeProperties, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstTimeDependant
    {
        public FMstColumnPropertiesData colData;
        public PRMstTimeDependant(int position, string address)
        {
            // Position and address are stored as passed, and the flags keep their
            // FMstColumnPropertiesData defaults. A default struct instance leaves colData unset.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.TimeDependent.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = PMstTableNames.Payroll_MstPayComponentTypeProperties.ToString(),
                TableColumnName = PRColNames.TimeDependent.ToString(),
                Caption = "Time Dependent",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
