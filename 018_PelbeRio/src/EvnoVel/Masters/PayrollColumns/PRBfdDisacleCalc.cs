/*
 * Builds the column settings for the Disable Calc checkbox in its only constructor. Callers read
 * these settings from colData.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    /// <summary>
    /// Checkbox captioned Disable Calc on pay structure rows, stored as DisableCalc in
    /// MstPayStructureComponents.
    /// </summary>
    public struct PRBfdDisacleCalc
    {
        /// <summary>
        /// A struct made with default or a parameterless new skips the constructor and leaves this
        /// field at its default value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// The width is fixed at 200. Position and address are taken as given.
        /// </summary>
        public PRBfdDisacleCalc(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.DisableCalc.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = Helpers.PMstTableNames.MstPayStructureComponents.ToString(),
                TableColumnName = Helpers.PRColNames.DisableCalc.ToString(),
                Caption = "Disable Calc",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
