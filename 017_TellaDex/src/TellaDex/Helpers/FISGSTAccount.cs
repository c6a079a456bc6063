using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required SGST account column, picked from sales accounts and read from the Sgst_Account
    /// column of the HSN/SAC details; editable in every edit mode.
    /// </summary>
    public struct FISGSTAccount
    {
        public TransColumnPropertiesData colData;

        public FISGSTAccount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGSTAccount.ToString(),
                DataType = FDataTypes.Popup_Account.ToString(),
                Caption = "SGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.SalesAccounts) },
                TableName = FTables.Mst_HsnSac_Details.ToString(),
                TableColumnName = FTableColumns.Sgst_Account.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
