/*
 * Builds a required MstType descriptor for PayRollYear in MstHolidayListAcademicYear, 200 wide,
 * linked to a master-type group and placed at the caller's position and address.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using CalveRel.Constants;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPayRollYear
    {
        public FMstColumnPropertiesData colData;
        public PRMstPayRollYear(int position, string address)
        {
            // The group Id is the long value of MstTypeId.PREmpSetup from Convert.ToInt64, and
            // TableColumnName is AcademicYearId rather than PayRollYear.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.PayRollYear.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.PREmpSetup) },
                TableName = PMstTableNames.MstHolidayListAcademicYear.ToString(),
                TableColumnName = PRColNames.AcademicYearId.ToString(),
                Caption = "PayRoll Year",
                Position = position,
                Address = address,
                Width=200,
                IsRequired = true
            };
        }
    }
}
