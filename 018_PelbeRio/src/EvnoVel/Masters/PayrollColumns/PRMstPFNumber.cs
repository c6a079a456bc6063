/*
 * Three column descriptors for a PF account section, all stored in Payroll_MstEmpPFAccountDetails
 * with width 150: two free-text numbers and a join date. Each constructor fills colData with fixed
 * settings, taking only position and address from the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPFNumber
    {
        public FMstColumnPropertiesData colData;
        public PRMstPFNumber(int position, string address)
        {
            // The grid column is named EmpPFNumber but the value maps to the PFNumber table
            // column, so a lookup keyed on ColumnName will not find the table column.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.EmpPFNumber.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "PFNumber",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.PFNumber.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }
    public struct PRMstPFJoiningDate
    {
        public FMstColumnPropertiesData colData;
        public PRMstPFJoiningDate(int position, string address)
        {
            // Typed as Date and mapped to JoiningDate under the same name in both the grid and the
            // table.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.JoiningDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "PF Join Date",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.JoiningDate.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }

    public struct PRMstfamPFNumber
    {
        public FMstColumnPropertiesData colData;
        public PRMstfamPFNumber(int position, string address)
        {
            // The family PF number is free text under FamilyPFNo in both the grid and the table.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.FamilyPFNo.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Family PF No",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.FamilyPFNo.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }
}
