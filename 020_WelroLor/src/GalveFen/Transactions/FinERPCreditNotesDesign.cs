/*
 * Builds the screen layout and the ledger and pending rules for a credit-note transaction against
 * a customer. GetSystemDefinedColumns fills an FTransFeaturesData with grid sizes, three header
 * groups (H0, H1, H2) and one body tab (B1). Each column gets an index equal to the list count at
 * the moment it is added. Functionality then reads that same configData and returns one
 * ScreenLevelFunctionalityData each for H1 and B1, whose postings and pendings refer to columns by
 * name and tab address. GetSystemDefinedColumns has to run first, because Functionality emits
 * nothing for a group list that is still empty.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Because this is a value type, a copy made after construction carries its own copy of both
    /// fields.
    /// </summary>
    public struct FinERPCreditNotesDesign
    {
        /// <summary>
        /// Both optional column sets hinge on IntegrationTypeValidation on this helper: the
        /// exchange-rate header columns in H1 and the extra body columns in B1.
        /// </summary>
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The as operator yields null instead of throwing when obj does not implement
        /// IFContextMenu, so the menu items below may receive a null handler.
        /// </summary>
        public FinERPCreditNotesDesign(object obj)
        { _icontextMenu = obj as IFContextMenu; }

        /// <summary>
        /// Fills and returns the same configData instance that was passed in. Nothing is cleared
        /// first, so calling this twice on one object appends a second copy of every grid entry,
        /// column, group and body tab.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "CCN";
            // Grid rows and columns each get their own design entry, with only the Row or Col
            // index and its size set.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight= 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            //Cols
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });
            // H0 gets no GBName and no row or column definitions, unlike H1 and H2, and its
            // columns attach to it through the address string alone.
            HFD fd1 = new HFD(0) { address = FTabs.H0.ToString() };
            // Every header column takes the list's current Count as its index, so indices run 0,
            // 1, 2 in insertion order. For example, with DocumentStatus off FIInclusive gets index
            // 1, and with it on the attachment column takes 1 and FIInclusive moves to 2.
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), fd1.address).colData);
            // This session flag decides whether the attachment column exists, and with it every
            // later header index.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), fd1.address).colData);

            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), fd1.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(configData.HeaderColsList.Count(), fd1.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), fd1.address).colData);

            // H1 : General
            HFD fd2 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H1.ToString()
            };
            // This value stays 0 and is used only as the row argument for the exchange-rate
            // helper.
            int rowIndex = 0;

            // Date and branch are the first H1 columns, and the H1 pending rule and ledger posting
            // read Date and BranchId by column name.
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), fd2.address).colData);
            // The exchange-rate columns are added only when the integration check passes. They sit
            // between branch and customer, so they shift the indices of all the H1 columns
            // below.
            if (_zraHelp.IntegrationTypeValidation())
            { configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(fd2.address, rowIndex)); }

            // The customer picker is limited to the debtors account group, whose enum value is
            // passed as an int.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), fd2.address,
                Convert.ToInt32(MstTypeGroups.gpAccountsDebtors), "Customer").colData);
            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), fd2.address).colData);
                            // The round-off and CGST, SGST and IGST input-account columns sit in
                            // H1. The B1 tax postings in Functionality name these input accounts
                            // without a tab name, so they are read from the header.
                            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), fd2.address).colData);
                configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), fd2.address).colData);
                        configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), fd2.address).colData);
                        configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), fd2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), fd2.address).colData);

            // H2 : Summary
            HFD fd4 = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H2.ToString()
            };
            // The summary group uses ColumnDefinitions 1, where H1 uses 0. Its Roundoff and
            // Balance columns are the ones that the H1 ledger posting and pending rule key on.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), fd4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), fd4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), fd4.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), fd4.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), fd4.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), fd4.address).colData);

            // Groups go into HfdList only after their columns have been created. The columns reach
            // their group through its address string, and these three calls set the group order
            // H0, H1, H2.
            configData.HfdList.Add(fd1);
            configData.HfdList.Add(fd2);
            configData.HfdList.Add(fd4);

            //B1 : Body
            BFD bfdD2 = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };

            // Menu items are bound to the body tab's address, so they act only on B1 rows.
            CustomMenuItem cmiD2 = new CustomMenuItem(_icontextMenu, "Delete")
            { address = bfdD2.address };

            // Only this menu item sets an explicit Header, and both items carry the B1 address.
            CustomMenuItem cmiD5 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            { address = bfdD2.address, Header = "Delete Invalid Rows" };

            // The array is sized to hold exactly the two items above.
            bfdD2._menuItemsList = new CustomMenuItem[2] { cmiD2, cmiD5 };
            bfdD2.RowDefinitions = 1;
            bfdD2.ColSpan = 2;
            // Together with RequiredFooter set above, these settings shape the body grid: one row
            // definition, spanning both layout columns, with a default row required.
            bfdD2.RequiredDefaultRow = 1;

            // Body columns are indexed by the count of bodyColsList, which is separate from the
            // header indices, so body indices restart at 0. The main account picker is limited to
            // the ledger account group.
            bfdD2.bodyColsList.Add(new FinBAccount(bfdD2.bodyColsList.Count(), bfdD2.address, true, "Account",
                Convert.ToInt32(MstTypeGroups.gpAccountsLedger)).colData);
            bfdD2.bodyColsList.Add(new FinBContraAccount(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            // The boolean arguments differ from column to column (false here, true for instrument
            // type and details, false for instrument number and date), so copy them exactly when
            // reordering.
            bfdD2.bodyColsList.Add(new FinAccountHSNSAC(bfdD2.bodyColsList.Count(), bfdD2.address,false).colData);
            bfdD2.bodyColsList.Add(new FinContraACBal(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinAmountCr(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinAV(bfdD2.bodyColsList.Count(), bfdD2.address).colData);

            bfdD2.bodyColsList.Add(new FinCGSTRate(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinCGST(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinSGSTRate(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinSGST(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinIGSTRate(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinIGST(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            bfdD2.bodyColsList.Add(new FinNet(bfdD2.bodyColsList.Count(), bfdD2.address).colData);

            // The instrument, charges and narration columns follow the tax block, so their indices
            // depend on every column added before them.
            bfdD2.bodyColsList.Add(new FinInstrumentType(bfdD2.bodyColsList.Count(), bfdD2.address, true).colData);
            bfdD2.bodyColsList.Add(new FinInstrumentNo(bfdD2.bodyColsList.Count(), bfdD2.address, false).colData);
            bfdD2.bodyColsList.Add(new FinInstrumentDate(bfdD2.bodyColsList.Count(), bfdD2.address, false).colData);
            bfdD2.bodyColsList.Add(new FinInstrumentDetails(bfdD2.bodyColsList.Count(), bfdD2.address, true).colData);

            bfdD2.bodyColsList.Add(new FinBChargesAccount(bfdD2.bodyColsList.Count(), bfdD2.address,true).colData);
            bfdD2.bodyColsList.Add(new FinCharges(bfdD2.bodyColsList.Count(), bfdD2.address,true).colData);

            bfdD2.bodyColsList.Add(new FinNarration(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            // AccTypeId is the key of the B1 pending rule in Functionality, so that rule needs
            // this column to be present in the body.
            bfdD2.bodyColsList.Add(new FinAccTypeId(bfdD2.bodyColsList.Count(), bfdD2.address).colData);
            // The extra columns are appended after AccTypeId. The helper receives the current
            // list, so it can see every column already added and the count the next index starts
            // from.
            if (_zraHelp.IntegrationTypeValidation())
            { bfdD2.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdD2.address, bfdD2.bodyColsList)); }


            // Only one body tab is added, so BfdList grows by exactly one per call.
            configData.BfdList.Add(bfdD2);
            return configData;
        }
        /// <summary>
        /// Builds rules only for groups that already exist in configData. It adds at most one entry
        /// for H1 and one for B1, in that order, and returns an empty list when both group lists
        /// are empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();

            #region H1 General
            // The H1 rules depend only on header groups existing, not on any particular column
            // being present.
            if (configData.HfdList.Count() > 0)
            {
                // The check looks at HfdList as a whole, which also holds H0 and H2, but the rules
                // built here are addressed to H1 only.
                var slfData = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.H1.ToString(),
                };
                // The header pending rule applies when Balance is not equal to "0". It reads
                // branch and account from the header and uses the AccBranches pending type, with
                // Balance as the pending value.
                TransPendingsData pendingsData = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.Balance.ToString(),
                    Condition = FConditions.NotEquals.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.AccBranches),
                };
                slfData._screenLevelPendingsList.Add(pendingsData);
                // The round-off posting keys on Roundoff and credits that amount. Both contra
                // fields name RoundOffAcCaption, and no field has a tab name, so every value comes
                // from the header.
                FTransLedgerData data1 = new FTransLedgerData(0)
                {
                    Key = FCols.Roundoff.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.RoundOffAcCaption.ToString(),
                    PryContraAccId = FCols.RoundOffAcCaption.ToString(),
                    Credit = FCols.Roundoff.ToString(),
                    TabId = LedgerTabIds.LedgerGeneral.ToString()
                };
                slfData._screenLevelLedgerList.Add(data1);
                // Adding H1 here before the B1 block is what gives the returned list its order.
                list.Add(slfData);
            }
            #endregion

            #region B1 Body
            if (configData.BfdList.Count > 0)
            {
                // Every B1 posting below adds to this one entry, so B1 rules share a single
                // address.
                var slfD2 = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.B1.ToString(),
                };

                // This posting is keyed on the charges amount. It credits the row's contra account
                // against the row's charges account. Every row-level field names B1 so the
                // lookup reads the body row rather than the header.
                FTransLedgerData ledData0 = new FTransLedgerData(0)
                {
                    Key = FCols.Charges.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FinColNames.ContraAccountId.ToString(),
                    AccountIdTabName = FTabs.B1.ToString(),
                    ContraAccountId = FinColNames.ChargesAccountId.ToString(),
                    ContraAccountIdTabName=FTabs.B1.ToString(),
                    PryContraAccId = FinColNames.ChargesAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.Charges.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName= FTabs.B1.ToString(),
                    TabId = LedgerTabIds.LedgerChargeColumnLocal.ToString()
                };
                // The charges posting is the only B1 entry whose AccountId is the row's contra
                // account rather than the header party account.
                slfD2._screenLevelLedgerList.Add(ledData0);

                // This posting credits the party with the row's assessable value. The party account
                // comes from the header and the contra account from the body row. Each entry keys
                // on and credits its own amount column, so a row whose column is empty or zero does
                // not drive this entry.
                FTransLedgerData ledData0CGst = new FTransLedgerData(0)
                {
                    Key = FCols.AvAmount.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FinColNames.ContraAccountId.ToString(),
                    ContraAccountIdTabName = FTabs.B1.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.AvAmount.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.LedgerCGSTAccountLocal.ToString()
                };
                // The assessable-value posting is the only tax-side entry whose ContraAccountId
                // carries a B1 tab name.
                slfD2._screenLevelLedgerList.Add(ledData0CGst);

                // Unlike the entry above, this ContraAccountId has no tab name, so it resolves from
                // the header. The primary contra account is still read from the body row.
                FTransLedgerData ledDataSGST = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.CGST.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.LedgerSGSTAccountLocal.ToString()
                };
                // The CGST posting credits the header party account with the row's CGST amount.
                // Its contra account comes from the header CGST input-account column.
                slfD2._screenLevelLedgerList.Add(ledDataSGST);

                // The SGST posting follows the same pattern as the CGST entry, with the SGST
                // amount from the row and the SGST input account from the header.
                FTransLedgerData ledDataI0GST = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.SGST.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.LedgerIGSTAccountLocal.ToString()
                };
                slfD2._screenLevelLedgerList.Add(ledDataI0GST);

                // The IGST posting follows the same pattern, keyed on and crediting the row's IGST
                // amount against the header IGST input account.
                FTransLedgerData ledDataChgAccGST = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.IGST.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.LedgerChargeAccountLocal.ToString()
                };
                // The order of these five Add calls sets the order of the postings in the ledger
                // list.
                slfD2._screenLevelLedgerList.Add(ledDataChgAccGST);

                // This is the body pending rule. A row takes part only when its account type id is
                // not "0". The pending base and value are read from the row's contra account and
                // amount in B1, while the branch still comes from the header.
                TransPendingsData pendingsData = new TransPendingsData(0)
                {
                    Key= FinColNames.AccTypeId.ToString(),
                    Condition = FConditions.NotEquals.ToString(),
                    ConditionValue = "0",
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FinColNames.ContraAccountId.ToString(),
                    PendingBaseAddress = FTabs.B1.ToString(),
                    PendingValue = FinColNames.Amount.ToString(),
                    PendingValueAddress = FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(PendingType.FinCheckAccGroup),
                };
                // The B1 entry holds one pending rule and five ledger postings.
                slfD2._screenLevelPendingsList.Add(pendingsData);

                // The B1 entry is added only when a body tab exists, after any H1 entry.
                list.Add(slfD2);

            }
            #endregion
            // H1 comes before B1 in the returned list whenever both are present.
            return list;
        }
    }
}
