/*
 * Builds a hidden, read-only, 60-wide inventory-quantity column captioned InvQty. The constructor
 * fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPInvQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPInvQty(int position, string address)
        {
            // There is no table binding, so the descriptor holds only its display and edit
            // settings.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.InvQty.ToString(),
                DataType = CalroVio.Enums.FDataTypes.InvQty.ToString(),
                Caption = "InvQty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                Width=60,
            };
        }

    }
}
