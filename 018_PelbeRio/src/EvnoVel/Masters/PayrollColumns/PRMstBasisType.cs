/*
 * Describes a Basis Type combo box keyed BasisTypeId in Payroll_MstPayComponents. Its MstTypeGroup
 * id comes from MstTypeGroups.ComponentBasisType.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBasisType
    {
        /// <summary>
        /// Callers read the column settings from this field, which stays at its default value until
        /// the constructor runs.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstBasisType(int position, string address)
        {
            // IsRequired is not set here, so it keeps the default of FMstColumnPropertiesData.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.BasisTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ComponentBasisType) },
                Caption = "Basis Type",
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.BasisTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
