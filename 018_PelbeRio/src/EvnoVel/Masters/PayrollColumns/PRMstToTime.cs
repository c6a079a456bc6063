/*
 * Builds the descriptor for ToTIme in MstShiftTimings as a String field 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstToTime
    {
        public FMstColumnPropertiesData colData;
        public PRMstToTime(int position, string address)
        {
            // ColumnName carries the ToTIme spelling from the enum, while the caption literal
            // reads To Time.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ToTIme.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "To Time",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
