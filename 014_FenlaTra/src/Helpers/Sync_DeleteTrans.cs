namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 5 of the sync screen: the transactions deleted since the last
    /// DeleteTransDownloadAndUpload (the log Sync_FVoucherDeleteData). Those deleted in the sync
    /// database are deleted locally and those deleted locally are deleted in the sync database,
    /// from every table of the target's Sync_TransDetails list.
    /// </summary>
    public class Sync_DeleteTrans
    {
        public bool DownloadAndUploadDeleteTransDetails(long branchId, long branchCodeId)
        {
            return Sync_Helper.SyncChangedIdsDirect(LastSyncDetails.DeleteTransDownloadAndUpload, "Sync_FVoucherDeleteData", "TransId", "DeletedDate", "DeletedTime",
                (source, target, ids) => Sync_Helper.DeleteRows(target, Sync_Helper.GetSyncTables(target, "Sync_TransDetails"), "TransId", ids));
        }
    }
}
