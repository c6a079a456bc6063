/*
 * Builds the descriptor for the Date column of MstPublicHolidaysData, Date-typed and 200 wide, at
 * the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDPublicDate
    {
        public FMstColumnPropertiesData colData;
        public PRBFDPublicDate(int position, string address)
        {
            // It shares the Date column name with PRBFDDate but names a different table and leaves
            // IsReadOnly at its default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Date.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableColumnName = PRColNames.Date.ToString(),
                TableName = PMstTableNames.MstPublicHolidaysData.ToString(),
                Caption = "Date",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
