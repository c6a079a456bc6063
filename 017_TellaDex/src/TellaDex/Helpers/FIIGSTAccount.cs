using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required IGST account column, picked from sales accounts and read from the Igst_Account
    /// column of the HSN/SAC details; editable always.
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
                TableName = FTables.Mst_HsnSac_Details.ToString(),
                TableColumnName = FTableColumns.Igst_Account.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
