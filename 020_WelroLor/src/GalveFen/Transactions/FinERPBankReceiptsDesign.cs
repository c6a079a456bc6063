/*
 * Builds the screen layout and the ledger and pending rules of a bank receipt transaction.
 * GetSystemDefinedColumns fills the given configData with grid sizes, three header groups (a top
 * tab, the H0 "Header" form and the H1 "Summary" form) and one body grid at B1, numbering each
 * column by its position in its list. Functionality then reads that same configData and turns it
 * into screen-level data: one header ledger entry, five ledger entries for the body and one
 * bills-receivable pending rule. It expects GetSystemDefinedColumns to have filled configData
 * first, because it reads the first header group's address and skips any part whose group list is
 * empty. The two methods share only the context-menu handle and the ZRA helper held in the
 * struct's fields.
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
    public struct FinERPBankReceiptsDesign
    {
        /// <summary>
        /// The ZRA helper is consulted twice in GetSystemDefinedColumns: its
        /// IntegrationTypeValidation result decides whether ZRA columns join the header and the
        /// body.
        /// </summary>
        ZRAHelper _zraHelp;
        /// <summary>
        /// This context-menu handle is passed to both body menu items built in
        /// GetSystemDefinedColumns.
        /// </summary>
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// The "as" cast gives null when obj does not implement IFContextMenu, and that null then
        /// reaches both body menu items.
        /// </summary>
        public FinERPBankReceiptsDesign(Object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Adds to configData's lists and returns the same configData, so a caller that passes in a
        /// partly filled object keeps its earlier entries ahead of these.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "BR";
            // Two rows (35 and 65) and two columns (70 and 30) are defined. The H0 form sets
            // ColumnDefinitions 0, the H1 form sets 1, and the body sets RowDefinitions 1 with
            // ColSpan 2, so these numbers must stay in step with the groups below.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });


            var header = new HFD(0) { address = FTabs.HeaderTab.ToString() };
            // Each header column's index is the list count before it is added, so indices run 0,
            // 1, 2 and so on across all three groups in add order. With DocumentStatus false and
            // no ZRA columns, FIInclusive is 0, SendWhatsappmsg 1, FIDate 2, Remarks 14 and
            // FIBalance 20, for 21 header columns in all.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), header.address).colData);

            // When DocumentStatus is true the attachment column takes index 1, and every later
            // header column moves up by one, giving 22 columns.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), header.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), header.address).colData);
            // Date, branch, the accounts, voucher type, executive, reference bill and remarks sit
            // in this group, not in the top tab. Functionality's header entry still takes its
            // address from the top tab.
            var relationForm = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H0.ToString()
            };
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), relationForm.address).colData);
            // The ZRA exchange-rate columns get the current count as their start. Because the bank
            // account line reads Count() again after AddRange, it is numbered after them.
            if(_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(relationForm.address, configData.HeaderColsList.Count()));
            }


            // The header bank account is limited to the ledger group passed as the int value of
            // MstTypeGroups.LedgerGroup and is captioned "Bank A/C".
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), relationForm.address, Convert.ToInt32(MstTypeGroups.LedgerGroup), "Bank A/C").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), relationForm.address).colData);
            // The body's CGST, SGST and IGST ledger entries in Functionality name CGST_IN_ACCOUNT,
            // SGST_IN_ACCOUNT and IGST_IN_ACCOUNT as contra accounts without a tab name.
            configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), relationForm.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), relationForm.address).colData);




            var summaryGB = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H1.ToString()
            };

            // Summary columns continue the same numbering after Remarks; for example
            // FIBVBfrRoundoff is 15 when DocumentStatus is false and there are no ZRA columns.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), summaryGB.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), summaryGB.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), summaryGB.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), summaryGB.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), summaryGB.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), summaryGB.address).colData);


            // The groups are added only after their columns are built. The top tab goes first
            // because Functionality reads HfdList[0] as the header-level address.
            configData.HfdList.Add(header);
            configData.HfdList.Add(relationForm);
            configData.HfdList.Add(summaryGB);

            // The body group has its own column numbering, which starts again at 0.
            var edb = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };

            // Both items get the body address and the same context-menu handle. Only the second
            // sets a display Header; "Delete" has none.
            var Delete = new CustomMenuItem(_icontextMenu, "Delete") { address = edb.address };
            var DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = edb.address, Header = "Delete Invalid Rows" };

            // This assignment replaces the whole menu array, so any further body menu item must go
            // into this array.
            edb._menuItemsList = new CustomMenuItem[] { Delete, DeleteInvalidRows };

            // RowDefinitions 1 and ColSpan 2 line up with the second design row and with both
            // design columns defined above.
            edb.RowDefinitions = 1;
            edb.ColSpan = 2;
            edb.RequiredDefaultRow = 1;

            // Body indices come from bodyColsList.Count(): bank account 0, contra account 1, AV 6,
            // CGST 8, Charges account 18, Charges 19, Narration 23 and AccTypeId 24, for 25
            // columns before any ZRA columns.
            edb.bodyColsList.Add(new FinBAccount(edb.bodyColsList.Count(), edb.address, true, "Bank A/C", Convert.ToInt32(MstTypeGroups.LedgerGroup)).colData);//P.Bank A/C
            edb.bodyColsList.Add(new FinBContraAccount(edb.bodyColsList.Count(), edb.address).colData); //P.Contra A/C  
            edb.bodyColsList.Add(new FinAccountHSNSAC(edb.bodyColsList.Count(), edb.address, false).colData);  //AcHsnSac
            edb.bodyColsList.Add(new FinContraACBal(edb.bodyColsList.Count(), edb.address).colData);  //ContraACBal
            edb.bodyColsList.Add(new FinSubLedgerId(edb.bodyColsList.Count(), edb.address).colData);  //SLC
            edb.bodyColsList.Add(new FinAmountDr(edb.bodyColsList.Count(), edb.address).colData);  //P.Debit
            edb.bodyColsList.Add(new FinAV(edb.bodyColsList.Count(), edb.address).colData);  //Adhoc
            edb.bodyColsList.Add(new FinCGSTRate(edb.bodyColsList.Count(), edb.address).colData);  //P.CGSTRate
            edb.bodyColsList.Add(new FinCGST(edb.bodyColsList.Count(), edb.address).colData);  //P.CGST
            edb.bodyColsList.Add(new FinSGSTRate(edb.bodyColsList.Count(), edb.address).colData);  //P.SGSTRate
            edb.bodyColsList.Add(new FinSGST(edb.bodyColsList.Count(), edb.address).colData);  //P.SGST
            edb.bodyColsList.Add(new FinIGSTRate(edb.bodyColsList.Count(), edb.address).colData);  //P.IGSTRate
            edb.bodyColsList.Add(new FinIGST(edb.bodyColsList.Count(), edb.address).colData);  //P.IGST
            edb.bodyColsList.Add(new FinNet(edb.bodyColsList.Count(), edb.address).colData);  //P.Net
            edb.bodyColsList.Add(new FinInstrumentType(edb.bodyColsList.Count(), edb.address, true).colData);  //Inst. Type
            edb.bodyColsList.Add(new FinInstrumentNo(edb.bodyColsList.Count(), edb.address, false).colData);  //Inst. No.
            edb.bodyColsList.Add(new FinInstrumentDate(edb.bodyColsList.Count(), edb.address, false).colData);  //Inst. Date
            edb.bodyColsList.Add(new FinInstrumentDetails(edb.bodyColsList.Count(), edb.address, true).colData);  //Inst. Details
            edb.bodyColsList.Add(new FinBChargesAccount(edb.bodyColsList.Count(), edb.address, true).colData); //P. Charges A/C
            edb.bodyColsList.Add(new FinCharges(edb.bodyColsList.Count(), edb.address, true).colData);  //P. Charges
            edb.bodyColsList.Add(new FIBodyBillsAdjustment(edb.bodyColsList.Count(), edb.address).colData);  //BillsAdjustment
            // The index is read here while the count is 21 and the column is added two lines
            // later. Nothing is added in between, so BillsAdjBalance still gets 22. This is the
            // same FIAdjusted type as in the summary group, but hidden in the body.
            var bodyBilAdjust = new FIAdjusted(edb.bodyColsList.Count(), edb.address).colData; //Adjusted
            bodyBilAdjust.IsHidden = true;
            edb.bodyColsList.Add(bodyBilAdjust);
            edb.bodyColsList.Add(new FIBodyBillsAdjustmentBalance(edb.bodyColsList.Count(), edb.address).colData);  //BillsAdjBalance
            edb.bodyColsList.Add(new FinNarration(edb.bodyColsList.Count(), edb.address).colData);  //Narration 
            edb.bodyColsList.Add(new FinAccTypeId(edb.bodyColsList.Count(), edb.address).colData);  //ATypeId
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The ZRA columns get the body address as they join the body list; the whole body
                // list is passed in, unlike the header call, which only gets a count.
                edb.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(edb.address, edb.bodyColsList));
            }
            // The body group is registered only after its columns and menu are complete.
            // Functionality's body item only checks that BfdList is not empty.
            configData.BfdList.Add(edb);

            return configData;
        }

        /// <summary>
        /// Header and body items are each built only when their group list is not empty, so an
        /// unfilled configData yields an empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityList = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData headerLevel = new ScreenLevelFunctionalityData();
                // HfdList[0] is the top tab group, because GetSystemDefinedColumns adds it first;
                // reordering those adds changes this address.
                headerLevel.address = configData.HfdList[0].address;
                 var transLedgerData = new FTransLedgerData();
                // As on the bank payment, the header entry keys on and debits BpHAmount against
                // BpHAccountId, which no column of this header holds, so it posts nothing and the
                // save's account check passes it; each row's amount posts from the body entries.
                transLedgerData.Key = FCols.BpHAmount.ToString();
                transLedgerData.Date = FCols.Date.ToString();
                transLedgerData.BranchId = FCols.BranchId.ToString();
                transLedgerData.AccountId = FCols.AccountId.ToString();
                transLedgerData.ContraAccountId  = FCols.BpHAccountId.ToString();
                transLedgerData.PryContraAccId  = FCols.BpHAccountId.ToString();
                transLedgerData.Debit = FCols.BpHAmount.ToString();
                transLedgerData.TabId = LedgerTabIds.Header.ToString();
                headerLevel._screenLevelLedgerList.Add(transLedgerData);

                functionalityList.Add(headerLevel);
            }
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData adjustmentsVG = new ScreenLevelFunctionalityData();
                // This address is hard-coded to B1 rather than read from BfdList, so it must match
                // the body group's address in GetSystemDefinedColumns.
                adjustmentsVG.address = FTabs.B1.ToString();

                // First body entry: credits the row's Charges, taken from the body tab, to the
                // row's contra account, with the charges account as its counter account.
                var transLedgerData = new FTransLedgerData();
                // In every entry here, Key names the same column that holds the amount posted
                // (Charges, AvAmount, CGST, SGST, IGST).
                transLedgerData.Key = FCols.Charges.ToString();
                transLedgerData.Date = FCols.Date.ToString();
                transLedgerData.BranchId = FCols.BranchId.ToString();
                transLedgerData.AccountId = FinColNames.ContraAccountId.ToString();
                transLedgerData.AccountIdTabName = FTabs.B1.ToString();

                transLedgerData.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                transLedgerData.ContraAccountIdTabName = FTabs.B1.ToString();
                transLedgerData.PryContraAccId  = FinColNames.ChargesAccountId.ToString();
                transLedgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                transLedgerData.Credit = FCols.Charges.ToString();
                transLedgerData.CreditTabName = FTabs.B1.ToString();

                transLedgerData.Narration = FCols.Narration.ToString();
                transLedgerData.TabId = LedgerTabIds.Bank_ToCharges.ToString();
                transLedgerData.NarrationTabName = FTabs.B1.ToString();
                adjustmentsVG._screenLevelLedgerList.Add(transLedgerData);

                // Second body entry: debits the bank account (AccountId, read without a tab name)
                // with the row's assessable value, against the row's contra account.
                var transLedgerData1 = new FTransLedgerData();
                transLedgerData1.Key = FCols.AvAmount.ToString();
                transLedgerData1.Date = FCols.Date.ToString();
                transLedgerData1.BranchId = FCols.BranchId.ToString();
                transLedgerData1.AccountId = FCols.AccountId.ToString();
                transLedgerData1.ContraAccountId = FinColNames.ContraAccountId.ToString();
                transLedgerData1.ContraAccountIdTabName = FTabs.B1.ToString();
                transLedgerData1.PryContraAccId = FinColNames.ContraAccountId.ToString();
                transLedgerData1.PryContraAccIdTabName = FTabs.B1.ToString();
                transLedgerData1.Debit = FCols.AvAmount.ToString();
                transLedgerData1.DebitTabName = FTabs.B1.ToString();
                transLedgerData1.Narration = FCols.Narration.ToString();
                transLedgerData1.NarrationTabName = FTabs.B1.ToString();
                transLedgerData1.TabId = LedgerTabIds.AccountSide.ToString();
                adjustmentsVG._screenLevelLedgerList.Add(transLedgerData1);

                // The CGST entry debits AccountId with the row's CGST from B1. Its contra is
                // CGST_IN_ACCOUNT, given without a tab name, while its primary contra stays the
                // row's contra account. A row with AvAmount 1000 and CGST 90 thus gives debit
                // entries of 1000 and 90 on AccountId.
                var transLedgerData2 = new FTransLedgerData();
                transLedgerData2.Key = FCols.CGST.ToString();
                transLedgerData2.Date = FCols.Date.ToString();
                transLedgerData2.BranchId = FCols.BranchId.ToString();
                transLedgerData2.AccountId = FCols.AccountId.ToString();
                transLedgerData2.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                transLedgerData2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                transLedgerData2.PryContraAccIdTabName = FTabs.B1.ToString();
                transLedgerData2.Debit = FCols.CGST.ToString();
                transLedgerData2.DebitTabName = FTabs.B1.ToString();
                transLedgerData2.Narration = FCols.Narration.ToString();
                transLedgerData2.NarrationTabName = FTabs.B1.ToString();
                transLedgerData2.TabId = LedgerTabIds.CGSTDebit.ToString();
                adjustmentsVG._screenLevelLedgerList.Add(transLedgerData2);

                // The SGST and IGST entries repeat the CGST shape, each with its own amount
                // column, input account and TabId.
                var transLedgerData3 = new FTransLedgerData();
                transLedgerData3.Key = FCols.SGST.ToString();
                transLedgerData3.Date = FCols.Date.ToString();
                transLedgerData3.BranchId = FCols.BranchId.ToString();
                transLedgerData3.AccountId = FCols.AccountId.ToString();
                transLedgerData3.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                transLedgerData3.PryContraAccId = FinColNames.ContraAccountId.ToString();
                transLedgerData3.PryContraAccIdTabName = FTabs.B1.ToString();
                transLedgerData3.Debit = FCols.SGST.ToString();
                transLedgerData3.DebitTabName = FTabs.B1.ToString();
                transLedgerData3.Narration = FCols.Narration.ToString();
                transLedgerData3.NarrationTabName = FTabs.B1.ToString();
                transLedgerData3.TabId = LedgerTabIds.SGSTDebit.ToString();
                adjustmentsVG._screenLevelLedgerList.Add(transLedgerData3);

                var transLedgerData4 = new FTransLedgerData();
                transLedgerData4.Key = FCols.IGST.ToString();
                transLedgerData4.Date = FCols.Date.ToString();
                transLedgerData4.BranchId = FCols.BranchId.ToString();
                transLedgerData4.AccountId = FCols.AccountId.ToString();
                transLedgerData4.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                transLedgerData4.PryContraAccId = FinColNames.ContraAccountId.ToString();
                transLedgerData4.PryContraAccIdTabName = FTabs.B1.ToString();
                transLedgerData4.Debit = FCols.IGST.ToString();
                transLedgerData4.DebitTabName = FTabs.B1.ToString();
                transLedgerData4.Narration = FCols.Narration.ToString();
                transLedgerData4.NarrationTabName = FTabs.B1.ToString();
                transLedgerData4.TabId = LedgerTabIds.IGSTDebit.ToString();
                adjustmentsVG._screenLevelLedgerList.Add(transLedgerData4);

                // A single pending rule for the body: it keys on the row's contra account and
                // branch, with the row's BBalance from B1 as the pending value, typed as bills
                // receivable.
                TransPendingsData transPendingsData1 = new TransPendingsData();
                transPendingsData1.Key = FinColNames.AccTypeId.ToString();
                transPendingsData1.Condition = FConditions.Equal.ToString();
                // Key, Condition and ConditionValue together form the test AccTypeId Equal "0", so
                // the pending applies only to rows whose AccTypeId is 0. The value is compared as
                // the string "0".
                transPendingsData1.ConditionValue = "0";
                transPendingsData1.PendingBranch = FCols.BranchId.ToString();
                transPendingsData1.PendingBase = FinColNames.ContraAccountId.ToString();
                transPendingsData1.PendingBaseAddress = FTabs.B1.ToString();
                transPendingsData1.PendingValue = FinColNames.BBalance.ToString();
                transPendingsData1.PendingValueAddress = FTabs.B1.ToString();
                transPendingsData1.PendingType = Convert.ToInt32(PendingType.BillsReceivable);
                adjustmentsVG._screenLevelPendingsList.Add(transPendingsData1);

                // When both groups exist, the header item comes first in the list and the body
                // item second.
                functionalityList.Add(adjustmentsVG);
            }
            return functionalityList;
        }
    }
}
