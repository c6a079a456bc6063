/*
 * Builds a MstType descriptor for PayRollYear in MstWeeklyHolidaysHeaderData, tied to a
 * master-type group and placed at the caller's position and address.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using CalveRel.Constants;
namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstWeeklyPayRollYear
    {
        public FMstColumnPropertiesData colData;
        public PRMstWeeklyPayRollYear(int position, string address)
        {
            // Compared with PRMstPayRollYear, the group Id and TableColumnName match, but the
            // table differs, IsRequired is not set and Width keeps its default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PayRollYear.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.PREmpSetup) },
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.AcademicYearId.ToString(),
                Caption = "PayRoll Year",
                Position = position,
                Address = address,
            };
        }
    }
}
