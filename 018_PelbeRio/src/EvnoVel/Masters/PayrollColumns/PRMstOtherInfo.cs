/*
 * Describes a text box captioned Others Info, keyed and stored as Comments in
 * Payroll_MstPayComponentTypeFinanceInfo.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstOtherInfo
    {
        public FMstColumnPropertiesData colData;
        public PRMstOtherInfo(int position, string address)
        {
            // The caption differs from the stored column name. Position and address pass through,
            // and the flags keep their defaults.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.Comments.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = PMstTableNames.Payroll_MstPayComponentTypeFinanceInfo.ToString(),
                TableColumnName = PRColNames.Comments.ToString(),
                Caption = "Others Info",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
