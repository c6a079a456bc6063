/*
 * Describes a duration input captioned No of Leaves per Month, keyed and stored as
 * NoOfLeavesperMonth in Payroll_MstLeaveTypesData, with a width of 180.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDNoOfDays
    {
        public FMstColumnPropertiesData colData;
        public PRBFDNoOfDays(int position, string address)
        {
            // Position and address are copied unchecked, so a null address or a negative position
            // reaches colData as given.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.NoOfLeavesperMonth.ToString(),
                DataType = FDataTypes.DurationInput.ToString(),
                TableName = PMstTableNames.Payroll_MstLeaveTypesData.ToString(),
                TableColumnName = Helpers.PRColNames.NoOfLeavesperMonth.ToString(),
                Caption = "No of Leaves per Month",
                Position = position,
                Address = address,
                Width = 180,
            };
        }


    }
}
