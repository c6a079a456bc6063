/*
 * Cancels a saved voucher transaction by finding its id, checking whether cancelling is allowed,
 * building the list of tables that hold its rows, and passing that list to
 * TransHelpers.CancelProcess. CancelTransactionProcess gets the id in one of two ways: it shows
 * V2CancelTransWindow so the user can enter a voucher series and number, or, without a window, it
 * reads the id from an FReportToTransData tag. CancelMechanism then runs five checks in order:
 * already cancelled, authorized, linked to another voucher, pendings executed, and period locked.
 * Each check queries the database and shows its own message when it refuses. The table list starts
 * from the configuration's header and body column tables. It then adds the tables behind
 * button-column sub-windows, the other-table postings, the pending tables and a fixed set of
 * voucher tables, and finally drops names containing FHeader or FBodyHSN. CancelProcessForEInvoice
 * builds a similar list but skips the checks and the confirmation prompt.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Every message in this struct goes through the one field _msgh, except in the two validators
    /// that create their own local MSGHelper.
    /// </summary>
    public struct FTransCancelHelper
    {
        /// <summary>
        /// Message helper used for prompts, refusals and the success message by most methods here.
        /// </summary>
        MSGHelper _msgh;

        /// <summary>
        /// Returns the window holding the chosen voucher series and number, and sets transId to the
        /// matching transaction id, or leaves it at 0. With showWindow the user enters a voucher;
        /// an unknown voucher shows a message and calls this method again, so the dialog repeats
        /// until a known voucher is entered or the dialog is closed without OK. Without showWindow
        /// no dialog opens: OKClicked is forced to true, and the ids are copied from an
        /// FReportToTransData tag only when its TransId is positive.
        /// </summary>
        public V2CancelTransWindow CancelTransactionProcess(string headerDate, FusilMenuItemData fmData, out long transId, bool showWindow)
        {
            // transId stays 0 when the dialog is closed without OK or the tag carries no positive
            // id.
            transId = 0;

            if (headerDate == null)
            {
                // A missing header date falls back to the current local time, formatted with the
                // current culture's default ToString pattern.
                headerDate = DateTime.Now.ToString();
            }

            V2CancelTransWindow _cTransWindow = new V2CancelTransWindow(headerDate, fmData);
            // Focus goes to the voucher-number box before the dialog opens, so typing starts
            // there.
            _cTransWindow.txtVoucherNo.Focus();

            if (showWindow)
            {
                _cTransWindow.cwin.ShowDialog();
                // The id is looked up only when the dialog closes with OK; any other close returns
                // the window with transId still 0.
                if (_cTransWindow.cwin.OKClicked)
                {
                    TransHelpers _trHelpers = new TransHelpers();
                    // Finds the transaction id for the entered series and number within this menu
                    // item; 0 means no such voucher was found.
                    transId = _trHelpers.VoucherTransIdGetting(_cTransWindow.VoucherSeries, _cTransWindow.VoucherNo, fmData.MenuItemId);
                    if (transId == 0)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please enter valid Voucher No.");
                        // On retry, a fresh window replaces the one returned so far, and its out
                        // value overwrites transId, so the caller sees only the last attempt.
                        _cTransWindow = CancelTransactionProcess(headerDate, fmData, out transId, showWindow);
                    }
                }  
            }
            else
            {
                // Marked as confirmed so that a caller checking OKClicked goes ahead without any
                // dialog.
                _cTransWindow.cwin.OKClicked = true;
                if (fmData.Tag != null && fmData.Tag is FReportToTransData)
                {
                    FReportToTransData _fData = (FReportToTransData)fmData.Tag;

                    // A tag with TransId 0 or less leaves the window's voucher fields unset and
                    // transId at 0.
                    if (_fData.TransId > 0)
                    {
                        _cTransWindow.VoucherNo = _fData.VNo;
                        _cTransWindow.VoucherSeries = _fData.VS;
                        transId = _fData.TransId;
                    }
                }
            }
            // The window is returned even when no id was found, so callers must check transId
            // rather than rely on the window alone.
            return _cTransWindow;
        }

        private bool CheckFLinkedData(long transId)
        {
            // Any voucher linked against this transaction in FLinkedData blocks the cancel. Only
            // the first such voucher's number is named in the message.
            string q = " select dbo.VoucherSeriesNo(TransId) VSNo, TransId from dbo." + FTables.FLinkedData + " Where LinkedId = " + transId;

            GetDataBaseResultHelper _gdbh = new GetDataBaseResultHelper();
            // A null table from the helper is treated the same as an empty one, so the check
            // passes and true is returned.
            DataTable dt = _gdbh.GetDataTableByQuery(q);
            if (dt != null && dt.Rows.Count > 0)
            {
                string VSNo = dt.Rows[0]["VSNo"].ToString();
                _msgh.MessageBox(MessageType.Information, "Given voucher executed in aginest voucher '" + VSNo + "' \n you can not cancel the transaction.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the PendingTypeId of the first pending row of this voucher that has already been
        /// set off, or 0 when there is none. CancelProcess goes ahead only on 0. The refusal
        /// message is shown whenever a row is found.
        /// </summary>
        private int CheckPendingsExecuted(long transId)
        {
            // A pending counts as executed when its PendingId appears anywhere in PendingSetoff.
            // DISTINCT collapses repeated pairs of type and voucher number.
            string q = " Select distinct PendingTypeId as PendingTypeId,dbo.VoucherSeriesNo(v.TransId) VSNo From dbo.Pending p Join dbo.Voucher v ON p.TransId = v.TransId " +
                " Where v.TransId IN(" + transId + ") And p.PendingId IN (Select ps.PendingId From dbo.PendingSetoff ps) ";
            GetDataBaseResultHelper _gdbh = new GetDataBaseResultHelper();
            DataTable dt = _gdbh.GetDataTableByQuery(q);
            if (dt != null && dt.Rows.Count > 0)
            {
                // When several pending types are executed, only the first row's type is returned.
                int PendingTypeId = Convert.ToInt32(dt.Rows[0]["PendingTypeId"]);
                _msgh.MessageBox(MessageType.Information, "Given voucher Pendings Executed \n you can not cancel the transaction.");
                return Convert.ToInt32(PendingTypeId);
            }
            return 0;
        }

        /// <summary>
        /// Returns true only when the query answers "0", meaning the voucher's FHeader date falls
        /// in no PeriodLocking range. BETWEEN includes both FromDate and ToDate. An answer of "1"
        /// shows the lock alert and returns false. An empty or null answer also returns false, but
        /// shows no message.
        /// </summary>
        private bool DaysLockValidationForCancelProcess(long transId)
        {
            // The IF EXISTS wrapper makes the query return a single 0 or 1 however many locking
            // rows match. If the voucher has no FHeader row, the date is NULL, no range matches,
            // and the answer is 0.
            string q = " if exists (SELECT PeriodLock FROM PeriodLocking " +
                        " WHERE (Select Date from dbo.FHeader h where h.TransId = " + transId + ") between FromDate and ToDate) select 1 else select 0";
            GetDataBaseResultHelper _gdbh = new GetDataBaseResultHelper();
            string res = _gdbh.GetResultFromDB(q);
            if (!string.IsNullOrEmpty(res))
            {
                if (res.Equals("0"))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Alert, "Transaction can't be cancelled. The date is locked between accounting period.");
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the TableName of every other-table posting: first from functionalities whose
        /// address starts with "H", then from those starting with "B". Names are appended in order
        /// with no duplicate check. Every append requires tablesList to be non-null, so a null
        /// input comes back null.
        /// </summary>
        private string[] GetScreenAssignOtherTablesList(List<ScreenLevelFunctionalityData> screenFunctionalityList, string[] tablesList)
        {
            List<ScreenLevelFunctionalityData> FOtherTablesList = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (FOtherTablesList != null && FOtherTablesList.Count() > 0)
            {
                for (int i = 0; i < FOtherTablesList.Count(); i++)
                {
                    if (FOtherTablesList[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        for (int j = 0; j < FOtherTablesList[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(FOtherTablesList[i]._screenLevelOtherTablesPostingsList[j].TableName) && tablesList != null)
                            {
                                tablesList = tablesList.Concat(new[] { FOtherTablesList[i]._screenLevelOtherTablesPostingsList[j].TableName }).ToArray();
                            }
                        }
                    }
                }
            }

            // Second pass for body-addressed entries. An address that starts with neither letter
            // adds nothing.
            List<ScreenLevelFunctionalityData> BFDOtherTablesList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (BFDOtherTablesList != null && BFDOtherTablesList.Count() > 0)
            {
                for (int i = 0; i < BFDOtherTablesList.Count(); i++)
                {
                    if (BFDOtherTablesList[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        for (int j = 0; j < BFDOtherTablesList[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(BFDOtherTablesList[i]._screenLevelOtherTablesPostingsList[j].TableName) && tablesList != null)
                            {
                                tablesList = tablesList.Concat(new[] { BFDOtherTablesList[i]._screenLevelOtherTablesPostingsList[j].TableName }).ToArray();
                            }
                        }
                    }
                }
            }
            return tablesList;
        }

        /// <summary>
        /// Public entry point that passes every argument unchanged to CancelProcess and returns its
        /// result: 1 on success, 0 otherwise.
        /// </summary>
        public int CancelMechanism(FusilBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData, long transId, 
            string voucherSeries, int voucherNo, FusilMenuItemData fmData, string headerDate , List<ScreenLevelFunctionalityData> screenFunctionalityList, string otherQueries, long reason, string details, bool showWindow)
        {
            return CancelProcess(baseTrans, tableNamesArray, configData, transId, voucherSeries, voucherNo, fmData, headerDate, screenFunctionalityList, otherQueries, reason, details, showWindow);
        }

        /// <summary>
        /// This is only for Cancel Purpose , and this function return Result as 1 if its success and 0 if its not.
        /// </summary>
        private int CancelProcess(FusilBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData, long transId, string voucherSeries, int voucherNo, 
            FusilMenuItemData fmData, string headerDate, List<ScreenLevelFunctionalityData> screenFunctionalityList, string otherQueries, long reason, string details, bool showWindow)
        {
            // Stays 0 when any check fails, when the user declines, or when the helper returns a
            // non-empty result.
            int result = 0;

            // The checks run left to right and && stops at the first failure. Only that check's
            // message is shown, and the later queries do not run.
            if (ValidateForVoucherAlreadyCancelled(transId) && ValidationForAuthorizationEditAndDelete(transId,"cancel") && CheckFLinkedData(transId) && CheckPendingsExecuted(transId) == 0 && DaysLockValidationForCancelProcess(transId))
            {
                if (headerDate == null)
                {
                    headerDate = DateTime.Now.ToString();
                }

                TransHelpers trHelpers = new TransHelpers();
                // Base list: header and body column tables, plus Pending and PendingSetoff when
                // the screen functionalities use them.
                string[] existingtablesArray = TablesList(configData, screenFunctionalityList);
                string[] ledgerList = new[] { "" };
                // Adds the tables used by sub-windows opened from header and body button columns.
                existingtablesArray = GetButtonsTablesList(configData, existingtablesArray, out ledgerList, baseTrans);
                existingtablesArray = GetScreenAssignOtherTablesList(screenFunctionalityList, existingtablesArray);

                // These fixed voucher tables are added for every cancel. Concat does not check for
                // names already present, so a table that is already listed can appear twice.
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyBatch.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherBillAdjustmentDetails.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherBillAdjustment.ToString() }).ToArray();

                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherCheque.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherNosting.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherTCS.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherTDS.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherCostCentre.ToString() }).ToArray();

                existingtablesArray = existingtablesArray.Concat(new[] { "FStockValuation" }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherPdc.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherLogSheet.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyGRNoteBooking.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherLogSheetDetails.ToString() }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyMachineHourlyReadingLease.ToString() }).ToArray();

                existingtablesArray = existingtablesArray.Concat(new[] { "FusilTransAuth" }).ToArray();
                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyDBCN.ToString() }).ToArray();

                existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyDCCN.ToString() }).ToArray();

                // Extra tables supplied by the caller go last; a null array is skipped.
                if (tableNamesArray != null)
                {
                    existingtablesArray = existingtablesArray.Concat(tableNamesArray).ToArray();
                }

                // The outer test is an exact match, but the filter inside uses substring Contains.
                // So once an exact FHeader or FBodyHSN is listed, every name that merely contains
                // either text is removed too.
                if (existingtablesArray.Contains(FTables.FHeader.ToString()) || existingtablesArray.Contains(FTables.FBodyHSN.ToString()))
                {
                    existingtablesArray = existingtablesArray.Where(x => !x.Contains(FTables.FHeader.ToString()) && !x.Contains(FTables.FBodyHSN.ToString())).ToArray();
                }

                // A transId of 0 or less skips the cancel, shows a message and reopens the voucher
                // dialog. The result stays 0 whatever is chosen there.
                if (transId > 0)
                {
                    // The formatted series and number are used only in the confirmation prompt.
                    string vsNO = trHelpers.GetVoucherSeriesNoWithCharacter(voucherSeries, voucherNo);
                    bool DoNotShowMsgWhileDelete = false;

                    // An FReportToTransData tag can suppress the prompt and the success message,
                    // so the cancel runs silently.
                    if (fmData.Tag != null && fmData.Tag is FReportToTransData)
                    {
                        DoNotShowMsgWhileDelete = ((FReportToTransData)fmData.Tag).DoNotShowMsgWhileDelete;
                    }


                    if (!DoNotShowMsgWhileDelete)
                    {
                        // Choosing No leaves result at 0 and shows no further message.
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to cancel the transaction " + vsNO + " ?", "Yes", "No"))
                        {
                            // A null or empty string from the helper counts as success; any other
                            // text is treated as failure, and result stays 0.
                            var workResult = trHelpers.CancelProcess(existingtablesArray, transId, otherQueries, fmData, voucherSeries, voucherNo, reason, details);
                            if (string.IsNullOrEmpty(workResult))
                            {
                                result = 1;
                                _msgh.MessageBox(MessageType.Information, "Transaction Cancelled Successfully.");

                                // When the cancelled voucher is the menu's last recorded number,
                                // GetLastVoucherSeriesNo is called on the menu data before the
                                // screen refresh.
                                if (fmData.LastVoucherNo == voucherNo)
                                {
                                    trHelpers.GetLastVoucherSeriesNo(fmData);
                                }
                                trHelpers.NewMenuCallingWhenRefreshTransaction(fmData);
                            }
                        }
                    }
                    else
                    {
                        // Silent path: the same cancel call, but with no confirmation, no success
                        // message and no last-number handling.
                        var workResult = trHelpers.CancelProcess(existingtablesArray, transId, otherQueries, fmData, voucherSeries, voucherNo, reason, details);
                        if (string.IsNullOrEmpty(workResult))
                        {
                            result = 1;
                        }
                    }


                    return result;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter valid voucher no.");
                    CancelTransactionProcess(headerDate, fmData, out transId, showWindow);
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels without any of CancelProcess's validations and without asking, and returns 1
        /// when the helper's result is empty. Its fixed table list differs from CancelProcess:
        /// FVoucherTCS, FVoucherTDS, FVoucherCostCentre and FBodyDBCN are not added, and
        /// FVoucherPdc is placed earlier.
        /// </summary>
        public int CancelProcessForEInvoice(FusilBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData, long transId, string voucherSeries, int voucherNo,
            FusilMenuItemData fmData, string headerDate, List<ScreenLevelFunctionalityData> screenFunctionalityList, string otherQueries, long reason, string details)
        {
            int result = 0;

            if (headerDate == null)
            {
                headerDate = DateTime.Now.ToString();
            }

            TransHelpers trHelpers = new TransHelpers();
            string[] existingtablesArray = TablesList(configData, screenFunctionalityList);
            string[] ledgerList = new[] { "" };
            existingtablesArray = GetButtonsTablesList(configData, existingtablesArray, out ledgerList, baseTrans);
            existingtablesArray = GetScreenAssignOtherTablesList(screenFunctionalityList, existingtablesArray);

            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyBatch.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherBillAdjustmentDetails.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherBillAdjustment.ToString() }).ToArray();

            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherCheque.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherNosting.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherPdc.ToString() }).ToArray();

            existingtablesArray = existingtablesArray.Concat(new[] { "FStockValuation" }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherLogSheet.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyGRNoteBooking.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FVoucherLogSheetDetails.ToString() }).ToArray();
            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyMachineHourlyReadingLease.ToString() }).ToArray();

            existingtablesArray = existingtablesArray.Concat(new[] { "FusilTransAuth" }).ToArray();

            existingtablesArray = existingtablesArray.Concat(new[] { FTables.FBodyDCCN.ToString() }).ToArray();

            if (tableNamesArray != null)
            {
                existingtablesArray = existingtablesArray.Concat(tableNamesArray).ToArray();
            }

            if (existingtablesArray.Contains(FTables.FHeader.ToString()) || existingtablesArray.Contains(FTables.FBodyHSN.ToString()))
            {
                existingtablesArray = existingtablesArray.Where(x => !x.Contains(FTables.FHeader.ToString()) && !x.Contains(FTables.FBodyHSN.ToString())).ToArray();
            }

            // As in CancelProcess, FHeader and FBodyHSN are already filtered out before the helper
            // receives the list.
            if (transId > 0)
            {
                string vsNO = trHelpers.GetVoucherSeriesNoWithCharacter(voucherSeries, voucherNo);

                var workResult = trHelpers.CancelProcess(existingtablesArray, transId, otherQueries, fmData, voucherSeries, voucherNo, reason, details);
                if (string.IsNullOrEmpty(workResult))
                {
                    result = 1;
                }
                    

                return result;
            }
            else
            {
                // Unlike CancelProcess, an invalid id only shows the message; no dialog is
                // reopened.
                _msgh.MessageBox(MessageType.Information, "Please enter valid voucher no.");
            }

            return result;
        }

        /// <summary>
        /// Starts from the distinct, non-empty header table names. Body tables not yet listed are
        /// appended next, then Pending and PendingSetoff when any functionality uses them. Earlier
        /// names keep their order, and no name is added twice at these steps.
        /// </summary>
        public string[] TablesList(FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            string[] tablesList = configData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
            tablesList = GetBodyTablesList(configData, tablesList);
            tablesList = GetFunctionalityTables(screenFunctionalityList, tablesList);

            return tablesList;
        }

        /// <summary>
        /// Gathers the distinct table names across all BFD entries in order, then appends the ones
        /// tablesList lacks. A null tablesList is replaced by the gathered array. With no body
        /// tables the input comes back unchanged. Example: tablesList [A, B] and body tables [B, C]
        /// give [A, B, C].
        /// </summary>
        private string[] GetBodyTablesList(FTransFeaturesData configData, string[] tablesList)
        {
            string[] bodyTables = null;

            if (configData.BfdList.Count() > 0)
            {
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    bodyTables = GetBodyTables(bodyTables, configData.BfdList[i]);
                }
            }
            
            if (bodyTables != null)
            {
                if (tablesList != null)
                {
                    for (int i = 0; i < bodyTables.Count(); i++)
                    {
                        if (!tablesList.Contains(bodyTables[i]))
                        {
                            tablesList = tablesList.Concat(new[] { bodyTables[i] }).ToArray();
                        }
                    }
                }
                else
                {
                    tablesList = bodyTables;
                }
            }
            return tablesList;
        }

        /// <summary>
        /// Merges one BFD's distinct, non-empty body table names into tables, keeping order and
        /// skipping names already present; a null tables starts from this BFD's names.
        /// GetBodyTablesList calls it once per BFD, so the names build up across the whole list.
        /// </summary>
        internal string[] GetBodyTables(string[] tables, BFD bfd)
        {
            if (tables == null)
            {
                tables = bfd.bodyColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
            }
            else
            {
                string[] bdtables = bfd.bodyColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
                if (bdtables != null && bdtables.Count() > 0)
                {
                    for (int i = 0; i < bdtables.Count(); i++)
                    {
                        if (!tables.Contains(bdtables[i]))
                        {
                            tables = tables.Concat(new[] { bdtables[i] }).ToArray();
                        }
                    }
                }
            }

            return tables;
        }

        /// <summary>
        /// Pending is added when any functionality has pendings. PendingSetoff is
        /// added when any functionality has pending set-offs. Each is added at most once.
        /// </summary>
        private string[] GetFunctionalityTables(List<ScreenLevelFunctionalityData> screenFunctionalityList, string[] tablesList)
        {
            // Contains is called on tablesList whenever a functionality qualifies, so tablesList
            // must be non-null then. When it comes from TablesList, it is always an array.
            if (screenFunctionalityList.Count() > 0)
            {
                if (screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                {
                    if (!tablesList.Contains(FTables.Pending.ToString()))
                    {
                        tablesList = tablesList.Concat(new[] { FTables.Pending.ToString() }).ToArray();
                    }
                }

                if (screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                {
                    if (!tablesList.Contains(FTables.PendingSetoff.ToString()))
                    {
                        tablesList = tablesList.Concat(new[] { FTables.PendingSetoff.ToString() }).ToArray();
                    }
                }
            }
            return tablesList;
        }

        /// <summary>
        /// Loads the sub-window configuration for each header column, and each BodyTab body column,
        /// whose data type maps to Button and whose OtherTabId is positive. Each sub-window's
        /// header tables, body tables, Pending and PendingSetoff are merged into
        /// existingtablesArray without duplicates, header buttons before body buttons. ledgerList
        /// is only ever set to an array holding one empty string.
        /// </summary>
        public string[] GetButtonsTablesList(FTransFeaturesData configData, string[] existingtablesArray, out String[] ledgerList, FusilBaseTrans baseTrans)
        {
            ledgerList = new[] { "" };
            TransColumnPropertiesData[] headerBColsList = configData.HeaderColsList.Where(y => FDataTypeNames.Meant(y.DataType).Equals(FDataTypes.Button.ToString()) && y.OtherTabId > 0).ToArray();
            FusilDesignerHelper trHelper = new FusilDesignerHelper();
            // Body buttons are looked for only in the BFD returned for BodyTab.
            TransColumnPropertiesData[] bodyBColsList = trHelper.GetBFD(FTabs.BodyTab.ToString(), configData).bodyColsList.Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0 ).ToArray();

            if (headerBColsList != null && headerBColsList.Count() > 0)
            {
                for (int i = 0; i < headerBColsList.Count(); i++)
                {
                    // Without baseTrans, this freshly constructed configuration is used instead,
                    // and no sub-window configuration is loaded.
                    FTransFeaturesData OtherConfigData = new FTransFeaturesData(0);

                    if (baseTrans != null)
                    {
                        OtherConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, headerBColsList[i].OtherTabId);
                    }


                    string[] headerTablesArray = OtherConfigData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();

                    if (headerTablesArray != null && headerTablesArray.Count() > 0)
                    {
                        // A null list is replaced by the sub-window's header names; otherwise new
                        // names are appended in order.
                        if (existingtablesArray != null)
                        {
                            for (int j = 0; j < headerTablesArray.Count(); j++)
                            {
                                if (!existingtablesArray.Contains(headerTablesArray[j]))
                                {
                                    existingtablesArray = existingtablesArray.Concat(new[] { headerTablesArray[j] }).ToArray();
                                }
                            }
                        }
                        else
                        {
                            existingtablesArray = headerTablesArray;
                        }
                    }

                    // Sub-window body tables are merged under the same no-duplicate rule as the
                    // main screen's.
                    existingtablesArray = GetBodyTablesList(OtherConfigData, existingtablesArray);

                    // Mirrors GetFunctionalityTables for the sub-window, but also accepts a null
                    // functionality list.
                    if (OtherConfigData.screenFunctionalityList != null && OtherConfigData.screenFunctionalityList.Count() > 0)
                    {
                        if (OtherConfigData.screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.Pending.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new[] { FTables.Pending.ToString() }).ToArray();
                            }
                        }

                        if (OtherConfigData.screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PendingSetoff.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new[] { FTables.PendingSetoff.ToString() }).ToArray();
                            }
                        }
                    }
                }
            }

            // The same merge for body-tab buttons. A sub-window reached from both a header button
            // and a body button adds its tables only once.
            if (bodyBColsList != null && bodyBColsList.Count() > 0)
            {
                for (int i = 0; i < bodyBColsList.Count(); i++)
                {
                    FTransFeaturesData OtherConfigData = new FTransFeaturesData(0);

                    if (baseTrans != null)
                    {
                        OtherConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, bodyBColsList[i].OtherTabId);
                    }


                    string[] headerTablesArray = OtherConfigData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();

                    if (headerTablesArray != null && headerTablesArray.Count() > 0)
                    {
                        if (existingtablesArray != null)
                        {
                            for (int j = 0; j < headerTablesArray.Count(); j++)
                            {
                                if (!existingtablesArray.Contains(headerTablesArray[j]))
                                {
                                    existingtablesArray = existingtablesArray.Concat(new[] { headerTablesArray[j] }).ToArray();
                                }
                            }
                        }
                        else
                        {
                            existingtablesArray = headerTablesArray;
                        }
                    }

                    existingtablesArray = GetBodyTablesList(OtherConfigData, existingtablesArray);

                    if (OtherConfigData.screenFunctionalityList != null && OtherConfigData.screenFunctionalityList.Count() > 0)
                    {
                        if (OtherConfigData.screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.Pending.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new[] { FTables.Pending.ToString() }).ToArray();
                            }
                        }

                        if (OtherConfigData.screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PendingSetoff.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new[] { FTables.PendingSetoff.ToString() }).ToArray();
                            }
                        }
                    }
                }
            }

            return existingtablesArray;
        }

        /// <summary>
        /// Checked only when EnableAuthorization is true. Refuses when a VoucherCancel row exists
        /// for the transaction and its Voucher row has Status 0, showing a message with type
        /// inserted; CancelProcess passes "cancel". Any non-empty query result counts as found.
        /// Otherwise it returns true.
        /// </summary>
        private bool ValidationForAuthorizationEditAndDelete(long transId,string type)
        {
            if (LoginUserOptions.EnableAuthorization == true)
            {
                string q = " select a.TransId From VoucherCancel a " + Environment.NewLine +
                        " join dbo.Voucher b on a.TransId = b.TransId " + Environment.NewLine +
                        " where a.TransId = " + transId + Environment.NewLine +
                        " and b.Status = 0";

                GetDataBaseResultHelper _gdbh = new GetDataBaseResultHelper();
                string res = _gdbh.GetResultFromDB(q);
                if (!string.IsNullOrEmpty(res))
                {
                    // A local MSGHelper is created here, hiding the struct's _msgh field.
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(MessageType.Alert, "You can't " + type + " this transaction \n because voucher authorized.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false with an alert when the Voucher row has Status 2, the status this message
        /// reports as already cancelled. Returns true otherwise, including when TransId has no
        /// Voucher row at all.
        /// </summary>
        private bool ValidateForVoucherAlreadyCancelled(long transId)
        {
            string q = "select a.TransId From Voucher a where a.TransId = " + transId + " and a.Status = 2 ";

            GetDataBaseResultHelper _gdbh = new GetDataBaseResultHelper();
            string res = _gdbh.GetResultFromDB(q);
            if (!string.IsNullOrEmpty(res))
            {
                MSGHelper _msgh = new MSGHelper();
                _msgh.MessageBox(MessageType.Alert, "Given voucher already cancelled. \n You can't cancel again.");
                return false;
            }
            return true;
        }

    }
}
