/*
 * Describes a required Employee Account combo box tagged with the MstTypeId.AccountLedgerId id and
 * stored in Payroll_MstPayComponentTypeFinanceInfo.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstEmployeeAccount
    {
        public FMstColumnPropertiesData colData;
        public PRMstEmployeeAccount(int position, string address)
        {
            // ColumnName is EmployeeAccount while TableColumnName is DebitAccountId. The two
            // values are set from different PRColNames members, so the column key and the stored
            // column name are not the same.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.EmployeeAccount.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Employee Account",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.AccountLedgerId) },
                TableName = Helpers.PMstTableNames.Payroll_MstPayComponentTypeFinanceInfo.ToString(),
                TableColumnName = Helpers.PRColNames.DebitAccountId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
}
