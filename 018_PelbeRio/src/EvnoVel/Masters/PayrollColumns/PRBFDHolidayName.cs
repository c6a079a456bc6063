/*
 * Builds the descriptor for HolidayName in MstPublicHolidaysData, typed String, 200 wide and
 * marked required, with position and address from the caller.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDHolidayName
    {
        public FMstColumnPropertiesData colData;
        public PRBFDHolidayName(int position, string address)
        {
            // Caption is a literal, while ColumnName and TableColumnName both come from the same
            // PRColNames member via ToString.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.HolidayName.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstPublicHolidaysData.ToString(),
                TableColumnName = PRColNames.HolidayName.ToString(),
                Caption = "Holiday Name",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
            };
        }
    }
}
