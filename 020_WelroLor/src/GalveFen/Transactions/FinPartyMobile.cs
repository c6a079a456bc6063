/*
 * Hidden, read-only String column captioned "Party Mobile", held as text with width 150.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct FinPartyMobile
    {
        public TransColumnPropertiesData colData;
        public FinPartyMobile(int position, string address)
        {
            // Unload and IsPopupColumn are both true, matching the other party columns;
            // FinContraACBal differs by setting Unload but not IsPopupColumn.
            colData = new TransColumnPropertiesData
            {

                ColumnName = FinColNames.PartyMobile.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Party Mobile",
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true,
                IsReadOnly = true,
                Unload = true,
                IsPopupColumn = true
            };
        }
    }
}
