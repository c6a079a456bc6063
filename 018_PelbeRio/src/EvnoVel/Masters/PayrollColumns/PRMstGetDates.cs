/*
 * Builds a NullableDate descriptor named GetDates, 200 wide, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstGetDates
    {
        public FMstColumnPropertiesData colData;
        public PRMstGetDates(int position, string address)
        {
            // No TableName or TableColumnName is set, so this descriptor binds the column to no
            // table.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.GetDates.ToString(),
                DataType = FDataTypes.NullableDate.ToString(),
                Caption = "Get Dates",
                Position = position,
                Address = address,
                Width = 200,
            };
        }

    }
}
