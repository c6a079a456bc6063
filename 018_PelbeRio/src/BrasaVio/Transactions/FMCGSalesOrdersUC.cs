/*
 * Runs the sales orders screen on FMCGSalesMasterTransaction and sends save, print, update,
 * cancel, delete, edit and menu row-delete through shared helpers, each given the screen's
 * functionality list. The constructor derives a menu id for the design, builds that list, and
 * turns off Tab cycling in the tab control. SaveProcess is shared by save and print: it validates,
 * builds and submits the query, and shows the after-save message. UpdateProcess checks the edit
 * id, validation, a pre-update check and a reason before it sends a batch that starts by deleting
 * stock ledger data. Removing a row also drops the body rows that share its FBRNo.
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
    public class FMCGSalesOrdersUC : FMCGSalesMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Filled once in the constructor from FMCGSODesign plus any configuration entries, then
        /// reused by every action.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = null;
        public FMCGSalesOrdersUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // BaseMenuItemId wins when it is positive. For example, MenuItemId 40 with
            // BaseMenuItemId 12 gives 12, while BaseMenuItemId 0 keeps 40.
            var transMenuId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                transMenuId = fmData.BaseMenuItemId;

            // The derived menu id is passed to the design. Configuration entries are appended
            // after the design's entries.
            this.screenFunctionalityList = new FMCGSODesign(this,transMenuId).Functionality(_configData);
            if (this._configData.screenFunctionalityList != null)
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);

            KeyboardNavigation.SetTabNavigation(this._configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Transaction Validation

        public override bool ValidTransaction()
        {
            // Base validation gates the helper checks. The financial, inventory and pending setoff
            // checks then run in order and stop at the first failure.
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
            // The return value is 1 on both paths. Only a successful save clears the screen.
            if (SaveProcess(voucherMethod))
            {

                base.TransClearProcess();
                return 1;
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built first, and then the transaction id check decides whether
            // it is submitted.
            var query = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, screenFunctionalityList);
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(query);

                return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);


            }
            // Null here marks a failed id check, which SaveProcess treats as failure.
            return null;
        }


        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var msg = SavingTransaction(voucherMethod);
                // Only an exactly empty message counts as a successful save. Null or any text
                // leads to the error box.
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
                // Printing needs a successful save and a confirmed transaction by id, series and
                // number. After printing, the screen is cleared.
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
            // Update requires a loaded edit transaction, marked by a positive edit id.
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    var editProcess = new LandevelTransEditProcess();
                    var update = new FTransUpdateHelper();
                    // The pre-update check uses both the edit id and the edit category.
                    bool transCheck = editProcess.CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery);
                    if (transCheck)
                    {
                        V2UpdateTransWindow lWindow = update.UpdateTransactionReasonProcess();
                        // A positive reason and non-empty comments from the reason window are both
                        // needed. Otherwise the method returns false silently.
                        if (lWindow.Reason > 0 && !string.IsNullOrEmpty(lWindow.Comments))
                        {
                            StringBuilder updatequery = new StringBuilder();
                            // Deleting the existing stock ledger data comes first in the batch,
                            // before the prepared update query.
                            updatequery.AppendLine(this._fmcgCalHelper.DeleteFStockLedgerData(this._configData._editTransDetails._EditTransId));
                            updatequery.AppendLine(editProcess.FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, screenFunctionalityList, this.FMData, lWindow));
                            var msg = new GetDataBaseResultHelper().TransactionUpdateProcess(updatequery.ToString(), this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                             // Both a null and an empty result mean the update succeeded.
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
                // Printing after an update runs the HSN tax summary first and then refreshes the
                // screen.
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
            // Both cancel and delete pass the functionality list to the base processes and return
            // 0.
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
            // Pending ids are loaded only when the base edit has produced a positive edit id.
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                this._fdh.FillPendingIdForHeaderAndBody(this._configData, screenFunctionalityList, this._configData._editTransDetails._EditTransId);
            }
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            FTransDynamicData row = base.MenuItemClick(sender);

            // A null row from the base menu handler means no further cleanup is done.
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
                int refRno = deletedRow.GetIntTValue(FCols.FBRNo.ToString());
                var bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                var dataSource = this._dexph.GetBodyDataSource(bodyData);
                if (dataSource.Count() > 0)
                {
                    // Matching rows are gathered into an array before any removal, so the query is
                    // not enumerated while the source changes. For example, FBRNo 7 against body
                    // rows 7, 2 and 7 removes two rows.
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
