/*
 * Describes the PAN grid column as free text stored in the PAN column of
 * Payroll_MstEmpPFAccountDetails, the same table as the PF and UAN descriptors; callers pass
 * position and address and then read colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPAN
    {
        public FMstColumnPropertiesData colData;
        public PRMstPAN(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PAN.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "PAN",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.PAN.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }
}
