/*
 * Describes a DOB date input column, keyed and stored as DOB in MstEmpPersonalInfo, with a width
 * of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstDOB
    {
        public FMstColumnPropertiesData colData;

        public PRMstDOB(int position, string address)
        {
            // Position and address are stored as given. No MstTypeGroup is set, the same as for
            // every non-combo column in these structs.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.DOB.ToString(),
                DataType = FDataTypes.DateInput.ToString(),
                Caption = "DOB",
                TableName=Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName=Helpers.PRColNames.DOB.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
