/*
 * Turns a transaction screen's configured ledger rules and button data into SQL insert text and an
 * XML draft. FBodyLedgerQueryPreparation walks body tabs whose address starts with "B", fetches
 * their rows, and for each ledger entry whose key value in a row is nonzero asks GetLedgerQuery or
 * GetLedgerQueryForExchange for a two-row insert. Those builders resolve accounts, amounts and the
 * tab id through the Get helpers, each of which reads a configured column from the header or from
 * the current row depending on whether its tab name starts with "H".
 * ButtonsQueryPreparationForDraft gathers the nested configurations held in header and body button
 * columns and wraps their insert queries in XElements. Tab data is looked up through _fdh, and
 * ledger insert text is produced through _pqh.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region FTransFeaturData Buttons QueryPreparation
        /// <summary>
        /// Returns the ledger inserts for every qualifying body row, joined with one AppendLine per
        /// posting pair. The result is an empty string when no body tab has ledger entries or no
        /// row qualifies. transId and tableName pass straight through to each insert.
        /// </summary>
        private string FBodyLedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, FusilMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList, string tableName)
        {
            StringBuilder _sb = new StringBuilder();

            // Only screen entries whose address begins with "B" and that carry at least one ledger
            // definition are considered here.
            var sList = (from x in screenFunctionalityList where x.address.StartsWith("B") && x._screenLevelLedgerList.Count() > 0 select x).ToList();

            if (sList != null && sList.Count() > 0)
            {
                for (int z = 0; z < sList.Count(); z++)
                {
                    // The body tab's descriptor is looked up by the entry's address within
                    // configData. Its rows are then fetched once per tab.
                    BFD _BFD = _fdh.GetBFD(sList[z].address, configData);
                    if (sList[z]._screenLevelLedgerList.Count() > 0)
                    {
                        FIDevExpHelper _fd;
                        _fd = new FIDevExpHelper();
                        var _rowDatas = _fd.GetBodyDataSource(_BFD).ToList();

                        if (_rowDatas != null && _rowDatas.Count() > 0)
                        {
                            for (int k = 0; k < _rowDatas.Count(); k++)
                            {
                                var rowData = _rowDatas[k];
                                if (rowData != null)
                                {
                                    // The row number written to the ledger prefers FI_TrueRowNo
                                    // and falls back to FI_RowNumber only when the first reads 0.
                                    // For example, FI_TrueRowNo 0 and FI_RowNumber 4 give rno 4.
                                    int _rno = rowData.GetIntTValue(FCols.FI_TrueRowNo.ToString());
                                    if (_rno == 0)
                                        _rno = rowData.GetIntTValue(FCols.FI_RowNumber.ToString());
                                    for (int l = 0; l < sList[z]._screenLevelLedgerList.Count(); l++)
                                    {
                                        // The sign of the ledger key's value in this row picks the
                                        // builder. A value of 150 goes to GetLedgerQuery, -150
                                        // goes to GetLedgerQueryForExchange, and 0 produces no
                                        // ledger lines for this entry.
                                        decimal isExchange = rowData.GetDecimalTValue(sList[z]._screenLevelLedgerList[l].Key);
                                        // An entry is used only when its Key names a column and
                                        // the row passes CheckKeyValidationForLeder against the
                                        // entry's KeyValidate setting.
                                        if (!string.IsNullOrEmpty(sList[z]._screenLevelLedgerList[l].Key) && CheckKeyValidationForLeder(rowData, sList[z]._screenLevelLedgerList[l].KeyValidate))
                                        {
                                            if (isExchange > 0)
                                            {
                                                _sb.AppendLine(GetLedgerQuery(sList[z]._screenLevelLedgerList[l], headerData, transId, rowData, _rno, fmData, tableName));
                                            }
                                            else if (isExchange < 0)
                                            {
                                                _sb.AppendLine(GetLedgerQueryForExchange(sList[z]._screenLevelLedgerList[l], headerData, transId, rowData, _rno, fmData, tableName));

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _sb.ToString();
        }

        /// <summary>
        /// Builds the same mirrored two-row posting as GetLedgerQuery, except that negative amounts
        /// are first made positive and moved to the opposite side. It is reached only when the
        /// ledger key's value in the row is below zero.
        /// </summary>
        private string GetLedgerQueryForExchange(FTransLedgerData lData, FTransDynamicData headerData, long _transId, FTransDynamicData rowData, int rno, FusilMenuItemData fmData, string tableName)
        {
            long accId = GetLedgerAccount(lData, headerData, rowData);

            long contraId = GetLedgerContraAccount(lData, headerData, rowData);

            long pryContraAccId = GetLedgerPryContraAccount(lData, headerData, rowData);

            decimal debit = GetDebitValue(lData, headerData, rowData);
            decimal credit = GetCreditValue(lData, headerData, rowData);

            if (pryContraAccId == 0)
                pryContraAccId = contraId;

            // Normalizes the signs. Debit -300 with credit 0 becomes debit 0 and credit 300.
            // Because credit is overwritten first, the second check only flips a credit that was
            // negative while debit was not: debit 0 and credit -80 become debit 80 and credit 0.
            if (debit < 0)
            {
                credit = Math.Abs(debit);
                debit = 0;
            }
            if (credit < 0)
            {
                debit = Math.Abs(credit);
                credit = 0;
            }

            int tabId = GetTabId(lData);

            // row 1
            Dictionary<string, object> prdiction1 = new Dictionary<string, object>();
            // Row one is the primary posting, tagged with the "PRY" identity string from _pqh. Its
            // PryContraAccId has already fallen back to the contra account when none was resolved.
            prdiction1.Add(LedgerTableColumns.TransId.ToString(), _transId);
            prdiction1.Add(LedgerTableColumns.RNo.ToString(), rno);
            prdiction1.Add(LedgerTableColumns.AccountId.ToString(), accId);
            prdiction1.Add(LedgerTableColumns.ContraAccountId.ToString(), contraId);
            prdiction1.Add("PryContraAccId", pryContraAccId);
            prdiction1.Add(LedgerTableColumns.Debit.ToString(), debit);
            prdiction1.Add(LedgerTableColumns.Credit.ToString(), credit);
            prdiction1.Add(LedgerTableColumns.TabId.ToString(), tabId);
            prdiction1.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

            // row 2
            Dictionary<string, object> prdiction2 = new Dictionary<string, object>();
            // Row two mirrors row one as the reversing side, tagged "REV". Account and contra
            // swap, PryContraAccId becomes the main account, and debit and credit swap. With accId
            // 10, contra 20 and debit 500 (after normalization), row two has account 20, contra
            // 10, debit 0 and credit 500.
            prdiction2.Add(LedgerTableColumns.TransId.ToString(), _transId);
            prdiction2.Add(LedgerTableColumns.RNo.ToString(), rno);
            prdiction2.Add(LedgerTableColumns.AccountId.ToString(), contraId);
            prdiction2.Add(LedgerTableColumns.ContraAccountId.ToString(), accId);
            prdiction2.Add("PryContraAccId", accId);
            prdiction2.Add(LedgerTableColumns.Debit.ToString(), credit);
            prdiction2.Add(LedgerTableColumns.Credit.ToString(), debit);
            prdiction2.Add(LedgerTableColumns.TabId.ToString(), tabId);
            prdiction2.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

            // The pair is handed over in primary-then-reversal order as one collection insert into
            // tableName.
            List<Dictionary<string, object>> predictionList = new List<Dictionary<string, object>>();
            predictionList.Add(prdiction1);
            predictionList.Add(prdiction2);
            return _pqh.PrepareInsertQueryForCollection(tableName, predictionList);
        }

        /// <summary>
        /// Builds the insert text for one ledger definition on one body row as a balanced pair: a
        /// primary row and a mirrored reversing row. Amounts are used with the sign they were read
        /// with, since this path is taken for positive key values.
        /// </summary>
        private string GetLedgerQuery(FTransLedgerData lData, FTransDynamicData headerData, long _transId, FTransDynamicData rowData, int rno, FusilMenuItemData fmData, string tableName)
        {
            long accId = GetLedgerAccount(lData, headerData, rowData);

            long contraId = GetLedgerContraAccount(lData, headerData, rowData);

            long pryContraAccId = GetLedgerPryContraAccount(lData, headerData, rowData);

            decimal debit = GetDebitValue(lData, headerData, rowData);
            decimal credit = GetCreditValue(lData, headerData, rowData);

            // A zero primary contra means none was configured or resolved, so the contra account
            // stands in for it in row one.
            if (pryContraAccId == 0)
                pryContraAccId = contraId;

            // The tab id is attached unchanged to both rows of the pair.
            int tabId = GetTabId(lData);

            // row 1
            Dictionary<string, object> prdiction1 = new Dictionary<string, object>();
            prdiction1.Add(LedgerTableColumns.TransId.ToString(), _transId);
            prdiction1.Add(LedgerTableColumns.RNo.ToString(), rno);
            prdiction1.Add(LedgerTableColumns.AccountId.ToString(), accId);
            prdiction1.Add(LedgerTableColumns.ContraAccountId.ToString(), contraId);
            prdiction1.Add("PryContraAccId", pryContraAccId);
            prdiction1.Add(LedgerTableColumns.Debit.ToString(), debit);
            prdiction1.Add(LedgerTableColumns.Credit.ToString(), credit);
            prdiction1.Add(LedgerTableColumns.TabId.ToString(), tabId);
            prdiction1.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

            // row 2
            Dictionary<string, object> prdiction2 = new Dictionary<string, object>();
            prdiction2.Add(LedgerTableColumns.TransId.ToString(), _transId);
            prdiction2.Add(LedgerTableColumns.RNo.ToString(), rno);
            prdiction2.Add(LedgerTableColumns.AccountId.ToString(), contraId);
            prdiction2.Add(LedgerTableColumns.ContraAccountId.ToString(), accId);
            prdiction2.Add("PryContraAccId", accId);
            prdiction2.Add(LedgerTableColumns.Debit.ToString(), credit);
            prdiction2.Add(LedgerTableColumns.Credit.ToString(), debit);
            prdiction2.Add(LedgerTableColumns.TabId.ToString(), tabId);
            prdiction2.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

            List<Dictionary<string, object>> predictionList = new List<Dictionary<string, object>>();
            predictionList.Add(prdiction1);
            predictionList.Add(prdiction2);
            return _pqh.PrepareInsertQueryForCollection(tableName, predictionList);
        }

        /// <summary>
        /// Maps the configured tab name to its LedgerTabIds value. An empty name gives 0. A name
        /// that is not a member of the enum makes Enum.Parse throw ArgumentException, and the match
        /// is case-sensitive.
        /// </summary>
        private int GetTabId(FTransLedgerData lData)
        {
            int tabId = 0;
            if (!string.IsNullOrEmpty(lData.TabId))
            {
                tabId = (int)(Enum.Parse(typeof(LedgerTabIds), lData.TabId));
                return tabId;
            }
            return tabId;
        }

        /// <summary>
        /// Reads the debit amount from the column named by lData.Debit. A DebitTabName starting
        /// with "H", or no tab name at all, reads the header; any other tab name reads the current
        /// body row. When no column is configured the result is 0.
        /// </summary>
        private decimal GetDebitValue(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal debit = 0;
            if (!string.IsNullOrEmpty(lData.Debit))
            {
                if (!string.IsNullOrEmpty(lData.DebitTabName))
                {
                    if (lData.DebitTabName.StartsWith("H"))
                        debit = headerData.GetDecimalTValue(lData.Debit);
                    else
                        debit = rowData.GetDecimalTValue(lData.Debit);
                }
                else
                    debit = headerData.GetDecimalTValue(lData.Debit);
            }
            return debit;
        }

        /// <summary>
        /// Works like GetDebitValue but uses Credit and CreditTabName. The amount keeps its sign,
        /// which GetLedgerQueryForExchange relies on when it moves negative values to the other
        /// side.
        /// </summary>
        private decimal GetCreditValue(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal credit = 0;
            if (!string.IsNullOrEmpty(lData.Credit))
            {
                if (!string.IsNullOrEmpty(lData.CreditTabName))
                {
                    if (lData.CreditTabName.StartsWith("H"))
                        credit = headerData.GetDecimalTValue(lData.Credit);
                    else
                        credit = rowData.GetDecimalTValue(lData.Credit);
                }
                else
                    credit = headerData.GetDecimalTValue(lData.Credit);
            }
            return credit;
        }

        /// <summary>
        /// Uses the same header-or-row rule for the narration column and returns its text. When no
        /// narration column is configured the result is an empty string.
        /// </summary>
        private string GetNarrationValue(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            string narr = string.Empty;
            if (!string.IsNullOrEmpty(lData.Narration))
            {
                if (!string.IsNullOrEmpty(lData.NarrationTabName))
                {
                    if (lData.NarrationTabName.StartsWith("H"))
                        narr = headerData.GetStringTValue(lData.Narration).ToString();
                    else
                        narr = rowData.GetStringTValue(lData.Narration).ToString();
                }
                else
                    narr = headerData.GetStringTValue(lData.Narration).ToString();
            }
            return narr;
        }

        /// <summary>
        /// The ledger date is always read from the header through its yyyyMMdd accessor; no tab
        /// name is consulted.
        /// </summary>
        private string GetLedgerDate(FTransLedgerData lData, FTransDynamicData headerData)
        {
            return headerData.GetDateyyyyMMddTValue(lData.Date);
        }

        /// <summary>
        /// The branch is read only from the header, as the Id of the master-data value returned by
        /// GetCMDTValue. When no BranchId is configured the result is 0.
        /// </summary>
        private long GetLedgerBranch(FTransLedgerData lData, FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(lData.BranchId))
                return headerData.GetCMDTValue(lData.BranchId).Id;
            return 0;
        }

        /// <summary>
        /// Resolves the account id in two stages. It first takes the Id of the master-data value
        /// held in the column; if that is 0, it parses the column's raw value as a long. A plain
        /// "1045" gives 1045, while text that does not parse leaves 0. The header-or-row choice
        /// follows the same "H" rule as the amount readers.
        /// </summary>
        public long GetLedgerAccount(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long accId = 0;
            if (!string.IsNullOrEmpty(lData.AccountId))
            {
                if (!string.IsNullOrEmpty(lData.AccountIdTabName))
                {
                    if (lData.AccountIdTabName.StartsWith("H"))
                    {
                        accId = headerData.GetCMDTValue(lData.AccountId).Id;
                        if (accId == 0)
                        {
                            // Like the header-only branch below, a missing raw value leaves the
                            // account at 0.
                            long.TryParse(headerData.GetTValue(lData.AccountId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }
                    else
                    {
                        accId = rowData.GetCMDTValue(lData.AccountId).Id;
                        if (accId == 0)
                        {
                            // TryParse on a null string fails and sets acc to 0, so an empty row
                            // cell yields account 0.
                            long.TryParse(rowData.GetTValue(lData.AccountId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }
                }
                else
                {
                    // With no tab name the header is used. In this branch the raw value is
                    // null-checked before it is parsed.
                    accId = headerData.GetCMDTValue(lData.AccountId).Id;
                    if (accId == 0)
                    {
                        var value = headerData.GetTValue(lData.AccountId);
                        if (value != null)
                        {
                            long.TryParse(value.ToString(), out long acc);
                            accId = acc;
                        }
                    }
                }
            }
            return accId;
        }

        /// <summary>
        /// Resolves the account by reading the stored entry's TEditValue directly instead of going
        /// through GetCMDTValue. A CommonMstData value contributes its Id; any other value is
        /// parsed from its text. A missing entry or a null edit value leaves 0.
        /// </summary>
        private long GetLedgerOldAccount(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long accId = 0;
            if (!string.IsNullOrEmpty(lData.AccountId))
            {
                if (!string.IsNullOrEmpty(lData.AccountIdTabName))
                {
                    if (lData.AccountIdTabName.StartsWith("H"))
                    {
                        var value = headerData.GetValue(lData.AccountId);
                        if (value != null && value.TEditValue != null)
                        {
                            // The type check must come first, because a master-data object is read
                            // through its Id rather than through its own text.
                            if (value.TEditValue is CommonMstData)
                                long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);
                            else
                                long.TryParse(value.TEditValue.ToString(), out accId);
                        }
                    }
                    else
                    {
                        var value = rowData.GetValue(lData.AccountId);
                        if (value != null && value.TEditValue != null)
                        {
                            if (value.TEditValue is CommonMstData)
                                long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);
                            else
                                long.TryParse(value.TEditValue.ToString(), out accId);
                        }

                    }
                }
                else
                {
                    var value = headerData.GetValue(lData.AccountId);
                    if (value != null && value.TEditValue != null)
                    {
                        if (value.TEditValue is CommonMstData)
                            long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);
                        else
                            long.TryParse(value.TEditValue.ToString(), out accId);
                    }
                }
            }
            return accId;
        }

        /// <summary>
        /// Uses the same two-stage lookup as GetLedgerAccount, keyed on ContraAccountId and
        /// ContraAccountIdTabName. A result of 0 leaves the pair's contra columns at 0, and it also
        /// fills PryContraAccId when that resolves to 0.
        /// </summary>
        public long GetLedgerContraAccount(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long accId = 0;
            if (!string.IsNullOrEmpty(lData.ContraAccountId))
            {
                if (!string.IsNullOrEmpty(lData.ContraAccountIdTabName))
                {
                    if (lData.ContraAccountIdTabName.StartsWith("H"))
                    {
                        accId = headerData.GetCMDTValue(lData.ContraAccountId).Id;
                        if (accId == 0)
                        {
                            long.TryParse(headerData.GetTValue(lData.ContraAccountId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }
                    else
                    {
                        accId = rowData.GetCMDTValue(lData.ContraAccountId).Id;
                        if (accId == 0)
                        {
                            long.TryParse(rowData.GetTValue(lData.ContraAccountId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }

                }
                else
                {
                    // The header-only branch reads the raw value twice: once for the null check
                    // and once to parse it.
                    accId = headerData.GetCMDTValue(lData.ContraAccountId).Id;
                    if (accId == 0)
                    {
                        long acc = 0;
                        if (headerData.GetTValue(lData.ContraAccountId) != null)
                            long.TryParse(headerData.GetTValue(lData.ContraAccountId).ToString(), out acc);
                        accId = acc;
                    }
                }
            }
            return accId;
        }

        /// <summary>
        /// Uses the same two-stage lookup for the primary contra account. A result of 0 makes both
        /// query builders substitute the contra account in row one.
        /// </summary>
        public long GetLedgerPryContraAccount(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long accId = 0;
            if (!string.IsNullOrEmpty(lData.PryContraAccId))
            {
                if (!string.IsNullOrEmpty(lData.PryContraAccIdTabName))
                {
                    if (lData.PryContraAccIdTabName.StartsWith("H"))
                    {
                        accId = headerData.GetCMDTValue(lData.PryContraAccId).Id;
                        if (accId == 0)
                        {
                            long.TryParse(headerData.GetTValue(lData.PryContraAccId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }
                    else
                    {
                        accId = rowData.GetCMDTValue(lData.PryContraAccId).Id;
                        if (accId == 0)
                        {
                            long.TryParse(rowData.GetTValue(lData.PryContraAccId)?.ToString(), out long acc);
                            accId = acc;
                        }
                    }

                }
                else
                {
                    accId = headerData.GetCMDTValue(lData.PryContraAccId).Id;
                    if (accId == 0)
                    {
                        long acc = 0;
                        if (headerData.GetTValue(lData.PryContraAccId) != null)
                            long.TryParse(headerData.GetTValue(lData.PryContraAccId).ToString(), out acc);
                        accId = acc;
                    }
                }
            }
            return accId;
        }

        /// <summary>
        /// Contra-account counterpart of GetLedgerOldAccount. It reads TEditValue directly, takes
        /// the Id of a CommonMstData value or otherwise parses the value's text, and leaves 0 when
        /// nothing is stored.
        /// </summary>
        private long GetLedgerOldContraAccount(FTransLedgerData lData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long accId = 0;
            if (!string.IsNullOrEmpty(lData.ContraAccountId))
            {
                if (!string.IsNullOrEmpty(lData.ContraAccountIdTabName))
                {
                    if (lData.ContraAccountIdTabName.StartsWith("H"))
                    {
                        var value = headerData.GetValue(lData.ContraAccountId);
                        if (value != null && value.TEditValue != null)
                        {
                            if (value.TEditValue is CommonMstData)
                                long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);
                            else
                                long.TryParse(value.TEditValue.ToString(), out accId);
                        }
                    }
                    else
                    {
                        var value = rowData.GetValue(lData.ContraAccountId);
                        if (value != null && value.TEditValue != null)
                        {
                            if (value.TEditValue is CommonMstData)
                                long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);

                            else if (value.TEditValue != null)
                                long.TryParse(value.TEditValue.ToString(), out accId);
                        }
                    }
                }
                else
                {
                    var value = headerData.GetValue(lData.ContraAccountId);
                    if (value != null && value.TEditValue != null)
                    {
                        if (value.TEditValue is CommonMstData)
                            long.TryParse((value.TEditValue as CommonMstData).Id.ToString(), out accId);

                        else if (value.TEditValue != null)
                            long.TryParse(value.TEditValue.ToString(), out accId);
                    }
                }
            }
            return accId;
        }
        #endregion FTransFeaturData Buttons QueryPreparation



        #region Designer Buttons QueryPreparation

        /// <summary>
        /// Builds a "Buttons" element with one ButtonData child for each button cell that holds
        /// nested feature data. Each child carries the button's OtherTabId and Address attributes
        /// plus its converted insert queries. The element is returned even when it has no children.
        /// Header button values are read from configData._headerData rather than from the
        /// headerData argument.
        /// </summary>
        public XElement ButtonsQueryPreparationForDraft(FTransFeaturesData configData, long transId, FTransDynamicData headerData, FusilMenuItemData fmData)
        {
            DraftsHelper _DH = new DraftsHelper();

            XElement _x = new XElement("Buttons");
            // Body buttons are taken only from the TB tab's columns and rows.
            BFD _BFD = _fdh.GetBFD(FTabs.TB.ToString(), configData);

            // A column counts as a button only when its DataType is BUTTON and it links to another
            // tab through a positive OtherTabId.
            var headerButtons = configData.HeaderColsList.Where(x => x.DataType.Equals(FDataTypes.BUTTON.ToString()) && x.OtherTabId > 0).ToList();
            var bodyButtons = _BFD.bodyColsList.Where(x => x.DataType.Equals(FDataTypes.BUTTON.ToString()) && x.OtherTabId > 0).ToList();

            if (headerButtons != null && headerButtons.Count() > 0)
            {
                for (int l = 0; l < headerButtons.Count(); l++)
                {
                    // Only a cell holding a nested FTransFeaturesData has data to save; any other
                    // value skips the button.
                    if (configData._headerData.GetTValue(headerButtons[l].ColumnName) != null && (configData._headerData.GetTValue(headerButtons[l].ColumnName) is FTransFeaturesData))
                    {
                        XElement _f = new XElement("ButtonData", new XAttribute("OtherTabId", headerButtons[l].OtherTabId), new XAttribute("Address", headerButtons[l].Address));
                        var buttonConfigdata = ((FTransFeaturesData)configData._headerData.GetTValue(headerButtons[l].ColumnName));
                        // The nested configuration's header and body inserts become
                        // ButtonHeaderData and ButtonBodyData children. An empty query or a null
                        // conversion result simply leaves that child out.
                        string headerQuery = HeaderQueryPreparation(buttonConfigdata, transId);
                        if (!string.IsNullOrEmpty(headerQuery))
                        {

                            XElement _sqlx = _DH.ConvertInsertQueryToXElement(headerQuery, "ButtonHeaderData");
                            if (_sqlx != null)
                                _f.Add(_sqlx);
                        }
                        string bodyQuery = BodyQueryPreparation(transId, buttonConfigdata);
                        if (!string.IsNullOrEmpty(bodyQuery))
                        {
                            XElement _sqlx = _DH.ConvertInsertQueryToXElement(bodyQuery, "ButtonBodyData");
                            if (_sqlx != null)
                                _f.Add(_sqlx);
                        }

                        // A button with neither child is not added, so no empty ButtonData appears
                        // in the draft.
                        if (_f.HasElements)
                            _x.Add(_f);
                    }
                }
            }
            if (bodyButtons != null && bodyButtons.Count() > 0)
            {
                for (int l = 0; l < bodyButtons.Count(); l++)
                {
                    // c counts the rows that carry nested data for the current button column and
                    // restarts at 0 for each column. If rows 2 and 5 hold data, they get c values
                    // 1 and 2.
                    int c = 0;
                    FIDevExpHelper _fd;
                    _fd = new FIDevExpHelper();
                    // The TB rows are fetched again for every button column.
                    var bodyData = _fd.GetBodyDataSource(_BFD).ToList();
                    for (int a = 0; a < bodyData.Count(); a++)
                    {
                        if (bodyData[a].GetTValue(bodyButtons[l].ColumnName) != null && (bodyData[a].GetTValue(bodyButtons[l].ColumnName) is FTransFeaturesData))
                        {
                            c++;
                            XElement _bx = new XElement("ButtonData", new XAttribute("OtherTabId", bodyButtons[l].OtherTabId), new XAttribute("Address", bodyButtons[l].Address));
                            var configdata = ((FTransFeaturesData)bodyData[a].GetTValue(bodyButtons[l].ColumnName));
                            // The row's FI_RowNumber is passed as the child key. The ledger path,
                            // by contrast, prefers FI_TrueRowNo.
                            int childPkValue = bodyData[a].GetIntTValue(FCols.FI_RowNumber.ToString());

                            string buttonBodyQuery = BodyButtonQueryPreparation(transId, configdata, childPkValue, c);
                            // The body button query is converted without an emptiness check; only
                            // a null conversion result keeps BodyButtonData out.
                            XElement _x2 = _DH.ConvertInsertQueryToXElement(buttonBodyQuery, "BodyButtonData");
                            if (_x2 != null)
                                _bx.Add(_x2);
                            if (_bx.HasElements)
                                _x.Add(_bx);
                        }
                    }
                }
            }
            return _x;
        }

        #endregion Designer Buttons QueryPreparation
    }
}
