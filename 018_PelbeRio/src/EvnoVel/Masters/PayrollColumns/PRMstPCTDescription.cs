/*
 * Describes a Description text box for Payroll_MstPayComponentTypeProperties, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPCTDescription
    {
        /// <summary>
        /// Only the constructor assigns this field.
        /// </summary>
        public FMstColumnPropertiesData colData;
        public PRMstPCTDescription(int position, string address)
        {
            // ColumnName is Description but TableColumnName is Remarks, so the key and the stored
            // column come from different PRColNames members.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.Description.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = PMstTableNames.Payroll_MstPayComponentTypeProperties.ToString(),
                TableColumnName = PRColNames.Remarks.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
