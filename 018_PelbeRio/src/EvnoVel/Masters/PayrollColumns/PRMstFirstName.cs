/*
 * Describes a First Name text box, keyed and stored as FirstName in MstEmpPersonalInfo alongside
 * the other personal-info columns.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstFirstName
    {
        public FMstColumnPropertiesData colData;
        
        public PRMstFirstName(int position, string address)
        {
            // Position and address are copied without checks. A default struct instance skips this
            // constructor and leaves colData at its default value.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.FirstName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "First Name",
                TableName = Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName = Helpers.PRColNames.FirstName.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }

    }
}
