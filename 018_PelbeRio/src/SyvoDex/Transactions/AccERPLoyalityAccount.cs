/*
 * Defines the loyalty account popup column. The constructor fills colData with fixed lookup
 * settings and then hides the column when a version check passes.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Popup lookup over the loyalty account master, written to the loyalty account column of the
    /// sales header AccSalesHeader.
    /// </summary>
    public struct AccERPLoyalityAccount
    {
        public TransColumnPropertiesData colData;
        public AccERPLoyalityAccount(int position, string address)
        {
            // EditCatogery None and IsPopupColumn true are set together. The lookup list comes
            // from the master group whose numeric Id Convert.ToInt64 takes from
            // MstTypeGroups.MstLoyalityAccount.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.LoyalityAccount.ToString(),
                DataType = FDataTypes.Popup.ToString(),
                Caption = "Loyality A/C",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstLoyalityAccount)
                },
                TableName = FTables.AccSalesHeader.ToString(),
                TableColumnName = FTableColumns.LoyalityAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),                
                IsPopupColumn = true
            };

            FVersionHelper _versionHelper = new FVersionHelper();
            // A new FVersionHelper is created on each construction. The column is hidden only when
            // CheckVersion returns true; otherwise IsHidden keeps the value the initializer left,
            // since the initializer does not set it.
            if (_versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
