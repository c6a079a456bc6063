/*
 * Describes a required Basis combo box keyed BasisId in Payroll_MstPayComponents. Its MstTypeGroup
 * id is taken from MstTypeGroups.ComponentBasis rather than from MstTypeId.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBasis
    {
        public FMstColumnPropertiesData colData;

        public PRMstBasis(int position, string address)
        {
            // Convert.ToInt64 turns the enum member into its underlying numeric value as a long
            // for MstType.Id. IsRequired is set to true.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.BasisId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ComponentBasis) },
                Caption = "Basis",
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.BasisId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true
            };
        }
    }
}
