/*
 * Computes overdue interest on a selected party's pending bills and saves, prints, updates,
 * cancels or deletes the resulting transaction. The constructor builds one screen functionality
 * list, and the validation, save-query, update-query, cancel, delete and edit-fill helpers all
 * receive it. Header buttons either load the party's pending bills from a stored procedure into
 * the body grid or recompute interest amounts. Leaving the header date recomputes age, interest
 * days and interest for every body row. Save and print share SaveProcess (validate, then save).
 * Update and update-print share UpdateProcess, which needs an edit id, a pre-update check and a
 * reason with comments.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using WelroLor.GalveFen.Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FenlaTra;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;

namespace GalveFen.Transactions
{
    public class FinERPInterestCalculationUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and handed to validation, query building, cancel, delete
        /// and edit. GetScreenFunctionalityList returns this same instance, so changes made through
        /// it affect this screen.
        /// </summary>
        private List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPInterestCalculationUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design entries come first. Configured entries are appended after them below.
            screenFunctionalityList = new WelroLor.GalveFen.Transactions.FinERPInterestCalculationDisign(this).Functionality(_configData);

            #region Addding only functionality to the list from design
            // AddRange throws on a null collection, so configured entries are added only when
            // present.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            #endregion

            // KeyboardNavigationMode.None stops the Tab key from moving focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Methods From Design 

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header columns, whose address starts with "H", get extra handling. The base
            // handler still runs afterwards for every column.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FCols.Date.ToString())
                {
                    // The order matters. Row calculations and taxes run first, then CalculateDays
                    // overwrites age days, interest days and interest amount from the new header
                    // date.
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _finCalHelper.FinCalculationsForAllRows(bfd, _configData._headerData, true);
                    _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                    CalculateDays();
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                FusilDesignerHelper _fdh = new FusilDesignerHelper();

                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                if (columnData.Address.StartsWith("H"))
                {
                    // Header buttons other than these two fall through to the base handler only.
                    switch (columnData.ColumnName)
                    {
                        case nameof(FinColNames.GetPendings):
                            GetPendingBillsForSelectedParty();
                            break;
                        case nameof(FinColNames.CalcIntRate):
                            CalculateInterestRateProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void GetPendingBillsForSelectedParty()
        {
            // A party id of zero or less means no party is chosen, so the user is asked to pick
            // one and the grid is left untouched.
            if (_configData._headerData.GetCMDTValue(FCols.Party.ToString()).Id > 0)
            {

                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                // The body is cleared before loading, so repeated clicks replace the rows instead
                // of appending duplicates.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                FusilTransProcess fTransProcess = new FusilTransProcess();

                // The stored procedure receives the header data, which includes the selected
                // party.
                DataTable dt = fTransProcess.GetResultBySP(FinSPNames.USP_FinICPendingVouchersData.ToString(), _configData._headerData);


                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each new row starts from the body's default column values. Every result
                        // column is then copied onto it by name.
                        FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            string columnName = dt.Columns[j].ColumnName.ToString();

                            bodyData.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                        }
                        _dexph.AddItemsToSource(bfd, bodyData);
                    }
                }

            }
            else
            {
                _msgh.MessageBox(MessageType.Ok, "Please select party.");
            }

        }

        private void CalculateDays()
        {
            DateTime entDate = _configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            ObservableCollection<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd);

            if (bodyData != null && bodyData.Count > 0)
            {
                for (int i = 0; i < bodyData.Count; i++)
                {
                    // TimeSpan.Days gives whole days truncated toward zero. An invoice dated after
                    // the header date yields a negative age.
                    int totalageDays = (entDate - bodyData[i].GetDateTimeTValue(FinColNames.InvoiceDate.ToString())).Days;

                    bodyData[i].AssignKeyValue(FinColNames.AgeDays.ToString(), totalageDays);

                    // AgeDays is read back after being stored. For example, age 45 with due days
                    // 30 gives 15 interest days.
                    int intTotDays = bodyData[i].GetIntTValue(FinColNames.AgeDays.ToString()) - bodyData[i].GetIntTValue(FinColNames.DueDays.ToString());

                    // Bills not yet past their due days, including negative ages, get zero
                    // interest days and therefore zero interest.
                    if (intTotDays > 0)
                    {
                        bodyData[i].AssignKeyValue(FinColNames.InterestDays.ToString(), intTotDays);
                    }
                    else
                    {
                        bodyData[i].AssignKeyValue(FinColNames.InterestDays.ToString(), 0m);
                    }

                    // Simple interest at an annual percentage over a 365-day year, using decimal
                    // arithmetic. Example: balance 10000, rate 18 and 15 days give 10000*18/365 =
                    // 493.1506…, times 15 then divided by 100, about 73.97.
                    decimal intrAmt = (bodyData[i].GetDecimalTValue(FinColNames.PendingBalance.ToString()) * _configData._headerData.GetDecimalTValue(FinColNames.InterestRate.ToString()) / 365) * bodyData[i].GetDecimalTValue(FinColNames.InterestDays.ToString()) / 100;

                    bodyData[i].AssignKeyValue(FinColNames.InterestAmount.ToString(), intrAmt);
                }
            }
        }

        /// <summary>
        /// Recomputes only the interest amount from each row's existing interest days, for example
        /// after the rate changes. Age and interest days are not recalculated here.
        /// </summary>
        private void CalculateInterestRateProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            ObservableCollection<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd);

            if(bodyData != null && bodyData.Count > 0)
            {
                for (int i = 0; i < bodyData.Count; i++)
                {
                    // Same formula as in CalculateDays, so both paths give equal amounts for equal
                    // inputs.
                    decimal intrAmt = (bodyData[i].GetDecimalTValue(FinColNames.PendingBalance.ToString()) * _configData._headerData.GetDecimalTValue(FinColNames.InterestRate.ToString()) / 365) * bodyData[i].GetDecimalTValue(FinColNames.InterestDays.ToString()) / 100;

                    bodyData[i].AssignKeyValue(FinColNames.InterestAmount.ToString(), intrAmt);
                }
            }
        }

        #endregion

        #region All Commands 

        public override bool ValidTransaction()
        {
            // The base validation runs first. The financial accounts check runs only if it passes.
            if (base.ValidTransaction() == true)
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save. The return value is 1 either
            // way.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built from the current screen data before the transaction id is
            // checked.
            var transactionString = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // When the transaction id check fails, a non-empty result comes back. SaveProcess reads
            // only a null or empty result as success.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.AppendLine(transactionString);
                GetDataBaseResultHelper dta = new GetDataBaseResultHelper();

                // A null or empty string from the save helper is read as success by SaveProcess.
                return dta.TransactionSaveProcess(queryBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return "Transaction id check failed.";
        }

        /// <summary>
        /// Shared by save and print. On success it shows the post-save message. On a non-empty save
        /// result it shows an error and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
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

        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing and clearing happen only when the saved transaction id passes the
                // pre-print check. PrintTransaction returns true regardless of the outcome.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fTransPrint = new FusilTransPrintProcess();
                    fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }

            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // An edit id above zero is required. Because of short-circuiting, validation is
            // skipped when there is no edit id.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper fHelper = new FTransUpdateHelper();
                    // Opens the update-reason window. Its reason and comments are needed both for
                    // the check below and for the update query.
                    FI_TransDesigner.OtherWindows.V2UpdateTransWindow updateWindow = fHelper.UpdateTransactionReasonProcess();

                    // Without a positive reason and non-empty comments, the update ends with false
                    // and no message is shown.
                    if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                    {
                        FusilTransEditProcess fTransEdit = new FusilTransEditProcess();
                        string finalString = fTransEdit.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow);

                        GetDataBaseResultHelper gdta = new GetDataBaseResultHelper();

                        string outStr = gdta.TransactionUpdateProcess(finalString, _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                        // As with saving, an empty result from the update helper means success.
                        if (string.IsNullOrEmpty(outStr))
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

            }
            return false;

        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen. The return value
            // is 0 either way.
            if (UpdateProcess())
            {
                FusilTransPrintProcess fTransPrint = new FusilTransPrintProcess();
                fTransPrint.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete both hand the shared functionality list to base-class processes.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only after the base edit has loaded a transaction, which is
            // shown by a positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            return screenFunctionalityList;
        }

        #endregion
    }
}
