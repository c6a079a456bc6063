/*
 * Builds the descriptor for StartDate in MstAcademicYearHeader, Date-typed and 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstStartDate
    {
        public FMstColumnPropertiesData colData;
        public PRMstStartDate(int position, string address)
        {
            // ColumnName and TableColumnName both come from PRColNames.StartDate; nothing here
            // checks it against EndDate.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.StartDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = PMstTableNames.MstAcademicYearHeader.ToString(),
                TableColumnName = PRColNames.StartDate.ToString(),
                Caption = "Start Date",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
