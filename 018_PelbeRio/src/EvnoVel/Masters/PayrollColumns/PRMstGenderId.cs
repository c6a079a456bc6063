/*
 * Describes a Gender combo box keyed and stored as GenderId in MstEmpPersonalInfo. It is tagged
 * with the MstTypeId.Genders id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstGenderId
    {
        public FMstColumnPropertiesData colData;
        public PRMstGenderId(int position, string address)
        {
            // MstTypeGroup.Id is the numeric value of MstTypeId.Genders, converted to long.
            // IsRequired is left at its default, unlike the Employee Type column in the same
            // table.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.GenderId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Gender",
                TableName = Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = Helpers.PRColNames.GenderId.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Genders) },
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
