/*
 * Runs the sales order cancellation screen on top of FMCGSalesMasterTransaction and routes its
 * save, print, update, cancel, delete, edit and row-delete actions to shared helpers. The
 * constructor builds screenFunctionalityList, and every action passes that list on to the
 * validation and query helpers. Save and print both go through SaveProcess, which validates,
 * builds the common query and submits it. Update needs an edit transaction id, a pre-update check
 * and a reason with comments. Deleting a row from the menu also removes every body row that shares
 * its FBRNo.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    public class FMCGSalesOrderCancellationUC : FMCGSalesMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Holds the screen's functionality entries: the ones from FMCGSOCDesign followed by any
        /// already held in _configData.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = null;
        public FMCGSalesOrderCancellationUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            var transMenuId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                transMenuId = fmData.BaseMenuItemId;

            // The design entries go in first, and the configuration entries are appended after
            // them, so helpers receive both sets in that order.
            this.screenFunctionalityList = new FMCGSOCDesign(this).Functionality(_configData);
            if (this._configData.screenFunctionalityList != null)
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);

            // Sets WPF tab navigation to None on the tab control, so the Tab key does not cycle
            // focus through the control's children.
            KeyboardNavigation.SetTabNavigation(this._configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Transaction Validation

        public override bool ValidTransaction()
        {
            // The base checks run first. The three helper checks run only if they pass, and &&
            // stops at the first helper check that fails.
            if (base.ValidTransaction())
            {
                long convertTypeCMId = _configData._headerData.GetCMDTValue(FCols.ConvertType.ToString()).Id;

                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.InventoryPostingsValidation(_configData ,screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Save Transaction

        public override int SaveTransaction(int voucherMethod)
        {
            // The method returns 1 whether SaveProcess succeeds or not. Only on success is the
            // form cleared.
            if (SaveProcess(voucherMethod))
            {

                base.TransClearProcess();
                return 1;
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the transaction id is checked, so it is built even when
            // the check fails and null is returned.
            var query = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, screenFunctionalityList);
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(query);

                // The helper's return value is a message string. SaveProcess treats an exactly
                // empty string as success.
                return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);


            }
            // Null means the transaction id check failed, and SaveProcess then reports it as an
            // error.
            return null;
        }


        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var msg = SavingTransaction(voucherMethod);
                // Success requires msg to be "" and not null. For example, null from a failed id
                // check and a non-empty message from the save helper both show the error box.
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                    this._viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        #endregion

        #region Print Transaction
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing happens only after a successful save and only if the saved transaction
                // is found by id, voucher series and voucher number. The HSN tax summary is
                // refreshed just before printing.
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    LandevelTransPrintProcess lProcess = new LandevelTransPrintProcess();
                    lProcess.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        #endregion

        #region UPDATE

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // A positive edit transaction id is required, so update does nothing for a transaction
            // that was never loaded for editing.
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    var editProcess = new LandevelTransEditProcess();
                    var update = new FTransUpdateHelper();
                    bool transCheck = editProcess.CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery);
                    if (transCheck)
                    {
                        V2UpdateTransWindow lWindow = update.UpdateTransactionReasonProcess();
                        // The update goes ahead only if the reason window returns a positive
                        // reason and non-empty comments. Otherwise the method falls through to
                        // false without a message.
                        if (lWindow.Reason > 0 && !string.IsNullOrEmpty(lWindow.Comments))
                        {
                            StringBuilder updatequery = new StringBuilder();
                            // The stock ledger delete statement is placed ahead of the update
                            // statement in the same batch sent to TransactionUpdateProcess.
                            updatequery.AppendLine(this._fmcgCalHelper.DeleteFStockLedgerData(this._configData._editTransDetails._EditTransId));
                            updatequery.AppendLine(editProcess.FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, screenFunctionalityList, this.FMData, lWindow));
                            var msg = new GetDataBaseResultHelper().TransactionUpdateProcess(updatequery.ToString(), this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                             // Unlike the save path, both null and empty count as success here.
                             if (string.IsNullOrEmpty(msg))
                            {
                                this._viewModel.GetMsgAfterUpdate(this._configData, this.FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // This prints only after UpdateProcess returns true, then refreshes the screen
                // instead of clearing it.
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess lProcess = new LandevelTransPrintProcess();
                lProcess.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }


        #endregion

        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete hand the screen's functionality list to the base processes and
            // always return 0.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled in only after the base edit has set a
            // positive edit transaction id.
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                this._fdh.FillPendingIdForHeaderAndBody(this._configData, screenFunctionalityList, this._configData._editTransDetails._EditTransId);
            }
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            // A non-null row from the base handler is treated as a deleted row whose linked body
            // rows must also go.
            FTransDynamicData row = base.MenuItemClick(sender);

            if (row != null)
            {
                RowDeleteProcess(row);
            }
            return row;
        }

        private void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow != null)
            {
                // Rows are linked through FBRNo. The deleted row's value is the key used to match
                // body rows.
                int refRno = deletedRow.GetIntTValue(FCols.FBRNo.ToString());
                var bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                var dataSource = this._dexph.GetBodyDataSource(bodyData);
                if (dataSource.Count() > 0)
                {
                    // The matches are copied to an array first, so removal does not happen while
                    // the Where query is still enumerating the source. For example, with body
                    // FBRNo values 3, 3 and 5 and a deleted row with FBRNo 3, two rows are
                    // removed.
                    var dr = dataSource.Where(x => x.GetIntTValue(FCols.FBRNo.ToString()).Equals(refRno)).ToArray();
                    if (dr != null && dr.Count() > 0)
                    {
                        for (int i = 0; i < dr.Count(); i++)
                        {
                            dataSource.Remove(dr[i]);
                        }
                    }
                }
            }
        }
    }
}
