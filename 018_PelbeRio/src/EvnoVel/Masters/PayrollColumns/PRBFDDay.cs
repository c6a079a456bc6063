/*
 * Builds the descriptor for the Day column of MstWeeklyHolidaysBodyData, typed String and
 * read-only, 200 wide, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDDay
    {
        public FMstColumnPropertiesData colData;
        public PRBFDDay(int position, string address)
        {
            // IsReadOnly is set here, while the Description descriptor for the same table leaves
            // it at its default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Day.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysBodyData.ToString(),
                TableColumnName = PRColNames.Day.ToString(),
                Caption = "Day",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
