/*
 * Describes a Component Type combo box keyed and stored as ComponentTypeId in
 * Payroll_MstPayComponentTypeProperties. It is tagged with the MstTypeGroups.ComponentType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstComponentType
    {
        public FMstColumnPropertiesData colData;

        public PRMstComponentType(int position, string address)
        {
            // PRMstPayComponentType uses the same MstTypeGroups.ComponentType id, but it maps to
            // Payroll_MstPayComponents and is required. This column leaves IsRequired at its
            // default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.ComponentTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = PMstTableNames.Payroll_MstPayComponentTypeProperties.ToString(),
                TableColumnName = Helpers.PRColNames.ComponentTypeId.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ComponentType) },
                Caption = "Component Type",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
