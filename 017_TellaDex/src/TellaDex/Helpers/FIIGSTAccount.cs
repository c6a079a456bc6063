using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required IGST account column, picked from sales accounts and stored in the IGSTAccId
    /// column of FSecHeader; editable always.
    /// </summary>
    public struct FIIGSTAccount
    {
        public TransColumnPropertiesData colData;

        public FIIGSTAccount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGSTAccount.ToString(),
                DataType = FDataTypes.Popup_Account.ToString(),
                Caption = "IGST A/C",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.SalesAccounts) },
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.IGSTAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
