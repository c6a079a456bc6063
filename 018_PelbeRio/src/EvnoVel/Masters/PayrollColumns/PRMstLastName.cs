/*
 * Describes a Last Name text box, keyed and stored as LastName in MstEmpPersonalInfo, with a width
 * of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstLastName
    {
        public FMstColumnPropertiesData colData;

        public PRMstLastName(int position, string address)
        {
            // The column is not required. As with the First Name and Father's Name columns, only
            // position and address vary between instances.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.LastName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Last Name",
                TableName=Helpers.PMstTableNames.MstEmpPersonalInfo.ToString(),
                TableColumnName=Helpers.PRColNames.LastName.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }

    }
}
