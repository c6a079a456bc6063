using CalroVio.Enums;
using System.Xml.Linq;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Transactions of the Infinity sync, uploaded: the local transactions queued for the sync
    /// (created, edited, deleted) are applied to the sync database, and each queue is cleared in
    /// the local database once its data was sent.
    /// </summary>
    public class Infinity_Up_Trans_Helper
    {
        public void UploadingTransactionsProcessForInfinityInDBClient()
        {
            XElement request = new XElement("Trans", new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            if (!string.IsNullOrEmpty(Sync_Helper.MoveByProcedures(false, OldSPNames.USP_Inf_Sync_UP_Trans, request, OldTransTypes.GetTransactionsDataForClientUploading, OldSPNames.USP_Inf_Sync_UP_Trans, OldTransTypes.SetTransactionsDataForUpload)))
                ClearQueue(OldSPNames.USP_Inf_Sync_UP_Trans, request, OldTransTypes.DeleteVoucherSyncDataInClientAfterSync);
            if (!string.IsNullOrEmpty(Sync_Helper.MoveByProcedures(false, OldSPNames.USP_Inf_Sync_UP_EditTrans, request, OldTransTypes.GetClientEditedVoucherData, OldSPNames.USP_Inf_Sync_UP_EditTrans, OldTransTypes.SynchronizingLocalUserEditedDataForUpload)))
                ClearQueue(OldSPNames.USP_Inf_Sync_UP_EditTrans, request, OldTransTypes.DeleteEditedVoucherSyncDataInClientAfterSync);
            Sync_Helper.MoveByProcedures(false, OldSPNames.USP_Inf_Sync_UP_DelTrans, request, OldTransTypes.GetDeleteTransIdDataForUpLoading, OldSPNames.USP_Inf_Sync_UP_DelTrans, OldTransTypes.DeleteTransIdData);
        }

        private void ClearQueue(OldSPNames spName, XElement request, OldTransTypes transType)
        {
            new BelveLin.Helpers.DataConnHelper().GetResultFromDataBaseForSyncForClient(spName.ToString(), request, transType.ToString());
        }
    }
}
