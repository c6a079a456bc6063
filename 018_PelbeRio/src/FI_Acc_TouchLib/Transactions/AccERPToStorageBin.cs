/*
 * Defines a required master-part lookup captioned To StorageBin over the StorageBin master group,
 * stored in FLinkedData.LinkedId.
 */
using CalroVio;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPToStorageBin
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccERPToStorageBin(int position, string address)
        {
            // The column name is taken from AccERPColNames.LinkedId, the same name as its storage
            // column, and the group id is the numeric value of StorageBin.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.LinkedId.ToString(),
                DataType = Enums.FDataTypes.MasterPart.ToString(),
                Caption = "To StorageBin",
                IsRequired = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.StorageBin) },
                TableName =AccERPTables.FLinkedData.ToString(),
                TableColumnName= AccERPTableColumns.LinkedId.ToString(),
                Position = position,
                Address = address,
            };
        }

        #endregion
    }
}
