/*
 * Runs a WPF transaction entry screen for goods counted in cases and pieces, built on
 * LandevelBaseTrans. The constructor builds the column configuration, applies role settings over
 * it, designs the window and fills branch defaults. Edits, button presses and checkbox changes
 * arrive through base-class overrides. These dispatch on a column's "H" or "B" address and its
 * name to row calculations, usually ending with the pre-roundoff total and then bill value and
 * balance. Save, update, cancel and delete first pass a fixed validation chain, then hand
 * transaction and current-stock query text to the database helpers. _configData, _viewModel and
 * _eWaybillDict carry the state shared across methods, and the import methods rebuild the screen
 * before rows are recalculated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BrasaVio.Transactions.Helpers;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_MessageLib.Helper;
using FI_TransDesigner.Import;

namespace BrasaVio.Transactions
{
    public class FMCGPurchaseMasterTransaction : LandevelBaseTrans
    {
        #region Variable Declaration

        /// <summary>
        /// Validation helper. ImportDesignProcess replaces it with a new instance, so a reference
        /// to the old one taken before an import is no longer the screen's.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        public FMCGCalculationHelper _fmcgCalHelper;
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Carries the transaction id (_transId), voucher fields and import features (_ifd) between
        /// save, print, cancel, delete and import. Cancel and delete write _transId through an out
        /// argument, and ImportDesignProcess swaps in a fresh instance.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        private FMCGTransHelper _fmcgh;
        public MSGHelper _msgh;
        private readonly LandevelTransProcess _oth;
        public LandevelTransHelper _fth;
        private FMCGCurrentStockHelper _fcsh;
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// E-waybill values. They are rebuilt when ToBranchId or AccountId loses focus or
        /// IsEWaybill changes, and replaced by the details button. TransClearProcess also receives
        /// them. The field is null until one of the methods that assigns it has run.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// GroupValue of the Body grid's ProductGroupId column, captured in BaseTransaction_Loaded.
        /// It stays empty when the grid has no such column.
        /// </summary>
        private string productdefaultGroupValues;

        #endregion
        #region

        /// <summary>
        /// Order matters here: columns are built for the menu item, then role configuration is
        /// applied to that result, and only then does Design build the window from the final
        /// _configData. The branch id is set before SetBranchPreferences because the preferences
        /// look up the header BranchId.
        /// </summary>
        public FMCGPurchaseMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            productdefaultGroupValues = string.Empty;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            // The freshly built columns replace the empty features object. The role configuration
            // on the next line is applied to these built columns, so it has to come after them.
            _configData = new FMCGScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);

            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }
        #endregion

        #region BaseTransaction Overrides

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Screen loading runs first with the edit id and view flag, then the base handler
            // runs. After that, focus moves to the first header control and the GetPendingOrders
            // header column is collapsed.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, "GetPendingOrders");

            // The Body grid's product group default is stored once when the screen loads.
            var item = _dexph.GetBFD(FTabs.Body.ToString(), _configData).bodyColsList.Where(x => x.ColumnName.Equals(FCols.ProductGroupId.ToString())).FirstOrDefault();
            // FirstOrDefault gives null when the Body grid has no ProductGroupId column, and the
            // stored group value then stays empty.
            if(item != null)
            {
                productdefaultGroupValues = item.GroupValue;
            }
        }

        /// <summary>
        /// Row-level designer checks run first. Only when they pass is the whole Body grid checked
        /// for case and piece rates, so a missing rate in any row, not only the edited one, rejects
        /// the edit with that row's message. On an empty grid CaseAndPieceQtyValidation returns
        /// false with empty text, so the edit is rejected with an empty errorMsg.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            bool validation = _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            if (validation)
            {
                var msg = string.Empty;
                if (!CaseAndPieceQtyValidation(out msg))
                {
                    errorMsg = msg;
                    validation = false;
                }
                else
                {
                    validation = true;
                }
            }

            return validation;
        }

        /// <summary>
        /// The designer builds the new row for the grid; this class adds no values of its own to
        /// it.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Fills header defaults from the branch, but only for a new entry; with an edit or view id
        /// set nothing changes. It is called from the constructor, after each clear, after an
        /// import rebuild and when BranchId loses focus. A branch change on an existing transaction
        /// therefore leaves the header as it is.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                var menuItemId = FMData.MenuItemId;
                // A positive BaseMenuItemId takes the place of MenuItemId, so a screen derived
                // from a base menu item follows the base's branch rules.
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }

                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    DataTable dt = new DataTable();

                    // The two listed menu ids read the branch's output preferences and may set
                    // AccountId from the purchase-return account. Every other id reads the input
                    // preferences instead.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMRegular)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMFctryPressG2)))
                    {
                        dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if (dt.Columns.Contains("PurchaseReturnAccId"))
                            {
                                // The DataRow indexer returns DBNull, not null, for a database
                                // null. Such a value passes this test, and ToString then hands an
                                // empty id to CheckHeaderValueAndAssign.
                                if (dt.Rows[0]["PurchaseReturnAccId"] != null)
                                {
                                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["PurchaseReturnAccId"].ToString(), dt.Rows[0]["PurchaseReturnAccIdName"].ToString(), _configData._headerData);
                                }
                            }
                        }
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }

                    // Runs after either preference path, so the tax class is taken from whatever
                    // account the preferences left in the header.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }

        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure ends the chain: base, branch,
        /// header, body, pending ids, bill adjustments, amount adjustment, reference bill number,
        /// then case and piece rates. Only the last check shows its message here. Any message for
        /// an earlier failure comes from the helper that made the check.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                    if (_valHel.HeaderValidation(_configData, _configData._headerData))
                    {
                        if (_valHel.BodyValidation(_configData))
                        {
                            if (_valHel.CheckPendingIdExistsOrNot(FMData, _configData))
                            {
                                if (_valHel.BAValuesValidation(_configData))
                                {
                                    if (_valHel.AmountAdjustValidation(_configData))
                                    {
                                        if (_fmcgh.RefBillNoValidation(_configData, FMData.MenuItemId))
                                        {
                                            var msg = string.Empty;
                                            if (CaseAndPieceQtyValidation(out msg))
                                            {
                                                return true;
                                            }
                                            else
                                            {
                                                // When the Body grid is empty, msg is empty and this
                                                // shows a Failed box with no text.
                                                _msgh.MessageBox(MessageType.Failed, msg);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds posting checks on top of ValidTransaction: financial accounts, inventory postings
        /// and pending set-off postings, each given the screen functionality list. Amount
        /// adjustment is then checked once more. Both save and update call this method rather than
        /// ValidTransaction alone.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
                        {
                            if (_valHel.AmountAdjustValidation(_configData))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks every Body row: a positive CaseQty needs a positive CaseRate, and a positive
        /// PieceQty needs a positive PieceRate. It stops at the first failing row and puts the
        /// message in msg. An empty or null grid returns false with an empty msg, so callers see a
        /// failure with no text.
        /// </summary>
        public bool CaseAndPieceQtyValidation(out string msg)
        {
            // msg starts empty; only the two early returns set text, so every other path returns
            // it empty.
            msg = string.Empty;
            // result stays false unless at least one non-null row is read. A list holding only
            // null rows therefore also returns false.
            var result = false;
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            var tList = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (tList != null && tList.Count > 0)
            {
                for(int i = 0; i < tList.Count; i++)
                {
                    var bodyData = tList[i];
                    if(bodyData != null)
                    {
                        var cQty = bodyData.GetDecimalTValue(FMCGCols.CaseQty.ToString());
                        var pQty = bodyData.GetDecimalTValue(FMCGCols.PieceQty.ToString());
                        var cRate = bodyData.GetDecimalTValue(FMCGCols.CaseRate.ToString());
                        var pRate = bodyData.GetDecimalTValue(FMCGCols.PieceRate.ToString());

                        // Example: CaseQty 2 with CaseRate 0 stops here with "Please enter Case
                        // Rate.". CaseQty 0 skips the rate check whatever CaseRate holds, and a
                        // negative quantity is treated the same as zero.
                        if (cQty > 0)
                        {
                            if(cRate > 0)
                            {
                                result = true;
                            }
                            else
                            {
                                msg = "Please enter Case Rate.";
                                return false;
                            }
                        }
                        else
                        {
                            result = true;
                        }

                        // The piece check runs on the same row after the case check passes. A row
                        // with CaseQty 2, CaseRate 50, PieceQty 3 and PieceRate 0 fails with
                        // "Please enter Piece Rate.".
                        if(pQty > 0)
                        {
                            if(pRate > 0)
                            {
                                result = true;
                            }
                            else
                            {
                                msg = "Please enter Piece Rate.";
                                return false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region Transaction CURD Process

        /// <summary>
        /// Always returns 1, whether or not the save went through; the screen is cleared only after
        /// a successful save.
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
        /// Nothing is saved unless FMData.UserTransaction is true and the full master validation
        /// passes. An empty string from SavingTransaction means success. Any other text means
        /// failure, and the user sees only a generic message, not that text.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction)
            {
                if (ValidateMasterTransaction())
                {
                    var msg = SavingTransaction(voucherMethod);
                    if (string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one script: the common transaction query followed by the current-stock update.
        /// Both go to TransactionSaveProcess with the same _viewModel._transId. That id is read for
        /// the stock query only after GetFTransCommonQuery has been called.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder sb = new StringBuilder();

            var query1 = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);

            sb.AppendLine(query1);
            sb.AppendLine(_fcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));

            return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }

        /// <summary>
        /// Goes ahead only for an edit id above zero that passes master validation and then the
        /// pre-update check; the &amp;&amp; operators keep that order. The reason window must then
        /// return a reason above zero and non-empty comments, or nothing is written.
        /// </summary>
        private bool UpdateProcess()
        {

            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow _transWin = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if(_transWin.Reason > 0 && !string.IsNullOrEmpty(_transWin.Comments)) 
                {
                    StringBuilder sb = new StringBuilder();

                    // The script first reverses the stored transaction's current stock and deletes
                    // its stock-ledger rows. Only then come the update query and the new stock
                    // booking for the same id, so the old quantities come out before the edited
                    // ones go in.
                    sb.AppendLine(_fcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_fcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, _transWin));
                    sb.AppendLine(_fcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    var msg = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the screen for a new entry after save, print or reprint. E-invoice and e-waybill
        /// values are cleared by a key column, then the view model clears the screen and branch
        /// defaults are applied again. Last, the Body BatchId combo list is emptied.
        /// </summary>
        public virtual void TransClearProcess()
        {
            var colName = FCols.VoucherCode.ToString();
            // Menu item 6205, whether it is MenuItemId or BaseMenuItemId, keys e-invoice data on
            // ToBranchId instead of VoucherCode. LostKeyboardFocus and CheckBoxProcess use the
            // same switch.
            if (FMData.MenuItemId.Equals(6205)
                || FMData.BaseMenuItemId.Equals(6205))
            {
                colName = "ToBranchId";
            }
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, colName);

            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);

            // This runs after the view model's clear. It applies only if both the edit id and the
            // view id are zero at this point.
            SetBranchPreferences();

            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            new FIDevExpHelper().ClearComboItemToComboBoxList(bfd, FMCGCols.BatchId.ToString());
        }
        #endregion


        #region Edit,Reprint,View,Cancel,Delete Process

        /// <summary>
        /// After the base loads the transaction, pending ids for header and body are refilled only
        /// for user transactions. Edit-mode read-only columns are set for any edit id above zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
                _fdh.EditProcessRequireReadonly(_configData);
            }
        }

        /// <summary>
        /// The e-invoice check reads the edit id from _configData rather than the editTransId
        /// argument. It runs only when the base check passes.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Always returns 0; the refresh happens only after a successful update.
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
        /// After a successful update, the helper's HSN tax summary is prepared before printing in
        /// EditView mode, and the screen is then refreshed.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.EditView);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.EditView, _configData);
        }

        /// <summary>
        /// Always returns true. Printing needs a successful save and a passing check of the new id,
        /// voucher series and number. If that check fails the record stays saved and the screen is
        /// not cleared.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.EditView);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// With a view id, the viewed transaction is printed in View mode and the screen is
        /// refreshed. Otherwise the reprint window picks an id, and the screen is cleared after
        /// printing. An id of 0 from that window prints nothing. The method always returns true.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.View);
                RefreshTransaction();
            }
            else
            {
                var id = new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (id > 0)
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.View);

                    TransClearProcess();
                }
            }

            return true;
        }


        /// <summary>
        /// Returns 0 whatever the cancel process returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// The cancel helper fills _viewModel._transId through its out argument. Cancellation goes
        /// ahead only for an id above zero that passes the e-invoice cancel check. The stock
        /// reversal query for that id then goes to CancelMechanism with the window's voucher
        /// series, number, reason and details. The method returns 0 when either check stops it.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tranTypes = null;

            // The header Diff value is passed as text both to the cancel window and to
            // CancelMechanism.
            var w = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Diff.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
                {
                    // A new current-stock helper builds the reversal query here, while delete uses
                    // _fmcgCalHelper for the same query.
                    string query = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return new FTransCancelHelper().CancelMechanism(this, tranTypes, _configData, _viewModel._transId, w.VoucherSeries, w.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Diff.ToString()).ToString(), screenFunctionalityList, query, w.Reason, w.Details, showWindow);
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 whatever the delete process returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Follows the same flow as cancel, but with the e-invoice edit-or-delete check under
        /// "delete". The whole window result w goes to DeleteMechanism along with the stock
        /// reversal query.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tranTypes = null;

            var w = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Diff.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    var query = _fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return new FTransDeleteHelper().DeleteMechanism(this, tranTypes, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Diff.ToString()).ToString(), screenFunctionalityList, query, w, showWindow);
                }
            }

            return 0;
        }
        #endregion

        #region Manual Voucher and View Overrides

        /// <summary>
        /// The view process is disposed when the using block ends, before the base view runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess viewProcess = new LandevelTransViewProcess(this))
            {
                viewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }

            base.ViewTransaction(showWindow);
        }

        /// <summary>
        /// The chosen manual voucher series, number and flag are written straight into the view
        /// model's fields through out arguments.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Always returns true once the configuration process has run.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Both the config button and restore rebuild default columns from a fresh features object.
        /// The role configuration applied in the constructor is not applied on these paths.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        /// <summary>
        /// The variant id passed on is 1 for credit and debit notes, 2 for SMFctryPressG2 and 0
        /// otherwise. It is decided on the base menu item when there is one. Example: a
        /// BaseMenuItemId equal to the debit note id gives 1 whatever MenuItemId holds. The
        /// menuItemId argument is passed on unchanged.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int id = 0;
            int mid = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                mid = FMData.BaseMenuItemId;
            }

            if (mid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMCreditNote))
                 || mid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMDebitNote)))
            {
                id = 1;

            }
            else if (mid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMFctryPressG2)))
            {
                id = 2;

            }
            return new FMCGScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, id);
        }
        #endregion

        #region Event Handlings

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Handles grid context-menu items by their Header text. "Delete" removes the row,
        /// recalculates that grid's totals and returns what RowDeleteProcess gave back. "Delete
        /// Invalid Rows" drops the rows the validator rejects and returns null, as does any other
        /// header or a null sender.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var menu = sender as CustomMenuItem;
                if (menu != null)
                {
                    if (menu.Header.Equals("Delete"))
                    {
                        var rowData = _dh.RowDeleteProcess(menu, _configData, this, false);
                        var bfd = _fdh.GetBFD(menu.address, _configData);
                        // Totals are recalculated in two steps, as elsewhere in this class: the
                        // pre-roundoff value first, then bill value and balance.
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                        return rowData;
                    }
                    else if (menu.Header.Equals("Delete Invalid Rows"))
                    {
                        var bfd = _fdh.GetBFD(menu.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A non-empty typeOfInterface selects the edit-mode total and refreshes party balance and
        /// details. A null or empty one runs the normal two-step total. The base calculation runs
        /// in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _fmcgCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);

                _fmcgh.GetPartyBalance(_configData);

                _fmcgh.GetPartyDetails(_configData);
            }
            else
            {
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
            }

            base.BillValueCalculation(bfd, typeOfInterface);
        }

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        /// <summary>
        /// Only Body rows on tab 0 get line calculations. When transactionType is empty, all
        /// three AccERPCalculations flags are on.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, false, false);
                }
                else
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                }

                // When a batch is chosen, its Code is copied into BatchBalQty.
                var batchId = rowData.GetCMDTValue(FMCGCols.BatchId.ToString());
                if (batchId != null)
                {
                    rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), batchId.Code);
                }

                _fdh.ProductAliasProcessByProductForBody(rowData);

                // Runs last, after the alias and batch fields of the row are set.
                _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductionsTab))
            {
                // Charges and deductions rows recalculate their own taxes from the header and get
                // an HSN code; bill totals are not recalculated on this path.
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        /// <summary>
        /// Dispatches on the column's address prefix, "H" for header and "B" for body, and then on
        /// the column name. Most cases recalculate rows first and then the two-step totals. The
        /// base handler always runs last, and its result is returned.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "Date":
                            // A date change recalculates all rows with the first and third flags
                            // on. Charge and deduction taxes are then recalculated before the
                            // totals.
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, false, true);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "BranchId":
                            // On an existing transaction this changes nothing, since
                            // SetBranchPreferences only acts on new entries.
                            SetBranchPreferences();
                            break;

                        case nameof(FMCGCols.ToBranchId):
                            var id = FCols.VoucherCode.ToString();
                            // ToBranchId refills the ToLocationId choices, then rebuilds the
                            // e-waybill defaults with the 6205 key rule.
                            _fdh.GetLocationsByBranch(columnData.ColumnName, FMCGCols.ToLocationId.ToString(), _configData._headerData);
                            if (FMData.MenuItemId.Equals(6205) || FMData.BaseMenuItemId.Equals(6205))
                            {
                                id = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, id);
                            break;

                        case nameof(FMCGCols.ToLocationId):
                            _fdh.GetBinsByLocation(columnData.ColumnName, FMCGCols.ToBinId.ToString(), _configData._headerData);
                            break;

                        case "AccountId":
                            // The tax class is taken from the new account's state before the row
                            // recalculation at the end of this case. After it come the charges and
                            // pay accounts, the location list, e-waybill defaults, and party
                            // details and balance.
                            _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                            _fdh.ChangeAccountIdInCDAndPay(_configData);
                            var id1 = FCols.VoucherCode.ToString();
                            // Here the AccountId column name, not ToBranchId, is passed as the
                            // source for the location lookup.
                            _fdh.GetLocationsByBranch(columnData.ColumnName, FMCGCols.ToLocationId.ToString(), _configData._headerData);
                            if (FMData.MenuItemId.Equals(6205) || FMData.BaseMenuItemId.Equals(6205))
                            {
                                id1 = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, id1);
                            _fmcgh.GetPartyDetails(_configData);
                            _fmcgh.GetPartyBalance(_configData);
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, false, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case "PriceListId":
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, false, true);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case "TaxClass":
                            // TaxClass finishes with CalculateBV and AssignCashCardValues instead
                            // of CalculateBillValueAndBalance. DiscPerPiece and the copy-voucher
                            // fill end the same way.
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBV(_configData);
                            _fmcgCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "DiscStructure":
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, false, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case nameof(FCols.RoundoffType):
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case nameof(FCols.BvBfrRoundoff):
                            // Only the bill value and balance step runs, so a BvBfrRoundoff typed
                            // by the user is not recalculated first.
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case nameof(FMCGCols.ProductGroupId):
                            // The FMCG helper handles the whole product group change, with this
                            // screen passed in.
                            _fmcgh.ProductGroupChangeProcess(_configData, this);
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    // Body cases look up the grid by the column's own address, not by the Body tab
                    // name.
                    var bfd = _fdh.GetBFD(columnData.Address, _configData);
                    switch (columnData.ColumnName)
                    {
                        case nameof(FCols.ProductAlias):
                            _fdh.ProductAliasProcessForBody(rowData);

                            // Batches are loaded and the row recalculated only when the header
                            // State has an Id above zero; otherwise only alias processing runs.
                            var getitemBrand = _configData._headerData.GetCMDTValue(FCols.State.ToString());
                            if (getitemBrand != null && getitemBrand.Id > 0)
                            {
                                _fmcgh.GetBatchesListbyProduct(rowData, _configData, 1);
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                            }
                            break;

                        case nameof(FMCGCols.BatchId):
                            // Batch details are read into the row before the row calculation,
                            // which runs with the second and third flags.
                            _fmcgh.GetBatchDetailsForPurchase(rowData);

                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, true);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

                            _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                            break;

                        case nameof(FCols.FIProductId):
                            _fdh.ProductAliasProcessByProductForBody(rowData);

                            _fmcgh.GetBatchesListbyProduct(rowData, _configData, 1);

                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                            break;

                        case nameof(FMCGCols.CaseQty):
                        case nameof(FMCGCols.PieceQty):

                            // A quantity change recalculates the row with only the second flag on,
                            // then the totals.
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case nameof(FMCGCols.CaseRate):
                            // Editing one rate derives the other rate before the row is
                            // recalculated. PieceRate below works the other way round.
                            _fmcgh.AssiningPieceRateFromCaseRate(rowData);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

                            break;
                        case nameof(FMCGCols.PieceRate):
                            _fmcgh.AssiningCaseRateFromPieceRate(rowData);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case nameof(FMCGCols.CaseFreeQty):
                        case nameof(FMCGCols.PieceFreeQty):
                            // Free quantities only update base-unit and total quantities; bill
                            // totals are not recalculated for them.
                            _fmcgCalHelper.QtyInBuForFreeQtyProcess(rowData);
                            _fmcgCalHelper.CaseAndPieceTotalQty(rowData);
                            break;

                        case nameof(FCols.DiscRate):
                            // A zero DiscRate also zeroes the Disc amount, and any positive
                            // DiscPerPiece is reset, so the row keeps a rate-based discount rather
                            // than both kinds. Example: DiscRate 0 with Disc 25 and DiscPerPiece 1
                            // leaves Disc 0 and DiscPerPiece 0.
                            var discRte = rowData.GetDecimalTValue(FCols.DiscRate.ToString());
                            if (discRte.Equals(decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);
                            }
                            if (rowData.GetDecimalTValue(FMCGCols.DiscPerPiece.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case nameof(FCols.Disc):
                            // The discount rate comes from the amount against Gross; the additional
                            // and scheme discount rates below, against what the calculation takes
                            // them on (DiscBaseValue).
                            var dRate = _fmcgCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FMCGCols.Gross.ToString()));
                            rowData.AssignKeyValue(FCols.DiscRate.ToString(), dRate);
                            rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), decimal.Zero);

                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "DiscPerPiece":
                            // This is the reverse of the DiscRate case: entering a per-piece
                            // discount clears a positive DiscRate.
                            if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()) > decimal.Zero)
                            {
                                rowData.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBV(_configData);
                            _fmcgCalHelper.AssignCashCardValues(_configData);
                            break;
                        case nameof(FCols.AddlDiscRate):
                            // A zero AddlDiscRate clears AddlDisc. This case recalculates with the
                            // first two flags on, unlike the other discount cases.
                            if (rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString()).Equals(decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.AddlDisc.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case nameof(FCols.AddlDisc):
                            // The rate is derived from the amount against DiscBaseValue with its
                            // flag false; the SchDisc case passes true.
                            var addlDRate = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDisc.ToString()), _fmcgCalHelper.DiscBaseValue(rowData, _configData._headerData, false));
                            rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), addlDRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case nameof(FMCGCols.SchDiscRate):
                            if (rowData.GetDecimalTValue(FMCGCols.SchDiscRate.ToString()).Equals(decimal.Zero))
                            {
                                rowData.AssignKeyValue(FMCGCols.SchDisc.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case nameof(FMCGCols.SchDisc):
                            var schDRate = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(FMCGCols.SchDisc.ToString()), _fmcgCalHelper.DiscBaseValue(rowData, _configData._headerData, true));
                            rowData.AssignKeyValue(FMCGCols.SchDiscRate.ToString(), schDRate);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);

                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;

                        case "GMD":
                            // GMD values are always recalculated on the row. The totals run only
                            // when CheckTransactionType returns true for the edit details.
                            _fmcgCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, bfd);
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Only header buttons are handled; body button columns go straight to the base. Each
        /// header button calls one private process. PC replaces the whole _configData with what
        /// PartyCreationProcess returns.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {

                        case nameof(FCols.ChargesDeductions):
                            ChargesDeductionsProcess();
                            break;
                        case nameof(FCols.BillsAdjustment):
                            BAButtonProcess();
                            break;
                        case nameof(FOtherTabs.Pay):
                            PaymentsProcess();
                            break;
                        case nameof(FMCGCols.CS):
                            BtnCustomerSearch();
                            break;
                        case nameof(FMCGCols.CC):
                            BtnCustomerCreation();
                            break;
                        case nameof(FMCGCols.DiscPersFill):
                            DiscPercentageFillButtonProcess();
                            break;
                        case nameof(FCols.DiscAmountFill):
                            DiscAmountFillButtonProcess();
                            break;
                        case nameof(FMCGCols.DA):
                            DocumentAttachmentProcess();
                            break;
                        case nameof(FMCGCols.AddlDiscPersFill):
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case nameof(FMCGCols.AddlDiscAmountFill):
                            AddlDiscAmountFillButtonProcess();
                            break;
                        case nameof(FMCGCols.SplDiscPersFill):
                            SpecialDiscPercentageFillButtonProcess();
                            break;
                        case nameof(FMCGCols.SplDiscAmountFill):
                            SpecialDiscAmountFillButtonProcess();
                            break;
                        case nameof(FMCGCols.CopyVNoFill):
                            CopyVNoFillProcess();
                            break;
                        case nameof(FMCGCols.PC):
                            _configData = _fth.PartyCreationProcess(_configData);                            
                            break;
                        case nameof(FCols.HSNSummary):
                            // This uses the private summary builder with its window shown, not the
                            // helper version used for printing.
                            GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case nameof(FMCGCols.GenerateBatch):
                            BatchGenerationButtonProcess();
                            break;
                        case nameof(FMCGCols.EWaybillDetails):
                            var validation = false;
                            // The value returned from the details window replaces _eWaybillDict;
                            // the validation flag it sets is not read.
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out validation);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Only header checkboxes are handled; the base handler runs afterwards in every case.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case nameof(FMCGCols.Inclusive):
                            var itemsList = _dexph.GetBodyDataSource(bfd).ToList();
                            // Rows are recalculated only when the grid has at least one row.
                            if (itemsList != null && itemsList.Count > 0)
                            {
                                _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            }
                            break;
                        case nameof(FMCGCols.IsEInvoice):
                            var colName = FCols.VoucherCode.ToString();
                            if(FMData.MenuItemId == 6205 || FMData.BaseMenuItemId == 6205)
                            {
                                colName = "ToBranchId";
                            }
                            // When IsEInvoice is on, party details and the tax class description
                            // are filled. When it is off, TransReqValsHelper reassigns the party
                            // details.
                            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                            {
                                _einHelper.PartyDetailsGettingProcess(_configData._headerData, colName);
                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);

                                // Rows are recalculated only for a new entry, with edit, view and
                                // reprint ids all zero. Ticking the box on a saved transaction
                                // therefore leaves its figures alone.
                                if(_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0 && _configData._editTransDetails._ReprintTransId == 0)
                                {
                                    _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                                }
                            }
                            else
                            {
                                new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, colName);
                            }
                            break;

                        case nameof(FMCGCols.IsEWaybill):
                            // The e-invoice and e-waybill header columns are added first, then the
                            // defaults are filled using the same 6205 key rule.
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            var eID = FCols.VoucherCode.ToString();
                            if (FMData.MenuItemId.Equals(6205) || FMData.BaseMenuItemId.Equals(6205))
                            {
                                eID = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, eID);
                            break;
                        case nameof(FMCGCols.CalcAllDiscByGross):
                            _fmcgCalHelper.FMCGCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Spreads the header SplDiscAmount over the Body rows as SchDisc, sets each SchDiscRate
        /// from its share and recalculates each row. It then refreshes grid summaries and totals
        /// and resets SplDiscAmount to zero. An empty grid changes nothing, and the header amount
        /// stays as typed.
        /// </summary>
        private void SpecialDiscAmountFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            if (oiList != null && oiList.Count > 0)
            {
                // Despite their names, discRate and addlDiscRate hold the first row's Disc and
                // AddlDisc amounts, not rates.
                var discRate = oiList[0].GetDecimalTValue(FCols.Disc.ToString());
                var addlDiscRate = oiList[0].GetDecimalTValue(FCols.AddlDisc.ToString());

                // Rows are read as Gross - Disc, so the special discount is spread on the amount
                // left after the first discount. A single row's base also takes off its AddlDisc.
                var dscTotalRate = discRate + addlDiscRate;

                if (oiList.Count == 1)
                {
                    var chosenPatient = oiList[0];
                    var tnetAmt = chosenPatient.GetDecimalTValue(FMCGCols.Gross.ToString()) - dscTotalRate;
                    oiList[0].AssignKeyValue(FMCGCols.SchDisc.ToString(), _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                    
                    var discRte = new FMCGTransHelper().DiscRateCalculation(oiList[0].GetDecimalTValue(FMCGCols.SchDisc.ToString()), tnetAmt);
                    oiList[0].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), discRte);

                    _fmcgCalHelper.AccERPCalculations(bfd, oiList[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // Calculate Sum of Total 
                    var tSum = oiList.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - oiList.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    // Example with two rows: Gross 100 and 300 with Disc 0 and 100 give row totals
                    // 100 and 200, so tSum is 300. A SplDiscAmount of 60 then sets SchDisc to 20
                    // and 40. If tSum is 0, no row changes, but the totals still run and the
                    // header amount is still reset.
                    if (tSum != 0)
                    {
                        for (int i = 0; i < oiList.Count; i++)
                        {
                            // Calculate Each Row Total Value
                            var rowTotal = oiList[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - oiList[i].GetDecimalTValue(FCols.Disc.ToString());
                            // Get Special Discount
                            oiList[i].AssignKeyValue(FMCGCols.SchDisc.ToString(), (rowTotal / tSum) * _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                            // Calculate Special Discount Rate
                            var discRte = new FMCGTransHelper().DiscRateCalculation(oiList[i].GetDecimalTValue(FMCGCols.SchDisc.ToString()), rowTotal);
                            oiList[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), discRte);

                            _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
                        }
                    }
                }

                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

                _configData._headerData.AssignKeyValue(FMCGCols.SplDiscAmount.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Uses the same spread as the special discount, but takes AddlDiscAmount into AddlDisc and
        /// AddlDiscRate. Here a single row's base is Gross minus Disc as well, with nothing else
        /// taken off.
        /// </summary>
        private void AddlDiscAmountFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            if (oiList != null && oiList.Count > 0)
            {
                if (oiList.Count == 1)
                {
                    var chosenPatient = oiList[0];
                    var totalAmt = chosenPatient.GetDecimalTValue(FMCGCols.Gross.ToString()) - oiList[0].GetDecimalTValue(FCols.Disc.ToString());
                    oiList[0].AssignKeyValue(FCols.AddlDisc.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    var discRate = new FMCGTransHelper().DiscRateCalculation(oiList[0].GetDecimalTValue(FCols.AddlDisc.ToString()), totalAmt);
                    oiList[0].AssignKeyValue(FCols.AddlDiscRate.ToString(), discRate);

                    _fmcgCalHelper.AccERPCalculations(bfd, oiList[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // Calculate Sum of Total 
                    var tSum = oiList.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - oiList.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    // Example: rows whose Gross minus Disc is 150 and 50 give tSum 200. An
                    // AddlDiscAmount of 40 then sets AddlDisc to 30 and 10.
                    if (tSum != 0)
                    {
                        for (int i = 0; i < oiList.Count; i++)
                        {
                            // Calculate Each Row Total Value
                            var rowTotal = oiList[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - oiList[i].GetDecimalTValue(FCols.Disc.ToString());
                            // Get Additional Discount
                            oiList[i].AssignKeyValue(FCols.AddlDisc.ToString(), (rowTotal / tSum) * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                            // Calculate Additional Discount Rate
                            var discRate = new FMCGTransHelper().DiscRateCalculation(oiList[i].GetDecimalTValue(FCols.AddlDisc.ToString()), rowTotal);
                            oiList[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), discRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
                        }
                    }
                }

                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Spreads DiscAmount by each row's share of Gross alone, since this is the first discount
        /// and nothing comes off before it. Example: Gross 200 and 600 with DiscAmount 80 give Disc
        /// 20 and 60. A Gross total of 0 leaves the rows unchanged, while the totals and the header
        /// reset still run.
        /// </summary>
        private void DiscAmountFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            if (oiList != null && oiList.Count > 0)
            {
                if (oiList.Count == 1)
                {
                    oiList[0].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    var discRate = new FMCGTransHelper().DiscRateCalculation(oiList[0].GetDecimalTValue(FCols.Disc.ToString()), oiList[0].GetDecimalTValue(FMCGCols.Gross.ToString()));
                    oiList[0].AssignKeyValue(FCols.DiscRate.ToString(), discRate);

                    _fmcgCalHelper.AccERPCalculations(bfd, oiList[0], _configData._headerData, false, true, false);
                }
                else
                {
                    // Calculate Sum of Total 
                    var tSum = oiList.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString()));
                    if (tSum != 0)
                    {
                        for (int i = 0; i < oiList.Count; i++)
                        {
                            // Get Discount
                            oiList[i].AssignKeyValue(FCols.Disc.ToString(), (oiList[i].GetDecimalTValue(FMCGCols.Gross.ToString()) / tSum) * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            // Calculate Discount Rate
                            var discRate = new FMCGTransHelper().DiscRateCalculation(oiList[i].GetDecimalTValue(FCols.Disc.ToString()), oiList[i].GetDecimalTValue(FMCGCols.Gross.ToString()));
                            oiList[i].AssignKeyValue(FCols.DiscRate.ToString(), discRate);

                            _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
                        }
                    }
                }

                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Needs a branch. A row is added only when the batch window closes with OK. The window's
        /// header values are copied first, and the purchase rate and discount fields then overwrite
        /// the row's rate and discount columns, and the window's product (ProductId) is the row's
        /// FIProductId.
        /// </summary>
        private void BatchGenerationButtonProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id > 0)
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                var oiList = new FIDevExpHelper().GetBodyDataSource(bfd);
                // The batch window gets the branch id and the current body rows. It is disposed
                // when the block ends, after its OK result and header values have been read.
                using (FMCGCreateBatchWin _cWin = new FMCGCreateBatchWin(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id, oiList, 1, true))
                {
                    if (_cWin.cwin.OKClicked)
                    {
                        // The new row starts from the Body grid's default dictionary, so every
                        // body column key exists before values are copied in.
                        FTransDynamicData ftransData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        // Each header entry of the batch window is copied by key. The assignments
                        // below then overwrite the rate, discount, product and date keys.
                        for (int i = 0; i < _cWin._configData._headerData._MyDict.Count; i++)
                        {
                            var chosenList = _cWin._configData._headerData._MyDict.ElementAt(i);
                            ftransData.AssignKeyValue(chosenList.Key, chosenList.Value);
                        }

                        var expiryDate = _cWin._configData._headerData.GetDateTimeTValue(FMCGCols.ExpiryDate.ToString());
                        // The expiry date is stored as yyyy-MM-dd text.
                        var expd = expiryDate.ToString("yyyy-MM-dd");

                        var manufactDt = _cWin._configData._headerData.GetDateyyyyMMddTValue(FMCGCols.MFGDate.ToString());

                        ftransData.AssignKeyValue(FMCGCols.CaseRate.ToString(), _cWin._configData._headerData.GetDecimalTValue(FMCGCols.CasePRate.ToString()));
                        ftransData.AssignKeyValue(FMCGCols.PieceRate.ToString(), _cWin._configData._headerData.GetDecimalTValue(FMCGCols.PiecePRate.ToString()));
                        ftransData.AssignKeyValue(FCols.DiscRate.ToString(), _cWin._configData._headerData.GetDecimalTValue(FMCGCols.PDiscRate.ToString()));
                        ftransData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), _cWin._configData._headerData.GetDecimalTValue(FMCGCols.PDiscPerPiece.ToString()));
                        ftransData.AssignKeyValue(FCols.FIProductId.ToString(), _cWin._configData._headerData.GetCMDTValue(FCols.ProductId.ToString()));
                        ftransData.AssignKeyValue(FMCGCols.MFGDate.ToString(), manufactDt.ToString());

                        ftransData.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), expd);

                        var productGroup = ftransData.GetCMDTValue(FCols.ProductGroupId.ToString());
                        // The new group id is added to the grid's combo list only when its Id is
                        // above zero; the batch below follows the same rule and also passes its
                        // Tag text.
                        if (productGroup.Id > 0)
                        {
                            var groupCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.ProductGroupId.ToString())).FirstOrDefault();
                            if (groupCol != null)
                            {
                                _dexph.AddComboItemToComboBoxList(bfd, productGroup.Id, groupCol.ColumnName, string.Empty, groupCol.MstTypeGroup.Id);
                            }
                        }

                        var batch = ftransData.GetCMDTValue(FMCGCols.BatchId.ToString());
                        if (batch.Id > 0)
                        {
                            var batchCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.BatchId.ToString())).FirstOrDefault();
                            var batchTag = string.Empty;
                            if (batch.Tag != null)
                            {
                                batchTag = batch.Tag.ToString();
                            }
                            if (batchCol != null)
                            {
                                _dexph.AddLookupComboItemToComboBoxList(bfd, batch.Id, batchCol.ColumnName, batchTag, batchCol.MstTypeGroup.Id, ftransData);
                            }
                        }

                        // The row is calculated with the first two flags before it is added to the
                        // grid, and the totals follow.
                        _fmcgCalHelper.AccERPCalculations(bfd, ftransData, _configData._headerData, true, true, false);
                        _dexph.AddItemsToSource(bfd, ftransData);

                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Failed, "Branch should not be empty.");
            }
        }


        /// <summary>
        /// Makes a header column's UI element read-only. Nothing happens when the column or its
        /// element is missing.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            var data = _configData._headerData.GetValue(colName);
            if (data != null)
            {
                if (data.Element != null)
                {
                    new FV2DesignerHelper().GetUIElementAndSetReadOnly(data.Element);
                }
            }
        }

        /// <summary>
        /// Copies from the voucher number typed in CopyVNo, then refreshes party details and
        /// balance. Totals are recomputed with CalculateBV and the cash and card values.
        /// </summary>
        private void CopyVNoFillProcess()
        {
            new FMCGCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FMCGCols.CopyVNo.ToString()), FMData, _configData);
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _fmcgh.GetPartyDetails(_configData);
            _fmcgh.GetPartyBalance(_configData);
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBV(_configData);
            _fmcgCalHelper.AssignCashCardValues(_configData);
        }

        /// <summary>
        /// Opens the charges window in mode 1 for credit and debit notes and mode 2 for
        /// SMFctryPressG2, judged on the base menu item when there is one. Other menu items do
        /// nothing. Totals and line-wise costs are recalculated inside the using block, while the
        /// window object still exists.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            var menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }

            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMCreditNote))
                   || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMDebitNote)))
            {
                using (FChargesDeductionsUC chargesWindow = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                    _fmcgCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMFctryPressG2)))
            {
                using (FChargesDeductionsUC chargesWindow = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                    _fmcgCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                }
            }
        }

        /// <summary>
        /// Chooses the same modes as the charges window, but only the totals are recalculated;
        /// line-wise costs are not.
        /// </summary>
        private void PaymentsProcess()
        {
            var menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }

            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMCreditNote))
                   || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMDebitNote)))
            {
                using (FPayments _paymentsWindow = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SMFctryPressG2)))
            {
                using (FPayments _paymentsWindow = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                }
            }
        }

        /// <summary>
        /// The search window is created and disposed; this method reads nothing back from it.
        /// </summary>
        private void BtnCustomerSearch()
        {
            using (FCustomerSearch _customerSearchWindow = new FCustomerSearch(_configData._headerData))
            {
            }
        }

        /// <summary>
        /// Body rows are grouped by HSN plus CGST, SGST and IGST rate, so one HSN with two rates
        /// makes two summary lines. Charges and deductions with a ValueincBal above zero are added
        /// as separate lines. With showWindow false, the summary data is stored in the header for
        /// printing and no window is shown.
        /// </summary>
        private void GetTaxSummaryDetailsByHSN(FTransFeaturesData configData, bool showWindow)
        {
            // Despite its name, hsnSummaryWindow2 is the grid helper used to read and fill grids,
            // not a window.
            var hsnSummaryWindow2 = new FIDevExpHelper();
            var fdh = new LandevelDesignerHelper();
            using (FMCGHSNTaxSummaryButtonUC _hsnSummaryWindow = new FMCGHSNTaxSummaryButtonUC(configData._headerData))
            {

                var bfd = fdh.GetBFD(FTabs.Body.ToString(), configData);
                BFD fBfd = fdh.GetBFD(FTabs.TaxSummaryHSN.ToString(), _hsnSummaryWindow._configData);

                // The summary grid is emptied first, so each call rebuilds it from scratch.
                hsnSummaryWindow2.ClearBodyDataSource(fBfd, _hsnSummaryWindow._configData._editTransDetails._EditTransId);

                var itemsList = hsnSummaryWindow2.GetBodyDataSource(bfd);
                // Distinct on the anonymous type compares all four fields by value, giving one key
                // per HSN and rate set. Example: three rows with the same HSN at 9/9/0, 9/9/0 and
                // 6/6/0 give two keys.
                var hsnList = itemsList.Select(x => new { HSN = x.GetStringTValue(FCols.HSNCode.ToString()), CGSTRate = x.GetDecimalTValue(FCols.CGSTRate.ToString()), SGSTRate = x.GetDecimalTValue(FCols.SGSTRate.ToString()), IGSTRate = x.GetDecimalTValue(FCols.IGSTRate.ToString()) }).Distinct().ToList();

                for (int i = 0; i < hsnList.Count; i++)
                {
                    List<FTransDynamicData> rowsForHSNSummary = itemsList.Where(x => x.GetStringTValue(FCols.HSNCode.ToString()).Equals(hsnList[i].HSN) && x.GetDecimalTValue(FCols.CGSTRate.ToString()).Equals(hsnList[i].CGSTRate) && x.GetDecimalTValue(FCols.SGSTRate.ToString()).Equals(hsnList[i].SGSTRate) && x.GetDecimalTValue(FCols.IGSTRate.ToString()).Equals(hsnList[i].IGSTRate)).ToList();
                    if (rowsForHSNSummary != null && rowsForHSNSummary.Count > 0)
                    {
                        FTransDynamicData fTData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(hsnSummaryWindow2.GetBodyDict(fBfd)));
                        fTData.AssignKeyValue(FCols.HSNCode.ToString(), rowsForHSNSummary[0].GetStringTValue(FCols.HSNCode.ToString()));
                        // The UOM name and the rates come from the group's first row. Rates match
                        // across the group by construction; UOM need not.
                        fTData.AssignKeyValue(FCols.UOMId.ToString(), rowsForHSNSummary[0].GetCMDTValue(FCols.UOMId.ToString()).Name);

                        fTData.AssignKeyValue(FCols.NetAmount.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.NetAmount.ToString())));
                        fTData.AssignKeyValue(FCols.TaxableAmount.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.TaxableAmount.ToString())));

                        // QtyInBU is summed when the summary row has that key; otherwise Quantity
                        // is summed instead.
                        if (fTData._MyDict.ContainsKey("QtyInBU"))
                        {
                            fTData.AssignKeyValue("QtyInBU", rowsForHSNSummary.Sum(x => x.GetDecimalTValue("QtyInBU")));
                        }
                        else
                        {
                            fTData.AssignKeyValue(FCols.Quantity.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString())));
                        }

                        fTData.AssignKeyValue(FCols.CGSTAmount.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.CGSTAmount.ToString())));
                        fTData.AssignKeyValue(FCols.CGSTRate.ToString(), rowsForHSNSummary[0].GetDecimalTValue(FCols.CGSTRate.ToString()));
                        fTData.AssignKeyValue(FCols.SGSTAmount.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.SGSTAmount.ToString())));
                        fTData.AssignKeyValue(FCols.SGSTRate.ToString(), rowsForHSNSummary[0].GetDecimalTValue(FCols.SGSTRate.ToString()));
                        fTData.AssignKeyValue(FCols.IGSTAmount.ToString(), rowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.IGSTAmount.ToString())));
                        fTData.AssignKeyValue(FCols.IGSTRate.ToString(), rowsForHSNSummary[0].GetDecimalTValue(FCols.IGSTRate.ToString()));

                        hsnSummaryWindow2.AddItemsToSource(fBfd, fTData);
                    }
                }

                var ourCDList = new List<FTransDynamicData>();
                // Charges and deductions are read only when the header's ChargesDeductionsTaxList
                // holds an FTransFeaturesData, whose Footer grid has the rows.
                if(configData._headerData.GetTValue(FCols.ChargesDeductionsTaxList.ToString()) != null)
                {
                    if(configData._headerData.GetTValue(FCols.ChargesDeductionsTaxList.ToString()) is FTransFeaturesData)
                    {
                        FTransFeaturesData item = (FTransFeaturesData) configData._headerData.GetTValue(FCols.ChargesDeductionsTaxList.ToString());
                        var fBfd2 = new LandevelDesignerHelper().GetBFD(FTabs.Footer.ToString(), item);

                        ourCDList = hsnSummaryWindow2.GetBodyDataSource(fBfd2).ToList();
                    }
                }

                if(ourCDList != null && ourCDList.Count > 0)
                {
                    // ValueincBal above zero only picks the keys. The rows for each key are then
                    // taken from the full list, so a row with ValueincBal of zero that shares a
                    // key is summed in too.
                    var cdList1 = ourCDList.Where(x => x.GetDecimalTValue(FCols.ValueincBal.ToString()) > 0).ToList();
                    var cdHSNList = cdList1.Select(x => new { HSN = x.GetStringTValue(FCols.HSNCode.ToString()), CGSTRate = x.GetDecimalTValue(FCols.CGSTPer.ToString()), SGSTRate = x.GetDecimalTValue(FCols.SGSTPer.ToString()), IGSTRate = x.GetDecimalTValue(FCols.IGSTPer.ToString()) }).Distinct().ToList();

                    for (int i = 0; i < cdHSNList.Count; i++)
                    {
                        List<FTransDynamicData> cdRowsForHSNSummary = ourCDList.Where(x => x.GetStringTValue(FCols.HSNCode.ToString()).Equals(cdHSNList[i].HSN) && x.GetDecimalTValue(FCols.CGSTPer.ToString()).Equals(cdHSNList[i].CGSTRate) && x.GetDecimalTValue(FCols.SGSTPer.ToString()).Equals(cdHSNList[i].SGSTRate) && x.GetDecimalTValue(FCols.IGSTPer.ToString()).Equals(cdHSNList[i].IGSTRate)).ToList();
                        if (cdRowsForHSNSummary != null && cdRowsForHSNSummary.Count > 0)
                        {
                            FTransDynamicData fTData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(hsnSummaryWindow2.GetBodyDict(fBfd)));
                            fTData.AssignKeyValue(FCols.HSNCode.ToString(), cdRowsForHSNSummary[0].GetStringTValue(FCols.HSNCode.ToString()));

                            // Charge columns map onto summary columns: TotalAmt to NetAmount,
                            // NettAmt to TaxableAmount, each Amt to its amount and each Per to its
                            // rate. No UOM or quantity is set.
                            fTData.AssignKeyValue(FCols.NetAmount.ToString(), cdRowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.TotalAmt.ToString())));
                            fTData.AssignKeyValue(FCols.TaxableAmount.ToString(), cdRowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.NettAmt.ToString())));

                            fTData.AssignKeyValue(FCols.CGSTAmount.ToString(), cdRowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.CGSTAmt.ToString())));
                            fTData.AssignKeyValue(FCols.CGSTRate.ToString(), cdRowsForHSNSummary[0].GetDecimalTValue(FCols.CGSTPer.ToString()));
                            fTData.AssignKeyValue(FCols.SGSTAmount.ToString(), cdRowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.SGSTAmt.ToString())));
                            fTData.AssignKeyValue(FCols.SGSTRate.ToString(), cdRowsForHSNSummary[0].GetDecimalTValue(FCols.SGSTPer.ToString()));
                            fTData.AssignKeyValue(FCols.IGSTAmount.ToString(), cdRowsForHSNSummary.Sum(x => x.GetDecimalTValue(FCols.IGSTAmt.ToString())));
                            fTData.AssignKeyValue(FCols.IGSTRate.ToString(), cdRowsForHSNSummary[0].GetDecimalTValue(FCols.IGSTPer.ToString()));

                            hsnSummaryWindow2.AddItemsToSource(fBfd, fTData);
                        }
                    }
                }

                if (showWindow)
                {
                    _hsnSummaryWindow.cwin.ShowDialog();
                }
                else
                {
                    // The window's config data is stored in the header before the using block
                    // disposes the window.
                    configData._headerData.AssignKeyValue(FCols.HSNSummaryList.ToString(), _hsnSummaryWindow._configData);
                }
            }
        }

        /// <summary>
        /// Passes the AccountId header column definition, or null when there is none, along with
        /// the header and config data; nothing is read back here.
        /// </summary>
        private void BtnCustomerCreation()
        {
            var colData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
            using (FCustomerCreation _customerCreationWindow = new FCustomerCreation(_configData._headerData, colData, _configData))
            {
            }
        }


        /// <summary>
        /// Line-wise costs are recalculated inside the using block for the Body grid.
        /// </summary>
        private void ImportCostsProcess()
        {
            using (FImportCostsUC _importCostsWindow = new FImportCostsUC(_configData._headerData, _configData._editTransDetails))
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _fmcgCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
            }
        }

        /// <summary>
        /// The pending type is Sup2Pur for FIPurchaseReturns, after the base menu item is
        /// substituted, and Pur2Sup otherwise. Both give a number string, so the window always
        /// opens. Afterwards the bill value and balance are recalculated and the bill-adjustment
        /// columns are made read-only.
        /// </summary>
        private void BAButtonProcess()
        {
            var menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }

            var pType = string.Empty;
            if (menuItemId == (int)CalroVio.Enums.MenuItemId.FIPurchaseReturns)
            {
                pType = Convert.ToInt32(PendingType.Sup2Pur).ToString();
            }
            else
            {
                pType = Convert.ToInt32(PendingType.Pur2Sup).ToString();
            }

            if (!string.IsNullOrEmpty(pType))
            {
                using (FBillsAdjustments _billAdjustWindow = new FBillsAdjustments(_configData._headerData, pType, _configData._editTransDetails))
                {
                    new FMCGCalculationHelper().CalculateBillValueAndBalance(_configData);
                    _viewModel.ReadOnlyBARelatedColumns(_configData);
                }
            }
        }

        /// <summary>
        /// Writes the header DiscPercentage into every row's DiscRate and recalculates each row and
        /// the totals. The header value is then reset to zero, and the two fill methods below work
        /// the same way for their own columns.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < oiList.Count; i++)
            {
                oiList[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
            }

            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), decimal.Zero);
        }

        /// <summary>
        /// Same steps for AddlDiscPercentage into each row's AddlDiscRate; the header value is
        /// reset afterwards.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < oiList.Count; i++)
            {
                oiList[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
            }

            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), decimal.Zero);
        }

        /// <summary>
        /// Same steps for SplDiscPercentage into each row's SchDiscRate; the header value is reset
        /// afterwards.
        /// </summary>
        private void SpecialDiscPercentageFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var oiList = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < oiList.Count; i++)
            {
                oiList[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), _configData._headerData.GetDecimalTValue(FMCGCols.SplDiscPercentage.ToString()));
                _fmcgCalHelper.AccERPCalculations(bfd, oiList[i], _configData._headerData, false, true, false);
            }

            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

            _configData._headerData.AssignKeyValue(FMCGCols.SplDiscPercentage.ToString(), decimal.Zero);
        }

        /// <summary>
        /// The attachment window is created and disposed; nothing is read back from it.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC _docAttachmentWindow = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }

        #endregion

        #region Events

        // Window Load Events

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the header ProductGroupId combo is handled. Its list is loaded once, while
            // ItemsSource is still null, so later loads keep the existing list.
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "ProductGroupId")
            {
                var cb = sender as ComboBox;
                if(cb != null)
                {
                    if(cb.ItemsSource == null)
                    {
                        cb.ItemsSource = _fmcgh.GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.ProductG));
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        #endregion


        #region Import Methods

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        /// <summary>
        /// The import process runs first, then the base, and the base's result is returned.
        /// </summary>
        public override int BrowseAndImport(Window win)
        {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }



        /// <summary>
        /// Loads master data for all grids using _viewModel._ifd, which BrowseAndImportProcess
        /// sets. Each row is then recalculated with all three flags, the list is rebound to the
        /// grid, and the totals are computed.
        /// </summary>
        private void ImportCalculationProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var itemsList = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < itemsList.Count; i++)
            {
                // If either CaseRate or PieceRate is zero, batch purchase details fill the row.
                // Only rows with both rates set take the imported-value details instead.
                if (itemsList[i].GetDecimalTValue(FMCGCols.CaseRate.ToString()) == decimal.Zero
                       || itemsList[i].GetDecimalTValue(FMCGCols.PieceRate.ToString()) == decimal.Zero)
                {
                    _fmcgh.GetBatchDetailsForPurchase(itemsList[i]);
                }
                else
                {
                    _fmcgh.GetBatchCFDetailsForPurchaseImport(itemsList[i]);
                }

                _fmcgCalHelper.AccERPCalculations(bfd, itemsList[i], _configData._headerData, true, true, true);
            }

            _dexph.AssignItemSourceToDataGrid(bfd, itemsList);

            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
        }



        /// <summary>
        /// The bodyDataSource argument is not read. Body totals are carried to the header, then the
        /// two-step totals run; always returns 0.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);

            return 0;
        }



        /// <summary>
        /// Gets the import features; when there are no header columns, a message is shown instead.
        /// Otherwise columns are rebuilt from the current _configData and prepared for import. A
        /// non-empty result redesigns the screen and binds the Body grid to its table's default
        /// view; an empty one refreshes. The passed window is closed on every path.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess fip = new LandevelImportProcess();
            var ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                _configData = fip.TransactionImportColumnsPreparation(ifd, new FMCGScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);

                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    // _ifd is set after ImportDesignProcess because that call creates a new view
                    // model, which would drop a value set earlier.
                    _viewModel._ifd = ifd;

                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;

                    // The header gains _MenuItemId and an _EditTransId of 0 after the redesign, so
                    // the imported data is treated as a new entry.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.NumericValue.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.NumericValue.ToString(), 0);

                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Failed, "Import Columns Not found.");
            }

            win.Close();
        }

        /// <summary>
        /// Recreates the validation helper, view model, designer and window from the
        /// import-prepared _configData, which is kept. Branch id and preferences are applied again
        /// in the constructor's order, then main window visibility is adjusted for import.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();

            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        /// <summary>
        /// Saves through the import process with the stored import features; always returns 0.
        /// </summary>
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        #endregion


    }
}
