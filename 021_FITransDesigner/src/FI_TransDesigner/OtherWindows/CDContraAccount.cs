/*
 * Builds the grid column definition for a required contra-account picker, shown as a master name
 * and tied to LedgerId in FAccountMst.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using System;

namespace FI_TransDesigner.OtherWindows
{
    public struct CDContraAccount
    {
        public TransColumnPropertiesData colData;

        public CDContraAccount(int position, string address)
        {
            // Unlike the other account columns here, no EditCatogery is set, so this column keeps
            // the default that TransColumnPropertiesData gives it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ContraAccountId.ToString(),
                DataType = FDataTypes.MstName.ToString(),
                Position = position,
                Address = address,
                Caption = "Contra Account",
                IsRequired = true,
                TableName = FTables.FAccountMst.ToString(),
                TableColumnName = FTableColumns.LedgerId.ToString(),
                Width = 200,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups._30_Masters), Name = MstTypeGroups._30_Masters.ToString() },
            };
        }

    }
}
