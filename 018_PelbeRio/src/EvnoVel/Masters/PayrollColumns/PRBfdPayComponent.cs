/*
 * Describes a Pay Component combo box keyed PayComponentId. It is tagged with the
 * MstTypeId.PayComponentId id and stored under the same column name in MstPayStructureComponents.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBfdPayComponent
    {
        public FMstColumnPropertiesData colData;

        public PRBfdPayComponent(int position, string address)
        {
            // IsRequired is set to true. Flags not listed keep the defaults of
            // FMstColumnPropertiesData, and position and address pass through unchecked.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.PayComponentId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.PayComponentId) },
                TableName = Helpers.PMstTableNames.MstPayStructureComponents.ToString(),
                TableColumnName = Helpers.PRColNames.PayComponentId.ToString(),
                Caption = "Pay Component",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }

    }
}
