/*
 * Builds the descriptor for GraceinTime in MstShiftTimings as a String field 200 wide, with
 * caller-supplied position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstGraceInTime
    {
        public FMstColumnPropertiesData colData;
        public PRMstGraceInTime(int position, string address)
        {
            // TableColumnName is left unset, as in the other MstShiftTimings descriptors here.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.GraceinTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "Grance In Time",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
