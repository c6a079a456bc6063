/*
 * Builds the descriptor for the Date column of MstWeeklyHolidaysBodyData as a Date-typed,
 * read-only field 200 wide, placing it at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDDate
    {
        public FMstColumnPropertiesData colData;
        public PRBFDDate(int position, string address)
        {
            // Neither argument is checked; a null address or any position value is stored as
            // given.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Date.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.Date.ToString(),
                Caption = "Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
