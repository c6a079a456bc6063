/*
 * Builds the descriptor for EndDate in MstAcademicYearHeader, Date-typed and 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstEndDate
    {
        public FMstColumnPropertiesData colData;
        public PRMstEndDate(int position, string address)
        {
            // PRMstStartDate targets the same table with the same type and width; no check between
            // start and end dates happens here.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.EndDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = PMstTableNames.MstAcademicYearHeader.ToString(),
                TableColumnName = PRColNames.EndDate.ToString(),
                Caption = "End Date",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
