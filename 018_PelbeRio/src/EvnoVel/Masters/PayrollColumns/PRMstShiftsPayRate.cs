/*
 * Builds the descriptor for PayRate in MstShiftsAttendanceInfo as a Decimal field 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;
namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstShiftsPayRate
    {
        public FMstColumnPropertiesData colData;
        public PRMstShiftsPayRate(int position, string address)
        {
            // Unlike PRMstPayRate, TableColumnName is left unset and the table is
            // MstShiftsAttendanceInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PayRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                Caption = "Pay Rate",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
