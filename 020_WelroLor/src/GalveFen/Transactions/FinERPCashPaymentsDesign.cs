/*
 * Builds the screen layout and the posting rules for a cash payment transaction.
 * GetSystemDefinedColumns fills an FTransFeaturesData with three header groups (addresses H2, H0
 * and H1) and one body tab at B1. Each column is appended with its current position in the list as
 * its index. Functionality reads the same FTransFeaturesData back and turns it into ledger
 * definitions, which name by column key and tab address where each posting's amount, accounts and
 * narration come from, plus one bill-wise pending rule. GetSystemDefinedColumns has to run first,
 * because Functionality takes the header address from the first HfdList entry and builds the body
 * entry only when BfdList is non-empty.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalveFen.Transactions
{
    public struct FinERPCashPaymentsDesign
    {
        /// <summary>
        /// Read twice in GetSystemDefinedColumns, once for the header and once for the body, to
        /// decide whether the integration-specific columns are appended.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Context-menu target given to both body menu items, Delete and DeleteInvalidRows.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public FinERPCashPaymentsDesign(Object obj)
        {
            // Because of the as cast, this stays null when the object passed in does not implement
            // IFContextMenu, and that null is then handed to both menu items.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Appends to DesignList, HeaderColsList, HfdList and BfdList on the given configData
        /// without clearing them first, then returns configData.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "CP"; //Default Tran. Setting For Struct
            // d0 is created first so the three H2 columns below can use its address, but it is the
            // last group added to HfdList.
            HFD d0 = new HFD(0);
            d0.address = FTabs.H2.ToString();
            // Two layout rows (heights 35 and 65) and two columns (widths 70 and 30); the group
            // settings below use the same indices: Header is row 0 column 0, Summary is row 0
            // column 1, and the body is row 1 with ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // Every column gets the list's current count as its index, so its index equals its
            // position. When DocumentStatus is false the attachment column is skipped and every
            // later header column shifts down by one, e.g. SendWhatsappmsg gets index 1 instead of
            // 2.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), d0.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), d0.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), d0.address).colData);

            // Main header group at H0, holding date, branch, cash account, the tax and round-off
            // accounts, and the reference and remark fields.
            HFD d1 = new HFD(0);
            d1.GBName = "Header";
            d1.RowDefinitions = 0;
            d1.ColumnDefinitions = 0;
            d1.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), d1.address).colData);
            // When this check is true the extra columns are inserted between branch and cash
            // account, so FinAcc and every column after it take correspondingly higher indices.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(d1.address, configData.HeaderColsList.Count()));
            }

            // The header cash account is restricted to the CashWithdrawalForm type group with the
            // caption Cash A/C, the same group and caption given to the body's FinBAccount.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), d1.address, Convert.ToInt32(MstTypeGroups.CashWithdrawalForm), "Cash A/C").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), d1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), d1.address).colData);
            // Summary group at H1, placed in layout column 1; its columns run from the value
            // before round-off through the round-off fields to bill value and balance.
            HFD d2 = new HFD(0);
            d2.GBName = "Summary";
            d2.RowDefinitions = 0;
            d2.ColumnDefinitions = 1;
            d2.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), d2.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), d2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), d2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), d2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), d2.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), d2.address).colData);

            // The order matters: Functionality uses HfdList[0].address for the header ledger, so
            // d1 must stay first for that ledger to point at H0. Putting d0 first would make it
            // use H2.
            configData.HfdList.Add(d1);
            configData.HfdList.Add(d2);
            configData.HfdList.Add(d0);

            // Single body tab. Its address B1 is the same value Functionality hard-codes for the
            // body ledgers and pending rule, so a change here needs the matching change there.
            BFD bd0 = new BFD(1);
            bd0.TabName = "Body";
            bd0.RequiredFooter = 1;
            bd0.address = FTabs.B1.ToString();
            // The menu array below is sized for exactly these two items, so adding a third means
            // enlarging it. Only the second item gets an explicit Header.
            CustomMenuItem del = new CustomMenuItem(_icontextMenu, "Delete");
            del.address = bd0.address;
            CustomMenuItem delIR = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            delIR.address = bd0.address;
            delIR.Header = "Delete Invalid Rows";
            bd0._menuItemsList = new CustomMenuItem[2];
            bd0._menuItemsList[0] = del;
            bd0._menuItemsList[1] = delIR;
            bd0.RowDefinitions = 1;
            bd0.ColSpan = 2;
            bd0.RequiredDefaultRow = 1;
            // Body columns are indexed by position in the same way as the header columns, starting
            // again from 0 in bodyColsList.
            bd0.bodyColsList.Add(new FinBAccount(bd0.bodyColsList.Count(), bd0.address, true, "Cash A/C", Convert.ToInt32(MstTypeGroups.CashWithdrawalForm)).colData);
            bd0.bodyColsList.Add(new FinBContraAccount(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinAccountHSNSAC(bd0.bodyColsList.Count(), bd0.address, false).colData);
            bd0.bodyColsList.Add(new FinContraACBal(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinSubLedgerId(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinAmountCr(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinAV(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinCGSTRate(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinCGST(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinSGSTRate(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinSGST(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinIGSTRate(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinIGST(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinNet(bd0.bodyColsList.Count(), bd0.address).colData);
            // The instrument and charges columns are all constructed with the flag true, as is the
            // row account above, while FinAccountHSNSAC gets false.
            bd0.bodyColsList.Add(new FinInstrumentType(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FinInstrumentNo(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FinInstrumentDate(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FinInstrumentDetails(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FinBChargesAccount(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FinCharges(bd0.bodyColsList.Count(), bd0.address, true).colData);
            bd0.bodyColsList.Add(new FIBodyBillsAdjustment(bd0.bodyColsList.Count(), bd0.address).colData);
            // FIAdjusted appears both in the Summary group and here, hidden in the body. Hidden,
            // it still takes a position index, so the adjustment balance column after it sits one
            // index higher.
            var adjusted = new FIAdjusted(bd0.bodyColsList.Count(), bd0.address).colData;
            adjusted.IsHidden = true;
            bd0.bodyColsList.Add(adjusted);
            bd0.bodyColsList.Add(new FIBodyBillsAdjustmentBalance(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinNarration(bd0.bodyColsList.Count(), bd0.address).colData);
            bd0.bodyColsList.Add(new FinAccTypeId(bd0.bodyColsList.Count(), bd0.address).colData);
            // The check is evaluated again rather than reused from the header. These columns are
            // appended last, so they follow FinAccTypeId and shift no earlier body index.
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The body columns are added with the body address and receive the current body
                // list so they can extend it.
                bd0.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bd0.address, bd0.bodyColsList));
            }
            // Functionality only checks that BfdList is non-empty, not what it holds.
            configData.BfdList.Add(bd0);
            return configData;
        }

        /// <summary>
        /// Uses only HfdList and BfdList from configData. With both lists empty it returns an empty
        /// list. When HfdList is empty but BfdList is not, the body entry ends up at index 0.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> funcList = new List<ScreenLevelFunctionalityData>();//should not change the order of [0] - LedgerTran, [1] - ScreenLevelPendings
            if (configData.HfdList.Count() > 0)//Header Colleciton values stores into Header ledger list
            {
                ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
                screenLevelFunc.address = configData.HfdList[0].address; //TabAddress = FTabs.H0
                FTransLedgerData screenLevelLedger = new FTransLedgerData(0);
                // Key and Credit both name the header column TotAmt. No field of this ledger
                // carries a tab name, unlike the body ledgers, which set one for each field read
                // from B1.
                screenLevelLedger.Key = FCols.TotAmt.ToString();
                screenLevelLedger.Date = FCols.FrDate.ToString();
                screenLevelLedger.BranchId = FCols.FrBranchID.ToString();
                screenLevelLedger.AccountId = FCols.AccountId.ToString();
                screenLevelLedger.ContraAccountId = FCols.PrefAccID.ToString();
                screenLevelLedger.PryContraAccId = FCols.PrefAccID.ToString();
                screenLevelLedger.Credit = FCols.TotAmt.ToString();
                // The header ledger credits TotAmt from the cash account AccountId, with PrefAccID
                // as the contra account.
                screenLevelLedger.TabId = ((int)LedgerTabIds.ScreenLevelFirstTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger);
                funcList.Add(screenLevelFunc);//FirstIndex - screenLevelLedgerList
            }
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
                // Hard-coded to B1 instead of being read from BfdList, so it must match
                // bd0.address.
                screenLevelFunc.address = FTabs.B1.ToString();
                // Body row adjustment ledger: keyed on the row's charges, posting to the row's
                // contra account against its charges account.
                FTransLedgerData screenLevelLedger1 = new FTransLedgerData(0);
                // In all five body ledgers, Date and BranchId take FrDate and FrBranchID with no
                // tab name, while the account, credit and narration fields that come from the row
                // name B1.
                screenLevelLedger1.Key = FCols.Charges.ToString();
                screenLevelLedger1.Date = FCols.FrDate.ToString();
                screenLevelLedger1.BranchId = FCols.FrBranchID.ToString();
                screenLevelLedger1.AccountId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger1.AccountIdTabName = FTabs.B1.ToString();
                screenLevelLedger1.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                screenLevelLedger1.ContraAccountIdTabName = FTabs.B1.ToString();
                screenLevelLedger1.PryContraAccId = FinColNames.ChargesAccountId.ToString();
                screenLevelLedger1.PryContraAccIdTabName = FTabs.B1.ToString();
                screenLevelLedger1.Credit = FCols.Charges.ToString();
                screenLevelLedger1.CreditTabName = FTabs.B1.ToString();
                screenLevelLedger1.Narration = FCols.TransactionNarration.ToString();
                screenLevelLedger1.NarrationTabName = FTabs.B1.ToString();
                // Each of the five body ledgers carries its own LedgerTabIds value, and that value
                // is what tells them apart within this single B1 entry.
                screenLevelLedger1.TabId = ((int)LedgerTabIds.BodyAdjustmentTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger1);

                // Body account ledger: credits each row's Amount from the header cash account
                // (AccountId) to the row's contra account.
                FTransLedgerData screenLevelLedger2 = new FTransLedgerData(0);
                screenLevelLedger2.Key = FinColNames.Amount.ToString();
                screenLevelLedger2.Date = FCols.FrDate.ToString();
                screenLevelLedger2.BranchId = FCols.FrBranchID.ToString();
                screenLevelLedger2.AccountId = FCols.AccountId.ToString();
                screenLevelLedger2.ContraAccountId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger2.ContraAccountIdTabName = FTabs.B1.ToString();
                screenLevelLedger2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger2.PryContraAccIdTabName = FTabs.B1.ToString();
                screenLevelLedger2.Credit = FinColNames.Amount.ToString();
                screenLevelLedger2.CreditTabName = FTabs.B1.ToString();
                screenLevelLedger2.Narration = FCols.TransactionNarration.ToString();
                screenLevelLedger2.NarrationTabName = FTabs.B1.ToString();
                screenLevelLedger2.TabId = ((int)LedgerTabIds.BodyAccountTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger2);

                // The three tax ledgers share one shape and differ only in tax key, input-tax
                // contra account and TabId. The row's tax amount is credited from AccountId
                // against the matching IN_ACCOUNT column, with the row's ContraAccountId as
                // primary contra.
                FTransLedgerData screenLevelLedger3 = new FTransLedgerData(0);
                screenLevelLedger3.Key = FCols.CGST.ToString();
                screenLevelLedger3.Date = FCols.FrDate.ToString();
                screenLevelLedger3.BranchId = FCols.FrBranchID.ToString();
                // AccountId has no tab name set, so it is resolved from the header; CGST_IN_ACCOUNT
                // likewise has none, matching the header FICGSTOutAccount column.
                screenLevelLedger3.AccountId = FCols.AccountId.ToString();
                screenLevelLedger3.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                screenLevelLedger3.PryContraAccId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger3.PryContraAccIdTabName = FTabs.B1.ToString();
                screenLevelLedger3.Credit = FCols.CGST.ToString();
                screenLevelLedger3.CreditTabName = FTabs.B1.ToString();
                screenLevelLedger3.Narration = FCols.TransactionNarration.ToString();
                screenLevelLedger3.NarrationTabName = FTabs.B1.ToString();
                screenLevelLedger3.TabId = ((int)LedgerTabIds.BodyCGSTTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger3);

                FTransLedgerData screenLevelLedger4 = new FTransLedgerData(0);
                screenLevelLedger4.Key = FCols.SGST.ToString();
                screenLevelLedger4.Date = FCols.FrDate.ToString();
                screenLevelLedger4.BranchId = FCols.FrBranchID.ToString();
                screenLevelLedger4.AccountId = FCols.AccountId.ToString();
                screenLevelLedger4.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                screenLevelLedger4.PryContraAccId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger4.PryContraAccIdTabName = FTabs.B1.ToString();
                screenLevelLedger4.Credit = FCols.SGST.ToString();
                screenLevelLedger4.CreditTabName = FTabs.B1.ToString();
                screenLevelLedger4.Narration = FCols.TransactionNarration.ToString();
                screenLevelLedger4.NarrationTabName = FTabs.B1.ToString();
                screenLevelLedger4.TabId = ((int)LedgerTabIds.BodySGSTTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger4);

                FTransLedgerData screenLevelLedger5 = new FTransLedgerData(0);
                screenLevelLedger5.Key = FCols.IGST.ToString();
                screenLevelLedger5.Date = FCols.FrDate.ToString();
                screenLevelLedger5.BranchId = FCols.FrBranchID.ToString();
                screenLevelLedger5.AccountId = FCols.AccountId.ToString();
                screenLevelLedger5.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                screenLevelLedger5.PryContraAccId = FinColNames.ContraAccountId.ToString();
                screenLevelLedger5.PryContraAccIdTabName = FTabs.B1.ToString();
                screenLevelLedger5.Credit = FCols.IGST.ToString();
                screenLevelLedger5.CreditTabName = FTabs.B1.ToString();
                screenLevelLedger5.Narration = FCols.TransactionNarration.ToString();
                screenLevelLedger5.NarrationTabName = FTabs.B1.ToString();
                screenLevelLedger5.TabId = ((int)LedgerTabIds.BodyIGSTTab).ToString();
                screenLevelFunc._screenLevelLedgerList.Add(screenLevelLedger5);

                // One pending rule for the body. Only rows whose AccTypeId equals the string "0"
                // qualify. For those rows the pending amount is BBalance from B1, tracked against
                // the row's ContraAccountId, under the Screen_BillwiseVouchers pending type.
                TransPendingsData screenLevelPendingsValue = new TransPendingsData(0);
                screenLevelPendingsValue.Key = FinColNames.AccTypeId.ToString();
                screenLevelPendingsValue.Condition = FConditions.EqualTo.ToString();
                screenLevelPendingsValue.ConditionValue = "0";
                screenLevelPendingsValue.PendingBranch = FCols.BranchId.ToString();
                screenLevelPendingsValue.PendingBase = FinColNames.ContraAccountId.ToString();
                screenLevelPendingsValue.PendingBaseAddress = FTabs.B1.ToString();
                screenLevelPendingsValue.PendingValue = FinColNames.BBalance.ToString();
                screenLevelPendingsValue.PendingValueAddress = FTabs.B1.ToString();
                screenLevelPendingsValue.PendingType = Convert.ToInt32(PendingType.Screen_BillwiseVouchers);
                screenLevelFunc._screenLevelPendingsList.Add(screenLevelPendingsValue);
                // The five ledgers and the pending rule for the body all travel in this one entry,
                // which follows the header entry when one was added.
                funcList.Add(screenLevelFunc);
            }
            return funcList;
        }
    }
}
