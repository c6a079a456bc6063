/*
 * Builds the descriptor for Comments in MstAttendanceTypeInfo, String-typed and 200 wide, with
 * caller-supplied position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstComment
    {
        public FMstColumnPropertiesData colData;
        public PRMstComment(int position, string address)
        {
            // PRMstShiftComments uses the same column name for MstShiftTimings with a Decimal type
            // and a read-only flag, so the two descriptors are not interchangeable.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Comments.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstAttendanceTypeInfo.ToString(),
                TableColumnName = PRColNames.Comments.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
