/*
 * Checks a transaction before it is saved. It covers required header and body fields, custom
 * validation functions, ledger, stock and pending-setoff posting rules, branch and session state,
 * pending balances read from the database, and duplicate instrument numbers. Most checks show
 * their first failure in a message box through _msgh and return false, so TransCommonValidations
 * chains them with && and stops at the first one that fails. Body rows come from
 * FIDevExpHelper.GetBodyDataSource for a BFD found by LandevelDesignerHelper.GetBFD, and per-rule
 * accounts and barcodes come from LandevelQueryHelper. Validation functions run through FV2Helper,
 * which fills the message field that later error texts read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Windows.Documents;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Because this is a struct, message and _msgh belong to each copy. A helper passed by value to
    /// another method carries its own message, and text written there is not seen by the caller's
    /// copy. Instance methods act on the same instance, so message set during one call is visible
    /// to the rest of that call chain.
    /// </summary>
    public struct LandevelTransValidationHelper
    {

        /// <summary>
        /// Written as the out argument of FV2Helper.RunTimeMethodCallingProcess on every
        /// AssigningValueToFunCol call, so it always holds the text from the most recent validation
        /// function. HeaderValidation and BodyFieldsValidationForSave show it, when it is not
        /// empty, in place of the column caption after a ValidationColumn fails.
        /// </summary>
        public string message;
        private MSGHelper _msgh;
        /// <summary>
        /// Passes BodyPendingSetoffValidation's result straight through. Setoff rules get no header
        /// pass, unlike FinancialAccountsValidation, which runs a header pass and then a body pass.
        /// </summary>
        public bool PendingSetoffPostingsValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            if (BodyPendingSetoffValidation(configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for a null or empty name. Otherwise Enum.Parse reads a PendingSetoffTabIds
        /// member name or a numeric string and throws ArgumentException for any other text. Nothing
        /// here catches that, so the exception reaches the caller, unlike GetStockLedgerTabId. A
        /// name whose member value is 0 also yields 0 and is treated as missing.
        /// </summary>
        private int GetPendingSetoffTabId(string tabidName)
        {
            int result = 0;
            if (!string.IsNullOrEmpty(tabidName))
            {
                result = (int)Enum.Parse(typeof(PendingSetoffTabIds), tabidName);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Looks only at functionality entries whose address starts with "B" and that carry at
        /// least one pending-setoff rule. Each rule must have a tab id that parses to a nonzero
        /// value. Body rows are not read, so the check applies even to an empty body, and the error
        /// names no row. The configData argument plays no part in the result.
        /// </summary>
        private bool BodyPendingSetoffValidation(FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            var pendingSetoffScreenFunctionalityList = screenFunctionalityList.Where(
                x => x.address.StartsWith("B") && x._screenLevelPendingsSetoffList.Count() > 0).ToList();
            if (pendingSetoffScreenFunctionalityList != null && pendingSetoffScreenFunctionalityList.Count() > 0)
            {
                for (int i = 0; i < pendingSetoffScreenFunctionalityList.Count(); i++)
                {
                    if (pendingSetoffScreenFunctionalityList[i]._screenLevelPendingsSetoffList.Count() > 0)
                    {
                        for (int j = 0; j < pendingSetoffScreenFunctionalityList[i]._screenLevelPendingsSetoffList.Count(); j++)
                        {
                            var pendingsSetoffData = pendingSetoffScreenFunctionalityList[i]._screenLevelPendingsSetoffList[j];
                            // The tab id's string form is what gets parsed. The first rule that
                            // yields 0 ends the whole check with false. Rules after it and entries
                            // after it are not examined.
                            if (GetPendingSetoffTabId(pendingsSetoffData.TabId.ToString()) == 0)
                            {
                                _msgh.MessageBox(MessageType.Error, "Pending setoff TabId Required.");
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Passes BodyInventoryValidation's result straight through. Stock ledger rules are checked
        /// only on body entries.
        /// </summary>
        public bool InventoryPostingsValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            if (BodyInventoryValidation(configData, screenFunctionalityList))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike GetPendingSetoffTabId and GetTabId, every exception from Enum.Parse is swallowed
        /// and 0 is returned. A misspelt StockLedgerTabIds name therefore reaches the user as the
        /// "Inventory Product TabId Is Required" error for the row, not as an exception.
        /// </summary>
        private int GetStockLedgerTabId(string tabidName)
        {
            int result = 0;
            try
            {
                if (!string.IsNullOrEmpty(tabidName))
                {
                    result = (int)Enum.Parse(typeof(StockLedgerTabIds), tabidName);
                    return result;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// For each body entry ("B" address) with stock ledger rules, this loads that entry's own
        /// grid rows and requires a resolved product for every row and rule whose amount is
        /// nonzero. The first missing tab id or product shows an error with a one-based row number
        /// and returns false. One LandevelQueryHelper is shared by every GetBarcodeId call.
        /// </summary>
        private bool BodyInventoryValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {

            var ssList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            var fQryHelper = new LandevelQueryHelper();
            if (ssList != null && ssList.Count() > 0)
            {
                for (int i = 0; i < ssList.Count(); i++)
                {
                    // The entry's address picks its BFD, so several body grids can each carry
                    // their own stock ledger rules and each is checked against its own rows.
                    var bfd = new LandevelDesignerHelper().GetBFD(ssList[i].address, configData);
                    if (ssList[i]._screenLevelStockLedgerList.Count() > 0)
                    {
                        var ff = new FIDevExpHelper();
                        var bds = ff.GetBodyDataSource(bfd).ToList();
                        if (bds.Count > 0)
                        {
                            // Rows form the outer loop and rules the inner loop. A rule with an
                            // unparsable tab id is therefore reported against row 1, and it is not
                            // reported at all when the grid has no rows.
                            for (int j = 0; j < bds.Count; j++)
                            {
                                for (int k = 0; k < ssList[i]._screenLevelStockLedgerList.Count(); k++)
                                {
                                    if (GetStockLedgerTabId(ssList[i]._screenLevelStockLedgerList[k].TabId) > 0)
                                    {
                                        // Only rows with a nonzero decimal under the rule's Key
                                        // need a product. For example, if the key column holds 0
                                        // in row 3, that row passes for this rule even with no
                                        // product chosen. A value of -2 still requires one.
                                        if (bds[j].GetDecimalTValue(ssList[i]._screenLevelStockLedgerList[k].Key) != 0m)
                                        {
                                            // GetBarcodeId gets the rule, the header data and the
                                            // current row. A return of 0 is taken to mean no
                                            // product could be resolved for this row.
                                            if (fQryHelper.GetBarcodeId(ssList[i]._screenLevelStockLedgerList[k],
                                                    configData._headerData, bds[j]) == 0)
                                            {
                                                // The caption comes from the header column list,
                                                // matched by the rule's BarcodeId column name. An
                                                // empty Caption falls back to ColumnName. When no
                                                // header column matches, capText stays empty and the
                                                // message simply omits the name.
                                                var colList = configData.HeaderColsList.Where(x =>
                                                    x.ColumnName == ssList[i]._screenLevelStockLedgerList[k]
                                                        .BarcodeId).ToList();
                                                string capText = string.Empty;
                                                if (colList.Count > 0)
                                                {
                                                    capText = colList[0].Caption == string.Empty
                                                        ? colList[0].ColumnName
                                                        : colList[0].Caption;
                                                }

                                                _msgh.MessageBox(MessageType.Error,
                                                    "Inventory Product is Required For Inventory Postings. " + capText +
                                                    " In Row " + (j + 1));
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Error,
                                            "Inventory Product TabId Is Required In Row " + (j + 1));
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// The header pass runs first. Because &amp;&amp; short-circuits, the body pass runs only
        /// when the header pass succeeds, so the user sees at most one ledger error per save
        /// attempt.
        /// </summary>
        public bool FinancialAccountsValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            if (HeaderFinancialAccountsValidation(configData, screenFunctionalityList) &&
                BodyFinancialAccountsValidation(configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each body entry ("B" address) with ledger rules, this loads that entry's grid rows.
        /// Every row and rule whose key amount is nonzero needs both a ledger account and a contra
        /// account from LandevelQueryHelper. Unlike the header pass, no KeyValidate check is made
        /// here, so the key amount alone decides whether a row is checked.
        /// </summary>
        private bool BodyFinancialAccountsValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            var faScreenFunctionalityList = screenFunctionalityList.Where(
                        x => x.address.StartsWith("B") && x._screenLevelLedgerList.Count() > 0).ToList();
            if (faScreenFunctionalityList != null && faScreenFunctionalityList.Count() > 0)
            {
                for (int i = 0; i < faScreenFunctionalityList.Count(); i++)
                {
                    if (faScreenFunctionalityList[i]._screenLevelLedgerList.Count() > 0)
                    {
                        var bfd = new LandevelDesignerHelper().GetBFD(faScreenFunctionalityList[i].address, configData);
                        var ff = new FIDevExpHelper();
                        var bds = ff.GetBodyDataSource(bfd).ToList();
                        if (bds.Count > 0)
                        {
                            var fqh = new LandevelQueryHelper();
                            for (int j = 0; j < bds.Count; j++)
                            {
                                for (int k = 0; k < faScreenFunctionalityList[i]._screenLevelLedgerList.Count(); k++)
                                {
                                    // GetTabId has no exception handling, so a LedgerTabIds name
                                    // that does not parse throws out of this method. A name that
                                    // parses to 0 reaches the else branch and its per-row error.
                                    if (GetTabId(faScreenFunctionalityList[i]._screenLevelLedgerList[k].TabId) > 0)
                                    {
                                        if (bds[j].GetDecimalTValue(faScreenFunctionalityList[i]._screenLevelLedgerList[k].Key) != 0m)
                                        {
                                            // One-based row number used in every message below.
                                            int index = j + 1;
                                            var accountId = fqh.GetLedgerAccount(faScreenFunctionalityList[i]._screenLevelLedgerList[k], configData._headerData, bds[j]);
                                            var contraAccountId = fqh.GetLedgerContraAccount(faScreenFunctionalityList[i]._screenLevelLedgerList[k], configData._headerData, bds[j]);
                                            
                                            // The combined case must be tested before the single
                                            // ones. Otherwise a row missing both accounts would
                                            // show only the account message. Example: accountId 0
                                            // and contraAccountId 15 skip this block and show the
                                            // next message, naming the AccountId column's caption.
                                            if (accountId == 0 && contraAccountId == 0)
                                            {
                                                // Both captions are looked up in HeaderColsList by
                                                // the rule's AccountId and ContraAccountId column
                                                // names. An empty Caption falls back to ColumnName,
                                                // and no match leaves that part of the message
                                                // empty.
                                                var colList = configData.HeaderColsList.Where(x =>
                                                    x.ColumnName ==
                                                    faScreenFunctionalityList[i]._screenLevelLedgerList[k].AccountId)
                                                    .ToList();
                                                string capText = string.Empty;
                                                if (colList.Count > 0)
                                                {
                                                    capText = colList[0].Caption == string.Empty ? colList[0].ColumnName : colList[0].Caption;
                                                }
                                                var colList1 = configData.HeaderColsList.Where(x =>
                                                    x.ColumnName ==
                                                    faScreenFunctionalityList[i]._screenLevelLedgerList[k]
                                                        .ContraAccountId).ToList();
                                                string capText1 = string.Empty;
                                                if (colList1.Count > 0)
                                                {
                                                    capText1 = colList1[0].Caption == string.Empty ? colList1[0].ColumnName : colList1[0].Caption;
                                                }
                                                _msgh.MessageBox(MessageType.Error,
                                                    "Please Enter Financial Account (" + capText + ") And (" +
                                                    capText1 + ") In Row " + index.ToString());
                                                return false;
                                            }

                                            if (accountId == 0)
                                            {
                                                var colList = configData.HeaderColsList.Where(x =>
                                                    x.ColumnName ==
                                                    faScreenFunctionalityList[i]._screenLevelLedgerList[k].AccountId)
                                                    .ToList();
                                                string capText = string.Empty;
                                                if (colList.Count > 0)
                                                {
                                                    capText = colList[0].Caption == string.Empty
                                                        ? colList[0].ColumnName
                                                        : colList[0].Caption;
                                                }

                                                _msgh.MessageBox(MessageType.Error,
                                                    "Please Enter Financial Account (" + capText + ") In Row " +
                                                    index.ToString());
                                                return false;
                                            }

                                            // Reached only when the account resolved and the
                                            // contra account did not. The text has the same form
                                            // as the account-only message, and only the caption
                                            // differs.
                                            if (contraAccountId == 0)
                                            {
                                                var colList =
                                                    configData.HeaderColsList.Where(x =>
                                                        x.ColumnName == faScreenFunctionalityList[i]
                                                            ._screenLevelLedgerList[k].ContraAccountId).ToList();
                                                string capText = string.Empty;
                                                if (colList.Count > 0)
                                                {
                                                    capText = colList[0].Caption == string.Empty
                                                        ? colList[0].ColumnName
                                                        : colList[0].Caption;
                                                }

                                                _msgh.MessageBox(MessageType.Error,
                                                    "Please Enter Financial Account (" + capText + ") In Row " +
                                                    index.ToString());
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Shown for the first row of an entry whose grid has rows.
                                        // The rule's tab id is checked again, with the same
                                        // outcome, on each row before this point.
                                        _msgh.MessageBox(MessageType.Error,
                                            "Finacial Account TabId Is Required In Row " + (j + 1));
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a LedgerTabIds member name, or a numeric string, to its value, and returns 0 for
        /// null or empty text. Both ledger passes treat 0 as a missing tab id. An unknown name
        /// makes Enum.Parse throw, and nothing here catches it.
        /// </summary>
        private int GetTabId(string tabidName)
        {
            int result = 0;
            if (!string.IsNullOrEmpty(tabidName))
            {
                result = (int)Enum.Parse(typeof(LedgerTabIds), tabidName);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Checks ledger rules on header entries ("H" address) against the header row alone, so its
        /// messages carry no row number. A rule is skipped when its header key amount is 0 or when
        /// CheckKeyValidationForLeder fails for its KeyValidate column. Otherwise it needs both
        /// accounts resolved, checked in the same order as the body pass.
        /// </summary>
        private bool HeaderFinancialAccountsValidation(FTransFeaturesData configData,
            List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            if (screenFunctionalityList.Count > 0)
            {
                var faScreenFunctionalityList = screenFunctionalityList.Where(
                        x => x.address.StartsWith("H") && x._screenLevelLedgerList.Count() > 0).ToList();
                if (faScreenFunctionalityList != null && faScreenFunctionalityList.Count() > 0)
                {
                    for (int i = 0; i < faScreenFunctionalityList.Count(); i++)
                    {
                        if (faScreenFunctionalityList[i]._screenLevelLedgerList.Count() > 0)
                        {
                            var fqh = new LandevelQueryHelper();
                            for (int k = 0; k < faScreenFunctionalityList[i]._screenLevelLedgerList.Count(); k++)
                            {
                                if (GetTabId(faScreenFunctionalityList[i]._screenLevelLedgerList[k].TabId) > 0)
                                {
                                    // A zero header amount for the rule's key, or a KeyValidate
                                    // column the header fails (the builder posts no line then),
                                    // skips the account check for that rule.
                                    if (configData._headerData.GetDecimalTValue(faScreenFunctionalityList[i]._screenLevelLedgerList[k].Key) != 0m &&
                                        fqh.CheckKeyValidationForLeder(configData._headerData, faScreenFunctionalityList[i]._screenLevelLedgerList[k].KeyValidate))
                                    {
                                        // The header data is passed as both the header and the row
                                        // argument, because a header rule has no separate row to
                                        // read from.
                                        var accountId = fqh.GetLedgerAccount(faScreenFunctionalityList[i]._screenLevelLedgerList[k], configData._headerData, configData._headerData);
                                        var contraAccountId = fqh.GetLedgerContraAccount(faScreenFunctionalityList[i]._screenLevelLedgerList[k], configData._headerData, configData._headerData);
                                        if (accountId == 0 && contraAccountId == 0)
                                        {
                                            var colList = configData.HeaderColsList.Where(x =>
                                                x.ColumnName == faScreenFunctionalityList[i]._screenLevelLedgerList[k]
                                                    .AccountId).ToList();
                                            string capText = string.Empty;
                                            if (colList.Count > 0)
                                            {
                                                capText = colList[0].Caption == string.Empty ? colList[0].ColumnName : colList[0].Caption;
                                            }
                                            var colList1 = configData.HeaderColsList.Where(x =>
                                                x.ColumnName ==
                                                faScreenFunctionalityList[i]._screenLevelLedgerList[k]
                                                    .ContraAccountId).ToList();
                                            string capText1 = string.Empty;
                                            if (colList1.Count > 0)
                                            {
                                                capText1 = colList1[0].Caption == string.Empty ? colList1[0].ColumnName : colList1[0].Caption;
                                            }
                                            _msgh.MessageBox(MessageType.Error, "Please Enter Financial Account (" + capText + ") And (" + capText1 + ")");
                                            return false;
                                        }

                                        if (accountId == 0)
                                        {
                                            var colList = configData.HeaderColsList.Where(x =>
                                                x.ColumnName ==
                                                faScreenFunctionalityList[i]._screenLevelLedgerList[k].AccountId).ToList();
                                            string capText = string.Empty;
                                            if (colList.Count > 0)
                                            {
                                                capText = colList[0].Caption == string.Empty
                                                    ? colList[0].ColumnName
                                                    : colList[0].Caption;
                                            }

                                            _msgh.MessageBox(MessageType.Error, "Please Enter Financial Account (" + capText + ")");
                                            return false;
                                        }

                                        if (contraAccountId == 0)
                                        {
                                            var colList =
                                                configData.HeaderColsList.Where(x =>
                                                    x.ColumnName ==
                                                    faScreenFunctionalityList[i]._screenLevelLedgerList[k]
                                                        .ContraAccountId).ToList();
                                            string capText = string.Empty;
                                            if (colList.Count > 0)
                                            {
                                                capText = colList[0].Caption == string.Empty
                                                    ? colList[0].ColumnName
                                                    : colList[0].Caption;
                                            }

                                            _msgh.MessageBox(MessageType.Error, "Please Enter Financial Account (" + capText + ")");
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    // The tab id is tested before the amount. A header rule with a
                                    // missing or zero tab id therefore fails even when its key
                                    // amount is 0.
                                    _msgh.MessageBox(MessageType.Error, "Financial Account TabId  Is Required.");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs only when the header dictionary has both the AdjAdvance and AmountAdjust keys and
        /// the adjusted amount is positive. The bill value is GrossValue, or BillAmount when
        /// GrossValue is 0. Example: GrossValue 0, BillAmount 500 and AmountAdjust 600 fail because
        /// 500 &lt; 600. BillAmount 600 passes, since equal values are allowed.
        /// </summary>
        public bool BAValuesValidation(FTransFeaturesData configData)
        {
            if (configData._headerData._MyDict.ContainsKey(FCols.AdjAdvance.ToString()))
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.AmountAdjust.ToString()))
                {
                    if (configData._headerData.GetDecimalTValue(FCols.AmountAdjust.ToString()) > decimal.Zero)
                    {
                        decimal billValue = configData._headerData.GetDecimalTValue(FCols.GrossValue.ToString());
                        if (billValue == decimal.Zero)
                        {
                            billValue = configData._headerData.GetDecimalTValue(FCols.BillAmount.ToString());
                        }
                        if (billValue < configData._headerData.GetDecimalTValue(FCols.AmountAdjust.ToString()))
                        {
                            _msgh.MessageBox(MessageType.Error,"BillValue should be greater than or equal to adjusted amount.");
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Both session strings are compared with case-sensitive ordinal equality. Saving is
        /// refused only when the login type is exactly "Server" and the database mode is exactly
        /// "Offline".
        /// </summary>
        public bool OfflineValidation()
        {
            if (LoginUserSession._LType.Equals("Server") && LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                _msgh.MessageBox(MessageType.Error, "You can not save this transaction in Offline Server.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A branchId of 0 or less passes with no query and no DBId check. Otherwise the
        /// MstBranchId row for that MstId must give a nonzero integer BranchId, and the session's
        /// _FDBId must also be positive.
        /// </summary>
        public bool ValidateBranch(long branchId)
        {
            if (branchId > 0)
            {
                // The id is a long rendered by ToString, so only digits and an optional minus sign
                // go into the query text. GetResultFromDB returns the first value as a string, and
                // an empty result means no row matched.
                string accountIdQry = @"select BranchId from dbo.MstBranchId Where MstId = " + branchId.ToString() + "";
                var gdr = new GetDataBaseResultHelper();
                string result = gdr.GetResultFromDB(accountIdQry);
                if (!string.IsNullOrEmpty(result))
                {
                    int bId = 0;
                    // A result that is not an integer leaves bId at 0 and shows the same
                    // invalid-branch message as a missing row.
                    int.TryParse(result, out bId);
                    if (bId == 0)
                    {
                        _msgh.MessageBox(MessageType.Error, "Invalid Branch. Select Another Branch.");
                        return false;
                    }
                    if (LoginUserSession._FDBId > 0)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Invalid DBId.");
                        return false;
                    }


                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Invalid Branch. Select Another Branch.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Gathers the required columns of every header design whose RequiredValidation is set,
        /// matched by Address, and checks them with the list overload. An empty HeaderColsList
        /// passes at once. When no design asks for validation, hColsList is empty and the overload
        /// returns true.
        /// </summary>
        public bool HeaderValidation(FTransFeaturesData configData, FTransDynamicData headerData)
        {
            bool result = false;
            if (configData.HeaderColsList.Count() > 0)
            {
                var hColsList = new List<TransColumnPropertiesData>();
                var hfdList = configData.HfdList.Where(x => x.RequiredValidation).ToList();

                if ((hfdList != null) && (hfdList.Count() > 0))
                {
                    for (int i = 0; i < hfdList.Count; i++)
                    {
                        // Columns are matched to a design by exact Address equality. If two
                        // designs share an address, their columns are added twice and each is
                        // checked twice.
                        var colList = configData.HeaderColsList.Where(x => x.Address.Equals(hfdList[i].address) && x.IsRequired).ToList();
                        hColsList.AddRange(colList);
                    }
                }

                result = HeaderValidation(hColsList, headerData);
                if (!result)
                {
                    return false;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks each column's value in headerData in list order. A column with no value entry is
        /// skipped. A failing required field focuses its element and shows a "Please Enter Required
        /// Field" message. A failing ValidationColumn shows the function's message or the caption.
        /// A failing WarningColumn asks the user whether to save anyway. Each error returns false
        /// at once.
        /// </summary>
        public bool HeaderValidation(List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            bool result = false;
            if (colsList.Count > 0)
            {
                for (int i = 0; i < colsList.Count; i++)
                {
                    FTransValuesData ftvr = headerData.GetValue(colsList[i].ColumnName);
                    if (ftvr != null)
                    {
                        // ValidationColumn and WarningColumn values are decided by the column's
                        // configured function, with headerData standing in for both the row and
                        // the header. Any other type uses CheckTValue on the stored value.
                        switch (ftvr.DataType)
                        {
                            case "ValidationColumn":
                                result = CheckValidationColumns(colsList[i].funParametersArray,
                                    colsList[i].Function.FunctionName, colsList[i].Function.FunctionCode, headerData,
                                    headerData);
                                break;
                            case "WarningColumn":
                                result = CheckValidationColumns(colsList[i].funParametersArray,
                                    colsList[i].Function.FunctionName, colsList[i].Function.FunctionCode, headerData,
                                    headerData);
                                break;
                            default:
                                result = headerData.CheckTValue(ftvr);
                                break;
                        }


                        // A WarningColumn never blocks the save unless the user answers No. Yes
                        // sets result to true and the loop moves to the next column.
                        if (ftvr.DataType.Equals(FDataTypes.WarningColumn.ToString()))
                        {
                            if (!result)
                            {
                                string caption = colsList[i].Caption == string.Empty
                                    ? colsList[i].ColumnName
                                    : colsList[i].Caption;
                                if (_msgh.MessageBox(MessageType.Error, caption
                                    + " \n Are you sure want to save the transaction ?", "Yes", "No"))
                                {
                                    result = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else if (!result)
                        {
                            string caption = colsList[i].Caption == string.Empty
                                ? colsList[i].ColumnName
                                : colsList[i].Caption;
                            if (ftvr.DataType.Equals(FDataTypes.ValidationColumn.ToString()))
                            {
                                // message was written by the function call just made for this
                                // column, so it reflects this failure and not an earlier one.
                                if (!string.IsNullOrEmpty(message))
                                {
                                    _msgh.MessageBox(MessageType.Error, message);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Error, caption);
                                }
                                return false;
                            }
                            else
                            {
                                // Focus moves to the field's element only when one is attached to
                                // the value. The message is shown either way.
                                _msgh.MessageBox(MessageType.Error, "Please Enter Required Field '" + caption + "'");
                                if (ftvr.Element != null)
                                {
                                    var fQryHelper = new FV2DesignerHelper();
                                    fQryHelper.FocusToElement(ftvr.Element);
                                }
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                result = true;
            }
            // Every failure returns early, so result here is the outcome of the last column that
            // had a value, which can only be true. When no listed column had a value entry in
            // headerData, result was never set and the method returns false without any message.
            return result;
        }

        /// <summary>
        /// Builds the argument array for a configured validation function from its parameter names
        /// and runs it through AssigningValueToFunCol. "cs" and "loginuser", in any letter case,
        /// supply the session connection string and the user id. Any other name is read from the
        /// row, then from the header. When funParArray is null or empty, no function runs and the
        /// method returns true.
        /// </summary>
        public bool CheckValidationColumns(string[] funParArray, string funName, string funCode, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            if (funParArray != null && funParArray.Count() > 0)
            {
                object[] arrayvalues = new object[funParArray.Count()];
                for (int i = 0; i < arrayvalues.Count(); i++)
                {
                    string cName = funParArray[i];
                    if (cName.ToLower().Equals("cs"))
                    {
                        arrayvalues[i] = LoginUserSession._connectionString;
                    }
                    else if (cName.ToLower().Equals("loginuser"))
                    {
                        arrayvalues[i] = LoginUserSessionForDataLib._userId;
                    }
                    else
                    {
                        // The row is searched before the header. A column present in both gives
                        // the row's value, and for header validation both arguments are the same
                        // object.
                        FTransValuesData ftv = rowData.GetValue(cName);
                        if (ftv == null)
                        {
                            ftv = headerData.GetValue(cName);
                        }
                        if (ftv != null)
                        {
                            // The switch uses the type name that FDataTypeNames.Meant returns for
                            // the value's DataType, so several stored type names can share one
                            // conversion.
                            switch (FDataTypeNames.Meant(ftv.DataType))
                            {
                                case "LookUpCombo":
                                case "Combo":
                                case "CustomCombo":
                                case "ComboString":
                                case "VoucherString":
                                case "ImportString":
                                    // Combo-style values pass their Id as a string. A null TValue,
                                    // or one that is not CommonMstData, leaves that argument null.
                                    if (ftv.TValue != null)
                                    {
                                        var cm = ftv.TValue as CommonMstData;
                                        if (cm != null)
                                        {
                                            arrayvalues[i] = cm.Id.ToString();
                                        }
                                    }
                                    break;
                                case "Decimal":
                                case "Amount":
                                case "Rate":
                                case "Qty":
                                    arrayvalues[i] = new GetValuesOfDict().GetDecimalResultOfMember(ftv.TValue);
                                    break;
                                case "Int":
                                    arrayvalues[i] = new GetValuesOfDict().GetIntResultOfMember(ftv.TValue);
                                    break;
                                case "Long":
                                    arrayvalues[i] = new GetValuesOfDict().GetLongValue(ftv.TValue);
                                    break;
                                default:
                                    arrayvalues[i] = ftv.TValue?.ToString();
                                    break;
                            }
                        }
                        else
                        {
                            // This break leaves the for loop, not only the switch. Arguments after
                            // a name found in neither row nor header stay null, and the function
                            // still runs. Example: parameters A, B, C with B missing give [valueA,
                            // null, null].
                            break;
                        }
                    }
                }
                return AssigningValueToFunCol(arrayvalues, funName, funCode, rowData);
            }

            return true;
        }
        /// <summary>
        /// Runs the named function with the built arguments and maps its return value to a bool.
        /// "1" or "true" gives true, and "0" or "false" gives false, in any letter case after
        /// ToLower. A null return or any other text, such as "2" or "yes", also gives false.
        /// </summary>
        private bool AssigningValueToFunCol(object[] arrayvalues, string functionName, string funCode,
            FTransDynamicData rowData)
        {
            // The out argument overwrites the message field on every call, including calls that
            // succeed.
            var result = new FV2Helper().RunTimeMethodCallingProcess(arrayvalues, functionName, funCode, out message);

            if (result != null)
            {
                switch (result.ToString().ToLower())
                {
                    case "1":
                        return true;
                    case "0":
                        return false;
                    case "true":
                        return true;
                    case "false":
                        return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Validates every body design, skipping header designs and any body whose KeyCondition is
        /// not met. The first design that fails stops the loop with false. An empty BfdList, or a
        /// list whose designs are all skipped, passes.
        /// </summary>
        public bool BodyValidation(FTransFeaturesData configData)
        {
            bool result = true;
            if (configData.BfdList.Count > 0)
            {
                foreach (var bfd in configData.BfdList)
                {
                    if (!bfd.IsHeaderDesign)
                    {
                        if (KeyCondition(bfd, configData))
                        {
                            result = BodyFieldsValidationForSave(bfd, configData);
                            if (!result)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }


            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Checks the required, loaded columns of every row in one body design, in row order and
        /// then column order. Failures focus the grid cell and show one-based row numbers.
        /// Validation functions get the row plus the header, so their parameters can name columns
        /// from either. An empty body passes unless the design sets CheckBody.
        /// </summary>
        public bool BodyFieldsValidationForSave(BFD bfd, FTransFeaturesData configData)
        {
            bool result = false;
            // Columns flagged Unload are left out, so a required column that is not loaded never
            // blocks saving.
            var filteredColsList = bfd.bodyColsList.Where(x => x.IsRequired == true && x.Unload == false).ToList();
            if ((filteredColsList != null) && filteredColsList.Count > 0)
            {
                // ToList gives a separate list to loop over. Nothing is removed here, so the
                // grid's own collection is left as it is.
                List<FTransDynamicData> bodySource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                if (bodySource != null && bodySource.Count > 0)
                {
                    for (int i = 0; i < bodySource.Count; i++)
                    {
                        int indexNo = i + 1;
                        FTransDynamicData rowData = bodySource[i];
                        if (rowData != null)
                        {
                            for (int j = 0; j < filteredColsList.Count(); j++)
                            {
                                FTransValuesData ftvr = rowData.GetValue(filteredColsList[j].ColumnName);
                                if (ftvr != null)
                                {
                                    switch (ftvr.DataType)
                                    {
                                        case "ValidationColumn":
                                            result = CheckValidationColumns(filteredColsList[j].funParametersArray,
                                                filteredColsList[j].Function.FunctionName, filteredColsList[j].Function.FunctionCode, rowData,
                                                configData._headerData);
                                            break;
                                        case "WarningColumn":
                                            result = CheckValidationColumns(filteredColsList[j].funParametersArray,
                                                filteredColsList[j].Function.FunctionName, filteredColsList[j].Function.FunctionCode, rowData,
                                                configData._headerData);
                                            break;
                                        default:
                                            result = rowData.CheckTValue(ftvr);
                                            break;
                                    }
                                    if (ftvr.DataType.Equals(FDataTypes.WarningColumn.ToString()))
                                    {
                                        if (!result)
                                        {
                                            string caption = filteredColsList[j].Caption == string.Empty
                                                ? filteredColsList[j].ColumnName
                                                : filteredColsList[j].Caption;
                                            // Yes accepts this row's warning and carries on with
                                            // the next column. No stops the save.
                                            if (_msgh.MessageBox(MessageType.Warning, caption + "\n In Body, Row No '" + indexNo.ToString() + "'"
                                                + " \n Are you sure want to save the transaction ?", "Yes", "No"))
                                            {
                                                result = true;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                    else if (!result)
                                    {
                                        // The grid focus moves to column j of row i before the
                                        // message appears, so the offending cell is selected once
                                        // the dialog closes.
                                        new FIDevExpHelper().FocusToBodyByColumn(bfd, filteredColsList[j].ColumnName, i);
                                        string caption = filteredColsList[j].Caption == string.Empty
                                        ? filteredColsList[j].ColumnName
                                        : filteredColsList[j].Caption;
                                        if (ftvr.DataType.Equals(FDataTypes.ValidationColumn.ToString()))
                                        {

                                            if (!string.IsNullOrEmpty(message))
                                            {
                                                _msgh.MessageBox(MessageType.Error, message + "\n In Body, Row No '" + indexNo.ToString() + "'");
                                            }
                                            else
                                            {
                                                _msgh.MessageBox(MessageType.Error, caption + "\n In Body, Row No '" + indexNo.ToString() + "'");
                                            }
                                            return false;
                                        }
                                        else
                                        {

                                            _msgh.MessageBox(MessageType.Error, "Please Enter Required Field '" + caption + "'" + "\n In Body, Row No '" + indexNo.ToString() + "'");
                                            return false;

                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when there are required columns but no rows. A design with CheckBody
                    // unset accepts an empty grid.
                    if (!bfd.CheckBody)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please Enter body");
                        return false;
                    }
                }
            }
            else
            {
                result = true;
            }
            // When rows exist, result holds the outcome of the last value found, and every failure
            // has already returned. If none of the required columns has a value entry in any row,
            // result stays false and the method returns false with no message.
            return result;
        }

        /// <summary>
        /// Decides whether a body design needs validating, from a header value named by its Key. No
        /// Key, or a header value that is missing or empty, means validate. A non-empty value must
        /// pass CheckTValue and then the design's Condition against ConditionValue. Otherwise the
        /// body is skipped.
        /// </summary>
        public bool KeyCondition(BFD bfd, FTransFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(bfd.Key))
            {
                FTransValuesData ftvd = configData._headerData.GetValue(bfd.Key);
                // An empty or missing key value returns true, so the body is checked whenever the
                // deciding header field is left blank.
                if (ftvd != null && !string.IsNullOrEmpty(ftvd.TValue?.ToString()))
                {
                    if (configData._headerData.CheckTValue(ftvd))
                    {
                        if (CheckCondition(bfd.Condition, bfd.ConditionValue, ftvd.TValue))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// An empty condition always passes. GreaterThan and LessThan compare decimals strictly.
        /// Example: GreaterThan with ConditionValue "100" passes for 150 and fails for 100. Values
        /// that do not parse count as 0, so a text header value under GreaterThan "0" fails.
        /// </summary>
        private bool CheckCondition(string condition, string conValue, object pVal)
        {
            if (!string.IsNullOrEmpty(condition))
            {
                decimal pValNum = 0;
                // pVal is converted with ToString before parsing. KeyCondition only calls this
                // after checking that the value's string is not empty.
                decimal.TryParse(pVal.ToString(), out pValNum);

                decimal conValueNum = 0;
                decimal.TryParse(conValue, out conValueNum);

                // Only GreaterThan and LessThan are recognised. Any other non-empty condition
                // makes the body count as not applicable.
                // Each name the designs give them is read (ConditionNames).
                switch (FI_TransDesigner.Enums.ConditionNames.Canonical(condition))
                {
                    case "GreaterThan":
                        if (pValNum > conValueNum)
                        {
                            return true;
                        }
                        break;
                    case "LessThan":
                        if (pValNum < conValueNum)
                        {
                            return true;
                        }
                        break;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

       

        /// <summary>
        /// Checks required columns in every row with CheckTValue only. It runs no validation
        /// functions, shows no messages and ignores Unload. When required columns exist but the
        /// collection is empty, result is never set and the method returns false. Without required
        /// columns it returns true.
        /// </summary>
        public bool BodyFieldsValidation(List<TransColumnPropertiesData> colsList, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            bool result = false;
            var filteredColsList = colsList.Where(x => x.IsRequired == true).ToArray();
            if (filteredColsList != null && filteredColsList.Count() > 0)
            {
                for (int i = 0; i < _bodyDataSource.Count(); i++)
                {
                    if (i < _bodyDataSource.Count())
                    {
                        for (int j = 0; j < filteredColsList.Count(); j++)
                        {
                            FTransValuesData ftvr = _bodyDataSource[i].GetValue(filteredColsList[j].ColumnName);
                            if (ftvr != null)
                            {
                                result = _bodyDataSource[i].CheckTValue(ftvr);
                                if (!result)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks one row's required columns with CheckTValue and returns the first failure's text
        /// in msg. Nothing is shown to the user. A null rowData, or a row with none of the required
        /// columns, returns false with msg left empty.
        /// </summary>
        public bool BodyFieldsValidation(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, out string msg)
        {
            bool result = false;
            msg = string.Empty;
            var filteredColsList = colsList.Where(x => x.IsRequired == true).ToArray();
            if (filteredColsList != null && filteredColsList.Count() > 0)
            {
                if (rowData != null)
                {
                    for (int j = 0; j < filteredColsList.Count(); j++)
                    {
                        FTransValuesData ftvr = rowData.GetValue(filteredColsList[j].ColumnName);
                        if (ftvr != null)
                        {
                            result = rowData.CheckTValue(ftvr);
                            if (!result)
                            {
                                string caption = filteredColsList[j].Caption == string.Empty
                               ? filteredColsList[j].ColumnName
                               : filteredColsList[j].Caption;
                                msg = "Please Enter Required Field '" + caption + "'";
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Applies only when the effective menu id matches menuItemId and the header's
        /// SalesReturnType flag is false. Each body row linked to a pending entry must not exceed
        /// that entry's remaining balance in colName. A missing balance row fails with the balance
        /// shown as 0.
        /// </summary>
        public bool PendingBalanceQtyValidation(LandevelMenuItemData fmData, FTransFeaturesData configData, int menuItemId, string colName)
        {
            // A positive BaseMenuItemId takes precedence over MenuItemId, so screens derived from
            // a base menu share its check.
            var menuItemIdNu = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemIdNu = fmData.BaseMenuItemId;
            }
            if (menuItemIdNu.Equals(menuItemId))
            {
                if (!configData._headerData.GetBooleanTValue(FCols.SalesReturnType.ToString()))
                {
                    bool result = false;
                    var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
                    var bds = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (bds.Count > 0)
                    {
                        for (int i = 0; i < bds.Count; i++)
                        {
                            // Rows with no PendingId, or 0, are not linked to a pending entry and
                            // always pass.
                            long pendingId = bds[i].GetLongTValue(FCols.PendingId.ToString());
                            if (pendingId > 0)
                            {
                                // The remaining balance is PendingValue minus the sum of its
                                // PendingSetoffValue rows. ISNULL turns "no setoffs" into 0, so an
                                // unused entry returns its full PendingValue. No Pending row gives
                                // an empty result.
                                string pbQry = @"Select c.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where ps.PendingId = " + pendingId.ToString() + "),0) as PendingBalanceQty\r\nFrom dbo.Pending c\r\nWhere PendingId = " + pendingId.ToString() + "";
                                string bal = new GetDataBaseResultHelper().GetResultFromDB(pbQry);

                                if (!string.IsNullOrEmpty(bal))
                                {
                                    decimal pbQrynumber = 0;
                                    decimal.TryParse(bal, out pbQrynumber);
                                    decimal oldQtyNumber = 0;
                                    if (bds[i].GetEditTValue(colName) != null)
                                    {
                                        decimal.TryParse(bds[i].GetEditTValue(colName).ToString(), out oldQtyNumber);
                                    }

                                    // The row's edit value for the column is added back to the
                                    // balance before comparing. Example: PendingValue 10, setoffs
                                    // totalling 7 and an edit value of 2 allow up to 5. Entering 6
                                    // fails and the message shows "5.00".
                                    pbQrynumber += oldQtyNumber;
                                    if (bds[i].GetDecimalTValue(colName) <= pbQrynumber)
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        int count = i + 1;
                                        _msgh.MessageBox(MessageType.Info,
                                            "Row No : " + count.ToString() + " Pending Bal " + colName +" : " + pbQrynumber.ToString("0.00") + "\n" +
                                            colName +" should be less than or equals to P Bal " + colName + ".");
                                        return false;
                                    }

                                }
                                else
                                {
                                    int count = i + 1;
                                    _msgh.MessageBox(MessageType.Info,
                                        "Row No : " + count.ToString() + " Pending Bal " + colName + " : 0 \n" +
                                        colName + " should be less than or equals to P Bal " + colName + ".");
                                    return false;
                                }

                            }
                            else
                            {
                                result = true;
                            }
                        }
                        // Every row that did not return has set result to true, so reaching this
                        // line with rows means the check passed.
                        return result;
                    }
                    return true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Same balance check as PendingBalanceQtyValidation, always on Qty and with no menu or
        /// sales-return gate. Rows are limited to those whose PendingType is SalesOrder, JobOrder
        /// or Quotation. Rows of any other pending type, or without a PendingId, pass.
        /// </summary>
        public bool PendingBalanceQtyValidationNew(FTransFeaturesData configData)
        {
            string colName = FCols.Qty.ToString();
            bool result = false;
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            var bds = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (bds.Count > 0)
            {
                for (int i = 0; i < bds.Count; i++)
                {
                    long pendingId = bds[i].GetLongTValue(FCols.PendingId.ToString());
                    int pendingType = bds[i].GetIntTValue(FCols.PendingType.ToString());

                    if (pendingType.Equals(Convert.ToInt32(PendingType.SalesOrder)) || pendingType.Equals(Convert.ToInt32(PendingType.JobOrder)) || pendingType.Equals(Convert.ToInt32(PendingType.Quotation)))
                    {

                        if (pendingId > 0)
                        {
                            string pbQry = @"Select c.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where ps.PendingId = " + pendingId.ToString() + "),0) as PendingBalanceQty\r\nFrom dbo.Pending c\r\nWhere PendingId = " + pendingId.ToString() + "";
                            string bal = new GetDataBaseResultHelper().GetResultFromDB(pbQry);

                            if (!string.IsNullOrEmpty(bal))
                            {
                                decimal pbQrynumber = 0;
                                decimal.TryParse(bal, out pbQrynumber);
                                decimal oldQtyNumber = 0;
                                if (bds[i].GetEditTValue(colName) != null)
                                {
                                    decimal.TryParse(bds[i].GetEditTValue(colName).ToString(), out oldQtyNumber);
                                }

                                pbQrynumber += oldQtyNumber;
                                if (bds[i].GetDecimalTValue(colName) <= pbQrynumber)
                                {
                                    result = true;
                                }
                                else
                                {
                                    int count = i + 1;
                                    _msgh.MessageBox(MessageType.Info,
                                        "Row No : " + count.ToString() + " Pending Bal " + colName + " : " + pbQrynumber.ToString("0.00") + "\n" +
                                        colName + " should be less than or equals to P Bal " + colName + ".");
                                    return false;
                                }

                            }
                            else
                            {
                                int count = i + 1;
                                _msgh.MessageBox(MessageType.Info,
                                    "Row No : " + count.ToString() + " Pending Bal " + colName + " : 0 \n" +
                                    colName + " should be less than or equals to P Bal " + colName + ".");
                                return false;
                            }

                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                return result;
            }
            return true;
        }


        /// <summary>
        /// Runs PendingBalanceQtyValidation on the Qty column.
        /// </summary>
        public bool PendingBalanceQtyValidation(LandevelMenuItemData fmData, FTransFeaturesData configData,
           int menuItemId)
        {
            return PendingBalanceQtyValidation(fmData, configData, menuItemId, FCols.Qty.ToString());

        }

        /// <summary>
        /// With AllowNegativeStock set, every row passes. Otherwise each row with a PendingId only
        /// needs the balance query to return something. The balance itself is not compared, so a
        /// balance of 0 still passes. The fmData argument is not read.
        /// </summary>
        public bool CheckPendingIdExistsOrNot(LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            if (LoginUserOptions.AllowNegativeStock)
            {
                return true;
            }
            bool result = false;
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            var bds = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (bds.Count > 0)
            {
                for (int i = 0; i < bds.Count; i++)
                {
                    long pendingId = bds[i].GetLongTValue(FCols.PendingId.ToString());
                    if (pendingId > 0)
                    {
                        string pbQry = @"Select c.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where ps.PendingId = " + pendingId.ToString() + "),0) as PendingBalanceQty\r\nFrom dbo.Pending c\r\nWhere PendingId = " + pendingId.ToString() + "";
                        var bal = new GetDataBaseResultHelper().GetResultFromDB(pbQry);

                        if (!string.IsNullOrEmpty(bal))
                        {
                            result = true;
                        }
                        else
                        {
                            int count = i + 1;
                            _msgh.MessageBox(MessageType.Info,
                                "Row No : " + count.ToString() + " Pending Bal Qty : 0 \n" +
                                "Qty should be less than or equals to P Bal Qty.");
                            return false;
                        }

                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            else
            {
                return true;
            }
            return result;

        }


        /// <summary>
        /// Runs only when the header's AdjAdvance value holds another FTransFeaturesData and the
        /// header's AmountAdjust is positive. Each body row of that nested configuration with an
        /// AmountPendingId is then checked against its pending balance, using the row's
        /// AmountAdjust column in place of a quantity.
        /// </summary>
        public bool AmountAdjustValidation(FTransFeaturesData transconfigData)
        {
            if (transconfigData._headerData.GetTValue(FCols.AdjAdvance.ToString()) != null)
            {
                if (transconfigData._headerData.GetTValue(FCols.AdjAdvance.ToString()) is FTransFeaturesData)
                {
                    var advconfigData =
                        (FTransFeaturesData)transconfigData._headerData.GetTValue(FCols.AdjAdvance.ToString());
                    if (transconfigData._headerData.GetDecimalTValue(FCols.AmountAdjust.ToString()) > decimal.Zero)
                    {
                        bool result = false;
                        var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), advconfigData);
                        var bds = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                        if (bds.Count > 0)
                        {
                            for (int i = 0; i < bds.Count; i++)
                            {
                                long pendingId = bds[i].GetLongTValue(FCols.AmountPendingId.ToString());
                                if (pendingId > 0)
                                {
                                    string pbQry = @"Select c.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where ps.PendingId = " + pendingId.ToString() + "),0) as PendingBalanceQty\r\nFrom dbo.Pending c\r\nWhere PendingId = " + pendingId.ToString() + "";
                                    string bal = new GetDataBaseResultHelper().GetResultFromDB(pbQry);

                                    if (!string.IsNullOrEmpty(bal))
                                    {
                                        decimal pbQrynumber = 0;
                                        decimal.TryParse(bal, out pbQrynumber);
                                        decimal oldQtyNumber = 0;
                                        if (bds[i].GetEditTValue(FCols.AmountAdjust.ToString()) != null)
                                        {
                                            decimal.TryParse(bds[i].GetEditTValue(FCols.AmountAdjust.ToString()).ToString(), out oldQtyNumber);
                                        }

                                        // Example: balance 300 with an edit value of 50 allows an
                                        // AmountAdjust of up to 350 on that row. 360 fails and the
                                        // message shows "350.00".
                                        pbQrynumber += oldQtyNumber;
                                        if (bds[i].GetDecimalTValue(FCols.AmountAdjust.ToString()) <= pbQrynumber)
                                        {
                                            result = true;
                                        }
                                        else
                                        {
                                            int count = i + 1;
                                            _msgh.MessageBox(MessageType.Info,
                                                "Row No : " + count.ToString() + " Amount Adjust Bal : " + pbQrynumber.ToString("0.00") + "\n" +
                                                "Amount Adjust should be less than or equals to Amount Adjust Bal.");
                                            return false;
                                        }

                                    }
                                    else
                                    {
                                        int count = i + 1;
                                        _msgh.MessageBox(MessageType.Info,
                                            "Row No : " + count.ToString() + " Amount Adjust Bal : 0 \n" +
                                            "Amount Adjust should be less than or equals to Amount Adjust Bal.");
                                        return false;
                                    }

                                }
                                else
                                {
                                    result = true;
                                }
                            }
                        }
                        return result;

                    }
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the common save checks in this order: branch, required header fields, body fields,
        /// ledger accounts, stock postings, pending-setoff tab ids and bill value against the
        /// adjusted amount. The &amp;&amp; chain stops at the first false, so only one check's
        /// message appears.
        /// </summary>
        public bool TransCommonValidations(FTransFeaturesData configData, long branchId)
        {
            if (ValidateBranch(branchId) &&
                HeaderValidation(configData, configData._headerData) &&
                BodyValidation(configData) && FinancialAccountsValidation(configData, configData.screenFunctionalityList)
               && InventoryPostingsValidation(configData, configData.screenFunctionalityList)
               && PendingSetoffPostingsValidation(configData, configData.screenFunctionalityList) && BAValuesValidation(configData))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Passes the header's exchange rate and currency id to CommonHelper. Any exception is
        /// swallowed and the method returns true. For example, if GetCMDTValue returns null,
        /// reading Id throws and the check passes.
        /// </summary>
        public bool CompanyCurrencyValidation(FTransDynamicData headerData)
        {
            try
            {
                var currency = headerData.GetCMDTValue(FCols.CurrencyId.ToString());
                decimal exRate = headerData.GetDecimalTValue(FCols.ExRate.ToString());
                var cHelper = new CommonHelper();
                if (!cHelper.CompanyCurrencyValidation(exRate, currency.Id))
                {
                    return false;
                }
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// Removes, from the collection GetBodyDataSource returns, every row that fails CheckTValue
        /// on a required, loaded column. This is not a ToList copy as in the validation methods.
        /// Nothing happens when there are no such columns, and an empty or null body shows "Please
        /// Enter body".
        /// </summary>
        public void BodyInvalidRowsDeleteProcess(BFD bfd, FTransFeaturesData configData)
        {
            var filteredColsList = bfd.bodyColsList.Where(x => x.IsRequired == true && x.Unload == false).ToList();
            if ((filteredColsList != null) && filteredColsList.Count > 0)
            {
                var bodySource = new FIDevExpHelper().GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    // Walking from the last index down keeps the indexes of rows not yet visited
                    // valid after RemoveAt.
                    for (int i = bodySource.Count - 1; i >= 0; i--)
                    {
                        var rowData = bodySource[i];
                        if (rowData != null)
                        {
                            for (int j = 0; j < filteredColsList.Count(); j++)
                            {
                                FTransValuesData ftvr = rowData.GetValue(filteredColsList[j].ColumnName);
                                if (ftvr != null)
                                {
                                    if (!rowData.CheckTValue(ftvr))
                                    {
                                        bodySource.RemoveAt(i);
                                        // Stops checking this row's other columns once it is
                                        // removed, so the same index is never removed twice.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
                _msgh.MessageBox(MessageType.Error, "Please Enter body");
            }
        }

        /// <summary>
        /// Does the same removal as BodyInvalidRowsDeleteProcess but shows no message and returns
        /// the removed rows. They are collected last row first. Example: rows 2 and 5 invalid give
        /// a list holding row 5 and then row 2.
        /// </summary>
        public List<FTransDynamicData> BodyInvalidRowsDeleteAndPrepareListProcess(BFD bfd)
        {
            List<FTransDynamicData> deleteList = new List<FTransDynamicData>();
            var filteredColsList = bfd.bodyColsList.Where(x => x.IsRequired == true && x.Unload == false).ToList();
            if ((filteredColsList != null) && filteredColsList.Count > 0)
            {
                var bodySource = new FIDevExpHelper().GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    for (int i = bodySource.Count - 1; i >= 0; i--)
                    {
                        var rowData = bodySource[i];
                        if (rowData != null)
                        {
                            for (int j = 0; j < filteredColsList.Count(); j++)
                            {
                                FTransValuesData ftvr = rowData.GetValue(filteredColsList[j].ColumnName);
                                if (ftvr != null)
                                {
                                    if (!rowData.CheckTValue(ftvr))
                                    {
                                        deleteList.Add(bodySource[i]);
                                        bodySource.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return deleteList;

        }

        /// <summary>
        /// Strips invalid rows from the body and exports them with every body column through
        /// DynamicExportHelper, under the menu item's id and name. When no row was removed, an info
        /// message says all data is correct and nothing is exported.
        /// </summary>
        public void RemoveAndExportInvalidRows(BFD bfd, LandevelMenuItemData fmData)
        {
            var deleteList = BodyInvalidRowsDeleteAndPrepareListProcess(bfd);
            if (deleteList != null && deleteList.Count > 0)
            {
                Dictionary<string, List<LandevelReportColumnsData>> colsDict = new Dictionary<string, List<LandevelReportColumnsData>>();
                // Columns and data are both keyed "Products". The export pairs the two
                // dictionaries by that key, and the header-values dictionary passed is empty.
                colsDict.Add("Products", AssignTransColumnsToReportColumn(bfd));
                List<Dictionary<string, dynamic>> expList = ConvertBodySourceToDictionary(deleteList, bfd);
                Dictionary<string, List<Dictionary<string, dynamic>>> dataDict = new Dictionary<string, List<Dictionary<string, dynamic>>>();
                dataDict.Add("Products", expList);
                DynamicExportHelper deHelper = new DynamicExportHelper(fmData.MenuItemId, fmData.MenuItemName);
                deHelper.ExportDataProcessForCommon(new Dictionary<string, dynamic>(), colsDict, dataDict);
            }
            else
            {
                _msgh.MessageBox(MessageType.Info, "Invalid data not found. All data is correct.");
            }
        }

        /// <summary>
        /// Copies every body column, including unloaded ones, into report columns. Position takes
        /// the running count, so the columns are numbered 0, 1, 2 in list order, and every width is
        /// fixed at 150.
        /// </summary>
        private List<LandevelReportColumnsData> AssignTransColumnsToReportColumn(BFD bfd)
        {
            List<LandevelReportColumnsData> colsList = new List<LandevelReportColumnsData>();
            for (int i = 0; i < bfd.bodyColsList.Count(); i++)
            {
                colsList.Add(new LandevelReportColumnsData()
                {
                    ColumnName = bfd.bodyColsList[i].ColumnName,
                    DataType = bfd.bodyColsList[i].DataType,
                    Caption = bfd.bodyColsList[i].Caption,
                    Position = colsList.Count,
                    Width = 150
                });
            }

            return colsList;
        }

        /// <summary>
        /// Turns each row into a dictionary keyed by body column name, with a display value per
        /// type. Columns with no value entry in a row get no key. Column names must be distinct,
        /// because Dictionary.Add throws on a repeated key.
        /// </summary>
        private List<Dictionary<string, dynamic>> ConvertBodySourceToDictionary(List<FTransDynamicData> bodySource, BFD bfd)
        {
            List<Dictionary<string, dynamic>> list = new List<Dictionary<string, dynamic>>();
            for (int i = 0; i < bodySource.Count; i++)
            {
                Dictionary<string, dynamic> dict = new Dictionary<string, dynamic>();
                for (int j = 0; j < bfd.bodyColsList.Count; j++)
                {
                    FTransValuesData ftv = bodySource[i].GetValue(bfd.bodyColsList[j].ColumnName);
                    if (ftv != null)
                    {
                        switch (FDataTypeNames.Meant(ftv.DataType))
                        {
                            case "LookUpCombo":
                            case "Combo":
                            case "CustomCombo":
                            case "ComboString":
                            case "VoucherString":
                            case "ImportString":
                                if (ftv.TValue != null)
                                {
                                    var cm = ftv.TValue as CommonMstData;
                                    if (cm != null)
                                    {
                                        // The export shows the entry's Name, whereas
                                        // CheckValidationColumns passes its Id. A non-null value
                                        // that is not CommonMstData adds no key for this column.
                                        dict.Add(bfd.bodyColsList[j].ColumnName, cm.Name);
                                    }
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, "");
                                }

                                break;
                            case "Decimal":
                            case "Amount":
                            case "Rate":
                            case "Qty":
                                if (ftv.TValue != null)
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName,
                                        new GetValuesOfDict().GetDecimalResultOfMember(ftv.TValue));
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, 0);
                                }
                                break;
                            case "Int":
                                if (ftv.TValue != null)
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName,
                                        new GetValuesOfDict().GetIntResultOfMember(ftv.TValue));
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, 0);
                                }
                                break;
                            case "Long":
                                if (ftv.TValue != null)
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName,
                                        new GetValuesOfDict().GetLongValue(ftv.TValue));
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, 0);
                                }
                                break;
                            case "Date":
                                if (ftv.TValue != null)
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName,
                                        new GetValuesOfDict().GetDateyyyyMMddOfMember(ftv.TValue));
                                }
                                else
                                {
                                    // A missing date is exported as the current date and time, not
                                    // left blank.
                                    dict.Add(bfd.bodyColsList[j].ColumnName, DateTime.Now);
                                }


                                break;
                            case "CheckBox":
                                if (ftv.TValue != null)
                                {
                                    // Booleans are exported as 1 or 0.
                                    dict.Add(bfd.bodyColsList[j].ColumnName,
                                        Convert.ToInt32(new GetValuesOfDict().GetBooleanResultOfMember(ftv.TValue)));
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, 0);
                                }
                                break;
                            default:
                                if (ftv.TValue != null)
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, ftv.TValue.ToString());
                                }
                                else
                                {
                                    dict.Add(bfd.bodyColsList[j].ColumnName, string.Empty);
                                }
                                break;
                        }
                    }

                }
                list.Add(dict);
            }

            return list;
        }
        /// <summary>
        /// Does nothing unless EnableInstrumentNoValidation is on. Then every body design that has
        /// a ChequeNo column is checked, and the first failing design stops with false. Designs
        /// without that column, and header designs, pass.
        /// </summary>
        public bool InstrumentNoValidation(FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableInstrumentNoValidation)
            {
                bool result = false;
                if (configData.BfdList.Count > 0)
                {
                    foreach (var bfd in configData.BfdList)
                    {
                        if (!bfd.IsHeaderDesign)
                        {
                            var csCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.ChequeNo.ToString())).FirstOrDefault();
                            if (csCol != null)
                            {
                                result = BodyFieldsValidationInstrumentNo(bfd);
                                if (result)
                                {
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }


                }
                else
                {
                    result = true;
                }
                return result;
            }
            return true;
        }

        /// <summary>
        /// Each row with a non-empty ChequeNo must be unique within the grid and must not already
        /// appear as an InstrumentNo in FAccounts. The first failure shows a one-based row number.
        /// An empty grid passes.
        /// </summary>
        public bool BodyFieldsValidationInstrumentNo(BFD bfd)
        {
            bool result = false;
            List<FTransDynamicData> bodySource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (bodySource != null && bodySource.Count > 0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    int index = i + 1;
                    FTransDynamicData rowData = bodySource[i];
                    if (rowData != null)
                    {
                        if (!string.IsNullOrEmpty(rowData.GetStringTValue(FCols.ChequeNo.ToString())))
                        {
                            // The count includes the row itself, so more than one means a repeat.
                            // Matching is case-sensitive ordinal. Example: ChequeNo values A12,
                            // B7, A12 fail at row 1.
                            var duplicateList = bodySource.Where(x => x.GetStringTValue(FCols.ChequeNo.ToString()).Equals(rowData.GetStringTValue(FCols.ChequeNo.ToString()))).ToList();
                            if (duplicateList != null && duplicateList.Count > 1)
                            {
                                _msgh.MessageBox(MessageType.Error, "Duplicate Instrument No.\n In Body, Row No '" + index.ToString() + "'");
                                return false;
                            }
                            else
                            {
                                // Single quotes are doubled so the number stays one T-SQL string
                                // literal. The query returns 1 when a matching InstrumentNo exists
                                // and 0 otherwise.
                                string duplicateQry = @"If exists(select InstrumentNo from dbo.FAccounts where InstrumentNo = '" + rowData.GetStringTValue(FCols.ChequeNo.ToString()).Replace("'", "''") + "')\r\nBegin\r\nselect 1\r\nend\r\nElse\r\nBegin\r\nSelect 0\r\nend";
                                string result2 = new GetDataBaseResultHelper().GetResultFromDB(duplicateQry);
                                if (!string.IsNullOrEmpty(result2))
                                {
                                    if (result2.Equals("1"))
                                    {
                                        _msgh.MessageBox(MessageType.Error, "Instrument No Already Exists.\n In Body, Row No '" + index.ToString() + "'");
                                        return false;
                                    }
                                }
                            }
                            result = true;

                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            else
            {
                return true;
            }

            return result;
        }


    }
}
