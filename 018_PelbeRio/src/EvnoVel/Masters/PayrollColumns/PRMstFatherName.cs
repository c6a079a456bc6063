/*
 * Describes a Father's Name text box, keyed and stored as FatherName in MstEmpPersonalInfo, with a
 * width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstFatherName
    {
        public FMstColumnPropertiesData colData;

        public PRMstFatherName(int position, string address)
        {
            // The column is neither required nor read-only here, because those flags keep the
            // FMstColumnPropertiesData defaults. Position and address pass through.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.FatherName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Father's Name",
                TableName = Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = Helpers.PRColNames.FatherName.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
