/*
 * Defines a required master-part lookup over the BranchLocation master group, named from
 * AccERPColNames.ToBranch, with its value kept in FLinkedData.LinkedId.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPToBranch
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPToBranch(int position, string address)
        {
            // No Caption is set, so it keeps the default of TransColumnPropertiesData; the same
            // LinkedId column is also named by the branch-transfer and to-storage-bin columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.ToBranch.ToString(),
                DataType = Enums.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.BranchLocation) },
                TableName = AccERPTables.FLinkedData.ToString(),
                TableColumnName = AccERPTableColumns.LinkedId.ToString(),
                Position = position,
                Address = address,
            };
        }

        #endregion
    }
}
