/*
 * Builds the text of insert statements for the Pending, PendingSetoff and ledger tables from a
 * transaction's header and body data, along with the key and condition tests that decide which
 * entries produce a row. Each entry's address picks its data source. Addresses starting with "H"
 * are read from header data, and addresses starting with "B" are read from the body rows that
 * _fdh.GetBFD and FIDevExpHelper.GetBodyDataSource return. Every qualifying entry becomes a
 * dictionary of column names and values, which is passed to _pqh.PrepareInsertQuery. The results
 * are joined one per line in a StringBuilder, and the caller receives them as a single string.
 * Ledger text puts header lines before body lines, and the caller chooses the target table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region FusilKeyCondition

        /// <summary>
        /// Decides whether a configured key allows an entry, with header data taking precedence
        /// over row data. An empty key always passes. If the key exists in the header, only the
        /// header value is judged, and the row is never consulted. The key passes only when its
        /// value is non-null, its string form is non-empty, and CheckTValue accepts it. For
        /// example, a header value of "" returns false even if the row holds "5" for the same key.
        /// </summary>
        public bool KeyCondition(string key, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            if(!string.IsNullOrEmpty(key))
            {
                // A null result here means the header has no entry for the key. Only in that case
                // does control fall through to the row data.
                var FHeaderValue = headerData.GetValue(key);
                if(FHeaderValue != null)
                {
                    // When all three tests pass, the result is true. A value that exists but fails
                    // any of them drops to the final return false, so an empty header value blocks
                    // the entry.
                    if(FHeaderValue.TValue != null && !string.IsNullOrEmpty(FHeaderValue.TValue.ToString()) && headerData.CheckTValue(FHeaderValue))
                    {
                        return true;
                    }
                }
                else
                {
                    // The row is the fallback and is judged by the same three tests. If the key is
                    // in neither header nor row, the result is false.
                    var FRowValue = rowData.GetValue(key);
                    if(FRowValue != null)
                    {
                        if(FRowValue.TValue != null && !string.IsNullOrEmpty(FRowValue.TValue.ToString()) && rowData.CheckTValue(FRowValue))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return true;
            }
            // Reached when the key is found in the header or the row but its value is null, empty,
            // or rejected by CheckTValue.
            return false;
        }

        #endregion

        /// <summary>
        /// An empty condition always passes. Otherwise both sides are compared as decimals. If
        /// either side fails to parse, it becomes 0, so "abc" Equal "0" is true. An unknown
        /// condition name returns false. pVal must not be null, because ToString is called on it.
        /// Each name the designs give a comparison is read (ConditionNames), LTE as less or equal.
        /// None is no condition, as an empty one.
        /// </summary>
        public bool CheckCondition(string condition, string conValue, object pVal)
        {
            if(!string.IsNullOrEmpty(condition) && condition != FConditions.None.ToString())
            {
                // For example, with conValue "100" and pVal 150m, pv is 150 and cv is 100, so
                // GreaterThan and NotEqual are true and LessThan is false.
                decimal pv = 0;
                decimal.TryParse(pVal.ToString(), out pv);
                decimal cv = 0;
                decimal.TryParse(conValue, out cv);
                // The switch matches on the canonical name that ConditionNames.Canonical returns,
                // not on the raw string, so each case label must be the canonical form.
                switch(FI_TransDesigner.Enums.ConditionNames.Canonical(condition))
                {
                    // The first four cases break on a mismatch and fall to the return false after
                    // the switch. The last two return the comparison directly, which gives the
                    // same outcome.
                    case "GreaterThan":
                        if(pv > cv)
                        {
                            return true;
                        }
                        break;
                    case "LessThan":
                        if (pv < cv)
                        {
                            return true;
                        }
                        break;
                    case "Equal":
                        if (pv == cv)
                        {
                            return true;
                        }
                        break;
                    case "NotEqual":
                        if (pv != cv)
                        {
                            return true;
                        }
                        break;
                    case "GreaterThanOrEqual":
                        return pv >= cv;
                    case "LTE":
                        return pv <= cv;
                    default:
                        break;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        #region PendingQueryPreparation

        /// <summary>
        /// Builds one Pending insert for a single row. Each id is read from the header
        /// or the row, depending on the configured address, and an unconfigured field becomes 0.
        /// </summary>
        private string PreparePendingQuery(long transId, long pendingId, TransPendingsData pData, int rno, decimal pVal, FTransDynamicData rowData, FTransDynamicData headerData, int menuItemId)
        {
            // The pending type is copied unchanged from the configuration. It is not looked up in
            // header or row data.
            int ptId = pData.PendingType;

            long pbId = GetPendingBranchId(pData, rowData, headerData);

            long pBaseId = GetPendingBaseId(pData, rowData, headerData);

            // The item id stays 0 when no pending item is configured. GetPendingITemId performs
            // the same emptiness check itself, so the result matches either way.
            long pItemId = 0;
            if (!string.IsNullOrEmpty(pData.PendingItem))
            {
                pItemId = GetPendingITemId(pData, rowData, headerData);
            }

            long ptoId = GetPendingToBranchId(pData, rowData, headerData);

            // The insertion order of the keys is the order in which the column and value pairs
            // reach PrepareInsertQuery.
            Dictionary<string, object> Dic = new Dictionary<string, object>();
            Dic.Add("TransId", transId);
            Dic.Add("RNo", rno);
            Dic.Add("MenuItemId", menuItemId);
            Dic.Add("PendingId", pendingId);
            Dic.Add("PendingTypeId", ptId);
            Dic.Add("PendingBranchId", pbId);
            Dic.Add("PendingBaseId", pBaseId);
            Dic.Add("PendingItemId", pItemId);
            // The stored pending value is always non-negative because Math.Abs drops the sign. For
            // example, a row value of -250.75 is written as 250.75, so a reader of
            // Pending cannot recover the direction from this column.
            Dic.Add("PendingValue", Math.Abs(pVal));
            Dic.Add("PendingToBranchId", ptoId);
            // The column names in the dictionary must match the Pending table, because
            // the insert is built from these keys.
            return _pqh.PrepareInsertQuery(FTables.Pending.ToString(), Dic);
        }

        /// <summary>
        /// Resolves the branch id from a CMDT value. A non-empty address that starts with "H" reads
        /// the header, and any other non-empty address reads the row. An empty address also reads
        /// the header. For example, "H2" and "" use the header, while "B1" and "h2" use the row,
        /// because StartsWith is case-sensitive. An unconfigured PendingBranch gives 0.
        /// </summary>
        private long GetPendingBranchId(TransPendingsData pData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            long id = 0;
            if (!string.IsNullOrEmpty(pData.PendingBranch))
            {
                if (!string.IsNullOrEmpty(pData.PendingBranchAddress))
                {
                    if (pData.PendingBranchAddress.StartsWith("H"))
                    {
                        id = headerData.GetCMDTValue(pData.PendingBranch).Id;
                    }
                    else
                    {
                        id = rowData.GetCMDTValue(pData.PendingBranch).Id;
                    }
                }
                else
                {
                    id = headerData.GetCMDTValue(pData.PendingBranch).Id;
                }
            }
            return id;
        }

        /// <summary>
        /// Uses the same address rule as the branch lookup, applied to PendingBase. It returns the
        /// Id of the CMDT value, or 0 when no base is configured.
        /// </summary>
        private long GetPendingBaseId(TransPendingsData pData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            long Id = 0;
            if (!string.IsNullOrEmpty(pData.PendingBase))
            {
                if (!string.IsNullOrEmpty(pData.PendingBaseAddress))
                {
                    if (pData.PendingBaseAddress.StartsWith("H"))
                    {
                        Id = headerData.GetCMDTValue(pData.PendingBase).Id;
                    }
                    else
                    {
                        Id = rowData.GetCMDTValue(pData.PendingBase).Id;
                    }
                }
                else
                {
                    Id = headerData.GetCMDTValue(pData.PendingBase).Id;
                }
            }
            return Id;
        }

        /// <summary>
        /// Follows the base-id address rule, but returns the field's string value through
        /// GetStringTValue instead of a CMDT Id. When no base is configured, the result is
        /// string.Empty, not null.
        /// </summary>
        private string GetPendingBaseIdAsString(TransPendingsData pData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            string Id = string.Empty;
            if (!string.IsNullOrEmpty(pData.PendingBase))
            {
                if (!string.IsNullOrEmpty(pData.PendingBaseAddress))
                {
                    if (pData.PendingBaseAddress.StartsWith("H"))
                    {
                        Id = headerData.GetStringTValue(pData.PendingBase);
                    }
                    else
                    {
                        Id = rowData.GetStringTValue(pData.PendingBase);
                    }
                }
                else
                {
                    Id = headerData.GetStringTValue(pData.PendingBase);
                }
            }
            return Id;
        }

        /// <summary>
        /// Resolves the item id with the same header or row address rule. Inside the chosen source,
        /// a field whose data type resolves to Long is read directly as a long. Any other field is
        /// read as a CMDT value and its Id is used. The result is 0 when no item is configured.
        /// </summary>
        private long GetPendingITemId(TransPendingsData pData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            long id = 0;
            if (!string.IsNullOrEmpty(pData.PendingItem))
            {
                if (!string.IsNullOrEmpty(pData.PendingItemAddress))
                {
                    if (pData.PendingItemAddress.StartsWith("H"))
                    {
                        var fTV = headerData.GetValue(pData.PendingItem);
                        if (fTV != null)
                        {
                            // FDataTypeNames.Meant normalises the stored type name before it is
                            // compared with the Long enum name. A plain numeric item field
                            // therefore returns early and never reaches the CMDT lookup.
                            if (FDataTypeNames.Meant(fTV.DataType).Equals(FDataTypes.Long.ToString()))
                            {
                                id = headerData.GetLongTValue(pData.PendingItem);
                                return id;
                            }
                        }
                        // Reached when the header has no such field or its type is not Long. The
                        // field is then expected to hold a CMDT value.
                        id = headerData.GetCMDTValue(pData.PendingItem).Id;
                    }
                    else
                    {
                        var fTV = rowData.GetValue(pData.PendingItem);
                        if (fTV != null)
                        {
                            if (FDataTypeNames.Meant(fTV.DataType).Equals(FDataTypes.Long.ToString()))
                            {
                                id = rowData.GetLongTValue(pData.PendingItem);
                                return id;
                            }
                        }
                        // The row-side counterpart of the CMDT fallback above.
                        id = rowData.GetCMDTValue(pData.PendingItem).Id;
                    }
                }
                else
                {
                    // An empty item address defaults to the header, matching the branch and base
                    // lookups.
                    var fTV = headerData.GetValue(pData.PendingItem);
                    if (fTV != null)
                    {
                        if (FDataTypeNames.Meant(fTV.DataType).Equals(FDataTypes.Long.ToString()))
                        {
                            id = headerData.GetLongTValue(pData.PendingItem);
                            return id;
                        }
                    }
                    id = headerData.GetCMDTValue(pData.PendingItem).Id;
                }
            }
            return id;
        }


        /// <summary>
        /// Uses the same address rule as the branch lookup, applied to PendingToBranch. The result
        /// is 0 when no target branch is configured.
        /// </summary>
        private long GetPendingToBranchId(TransPendingsData pData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            long id = 0;
            if (!string.IsNullOrEmpty(pData.PendingToBranch))
            {
                if (!string.IsNullOrEmpty(pData.PendingToBranchAddress))
                {
                    if (pData.PendingToBranchAddress.StartsWith("H"))
                    {
                        id = headerData.GetCMDTValue(pData.PendingToBranch).Id;
                    }
                    else
                    {
                        id = rowData.GetCMDTValue(pData.PendingToBranch).Id;
                    }
                }
                else
                {
                    id = headerData.GetCMDTValue(pData.PendingToBranch).Id;
                }
            }
            return id;
        }

        /// <summary>
        /// Produces PendingSetoff inserts for header entries, then body entries. Each body-row
        /// insert uses the caller's brno as RNo, so every row produced in one call shares the same
        /// RNo. Header inserts always use RNo 0.
        /// </summary>
        internal string PendingSetoffQueryPreparationForBodyBtn(long _transId, FTransFeaturesData configData, int menuItemId, List<ScreenLevelFunctionalityData> screenFunctionalityList, int brno)
        {
            StringBuilder FSPB = new StringBuilder();
            // Only screen entries whose address starts with "H" and that carry at least one setoff
            // definition are processed in this first pass.
            var hScreenLevelValues = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelPendingsSetoffList.Count() > 0).ToList();
            if (hScreenLevelValues != null && hScreenLevelValues.Count() > 0)
            {
                for (int i = 0; i < hScreenLevelValues.Count(); i++)
                {
                    if (hScreenLevelValues[i]._screenLevelPendingsSetoffList.Count() > 0)
                    {
                        for (int j = 0; j < hScreenLevelValues[i]._screenLevelPendingsSetoffList.Count(); j++)
                        {
                            var ps = hScreenLevelValues[i]._screenLevelPendingsSetoffList[j];
                            // The key is tested against the configuration's header data only,
                            // using the two-argument KeyCondition.
                            if (KeyCondition(ps.Key, configData._headerData))
                            {
                                var PendingIdObject = configData._headerData.GetValue(ps.PendingId);
                                if (PendingIdObject != null)
                                {
                                    // The pending id is first read as a long. If that gives 0 and
                                    // the stored value is a CommonMstData, its Id is used instead.
                                    // For example, a lookup field holding a master record with Id
                                    // 42 yields 42 even though its long reading is 0.
                                    long pId = 0;

                                    if (configData._headerData.GetLongTValue(PendingIdObject) == 0)
                                    {
                                        if (PendingIdObject.TValue is CalveRel.Constants.CommonMstData)
                                        {
                                            pId = (PendingIdObject.TValue as CalveRel.Constants.CommonMstData).Id;
                                        }
                                        else
                                        {
                                            pId = configData._headerData.GetLongTValue(PendingIdObject);
                                        }
                                    }
                                    else
                                    {
                                        pId = configData._headerData.GetLongTValue(PendingIdObject);
                                    }

                                    // An id of 0 or less produces no setoff row. Entries whose
                                    // pending field is blank or unresolved are skipped silently.
                                    if (pId > 0)
                                    {
                                        // The configured tab name becomes the integer value of its
                                        // PendingSetoffTabIds member, with 0 when the name is
                                        // empty.
                                        var tabId = GetPendingSetoffTabId(ps.TabId.ToString());

                                        Dictionary<string, object> Dic = new Dictionary<string, object>();
                                        Dic.Add("TransId", _transId);
                                        // Header-level setoffs are not tied to a grid row, so RNo
                                        // is fixed at 0.
                                        Dic.Add("RNo", 0);
                                        Dic.Add("MenuItemId", menuItemId);
                                        Dic.Add("PendingId", pId);
                                        // The setoff amount is read from the header field named by
                                        // the definition, as a decimal.
                                        Dic.Add("PendingSetoffValue", configData._headerData.GetDecimalTValue(ps.PendingSetoffValue));
                                        Dic.Add("TabId", tabId);
                                        // Each insert ends with a line break, so the returned text
                                        // holds one statement per line.
                                        FSPB.AppendLine(_pqh.PrepareInsertQuery(FTables.PendingSetoff.ToString(), Dic));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The second pass covers screen entries whose address starts with "B". These are
            // evaluated once per body row.
            var bScreenLevelValues = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelPendingsSetoffList.Count() > 0).ToList();
            if (bScreenLevelValues != null && bScreenLevelValues.Count() > 0)
            {
                for (int i = 0; i < bScreenLevelValues.Count(); i++)
                {
                    if (bScreenLevelValues[i]._screenLevelPendingsSetoffList.Count() > 0)
                    {
                        for (int j = 0; j < bScreenLevelValues[i]._screenLevelPendingsSetoffList.Count(); j++)
                        {
                            // The body rows for this entry's address are fetched from the
                            // configuration through GetBFD and then GetBodyDataSource. They are
                            // re-read for each setoff definition j.
                            var bnRules = _fdh.GetBFD(bScreenLevelValues[i].address, configData);

                            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bnRules).ToList();
                            if (bodyDataSource != null && bodyDataSource.Count > 0)
                            {
                                for (int k = 0; k < bodyDataSource.Count; k++)
                                {
                                    var ps = bScreenLevelValues[i]._screenLevelPendingsSetoffList[j];
                                    var bs = bodyDataSource[k];
                                    if (bs != null)
                                    {
                                        int rno = bs.GetIntTValue(FCols.FISptransgridRNO.ToString());
                                        if(rno == 0)
                                        {
                                            rno = bs.GetIntTValue(FCols.FRNo.ToString());
                                        }

                                        // The key and the pending id come from the current body
                                        // row, not the header.
                                        if (KeyCondition(ps.Key, bs))
                                        {
                                            var PendingIdObject = bs.GetValue(ps.PendingId);
                                            if (PendingIdObject != null)
                                            {
                                                long pId = 0;

                                                if (bs.GetLongTValue(PendingIdObject) == 0)
                                                {
                                                    if (PendingIdObject.TValue is CalveRel.Constants.CommonMstData)
                                                    {
                                                        pId = (PendingIdObject.TValue as CalveRel.Constants.CommonMstData).Id;
                                                    }
                                                    else
                                                    {
                                                        pId = bs.GetLongTValue(PendingIdObject);
                                                    }
                                                }
                                                else
                                                {
                                                    pId = bs.GetLongTValue(PendingIdObject);
                                                }

                                                if (pId > 0)
                                                {
                                                    var tabId = GetPendingSetoffTabId(ps.TabId.ToString());

                                                    Dictionary<string, object> Dic = new Dictionary<string, object>();
                                                    Dic.Add("TransId", _transId);
                                                    // RNo is the brno argument, not a value read from
                                                    // the row.
                                                    Dic.Add("RNo", brno);
                                                    Dic.Add("MenuItemId", menuItemId);
                                                    Dic.Add("PendingId", pId);
                                                    // The setoff amount comes from the current row's
                                                    // field named by the definition.
                                                    Dic.Add("PendingSetoffValue", bs.GetDecimalTValue(ps.PendingSetoffValue));
                                                    Dic.Add("TabId", tabId);
                                                    FSPB.AppendLine(_pqh.PrepareInsertQuery(FTables.PendingSetoff.ToString(), Dic));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return FSPB.ToString();
        }

        /// <summary>
        /// Builds the same PendingSetoff inserts as PendingSetoffQueryPreparationForBodyBtn. The
        /// only difference is that each body-row insert takes its own row number instead of a
        /// caller-supplied one. Header inserts still use RNo 0.
        /// </summary>
        internal string PendingSetoffQueryPreparation(long _transId, FTransFeaturesData configData, int menuItemId, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder FSPB = new StringBuilder();
            var hScreenLevelValues = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelPendingsSetoffList.Count() > 0).ToList();
            if (hScreenLevelValues != null && hScreenLevelValues.Count() > 0)
            {
                for (int i = 0; i < hScreenLevelValues.Count(); i++)
                {
                    if (hScreenLevelValues[i]._screenLevelPendingsSetoffList.Count() > 0)
                    {
                        for (int j = 0; j < hScreenLevelValues[i]._screenLevelPendingsSetoffList.Count(); j++)
                        {
                            var ps = hScreenLevelValues[i]._screenLevelPendingsSetoffList[j];
                            if (KeyCondition(ps.Key, configData._headerData))
                            {
                                var PendingIdObject = configData._headerData.GetValue(ps.PendingId);
                                if (PendingIdObject != null)
                                {
                                    long pId = 0;

                                    if (configData._headerData.GetLongTValue(PendingIdObject) == 0)
                                    {
                                        if (PendingIdObject.TValue is CalveRel.Constants.CommonMstData)
                                        {
                                            pId = (PendingIdObject.TValue as CalveRel.Constants.CommonMstData).Id;
                                        }
                                        else
                                        {
                                            pId = configData._headerData.GetLongTValue(PendingIdObject);
                                        }
                                    }
                                    else
                                    {
                                        pId = configData._headerData.GetLongTValue(PendingIdObject);
                                    }

                                    if (pId > 0)
                                    {
                                        var tabId = GetPendingSetoffTabId(ps.TabId.ToString());

                                        Dictionary<string, object> Dic = new Dictionary<string, object>();
                                        Dic.Add("TransId", _transId);
                                        Dic.Add("RNo", 0);
                                        Dic.Add("MenuItemId", menuItemId);
                                        Dic.Add("PendingId", pId);
                                        Dic.Add("PendingSetoffValue", configData._headerData.GetDecimalTValue(ps.PendingSetoffValue));
                                        Dic.Add("TabId", tabId);
                                        FSPB.AppendLine(_pqh.PrepareInsertQuery(FTables.PendingSetoff.ToString(), Dic));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            var bScreenLevelValues = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelPendingsSetoffList.Count() > 0).ToList();
            if (bScreenLevelValues != null && bScreenLevelValues.Count() > 0)
            {
                for (int i = 0; i < bScreenLevelValues.Count(); i++)
                {
                    if (bScreenLevelValues[i]._screenLevelPendingsSetoffList.Count() > 0)
                    {
                        for (int j = 0; j < bScreenLevelValues[i]._screenLevelPendingsSetoffList.Count(); j++)
                        {
                            var bnRules = _fdh.GetBFD(bScreenLevelValues[i].address, configData);

                            List<FTransDynamicData> bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bnRules).ToList();
                            if (bodyDataSource != null && bodyDataSource.Count > 0)
                            {
                                for (int k = 0; k < bodyDataSource.Count; k++)
                                {
                                    var ps = bScreenLevelValues[i]._screenLevelPendingsSetoffList[j];
                                    var bs = bodyDataSource[k];
                                    if (bs != null)
                                    {
                                        // The row number is taken from the FISptransgridRNO column
                                        // when that column is non-zero, and otherwise from FRNo.
                                        // For example, a row with FISptransgridRNO 0 and FRNo 3 is
                                        // written with RNo 3.
                                        int rno = bs.GetIntTValue(FCols.FISptransgridRNO.ToString());
                                        if (rno == 0)
                                        {
                                            rno = bs.GetIntTValue(FCols.FRNo.ToString());
                                        }

                                        if (KeyCondition(ps.Key, bs))
                                        {
                                            var PendingIdObject = bs.GetValue(ps.PendingId);
                                            if (PendingIdObject != null)
                                            {
                                                long pId = 0;

                                                if (bs.GetLongTValue(PendingIdObject) == 0)
                                                {
                                                    if (PendingIdObject.TValue is CalveRel.Constants.CommonMstData)
                                                    {
                                                        pId = (PendingIdObject.TValue as CalveRel.Constants.CommonMstData).Id;
                                                    }
                                                    else
                                                    {
                                                        pId = bs.GetLongTValue(PendingIdObject);
                                                    }
                                                }
                                                else
                                                {
                                                    pId = bs.GetLongTValue(PendingIdObject);
                                                }

                                                if (pId > 0)
                                                {
                                                    var tabId = GetPendingSetoffTabId(ps.TabId.ToString());

                                                    Dictionary<string, object> Dic = new Dictionary<string, object>();
                                                    Dic.Add("TransId", _transId);
                                                    // Here RNo is the per-row value resolved above, so
                                                    // setoffs from different grid rows keep distinct row
                                                    // numbers.
                                                    Dic.Add("RNo", rno);
                                                    Dic.Add("MenuItemId", menuItemId);
                                                    Dic.Add("PendingId", pId);
                                                    Dic.Add("PendingSetoffValue", bs.GetDecimalTValue(ps.PendingSetoffValue));
                                                    Dic.Add("TabId", tabId);
                                                    FSPB.AppendLine(_pqh.PrepareInsertQuery(FTables.PendingSetoff.ToString(), Dic));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return FSPB.ToString();
        }

        /// <summary>
        /// Converts a tab name into its PendingSetoffTabIds value. An empty or null name gives 0.
        /// Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
        /// member.
        /// </summary>
        private int GetPendingSetoffTabId(string tabidName)
        {
            int tabId = 0;
            if(!string.IsNullOrEmpty(tabidName))
            {
                // Enum.Parse also accepts a numeric string, so "2" is returned as 2 even without a
                // named member.
                tabId = (int)Enum.Parse(typeof(PendingSetoffTabIds), tabidName);
                return tabId;
            }
            return tabId;
        }

        #endregion

        #region LedgerQueryPreparation

        /// <summary>
        /// Header ledger lines are written before body ledger lines, and both go to
        /// FLedger.
        /// </summary>
        public string LedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, FI_SessionLib.Constants.LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            // Both halves are passed the FLedger table name. Each half's text is appended with a
            // further line break, so the halves stay separated.
            StringBuilder FLEd = new StringBuilder();
            FLEd.AppendLine(FHeaderLedgerQueryPreparation(transId, configData, headerData, fmData, screenFunctionalityList, FTables.FLedger.ToString()));
            FLEd.AppendLine(FBodyLedgerQueryPreparation(transId, configData, headerData, fmData, screenFunctionalityList, FTables.FLedger.ToString()));
            return FLEd.ToString();
        }

        /// <summary>
        /// This follows the same order as LedgerQueryPreparation, but the lines are written to
        /// FI_Trans_AuthLedger.
        /// </summary>
        public string AuthLedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, FI_SessionLib.Constants.LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder FLEd = new StringBuilder();
            // Only the table name differs from LedgerQueryPreparation. Both halves receive the
            // same inputs.
            FLEd.AppendLine(FHeaderLedgerQueryPreparation(transId, configData, headerData, fmData, screenFunctionalityList, FTables.FI_Trans_AuthLedger.ToString()));
            FLEd.AppendLine(FBodyLedgerQueryPreparation(transId, configData, headerData, fmData, screenFunctionalityList, FTables.FI_Trans_AuthLedger.ToString()));
            return FLEd.ToString();
        }

        /// <summary>
        /// Builds one ledger line for each header ledger definition that passes its KeyValidate
        /// check and whose Key field holds a non-zero amount. The amount source is the headerData
        /// argument when it contains the key, and the configuration's header data otherwise. The
        /// headerData argument is always passed to GetLedgerQuery as its fourth argument.
        /// </summary>
        private string FHeaderLedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, FI_SessionLib.Constants.LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList, string tableName)
        {
            StringBuilder FLEd = new StringBuilder();
            // Only screen entries addressed with "H" that have ledger definitions are used here.
            var hScreenLevelValues = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelLedgerList.Count() > 0).ToList();
            if (hScreenLevelValues != null && hScreenLevelValues.Count() > 0)
            {
                for (int i = 0; i < hScreenLevelValues.Count(); i++)
                {
                    if (hScreenLevelValues[i]._screenLevelLedgerList.Count() > 0)
                    {
                        for (int j = 0; j < hScreenLevelValues[i]._screenLevelLedgerList.Count(); j++)
                        {
                            // The ContainsKey test on headerData decides which header object
                            // supplies the validation and the amount. The same Key can therefore
                            // be read from different sources depending on what the caller's
                            // headerData holds.
                            if (headerData._MyDict.ContainsKey(hScreenLevelValues[i]._screenLevelLedgerList[j].Key))
                            {
                                // If the KeyValidate field is empty or absent, the check passes. A
                                // line is blocked only when that field exists and CheckTValue
                                // rejects it.
                                if (CheckKeyValidationForLeder(headerData, hScreenLevelValues[i]._screenLevelLedgerList[j].KeyValidate))
                                {
                                    // A zero amount writes no ledger line. A key that is empty
                                    // also writes nothing.
                                    if (!string.IsNullOrEmpty(hScreenLevelValues[i]._screenLevelLedgerList[j].Key) && headerData.GetDecimalTValue(hScreenLevelValues[i]._screenLevelLedgerList[j].Key) != decimal.Zero)
                                    {
                                        int rno = 0;
                                        if (!string.IsNullOrEmpty(hScreenLevelValues[i]._screenLevelLedgerList[j].RNo))
                                        {
                                            // RNo is optional text. If it does not parse, TryParse
                                            // leaves rno at 0, so "x" gives 0 and "3" gives 3.
                                            int.TryParse(hScreenLevelValues[i]._screenLevelLedgerList[j].RNo, out rno);
                                        }
                                        // The first data argument is the source that held the key.
                                        // The fourth is the caller's headerData.
                                        FLEd.AppendLine(GetLedgerQuery(hScreenLevelValues[i]._screenLevelLedgerList[j], headerData, transId, headerData, rno, fmData, tableName));                                       
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the key is not in headerData. Validation, the
                                // amount and the data passed to GetLedgerQuery all switch to
                                // configData._headerData, while the fourth argument stays
                                // headerData.
                                if (CheckKeyValidationForLeder(configData._headerData, hScreenLevelValues[i]._screenLevelLedgerList[j].KeyValidate))
                                {
                                    if (!string.IsNullOrEmpty(hScreenLevelValues[i]._screenLevelLedgerList[j].Key) && configData._headerData.GetDecimalTValue(hScreenLevelValues[i]._screenLevelLedgerList[j].Key) != decimal.Zero)
                                    {
                                        int rno = 0;
                                        if (!string.IsNullOrEmpty(hScreenLevelValues[i]._screenLevelLedgerList[j].RNo))
                                        {
                                            int.TryParse(hScreenLevelValues[i]._screenLevelLedgerList[j].RNo, out rno);
                                        }
                                        // The same RNo parsing applies as in the branch above.
                                        FLEd.AppendLine(GetLedgerQuery(hScreenLevelValues[i]._screenLevelLedgerList[j], configData._headerData, transId, headerData, rno, fmData, tableName));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return FLEd.ToString();
        }

        /// <summary>
        /// Tests the field named by member with CheckTValue. An empty member name passes. A field
        /// name missing from the data also passes, unlike KeyCondition, where a missing key fails.
        /// </summary>
        internal bool CheckKeyValidationForLeder(FTransDynamicData headerData, string member)
        {
            if(!string.IsNullOrEmpty(member))
            {
                var fTVal = headerData.GetValue(member);
                // A missing field and an accepted field both pass. Only a present field that
                // CheckTValue rejects returns false.
                if (fTVal == null || headerData.CheckTValue(fTVal))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        #endregion

    }
}
