/*
 * Builds the screen layout for a bank payment transaction and the ledger postings that layout
 * drives. GetSystemDefinedColumns fills the given FTransFeaturesData with grid sizes, three header
 * groups (a top strip, the main header and a summary) and one body grid. Each column is tagged
 * with its group's address and its position in the shared list. Functionality then reads that same
 * configData, so it must run after the column setup. It turns the first header group into one
 * credit posting, and the body into per-row postings plus a pending-balance rule. The context menu
 * given to the constructor is kept in the struct and handed to the body's row menu items.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds the context menu for the body grid, plus the helper consulted before
    /// integration-specific columns are added in both header and body.
    /// </summary>
    public struct FinERPBankPaymentsDesign
    {
        /// <summary>
        /// Receives body row commands; it is null when the constructor argument is not an
        /// IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Uses an `as` cast, so a wrong-typed or null argument leaves the menu null instead of
        /// throwing.
        /// </summary>
        public FinERPBankPaymentsDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates the passed configData by appending to its lists, then returns that same
        /// instance. Calling it twice on one object would append every design entry, group and
        /// column a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "BP";
            // Two row heights (35, 65) and two column widths (70, 30) form the grid the groups are
            // placed in. The main header and summary both use row 0, in columns 0 and 1. The body
            // uses row 1 with ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 65
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 0,
                ColWidth = 70
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 1,
                ColWidth = 30
            });
            // The first group registered. Its GBName and row/column values are left at whatever
            // HFD(0) sets.
            HFD hfdBPH = new HFD(0);
            hfdBPH.address = FTabs.HBP.ToString();
            // Each column's index is the list count at the moment it is added, so positions follow
            // call order. For example, the inclusive column gets 0. The WhatsApp column then gets
            // 2 when DocumentStatus adds the attachment column at 1, and 1 otherwise.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count()
                , hfdBPH.address).colData);
            // The attachment column exists only when the session's DocumentStatus flag is set,
            // shifting every later header index by one.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), hfdBPH.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count()
                        , hfdBPH.address).colData);
            // The standing instruction column and its checkbox are added together, and only when
            // that module's description appears in the session's configured module list.
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.StandingInstructions)))
            {

                configData.HeaderColsList.Add(new FIStandingInstruction(configData.HeaderColsList.Count()
                        , hfdBPH.address).colData);
                configData.HeaderColsList.Add(new FIStandingInstructionCheckBox(configData.HeaderColsList.Count()
                        , hfdBPH.address).colData);
            }
            // Main header group at row 0, column 0. The date, branch, accounts and reference
            // columns below carry its address.
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0; hfd.address = FTabs.Header.ToString();
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count()
                        , hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count()
                        , hfd.address).colData);


            // When the integration check passes, the helper supplies exchange-rate and
            // multi-currency columns. It is given the current count so their indices continue the
            // sequence.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(
                    _zraHelp.AddExchangeRateMultiCurColumns(hfd.address, configData.HeaderColsList.Count()));
            }

            // The header bank account column is limited to the BankAccounts master group.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfd.address, Convert.ToInt32(MstTypeGroups.BankAccounts), "Bank A/C").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfd.address).colData);
            // Summary group at row 0, column 1, holding the totals before and after round-off, the
            // adjusted amount and the balance.
            HFD hfdSummaryClass = new HFD(0);
            hfdSummaryClass.GBName = "Summary";
            hfdSummaryClass.RowDefinitions = 0;
            hfdSummaryClass.ColumnDefinitions = 1; hfdSummaryClass.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(),
                hfdSummaryClass.address).colData);
            // Registration order matters: Functionality takes HfdList[0] as the header posting's
            // address. When the list starts empty, that is this HBP group, not the main header.
            configData.HfdList.Add(hfdBPH);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfdSummaryClass);
            /*Body Configuration*/
            BFD bfd = new BFD(1);
            bfd.TabName = "Body";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            // Both menu items point at the body's address so their commands act on body rows. The
            // second one gets a readable header, while the first keeps whatever header
            // CustomMenuItem gives it.
            CustomMenuItem menuItem1 = new CustomMenuItem(this._icontextMenu, "Delete");
            menuItem1.address = bfd.address;
            CustomMenuItem menuItem2 = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows") { address = bfd.address, Header = "Delete Invalid Rows" };
            // The array size is fixed at two, matching the two items built above.
            bfd._menuItemsList = new CustomMenuItem[2] { menuItem1, menuItem2 };
            bfd.RowDefinitions = 1;
            bfd.ColSpan = 2;
            // RequiredDefaultRow and RequiredFooter are set to 1 on the body.
            bfd.RequiredDefaultRow = 1;
            // Body indices restart at 0 because they count bfd.bodyColsList, which is separate
            // from the header list.
            bfd.bodyColsList.Add(new FinBAccount(bfd.bodyColsList.Count(), bfd.address, true, "Bank A/C"
                , Convert.ToInt32(MstTypeGroups.BankAccounts)).colData);

            bfd.bodyColsList.Add(new FinBContraAccount(bfd.bodyColsList.Count(),
                bfd.address).colData);

            bfd.bodyColsList.Add(new FinAccountHSNSAC(bfd.bodyColsList.Count(),
                bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinContraACBal(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinSubLedgerId(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinAmountCr(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinAV(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinCGSTRate(bfd.bodyColsList.Count(),
               bfd.address).colData);
            bfd.bodyColsList.Add(new FinCGST(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinSGSTRate(bfd.bodyColsList.Count(),
               bfd.address).colData);
            bfd.bodyColsList.Add(new FinSGST(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinIGSTRate(bfd.bodyColsList.Count(),
               bfd.address).colData);
            bfd.bodyColsList.Add(new FinIGST(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinNet(bfd.bodyColsList.Count(),
                bfd.address).colData);
            bfd.bodyColsList.Add(new FinInstrumentType(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FinInstrumentNo(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinInstrumentDate(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinInstrumentDetails(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FinBChargesAccount(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FinCharges(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIBodyBillsAdjustment(bfd.bodyColsList.Count(), bfd.address).colData);
            // A second FIAdjusted column, after the one in the summary, is kept in the body but
            // hidden. It still takes an index, so the balance and later columns come after it.
            TransColumnPropertiesData hidden = new FIAdjusted(bfd.bodyColsList.Count(), bfd.address).colData;
            hidden.IsHidden = true;
            bfd.bodyColsList.Add(hidden);
            bfd.bodyColsList.Add(new FIBodyBillsAdjustmentBalance(bfd.bodyColsList.Count()
                , bfd.address).colData);
            bfd.bodyColsList.Add(new FinNarration(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinAccTypeId(bfd.bodyColsList.Count(), bfd.address).colData);
            // The helper receives the body list itself, presumably to base new indices on its
            // current contents. The columns it returns are appended at the end.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Builds posting and pending rules from configData, so GetSystemDefinedColumns must have
        /// filled it first. It returns an empty list when both HfdList and BfdList are empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> funcList = new List<ScreenLevelFunctionalityData>();

            // Only the count is checked; the group at index 0 is used whatever its address.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData hfd = new ScreenLevelFunctionalityData(0);
                hfd.address = configData.HfdList[0].address;
                // Header posting: the entered header amount is both the key and the credit, with
                // the header's account as the contra. No tab names are set, unlike the body
                // postings.
                FTransLedgerData hfdLData = new FTransLedgerData(0);
                hfdLData.Key = FCols.BpHAmount.ToString();
                hfdLData.Date = FCols.BpIDate.ToString();
                hfdLData.BranchId = FCols.BpIBranchId.ToString();
                hfdLData.AccountId = FCols.AccountId.ToString();
                hfdLData.ContraAccountId = FCols.BpHAccountId.ToString();
                hfdLData.PryContraAccId = FCols.BpHAccountId.ToString();
                hfdLData.Credit = FCols.BpHAmount.ToString();
                hfdLData.TabId = LedgerTabIds.Header.ToString();
                hfd._screenLevelLedgerList.Add(hfdLData);
                funcList.Add(hfd);
            }

            if (configData.BfdList.Count > 0)
            {
                // Each body row yields four postings plus a pending rule. They are keyed by the
                // charges, AV, CGST, SGST and IGST columns respectively.
                ScreenLevelFunctionalityData bfd = new ScreenLevelFunctionalityData(0);
                // The address is taken from the FTabs.B1 constant, not from BfdList, so it must
                // stay equal to the body address set in GetSystemDefinedColumns.
                bfd.address = FTabs.B1.ToString();

                // Charges posting: the row's charges are credited with the row's contra account as
                // the account and the charges account as the contra. Each field names its tab
                // explicitly because the columns live in the body.
                FTransLedgerData bfdLData = new FTransLedgerData(0);
                bfdLData.Key = FCols.Charges.ToString();
                bfdLData.Date = FCols.BpIDate.ToString();
                bfdLData.BranchId = FCols.BpIBranchId.ToString();
                bfdLData.AccountId = FinColNames.ContraAccountId.ToString();
                bfdLData.AccountIdTabName = FTabs.B1.ToString();
                bfdLData.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                bfdLData.ContraAccountIdTabName = FTabs.B1.ToString();
                bfdLData.PryContraAccId = FinColNames.ChargesAccountId.ToString();
                bfdLData.PryContraAccIdTabName = FTabs.B1.ToString();
                bfdLData.Credit = FCols.Charges.ToString();
                bfdLData.CreditTabName = FTabs.B1.ToString();
                bfdLData.Narration = FCols.BpBNarration.ToString();
                bfdLData.NarrationTabName = FTabs.B1.ToString();
                bfdLData.TabId = LedgerTabIds.BChargesAccount.ToString();
                bfd._screenLevelLedgerList.Add(bfdLData);

                // AV posting: credits the row's assessable value. The account field has no tab
                // name, while the contra account is the row's contra account in the body.
                FTransLedgerData bfdAVLedgerData = new FTransLedgerData(0);
                bfdAVLedgerData.Key = FCols.AvAmount.ToString();
                bfdAVLedgerData.Date = FCols.BpIDate.ToString();
                bfdAVLedgerData.BranchId = FCols.BpIBranchId.ToString();
                bfdAVLedgerData.AccountId = FCols.AccountId.ToString();
                bfdAVLedgerData.ContraAccountId = FinColNames.ContraAccountId.ToString();
                bfdAVLedgerData.ContraAccountIdTabName = FTabs.B1.ToString();
                bfdAVLedgerData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                bfdAVLedgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                bfdAVLedgerData.Credit = FCols.AvAmount.ToString();
                bfdAVLedgerData.CreditTabName = FTabs.B1.ToString();
                bfdAVLedgerData.Narration = FCols.BpBNarration.ToString();
                bfdAVLedgerData.NarrationTabName = FTabs.B1.ToString();
                bfdAVLedgerData.TabId = LedgerTabIds.BContraAccount.ToString();
                bfd._screenLevelLedgerList.Add(bfdAVLedgerData);

                // CGST posting: credits the row's CGST amount with the CGST input account as
                // contra. The row's contra account is kept as the primary contra.
                FTransLedgerData bfdCGSTDebitLedgerData = new FTransLedgerData(0);
                bfdCGSTDebitLedgerData.Key = FCols.CGST.ToString();
                bfdCGSTDebitLedgerData.Date = FCols.BpIDate.ToString();
                bfdCGSTDebitLedgerData.BranchId = FCols.BpIBranchId.ToString();
                bfdCGSTDebitLedgerData.AccountId = FCols.AccountId.ToString();
                bfdCGSTDebitLedgerData.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                bfdCGSTDebitLedgerData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                bfdCGSTDebitLedgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                bfdCGSTDebitLedgerData.Credit = FCols.CGST.ToString();
                bfdCGSTDebitLedgerData.CreditTabName = FTabs.B1.ToString();
                bfdCGSTDebitLedgerData.Narration = FCols.BpBNarration.ToString();
                bfdCGSTDebitLedgerData.NarrationTabName = FTabs.B1.ToString();
                bfdCGSTDebitLedgerData.TabId = LedgerTabIds.BCGST.ToString();
                bfd._screenLevelLedgerList.Add(bfdCGSTDebitLedgerData);

                // SGST posting: the same shape as CGST, with the SGST amount and the SGST input
                // account.
                FTransLedgerData bfdSGSTDebitLedgerData = new FTransLedgerData(0);
                bfdSGSTDebitLedgerData.Key = FCols.SGST.ToString();
                bfdSGSTDebitLedgerData.Date = FCols.BpIDate.ToString();
                bfdSGSTDebitLedgerData.BranchId = FCols.BpIBranchId.ToString();
                bfdSGSTDebitLedgerData.AccountId = FCols.AccountId.ToString();
                bfdSGSTDebitLedgerData.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                bfdSGSTDebitLedgerData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                bfdSGSTDebitLedgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                bfdSGSTDebitLedgerData.Credit = FCols.SGST.ToString();
                bfdSGSTDebitLedgerData.CreditTabName = FTabs.B1.ToString();
                bfdSGSTDebitLedgerData.Narration = FCols.BpBNarration.ToString();
                bfdSGSTDebitLedgerData.NarrationTabName = FTabs.B1.ToString();
                bfdSGSTDebitLedgerData.TabId = LedgerTabIds.BSGST.ToString();
                bfd._screenLevelLedgerList.Add(bfdSGSTDebitLedgerData);

                // IGST posting: the same shape again, using the IGST amount and the IGST input
                // account.
                FTransLedgerData bfdIGSTDebitLedgerData = new FTransLedgerData(0);
                bfdIGSTDebitLedgerData.Key = FCols.IGST.ToString();
                bfdIGSTDebitLedgerData.Date = FCols.BpIDate.ToString();
                bfdIGSTDebitLedgerData.BranchId = FCols.BpIBranchId.ToString();
                bfdIGSTDebitLedgerData.AccountId = FCols.AccountId.ToString();
                bfdIGSTDebitLedgerData.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                bfdIGSTDebitLedgerData.PryContraAccId = FinColNames.ContraAccountId.ToString();
                bfdIGSTDebitLedgerData.PryContraAccIdTabName = FTabs.B1.ToString();
                bfdIGSTDebitLedgerData.Credit = FCols.IGST.ToString();
                bfdIGSTDebitLedgerData.CreditTabName = FTabs.B1.ToString();
                bfdIGSTDebitLedgerData.Narration = FCols.BpBNarration.ToString();
                bfdIGSTDebitLedgerData.NarrationTabName = FTabs.B1.ToString();
                bfdIGSTDebitLedgerData.TabId = LedgerTabIds.BIGST.ToString();
                bfd._screenLevelLedgerList.Add(bfdIGSTDebitLedgerData);

                // Pending rule: for body rows whose AccTypeId equals "0", the row balance is
                // tracked against the row's contra account as an account ledger balance. The
                // branch is taken from the BranchId column.
                TransPendingsData pending = new TransPendingsData(0);
                pending.Key = FinColNames.AccTypeId.ToString();
                pending.Condition = FConditions.EqualTo.ToString();
                pending.ConditionValue = "0";
                pending.PendingBranch = FCols.BranchId.ToString();
                pending.PendingBase = FinColNames.ContraAccountId.ToString();
                pending.PendingBaseAddress = FTabs.B1.ToString();
                pending.PendingValue = FinColNames.BBalance.ToString();
                pending.PendingValueAddress = FTabs.B1.ToString();
                pending.PendingType = Convert.ToInt32(PendingType.AccountLedgerBalance);
                bfd._screenLevelPendingsList.Add(pending);

                funcList.Add(bfd);

            }

            // The header entry, when present, always comes before the body entry.
            return funcList;
        }

    }
}
