/*
 * Builds the descriptor for GraceoutTime in MstShiftTimings as a String field 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstGraceOutTime
    {
        public FMstColumnPropertiesData colData;
        public PRMstGraceOutTime(int position, string address)
        {
            // It mirrors PRMstGraceInTime in type, table and width, differing only in column name
            // and caption.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.GraceoutTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "Grance Out Time",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
