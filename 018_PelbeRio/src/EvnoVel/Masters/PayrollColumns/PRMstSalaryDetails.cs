/*
 * Column descriptors for an employee salary section in Payroll_MstEmpSalaryDetails: an
 * effective-from date, a salary amount, a TDS amount and a preview button. Each constructor fills
 * colData with fixed settings plus the caller's position and address. Only the date and the salary
 * set IsRequired, and the preview button sets no table mapping.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        public PRMstBEffectiveFrom(int position, string address)
        {
            // The grid column is SEffectiveFrom while the stored column is EffectiveFrom. This
            // keeps the grid name apart from the leave-structure descriptor, which uses
            // EffectiveFrom for both.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.SEffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Effective From",
                Position = position,
                Address = address,
                TableName = PMstTableNames.Payroll_MstEmpSalaryDetails.ToString(),
                TableColumnName = PRColNames.EffectiveFrom.ToString(),
                Width=200,
                IsRequired = true,

            };
        }
    }
    public struct PRMstBSalary
    {
        public FMstColumnPropertiesData colData;
        public PRMstBSalary(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Salary.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Salary",
                Position = position,
                Address = address,
                Width=200,
                TableName = PMstTableNames.Payroll_MstEmpSalaryDetails.ToString(),
                TableColumnName = PRColNames.Salary.ToString(),
                IsRequired = true,

            };
        }
    }

    public struct PRMstBTDS
    {
        public FMstColumnPropertiesData colData;
        public PRMstBTDS(int position, string address)
        {
            // TDS is a Number column without IsRequired, so that flag keeps the
            // FMstColumnPropertiesData default.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.TDS.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "TDS",
                TableName = PMstTableNames.Payroll_MstEmpSalaryDetails.ToString(),
                TableColumnName = PRColNames.TDS.ToString(),
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }

    public struct PRMstBPreview
    {
        public FMstColumnPropertiesData colData;
        public PRMstBPreview(int position, string address)
        {
            // Preview is a Button column with no TableName or TableColumnName, so it has a grid
            // position but maps to no table column.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Preview.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Preview",
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }

}
