/*
 * Describes a Components combo box keyed ComponentId in Payroll_MstPayComponents, tagged with the
 * MstTypeGroups.Component id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstComponents
    {
        /// <summary>
        /// The constructor below is the only place this field is assigned. Without it, the field
        /// stays at its default value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstComponents(int position, string address)
        {
            // The width is fixed at 200. Position and address pass through unchanged.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.ComponentId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Component) },
                TableName = PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = PRColNames.ComponentId.ToString(),
                Caption = "Components",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
