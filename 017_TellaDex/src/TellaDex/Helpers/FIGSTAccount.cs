using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required column stored as GSTAccount but captioned IGST and stored in IGSTAccId, so it
    /// shares its column with the IGST column.
    /// </summary>
    public struct FIGSTAccount
    {
        public TransColumnPropertiesData colData;

        public FIGSTAccount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.GSTAccount.ToString(),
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
