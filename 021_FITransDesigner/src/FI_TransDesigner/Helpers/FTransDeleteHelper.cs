/*
 * Deletes a voucher transaction after a chain of checks and builds the list of tables it touches.
 * DeleteTransactionProcess builds the V2DeleteTransWindow and finds a transaction id, either from
 * the voucher series and number entered in its dialog or from an FReportToTransData object held in
 * the menu item's Tag. DeleteMechanism reads series, number, reason and comments from that window
 * and forwards them to DeleteProcess. DeleteProcess runs the authorization, linked-data,
 * executed-pending, period-lock and delete-authentication checks in that order and stops at the
 * first failure. It then gathers table names from header, body, button sub-window and screen
 * functionality configuration, adds a fixed set of tables ending with Voucher, and passes them to
 * TransHelpers.DeleteProcess.
 */
using BelveLin.Helpers;
using CalroVio;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;

namespace FI_TransDesigner.Helpers
{
    public struct FTransDeleteHelper
    {
        /// <summary>
        /// Shows the messages for the checks and for DeleteProcess, including the Yes/No
        /// confirmation; ValidationForAuthorizationEditAndDelete uses a local MSGHelper of its own
        /// instead.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Always returns the window; transId is set only when a voucher is found. With showWindow
        /// true the dialog is shown and, on OK, the id is looked up from the entered series and
        /// number. With showWindow false the Tag must be an FReportToTransData with TransId above
        /// zero; bulk and adhoc delete codes take that id without showing any dialog, and other
        /// codes show it first.
        /// </summary>
        public V2DeleteTransWindow DeleteTransactionProcess(string headerDate, LandevelMenuItemData fmData, out long transId, bool showWindow)
        {
            // transId stays 0 on every path that finds no voucher, such as a cancelled dialog or a
            // Tag of another type; DeleteProcess reports 0 as an invalid voucher number once its
            // checks pass.
            transId = 0;
            if (headerDate == null)
            {
                // A null date becomes the current local time, formatted as a string in the current
                // culture, before the window is built.
                headerDate = DateTime.Now.ToString();
            }

            V2DeleteTransWindow win = new V2DeleteTransWindow(headerDate, fmData, showWindow);
            if (showWindow)
            {
                // Focus is set before ShowDialog, so the voucher number box already has it when
                // the modal dialog opens.
                win.txtVoucherNo.Focus();
                win.cwin.ShowDialog();
                if (win.cwin.OKClicked)
                {
                    TransHelpers trh = new TransHelpers();
                    // The id comes from series, number and the menu item id together, so the same
                    // number in another series or menu gives a different id.
                    transId = trh.VoucherTransIdGetting(win.VoucherSeries, win.VoucherNo, fmData.MenuItemId);
                }
            }
            else
            {
                if (fmData.Tag != null)
                {

                    if (fmData.Tag is FReportToTransData)
                    {
                        FReportToTransData frt = (FReportToTransData)fmData.Tag;
                        // A TransId of zero or less leaves the window unfilled and transId at 0.
                        if (frt.TransId > 0)
                        {
                            // Both the window fields and the text boxes are set, and the boxes are
                            // made read-only. The series and number that DeleteMechanism later
                            // reads therefore match the row that supplied TransId, even if the
                            // dialog is shown.
                            win.VoucherSeries = frt.VS;
                            win.txtVoucherSeries.Text = frt.VS;
                            win.txtVoucherSeries.IsReadOnly = true;
                            win.VoucherNo = frt.VNo;
                            win.txtVoucherNo.Text = frt.VNo.ToString();
                            win.txtVoucherNo.IsReadOnly = true;
                            // VoucherBulkDelete is compared with the integer value of the menu
                            // item constant. The bulk and adhoc cases only set Comments, which
                            // DeleteMechanism passes on as the delete comments.
                            if (frt.VoucherBulkDelete.Equals(Convert.ToInt32(MenuItemId.BULKDELETE)))
                            {
                                win.Comments = "Bulk Delete";
                                transId = frt.TransId;
                            }
                            else if (frt.VoucherBulkDelete.Equals(Convert.ToInt32(MenuItemId.ADHOCDELETE)))
                            {
                                win.Comments = "Adhoc Delete";
                                transId = frt.TransId;
                            }
                            else
                            {
                                // For any other code the user must confirm in the dialog; if the
                                // dialog is cancelled, transId stays 0.
                                win.cwin.ShowDialog();
                                if (win.cwin.OKClicked)
                                {
                                    transId = frt.TransId;
                                }
                            }
                        }
                    }
                }
            }
            return win;
        }

        /// <summary>
        /// This method is used for checking the flinkeddata
        /// </summary>
        /// <param name="transId"></param>
        /// <returns></returns>
        bool CheckFLinkedData(long transId)
        {
            // Returns the voucher series number of each FLinkedData row whose LinkedId is this
            // transaction, which means another voucher still refers to it.
            string Query = " select dbo.VoucherSeriesNo(TransId) VSNo, TransId from dbo." + FTables.FLinkedData.ToString() + " Where LinkedId = " + transId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(Query);
            // Any returned row blocks the delete, and only the first row's number goes into the
            // message; a null or empty table returns true.
            if (dt != null && dt.Rows.Count > 0)
            {
                string VSNo = dt.Rows[0]["VSNo"].ToString();
                _msgh.MessageBox(MessageType.Information, "Given voucher executed in aginest voucher '" + VSNo + "' \n you can not delete the transaction.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the PendingTypeId of the first matching row, or 0 when none of this voucher's
        /// pendings has been set off. DeleteProcess continues only when the result is 0.
        /// </summary>
        int CheckPendingsExecuted(long transId)
        {
            // A pending counts as executed when its PendingId appears in PendingSetoff; DISTINCT
            // collapses repeated type and voucher pairs.
            string Query = " Select distinct PendingTypeId as PendingTypeId,dbo.VoucherSeriesNo(v.TransId) VSNo " +
                           " From dbo.Pending p Join dbo.Voucher v ON p.TransId = v.TransId " +
                           " Where v.TransId IN(" + transId + ") And p.PendingId IN (Select ps.PendingId From dbo.PendingSetoff ps) ";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(Query);
            if (dt != null && dt.Rows.Count > 0)
            {
                int pendingTypeId = Convert.ToInt32(dt.Rows[0]["PendingTypeId"]);
                _msgh.MessageBox(MessageType.Information, "Given voucher Pendings Executed \n you can not delete the transaction.");
                return Convert.ToInt32(pendingTypeId);
            }
            return 0;
        }

        /// <summary>
        /// Returns true only when the query yields "0", meaning the voucher's FHeader date lies in
        /// no PeriodLocking FromDate to ToDate range. A "1" shows a warning and returns false, and
        /// an empty or null result returns false with no message.
        /// </summary>
        bool DaysLockValidationForDeleteProcess(long transId)
        {
            // The IF EXISTS form always selects exactly one value, 1 or 0, so GetResultFromDB
            // reads a single scalar.
            string Query = " if exists (SELECT PeriodLock FROM PeriodLocking \r\n" +
                           "WHERE (Select Date from dbo.FHeader h where h.TransId = " + transId + ") between FromDate and ToDate) select 1 else select 0";
            string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Transaction can't be deleted. The date is locked between accounting period.");
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the TableName of every other-tables posting of screen functionality entries
        /// whose address starts with "H", then of those starting with "B". Entries with any other
        /// prefix are skipped, names are not de-duplicated, and a null tablesList is returned
        /// unchanged.
        /// </summary>
        private string[] GetScreenAssignOtherTablesList(List<ScreenLevelFunctionalityData> screenFunctionalityList, string[] tablesList)
        {
            List<ScreenLevelFunctionalityData> screenFunctionlityH = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (screenFunctionlityH != null && screenFunctionlityH.Count() > 0)
            {
                for (int i = 0; i < screenFunctionlityH.Count(); i++)
                {
                    if (screenFunctionlityH[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        for (int j = 0; j < screenFunctionlityH[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(screenFunctionlityH[i]._screenLevelOtherTablesPostingsList[j].TableName))
                            {
                                if (tablesList != null)
                                {
                                    tablesList = tablesList.Concat(new string[] { screenFunctionlityH[i]._screenLevelOtherTablesPostingsList[j].TableName }).ToArray();
                                }
                            }
                        }
                    }
                }
            }

            // Body entries are added after all header entries, so "H" tables come before "B"
            // tables in the result.
            List<ScreenLevelFunctionalityData> screenFunctionlityB = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();
            if (screenFunctionlityB != null && screenFunctionlityB.Count() > 0)
            {
                for (int i = 0; i < screenFunctionlityB.Count(); i++)
                {
                    if (screenFunctionlityB[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        for (int j = 0; j < screenFunctionlityB[i]._screenLevelOtherTablesPostingsList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(screenFunctionlityB[i]._screenLevelOtherTablesPostingsList[j].TableName))
                            {
                                if (tablesList != null)
                                {
                                    tablesList = tablesList.Concat(new string[] { screenFunctionlityB[i]._screenLevelOtherTablesPostingsList[j].TableName }).ToArray();
                                }
                            }
                        }
                    }
                }
            }
            return tablesList;
        }

        /// <summary>
        /// Series, number, reason and comments are read from win, so they describe the same voucher
        /// as transId only when win is the window that produced that id.
        /// </summary>
        public int DeleteMechanism(LandevelBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData,
            long transId, LandevelMenuItemData fmData, string headerDate, List<ScreenLevelFunctionalityData> screenFunctionalityList, string otherQueries,
            V2DeleteTransWindow win, bool showWindow)
        {
            return DeleteProcess(baseTrans, tableNamesArray, configData, transId,
            win.VoucherSeries, win.VoucherNo, fmData, headerDate, screenFunctionalityList, otherQueries, win.Reason, win.Comments, showWindow);
        }

        /// <summary>
        /// Same as the other overload but passes string.Empty in place of the extra queries.
        /// </summary>
        public int DeleteMechanism(LandevelBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData,
          long transId, LandevelMenuItemData fmData, string headerDate, List<ScreenLevelFunctionalityData> screenFunctionalityList, V2DeleteTransWindow win, bool showWindow)
        {
            return DeleteProcess(baseTrans, tableNamesArray, configData, transId,
            win.VoucherSeries, win.VoucherNo, fmData, headerDate, screenFunctionalityList, string.Empty, win.Reason, win.Comments, showWindow);
        }

        /// <summary>
        /// Returns 1 only when TransHelpers.DeleteProcess returns a null or empty string, and 0 for
        /// every other outcome, including a failed check, a "No" answer and an invalid id.
        /// </summary>
        private int DeleteProcess(LandevelBaseTrans baseTrans, string[] tableNamesArray, FTransFeaturesData configData,
            long transId, string voucherSeries, int voucherNo, LandevelMenuItemData fmData, string headerDate, List<ScreenLevelFunctionalityData> screenFunctionalityList, string otherQueries, long reason, string comments, bool showWindow)
        {
            int retVal = 0;
            // && stops at the first false, so order matters: each check shows its own message and
            // the later ones never run. For example, a linked voucher fails CheckFLinkedData, and
            // the pending and period-lock queries and the authentication dialog are skipped.
            if (ValidationForAuthorizationEditAndDelete(transId, "delete") && CheckFLinkedData(transId) && CheckPendingsExecuted(transId) == 0 && DaysLockValidationForDeleteProcess(transId)
               && ValidateDeleteAuthenticationTranaction(configData, fmData))
            {
                if (headerDate == null)
                {
                    headerDate = DateTime.Now.ToString();
                }

                TransHelpers tlp = new TransHelpers();

                // Tables are gathered in this order: header, body and functionality tables, then
                // button sub-window tables, then the H and B other-table postings, then the fixed
                // tables, the caller's extra tables, and Voucher last. This order is passed
                // unchanged to TransHelpers.DeleteProcess.
                string[] tablesArray = TablesList(configData, screenFunctionalityList);
                string[] ledgerList = new[] { "" };
                // ledgerList is filled by GetButtonsTablesList but not used afterwards in this
                // method.
                tablesArray = GetButtonsTablesList(configData, tablesArray, out ledgerList, baseTrans);
                tablesArray = GetScreenAssignOtherTablesList(screenFunctionalityList, tablesArray);
                // The fixed tables are added whether or not they are already present, so a name
                // can appear more than once.
                tablesArray = tablesArray.Concat(new string[] { FTables.FVoucherExtra.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FFrightCharges.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FDueDiscount.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FDueDiscountLedgers.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FLineDiscount.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FRetailOffers.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FLineOffers.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FFreeItems.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FTransNarrations.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { "FStockValuation" }).ToArray();

                // The FMCG stock tables are added only when the menu's Module string equals the
                // FMCG enum description.
                if (fmData.Module.Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.FMCG)))
                {
                    tablesArray = tablesArray.Concat(new string[] { "FI_Trans_FMCG_StockLedger" }).ToArray();
                    tablesArray = tablesArray.Concat(new string[] { "FI_Trans_FMCG_StockValuation" }).ToArray();
                }
                tablesArray = tablesArray.Concat(new string[] { FTables.FBankPartyDetails.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FBankChequeDetails.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FVouchersAdd.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FScreenPrints.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FClientDetails.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FVoucherAttachments.ToString() }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { "LandevelTransAuth" }).ToArray();
                tablesArray = tablesArray.Concat(new string[] { FTables.FApprovalTracking.ToString() }).ToArray();

                // The caller's tables go after the fixed ones and before Voucher; a null array
                // adds nothing.
                if (tableNamesArray != null)
                {
                    tablesArray = tablesArray.Concat(tableNamesArray).ToArray();
                }
                tablesArray = tablesArray.Concat(new string[] { FTables.Voucher.ToString() }).ToArray();
                // An id of 0 still reaches this point after passing every check, and it goes to
                // the else branch.
                if (transId > 0)
                {
                    // The formatted series and number appear only in the confirmation text.
                    string voucherseriesno = tlp.GetVoucherSeriesNoWithCharacter(voucherSeries, voucherNo);
                    bool deleteWithoutMsgBoxForBulk = false;
                    if (fmData.Tag != null)
                    {
                        if (fmData.Tag is FReportToTransData)
                        {
                            // DoNotShowMsgWhileDelete skips the confirmation, the success message
                            // and the voucher refresh calls; only the delete runs and retVal is
                            // set.
                            deleteWithoutMsgBoxForBulk = ((FReportToTransData)fmData.Tag).DoNotShowMsgWhileDelete;
                        }
                    }
                    if (!deleteWithoutMsgBoxForBulk)
                    {
                        // The Yes/No MessageBox returns true for Yes; No leaves retVal at 0 and
                        // deletes nothing.
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to delete the transaction " + voucherseriesno + " ?", "Yes", "No"))
                        {
                            // A null or empty return means success; a non-empty string leaves
                            // retVal at 0 with no message here.
                            if (string.IsNullOrEmpty(tlp.DeleteProcess(tablesArray, transId, otherQueries, fmData, voucherSeries, voucherNo, reason, comments, configData)))
                            {
                                retVal = 1;
                                _msgh.MessageBox(MessageType.Information, "Transaction Deleted Successfully.");
                                // When the deleted voucher is the menu's LastVoucherNo,
                                // GetLastVoucherSeriesNo is called on fmData before the menu
                                // refresh.
                                if (fmData.LastVoucherNo == voucherNo)
                                {
                                    tlp.GetLastVoucherSeriesNo(fmData);
                                }
                                tlp.NewMenuCallingWhenRefreshTransaction(fmData);
                            }
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tlp.DeleteProcess(tablesArray, transId, otherQueries, fmData, voucherSeries, voucherNo, reason, comments, configData)))
                        {
                            retVal = 1;
                        }
                    }
                    return retVal;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter valid voucher no.");
                    // The dialog is shown again, but the window it returns and the new transId are
                    // not used here, and this call still returns 0.
                    DeleteTransactionProcess(headerDate, fmData, out transId, showWindow);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Asks for a super user only when SuperUserAuthenticationWhileDelete is on and the menu
        /// item, or any id from GetMultimenuItemIds, appears in FDelete_Authentication. OK with a
        /// UserId above zero stores that id in _DelAuthUserId and returns true. A cancelled dialog
        /// or a UserId of 0 resets it to 0 and returns false. In every other case the method
        /// returns true and leaves the id as it was.
        /// </summary>
        bool ValidateDeleteAuthenticationTranaction(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (LoginUserOptions.SuperUserAuthenticationWhileDelete)
            {
                // The menu item id is formatted into the function call, so the lookup covers every
                // id that GetMultimenuItemIds returns for it.
                string Query = string.Format("select MenuItemId " +
                              "From dbo.FDelete_Authentication where MenuItemId in (select MenuItemId from dbo.GetMultimenuItemIds({0}))", fmData.MenuItemId);
                if (!string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(Query)))
                {
                    OtherWindows.FEditAuthenticationWin win = new OtherWindows.FEditAuthenticationWin(fmData.MenuItemId, "Delete Authentication");
                    win.cwin.ShowDialog();
                    if (win.cwin.OKClicked)
                    {
                        if (win.UserId > 0)
                        {
                            configData._editTransDetails._DelAuthUserId = win.UserId;
                            return true;
                        }
                        else
                        {
                            configData._editTransDetails._DelAuthUserId = 0;
                            return false;
                        }
                    }
                    else
                    {
                        configData._editTransDetails._DelAuthUserId = 0;
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// This method is used for getting all tables list from transaction configurations
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public string[] TablesList(FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            // Header table names are taken first, non-empty and distinct, then body tables and the
            // PENDING and PENDINGSETOFF names are merged in without repeats.
            string[] tableNamesArray = configData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
            tableNamesArray = GetBodyTablesList(configData, tableNamesArray);
            tableNamesArray = GetFunctionalityTables(screenFunctionalityList, tableNamesArray);
            return tableNamesArray;
        }

        /// <summary>
        /// Merges the body tables of every BFD in order, adding only names not already present. For
        /// example, tablesList {A,B} with body tables {B,C} gives {A,B,C}. A null tablesList is
        /// replaced by the body tables, and with no BFD entries it is returned unchanged.
        /// </summary>
        private string[] GetBodyTablesList(FTransFeaturesData configData, string[] tablesList)
        {
            string[] bodyTables = null;
            if (configData.BfdList.Count() > 0)
            {
                for (int j = 0; j < configData.BfdList.Count(); j++)
                {
                    bodyTables = GetBodyTables(bodyTables, configData.BfdList[j]);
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
                            tablesList = tablesList.Concat(new string[] { bodyTables[i] }).ToArray();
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
        /// Starts from bfd's own distinct, non-empty table names when tables is null; otherwise
        /// appends only the names that are missing, keeping their first-seen order.
        /// </summary>
        internal string[] GetBodyTables(string[] tables, BFD bfd)
        {
            if (tables == null)
            {
                tables = bfd.bodyColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
            }
            else
            {
                string[] tableNamesArray = bfd.bodyColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
                if (tableNamesArray != null && tableNamesArray.Count() > 0)
                {
                    for (int i = 0; i < tableNamesArray.Count(); i++)
                    {
                        if (!tables.Contains(tableNamesArray[i]))
                        {
                            tables = tables.Concat(new string[] { tableNamesArray[i] }).ToArray();
                        }
                    }
                }
            }
            return tables;
        }

        /// <summary>
        /// Adds PENDING once if any entry has pendings, and PENDINGSETOFF once if any entry has
        /// set-offs; an empty list leaves tablesList unchanged.
        /// </summary>
        private string[] GetFunctionalityTables(List<ScreenLevelFunctionalityData> screenFunctionalityList, string[] tablesList)
        {
            if (screenFunctionalityList.Count() > 0)
            {
                if (screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                {
                    if (!tablesList.Contains(FTables.PENDING.ToString()))
                    {
                        tablesList = tablesList.Concat(new string[] { FTables.PENDING.ToString() }).ToArray();
                    }
                }
                if (screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                {
                    if (!tablesList.Contains(FTables.PENDINGSETOFF.ToString()))
                    {
                        tablesList = tablesList.Concat(new string[] { FTables.PENDINGSETOFF.ToString() }).ToArray();
                    }
                }
            }
            return tablesList;
        }

        /// <summary>
        /// Finds Button columns with an OtherTabId above zero in the header and in body tab "B".
        /// For each one it loads that sub-window's configuration and merges its header tables, body
        /// tables and pending tables into existingtablesArray without repeats. ledgerList is always
        /// a single empty string.
        /// </summary>
        public string[] GetButtonsTablesList(FTransFeaturesData configData, string[] existingtablesArray, out string[] ledgerList, LandevelBaseTrans baseTrans)
        {
            ledgerList = new[] { "" };
            // A column counts as a button when FDataTypeNames.Meant maps its DataType to the
            // Button type name.
            TransColumnPropertiesData[] otherwindowCols = configData.HeaderColsList.Where(y => FDataTypeNames.Meant(y.DataType).Equals(FDataTypes.Button.ToString()) && y.OtherTabId > 0).ToArray();
            TransColumnPropertiesData[] bodyotherwindowCols = (new LandevelDesignerHelper().GetBFD(FTabs.B.ToString(), configData)).bodyColsList.Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0).ToArray();

            if (otherwindowCols != null && otherwindowCols.Count() > 0)
            {
                for (int i = 0; i < otherwindowCols.Count(); i++)
                {
                    // Without baseTrans the default FTransFeaturesData(0) is used, so the tables
                    // come from whatever that default configuration holds.
                    FTransFeaturesData configHOData = new FTransFeaturesData(0);
                    if (baseTrans != null)
                    {
                        configHOData = baseTrans.GetSubWindowsConfigData(baseTrans, otherwindowCols[i].OtherTabId);
                    }
                    string[] HOtablesArray = configHOData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
                    if (HOtablesArray != null && HOtablesArray.Count() > 0)
                    {
                        if (existingtablesArray != null)
                        {
                            for (int j = 0; j < HOtablesArray.Count(); j++)
                            {
                                if (!existingtablesArray.Contains(HOtablesArray[j]))
                                {
                                    existingtablesArray = existingtablesArray.Concat(new string[] { HOtablesArray[j] }).ToArray();
                                }
                            }
                        }
                        else
                        {
                            existingtablesArray = HOtablesArray;
                        }
                    }
                    // The sub-window's body tables are merged after its header tables.
                    existingtablesArray = GetBodyTablesList(configHOData, existingtablesArray);

                    // This repeats the PENDING and PENDINGSETOFF rule of GetFunctionalityTables,
                    // applied to the sub-window's own functionality list, which may be null.
                    if (configHOData.screenFunctionalityList != null && configHOData.screenFunctionalityList.Count() > 0)
                    {
                        if (configHOData.screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PENDING.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new string[] { FTables.PENDING.ToString() }).ToArray();
                            }
                        }
                        if (configHOData.screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PENDINGSETOFF.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new string[] { FTables.PENDINGSETOFF.ToString() }).ToArray();
                            }
                        }
                    }

                }
            }


            // Body button columns are handled exactly like header ones, after them, so header
            // sub-window tables come first.
            if (bodyotherwindowCols != null && bodyotherwindowCols.Count() > 0)
            {
                for (int i = 0; i < bodyotherwindowCols.Count(); i++)
                {
                    FTransFeaturesData configHOData = new FTransFeaturesData(0);
                    if (baseTrans != null)
                    {
                        configHOData = baseTrans.GetSubWindowsConfigData(baseTrans, bodyotherwindowCols[i].OtherTabId);
                    }
                    string[] HOtablesArray = configHOData.HeaderColsList.Where(z => !string.IsNullOrEmpty(z.TableName)).Select(y => y.TableName).Distinct().ToArray();
                    if (HOtablesArray != null && HOtablesArray.Count() > 0)
                    {
                        if (existingtablesArray != null)
                        {
                            for (int j = 0; j < HOtablesArray.Count(); j++)
                            {
                                if (!existingtablesArray.Contains(HOtablesArray[j]))
                                {
                                    existingtablesArray = existingtablesArray.Concat(new string[] { HOtablesArray[j] }).ToArray();
                                }

                            }
                        }
                        else
                        {
                            existingtablesArray = HOtablesArray;
                        }

                    }
                    existingtablesArray = GetBodyTablesList(configHOData, existingtablesArray);

                    if (configHOData.screenFunctionalityList != null && configHOData.screenFunctionalityList.Count() > 0)
                    {
                        if (configHOData.screenFunctionalityList.Where(x => x._screenLevelPendingsList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PENDING.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new string[] { FTables.PENDING.ToString() }).ToArray();
                            }
                        }

                        if (configHOData.screenFunctionalityList.Where(x => x._screenLevelPendingsSetoffList.Count() > 0).ToList().Count() > 0)
                        {
                            if (!existingtablesArray.Contains(FTables.PENDINGSETOFF.ToString()))
                            {
                                existingtablesArray = existingtablesArray.Concat(new string[] { FTables.PENDINGSETOFF.ToString() }).ToArray();
                            }
                        }
                    }
                }
            }
            return existingtablesArray;
        }

        /// <summary>
        /// Returns false with a warning when EnableAuthorization is on and VoucherCancel has a row
        /// for this TransId that joins a Voucher with Status 0. In every other case it returns
        /// true. type is inserted into the message; DeleteProcess passes "delete".
        /// </summary>
        bool ValidationForAuthorizationEditAndDelete(long transId, string type)
        {
            if (LoginUserOptions.EnableAuthorization)
            {

                string Query = " select a.TransId From VoucherCancel a " + Environment.NewLine +
                    " join dbo.Voucher b on a.TransId = b.TransId " + Environment.NewLine +
                    " where a.TransId = " + transId + Environment.NewLine +
                    " and b.Status = 0";
                if (!string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(Query)))
                {
                    // This local instance hides the struct's _msgh field within this block.
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(MessageType.Warning, "You can't " + type + " this transaction \n because voucher authorized.");
                    return false;
                }
            }
            return true;
        }
    }
}
