namespace FenlaTra.Helpers
{
    /// <summary>
    /// First sync of a newly created local database: the counter row is created, the masters,
    /// admin data and this branch's transactions are downloaded, and the counters of edits and
    /// deletions are set to where the sync database stands, so later syncs only take what
    /// changes after this point.
    /// </summary>
    public class Infinity_FirstSync_Helper
    {
        public void SyncProcessForNewlyCreatedDB(long branchId)
        {
            CommonSyncHelper csh = new CommonSyncHelper();
            csh.InsertMaxEntityIdData();
            new Infinity_Down_Mst_Helper().DownloadMastersDataProcessForInfinity();
            new Infinity_Down_AdminData_Helper().DownloadAdminDataProcessforInfinity();
            new Infinity_Down_Trans_Helper().DownloadTransData();
            csh.LastEntityIdsUpdationInFirstTimeSync();
        }
    }
}
