/*
 * Builds the descriptor for FromTime in MstShiftTimings as a String field 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstFromTime
    {
        public FMstColumnPropertiesData colData;
        public PRMstFromTime(int position, string address)
        {
            // The time is typed String, so no time format is imposed by this descriptor;
            // TableColumnName is left unset.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.FromTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "From Time",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
