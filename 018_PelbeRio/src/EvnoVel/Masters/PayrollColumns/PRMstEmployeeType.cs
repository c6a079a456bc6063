/*
 * Describes a required Employee Type combo box keyed and stored as EmployeeTypeId in
 * MstEmpPersonalInfo. It is tagged with the MstTypeId.EmpType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstEmployeeType
    {
        /// <summary>
        /// Only the constructor assigns this field.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstEmployeeType(int position, string address)
        {
            // IsRequired is set to true. Other flags keep their FMstColumnPropertiesData defaults,
            // and position and address come through unchecked.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.EmployeeTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.EmpType) },
                Caption = "Employee Type",
                TableName = Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = Helpers.PRColNames.EmployeeTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
}
