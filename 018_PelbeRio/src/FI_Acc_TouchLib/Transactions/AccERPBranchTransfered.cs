/*
 * Defines a required master-part lookup over the BranchLocation master group, named from
 * AccERPColNames.BranchTransfered, whose value is kept in FLinkedData.LinkedId.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPBranchTransfered
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPBranchTransfered(int position, string address)
        {
            // AccERPToBranch and AccERPToStorageBin name the same FLinkedData.LinkedId storage
            // column, so these columns all point at one table column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.BranchTransfered.ToString(),
                DataType = Enums.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.BranchLocation) },
                TableName= AccERPTables.FLinkedData.ToString(),
                TableColumnName= AccERPTableColumns.LinkedId.ToString(),
                Position = position,
                Address = address,
            };
        }

        #endregion
    }
}
