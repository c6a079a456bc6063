/*
 * Builds the text of a SQL batch for ERP stock-ledger postings and related statements.
 * ERP_StockLedgerQueryPreparation combines a header part and a body part. Each part selects screen
 * functionality entries by address prefix ("H" or "B") that carry stock-ledger settings, and asks
 * ERPStockLederBarcodeQuery for a query per setting with a non-empty key. The other public methods
 * return single statements that clear a transaction's ledger and barcode rows or run the
 * current-stock update procedures with the transaction id as argument.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalroVio.Helpers;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace FI_TransDesigner.Helpers
{
    public struct ERPStockHelper
    {
        LandevelDesignerHelper _fdh;

        public string ERP_StockLedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();
            // A single query builder instance is shared by the header and body parts; header text
            // is appended before body text.
            var db = new ERPStockLederBarcodeQuery();
            query.AppendLine(GetStockLedgerQueryForHeader(db, transId, headerData, FMData, screenFunctionalityList, configData._editTransDetails._EditTransId));
            query.AppendLine(GetStockLedgerQueryForBody(db, transId, configData, headerData, FMData, screenFunctionalityList));
            return query.ToString();
        }
        /// <summary>
        /// Each delete is guarded by an If Exists check on the same TransId. The id is a long, so
        /// its text form is digits only. For example, id 57 yields "... where TransId = 57" in both
        /// statements.
        /// </summary>
        public string DeletedAllRowsFromStockLedgerQuery(long transId)
        {
            StringBuilder q = new StringBuilder();

            q.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FStockLedger.ToString() + " where TransId = " + transId.ToString() + " ) Delete from dbo." + FTables.FStockLedger.ToString() + " where TransId = " + transId.ToString());
            q.AppendLine("If Exists(select top(1) TransId from dbo.FI_Trans_ERPProductBarcodeDetails where TransId = " + transId.ToString() + " ) Delete from dbo.FI_Trans_ERPProductBarcodeDetails where TransId = " + transId.ToString());
            return q.ToString();
        }
        /// <summary>
        /// Returns an exec statement that passes the transaction id as the procedure's only
        /// positional argument; nothing is run here.
        /// </summary>
        public string ERPFCurrentStockUpdationQuery(long transId)
        {
            return "exec " + SPName.UpdateErpFCurrentStock.ToString() + " " + transId.ToString();
        }
        /// <summary>
        /// Same shape as the update statement, but it names the procedure used when a transaction
        /// is deleted.
        /// </summary>
        public string ERPUpdateFcurrentStockQueryInDelete(long transId)
        {
            return "exec " + SPName.UpdateFCurrentStockInDeleteTrans_ERP.ToString() + " " + transId.ToString();
        }
        private string GetStockLedgerQueryForHeader(ERPStockLederBarcodeQuery help, long transId, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList, long editTransid)
        {
            var query = new StringBuilder();
            // Only entries whose address starts with "H" and that have at least one ledger setting
            // are kept. An entry with a null address would throw here.
            List<ScreenLevelFunctionalityData> searchedSLData = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            if (searchedSLData != null && searchedSLData.Count() > 0)
            {
                for (int i = 0; i < searchedSLData.Count(); i++)
                {
                    if (searchedSLData[i]._screenLevelStockLedgerList.Count() > 0)
                    {
                        for (int j = 0; j < searchedSLData[i]._screenLevelStockLedgerList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(searchedSLData[i]._screenLevelStockLedgerList[j].Key))
                            {
                                // Only the ERP module (REPAIRANDSERVICE) gets header postings
                                // here; every other module yields an empty string.
                                if (new EnumsDescHelper().GetFIModuleEnumByDescription(fmData.Module) == GALBEVIKModule.REPAIRANDSERVICE)
                                {
                                    query.AppendLine(help.CYRARELStockQueryForHPreparation(searchedSLData[i]._screenLevelStockLedgerList[j], transId, headerData, fmData));
                                }
                            }
                        }
                    }
                }
            }

            return query.ToString();
        }
        /// <summary>
        /// Loops over body entries, then their settings; each posting query gets the BFD for its
        /// entry.
        /// </summary>
        private string GetStockLedgerQueryForBody(ERPStockLederBarcodeQuery help, long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            var query = new StringBuilder();
            // Body entries are those whose address starts with "B" and that have ledger settings.
            List<ScreenLevelFunctionalityData> searchedSLData = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            if (searchedSLData != null && searchedSLData.Count() > 0)
            {
                for (int i = 0; i < searchedSLData.Count(); i++)
                {
                    // The address is resolved to its body BFD before the rows are read, so each
                    // entry's settings see only that body's rows.
                    BFD bfd = _fdh.GetBFD(searchedSLData[i].address, configData);
                    if (searchedSLData[i]._screenLevelStockLedgerList.Count() > 0)
                    {
                        List<FTransDynamicData> bodyData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                        // When the body has no rows, all settings for that entry are skipped and
                        // add nothing to the batch.
                        if (bodyData != null && bodyData.Count() > 0)
                        {
                            for (int j = 0; j < searchedSLData[i]._screenLevelStockLedgerList.Count(); j++)
                            {
                                // Settings with an empty or null key produce no statement.
                                if (!string.IsNullOrEmpty(searchedSLData[i]._screenLevelStockLedgerList[j].Key))
                                {
                                    // As for the header, only the ERP module posts anything; the
                                    // check is repeated per setting.
                                    if (new EnumsDescHelper().GetFIModuleEnumByDescription(fmData.Module) == GALBEVIKModule.REPAIRANDSERVICE)
                                    {
                                        query.AppendLine(help.CYRARELStockQueryPreparation(searchedSLData[i]._screenLevelStockLedgerList[j], transId, bfd, headerData, fmData));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns an empty string when no entry matches or no setting passes the checks.
            return query.ToString();

        }
    }
}
