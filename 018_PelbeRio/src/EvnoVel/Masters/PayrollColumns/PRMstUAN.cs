/*
 * Describes the UAN grid column: free text of width 150 stored in the UAN column of
 * Payroll_MstEmpPFAccountDetails. That table is shared with the PAN, PF number and NoNeedPF
 * descriptors. Callers supply position and address and then read colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstUAN
    {
        public FMstColumnPropertiesData colData;
        public PRMstUAN(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.UAN.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "UAN",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.UAN.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }
}
