/*
 * Runs the additional-shares screen on top of LoansMasterTransactionUC. A transaction here is a
 * header with a member, a count of additional shares and a per-share value. Save and update join
 * the generic transaction query with a member shares ledger insert built from those header values,
 * and send the text to the database helper as one batch. Edit, view and focus-loss handlers
 * refresh the member share details and the computed share value in the header. The save, print and
 * update paths all run ValidTransaction before anything is written.
 */
using System;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using PririTix;
using PririTix.Helpers;
using PririTix.Transactions;
using System.Text;
using System.Windows.Input;

namespace PririTix
{
    public class Soc_AdditionalSharesUC : LoansMasterTransactionUC
    {

        #region Declarations

        /// <summary>
        /// Pending and posting rules for this screen: the design class's list, followed by any
        /// entries already on _configData. The validators, the common query, the update query,
        /// pending-id filling and delete all read it.
        /// </summary>
        System.Collections.Generic.List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion

        #region Constructor

        public Soc_AdditionalSharesUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The base constructor has already run, so _configData exists when the design class
            // builds the rules from it; entries already on _configData are appended after the
            // design's own.
            screenFunctionalityList = new Soc_AdditionalSharesDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Mode None turns off Tab-key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Overrides

        #region Quick Footer Events

        /// <summary>
        /// Only forwards to the base handler; any load-time behaviour comes from there.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region ContextMenu
        /// <summary>
        /// Only the MemberId column gets a menu, built from the header data; a null column or any
        /// other column yields null.
        /// </summary>
        public override System.Windows.Controls.ContextMenu HeaderLabelContextMenu(CalveRel.Constants.TransColumnPropertiesData colData)
        {
            if (colData != null)
            {
                if (colData.ColumnName == nameof(SocERPCols.MemberId))
                {
                    return _ctxtH.MemberColumnContextMenu(colData, _configData._headerData);
                }
            }
            return null;
        }
        #endregion



        #region Validation

        /// <summary>
        /// The checks run left to right and stop at the first false. They are: base rules,
        /// financial accounts and inventory postings against the functionality list, then pending
        /// balance (Products menu id, Amount column), pending set-off, BA values and amount
        /// adjustment. Any single failure makes the result false.
        /// </summary>
        public override bool ValidTransaction()
        {

            #region Save Mode

            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData,screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
            {
                if(_valHel.PendingBalanceQtyValidation(FMData, _configData,Convert.ToInt32(Enums.MenuItemId.Products), SocERPCols.Amount.ToString()) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData))
                {
                    return true;
                }
            }
            #endregion

            return false;
        }

        #endregion

        #region Save Functionality

        #region Save

        /// <summary>
        /// Clears the form only when SaveProcess succeeds; the returned 1 does not depend on that
        /// outcome.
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
        /// Save Transaction
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // Returns the database helper's message, or null when CheckTransId rejects
            // _viewModel._transId. The common query is built before that check, so it is still
            // built on the null path.
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder transactionDataQuery = new StringBuilder();
                transactionDataQuery.AppendLine(commonQuery);
                // Appends one member shares ledger row for the transaction. The member id comes
                // from the header MemberId value, and AdditionalShares and EachShare are read as
                // integers, with the fixed arguments 1 and 0 between them. For example, 5
                // additional shares at 100 each passes 5 and 100.
                transactionDataQuery.AppendLine(_qh.GetMemberSharesLedgerInsertQuery(_viewModel._transId, _configData._headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id, 1, _configData._headerData.GetIntTValue(SocERPCols.AdditionalShares.ToString()), 0, _configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString())));

                // The common and ledger statements go to TransactionSaveProcess as one text, with
                // the transaction id, menu item id and voucher method.
                string message = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(transactionDataQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(message);
                return message;
            }
            return null;
        }

        /// <summary>
        /// Validates first, then sets the auth value on the B body tab from the header Amount
        /// column before saving. Returns true only when validation passes and SavingTransaction
        /// returns an empty string. A null or non-empty message shows the information box and
        /// returns false. A failed validation returns false without that box.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                FI_TransDesigner.TransData.BFD _bfdObj = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                _socCalHelper.SetAuthValueForDirectScreens(_bfdObj, _configData._headerData, SocERPCols.Amount.ToString());

                #region Save

                string message = string.Empty;
                message = SavingTransaction(voucherMethod);
                // The null test keeps the rejected-id case apart from success: only an exactly
                // empty message counts as saved.
                if (message != null && string.IsNullOrEmpty(message))
                {
                    _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }

                #endregion
            }

            return false;
        }

        #endregion

        #region PrintAfterSave

        /// <summary>
        /// Prints only after a successful save and a passing CheckTransIdBeforePrint on the current
        /// id, series and number, then clears the form. The result is true in every case, so it
        /// does not tell the caller whether anything was saved or printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FI_TransDesigner.Helpers.LandevelTransPrintProcess _fTransPrint = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                _fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #endregion

        #region Update Functionality 

        /// <summary>
        /// Refreshes only after a successful update; 0 is returned either way.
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
        /// The gates run in order: an edit id above zero, ValidTransaction, the edit process's
        /// pre-update check for that id and category, then a reason window that must return a
        /// reason above zero and non-empty comments. A failed gate returns false without this
        /// method showing a box. Only a database message after the batch runs shows the information
        /// box.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    var _isValid = new FI_TransDesigner.Helpers.LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);
                    if (_isValid)
                    {
                        FI_TransDesigner.Helpers.FTransUpdateHelper ftransUpdateHelperObj = new FI_TransDesigner.Helpers.FTransUpdateHelper();
                        FI_TransDesigner.OtherWindows.V2UpdateTransWindow window = ftransUpdateHelperObj.UpdateTransactionReasonProcess();

                        if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                        {
                            FI_TransDesigner.TransData.BFD _bfdObj = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                            _socCalHelper.SetAuthValueForDirectScreens(_bfdObj, _configData._headerData, SocERPCols.Amount.ToString());

                            StringBuilder updatetransactionDataQuery = new StringBuilder();
                            // The update batch holds, in order: the generic update statement, the
                            // member shares ledger delete query for the edited id, then a new
                            // ledger insert from the current header under that same id.
                            string Query = new FI_TransDesigner.Helpers.LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window);
                            updatetransactionDataQuery.AppendLine(Query);
                            updatetransactionDataQuery.AppendLine(_qh.GetDeleteMemberSharesLedgerQuery(_configData._editTransDetails._EditTransId));
                            updatetransactionDataQuery.AppendLine(_qh.GetMemberSharesLedgerInsertQuery(_configData._editTransDetails._EditTransId, _configData._headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id, 1, _configData._headerData.GetIntTValue(SocERPCols.AdditionalShares.ToString()), 0, _configData._headerData.GetIntTValue(SocERPCols.EachShare.ToString())));
                            string message = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(updatetransactionDataQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // Unlike save, a null message also counts as success here, because
                            // only IsNullOrEmpty is tested.
                            if (string.IsNullOrEmpty(message))
                            {
                                _viewModel.GetMsgAfterUpdateForSoc_ERP(_configData, FMData);
                                return true;
                            }
                            _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Takes the same update path, then prints with the same call as PrintTransaction before
        /// refreshing; returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FI_TransDesigner.Helpers.LandevelTransPrintProcess _fTransPrint = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                _fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion

        #region Load & Load Data

        #region Delete 

        /// <summary>
        /// Hands delete to the base process with this screen's functionality list and the
        /// showWindow flag; the 0 returned does not reflect the outcome.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Edit

        /// <summary>
        /// After the base loads the transaction, and only when an edit id is set, the header is
        /// refreshed in this order: member share details; the share value, using the
        /// AdditionalShares, EachShare and ShareValue columns; the previous share figure, from
        /// AdditionalShares and NoOfShares; and finally pending ids for header and body.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _qh.GetMemberSharesDetails(_configData._headerData, _configData);
                _qh.CalculateShareValue(SocERPCols.AdditionalShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), _configData._headerData);
                _qh.CalculatePreviousShareInEdit(SocERPCols.AdditionalShares.ToString(), SocERPCols.NoOfShares.ToString(), _configData._headerData);
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);     
            }
        }

        #endregion

        #region View

        /// <summary>
        /// Repeats the edit refresh, keyed on the view id instead, but does not fill pending ids.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _qh.GetMemberSharesDetails(_configData._headerData, _configData);
                _qh.CalculateShareValue(SocERPCols.AdditionalShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), _configData._headerData);
                _qh.CalculatePreviousShareInEdit(SocERPCols.AdditionalShares.ToString(), SocERPCols.NoOfShares.ToString(), _configData._headerData);
            }
        }

        #endregion

        #region Generic Methods Other Than Type

        #region ColumnValueChanged

        /// <summary>
        /// Acts only on header columns, those whose address starts with the H tab name. Leaving
        /// MemberId reloads member share details, leaving AdditionalShares recalculates the share
        /// value, and other columns do nothing here. The base handler runs afterwards in all cases,
        /// and its result is returned.
        /// </summary>
        public override int LostKeyboardFocus(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case nameof(SocERPCols.MemberId):
                            _qh.GetMemberSharesDetails(_configData._headerData, _configData);
                            break;
                        case nameof(SocERPCols.AdditionalShares):
                            _qh.CalculateShareValue(SocERPCols.AdditionalShares.ToString(), SocERPCols.EachShare.ToString(), SocERPCols.ShareValue.ToString(), _configData._headerData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        #endregion

        #endregion


        #endregion

        #endregion

        #endregion

    }
}
