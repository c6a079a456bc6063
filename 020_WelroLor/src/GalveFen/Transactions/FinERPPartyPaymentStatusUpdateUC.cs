/*
 * Runs a party payment status screen. The user picks a party (AccountId) in the header and chooses
 * either a single as-at date or a from/to date range. The header Get button then fills body tab B1
 * from a stored procedure, and the user ticks Status on the rows before saving. Save, print and
 * update all need a party, a non-empty body and at least one ticked row. View and reprint reload
 * the body by transaction id, and edit is always refused. The structs at the end build fixed
 * column definitions for the designer, with the position and address supplied by the caller.
 */
namespace GalveFen.Transactions
{
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using CalveRel.Constants;
    using FI_SessionLib.Constants;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.OtherWindows;
    using FI_TransDesigner.TransData;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #region Class

    /// <summary>
    /// Overrides the FinanceMasterTransaction hooks. The event overrides (LostKeyboardFocus,
    /// CheckBoxProcess, ButtonProcess) do their own work first and then return the base result, so
    /// the shared handling still runs after the screen-specific handling.
    /// </summary>
    public class FinERPPartyPaymentStatusUpdateUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the design-supplied functionality entries followed by any configured ones. Cancel,
        /// delete and update receive this field, while SavingTransaction reads
        /// _configData.screenFunctionalityList instead.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPPartyPaymentStatusUpdateUC(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // FinERPPPSUDesign is handed this instance and builds its list from _configData, which
            // must already be populated when this line runs.
            this.screenFunctionalityList = new FinERPPPSUDesign(this).Functionality(_configData);

            // The configured list may be null. When present it is appended after the design list,
            // so the design entries come first.
            if (_configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Tab-key navigation is switched off inside the tab control, so pressing Tab does not
            // cycle focus through its contents.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Processes

        #region Header Processes

        #region Other

        /// <summary>
        /// Sets the header AsAtDate flag to true. CheckboxCheckedForHeaderProcess treats that state
        /// as single-date mode.
        /// </summary>
        private void AsAtDateDefaultCheckProcess()
        {
            _configData._headerData.AssignKeyValue(FinColNames.AsAtDate.ToString(), true);
        }

        #endregion Other
        #endregion Header Processes

        #region Event Controls

        /// <summary>
        /// Reacts to a finished edit in a field. Changing BranchId or AccountId on an "H"-addressed
        /// column empties the body, because Get fills the body from the header values and rows
        /// fetched for the earlier selection would no longer match. The method always returns the
        /// base result.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A null columnData skips all screen-specific handling and goes straight to the base
            // call.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "BranchId":
                            BodySourceClearProcess();
                            break;
                        case "AccountId":
                            BodySourceClearProcess();
                            break;
                     }
                }

                if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Status edits need no work here; BRSStatusValidation reads the ticked
                        // rows by name when saving or updating.
                        case "Status":
                            break;
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Looks up the B1 body definition and clears its data source, passing the current edit
        /// transaction id. This is shared by header changes, the AsAtDate toggle and both Get
        /// paths.
        /// </summary>
        private void BodySourceClearProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
        }

        /// <summary>
        /// Only the header AsAtDate checkbox gets extra handling. Every other checkbox goes
        /// straight to the base.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "AsAtDate")
                    {
                        chbxAsAtDate_Checked();
                    }
                }
            }

            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Runs on both checking and unchecking, because CheckBoxProcess does not look at the new
        /// value. The visible date fields are switched first, and then the body is cleared, since
        /// rows loaded under the other date mode are dropped.
        /// </summary>
        private void chbxAsAtDate_Checked()
        {
            CheckboxCheckedForHeaderProcess();
            BodySourceClearProcess();
        }

        /// <summary>
        /// Shows or hides the parent containers of the Date, FromDate and ToDate header columns
        /// according to AsAtDate. For example, with AsAtDate true, Date becomes Visible and
        /// FromDate and ToDate become Collapsed (they take no layout space). With AsAtDate false
        /// the three states are reversed.
        /// </summary>
        private void CheckboxCheckedForHeaderProcess()
        {
            var asAtDate = _configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString());
            // The Date column is the one shown in as-at mode. Its parent is looked up by column
            // name among the header columns.
            var asAtDateStack= _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.Date.ToString());
            var fromDateStack = _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.FromDate.ToString());
            var toDateStack= _dh.GetControlParentByColumnName(_configData.HeaderColsList.ToArray(), FinColNames.ToDate.ToString());

            if (asAtDate)
            {
                // A parent that is not a StackPanel is left unchanged. The is test alone already
                // excludes null.
                if (asAtDateStack != null && asAtDateStack is StackPanel)
                {
                    (asAtDateStack as StackPanel).Visibility = Visibility.Visible;
                }

                if (fromDateStack != null && fromDateStack is StackPanel)
                {
                    (fromDateStack as StackPanel).Visibility = Visibility.Collapsed;
                }

                if (toDateStack != null && toDateStack is StackPanel)
                {
                    (toDateStack as StackPanel).Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                if (asAtDateStack != null && asAtDateStack is StackPanel)
                {
                    (asAtDateStack as StackPanel).Visibility = Visibility.Collapsed;
                }

                if (fromDateStack != null && fromDateStack is StackPanel)
                {
                    (fromDateStack as StackPanel).Visibility = Visibility.Visible;
                }

                if (toDateStack != null && toDateStack is StackPanel)
                {
                    (toDateStack as StackPanel).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Only the header Get button triggers loading. Unlike the other event overrides, this one
        /// reads columnData.Address without first checking columnData for null.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Get")
                {
                    GetButtonProcess();
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Loads nothing unless a party is selected. AsAtDate then decides which stored procedure
        /// fills the body.
        /// </summary>
        private void GetButtonProcess()
        {
            if (HeaderValidationProcess())
            {
                var asAtDate = _configData._headerData.GetBooleanTValue(FinColNames.AsAtDate.ToString());

                if (asAtDate)
                {
                    GetAsAtDateDataFillingProcess();
                }
                else
                {
                    GetFromDateAndToDateDataFillingProcess();
                }
            }
        }

        /// <summary>
        /// Empties B1, then runs USP_PartyPaymentStatusAsAtDateData with the whole header data as
        /// its input. For each result row it creates a body row from the body defaults and copies
        /// every result column into it by name. For example, 3 result rows of 5 columns give 3 body
        /// rows, each with those 5 keys set and every other body key left at its default.
        /// </summary>
        private void GetAsAtDateDataFillingProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Clearing first means pressing Get again replaces the rows instead of appending to
            // them.
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            
            DataTable dt = new FusilTransProcess().GetResultBySP(FinSPNames.USP_PartyPaymentStatusAsAtDateData.ToString(),_configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row starts from a fresh default dictionary built from the body
                    // definition.
                    FTransDynamicData transdynamic = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string col = dt.Columns[j].ColumnName.ToString();
                        // Result column names are used unchanged as body keys, so the procedure's
                        // column names must line up with the body column names.
                        transdynamic.AssignKeyValue(col, dt.Rows[i][col]);
                    }

                    _dexph.AddItemsToSource(bfd, transdynamic);
                }
            }
        }

        /// <summary>
        /// Does the same work as GetAsAtDateDataFillingProcess but calls USP_BRSFromDateToDateData,
        /// for the date-range mode.
        /// </summary>
        private void GetFromDateAndToDateDataFillingProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            DataTable dt = new FusilTransProcess().GetResultBySP(FinSPNames.USP_BRSFromDateToDateData.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData transdynamic = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string col = dt.Columns[j].ColumnName.ToString();
                        transdynamic.AssignKeyValue(col, dt.Rows[i][col]);
                    }

                    _dexph.AddItemsToSource(bfd, transdynamic);
                }
            }
        }



        #endregion Event Controls

        #region Save-Update-Delete-Edit-View-Print-Reprint

        #region Save

        /// <summary>
        /// Clears the screen only after a successful save. It returns 1 whether or not the save
        /// succeeded.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            return 1;
        }

        /// <summary>
        /// Runs ValidTransactionProcess (which flushes the last edit and checks header and body)
        /// before BRSStatusValidation. The &amp;&amp; means the status check and its message only
        /// run once the first check passes. An empty string from SavingTransaction means success;
        /// any other result shows a generic message and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransactionProcess() && BRSStatusValidation())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);

                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the common transaction query from the view model and saves it in one call, keyed
        /// by _viewModel._transId, the menu item id and the voucher method. The returned string is
        /// treated as an error text, and empty means success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder queryBuilder = new StringBuilder();
            string transQury = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            queryBuilder.AppendLine(transQury);

            GetDataBaseResultHelper dbProcess = new GetDataBaseResultHelper();
            return dbProcess.TransactionSaveProcess(queryBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }

        /// <summary>
        /// Returns true only when B1 has rows and at least one of them has Status ticked. For
        /// example, 4 rows with none ticked shows a message and returns false, while one ticked row
        /// returns true. An empty body returns false with no message, because on save
        /// ValidTransactionProcess has already reported it.
        /// </summary>
        private bool BRSStatusValidation()
        {
            var res = false;
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(bfd);

            if (bodyData != null && bodyData.Count > 0)
            {
                var rows = bodyData.ToList();
                var statusTrueRows = rows.Where(x => x.GetBooleanTValue(FinColNames.Status.ToString())).ToList();
                if (statusTrueRows != null && statusTrueRows.Count > 0)
                {
                    res = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please select status for atleast one row.");
                }
            }

            return res;
        }

        #endregion Save

        #region Update

        /// <summary>
        /// Refreshes the screen after a successful update. It returns 0 in every case.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }

            return 0;
        }
        /// <summary>
        /// Only applies to a loaded transaction (edit id above 0). It uses the base
        /// ValidTransaction instead of ValidTransactionProcess, then needs the status check to
        /// pass. The reason window must come back with a positive Reason and non-empty Comments;
        /// otherwise it returns false with no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && BRSStatusValidation())
            {
                FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow window = updateHelper.UpdateTransactionReasonProcess();

                if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                {
                    StringBuilder queryBuilder = new StringBuilder();
                    // The update query is built from the edit id, this class's functionality list
                    // and the reason window's values.
                    string transQury = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window);
                    queryBuilder.AppendLine(transQury);

                    GetDataBaseResultHelper dbProcess = new GetDataBaseResultHelper();
                    if (string.IsNullOrEmpty(dbProcess.TransactionUpdateProcess(queryBuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                    }
                }
            }

            return false;
        }

        #endregion Update

        #region Cancel-Delete

        /// <summary>
        /// Delegates to the cancel process using this class's functionality list. The result is
        /// discarded and 0 is returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(this.screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// The helper shows the cancel window when requested and writes the chosen transaction id
        /// into _viewModel._transId through its out parameter. A positive id runs CancelMechanism
        /// with that window's voucher series, number, reason and details, passing a null table
        /// list. Any other id returns 0.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] column = null;

            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            V2CancelTransWindow window = cancelHelper
                                            .CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransType.ToString()).ToString(),
                                                                                FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                return cancelHelper.CancelMechanism(this, column, _configData, _viewModel._transId, window.VoucherSeries, window.VoucherNo, FMData,
                                                _configData._headerData.GetStringTValue(FCols.TransType.ToString()).ToString(), screenFunctionalityList, string.Empty,
                                                    window.Reason, window.Details, showWindow);
            }

            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(this.screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// Follows the same flow as cancel, but passes the two table names listed here to
        /// DeleteMechanism together with the delete window.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] column = null;
            column = new string[] { FTables.FI_Trans_Fin_BankReconciliationBody.ToString(), FTables.FI_Trans_Fin_BankReconciliationHeader.ToString() };
            
            FTransDeleteHelper delHelper = new FTransDeleteHelper();
            V2DeleteTransWindow window = delHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransType.ToString()).ToString(),
                                                                                    FMData, out _viewModel._transId, showWindow);
            
            if (_viewModel._transId > 0)
            {
                return delHelper.DeleteMechanism(this, column, _configData, _viewModel._transId, FMData,
                                                    _configData._headerData.GetStringTValue(FCols.TransType.ToString()).ToString(), screenFunctionalityList, window, showWindow);
            }

            return 0;
        }

        #endregion Cancel-Delete

        #region Edit

        /// <summary>
        /// Always refuses editing with a message. FillBodyInEditMode serves view and reprint
        /// instead.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            _msgh.MessageBox(MessageType.Normal, "Edit cannot be allowed for this transaction, Delete and re-enter the transaction with correct details.");
        }

        /// <summary>
        /// Clears B1 using the current _EditTransId, not the transId argument. It then runs
        /// USP_PartyPaymentStatusEditedVoucherData with transId as its text parameter and copies
        /// each result row into the body by column name, the same way the Get paths do.
        /// </summary>
        private void FillBodyInEditMode(long transId)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            var parameterValue = transId.ToString();
            DataTable dt = new FusilTransProcess().GetResultBySP(FinSPNames.USP_PartyPaymentStatusEditedVoucherData.ToString(), parameterValue);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData transdynamic = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string col = dt.Columns[j].ColumnName.ToString();
                        transdynamic.AssignKeyValue(col, dt.Rows[i][col]);
                    }

                    _dexph.AddItemsToSource(bfd, transdynamic);
                }
            }
        }

        #endregion Edit

        #region View

        /// <summary>
        /// After the view process runs, a positive _ViewTransId reloads the body for that
        /// transaction. A zero id leaves the body as it is. The view process is disposed when the
        /// using block ends.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess viewProcess = new FusilTransViewProcess(this))
            {
                viewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
                if (_configData._editTransDetails._ViewTransId > 0)
                {
                    FillBodyInEditMode(_configData._editTransDetails._ViewTransId);
                }
            }
        }

        #endregion View

        #region Print

        /// <summary>
        /// Saves first, so every save validation applies to printing. It prints in mode 1 only when
        /// the view model confirms the transaction id, series and number, then clears the screen.
        /// It returns true in all cases.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }

            return true;
        }

        #endregion Print

        #region Re-Print

        /// <summary>
        /// When a transaction is being viewed, it reloads that transaction's body, prints in mode 2
        /// and refreshes. Otherwise the reprint process supplies an id, and a positive id is
        /// loaded, printed in mode 2 and the screen cleared. It returns true in all cases.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                FillBodyInEditMode(_configData._editTransDetails._ViewTransId);
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess reprintProcess = new TransReprintProcess();
                long transId = reprintProcess.ReprintTransactionProcess(FMData, _configData, this, showWindow);

                if (transId > 0)
                {
                    FillBodyInEditMode(transId);
                    FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }

            return true;
        }

        #endregion Re-Print

        #region Other

        /// <summary>
        /// Flushes the last edited control before validating, so a value typed just before saving
        /// is counted. An empty body gets its own message here; a missing party is reported by
        /// HeaderValidationProcess.
        /// </summary>
        private bool ValidTransactionProcess()
        {
            LastUIElementFocusChange();
            if (HeaderValidationProcess())
            {
                if (BodyValidationProcess())
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Body should contain atleast one row.");
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Replays LostKeyboardFocus for the last focused control when its value differs from
        /// OldTValue. TextBoxes and ComboBoxes are read through their Tag and DataContext; any
        /// other element is treated as a grid and read through a helper. Afterwards it always
        /// updates the account in CD and Pay and carries body totals forward to the header.
        /// </summary>
        private void LastUIElementFocusChange()
        {
            if (LastUIElement != null)
            {
                if (LastUIElement is TextBox)
                {
                    TextBox txtBox = LastUIElement as TextBox;

                    if (txtBox != null && txtBox.Tag != null)
                    {
                        FTransDynamicData transdynamic = txtBox.DataContext as FTransDynamicData;

                        if (transdynamic != null)
                        {
                            TransColumnPropertiesData ColData = txtBox.Tag as TransColumnPropertiesData;

                            if (ColData != null)
                            {
                                FTransValuesData ftv = transdynamic.GetValue(ColData.ColumnName);

                                if (ftv != null && ftv.TValue != ftv.OldTValue)
                                {
                                    LostKeyboardFocus(LastUIElement, txtBox.Tag as TransColumnPropertiesData, transdynamic);
                                }
                            }
                        }
                    }
                }
                else if (LastUIElement is ComboBox)
                {
                    ComboBox cmbBox = LastUIElement as ComboBox;

                    if (cmbBox != null && cmbBox.Tag != null)
                    {
                        FTransDynamicData transdynamic = cmbBox.DataContext as FTransDynamicData;

                        if (transdynamic != null)
                        {
                            TransColumnPropertiesData ColData = cmbBox.Tag as TransColumnPropertiesData;

                            if (ColData != null)
                            {
                                FTransValuesData ftv = transdynamic.GetValue(ColData.ColumnName);

                                // For the combo data types ComQ, ComData, ComM and ComMandCom, a
                                // null value is replaced by the helper's default before the change
                                // test below.
                                if (ColData.DataType.Equals(FDataTypes.ComQ.ToString()) || ColData.DataType.Equals(FDataTypes.ComData.ToString()) ||
                                        ColData.DataType.Equals(FDataTypes.ComM.ToString()) || ColData.DataType.Equals(FDataTypes.ComMandCom.ToString()))
                                {
                                    if (ftv != null && ftv.TValue == null)
                                    {
                                        transdynamic.WithoutOldTValueAssignKeyValue(ColData.ColumnName, new FIDevExpHelper().SetDefaultValue(ftv));
                                    }
                                }

                                if (ftv != null && ftv.TValue != ftv.OldTValue)
                                {
                                    LostKeyboardFocus(LastUIElement, ColData, transdynamic);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The helper fills slot 0 with the sender, slot 1 with the column data and
                    // slot 2 with the row. The replay only runs when all three are set.
                    object[] objDevExpGrid = new object[3];
                    if (new FV2DesignerHelper().GetDevExpGridControlValuesWithoutValidationForBRS(LastUIElement, objDevExpGrid))
                    {
                        if (objDevExpGrid[0] != null && objDevExpGrid[1] != null && objDevExpGrid[2] != null)
                        {
                            LostKeyboardFocus(objDevExpGrid[0], objDevExpGrid[1] as TransColumnPropertiesData, objDevExpGrid[2] as FTransDynamicData);

                            // After the replay, focus moves to the body's ClearDate column.
                            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                            _dexph.FocusOnBodyRateColumn(bfd, FinColNames.ClearDate.ToString());
                        }
                    }
                }
            }

            // These two steps run even when no control was focused last.
            _fdh.ChangeAccountIdInCDAndPay(_configData);
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
        }

        /// <summary>
        /// A party counts as selected when the AccountId master value has an Id above 0. An Id of 0
        /// shows a message and returns false.
        /// </summary>
        private bool HeaderValidationProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id > 0)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "Please Select Party.");
                return false;
            }
        }

        /// <summary>
        /// Only reports whether B1 holds at least one row. Callers show their own messages.
        /// </summary>
        private bool BodyValidationProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(bfd);

            if (bodyData != null && bodyData.Count > 0)
            {
                return true;
            }
            return false;
        }


        #endregion Other

        #endregion Save-Update-Delete-Edit-View-Print-Reprint


        #endregion Processes
    }

    #endregion Class

    #region Structs

    /// <summary>
    /// Each struct below wraps one column definition, built with fixed settings and the position
    /// and address the caller passes in. This one is hidden and read-only, bound to AgainestTransId
    /// in the party payment status table.
    /// </summary>
    public struct PPSAgainestTransId
    {
        public TransColumnPropertiesData colData;

        public PPSAgainestTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AgainestTransId.ToString(),
                DataType = FDataTypes.LE.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.AgainestTransId.ToString(),
                IsHidden = true, 
                IsReadOnly=true
            };
        }
    }

    /// <summary>
    /// A checkbox column named Status. BRSStatusValidation looks it up by that name to require at
    /// least one ticked row.
    /// </summary>
    public struct PPSStatus
    {
        public TransColumnPropertiesData colData;

        public PPSStatus(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Status.ToString(),
                DataType = FDataTypes.ChB.ToString(),
                Position = position,
                Address = address,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.Status.ToString(),
                Caption = "Status",
                Width = 100,
            };
        }
    }

    /// <summary>
    /// A date-typed column with caption Dispatch Date and a width of 150, wider than the
    /// neighbouring text columns.
    /// </summary>
    public struct PPSDispatchDate
    {
        public TransColumnPropertiesData colData;

        public PPSDispatchDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.DispatchDate.ToString(),
                DataType = FDataTypes.Dt.ToString(),
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.DispatchDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Dispatch Date",
                Width=150,
            };
        }
    }

    /// <summary>
    /// A text column for the courier, stored under Courier in the party payment status table.
    /// </summary>
    public struct PPSCourier
    {
        public TransColumnPropertiesData colData;

        public PPSCourier(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Courier.ToString(),
                DataType = FDataTypes.Data.ToString(),
                Position = position,
                Address = address,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.Courier.ToString(),
                Caption = "Courier",
                Width = 100,
            };
        }

    }

    /// <summary>
    /// A text column for the tracking number, stored under TrackingNo in the same table.
    /// </summary>
    public struct PPSTrackingNo
    {
        public TransColumnPropertiesData colData;

        public PPSTrackingNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.TrackingNo.ToString(),
                DataType = FDataTypes.Data.ToString(),
                Position = position,
                Address = address,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.TrackingNo.ToString(),
                Caption = "Tracking No",
                Width = 100,
            };
        }

    }

    /// <summary>
    /// Captioned Narration, but both the column name and the table column are ActionBy.
    /// </summary>
    public struct PPSNarration
    {
        public TransColumnPropertiesData colData;

        public PPSNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ActionBy.ToString(),
                DataType = FDataTypes.Data.ToString(),
                Position = position,
                Address = address,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FCols.ActionBy.ToString(),
                Caption = "Narration",
                Width = 100,
            };
        }
    }

        /// <summary>
        /// Hidden and read-only like PPSAgainestTransId, but bound to AgainestRNo.
        /// </summary>
        public struct PPSAgainestRNo
    {
        public TransColumnPropertiesData colData;

        public PPSAgainestRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AgainestRNo.ToString(),
                DataType = FDataTypes.LE.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                TableName = FinTables.FI_Trans_Fin_PartyPaymetStatusUpdate.ToString(),
                TableColumnName = FinColNames.AgainestRNo.ToString(),
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// A required ComM column in the interest calculation header. Its choices are limited by a
    /// MstTypeGroup whose Id is LedgerType converted to Int64.
    /// </summary>
    public struct FinInterestAccount
    {
        public TransColumnPropertiesData colData;

        public FinInterestAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InterestAccId.ToString(),
                DataType = FDataTypes.ComM.ToString(),
                IsRequired = true,
                Caption = "Interest Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.LedgerType) },
                TableName = FinTables.FI_Trans_Fin_InterestCalculationHeader.ToString(),
                TableColumnName = FinColNames.InterestAccId.ToString(),
                Position = position,
                Address = address,
                Width = 190
            };

        }
    }

    /// <summary>
    /// Displayed in bold, with no width set, bound to InterestRate in the interest calculation
    /// header.
    /// </summary>
    public struct FinInterestRate
    {
        public TransColumnPropertiesData colData;

        public FinInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InterestRate.ToString(),
                Caption = "Interest Rate",
                DataType = FDataTypes.FCur.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationHeader.ToString(),
                TableColumnName = FinColNames.InterestRate.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",

            };
        }
    }

    /// <summary>
    /// Sets no TableName or TableColumnName, only a name, caption, currency type, position, address
    /// and width.
    /// </summary>
    public struct FinInterestRateCalc
    {
        public TransColumnPropertiesData colData;

        public FinInterestRateCalc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.CalcIntRate.ToString(),
                Caption = "Calc Interest Rate",
                DataType = FDataTypes.Cur.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Like FinInterestRateCalc, it carries no table binding, even though it uses the currency data
    /// type.
    /// </summary>
    public struct FinGetPendings
    {
        public TransColumnPropertiesData colData;

        public FinGetPendings(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.GetPendings.ToString(),
                Caption = "Get Pendings",
                DataType = FDataTypes.Cur.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Required yet read-only, with EditCatogery None, bound to InvoiceValue in the interest
    /// calculation body.
    /// </summary>
    public struct FinInvoiceValue
    {
        public TransColumnPropertiesData colData;

        public FinInvoiceValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InvoiceValue.ToString(),
                DataType = FDataTypes.FCur.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.InvoiceValue.ToString(),
                Position = position,
                Caption = "Invoice Value",
                Address = address,
                Width = 100,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Bound to PendingBalance but captioned Invoice Balance. It has the same required, read-only
    /// and EditCatogery None settings as FinInvoiceValue.
    /// </summary>
    public struct FinPendingBalance
    {
        public TransColumnPropertiesData colData;

        public FinPendingBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.PendingBalance.ToString(),
                DataType = FDataTypes.FCur.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.PendingBalance.ToString(),
                Position = position,
                Caption = "Invoice Balance",
                Address = address,
                Width = 100,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Bound to AgainestTransId in the interest calculation body with the ComMandCom type, one of
    /// the combo types LastUIElementFocusChange fills with a default when null, and captioned
    /// Invoice No.
    /// </summary>
    public struct FinAgainestInvoiceNo
    {
        public TransColumnPropertiesData colData;

        public FinAgainestInvoiceNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AgainestTransId.ToString(),
                DataType = FDataTypes.ComMandCom.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.AgainestTransId.ToString(),
                Position = position,
                Caption = "Invoice No",
                Address = address,
                Width = 100,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    #endregion Structs
}
