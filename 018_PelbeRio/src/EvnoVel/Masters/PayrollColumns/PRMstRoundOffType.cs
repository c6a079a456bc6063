/*
 * Describes a Round Off Type combo box keyed and stored as RoundOffTypeId in
 * Payroll_MstPayComponentTypeProperties. It is tagged with the MstTypeGroups.RoundOffType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstRoundOffType
    {
        /// <summary>
        /// Only the constructor assigns this field. A default instance leaves it at its default
        /// value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PRMstRoundOffType(int position, string address)
        {
            // No flag is set, so IsRequired and IsReadOnly keep their defaults.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.RoundOffTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.RoundOffType) },
                TableName = PMstTableNames.Payroll_MstPayComponentTypeProperties.ToString(),
                TableColumnName = PRColNames.RoundOffTypeId.ToString(),
                Caption = "Round Off Type",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
