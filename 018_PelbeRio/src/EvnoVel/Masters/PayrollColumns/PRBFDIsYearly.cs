/*
 * Describes a checkbox column captioned Is Yearly, mapped to column IsYearly of
 * MstShiftsAttendanceInfo. Position and address come from the caller, and the width is fixed at
 * 150.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDIsYearly
    {
        /// <summary>
        /// Stays at its default value until the constructor runs.
        /// </summary>
        public FMstColumnPropertiesData colData;
        public PRBFDIsYearly(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.IsYearly.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                TableColumnName = Helpers.PRColNames.IsYearly.ToString(),
                Caption = "Is Yearly",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
}
