/*
 * Describes an Encashable checkbox, keyed and stored as Encashable in MstLeaveTypeProperties, the
 * same table as the Carry Forward column.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstEncashable
    {
        public FMstColumnPropertiesData colData;
        public PRMstEncashable(int position, string address)
        {
            // No flag is set, so the required, read-only and hidden flags keep their
            // FMstColumnPropertiesData defaults.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.Encashable.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = PMstTableNames.MstLeaveTypeProperties.ToString(),
                TableColumnName = Helpers.PRColNames.Encashable.ToString(),
                Caption = "Encashable",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
