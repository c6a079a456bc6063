/*
 * Builds the descriptor for FromDate in MstBulkHolidaysBodyData: Date type, caption "From Date",
 * width 200, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDFromDate
    {
        public FMstColumnPropertiesData colData;
        public PRBFDFromDate(int position, string address)
        {
            // PRBFDToDate sets the same table, type and width for ToDate; the two are separate and
            // a change here does not carry over.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = PMstTableNames.MstBulkHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.FromDate.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
