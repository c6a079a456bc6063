/*
 * Builds one request from the saved sync counters and the user's first required branch, then runs
 * three download steps in order (new, edited, deleted transactions), each reading from the sync
 * database and writing locally.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Xml.Linq;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Transactions of the Infinity sync, downloaded: this branch's transactions created, edited
    /// and deleted in the sync database after the last entity ids the sync reached are applied to
    /// the local database.
    /// </summary>
    public class Infinity_Down_Trans_Helper
    {
        public void DownloadTransData()
        {
            var ids = new CommonSyncHelper().GetMaxEntityIdsData();
            // With no required branch list, or an empty one, BranchId is sent as 0.
            long branchId = LoginUserSession._userRequiredBranchesList != null && LoginUserSession._userRequiredBranchesList.Count > 0
                ? LoginUserSession._userRequiredBranchesList[0].BranchId : 0;
            // All three steps below are given this same request element.
            XElement request = new XElement("Trans",
                new XAttribute("BranchId", branchId),
                new XAttribute("LastEntityIdForTransaction", ids.MaxTransEntityId),
                new XAttribute("LastEntityIdForEditedTransaction", ids.MaxEditedTransEntityId),
                new XAttribute("LastEntityIdForPendings", ids.MaxPendingEntityId),
                new XAttribute("LastEntityIdForPendingSetoff", ids.MaxPendingSetoffEntityId));

            // The moved data that MoveByProcedures returns is not used, so no counter is moved on
            // here. A step with no data writes nothing.
            Sync_Helper.MoveByProcedures(true, OldSPNames.USP_Inf_Sync_Dow_Trans, request, OldTransTypes.GetTransIdListForSync, OldSPNames.USP_Inf_Sync_Dow_Trans, OldTransTypes.SetTransactionsData);
            Sync_Helper.MoveByProcedures(true, OldSPNames.USP_Inf_Sync_Dow_EditTrans, request, OldTransTypes.GetEditedTransactionsData, OldSPNames.USP_Inf_Sync_Dow_EditTrans, OldTransTypes.SynchronizingLocalUserEditedData);
            // Deletions are applied last, after the new and edited rows have been written.
            Sync_Helper.MoveByProcedures(true, OldSPNames.USP_Inf_Sync_Dow_DelTrans, request, OldTransTypes.GetDeletedTransactionsData, OldSPNames.USP_Inf_Sync_Dow_DelTrans, OldTransTypes.DeleteTransIdData);
        }
    }
}
