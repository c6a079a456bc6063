using CalroVio.Enums;
using System.Xml.Linq;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Masters of the Infinity sync: the masters created, edited and updated in the sync database
    /// after the last entity ids the sync reached are written to the local database, and the
    /// counters are moved on to the largest ids downloaded.
    /// </summary>
    public class Infinity_Down_Mst_Helper
    {
        public void DownloadMastersDataProcessForInfinity()
        {
            CommonSyncHelper csh = new CommonSyncHelper();
            var ids = csh.GetMaxEntityIdsData();
            XElement request = new XElement("Mst",
                new XAttribute("LastEntityIdForMaster", ids.MaxMstEntityId),
                new XAttribute("LastEntityIdForEditedMaster", ids.MaxEditedMstEntityId),
                new XAttribute("LastEntityIdForUpdatedMaster", ids.MaxUpdatedMstEntityId));

            string mstData = Sync_Helper.MoveByProcedures(true, OldSPNames.USP_OLSSynchronization, request, OldTransTypes.GetMstData, OldSPNames.SPIU_Sync_Mst, OldTransTypes.UpdateClientMstData);
            if (!string.IsNullOrEmpty(mstData))
                UpdateCounter(csh, mstData, "MstData", "MaxMstEntityId", OldTransTypes.UpdateMaxMstEntityId);

            string editedData = Sync_Helper.MoveByProcedures(true, OldSPNames.USP_OLSSynchronization, request, OldTransTypes.GetEditedMasterData, OldSPNames.SPIU_Sync_Mst, OldTransTypes.SynchronizingLocalUserEditedData);
            if (!string.IsNullOrEmpty(editedData))
                UpdateCounter(csh, editedData, "EditedMstData", "MaxEntityIdForEditedMst", OldTransTypes.UpdateEditedMstEntityId);
        }

        private void UpdateCounter(CommonSyncHelper csh, string data, string elementName, string attributeName, OldTransTypes transType)
        {
            int maxId = csh.GETMaxEntityId(XElement.Parse(data), elementName, string.Empty);
            if (maxId > 0)
                new BelveLin.Helpers.DataConnHelper().GetResultFromDataBaseForSync(OldSPNames.SPIU_Sync_Mst.ToString(),
                    new XElement("Mst", new XAttribute(attributeName, maxId)), transType.ToString());
        }
    }
}
