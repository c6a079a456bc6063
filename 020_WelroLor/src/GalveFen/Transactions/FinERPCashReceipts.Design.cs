/*
 * Builds the layout and posting setup for a cash receipt screen. GetSystemDefinedColumns fills the
 * passed FTransFeaturesData with grid sizes, three header groups and one body grid, and gives each
 * column an index equal to the list's count at the moment it is added. Functionality then reads
 * the HfdList and BfdList filled by that call and returns ledger posting rules and one pending
 * rule. GetSystemDefinedColumns must therefore run first on the same configData, or Functionality
 * finds empty lists and returns no entries. Columns for the tax-authority integration are added
 * only when the helper field's IntegrationTypeValidation check passes.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using Constants = CalveRel.Constants;

namespace GalveFen.Transactions
{
    /// <summary>
    /// A struct holding the helper and context-menu fields; the fields are read by
    /// GetSystemDefinedColumns, while Functionality uses only its argument.
    /// </summary>
    public struct FinERPCashReceiptsDesign
    {
        #region Common Declaration

        /// <summary>
        /// Not set by the constructor, which leaves it at its default value; it gates and supplies
        /// the integration columns in the header and body.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Handed to each body context-menu item so the item is tied to this menu handler.
        /// </summary>
        private IFContextMenu _icontextMenu;

        #endregion

        /// <summary>
        /// The chained this() call sets every field to its default before the menu field is
        /// assigned.
        /// </summary>
        public FinERPCashReceiptsDesign(object obj) : this()
        {
            // The as cast gives null when obj does not implement IFContextMenu, and that null is
            // what the menu items later receive.
            _icontextMenu = obj as IFContextMenu;
        }

        #region ERP CASH RECEIPT

        /// <summary>
        /// ERP Cash Receipt Screen Columsn Setup
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS gets the fixed value "CR" before any design or column entries are added.
            configData.DefaultVS = "CR";
            // Each design entry sets either a row height or a column width: rows 0 and 1 get 35
            // and 65, and columns 0 and 1 get 70 and 30, so each pair sums to 100.
            configData.DesignList.Add(new Constants.TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new Constants.TransConfigDesignData() { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new Constants.TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new Constants.TransConfigDesignData() { Col = 1, ColWidth = 30 });

            #region Header Setup

            /////////////////Row1
            HFD hfdDataR1 = new HFD(0);
            // Every column added below with hfdDataR1.address is placed in the H0 tab of this
            // first header group.
            hfdDataR1.address = FTabs.H0.ToString();

            // The index passed in is the count before the add, so this first column gets 0.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), hfdDataR1.address).colData);
            // The attachment column is added only when DocumentStatus is true. It shifts later
            // indices by one: SendWhatsappmsg gets 2 with it and 1 without it.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), hfdDataR1.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), hfdDataR1.address).colData);
            
            /////////////////Row2
            HFD hfdDataR2 = new HFD(0);

            #region Row2 GroupBoxes

            // The second group is named "Header", has zero row and column definitions and sits on
            // the left header tab.
            hfdDataR2.GBName = "Header";
            hfdDataR2.RowDefinitions = 0; hfdDataR2.ColumnDefinitions = 0;
            hfdDataR2.address = FTabs.HeaderLeftTab.ToString();

            #endregion
            int l = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            // When the check passes, the helper's exchange-rate columns are appended here, and
            // every column added after them takes the larger count as its index.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdDataR2.address, l));
            }
            // The cash account column is limited to the CashAccounts master group and labelled
            // "Cash A/C".
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfdDataR2.address, Convert.ToInt32(Enums.MstTypeGroups.CashAccounts), "Cash A/C").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            // Each of these header columns takes the running count as its index, so the order of
            // these lines sets the indices that follow.
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), hfdDataR2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfdDataR2.address).colData);

            /////////////////Row3
            HFD hfdDataR3 = new HFD(0);
            #region Row3 GroupBoxes

            // The summary group has one column definition where the header group has none, and it
            // is placed in tab H1.
            hfdDataR3.GBName = "Summary";
            hfdDataR3.RowDefinitions = 0; hfdDataR3.ColumnDefinitions = 1;
            hfdDataR3.address = FTabs.H1.ToString();

            #endregion
            // The first summary column is indexed from the running header count like every other
            // header column.
            int m = configData.HeaderColsList.Count();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(m, hfdDataR3.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), hfdDataR3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), hfdDataR3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), hfdDataR3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), hfdDataR3.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), hfdDataR3.address).colData);

            // The groups are added in the order H0, header, summary; Functionality takes the
            // address of the first entry for the header posting.
            configData.HfdList.Add(hfdDataR1);
            configData.HfdList.Add(hfdDataR2);
            configData.HfdList.Add(hfdDataR3);

            #endregion

            #region Body Setup
            // The single body grid lives in tab B1, and Functionality uses that same tab name for
            // every body posting field.
            BFD bfdData = new BFD(1);
            bfdData.TabName = "Body";
            // Both the footer and the default-row flags are set to 1 for this grid.
            bfdData.RequiredFooter = 1;
            bfdData.address = FTabs.B1.ToString();
            // Both menu items are bound to the body tab's address; only the second gets its header
            // text set here.
            CustomMenuItem deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenuItem.address = bfdData.address;
            CustomMenuItem deleteInvalidRowsMenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRowsMenuItem.address = bfdData.address;
            deleteInvalidRowsMenuItem.Header = "Delete Invalid Rows";
            // The menu list is replaced, not added to, so these two items are all the grid gets
            // from this method.
            bfdData._menuItemsList = new CustomMenuItem[] { deleteMenuItem, deleteInvalidRowsMenuItem };
            bfdData.RowDefinitions = 1;
            // ColSpan 2 matches the two column widths set at the top, so the body grid spans both.
            bfdData.ColSpan = 2;
            bfdData.RequiredDefaultRow = 1;

            // The body account column uses the same CashAccounts group and label as the header
            // cash account column.
            bfdData.bodyColsList.Add(new FinBAccount(bfdData.bodyColsList.Count(), bfdData.address, true, "Cash A/C", Convert.ToInt32(Enums.MstTypeGroups.CashAccounts)).colData);
            bfdData.bodyColsList.Add(new FinBContraAccount(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinAccountHSNSAC(bfdData.bodyColsList.Count(), bfdData.address, false).colData);
            bfdData.bodyColsList.Add(new FinContraACBal(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinSubLedgerId(bfdData.bodyColsList.Count(), bfdData.address).colData);
            // Body indices restart at 0 because they count bodyColsList, not the header list.
            bfdData.bodyColsList.Add(new FinAmountDr(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinAV(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinCGSTRate(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinCGST(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinSGSTRate(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinSGST(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinIGSTRate(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinIGST(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinNet(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinInstrumentType(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FinInstrumentNo(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FinInstrumentDate(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FinInstrumentDetails(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FinBChargesAccount(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FinCharges(bfdData.bodyColsList.Count(), bfdData.address, true).colData);
            bfdData.bodyColsList.Add(new FIBodyBillsAdjustment(bfdData.bodyColsList.Count(), bfdData.address).colData);
            // FIAdjusted also appears in the header summary; here its entry is marked hidden
            // before it is added, so the added entry carries the flag.
            var fk = new FIAdjusted(bfdData.bodyColsList.Count(), bfdData.address).colData; fk.IsHidden = true; bfdData.bodyColsList.Add(fk);
            bfdData.bodyColsList.Add(new FIBodyBillsAdjustmentBalance(bfdData.bodyColsList.Count(), bfdData.address).colData);
            bfdData.bodyColsList.Add(new FinNarration(bfdData.bodyColsList.Count(), bfdData.address).colData);
            // AccTypeId is the column that the pending rule in Functionality tests against "0".
            bfdData.bodyColsList.Add(new FinAccTypeId(bfdData.bodyColsList.Count(), bfdData.address).colData);
            // The same integration check used for the header runs again here, so the header and
            // body integration columns appear together or not at all.
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The body columns for the tax-authority integration are built against the body
                // tab's address, and they get the current body column
                // list so the helper can see the columns added so far.
                bfdData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdData.address, bfdData.bodyColsList));
            }
            // Exactly one body grid is added, so Functionality builds exactly one body entry.
            configData.BfdList.Add(bfdData);

            #endregion

            return configData;

        }

        /// <summary>
        /// CASH RECEIPTS TAB IDS 
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Holds at most two entries: the header entry first, then the body entry.
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataLists = new List<ScreenLevelFunctionalityData>();
            //Header
            int k = configData.HfdList.Count();
            // With an empty header list no header posting is built, and the body branch still runs
            // on its own.
            if (k > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // Taken from the first header group, which is H0 when the lists come from
                // GetSystemDefinedColumns.
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                //Cash Inventory Account Legder Posting Details
                FTransLedgerData htrldata1 = new FTransLedgerData(0);
                // As on the cash payment, the header posting keys on and debits TotAmt against
                // PrefAccID, which no column of this header holds, so it posts nothing and the
                // save's account check passes it; each row's amount posts from the body entries.
                htrldata1.Key = FCols.TotAmt.ToString(); htrldata1.Date = FCols.Date.ToString(); htrldata1.BranchId = FCols.BranchId.ToString();
                htrldata1.AccountId = FCols.AccountId.ToString(); htrldata1.ContraAccountId = FCols.PrefAccID.ToString();
                htrldata1.PryContraAccId = FCols.PrefAccID.ToString();
                htrldata1.Debit = FCols.TotAmt.ToString();
                // The header posting is tagged with the header ledger tab id; the other fields
                // name columns rather than holding values.
                htrldata1.TabId = LedgerTabIds.CashReceiptsHeader.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(htrldata1);
                screenLevelFunctionalityDataLists.Add(screenLevelFunctionalityData);
            }
            //Body
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                screenLevelFunctionalityData.address = FTabs.B1.ToString();
                FTransLedgerData btrldata0 = new FTransLedgerData(0);
                // Keyed on Charges. This posting uses the row's contra account as the account, the
                // charges account as both contra accounts, and credits the Charges value; every
                // field points at tab B1.
                btrldata0.Key = FCols.Charges.ToString(); btrldata0.Date = FCols.Date.ToString(); btrldata0.BranchId = FCols.BranchId.ToString();
                btrldata0.AccountId = FinColNames.ContraAccountId.ToString(); btrldata0.AccountIdTabName = FTabs.B1.ToString(); btrldata0.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                btrldata0.ContraAccountIdTabName = FTabs.B1.ToString(); btrldata0.PryContraAccId = FinColNames.ChargesAccountId.ToString(); btrldata0.PryContraAccIdTabName = FTabs.B1.ToString();
                btrldata0.Credit = FCols.Charges.ToString(); btrldata0.CreditTabName = FTabs.B1.ToString();
                btrldata0.Narration = FCols.Narration1.ToString(); btrldata0.NarrationTabName = FTabs.B1.ToString();
                btrldata0.TabId = LedgerTabIds.BodyAccountDebitCreditVariations.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(btrldata0);

                // This posting debits the row's Amount to the account, with the row's contra account
                // as the contra.
                FTransLedgerData btrldata1 = new FTransLedgerData(0);
                // Keyed on the row amount column, so the row amount drives this debit.
                btrldata1.Key = FinColNames.Amount.ToString();
                btrldata1.Date = FCols.Date.ToString(); btrldata1.BranchId = FCols.BranchId.ToString();
                // Unlike the charge posting, AccountId here has no tab name set.
                btrldata1.AccountId = FCols.AccountId.ToString(); btrldata1.ContraAccountId = FinColNames.ContraAccountId.ToString();
                btrldata1.ContraAccountIdTabName = FTabs.B1.ToString(); btrldata1.PryContraAccId = FinColNames.ContraAccountId.ToString();
                btrldata1.PryContraAccIdTabName = FTabs.B1.ToString();
                btrldata1.Debit = FinColNames.Amount.ToString(); btrldata1.DebitTabName = FTabs.B1.ToString();
                btrldata1.Narration = FCols.Narration1.ToString(); btrldata1.NarrationTabName = FTabs.B1.ToString();
                btrldata1.TabId = LedgerTabIds.BodyContraAccountDebitCreditVariations.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(btrldata1);

                // This posting and the next two follow one pattern: key and credit on a row
                // amount, set the matching account column as the contra, and keep the row's contra
                // account as the primary contra in B1.
                FTransLedgerData btrldata2 = new FTransLedgerData(0);
                btrldata2.Key = FCols.BAccountAmount.ToString();
                btrldata2.Date = FCols.Date.ToString(); btrldata2.BranchId = FCols.BranchId.ToString();
                // The contra for this posting is BAccount, and the credit is BAccountAmount.
                btrldata2.AccountId = FCols.AccountId.ToString(); btrldata2.ContraAccountId = FCols.BAccount.ToString();
                btrldata2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                btrldata2.PryContraAccIdTabName = FTabs.B1.ToString();
                btrldata2.Credit = FCols.BAccountAmount.ToString();
                btrldata2.CreditTabName = FTabs.B1.ToString();
                btrldata2.Narration = FCols.Narration1.ToString();
                btrldata2.NarrationTabName = FTabs.B1.ToString();
                btrldata2.TabId = LedgerTabIds.BodyContraAccountBAccountDebitCreditVariations.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(btrldata2);

                FTransLedgerData btrldata3 = new FTransLedgerData(0);
                // Same pattern, keyed on the brought-forward amount with the brought-forward
                // account as the contra.
                btrldata3.Key = FCols.BroughtForwardAmount.ToString();
                btrldata3.Date = FCols.Date.ToString(); btrldata3.BranchId = FCols.BranchId.ToString();
                btrldata3.AccountId = FCols.AccountId.ToString(); btrldata3.ContraAccountId = FCols.BroughtForwardAccount.ToString();
                btrldata3.PryContraAccId = FinColNames.ContraAccountId.ToString();
                btrldata3.PryContraAccIdTabName = FTabs.B1.ToString();
                btrldata3.Credit = FCols.BroughtForwardAmount.ToString();
                btrldata3.CreditTabName = FTabs.B1.ToString();
                btrldata3.Narration = FCols.Narration1.ToString();
                btrldata3.NarrationTabName = FTabs.B1.ToString();
                btrldata3.TabId = LedgerTabIds.BodyContraAccountBroughtForwardDebitCreditVariations.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(btrldata3);

                FTransLedgerData btrldata4 = new FTransLedgerData(0);
                // Same pattern, keyed on the bills-adjustment amount with the bills-adjustment
                // account as the contra.
                btrldata4.Key = FCols.BillsAdjustmentAmount.ToString();
                btrldata4.Date = FCols.Date.ToString(); btrldata4.BranchId = FCols.BranchId.ToString();
                btrldata4.AccountId = FCols.AccountId.ToString(); btrldata4.ContraAccountId = FCols.BillsAdjustmentAccount.ToString();
                btrldata4.PryContraAccId = FinColNames.ContraAccountId.ToString();
                btrldata4.PryContraAccIdTabName = FTabs.B1.ToString();
                btrldata4.Credit = FCols.BillsAdjustmentAmount.ToString();
                btrldata4.CreditTabName = FTabs.B1.ToString();
                btrldata4.Narration = FCols.Narration1.ToString();
                btrldata4.NarrationTabName = FTabs.B1.ToString();
                // Each body posting carries its own ledger tab id, which tells the five postings
                // apart.
                btrldata4.TabId = LedgerTabIds.BodyContraAccountBillsAdjustmentDebitCreditVariations.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(btrldata4);

                //Check On Account Type Id And Save BBalance As Outstanding Amount  Because  if Supplier (Credit Naturate)
                TransPendingsData tpd = new TransPendingsData(0);
                // Only rows whose AccTypeId equals "0" meet this condition; the value is given as
                // a string.
                tpd.Key = FinColNames.AccTypeId.ToString(); tpd.Condition = FConditions.Equal.ToString(); tpd.ConditionValue = "0";
                // The pending record uses the row's contra account as its base and the row's
                // BBalance as its value, both read from B1.
                tpd.PendingBranch = FCols.BranchId.ToString(); tpd.PendingBase = FinColNames.ContraAccountId.ToString();
                tpd.PendingBaseAddress = FTabs.B1.ToString(); tpd.PendingValue = FinColNames.BBalance.ToString(); tpd.PendingValueAddress = FTabs.B1.ToString();
                // The pending type is stored as the integer value of SupplierOutstandings.
                tpd.PendingType = Convert.ToInt32(Enums.PendingType.SupplierOutstandings);
                screenLevelFunctionalityData._screenLevelPendingsList.Add(tpd);

                screenLevelFunctionalityDataLists.Add(screenLevelFunctionalityData);
            }
            // Empty when configData holds neither header groups nor body grids.
            return screenLevelFunctionalityDataLists;
        }


        #endregion
    }
}
