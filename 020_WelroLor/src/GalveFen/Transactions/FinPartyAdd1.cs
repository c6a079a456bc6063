/*
 * Hidden, read-only String column captioned "Party Add1", one of a set of party detail columns
 * that share the same flags.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.Helpers;
using System.Windows;

namespace GalveFen.Transactions
{
    public struct FinPartyAdd1
    {
        public TransColumnPropertiesData colData;
        public FinPartyAdd1(int position, string address)
        {
            // IsHidden, IsReadOnly, Unload and IsPopupColumn are all true, width is 150 and no
            // table mapping is set, as in FinPartyAdd2, FinPartyEmail, FinPartyGST and
            // FinPartyMobile.
            colData = new TransColumnPropertiesData
            {

                ColumnName = FinColNames.PartyAdd1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Party Add1",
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
