/*
 * Builds the read-only descriptor for the Day column of MstPublicHolidaysData, typed String and
 * 200 wide, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDPublicDay
    {
        public FMstColumnPropertiesData colData;
        public PRBFDPublicDay(int position, string address)
        {
            // These values match PRBFDDay field for field except TableName, so the weekly and
            // public lists get the same Day descriptor settings.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Day.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstPublicHolidaysData.ToString(),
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
