/*
 * Describes the loyalty account column, an account popup limited to the PaymentCard master-type
 * group, editable always, tagged with the Loyalty version and flagged as a popup column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FILoyalityAccount
    {
        public TransColumnPropertiesData colData;

        public FILoyalityAccount(int position, string address)
        {
            // No table mapping is set, so only the name Company_LAccount identifies it; it is
            // neither hidden nor required.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Company_LAccount.ToString(),
                DataType = FDataTypes.Popup_Account.ToString(),
                Caption = "Loyality A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PaymentCard) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.EditAlways.ToString(),
                Version = Convert.ToInt32(FVersion.Loyalty),
                IsPopupColumn = true
            };
        }
    }
}
