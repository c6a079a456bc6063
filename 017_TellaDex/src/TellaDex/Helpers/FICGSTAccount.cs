using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required CGST account column, picked from sales accounts and read from the Cgst_Account
    /// column of the HSN/SAC details; editable in every edit mode.
    /// </summary>
    public struct FICGSTAccount
    {
        public TransColumnPropertiesData colData;

        public FICGSTAccount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGSTAccount.ToString(),
                DataType = FDataTypes.Popup_Account.ToString(),
                Caption = "CGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.SalesAccounts) },
                TableName = FTables.Mst_HsnSac_Details.ToString(),
                TableColumnName = FTableColumns.Cgst_Account.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
