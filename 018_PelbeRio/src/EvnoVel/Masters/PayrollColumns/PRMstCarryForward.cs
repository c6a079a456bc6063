/*
 * Describes a Carry Forward checkbox column, keyed and stored as CarryForward in
 * MstLeaveTypeProperties, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstCarryForward
    {
        public FMstColumnPropertiesData colData;
        public PRMstCarryForward(int position, string address)
        {
            // Only the listed properties are set, so the required, read-only and hidden flags keep
            // their FMstColumnPropertiesData defaults. Position and address are not checked.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.CarryForward.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = PMstTableNames.MstLeaveTypeProperties.ToString(),
                TableColumnName = Helpers.PRColNames.CarryForward.ToString(),
                Caption = "Carry Forward",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
