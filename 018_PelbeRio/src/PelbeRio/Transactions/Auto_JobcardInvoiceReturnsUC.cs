/*
 * Handles returns of jobcard invoices. Pressing the header button named Fill clears both body
 * grids and runs two stored procedures, one for the invoice's item lines and one for its
 * conversion-less charges. Each returned row is added to the matching grid, the bill value and
 * balance are recalculated, and the customer's details and balance are loaded. Saving runs only
 * the general validations before submitting the common query. Updating puts a deletion of the
 * transaction's stock ledger data ahead of the update query and sends both as one batch; the print
 * variants print one copy only on success.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.Transactions
{
    public class Auto_JobcardInvoiceReturnsUC : AutoMasterTransaction
    {
        /// <summary>
        /// Holds the merged designer and configured screen rules, which are passed to validation,
        /// save, update, cancel and delete.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        AutoProcessHelper _ah;
        public Auto_JobcardInvoiceReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            screenFunctionalityList = new Auto_JobcardInvoiceReturnsDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Only a header column (address starting with H) named Fill triggers the invoice fill.
        /// Every click, Fill included, then falls through to the base handling, whose value is
        /// returned. A null columnData goes straight to the base.
        /// </summary>
        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "Fill")
                    {
                        JobcarNoFillProcessforCancellation();
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Both grids are cleared before the invoice number is checked. Pressing Fill again
        /// therefore replaces rows instead of appending them, and pressing it with no invoice
        /// number leaves both grids empty.
        /// </summary>
        private void JobcarNoFillProcessforCancellation()
        {
            BFD bfdStock = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfdStock, _configData._editTransDetails._EditTransId);
            BFD bfdOthers = _dexph.GetBFD(FTabs.Body2.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfdOthers, _configData._editTransDetails._EditTransId);

            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(AutoTransCols.InvoiceNo.ToString())))
            {
                string invoicNo = _configData._headerData.GetStringTValue(AutoTransCols.InvoiceNo.ToString());
                if (invoicNo != null && !string.IsNullOrEmpty(invoicNo))
                {
                    if (bfdStock.address.Equals(FTabs.Body.ToString()))
                    {
                        LandevelTransProcess ft = new LandevelTransProcess();
                        DataTable stockList = ft.GetResultBySP(SPName.FI_SP_AutoFillInvoiceItemsForCancellation.ToString(), _configData._headerData);
                        if (stockList != null && stockList.Rows.Count > 0)
                        {
                            for (int j = 0; j < stockList.Rows.Count; j++)
                            {
                                // Each new row starts from the grid's default dictionary, so any
                                // column the procedure does not return keeps its default.
                                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdStock)));
                                for (int i = 0; i < stockList.Columns.Count; i++)
                                {
                                    try
                                    {
                                        string key = stockList.Columns[i].ColumnName;
                                        // Only the first returned row also feeds the header, where
                                        // each of its columns is copied. JobcardId is set to an
                                        // entry whose Id is JobcardTransId (0 when that does not
                                        // parse as a long) and whose Name is the JobcardId text.
                                        // Example: three rows with five columns give three grid
                                        // rows, and the header takes the first row's five values
                                        // plus JobcardId.
                                        if (j == 0)
                                        {
                                            CommonMstData jobcaridMcdt = new CommonMstData();
                                            long jobcardTransId = 0;
                                            long.TryParse(stockList.Rows[0]["JobcardTransId"].ToString(), out jobcardTransId);
                                            jobcaridMcdt.Id = jobcardTransId;
                                            jobcaridMcdt.Name = stockList.Rows[0]["JobcardId"].ToString();

                                            _configData._headerData.AssignKeyValue(key, stockList.Rows[j][key]);
                                            _configData._headerData.AssignKeyValue(AutoTransCols.JobcardId.ToString(), jobcaridMcdt);
                                        }

                                        // If reading or assigning a column throws, that column is
                                        // skipped and the row is still added.
                                        rowData.AssignKeyValue(key, stockList.Rows[j][key]);
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                                _dexph.AddItemsToSource(bfdStock, rowData);

                            }
                            // Round-off calculation runs before the bill value and balance. The
                            // pair runs again when charge rows are found, so the final totals then
                            // cover both grids.
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData);
                        }
                    }
                    // Charge rows go only to the second body grid and do not touch the header.
                    if (bfdOthers.address.Equals(FTabs.Body2.ToString()))
                    {
                        LandevelTransProcess ft = new LandevelTransProcess();
                        DataTable otherLessList = ft.GetResultBySP(SPName.FI_SP_AutoFillInvoiceConversionLessForCancellation.ToString(), _configData._headerData);
                        if (otherLessList != null && otherLessList.Rows.Count > 0)
                        {
                            for (int j = 0; j < otherLessList.Rows.Count; j++)
                            {
                                FTransDynamicData rowDataCharges = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdOthers)));
                                for (int i = 0; i < otherLessList.Columns.Count; i++)
                                {
                                    try
                                    {
                                        string key = otherLessList.Columns[i].ColumnName;
                                        rowDataCharges.AssignKeyValue(key, otherLessList.Rows[j][key]);
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                                _dexph.AddItemsToSource(bfdOthers, rowDataCharges);

                            }
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData);
                        }
                    }
                    // The account is read after the fills, so an AccountId column copied into the
                    // header from the first item row is the one used. With an account id of 0 or
                    // less, customer details and balance are not loaded.
                    long custAcId = _configData._headerData.GetCMDTValue(AutoTransCols.AccountId.ToString()).Id;
                    if (custAcId > 0)
                    {
                        _ah.GetCustomerDetailsForSelectedVehicle(custAcId, _configData._headerData);
                        _ah.GetCustomerBalance(_configData, custAcId);
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Stop, "Invalid Invoice No or invoice already returned.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Stop, "Please enter Invoice No.");
            }




        }

        

        /// <summary>
        /// Returns 1 regardless of the outcome and clears the form only after a successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null without saving when CheckTransId rejects the current transaction id.
        /// Otherwise it returns the helper's result string, where empty means success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb_query = new StringBuilder();
                sb_query.AppendLine(query);
                string resultValues = new GetDataBaseResultHelper().TransactionSaveProcess(sb_query.ToString(),
                                     _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return resultValues;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the booking screen, only the general validations run here, and a successful save
        /// shows the post-save message without updating RRP. Null and non-empty results both show
        /// the error message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string saveTransExecute = string.Empty;
                saveTransExecute = SavingTransaction(voucherMethod);
                if (saveTransExecute != null && string.IsNullOrEmpty(saveTransExecute))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }


        /// <summary>
        /// Printing needs a successful save and a passing pre-print check on the voucher's id,
        /// series and number. The method returns true either way.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod)
                && _viewModel.CheckTransIdBeforePrint(
                                                    _viewModel._transId,
                                                    _viewModel._voucherSeries,
                                                    _viewModel.voucherNo))
            {
                LandevelTransPrintProcess printMechanism = new LandevelTransPrintProcess();
                printMechanism.PrintTransactionProcess(FMData, _configData, 1); //1 Total Printing Copies
                base.TransClearProcess();
            }
            return true;
        }
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }
        /// <summary>
        /// Always returns 0 and refreshes only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }

            return 0;
        }

        /// <summary>
        /// Needs an edited transaction (id above 0) that passes validation and the pre-update
        /// check. The user must then give a reason above 0 with non-empty comments; otherwise the
        /// method returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper uh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0
                && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                                                                            _configData._editTransDetails.EditCatogery))
            {
                var reasonDetails = uh.UpdateTransactionReasonProcess();
                if (reasonDetails.Reason > 0 && !string.IsNullOrEmpty(reasonDetails.Comments))
                {
                    StringBuilder sb_query = new StringBuilder();
                    // The edited transaction's stock ledger deletion is placed ahead of the update
                    // statements in the same batch, so the old ledger entries are removed before
                    // the update statements run within the one call.
                    sb_query.AppendLine(_autoCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb_query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId,
                                                                                                    screenFunctionalityList, FMData,
                                                                                                    reasonDetails));
                    // An empty result means the batch succeeded; anything else shows the error
                    // message.
                    string resultValue = new GetDataBaseResultHelper().TransactionUpdateProcess(sb_query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(resultValue))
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
        /// Prints one copy only after a successful update, then refreshes.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printMechanism = new LandevelTransPrintProcess();
                printMechanism.PrintTransactionProcess(FMData, _configData, 1); //1 Total Printing Copies
                base.RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete pass the same merged screen rules that are used when saving.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }


        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when an existing transaction was loaded for editing.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
