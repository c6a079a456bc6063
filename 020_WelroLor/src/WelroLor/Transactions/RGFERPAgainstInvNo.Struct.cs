/*
 * Defines one hidden string grid column captioned Against Inv No, with the fuller wording as its
 * tooltip and the Enter key disabled. Position and tab address come from the caller, and the built
 * properties are read back through colData.
 */
using CalroVio;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public struct RGFERPAgainstInvNo
    {
        public TransColumnPropertiesData colData;
        public RGFERPAgainstInvNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = Enums.FCols.RGFERPAgainstInvNo.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Against Inv No",
                ToolTip = "Against Invoice No",
                Width = 80,
                IsHidden = true,
                DisableEnterKey = true
            };
        }
    }
}
