namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 8 of the sync screen: the customers created since the last
    /// CustomerMstDownloadAndUpload (the log Sync_FCustomerMstData) are copied from the sync
    /// database to the local one and the other way round (FCustomerMst, by CustomerId).
    /// </summary>
    public class Sync_CustomerMst
    {
        public bool DownloadAndUploadCustorMstDetails(long branchId, long branchCodeId)
        {
            return Sync_Helper.SyncChangedIdsDirect(LastSyncDetails.CustomerMstDownloadAndUpload, "Sync_FCustomerMstData", "CustomerId", "CreatedDate", "CreatedTime",
                (source, target, ids) => Sync_Helper.CopyRows(source, target, "FCustomerMst", "CustomerId", ids));
        }
    }
}
