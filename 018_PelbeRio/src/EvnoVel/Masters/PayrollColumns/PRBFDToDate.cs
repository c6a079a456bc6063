/*
 * Builds the descriptor for ToDate in MstBulkHolidaysBodyData: Date type, caption "To Date", width
 * 200, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDToDate
    {
        public FMstColumnPropertiesData colData;
        public PRBFDToDate(int position, string address)
        {
            // Nothing here compares this column with FromDate; any ordering between the two dates
            // is not enforced by this descriptor.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = PMstTableNames.MstBulkHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.ToDate.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
