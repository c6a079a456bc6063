/*
 * Defines one hidden boolean grid column captioned Fill and 60 wide. The caller supplies its
 * position and the address of the tab it sits on, then reads the finished properties from colData.
 */
using CalroVio;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct CYRARELAgainstInvNoFill
    {
        public TransColumnPropertiesData colData;
        public CYRARELAgainstInvNoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = Enums.FCols.CYRARELAgainstInvNoFill.ToString(),
                Caption = "Fill",
                DataType = Enums.FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                Width = 60,
                IsHidden = true
            };
        }
    }
}
