/*
 * Records vouchers whose grid rows are each paid out of a header bank ledger, and writes the
 * ledger rows for them. After the base load, and after each clear that follows a save or print,
 * three RCM payable account ids are written into the header; the ledger building later reads them
 * back. Saving and updating follow the same path: validate, build the common header and body
 * script, append one block of ledger inserts per B1 grid row, and submit the combined text in a
 * single call. Each grid row yields a balanced pair for its local amount plus one pair per
 * positive CGST, SGST or IGST amount. The header RCM flag decides which accounts take the tax
 * side.
 */
#region Using_Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.OtherWindows;
using BelveLin.Helpers;
using FI_TransDesigner.TransData;
#endregion

namespace GalveFen.Transactions
{
    public class FinERPBookExpensesUC : FinanceMasterTransaction
    {
        #region Globalization
        /// <summary>
        /// Built once in the constructor from the design class plus any configured entries.
        /// Validation, the save query, update, cancel, delete, the edit fill and
        /// GetScreenFunctionalityList all use this one list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Produces the insert statements and the LIdentity values for every ledger row built in
        /// ledgerquerypreparation.
        /// </summary>
        PrepareQueryHelper _pqh;
        #endregion

        #region Constructor

        public FinERPBookExpensesUC(LandevelMenuItemData fmData)
        : base(fmData)
        {
            FMData = fmData;
            // Design entries come first and configured entries are appended after them. A null
            // configured list leaves the design list unchanged.
            screenFunctionalityList = new FinERPBookExpensesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None on the tab control stops the Tab key from moving focus
            // among the controls inside that container.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Base
        /// <summary>
        /// The base load runs first and the RCM account ids are written only after it. They
        /// therefore sit on top of whatever the base load put in the header.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            RCMACCFILL();
        }
        /// <summary>
        /// Stores the three RCM payable account ids in the header under RCMCGSTAccId, RCMSGSTAccId
        /// and RCMIGSTAccId, each enum value converted to a long. ledgerquerypreparation reads
        /// these keys back for the tax pairs when the RCM flag is on. It runs after load and again
        /// after every clear in save and print.
        /// </summary>
        private void RCMACCFILL()
        {
            _configData._headerData.AssignKeyValue(FinColNames.RCMCGSTAccId.ToString(), Convert.ToInt64(MstIdsEnum.CGSTRCMPAYABLE));
            _configData._headerData.AssignKeyValue(FinColNames.RCMSGSTAccId.ToString(), Convert.ToInt64(MstIdsEnum.SGSTRCMPAYABLE));
            _configData._headerData.AssignKeyValue(FinColNames.RCMIGSTAccId.ToString(), Convert.ToInt64(MstIdsEnum.IGSTRCMPAYABLE));

        }
        #endregion
        #region Validation
        /// <summary>
        /// Because of the &amp;&amp; operators, the checks run in order and stop at the first
        /// failure: base checks, then bill value against adjusted amount, then the financial
        /// accounts check against the merged functionality list. SaveProcess and UpdateProcess both
        /// call it, so both paths apply the same rules.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && BillValueValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Passes when BillValue is at least Adjusted. For example, 500 against 500 passes, while
        /// 400 against 500 shows the message and returns false.
        /// </summary>
        private bool BillValueValidation()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Normal, "Given BillValue should be greater than or equal to adjusted amount.");
            return false;
        }

        #endregion


        #region Save Transaction

        /// <summary>
        /// Returns 1 whether or not the save went through. The clear and the RCM refill happen only
        /// when SaveProcess returns true, so a failed save leaves the entered data on screen.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
                RCMACCFILL();
            }
            return 1;
        }


        /// <summary>
        /// Collects the ledger inserts for every row of the B1 grid. For a grid with 3
        /// rows and RCM with CGST and SGST on each, this gives 3 × (2 + 2 + 2) = 18 inserts. An
        /// empty or null row list returns an empty string, so the voucher is saved with no ledger
        /// entries.
        /// </summary>
        private string Ledgerpostingforbookexpence(long transId)
        {
            StringBuilder sb = new StringBuilder();
            // Reads the rows of the B1 tab's grid through its body data source. Each row's RNo is
            // passed on so every ledger row stores the grid row number it came from.
            BFD vFieldDT = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> _valDataSList;
            FIDevExpHelper _fdeh = new FIDevExpHelper();

            _valDataSList = _fdeh.GetBodyDataSource(vFieldDT).ToList();
            if (_valDataSList != null)
            {
                if (_valDataSList.Count > 0)
                {
                    // Row blocks are appended in grid order, and AppendLine ends each block with a
                    // line break before the next row's inserts.
                    for (int i = 0; i < _valDataSList.Count; i++)
                    {
                        int rno = _valDataSList[i].GetIntTValue(FCols.RNo.ToString());
                        var rowData = _valDataSList[i];
                        sb.AppendLine(ledgerquerypreparation(rno, rowData, transId));
                    }
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Builds the ledger insert text for one grid row. Every entry is a credit and debit pair
        /// of the same amount on two accounts, and each account names the other as ContraAccountId,
        /// so a row's debits always equal its credits. The credit half is tagged "PRY" and the
        /// debit half "REV" through GetStringValueForPostingNew. A tax pair is added only when its
        /// amount is above zero, so a zero or negative amount adds nothing.
        /// </summary>
        private string ledgerquerypreparation(int rno, FTransDynamicData rowData, long transId)
        {
            StringBuilder sb = new StringBuilder();
            // With RCM on, the local amount pair is posted as usual, and each tax pair moves the
            // tax amount between the header's RCM payable account and the matching tax ledger
            // without touching the bank. Example: LocAmount 1000, RCMCGSTAmount 90 and
            // RCMSGSTAmount 90 give six rows, 1180 on each side: bank Cr 1000, contra account Dr
            // 1000, RCM CGST account Cr 90, TaxLedgerId Dr 90, RCM SGST account Cr 90,
            // TaxLedgerId2 Dr 90.
            if (_configData._headerData.GetBooleanTValue(FinColNames.RCM.ToString()))
            {
                // Credit side of the amount pair: the header bank ledger is credited the row's
                // LocAmount, and the row's contra account fills both ContraAccountId and
                // PryContraAccId.
                Dictionary<string, object> pdb1 = new Dictionary<string, object>();
                pdb1.Add("TransId", transId);
                pdb1.Add("RNo", rno);
                pdb1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                pdb1.Add("ContraAccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                pdb1.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                pdb1.Add("Debit", 0m);
                pdb1.Add("Credit", rowData.GetDecimalTValue(FCols.LocAmount.ToString()));
                pdb1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHAccounts));
                pdb1.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));
                // Appended straight away, so the debit half built next follows it and the text
                // keeps credit-then-debit order, as in the non-RCM branch.
                sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), pdb1));



                // Debit side of the amount pair: the row's contra account is debited the same
                // LocAmount, with the bank ledger in both contra fields.
                Dictionary<string, object> sdb1 = new Dictionary<string, object>();
                sdb1.Add("TransId", transId);
                sdb1.Add("RNo", rno);
                sdb1.Add("AccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                sdb1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                sdb1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                sdb1.Add("Debit", rowData.GetDecimalTValue(FCols.LocAmount.ToString()));
                sdb1.Add("Credit", 0m);
                sdb1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHAccounts));
                sdb1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));
                sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sdb1));


                // CGST pair: the header's RCM CGST account is credited and TaxLedgerId is debited
                // the row's RCMCGSTAmount. Both halves carry the BCHRCMCGSTAmount tab id rather
                // than BCHAccounts, which keeps them distinct from the amount pair.
                if (rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> cgstdebit = new Dictionary<string, object>();
                    cgstdebit.Add("TransId", transId);
                    cgstdebit.Add("RNo", rno);
                    cgstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMCGSTAccId.ToString()).Id);
                    cgstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId.ToString()).Id);
                    cgstdebit.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId.ToString()).Id);
                    cgstdebit.Add("Debit", 0m);
                    cgstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()));
                    cgstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMCGSTAmount));
                    cgstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> cgstdebit1 = new Dictionary<string, object>();
                    cgstdebit1.Add("TransId", transId);
                    cgstdebit1.Add("RNo", rno);
                    cgstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId.ToString()).Id);
                    cgstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMCGSTAccId.ToString()).Id);
                    cgstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FinColNames.RCMCGSTAccId.ToString()).Id);
                    cgstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()));
                    cgstdebit1.Add("Credit", 0m);
                    cgstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMCGSTAmount));
                    cgstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), cgstdebit)); 
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), cgstdebit1));
                }
                // SGST pair, same shape as the CGST pair: RCMSGSTAccId is credited and
                // TaxLedgerId2 is debited, under the BCHRCMSGSTAmount tab id.
                if (rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> sgstdebit = new Dictionary<string, object>();
                    sgstdebit.Add("TransId", transId);
                    sgstdebit.Add("RNo", rno);
                    sgstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMSGSTAccId.ToString()).Id);
                    sgstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId2.ToString()).Id);
                    sgstdebit.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId2.ToString()).Id);
                    sgstdebit.Add("Debit", 0m);
                    sgstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()));
                    sgstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMSGSTAmount));
                    sgstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> sgstdebit1 = new Dictionary<string, object>();
                    sgstdebit1.Add("TransId", transId);
                    sgstdebit1.Add("RNo", rno);
                    sgstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId2.ToString()).Id);
                    sgstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMSGSTAccId.ToString()).Id);
                    sgstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FinColNames.RCMSGSTAccId.ToString()).Id);
                    sgstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()));
                    sgstdebit1.Add("Credit", 0m);
                    sgstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMSGSTAmount));
                    sgstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sgstdebit));
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sgstdebit1));
                }
            
                // IGST pair, same shape again: RCMIGSTAccId is credited and TaxLAccount1 is
                // debited, under the BCHRCMIGSTAmount tab id.
                if (rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> igstdebit = new Dictionary<string, object>();
                    igstdebit.Add("TransId", transId);
                    igstdebit.Add("RNo", rno);
                    igstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMIGSTAccId.ToString()).Id);
                    igstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLAccount1.ToString()).Id);
                    igstdebit.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.TaxLAccount1.ToString()).Id);
                    igstdebit.Add("Debit", 0m);
                    igstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()));
                    igstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMIGSTAmount));
                    igstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> igstdebit1 = new Dictionary<string, object>();
                    igstdebit1.Add("TransId", transId);
                    igstdebit1.Add("RNo", rno);
                    igstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLAccount1.ToString()).Id);
                    igstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FinColNames.RCMIGSTAccId.ToString()).Id);
                    igstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FinColNames.RCMIGSTAccId.ToString()).Id);
                    igstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()));
                    igstdebit1.Add("Credit", 0m);
                    igstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMIGSTAmount));
                    igstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), igstdebit));
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), igstdebit1)); 
                }

            }
            else {
                // With RCM off, the same amount pair is built, but each tax pair credits the bank
                // ledger instead of an RCM account, so the bank also carries the tax. In the
                // example above, the bank is credited 1000 + 90 + 90 = 1180, and TaxLedgerId and
                // TaxLedgerId2 are debited 90 each. The RCM amount columns still decide which tax
                // pairs appear.
                Dictionary<string, object> pdb1 = new Dictionary<string, object>();
                pdb1.Add("TransId", transId);
                pdb1.Add("RNo", rno);
                pdb1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                pdb1.Add("ContraAccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                pdb1.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                pdb1.Add("Debit", 0m);
                pdb1.Add("Credit", rowData.GetDecimalTValue(FCols.LocAmount.ToString()));
                pdb1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHAccounts));
                pdb1.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));



                Dictionary<string, object> sdb1 = new Dictionary<string, object>();
                sdb1.Add("TransId", transId);
                sdb1.Add("RNo", rno);
                sdb1.Add("AccountId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                sdb1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                sdb1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                sdb1.Add("Debit", rowData.GetDecimalTValue(FCols.LocAmount.ToString()));
                sdb1.Add("Credit", 0m);
                sdb1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHAccounts));
                sdb1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                // Both halves of the amount pair are appended together here, credit first, in the
                // same order the RCM branch produces.
                sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), pdb1));
                sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sdb1));


                // In the bank's credit for CGST, ContraAccountId is TaxLedgerId but PryContraAccId
                // is the row's contra account. In the debit half, both contra fields are the bank
                // ledger.
                if (rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> cgstdebit = new Dictionary<string, object>();
                    cgstdebit.Add("TransId", transId);
                    cgstdebit.Add("RNo", rno);
                    cgstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    cgstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId.ToString()).Id);
                    cgstdebit.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                    cgstdebit.Add("Debit", 0m);
                    cgstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()));
                    cgstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMCGSTAmount));
                    cgstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> cgstdebit1 = new Dictionary<string, object>();
                    cgstdebit1.Add("TransId", transId);
                    cgstdebit1.Add("RNo", rno);
                    cgstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId.ToString()).Id);
                    cgstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    cgstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    cgstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMCGSTAmount.ToString()));
                    cgstdebit1.Add("Credit", 0m);
                    cgstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMCGSTAmount));
                    cgstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), cgstdebit));
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), cgstdebit1));
                }
                // SGST counterpart of the CGST pair above, with TaxLedgerId2 as the tax account
                // and the row's contra account as PryContraAccId on the bank's credit.
                if (rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> sgstdebit = new Dictionary<string, object>();
                    sgstdebit.Add("TransId", transId);
                    sgstdebit.Add("RNo", rno);
                    sgstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    sgstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId2.ToString()).Id);
                    sgstdebit.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                    sgstdebit.Add("Debit", 0m);
                    sgstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()));
                    sgstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMSGSTAmount));
                    sgstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> sgstdebit1 = new Dictionary<string, object>();
                    sgstdebit1.Add("TransId", transId);
                    sgstdebit1.Add("RNo", rno);
                    sgstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLedgerId2.ToString()).Id);
                    sgstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    sgstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    sgstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMSGSTAmount.ToString()));
                    sgstdebit1.Add("Credit", 0m);
                    sgstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMSGSTAmount));
                    sgstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sgstdebit));
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), sgstdebit1));
                }

                // IGST counterpart, with TaxLAccount1 as the tax account and the same split of
                // contra fields.
                if (rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()) > 0)
                {
                    Dictionary<string, object> igstdebit = new Dictionary<string, object>();
                    igstdebit.Add("TransId", transId);
                    igstdebit.Add("RNo", rno);
                    igstdebit.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    igstdebit.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.TaxLAccount1.ToString()).Id);
                    igstdebit.Add("PryContraAccId", rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id);
                    igstdebit.Add("Debit", 0m);
                    igstdebit.Add("Credit", rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()));
                    igstdebit.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMIGSTAmount));
                    igstdebit.Add("LIdentity", _pqh.GetStringValueForPostingNew("PRY"));

                    Dictionary<string, object> igstdebit1 = new Dictionary<string, object>();
                    igstdebit1.Add("TransId", transId);
                    igstdebit1.Add("RNo", rno);
                    igstdebit1.Add("AccountId", _configData._headerData.GetCMDTValue(FCols.TaxLAccount1.ToString()).Id);
                    igstdebit1.Add("ContraAccountId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    igstdebit1.Add("PryContraAccId", _configData._headerData.GetCMDTValue(FCols.BankLedger.ToString()).Id);
                    igstdebit1.Add("Debit", rowData.GetDecimalTValue(FCols.RCMIGSTAmount.ToString()));
                    igstdebit1.Add("Credit", 0m);
                    igstdebit1.Add("TabId", Convert.ToInt32(LedgerTabIds.BCHRCMIGSTAmount));
                    igstdebit1.Add("LIdentity", _pqh.GetStringValueForPostingNew("REV"));

                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), igstdebit));
                    sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FLedger.ToString(), igstdebit1));
                }
            }



            // A row with no positive tax amount returns just its two amount rows. Each tax amount
            // above zero adds two more rows.
            return sb.ToString();

        }
        #endregion

        #region Save,Print and UpdateTransaction
        /// <summary>
        /// Builds the common header and body script first and places the ledger inserts after it,
        /// then submits both as one script under the current transId. Returns null without saving
        /// when CheckTransId rejects the id. Otherwise it returns the helper's result string, which
        /// SaveProcess treats as success only when empty.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(Ledgerpostingforbookexpence(_viewModel._transId));
                // The menu item id and voucher method are passed through alongside the combined
                // script and transId.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Nothing is built unless validation passes. A failed validation returns false with no
        /// message here; any message on that path comes from the validators, such as
        /// BillValueValidation.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Only an empty result is success, not the null of a failed CheckTransId.
                if (SavingTransaction(voucherMethod) == string.Empty)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Shown for any non-empty result and also for the null returned when the
                    // transId is rejected.
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Printing saves first. The print runs only if that save succeeded and
        /// CheckTransIdBeforePrint accepts the id, series and number. The method returns true in
        /// every case, so the return value cannot tell a failed save from a printed voucher.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                var pt = new LandevelTransPrintProcess();
                // After the print, the screen is cleared and the RCM ids are written back, the
                // same follow-up SaveTransaction performs.
                pt.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                RCMACCFILL();
            }
            return true;
        }

        /// <summary>
        /// Returns 0 whether or not the update succeeded. A successful update refreshes the screen
        /// rather than clearing it, and RCMACCFILL is not called on this path.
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
        /// Requires an edit id above zero, a valid transaction and a passing
        /// CheckTransactionBeforeUpdate, checked in that order with short-circuiting. The reason
        /// prompt must then return a Reason above zero and non-empty comments. Otherwise nothing is
        /// written and false is returned with no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                var uPop = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (uPop.Reason > 0 && !string.IsNullOrEmpty(uPop.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    // The ledger inserts are rebuilt from the current grid under the edit id and
                    // placed after the update query, so both reach TransactionUpdateProcess as one
                    // script.
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uPop));
                    sb.AppendLine(Ledgerpostingforbookexpence(_configData._editTransDetails._EditTransId));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Unlike SaveProcess, this treats both null and empty as success.
                    if (string.IsNullOrEmpty(result))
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
        /// Takes the same update path. Printing and refresh happen only when the update succeeds,
        /// and 0 is returned either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                var pt = new LandevelTransPrintProcess();
                pt.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel and Delete

        /// <summary>
        /// Cancel and delete both hand the merged functionality list to the base process and return
        /// 0 regardless of the outcome.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
                CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
                DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Others
        /// <summary>
        /// The base edit runs first. Pending ids for header and body are filled only when it leaves
        /// an edit id above zero, so both are keyed to that id.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// Returns the list instance itself, not a copy. Any change a caller makes is seen by this
        /// screen's later validations and saves.
        /// </summary>
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            return screenFunctionalityList;
        }
        #endregion
    }
}
