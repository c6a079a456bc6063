/*
 * Builds the screen layout and the posting rules for a party payment transaction screen.
 * GetSystemDefinedColumns fills the configuration it is given with a two-row, two-column grid,
 * three header groups and one body grid. Each column gets an index equal to its list's count at
 * the moment it is added. Functionality then reads that filled configuration and creates
 * pending-balance and ledger rules: one entry for the header group at HfdList[0] and one for the
 * B1 body. Optional columns depend on LoginUserSession.DocumentStatus and on
 * _zraHelp.IntegrationTypeValidation().
 */
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using ZenviRex;
using FI_SessionLib.Constants;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Value type that holds a context-menu handler and a ZRA helper. GetSystemDefinedColumns and
    /// Functionality both work only on the FTransFeaturesData they receive, so Functionality
    /// expects a configuration that GetSystemDefinedColumns has already filled.
    /// </summary>
    public struct FinERPPartyPaymentsDesign
    {
        #region Global Variables
       
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns, both times gated by
        /// IntegrationTypeValidation(): once to add exchange-rate columns to the H0 group and once
        /// to add columns at the end of the B1 body.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Handler passed to both body context-menu items built in GetSystemDefinedColumns.
        /// </summary>
        private IFContextMenu _icontextMenu;

        #endregion
        public FinERPPartyPaymentsDesign(Object obj)
        {
            // The as cast yields null instead of throwing when obj does not implement
            // IFContextMenu, so the menu items then receive a null handler.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// It is used to get configuration data of screen. It intially loads headers, body and footer.
        /// </summary>
        /// <returns>FTransFeaturesData object which contains configuration.</returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Getting screen configuration
            configData.DefaultVS = "PP";
            #region Design

            //To prepare Design
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            // Row 0 gets height 35 and row 1 gets 65, which sum to 100. The two column entries
            // below get widths 70 and 30, which also sum to 100.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });
            #endregion

            #region Header
            // Right-side group at H2. It is added last to HfdList, so it never becomes the
            // HfdList[0] group that Functionality reads.
            HFD header0 = new HFD(0);
            header0.address = FTabs.H2.ToString();
            //Header Right Side
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), header0.address).colData);
            // Every header column receives HeaderColsList.Count() as its index, so the index
            // equals its position in the list. If the list arrives empty, bills adjustment gets 0
            // and the attachment gets 1 when DocumentStatus is true. Inclusive then gets 2, or 1
            // when the flag is false, and every later header index shifts by the same one.
            if (LoginUserSession.DocumentStatus)
            {
                // Document Attachment
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), header0.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), header0.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), header0.address).colData);
            // Main "Header" group at H0, with row and column definitions both 0. It is added first
            // to HfdList, so its address becomes the one Functionality's header entry uses.
            HFD header1 = new HFD(0);
            header1.GBName = "Header";
            header1.RowDefinitions = 0;
            header1.ColumnDefinitions = 0;
            header1.address = FTabs.H0.ToString();
            #region Zra
            // Stays 0 and is passed by value, so the helper call cannot change it here.
            int counter = 0;
            #endregion
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), header1.address).colData);
            //Currency
            if (_zraHelp.IntegrationTypeValidation())
            {
                // AddRange appends whatever the helper returns between the branch and party
                // columns. The party column and every later header index move up by the number of
                // columns returned. The helper receives counter rather than the list count.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header1.address, counter));
            }
            //Party
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), header1.address, Convert.ToInt32(MstTypeGroups.PaymentHeader), "Party").colData);
            // Party detail columns follow the party account column, so their indexes come straight
            // after it.
            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), header1.address).colData);

            //Output CGST Account
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), header1.address).colData);
            //Output SGST Account
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), header1.address).colData);
            // Output IGST Account
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), header1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), header1.address).colData);
            #region Header SummaryTab

            // "Summary" group at H1, with ColumnDefinitions 1 against header1's 0. It holds the
            // round-off, adjusted, amount and balance columns.
            HFD header3 = new HFD(0);
            header3.GBName = "Summary";
            header3.RowDefinitions = 0;
            header3.ColumnDefinitions = 1;
            header3.address = FTabs.H1.ToString();
            //adding columns to Fin DC object
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), header3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), header3.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), header3.address).colData);
            // Provides the HAmount column that the header pending rule in Functionality uses as
            // its key and value.
            configData.HeaderColsList.Add(new FinHAmount(configData.HeaderColsList.Count(), header3.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), header3.address).colData);

            #endregion
            //adding columns to Fin DC object
            configData.HfdList.Add(header1);
            // header1 is added just before this line, so with an empty list on entry the order
            // becomes H0, H1, H2. Reordering these three adds changes the address that the header
            // pending and ledger entries take in Functionality.
            configData.HfdList.Add(header3);
            configData.HfdList.Add(header0);
            #endregion

            #region Body
            // Named Footer, but it holds the body grid at B1 that Functionality's body entry
            // addresses. RowDefinitions 1 and ColSpan 2 below set its values against the second
            // grid row and both columns.
            BFD Footer = new BFD(1);
            Footer.TabName = "Body";
            Footer.RequiredFooter = 1;
            Footer.address = FTabs.B1.ToString();
            // Both menu items share _icontextMenu and are bound to B1. Only mnuItem3 sets Header
            // explicitly; mnuItem keeps what its constructor gives it.
            CustomMenuItem mnuItem = new CustomMenuItem(_icontextMenu, "Delete");
            mnuItem.address = Footer.address;
            CustomMenuItem mnuItem3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            mnuItem3.address = Footer.address;
            mnuItem3.Header = "Delete Invalid Rows";
            // Assigning a new array replaces any items the BFD already held instead of appending
            // to them.
            Footer._menuItemsList = new CustomMenuItem[] { mnuItem, mnuItem3 }; 
            Footer.RowDefinitions = 1;
            Footer.ColSpan = 2;
            // Body columns follow the same rule as the header: each index is bodyColsList.Count()
            // at the call, so inserting a column renumbers every column after it.
            Footer.RequiredDefaultRow = 1;
            //Account
            Footer.bodyColsList.Add(new FinBAccount(Footer.bodyColsList.Count(), Footer.address, true, "Account", Convert.ToInt32(MstTypeGroups.PaymentDetail)).colData);
            //Contra Account
            Footer.bodyColsList.Add(new FinBContraAccount(Footer.bodyColsList.Count(), Footer.address).colData);
            //HSNSAC Code
            Footer.bodyColsList.Add(new FinAccountHSNSAC(Footer.bodyColsList.Count(), Footer.address, false).colData);
            //AC BAl
            Footer.bodyColsList.Add(new FinContraACBal(Footer.bodyColsList.Count(), Footer.address).colData);
            //Dr
            Footer.bodyColsList.Add(new FinAmountDr(Footer.bodyColsList.Count(), Footer.address).colData);
            //Av
            Footer.bodyColsList.Add(new FinAV(Footer.bodyColsList.Count(), Footer.address).colData);
            // Each GST rate column is added directly before its amount column, for CGST, SGST and
            // then IGST.
            Footer.bodyColsList.Add(new FinCGSTRate(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinCGST(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinSGSTRate(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinSGST(Footer.bodyColsList.Count(), Footer.address).colData);

            Footer.bodyColsList.Add(new FinIGSTRate(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinIGST(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinNet(Footer.bodyColsList.Count(), Footer.address).colData);
            Footer.bodyColsList.Add(new FinInstrumentType(Footer.bodyColsList.Count(), Footer.address, true).colData);
            Footer.bodyColsList.Add(new FinInstrumentNo(Footer.bodyColsList.Count(), Footer.address, false).colData);
            Footer.bodyColsList.Add(new FinInstrumentDate(Footer.bodyColsList.Count(), Footer.address, false).colData);
            Footer.bodyColsList.Add(new FinInstrumentDetails(Footer.bodyColsList.Count(), Footer.address, true).colData);
            Footer.bodyColsList.Add(new FinBChargesAccount(Footer.bodyColsList.Count(), Footer.address, true).colData);
            Footer.bodyColsList.Add(new FinCharges(Footer.bodyColsList.Count(), Footer.address, true).colData);
            Footer.bodyColsList.Add(new FinNarration(Footer.bodyColsList.Count(), Footer.address).colData);
            // Supplies AccTypeId, the key that the body pending rule in Functionality compares
            // against "0".
            Footer.bodyColsList.Add(new FinAccTypeId(Footer.bodyColsList.Count(), Footer.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list itself, and the columns it returns are
                // appended after FinAccTypeId.
                Footer.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(Footer.address, Footer.bodyColsList));
            }
            configData.BfdList.Add(Footer);
            #endregion

            // Returns the same instance it was given, now holding the design, header and body
            // additions.
            return configData;
        }

        #region Functionality
        /// <summary>
        /// It is used to get Pending & Ledger functionalites of the loaded screen
        /// </summary>
        /// <returns>ScreenLevelFuncationalityData object which contains save property values</returns>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Ends up with zero, one or two entries, depending on whether the header and body
            // lists are empty.
            List<ScreenLevelFunctionalityData> screenLevelFuncationList = new List<ScreenLevelFunctionalityData>();
            #region FROM PP

            // The header entry reads HfdList[0], so it is built only when at least one header
            // group exists.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData FromPP = new ScreenLevelFunctionalityData(0);

                #region Pendings
                // The braces that follow form a plain statement block, not an object initializer;
                // they only group the assignments.
                TransPendingsData pendings = new TransPendingsData(0);
                {
                    pendings.PendingBranch = FCols.BranchId.ToString();
                    // Bank_OpBal updation for Reconciled Account for all Branch
                    pendings.PendingBase = FCols.AccountId.ToString();
                    // HAmount is used both as the condition key and as the amount taken off the
                    // balance of the AccountId row.
                    pendings.Key = FinColNames.HAmount.ToString();
                    // The rule compares HAmount against "0" using the Equals condition. It then
                    // decreases the row balance by the same HAmount column.
                    pendings.Condition = FConditions.Equal.ToString();
                    pendings.ConditionValue = "0";
                    pendings.PendingValue = FinColNames.HAmount.ToString();
                    pendings.PendingType = Convert.ToInt32(PendingType.DecRowBalance);
                    // Takes the address of whichever group sits first in HfdList, which is H0
                    // after GetSystemDefinedColumns.
                    FromPP.address = configData.HfdList[0].address;
                    FromPP._screenLevelPendingsList.Add(pendings);

                }
                #endregion

                #region Ledger
                // Debits DebitAmount on AccountId, with ContraAccount serving as both the contra
                // and the primary contra account. No tab names are set here, unlike the body
                // ledger entries.
                FTransLedgerData ledger = new FTransLedgerData(0);
                {
                    ledger.Key = FCols.DebitAmount.ToString();
                    ledger.Date = FCols.VDate.ToString();
                    ledger.BranchId = FCols.Branch.ToString();
                    ledger.AccountId = FCols.AccountId.ToString();
                    ledger.ContraAccountId = FCols.ContraAccount.ToString();
                    ledger.PryContraAccId = FCols.ContraAccount.ToString();
                    ledger.Debit = FCols.DebitAmount.ToString();
                    ledger.TabId = LedgerTabIds.FromPP.ToString();
                    FromPP._screenLevelLedgerList.Add(ledger);
                }
                #endregion
                screenLevelFuncationList.Add(FromPP);
            }

            #endregion

            #region BODY

            // The body entry's address is fixed to B1 rather than read from BfdList. It is created
            // only when at least one body grid exists.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData scrc1 = new ScreenLevelFunctionalityData(0);
                scrc1.address = FTabs.B1.ToString();
                #region Ledger

                // Charges ledger entry: it credits the row's Charges to its ContraAccountId, with
                // ChargesAccountId as the contra account, and every column is read from B1. It is
                // added before the payment entry, so it comes first in the ledger list.
                FTransLedgerData ld12 = new FTransLedgerData(0);
                {
                    ld12.Key = FCols.Charges.ToString();
                    ld12.Date = FCols.VDate.ToString();
                    ld12.BranchId = FCols.Branch.ToString();
                    ld12.AccountId = FinColNames.ContraAccountId.ToString();
                    ld12.AccountIdTabName = FTabs.B1.ToString();
                    ld12.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                    ld12.ContraAccountIdTabName = FTabs.B1.ToString();
                    ld12.PryContraAccId = FinColNames.ChargesAccountId.ToString();
                    ld12.PryContraAccIdTabName = FTabs.B1.ToString();
                    ld12.Credit = FCols.Charges.ToString();
                    ld12.CreditTabName = FTabs.B1.ToString();
                    ld12.Narration = FCols.Narration.ToString();
                    ld12.NarrationTabName = FTabs.B1.ToString();
                    ld12.TabId = LedgerTabIds.ChargesInPaymentBody.ToString();
                    scrc1._screenLevelLedgerList.Add(ld12);
                }

                // Payment ledger entry: it debits the row's Amount on AccountId, which has no tab
                // name here, against the row's ContraAccountId from B1.
                FTransLedgerData ld1 = new FTransLedgerData(0);
                {
                    ld1.Key = FinColNames.Amount.ToString();
                    ld1.Date = FCols.VDate.ToString();
                    ld1.BranchId = FCols.Branch.ToString();
                    ld1.AccountId = FCols.AccountId.ToString();
                    ld1.ContraAccountId = FinColNames.ContraAccountId.ToString();
                    ld1.ContraAccountIdTabName = FTabs.B1.ToString();
                    ld1.PryContraAccId = FinColNames.ContraAccountId.ToString();
                    ld1.PryContraAccIdTabName = FTabs.B1.ToString();
                    ld1.Debit = FinColNames.Amount.ToString();
                    ld1.DebitTabName = FTabs.B1.ToString();
                    ld1.Narration = FCols.Narration.ToString();
                    ld1.NarrationTabName = FTabs.B1.ToString();
                    ld1.TabId = LedgerTabIds.PaymentBody.ToString();
                    scrc1._screenLevelLedgerList.Add(ld1);
                }
                #endregion

                #region Pendings
                // Applies to rows whose AccTypeId equals "0". It raises the pending balance for
                // the row's ContraAccountId by Amount, the opposite direction to the header rule's
                // DecRowBalance.
                TransPendingsData pd4 = new TransPendingsData(0);
                pd4.Key = FinColNames.AccTypeId.ToString();
                pd4.Condition = FConditions.Equal.ToString();
                pd4.ConditionValue = "0";
                pd4.PendingBranch = FCols.BranchId.ToString();
                pd4.PendingBase = FinColNames.ContraAccountId.ToString();
                pd4.PendingBaseAddress = FTabs.B1.ToString();
                pd4.PendingValue = FinColNames.Amount.ToString();
                pd4.PendingValueAddress = FTabs.B1.ToString();
                pd4.PendingType = Convert.ToInt32(PendingType.IncRowBalance);
                scrc1._screenLevelPendingsList.Add(pd4);
                #endregion

                // The body entry follows the header entry, so when both exist it has index 1 in
                // the returned list.
                screenLevelFuncationList.Add(scrc1);
            }

            #endregion

            return screenLevelFuncationList;
        }
        #endregion
    }
}
