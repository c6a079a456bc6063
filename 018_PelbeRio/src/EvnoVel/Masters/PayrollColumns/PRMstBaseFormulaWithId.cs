/*
 * Describes a Base FormulaId text box mapped to BaseFormulaWithId in Payroll_MstPayComponents. The
 * column is set both read-only and hidden.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBaseFormulaWithId
    {
        public FMstColumnPropertiesData colData;
        public PRMstBaseFormulaWithId(int position, string address)
        {
            // Position and address come from the caller unchanged. A default struct value, made
            // without this constructor, leaves colData unset.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.BaseFormulaWithId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Base FormulaId ",
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.BaseFormulaWithId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                 IsHidden=true
            };
        }
    }
}
