/*
 * Drives a bank payment voucher screen on top of FinanceMasterTransaction. The design supplies the
 * screen functionality list, which the save, update, cancel, delete and edit paths pass to the
 * shared helpers. Saving runs ValidTransaction, builds the common transaction query and submits it
 * under the current transaction id, treating an empty result string as success; printing reuses
 * the save and prints the voucher only after the id is confirmed. Updating needs an edited
 * transaction id, passing validation and a pre-update check, and a reason with comments. Row edits
 * reject a contra account already in the body, and an optional standing-instructions check matches
 * body totals against confirmed amounts.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    public class FinERPBankPaymentsUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the design's functionality followed by any entries already on _configData; it is
        /// used by validation, save, update, cancel, delete and edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPBankPaymentsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            var design = new FinERPBankPaymentsDesign(this);
            screenFunctionalityList = design.Functionality(_configData);

            // Design entries come first and configured ones are appended after them; when
            // _configData has none, only the design's entries are used.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // KeyboardNavigationMode.None turns off keyboard navigation inside the tab control, so
            // Tab does not move focus within it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // The standard row checks run first; the duplicate contra account test runs only when
            // they pass, and on a match it replaces errorMsg.
            bool res = _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);

            if (res)
            {
                long contraaccid = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                // Any body row with the same ContraAccountId as the edited row counts: if a row
                // with contra id 42 is already in the body, another row with 42 is rejected.
                List<FTransDynamicData> rows = _dexph.GetBodyDataSource(bfd).ToList()
                    .Where(x => x.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id.Equals(contraaccid)).ToList();

                if (rows != null && rows.Count > 0)
                {
                    errorMsg = "Contra A/C Already exists in body.";
                    return false;
                }
            }

            return res;
        }

        public override bool ValidTransaction()
        {
            // The && chain stops at the first failing check, so later checks, and any message they
            // show, run only when every earlier one passed.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && StandingInstructionsValidation()
                && _finCalHelper.ContraAccValidation(_configData)
                && _finCalHelper.AdjustmentAmountValidation(_configData))
            {
                return true;
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            // Returns 1 whether or not the save succeeded; success only decides whether the screen
            // is cleared.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the id check and is sent only when the check passes.
            string _qrys = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // When the transaction id check fails, a non-empty result is returned so SaveProcess
            // treats it as a failure.
            if(_fdh.CheckTransId(_viewModel._transId))
            {
             
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(_qrys);
                // An empty string from TransactionSaveProcess is what SaveProcess reads as
                // success.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }

            return "Transaction id check failed.";
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Any non-empty result, including the id-check message, shows the generic error
                // instead of the returned text.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.ST_ErrorMessages, "Please check the entered values.");
                }
            }
            return false;
        }

        bool StandingInstructionsValidation()
        {
            // The check applies only when the SII module is in the session's module list;
            // otherwise it passes.
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.SII)))
            {
                bool res = false;

                // With SICheck off, the check passes. With it on, the summed Amount over all
                // bodies must equal the summed ConformedAmount in the standing instructions' B
                // tab.
                if (_configData._headerData.GetBooleanTValue(FTransCols.SICheck.ToString()))
                {
                    decimal bodyAmount = new decimal();
                    decimal conformSiAmount = new decimal();
                    if (_configData.BfdList.Count > 0)
                    {
                        foreach (var item in _configData.BfdList)
                        {
                            // Each pass adds its body's total, so all bodies are compared together.
                            bodyAmount += _dexph.GetBodyDataSource(item).Sum(x => x.GetDecimalTValue(nameof(FinColNames.Amount)));
                        }
                    }

                    // When StandingInstructions is null or not FTransFeaturesData, conformSiAmount
                    // stays 0, so the check passes only if the body total is also 0. Example:
                    // bodies of 500 and 300 give 800, which passes against confirmed rows
                    // totalling 800 and shows the message against 750.
                    if (_configData._headerData.GetTValue(FTransCols.StandingInstructions.ToString()) != null)
                    {
                        if (_configData._headerData.GetTValue(FTransCols.StandingInstructions.ToString()) is FTransFeaturesData)
                        {
                            FTransFeaturesData ff = (FTransFeaturesData)_configData._headerData.GetTValue(FTransCols.StandingInstructions.ToString());
                            BFD bfd = _dexph.GetBFD(FTabs.B.ToString(), ff);
                            conformSiAmount = _dexph.GetBodyDataSource(bfd).Sum(x => x.GetDecimalTValue(FTransCols.ConformedAmount.ToString()));
                        }
                    }

                    if (bodyAmount == conformSiAmount)
                    {
                        res = true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.ST_PromptMessages, "Total amount should be equal to standing instructions amount");
                    }
                }
                else
                {
                    res = true;
                }
                return res;
            }
            return true;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing requires both a successful save and a passing transaction id check; the
            // method returns true either way.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _ph.PrintTransactionProcess(FMData, _configData, (int)FTransPrintTypes.VoucherPrint);
                TransClearProcess();
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return default(int);
        }
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // ValidTransaction runs before the pre-update check, and a failed validation skips
                // that check.
                if (ValidTransaction() && _etph.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var res = _transUtpH.UpdateTransactionReasonProcess();
                    // A reason above 0 and non-empty comments are both required; otherwise the
                    // update ends with false and no message.
                    if (res.Reason > 0 && !string.IsNullOrEmpty(res.Comments))
                    {
                        var _query = _etph.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData , res);
                        var result = new GetDataBaseResultHelper().TransactionUpdateProcess(_query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                        // An empty result means success, as on the save path.
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.ST_ErrorMessages, "Please check the entered values.");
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
                _ph.PrintTransactionProcess(FMData, _configData, (int)FTransPrintTypes.VoucherPrint);
                RefreshTransaction();
            }
            return default(int);
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return default(int);
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return default(int);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only when base.EditTransaction left an edit transaction
                // id above 0.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the list instance itself, so a caller's changes to it are seen by this
            // screen.
            return screenFunctionalityList;
        }
    }
}
