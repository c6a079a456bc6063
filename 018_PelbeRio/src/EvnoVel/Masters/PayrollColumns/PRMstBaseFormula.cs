/*
 * Describes a read-only Base Formula text box mapped to column BaseFormula of
 * Payroll_MstPayComponents, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBaseFormula
    {
        public FMstColumnPropertiesData colData;
        public PRMstBaseFormula(int position, string address)
        {
            // IsReadOnly is set to true. Other flags keep their FMstColumnPropertiesData defaults,
            // and position and address are stored exactly as passed.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.BaseFormula.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Base Formula ",
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.BaseFormula.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly=true
            };
        }
    }
}
