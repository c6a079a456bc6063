/*
 * Describes a Monetary combo box keyed and stored as MonetaryId in
 * Payroll_MstPayComponentTypeProperties. It is tagged with the MstTypeGroups.ComponentMonetaryType
 * id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstMonetary
    {
        /// <summary>
        /// Only the constructor assigns this field. A default instance leaves it at its default
        /// value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstMonetary(int position, string address)
        {
            // The width is 200 and no flag is set, so IsRequired keeps its default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.MonetaryId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ComponentMonetaryType) },
                TableName = PMstTableNames.Payroll_MstPayComponentTypeProperties.ToString(),
                TableColumnName = PRColNames.MonetaryId.ToString(),
                Caption = "Monetary",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
