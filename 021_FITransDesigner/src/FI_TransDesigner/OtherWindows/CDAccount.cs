using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using System;

namespace FI_TransDesigner.OtherWindows
{
   /// <summary>
   /// Column definition for a required account picked from the account master. It is stored in the
   /// AccountId column of FChargesDeductions.
   /// </summary>
   public struct CDAccount
    {
        public TransColumnPropertiesData colData;
        public CDAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.MstName.ToString(),
                Position = position,
                Address = address,
                Caption = "Account",
                IsRequired = true,
                TableName = FTables.FChargesDeductions.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Width = 200,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups._A01_Account), Name = MstTypeGroups._30_Masters.ToString() },
                EditCatogery = EditCatogery._None.ToString(),
            };
        }

    }
}
