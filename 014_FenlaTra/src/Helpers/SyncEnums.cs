/*
 * Declares two enums with explicit values counting up from zero: LastSyncDetails with nine master,
 * transaction and customer sync stages, and SyncPrefix with five USP_ names.
 */
namespace FenlaTra.Helpers
{
    public enum LastSyncDetails
    {
        MstDownload = 0,
        MstEditDownload = 1,
        TransDownloadAndUpload = 2,
        EditTransDownloadAndUpload = 3,
        DeleteTransDownloadAndUpload = 4,
        CustomerMstDownloadAndUpload = 5,
        CustomerMstEditDownloadAndUpload = 6,
        BatchMstDownload = 7,
        BatchMstEditDownload = 8,
    }

    public enum SyncPrefix
    {
        USP_GetSyncData = 0,
        USP_TInsertSync = 1,
        USP_TEditInsertSync = 2,
        USP_MInsertSync = 3,
        USP_MEditInsertSync = 4,
    }
}
