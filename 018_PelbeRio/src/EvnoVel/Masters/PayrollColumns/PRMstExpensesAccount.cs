/*
 * Describes a required Expenses Account combo box stored in
 * Payroll_MstPayComponentTypeFinanceInfo. Its MstTypeGroup id comes from
 * MstTypeGroups.ExpensseDefinitionLeadger.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstExpensesAccount
    {
        public FMstColumnPropertiesData colData;
        public PRMstExpensesAccount(int position, string address)
        {
            // ColumnName is ExpensesAccount while TableColumnName is CreditAccountId.
            // PRMstEmployeeAccount fills DebitAccountId in the same table, so the two columns map
            // to different account columns of one table.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.ExpensesAccount.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Expenses Account",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ExpensseDefinitionLeadger) },
                TableName = Helpers.PMstTableNames.Payroll_MstPayComponentTypeFinanceInfo.ToString(),
                TableColumnName = Helpers.PRColNames.CreditAccountId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
}
