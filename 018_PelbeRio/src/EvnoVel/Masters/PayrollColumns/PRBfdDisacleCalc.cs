using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    /// <summary>
    /// Checkbox captioned Disable Calc on pay structure rows. It is bound to the PayComponentTypeId
    /// name in MstPayStructureComponents.
    /// </summary>
    public struct PRBfdDisacleCalc
    {
        public FMstColumnPropertiesData colData;

        public PRBfdDisacleCalc(int position, string address)
        {
            // The field name and caption differ, so searches by caption will not find the column
            // name.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.PayComponentTypeId.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = Helpers.PMstTableNames.MstPayStructureComponents.ToString(),
                TableColumnName = Helpers.PRColNames.PayComponentTypeId.ToString(),
                Caption = "Disable Calc",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
