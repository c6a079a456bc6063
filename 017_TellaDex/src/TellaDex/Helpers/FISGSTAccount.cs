using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required SGST account column, picked from sales accounts and stored in the SGSTAccId
    /// column of FSecHeader; editable in every edit mode.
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
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.SGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
