/*
 * Builds the column settings for a transaction's storage bin: a master-part lookup captioned
 * Storage Bin over the StorageBin master group.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Required, hidden storage-bin lookup edited as a detail field, stored as BinId in the
    /// header table AccHeader.
    /// </summary>
    public struct AccStorageBin
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        /// <summary>
        /// Each construction creates a new settings object and a new FVersionHelper.
        /// </summary>
        public AccStorageBin(int position, string address)
        {

            // The table name comes from fi.FTables but the storage column from
            // AccERPTableColumns.BinId, so two enum sources feed one binding; EditCatogery is
            // Details, where the branch and party columns use MasterDetails.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.StorageBin.ToString(),
                Caption = "Storage Bin",
                DataType = fi.FDataTypes.MasterPart.ToString(),
                IsRequired = true,
                IsHidden = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.StorageBin) },
                TableName=fi.FTables.AccHeader.ToString(),
                TableColumnName= AccERPTableColumns.BinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery=fi.EditCatogery.Details.ToString()
            };

            if (new FVersionHelper().CheckVersion()) { colData.IsHidden = true; }
            
        }
        #endregion
    }
}
