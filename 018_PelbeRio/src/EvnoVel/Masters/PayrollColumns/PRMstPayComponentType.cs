/*
 * Describes a required Component Type combo box for Payroll_MstPayComponents, tagged with the
 * MstTypeGroups.ComponentType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstPayComponentType
    {
        /// <summary>
        /// Holds the column settings. A default struct instance, made without this constructor,
        /// leaves this field at its default value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstPayComponentType(int position, string address)
        {
            // ColumnName is PayComponenttypeId while TableColumnName is ComponentTypeId.
            // PRMstComponentType uses ComponentTypeId for both and targets
            // Payroll_MstPayComponentTypeProperties instead.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName =PRColNames.PayComponenttypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup= new MstType { Id = Convert.ToInt64(MstTypeGroups.ComponentType) },
                Caption = "Component Type",
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.ComponentTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired=true,
            };
        }
    }
}
