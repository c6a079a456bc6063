/*
 * Builds a read-only Decimal descriptor for ShiftDuration in MstShiftTimings, 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstShiftDuration
    {
        public FMstColumnPropertiesData colData;
        public PRMstShiftDuration(int position, string address)
        {
            // IsReadOnly is set here, while FromTime and ToTime on the same table leave it at its
            // default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ShiftDuration.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "Shift Duration",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
