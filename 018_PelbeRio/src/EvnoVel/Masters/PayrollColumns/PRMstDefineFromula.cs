/*
 * Describes a multi-line text box captioned Define Formula, keyed DefineFormula, with a width of
 * 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstDefineFromula
    {
        public FMstColumnPropertiesData colData;
        public PRMstDefineFromula(int position, string address)
        {
            // Neither TableName nor TableColumnName is set, so both keep the
            // FMstColumnPropertiesData defaults and no storage table is named here.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.DefineFormula.ToString(),
                DataType = FDataTypes.MultiLineTextBox.ToString(),
                Caption = "Define Formula ",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
