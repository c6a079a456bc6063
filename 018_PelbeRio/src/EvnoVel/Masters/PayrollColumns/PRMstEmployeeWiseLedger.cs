/*
 * Describes an Employee Wise Ledger checkbox, keyed and stored as EmployeeWiseLedger in
 * Payroll_MstPayComponentTypeFinanceInfo, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstEmployeeWiseLedger
    {
        public FMstColumnPropertiesData colData;
        public PRMstEmployeeWiseLedger(int position, string address)
        {
            // This column uses the same table as the Employee Account, Expenses Account and Others
            // Info columns. Like them, it takes position and address from the caller.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.EmployeeWiseLedger.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = PMstTableNames.Payroll_MstPayComponentTypeFinanceInfo.ToString(),
                TableColumnName = PRColNames.EmployeeWiseLedger.ToString(),
                Caption = "Employee Wise Ledger",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
