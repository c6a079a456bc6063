/*
 * Describes one Boolean grid column, NoNeedPF, stored under the same name in
 * Payroll_MstEmpPFAccountDetails; the constructor fixes everything except the position and address
 * the caller passes in.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
     public struct PRMstNoNeedPF
    {
        /// <summary>
        /// Set only by the two-argument constructor; a default instance leaves it null.
        /// </summary>
        public FMstColumnPropertiesData colData;
        public PRMstNoNeedPF(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.NoNeedPF.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "No NeedPF",
                TableName = PMstTableNames.Payroll_MstEmpPFAccountDetails.ToString(),
                TableColumnName = PRColNames.NoNeedPF.ToString(),
                Position = position,
                Address = address,
                Width = 150,


            };
        }
    }
}
