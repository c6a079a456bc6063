/*
 * Builds a read-only descriptor for Comments in MstShiftTimings, 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstShiftComments
    {
        public FMstColumnPropertiesData colData;
        public PRMstShiftComments(int position, string address)
        {
            // Its type and read-only flag differ from PRMstComment, which uses the same column
            // name in MstAttendanceTypeInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Comments.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstShiftTimings.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
