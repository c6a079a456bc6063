/*
 * Column descriptors for a pay component slab grid: minimum and maximum amount bounds, a formula
 * button, a read-only formula text and a further amount column. All but the button map to columns
 * of Payroll_MstPayComponentsSlabsData. The button sets no table or table column. Each constructor
 * takes only position and address from the caller and fixes the rest.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstMinAmount
    {
        public FMstColumnPropertiesData colData;
        public PRMstMinAmount(int position, string address)
        {
            // Minimum and maximum amounts are both Number columns of width 200 under matching grid
            // and table names.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MinimumAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Minimum Amount",
                TableName = PMstTableNames.Payroll_MstPayComponentsSlabsData.ToString(),
                TableColumnName = PRColNames.MinimumAmount.ToString(),
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }

    public struct PRMstMaxAmount
    {
        public FMstColumnPropertiesData colData;
        public PRMstMaxAmount(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MaximumAmount.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Maximum Amount",
                TableName = PMstTableNames.Payroll_MstPayComponentsSlabsData.ToString(),
                TableColumnName = PRColNames.MaximumAmount.ToString(),
                Position = position,
                Address = address,
                Width=200,

            };
        }
    }
    public struct PRMstBDefineFormula
    {
        public FMstColumnPropertiesData colData;
        public PRMstBDefineFormula(int position, string address)
        {
            // A Button-typed column with no TableName or TableColumnName. The Formula column is
            // read-only, so users cannot type into it directly.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.DefineFormula.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Define Slabs Formula",
                Position = position,
                Address = address,
                Width=200,


            };
        }
    }
    public struct PRMstBFormula
    {
        public FMstColumnPropertiesData colData;
        public PRMstBFormula(int position, string address)
        {
            // IsReadOnly keeps this column from being edited in the grid while it stays bound to
            // the Formula table column.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Formula.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Formula",
               TableName=PMstTableNames.Payroll_MstPayComponentsSlabsData.ToString(),
                TableColumnName = PRColNames.Formula.ToString(),
                Position = position,
                Address = address,
                Width=150,
                IsReadOnly = true,

            };
        }
    }

    public struct PRMstMaxLimit
    {
        public FMstColumnPropertiesData colData;
        public PRMstMaxLimit(int position, string address)
        {
            // MaximumLimit is a Number column of width 150, stored under the same name in the grid
            // and the table.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MaximumLimit.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Difine Amount",
                TableName = PMstTableNames.Payroll_MstPayComponentsSlabsData.ToString(),
                TableColumnName = PRColNames.MaximumLimit.ToString(),
                Position = position,
                Address = address,
                Width=150,

            };
        }
    }
}
