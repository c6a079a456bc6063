/*
 * Builds the descriptor for BaseDays in MstAcademicYearHeader as a Decimal field 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBaseDays
    {
        public FMstColumnPropertiesData colData;
        public PRMstBaseDays(int position, string address)
        {
            // ColumnName and TableColumnName both come from PRColNames.BaseDays, so the two names
            // match by construction.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.BaseDays.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstAcademicYearHeader.ToString(),
                TableColumnName = PRColNames.BaseDays.ToString(),
                Caption = "Base Days",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
