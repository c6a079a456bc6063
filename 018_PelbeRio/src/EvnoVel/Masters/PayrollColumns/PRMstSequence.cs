/*
 * Describes a required Sequence text box, keyed and stored as Sequence in
 * Payroll_MstPayComponents, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstSequence
    {
        public FMstColumnPropertiesData colData;

        public PRMstSequence(int position, string address)
        {
            // The data type is a text box and IsRequired is true. Nothing here limits the entered
            // value to digits.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.Sequence.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName=PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName=PRColNames.Sequence.ToString(),
                Caption = "Sequence",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true
            };
        }
    }
}
