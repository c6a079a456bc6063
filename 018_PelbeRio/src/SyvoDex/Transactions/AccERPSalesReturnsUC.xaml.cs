/*
 * Runs the sales-return entry screen, covering validation, saving, printing, updating, cancelling,
 * deleting and editing. Header flags choose the save path: EInvoice first, then EWayBill, else the
 * plain path. The plain path runs ValidTransaction, then SavingTransaction, which settles the ZRA
 * smart-invoice flag and may upload to EFRIS, then SaveMechanism, which checks the trans id, signs
 * with ESD, submits to ZRA and runs the database save in that order. All paths share _configData
 * header and body data and the _viewModel trans id, series and number. The e-way bill paths also
 * share _eWaybillDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FI_TransDesigner.OtherWindows;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using FI_SessionLib.Constants;
using System.Data;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using ZenviRex;
using BelveLin.Helpers;
using FI_TransDesigner.Loyalti;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalveRel.Rules;
using System.Threading.Tasks;
using FI_TransDesigner;

namespace SyvoDex.Transactions
{

    /// <summary>
    /// Sales-return screen built on the sales master transaction. It overrides the base hooks for
    /// loading, validation, save, print, update, cancel, delete, edit and the row menu.
    /// </summary>
    public class AccERPSalesReturnsUC : AccERPSalesMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Rules from SRDesign plus any configured extras. It is passed to the validators, the save
        /// and update query builders, cancel, delete and the edit-time pending id fill, so they all
        /// work from the same set.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Set once in the constructor. When true, SavingTransaction needs a successful EFRIS
        /// upload before any database save runs.
        /// </summary>
        bool _isEFRIS = false;
        public AccERPSalesReturnsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The SRDesign entries are built first and the configured entries are appended after
            // them, so the design entries come first in the list.
            screenFunctionalityList = new SRDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, the Tab key does not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // Loyalty definitions are resolved for the header's transaction date as it stands
                // when the screen is constructed.
                _LoyalityCardsDefination = new AssignLoyalityDefination().LoyaltiPointsValueProcess(_configData._headerData.GetDateyyyyMMddTValue(FCols.TransDate.ToString()));
            }
            // The EFRIS check runs only here, so a later change in its result is not seen by this
            // screen instance.
            ZRAHelper zh = new ZRAHelper();
            if (zh.EFRISValidation())
            {
                _isEFRIS = true;
            }
        }
        /// <summary>
        /// Window buttons are disabled before the base load runs. After it, ESD members are added
        /// to the config, and focus moves to the product or alias field.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtons();
            base.BaseTransaction_Loaded(sender, e);
            new CheckESDStatus().AssignMembersToDict(_configData, 1);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }
        #region save & print & update
        public override bool ValidTransaction()
        {
            // The && chain stops at the first false. A base failure therefore skips all later
            // checks, and BalanceQtyValidation, which queries the database for each linked row,
            // runs only after loyalty and pending set-off checks pass.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && ValidationForLoyaltiReturn() &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && BalanceQtyValidation())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes when loyalty points are off or no points are redeemed. Otherwise the redeemed
        /// points must not exceed the bill value: 50 points on a bill of 40 shows the message and
        /// fails, and 40 on 40 passes.
        /// </summary>
        bool ValidationForLoyaltiReturn()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (_configData._headerData.GetDecimalTValue(FCols.T49_LoyalityPoints.ToString()) > 0)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.T49_LoyalityPoints.ToString()) <= _configData._headerData.GetDecimalTValue(FCols.T4_BillValue.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.OnlyErrorMessage, "BillValue Sholud be Greater Then Invoice Loyality Redeem Value.");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each linked row of tab Body must not return more than the linked sale still has open. The
        /// first failing row shows a message and stops the check.
        /// </summary>
        bool BalanceQtyValidation()
        {
            // Rows come from the Body tab.
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            // status stays false only when the body has no rows. An empty body therefore fails
            // this check without any message.
            bool status = false;
            for (int bd = 0; bd < bodyData.Count; bd++)
            {
                long linkedId = bodyData[bd].GetCMDTValue(AccERPColNames.LinkedTransId.ToString()).Id;
                int linkedRNo = bodyData[bd].GetIntTValue(AccERPColNames.LinkedRNo.ToString());
                // Both the linked trans id and the linked row number must be positive for a row to
                // be checked. Other rows are accepted without a query.
                if (linkedId > 0 && linkedRNo > 0)
                {
                    // The query returns the linked product row's Qty minus the sum of
                    // PendingSetoffValue already set off against that trans id and row number.
                    // ISNULL makes that sum 0 when nothing has been set off yet.
                    string checkQtyQuery = $" select \r\n(Select c.Qty - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.FLinkedDataSetoff ps\r\nWhere c.TransId = ps.LinkedTransId and c.RNo = ps.LinkedRNo), 0)) as LinkedBalanceQty\r\nfrom dbo.FProducts c\r\nWhere c.TransId IN(select* from dbo.SplitString({linkedId.ToString()}))\r\nand c.RNo ={linkedRNo.ToString()}";
                    string resultStr = new GetDataBaseResultHelper().GetResultFromDB(checkQtyQuery);
                    // An empty result means no linked product row matched. It is reported as a
                    // balance of 0.
                    if (!string.IsNullOrEmpty(resultStr))
                    {
                        decimal lbQty = 0;
                        // If the result does not parse, lbQty stays 0.
                        decimal.TryParse(resultStr, out lbQty);
                        decimal editQty = 0;
                        // The edit-time quantity is read only when present. If it fails to parse,
                        // it stays 0.
                        if (bodyData[bd].GetEditTValue(FCols.Qty.ToString()) != null)
                        {
                            decimal.TryParse(bodyData[bd].GetEditTValue(FCols.Qty.ToString()).ToString(), out editQty);
                        }
                        // The row's edit-time quantity is added to the open balance. Example: a
                        // balance of 2 plus an edit value of 3 gives 5, so a Qty of 5 passes and 6
                        // fails.
                        lbQty += editQty;
                        if (lbQty >= bodyData[bd].GetDecimalTValue(FCols.Qty.ToString()))
                        {
                            status = true;
                        }
                        else
                        {
                            // The row number in the message is bd + 1, so it is one-based.
                            _msgh.MessageBox(MessageType.OnlyErrorMessage, "Row No : " + (bd + 1) + " Ret Qty : " + lbQty.ToString("0.00") + "\nQty should be less than or equals to Ret Qty.");
                            return false;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.OnlyErrorMessage, "Row No : " + (bd + 1) + " Ret Qty : 0 \nQty should be less than or equals to Ret Qty.");
                        return false;
                    }
                }
                else
                {
                    status = true;
                }
            }
            return status;
        }
        //save
        public override int SaveTransaction(int voucherMethod)
        {
            // When both EInvoice and EWayBill are set, EInvoice wins. The two async paths are
            // handed to ObserveSave without being awaited. The method returns 1 on every path,
            // whatever the outcome.
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoice.ToString()))
            {
                ObserveSave(SaveTransactionProcessForEInv(voucherMethod));
            }
            else
             if (_configData._headerData.GetBooleanTValue(FCols.EWayBill.ToString()))
            {
                ObserveSave(SaveTransactionProcessForEWB(voucherMethod));
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    // On the plain path, the screen is cleared only after SaveProcess reports
                    // success.
                    base.TransClearProcess();
                }
            }
            return 1;
        }

        /// <summary>
        /// Awaits a save or print task inside an async void method. An exception from the task is
        /// then shown as an error message instead of escaping. Callers get no signal of when the
        /// task finished or whether it succeeded.
        /// </summary>
        private async void ObserveSave(Task task)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.OnlyErrorMessage, ex.Message);
            }
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string getResult = string.Empty;
                getResult = SavingTransaction(voucherMethod);
                // Only an empty string counts as success. A null result (unknown trans id, failed
                // EFRIS upload) or any message text, such as the ESD or smart-invoice errors,
                // falls to the warning.
                if (getResult != null && string.IsNullOrEmpty(getResult))
                {
                    if (getResult != "Error occurred in ESD")
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.OnlyWarningMessage, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Called only after the setting or the user agreed to a smart invoice. With no internet
        /// the flag is forced to false. Otherwise the header keeps its current value.
        /// </summary>
        void AssignIsZRASmartInvoice()
        {
            ZRACommonHelper zhp = new ZRACommonHelper();
            if (!zhp.IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        public override string SavingTransaction(int voucherMethod)
        {
            ZRAHelper zh = new ZRAHelper();
            // The smart-invoice decision is settled here and written to IsZRASmartInvoice.
            // ZRASalesVoucherProcess and ZRASaveStockItemAndMasterProcess read that flag later
            // inside SaveMechanism.
            if (zh.ZRASmartInvoiceValidation())
            {
                // Without UploadDirectSmartInvoice the flag is cleared. With it,
                // DisableSmartInvoicePrompt skips the question, and the flag is kept unless the
                // connection check fails.
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        // If the message box returns false, the flag is cleared.
                        if (_msgh.MessageBox(MessageType.OnlyErrorMessage, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                        {
                            AssignIsZRASmartInvoice();
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                        }
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }
            // The common save query is built before any EFRIS upload. It runs only inside
            // SaveMechanism.
            string queryCommand = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_isEFRIS)
            {
                // With EFRIS on, a failed upload returns null. SaveProcess reports this as a
                // warning, and no database save happens.
                if (new EFRIS_SavingHelper().URASavingProcessForSalesReturns(_viewModel._transId, _configData, _viewModel._voucherSeries + _viewModel.voucherNo, "SR"))
                {
                    return SaveMechanism(queryCommand, voucherMethod);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return SaveMechanism(queryCommand, voucherMethod);
            }
        }

        /// <summary>
        /// The stages run in fixed order: trans id check, ESD signing, smart-invoice submission,
        /// then the database save. A failure at any stage returns null or a message string and
        /// skips the later stages.
        /// </summary>
        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                ESDHelper ed = new ESDHelper();
                // Signing is called with TransactionType.SalesVoucher for this return.
                if (ed.ESDInvoiceSigningProcess(Convert.ToInt32(TransactionType.SalesVoucher), FMData, _configData, _viewModel._transId))
                {
                    if (ZRASalesVoucherProcess())
                    {
                        string result = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        // Stock item and master data go to ZRA only when the database save
                        // returned an empty string. The save result is returned either way.
                        if (string.IsNullOrEmpty(result))
                        {
                            ZRASaveStockItemAndMasterProcess();
                        }
                        return result;
                    }
                    else
                    {
                        return "Error occurred in Smart Invoice";
                    }
                }
                else
                {
                    return "Error occurred in ESD";
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false only when smart invoicing is enabled, the machine is online, a smart
        /// invoice was requested and the ZRA submission fails. When enabled but offline or not
        /// requested, the flag is cleared and true lets the save go on.
        /// </summary>
        bool ZRASalesVoucherProcess()
        {
            ZRAHelper zh = new ZRAHelper();
            if (zh.ZRASmartInvoiceValidation())
            {
                ZRACommonHelper zhp = new ZRACommonHelper();
                if (zhp.IsConnectedToInternet())
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        return new ZRACommonHelper().ZRASalesOrReturnProcess(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo,
                            _configData, "R", 1, FMData.MenuItemId);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }
        /// <summary>
        /// Runs only if the flag survived ZRASalesVoucherProcess, so an offline save never sends
        /// stock data.
        /// </summary>
        void ZRASaveStockItemAndMasterProcess()
        {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
            {
                new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "R", "12", 1);
            }
        }
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            // The bool result becomes 1 or 0. The screen is cleared only on 1.
            int result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
            }
            return result;
        }
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            // Order: validation, then the company e-invoice check that yields cmpData, then IRN
            // generation, then the database save. If the IRN step returns false, nothing is saved
            // and no message is shown here.
            if (ValidTransaction())
            {
                CompanyData cmpData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out cmpData))
                {
                    //commmon save query for transaction
                    string queryCommand = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, cmpData, "CRN"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(queryCommand, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            // Authorization status is set with the bill value only when
                            // WithoutPostings is 0 for the menu item.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal bvalue = _configData._headerData.GetDecimalTValue(FCols.T4_BillValue.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, bvalue);// Updating Transaction Authorizations
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.OnlyWarningMessage, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        //printsave
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            // Printing happens only when the save succeeded and the voucher is found by trans id,
            // series and number. The screen is cleared after printing.
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return result;
        }
        /// <summary>
        /// Loads a saved voucher by series and number as an edit. It then marks it as an e-invoice,
        /// fills party and tax class details, and recalculates rows and totals. Finally it writes
        /// the series and number into the header and requests the IRN. It returns false in every
        /// case.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess trans = new FusilTransEditProcess())
            {
                long id = 0;
                id = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                // The looked-up id is stored even when it is 0. A voucher that is not found leaves
                // the edit id at 0, and nothing else runs.
                _configData._editTransDetails._EditTransId = id;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    trans.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = trans.editPosibilities;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.EInvoice.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyAcId.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // Rows, the pre-roundoff value and the bill value with balance are
                    // recalculated in that order, before GenerateIRN reads _configData.
                    _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData);

                    _configData._headerData.AddMemberToDict(FCols.T26_VoucherSeries.ToString(), FDataTypes.T.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.T24_VoucherNo.ToString(), FDataTypes.N.ToString(), vn);

                    //generate irn number
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }

        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Same flow as the e-invoice save. After a successful save, _eWaybillDict is also
            // replaced with an empty dictionary, so details do not carry into the next
            // transaction.
            int result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            // Order matches the e-invoice save, but with e-way bill generation in place of IRN
            // generation. If generation returns false, nothing is saved.
            if (ValidTransaction())
            {
                CompanyData cmpData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out cmpData))
                {
                    //commmon save query for transaction
                    string queryCommand = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // IsEWBGenerated receives _eWaybillDict as the screen currently holds it.
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, cmpData, "SalRet", "CRN"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(queryCommand, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            // As in the e-invoice save, authorization status is updated only when
                            // WithoutPostings is 0.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal bvalue = _configData._headerData.GetDecimalTValue(FCols.T4_BillValue.ToString());
                            new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, bvalue);// Updating Transaction Authorizations
                        }
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.OnlyWarningMessage, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            // Prints only after a successful e-way bill save when the voucher is found. The screen
            // is then cleared and _eWaybillDict reset.
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        /// <summary>
        /// Like the e-invoice view, the e-way bill steps run only when the voucher id exists and
        /// edit validation passes. Generation waits for the details window status to be true. It
        /// always returns false.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess trans = new FusilTransEditProcess())
            {
                long id = 0;
                id = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = id;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        trans.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = trans.editPosibilities;
                    }
                    else
                        return false;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.EWayBill.ToString(), true);
                    // Party-based defaults replace the dictionary first. The details step then
                    // returns a new dictionary together with the status that gates generation.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyAcId.ToString());
                    bool status = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out status);
                    if (status)
                    {
                        // The flags passed for recalculation differ from the e-invoice view.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData);

                        _configData._headerData.AddMemberToDict(FCols.T26_VoucherSeries.ToString(), FDataTypes.T.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.T24_VoucherNo.ToString(), FDataTypes.N.ToString(), vn);
                        // The return value of GenEWBAsync is not used here.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalRet", "CRN", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true whether or not the save or print succeeded. The async paths are started
        /// without waiting for them to finish.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoice.ToString()))
            {
                ObserveSave(PrintTransactionProcessForEInv(voucherMethod));
                return true;
            }
            if (_configData._headerData.GetBooleanTValue(FCols.EWayBill.ToString()))
            {
                ObserveSave(PrintTransactionProcessForEWB(voucherMethod));
                return true;
            }
            if (SaveProcess(voucherMethod))
            {
                // Printing requires the saved voucher to be found by trans id, series and number.
                // Clearing happens only after printing.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }
        //Update
        public override int UpdateTransaction()
        {
            // After a successful update, the screen is refreshed rather than cleared.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        bool UpdateProcess()
        {
            // The edit id must be positive, validations must pass, and the edit process must allow
            // an update for the stored edit category. Only then does the reason window open.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateReason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                // A reason code above 0 and non-empty comments are both required. Otherwise
                // nothing is saved and no message is shown.
                if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    // The stock ledger delete for the transaction goes first in the same batch,
                    // ahead of the update statements, and the whole batch is sent in one call.
                    sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason));
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.OnlyWarningMessage, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        //Update and Print
        public override int UpdatePrintTransaction()
        {
            // Printing happens only after a successful update, followed by a refresh.
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        //cancel
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete pass the shared functionality list to the base so it works from
            // the same rules as save.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        //delete
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        //edit
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when the base edit left a positive
            // edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // A non-null row from the base means a row was deleted. Its related rows in tab B2 are
            // then removed too.
            FTransDynamicData deletedRow = base.MenuItemClick(sender);
            if (deletedRow != null)
            {
                RowDeleteProcess(deletedRow);
            }
            return deletedRow;
        }

        void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow != null)
            {
                // The deleted row's RNo is the key. Example: deleting a row with RNo 3 removes
                // every B2 row whose RNo is 3.
                int refRno = deletedRow.GetIntTValue(FCols.RNo.ToString());
                //check product opt
                BFD bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                ObservableCollection<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd);
                if (bodyData.Count() > 0)
                {
                    // Matches are copied to an array first, so removing them does not change the
                    // collection while it is being enumerated.
                    FTransDynamicData[] prdR = bodyData.Where(x => x.GetIntTValue(FCols.RNo.ToString()).Equals(refRno)).ToArray();
                    if (prdR != null && prdR.Count() > 0)
                    {
                        for (int p = 0; p < prdR.Count(); p++)
                        {
                            bodyData.Remove(prdR[p]);
                        }
                    }
                }
            }
        }
    }
}
