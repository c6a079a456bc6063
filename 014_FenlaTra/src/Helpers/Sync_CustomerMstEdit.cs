namespace FenlaTra.Helpers
{
    /// <summary>
    /// Step 9 of the sync screen: the customers edited since the last
    /// CustomerMstEditDownloadAndUpload (the edit log FCustomerMstEdit) are copied from
    /// the sync database to the local one and the other way round (FCustomerMst, by CustomerId).
    /// </summary>
    public class Sync_CustomerMstEdit
    {
        public bool DownloadAndUploadCustorMstDetails(long branchId, long branchCodeId)
        {
            return Sync_Helper.SyncChangedIdsDirect(LastSyncDetails.CustomerMstEditDownloadAndUpload, "FCustomerMstEdit", "CustomerId", "EditedDate", "EditedTime",
                (source, target, ids) => Sync_Helper.CopyRows(source, target, "FCustomerMst", "CustomerId", ids));
        }
    }
}
