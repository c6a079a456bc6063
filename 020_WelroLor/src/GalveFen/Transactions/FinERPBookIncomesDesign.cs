/*
 * Sets up a transaction screen: its grid sizing, three header tabs, one body grid, and the ledger
 * and pending rules that go with them. GetSystemDefinedColumns fills the passed FTransFeaturesData
 * with design rows and columns, header field descriptors, header columns and one body descriptor,
 * then returns it. Functionality decides which rule groups to emit by checking only whether
 * HfdList and BfdList are non-empty. It should therefore run after GetSystemDefinedColumns has
 * filled the same configData. The struct keeps a helper whose IntegrationTypeValidation result
 * decides, in both header and body, whether the extra ZRA columns are appended.
 */
using CalroVio;
using TellaDex;
using TellaDex.Helpers;
using CalveRel.Constants;

using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;

using FI_SessionLib.Constants;

using System.Collections.Generic;
using System.Linq;

using System;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;

namespace GalveFen.Transactions
{
    public struct FinERPBookIncomesDesign
    {
        /// <summary>
        /// Consulted twice per GetSystemDefinedColumns call, once for the header exchange-rate
        /// columns and once for the body columns, so both checks see the helper in its current
        /// state.
        /// </summary>
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;

        public FinERPBookIncomesDesign(object obj)
        {
            // The as-cast yields null when obj does not implement IFContextMenu, and that value is
            // handed unchanged to both body context-menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            // The design list gives two rows (35 and 65) and two columns (70 and 30); every
            // descriptor added later sets RowDefinitions and ColumnDefinitions by index into
            // these.
            configData.DefaultVS = "BI";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            // This first header descriptor sets only its address; the group box name and grid
            // position are left at the values HFD(0) gives them.
            HFD hfd1 = new HFD(0)
            {
                address = Enums.FTabs.Header.ToString()
            };

            //Header Tab Cols
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), hfd1.address).colData);
            // Each column's index is the list count at the moment it is added, so one sequence
            // runs across all header tabs. With DocumentStatus true, bills adjustment is 0,
            // attachment 1 and inclusive 2. With it false, inclusive becomes 1 and every later
            // header column shifts down by one.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(configData.HeaderColsList.Count(), hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), hfd1.address).colData);

            //Header1 Tab Cols
            HFD hfd2 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = Enums.FTabs.Header1.ToString()
            };

            // Unlike the other header columns, whose order comes from Count, this value stays 0
            // and is passed as is to the exchange-rate helper.
            int exrateOrder = 0;

            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfd2.address).colData);
            // When validation passes, AddRange appends the helper's columns here. Every later
            // Count() then includes them, so the party account column and everything after it move
            // up by that many.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd2.address,exrateOrder));
            }
            // Restricts the header account lookup to the party group and labels it "Account"; the
            // body account column instead uses the incomes group.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfd2.address, Convert.ToInt32(Enums.MstTypeGroups.PartyGroup), "Account").colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), hfd2.address).colData);
            // The CGST, SGST and IGST output accounts are header columns. The tax ledgers in
            // Functionality read CGST_IN_ACCOUNT, SGST_IN_ACCOUNT and IGST_IN_ACCOUNT without a
            // tab name.
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfd2.address).colData);

            //Footer Table Tab
            HFD hfd3 = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = Enums.FTabs.H0.ToString()
            };
            // These columns land in the Summary descriptor, which sits at ColumnDefinitions 1, the
            // 30-wide column, while Header sits at column 0.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), hfd3.address).colData);

            // The descriptors are added in the order Header1, Summary, Header, not in creation
            // order. Columns find their tab by address string, and Functionality only checks that
            // this list is non-empty.
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd1);

            //Body
            BFD bfd1 = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = Enums.FTabs.B1.ToString()
            };

            #region new context menu

            // The Delete item gets no Header, so it shows whatever CustomMenuItem provides; the
            // second item sets its own display text. Both are bound to the body address so they
            // act on the body grid.
            var exceptMenu = new CustomMenuItem(_icontextMenu, "Delete");
            exceptMenu.address = bfd1.address;

            var deleteInvalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
            deleteInvalidRow.address = bfd1.address;

            // Assigning a new array replaces any menu items bfd1 held before.
            bfd1._menuItemsList = new CustomMenuItem[] {
                exceptMenu,deleteInvalidRow
            };

            #endregion new context menu

            // The body takes the second design row (65) and spans both design columns.
            // RequiredDefaultRow and RequiredFooter are set to 1 so the grid has a default row and
            // a footer.
            bfd1.RowDefinitions = 1;
            bfd1.ColSpan = 2;
            bfd1.RequiredDefaultRow = 1;

            //Body Table Tab Cols            
            bfd1.bodyColsList.Add(new FinBAccount(bfd1.bodyColsList.Count(), bfd1.address, true, "Account", Convert.ToInt32(Enums.MstTypeGroups.IncomesGroup)).colData);
            bfd1.bodyColsList.Add(new FinBContraAccount(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinAccountHSNSAC(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new FinContraACBal(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinAmountDr(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinAV(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinCGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinCGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinSGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinSGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinIGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinIGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinNet(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new FinNarration(bfd1.bodyColsList.Count(), bfd1.address).colData);

            // Added after the visible amount and tax columns. Its value is what the body pending
            // rule in Functionality compares against "0".
            bfd1.bodyColsList.Add(new FinAccTypeId(bfd1.bodyColsList.Count(), bfd1.address).colData);

            //zra related hidden cols
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The ZRA columns are built from the body address and the current body column
                // list, so they must be added after all other body columns.
                bfd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd1.address, bfd1.bodyColsList));
            }

            // Only one body descriptor is added, and Functionality addresses its rules to the same
            // B1 address.
            configData.BfdList.Add(bfd1);

            // Returns configData after all additions; nothing else from this method is kept on the
            // struct.
            return configData;
        }

        /// <summary>
        /// Builds at most two rule groups from configData. One is addressed to Header1 and holds
        /// the party account ledger and a credit pending. The other is addressed to B1 and holds
        /// four ledgers and a debit pending. Columns are named by enum strings, and nothing checks
        /// that configData holds columns with those names.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var theList = new List<ScreenLevelFunctionalityData>();
            #region account ledger
            // A configData that GetSystemDefinedColumns has not filled has an empty HfdList, so no
            // header rules are produced.
            if (configData.HfdList.Count() > 0)
            {

                // The Header1 address ties these rules to the descriptor that holds date, branch,
                // account and the tax output account columns.
                var slf = new ScreenLevelFunctionalityData(0)
                {
                    address = Enums.FTabs.Header1.ToString()
                };

                // Amount serves as both Key and Debit, and no *TabName properties are set. This
                // differs from the body ledgers, which name B1 for their contra, debit and
                // narration columns.
                var ledger0 = new FTransLedgerData(0)//account
                {
                    Key = Enums.FCols.Amount.ToString(),
                    Date = Enums.FCols.Date.ToString(),
                    BranchId = Enums.FCols.Branch.ToString(),
                    AccountId = Enums.FCols.AccountId.ToString(),
                    ContraAccountId = Enums.FCols.ContraAccount.ToString(),
                    PryContraAccId = Enums.FCols.ContraAccount.ToString(),
                    Debit = Enums.FCols.Amount.ToString(),
                    Narration = Enums.FCols.Remarks.ToString(),
                    TabId = Enums.LedgerTabIds.Header1.ToString()
                };
                // The header group has exactly one ledger, identified by TabId Header1.
                slf._screenLevelLedgerList.Add(ledger0);

                //----------------------pendings---------------------

                var pending1 = new TransPendingsData(0)
                {
                    PendingBranch = Enums.FCols.BranchId.ToString(),
                    PendingBase = Enums.FCols.AccountId.ToString(),
                    Key = Enums.FCols.Balance.ToString(),
                    Condition = Enums.FConditions.Equal.ToString(),
                    ConditionValue = "0",
                    PendingValue = Enums.FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(Enums.PendingType.Cr)
                };

                // This pending is of type Cr, keyed on the Balance column under an Equal condition
                // against the string "0", with AccountId as its base and Balance as its value.
                slf._screenLevelPendingsList.Add(pending1);

             

                // Header rules are added first, so when both groups exist the header group is at
                // index 0 and the body group at index 1.
                theList.Add(slf);
            }
            #endregion
            #region account colums
            // Like the header guard, this only checks that at least one body descriptor exists,
            // not which one.
            if (configData.BfdList.Count > 0)
            {

                // Matches bfd1's address, so these rules apply to each body grid row.
                var slf1 = new ScreenLevelFunctionalityData(0)
                {
                    address = Enums.FTabs.B1.ToString()
                };

                // Body ledgers: one for the assessable value and one for each tax type, each with its
                // own TabId (Body, Body1..Body3), so entries from the same row stay apart.
                var ledger00 = new FTransLedgerData(0)
                {
                    Key = Enums.FCols.AvAmount.ToString(),
                    Date = Enums.FCols.Date.ToString(),
                    BranchId = Enums.FCols.Branch.ToString(),
                    AccountId = Enums.FCols.AccountId.ToString(),
                    ContraAccountId = FinColNames.ContraAccountId.ToString(),
                    ContraAccountIdTabName = Enums.FTabs.B1.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = Enums.FTabs.B1.ToString(),
                    Debit = Enums.FCols.AvAmount.ToString(),
                    DebitTabName = Enums.FTabs.B1.ToString(),                    
                    Narration = Enums.FCols.Narration.ToString(),
                    NarrationTabName = Enums.FTabs.B1.ToString(),
                    TabId = Enums.LedgerTabIds.Body.ToString()

                };
                // The assessable value ledger uses AvAmount as Key and Debit and takes its contra
                // account from the row's own contra column in B1.
                slf1._screenLevelLedgerList.Add(ledger00);

                // The CGST posting debits the CGST amount against the header CGST output account.
                // PryContraAccId still points at the row's contra account, so the tax entry stays
                // linked to that account.
                var ledger01 = new FTransLedgerData(0)
                {
                    Key = Enums.FCols.CGST.ToString(),
                    Date = Enums.FCols.Date.ToString(),
                    BranchId = Enums.FCols.Branch.ToString(),
                    AccountId = Enums.FCols.AccountId.ToString(),
                    ContraAccountId = Enums.FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = Enums.FTabs.B1.ToString(),
                    Debit = Enums.FCols.CGST.ToString(),
                    DebitTabName = Enums.FTabs.B1.ToString(),
                    Narration = Enums.FCols.Narration.ToString(),
                    NarrationTabName = Enums.FTabs.B1.ToString(),
                    TabId = Enums.LedgerTabIds.Body1.ToString()
                };
                slf1._screenLevelLedgerList.Add(ledger01);

                // Mirrors ledger01 for SGST. Key and Debit both name the SGST amount column, and
                // the contra is the SGST header account. Changing one tax type means changing all
                // three fields and keeping a distinct TabId.
                var ledger02 = new FTransLedgerData(0)
                {
                    Key = Enums.FCols.SGST.ToString(),
                    Date = Enums.FCols.Date.ToString(),
                    BranchId = Enums.FCols.Branch.ToString(),
                    AccountId = Enums.FCols.AccountId.ToString(),
                    ContraAccountId = Enums.FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = Enums.FTabs.B1.ToString(),
                    Debit = Enums.FCols.SGST.ToString(),
                    DebitTabName = Enums.FTabs.B1.ToString(),
                    Narration = Enums.FCols.Narration.ToString(),
                    NarrationTabName = Enums.FTabs.B1.ToString(),
                    TabId = Enums.LedgerTabIds.Body2.ToString()
                };
                // After this add the body group holds ledgers with TabIds Body, Body1 and Body2;
                // the IGST ledger completes the set with Body3.
                slf1._screenLevelLedgerList.Add(ledger02);

                var ledger03 = new FTransLedgerData(0)
                {
                    Key = Enums.FCols.IGST.ToString(),
                    Date = Enums.FCols.Date.ToString(),
                    BranchId = Enums.FCols.Branch.ToString(),
                    AccountId = Enums.FCols.AccountId.ToString(),
                    ContraAccountId = Enums.FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = Enums.FTabs.B1.ToString(),
                    Debit = Enums.FCols.IGST.ToString(),
                    DebitTabName = Enums.FTabs.B1.ToString(),
                    Narration = Enums.FCols.Narration.ToString(),
                    NarrationTabName = Enums.FTabs.B1.ToString(),
                    TabId = Enums.LedgerTabIds.Body3.ToString()
                };
                // Four body ledgers in all. A row with AV, CGST, SGST and IGST amounts can yield
                // four postings, each told apart by TabId.
                slf1._screenLevelLedgerList.Add(ledger03);

                //----------------------pendings---------------------

                var pending5 = new TransPendingsData(0)
                {
                    Key = FinColNames.AccTypeId.ToString(),
                    Condition = Enums.FConditions.Equal.ToString(),
                    ConditionValue = "0",
                    PendingBranch = Enums.FCols.BranchId.ToString(),
                    PendingBase = FinColNames.ContraAccountId.ToString(),
                    PendingBaseAddress = Enums.FTabs.B1.ToString(),
                    PendingValue = FinColNames.Amount.ToString(),
                    PendingValueAddress = Enums.FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(Enums.PendingType.Dr)
                };

                // This Dr pending is based on each row's contra account in B1 and valued from its
                // Amount column. It is conditioned on AccTypeId equal to "0", so rows whose
                // AccTypeId holds another value do not match the condition.
                slf1._screenLevelPendingsList.Add(pending5);

                theList.Add(slf1);
            }
            #endregion account colums
            // Holds zero, one or two groups depending on which descriptor lists are non-empty.
            return theList;
        }
    }
}
