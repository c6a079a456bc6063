using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required CGST account column, picked from sales accounts and stored in the CGSTAccId
    /// column of FSecHeader; editable in every edit mode.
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
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.CGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
