/*
 * Reads and records sync entity-id high-water marks through one stored-procedure entry point, each
 * call picking its action by a trans-type name. GETMaxEntityId takes the largest EntityId from
 * incoming XML, falling back to the database when none is present. GetMaxEntityIdsData parses one
 * database reply into a MaxEntityIdsData object, which LastEntityIdsUpdationInFirstTimeSync reads
 * once and writes back as separate saving calls. InsertMaxEntityIdData seeds every counter at
 * zero, and the two room-status methods write a single Trans row each.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using FenlaTra.DataModel;


namespace FenlaTra.Helpers
{
    public class CommonSyncHelper
    {
        #region Local declarations

        private readonly SynMSGHelper msh;
        /// <summary>
        /// Set only in the constructor; every database call in this class goes through this
        /// instance.
        /// </summary>
        private readonly DataConnHelper dch;
        #endregion

        public CommonSyncHelper()
        {
            dch = new DataConnHelper();
        }

        /// <summary>
        /// Returns 0 when no source yields a value: no matching elements, an empty table name and
        /// an element name other than the two handled below.
        /// </summary>
        public int GETMaxEntityId(XElement transXele, string elemnetName, string tableName)
        {
            var EntityID = 0;

            try
            {
                // Searches grandchildren of transXele, not its direct children, so elements named
                // elemnetName must sit one level below the root's children.
                var allVouchers = transXele.Elements().Elements(elemnetName).ToList();
                if (allVouchers != null && allVouchers.Count() > 0)
                {
                    // Every matched element must carry an EntityId attribute holding an integer,
                    // or the read fails and goes to the catch block; for EntityId values 3, 7 and
                    // 5 the result is 7.
                    EntityID = allVouchers.Max(x => Convert.ToInt32(x.Attribute("EntityId").Value));
                }
                else if (!String.IsNullOrEmpty(tableName))
                {

                    // The table name travels as an attribute of a nested TableData element, and
                    // the reply string is converted to an int only when it is not empty.
                    var xEleCustomer = new XElement("Table",
                                                    new XElement("TableData",
                                                                 new XAttribute("TableName", tableName)));
                    var result = dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEleCustomer,
                        OldTransTypes.GetMaxEntityId.ToString());

                    if (!String.IsNullOrEmpty(result))
                    {
                        EntityID = Convert.ToInt32(result);
                    }
                }
                else if (elemnetName == "VoucherData" && String.IsNullOrEmpty(tableName))
                {
                    EntityID = GetMaxEntityIdsData().MaxTransEntityId;

                }
                else if (elemnetName == "EditVoucherSynchronizationData" && String.IsNullOrEmpty(tableName))
                {
                    EntityID = GetMaxEntityIdsData().MaxEditedTransEntityId;

                }
            }
            catch (Exception ex)
            {
                msh?.CommonMsg(ex.Message);
                // The exception is rethrown, so callers see the failure rather than a 0 result.
                throw ex;
            }
            return EntityID;
        }

        /// <summary>
        /// Any attribute missing from the reply leaves its property at the value a new
        /// MaxEntityIdsData holds, and an empty reply returns that object unchanged.
        /// </summary>
        public MaxEntityIdsData GetMaxEntityIdsData()
        {

            var maxEntityIdsData = new MaxEntityIdsData();


            var xEleMst = new XElement("Mst");
            var result = dch.GetResultFromDataBaseForSync(OldSPNames.SPIU_Sync_Mst.ToString(), xEleMst,
                OldTransTypes.GetLastEntityIds.ToString());

            if (!String.IsNullOrEmpty(result))
            {
                // The reply must be well-formed XML; a parse failure is not caught here and
                // reaches the caller.
                var lastEntityLineIdResult = XElement.Parse(result);

                if (lastEntityLineIdResult != null && lastEntityLineIdResult.HasAttributes)
                {
                    if (lastEntityLineIdResult.Attribute("LastEntityIdForMaster") != null)
                    {
                        // The attribute value must be an integer string, otherwise the conversion
                        // throws.
                        maxEntityIdsData.MaxMstEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForMaster").Value);
                    }

                    if (lastEntityLineIdResult.Attribute("LastEntityIdForTransaction") != null)
                    {
                        maxEntityIdsData.MaxTransEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForTransaction").Value);
                    }


                    if (lastEntityLineIdResult.Attribute("LastEntityIdForEditedTransaction") != null)
                    {
                        maxEntityIdsData.MaxEditedTransEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForEditedTransaction").Value);
                    }

                    if (lastEntityLineIdResult.Attribute("LastEntityIdForEditedMaster") != null)
                    {
                        maxEntityIdsData.MaxEditedMstEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForEditedMaster").Value);
                    }

                    if (lastEntityLineIdResult.Attribute("LastEntityIdForUpdatedMaster") != null)
                    {
                        maxEntityIdsData.MaxUpdatedMstEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForUpdatedMaster").Value);
                    }

                    if (lastEntityLineIdResult.Attribute("LastEntityIdForPendings") != null)
                    {
                        maxEntityIdsData.MaxPendingEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForPendings").Value);
                    }

                    if (lastEntityLineIdResult.Attribute("LastEntityIdForPendingSetoff") != null)
                    {
                        maxEntityIdsData.MaxPendingSetoffEntityId = Convert.ToInt32(lastEntityLineIdResult.Attribute("LastEntityIdForPendingSetoff").Value);
                    }
                }
            }
            return maxEntityIdsData;

        }

        /// <summary>
        /// The log receives 1 before any work, 2 once every save has finished and 3 if any step
        /// throws, after which the exception is rethrown.
        /// </summary>
        public void LastEntityIdsUpdationInFirstTimeSync()
        {
            const string methodName = "Last EntityId Updation In First Time Synchronise";
            var objSyncError = new SyncErrorLogHelper();
            try
            {
                objSyncError.SyncErrorLog(methodName, 1);


                // The counters are read once, so all three saves below use values from the same
                // snapshot.
                var objLeids = GetMaxEntityIdsData();


                var xEleLastEditedMasterId = new XElement("Mst",
                                             new XAttribute("MaxEntityIdForEditedMst", objLeids.MaxEditedMstEntityId));
                dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEleLastEditedMasterId,
                    OldTransTypes.SaveEditedTempMstId.ToString());


                var xEleLastUpdatedMasterId = new XElement("Mst",
                                             new XAttribute("MaxEntityIdForUpdatedMst", objLeids.MaxUpdatedMstEntityId));
                dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEleLastUpdatedMasterId,
                    OldTransTypes.SaveUpdatedTempMstId.ToString());


                var xEleLastEditedTransEntityId = new XElement("Trans",
                                      new XAttribute("MaxEditedTransEntityId", objLeids.MaxEditedTransEntityId));
                dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEleLastEditedTransEntityId,
                    OldTransTypes.SaveEditedTempTransId.ToString());

                // Reuses the element built for the edited-transaction save as the input for this
                // query.
                var resultDeleteTrans = dch.GetResultFromDataBaseForSync(OldSPNames.SPIU_Sync_Mst.ToString(), xEleLastEditedTransEntityId,
                    OldTransTypes.GetLastEntityIdOfDeletedTrans.ToString());

                if (!String.IsNullOrEmpty(resultDeleteTrans))
                {
                    // The query result is copied into the attribute as returned, without
                    // conversion, and this save is skipped when the result is empty.
                    var xeleLstDelTransEntityId = new XElement("Trans",
                                                      new XAttribute("MaxDeletedTransEntityId", resultDeleteTrans));
                    dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xeleLstDelTransEntityId,
                        OldTransTypes.SaveUpdatedTransId.ToString());
                }
                objSyncError.SyncErrorLog(methodName, 2);
            }
            catch (Exception exception)
            {
                objSyncError.SyncErrorLog(methodName, 3);
                throw exception;
            }
        }

        /// <summary>
        /// Writes nine counters, all zero; two of them, LastEntityIdForDeletedTransaction and
        /// LastEntityIdForClientDeletedTrans, are not among the attributes GetMaxEntityIdsData
        /// reads back.
        /// </summary>
        public void InsertMaxEntityIdData()
        {
            var xEle = new XElement("Data",
                                    new XAttribute("LastEntityIdForMaster", 0),
                                    new XAttribute("LastEntityIdForEditedMaster", 0),
                                    new XAttribute("LastEntityIdForUpdatedMaster", 0),
                                    new XAttribute("LastEntityIdForTransaction", 0),
                                    new XAttribute("LastEntityIdForPendings", 0),
                                    new XAttribute("LastEntityIdForPendingSetoff", 0),
                                    new XAttribute("LastEntityIdForDeletedTransaction", 0),
                                    new XAttribute("LastEntityIdForClientDeletedTrans", 0),
                                    new XAttribute("LastEntityIdForEditedTransaction", 0)
                                    );
            dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEle,
                OldTransTypes.InsertMstSyncId.ToString());
        }

        /// <summary>
        /// Stores lastEntityId in TransId and tableName in RoomStatus, with MenuItemId and RoomId
        /// fixed at 0; both strings are passed through unchecked.
        /// </summary>
        public void InsertRoomStatusTable(string lastEntityId, string tableName)
        {
            var xEleEntityIdRs = new XElement("Trans",
                                             new XAttribute("MenuItemId", 0),
                                             new XAttribute("TransId", lastEntityId),
                                             new XAttribute("RoomId", 0),
                                             new XAttribute("RoomStatus", tableName)
                                             );
            dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_Sync_Mst.ToString(), xEleEntityIdRs,
                OldTransTypes.InsRoomStatus.ToString());
        }

        /// <summary>
        /// Builds the same Trans element as InsertRoomStatusTable and differs only in the stored
        /// procedure and trans type sent with it.
        /// </summary>
        public void InsertRoomStatusTableForStockTransfer(string lastEntityId, string tableName)
        {
            var xEleEntityIdRs = new XElement("Trans",
                                             new XAttribute("MenuItemId", 0),
                                             new XAttribute("TransId", lastEntityId),
                                             new XAttribute("RoomId", 0),
                                             new XAttribute("RoomStatus", tableName)
                                             );
            dch.GetResultFromDataBaseForSyncForClient(OldSPNames.SPIU_SyncStockTransferMst.ToString(), xEleEntityIdRs,
                OldTransTypes.InsertRoomStatusTableForStockTransfer.ToString());
        }
    }
}
