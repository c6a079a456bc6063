/*
 * Builds the screen layout and posting rules for a customer debit note. GetSystemDefinedColumns
 * fills an FTransFeaturesData with grid sizes, three header groups and one body grid. Each
 * column's index is its position in its list at the moment it is added. Functionality reads the
 * same configuration and builds pending-lookup and ledger rules for the H0 header group and the B1
 * body grid, the same addresses used when the columns were laid out. Functionality emits rules
 * only when the header or body lists are non-empty, so it has nothing to produce until
 * GetSystemDefinedColumns has filled them.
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
    /// <summary>
    /// Value type holding the context-menu handler from the constructor and the integration helper;
    /// both are read only inside GetSystemDefinedColumns.
    /// </summary>
    public struct FinERPCustDebitNotesDesign
    {
        #region Variables
        /// <summary>
        /// Its IntegrationTypeValidation result decides whether the extra exchange-rate header
        /// columns and the extra body columns are added.
        /// </summary>
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;
        #endregion
        public FinERPCustDebitNotesDesign(object obj)
        {
            // `as` yields null when obj does not implement IFContextMenu, and in that case both
            // body context-menu items are built with a null handler.
            _icontextMenu = obj as IFContextMenu;
        }

        #region Header
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "CDN";

            // Two layout rows (heights 35 and 65) and two layout columns (widths 70 and 30) make
            // up the grid; the body grid later spans both columns through ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // First header group, addressed by FTabs.Header, holds the bills-adjustment,
            // attachment, inclusive, e-invoice and message columns. RowDefinitions and
            // ColumnDefinitions are left at whatever HFD(0) sets.
            var hfHeaderDesignData = new HFD(0);
            hfHeaderDesignData.address = FTabs.Header.ToString();
            // The index passed in is the list count at that moment, so indices run 0, 1, 2 and so
            // on in insertion order. Inserting, removing or reordering any Add shifts the index of
            // every later header column, including those in the groups further down.
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), hfHeaderDesignData.address).colData);
            // The attachment column exists only when the session's DocumentStatus is true. When it
            // is false, every later header column gets an index one lower; for example,
            // FIInclusive gets 1 instead of 2.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), hfHeaderDesignData.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), hfHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(configData.HeaderColsList.Count(), hfHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), hfHeaderDesignData.address).colData);

            // Main header group at H0. Functionality uses this same address for the header
            // exchange-rate pending and the round-off ledger rule, so the two strings must stay in
            // step.
            var hfCommonDesignData = new HFD(0);
            hfCommonDesignData.GBName = "Header";
            hfCommonDesignData.RowDefinitions = 0;
            hfCommonDesignData.ColumnDefinitions = 0;
            hfCommonDesignData.address = FTabs.H0.ToString();
            var k = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            // When the integration check passes, the helper's exchange-rate columns are placed
            // between Branch and the customer account. The helper receives the H0 address and k,
            // which is still 0, rather than the running count.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfCommonDesignData.address, k));
            }
            // The customer account picker is limited to the CustomerLedgers master group, passed
            // as its int value, with "Customer" as the caption argument.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfCommonDesignData.address, Convert.ToInt32(MstTypeGroups.CustomerLedgers), "Customer").colData);
            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);

            // The output-tax account columns for the three GST components follow the round-off
            // account in the H0 group.
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfCommonDesignData.address).colData);


            // Summary group at H1 sets ColumnDefinitions to 1 where the H0 group sets 0. Its six
            // columns run from the value before round-off through round-off type and amount,
            // adjusted amount and bill value to the balance.
            var hfFooterDesignData = new HFD(0);
            hfFooterDesignData.GBName = "Summary";
            hfFooterDesignData.RowDefinitions = 0;
            hfFooterDesignData.ColumnDefinitions = 1;
            hfFooterDesignData.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), hfFooterDesignData.address).colData);

            // The groups are registered only after their columns reference their addresses.
            // Functionality checks HfdList.Count, so its header rules exist only because these
            // three Adds run.
            configData.HfdList.Add(hfHeaderDesignData);
            configData.HfdList.Add(hfCommonDesignData);
            configData.HfdList.Add(hfFooterDesignData);

            #endregion
            #region Body
            // Single body grid at address B1. RequiredFooter is set to 1 here, and RowDefinitions
            // and RequiredDefaultRow are set to 1 further down.
            var bfdBodyDesignData = new BFD(1);
            bfdBodyDesignData.TabName = FTabs.Body.ToString();
            bfdBodyDesignData.RequiredFooter = 1;
            bfdBodyDesignData.address = FTabs.B1.ToString();
            // Both menu items are built with the handler from the constructor and tied to the B1
            // address. Only the second gets an explicit display Header.
            var _deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            _deleteRow.address = bfdBodyDesignData.address;
            var _deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
            _deleteInvalidRows.address = bfdBodyDesignData.address;
            // The array is sized to exactly these two items. Adding another menu entry means
            // growing the array as well.
            bfdBodyDesignData._menuItemsList = new CustomMenuItem[2] {
                _deleteRow,
                _deleteInvalidRows
            };

            bfdBodyDesignData.RowDefinitions = 1;
            // Spans both layout columns defined at the top, so the body uses the full 70 plus 30
            // width while the header groups stay in single columns.
            bfdBodyDesignData.ColSpan = 2;
            bfdBodyDesignData.RequiredDefaultRow = 1;
            // Body column indices also come from the running count, starting again at 0 for this
            // list. The row account picker uses the general Ledgers group, not the CustomerLedgers
            // group used by the header's customer account.
            bfdBodyDesignData.bodyColsList.Add(new FinBAccount(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, true, "Account", Convert.ToInt32(MstTypeGroups.Ledgers)).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinBContraAccount(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinAccountHSNSAC(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, false).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinContraACBal(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinAmountDr(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);

            bfdBodyDesignData.bodyColsList.Add(new FinAV(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);


            // For each tax component a rate column comes before its amount column, in the order
            // CGST, SGST, IGST, followed by the net column.
            bfdBodyDesignData.bodyColsList.Add(new FinCGSTRate(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinCGST(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinSGSTRate(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinSGST(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinIGSTRate(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinIGST(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinNet(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);

            // The instrument and charges columns take a bool flag: it is true for type, details,
            // charges account and charges, and false for number and date.
            bfdBodyDesignData.bodyColsList.Add(new FinInstrumentType(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, true).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinInstrumentNo(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, false).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinInstrumentDate(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, false).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinInstrumentDetails(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, true).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinBChargesAccount(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, true).colData);
            bfdBodyDesignData.bodyColsList.Add(new FinCharges(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address, true).colData);

            bfdBodyDesignData.bodyColsList.Add(new FinNarration(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);
            // AccTypeId is the row field that the Transactions pending rule in Functionality
            // compares with "0".
            bfdBodyDesignData.bodyColsList.Add(new FinAccTypeId(bfdBodyDesignData.bodyColsList.Count(), bfdBodyDesignData.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list as it stands, so its columns are appended
                // after AccTypeId, and their positions depend on every column added above.
                bfdBodyDesignData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdBodyDesignData.address, bfdBodyDesignData.bodyColsList));
            }
            configData.BfdList.Add(bfdBodyDesignData);
            #endregion


            // Returns configData after the design rows, header groups, header columns and body
            // grid have been added to its lists.
            return configData;
        }

        #region Functionality
        /// <summary>
        /// Produces at most two entries: one for H0 when HfdList has any group and one for B1 when
        /// BfdList has any grid. An empty configData therefore yields an empty list, and a
        /// configData built by GetSystemDefinedColumns yields both entries, header first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                var headerData = new ScreenLevelFunctionalityData(0);
                headerData.address = FTabs.H0.ToString();
                // Master-type pending for the header. BranchId is the branch and AccountId the
                // base, and ExchangeRate is both the key and the value. The condition is Equal
                // against the string "0", and the type is the int value of PendingType.Masters.
                var headerPending = new TransPendingsData(0);
                headerPending.PendingBranch = FCols.BranchId.ToString();
                headerPending.PendingBase = FCols.AccountId.ToString();
                headerPending.Key = FCols.ExchangeRate.ToString();
                headerPending.Condition = FConditions.Equal.ToString();
                headerPending.ConditionValue = "0";
                headerPending.PendingValue = FCols.ExchangeRate.ToString();
                headerPending.PendingType = Convert.ToInt32(PendingType.Masters);
                headerData._screenLevelPendingsList.Add(headerPending);

                // Header ledger rule keyed on Roundoff. It debits Roundoff to AccountId with
                // RoundOffAcCaption as both the contra and the primary contra, under the Header
                // ledger tab id. It sets no tab names, unlike the body rules below.
                var ledInfo = new FTransLedgerData(0);
                ledInfo.Key = FCols.Roundoff.ToString();
                ledInfo.Date = FCols.Date.ToString();
                ledInfo.BranchId = FCols.BranchId.ToString();
                ledInfo.AccountId = FCols.AccountId.ToString();
                ledInfo.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                ledInfo.PryContraAccId = FCols.RoundOffAcCaption.ToString();
                ledInfo.Debit = FCols.Roundoff.ToString();
                ledInfo.TabId = LedgerTabIds.Header.ToString();
                headerData._screenLevelLedgerList.Add(ledInfo);

                screenLevelFunctionalityDataList.Add(headerData);
            }

            // One rule set is produced per body row. Each rule names B1 as the tab for the
            // fields it reads from the row.
            if (configData.BfdList.Count > 0)
            {
                var bodyData = new ScreenLevelFunctionalityData(0);
                bodyData.address = FTabs.B1.ToString();

                // Credit rule keyed on Net. The row's ContraAccountId is credited with the row's
                // Net, and the row's ChargesAccountId serves as both contra and primary contra.
                // Every field given a tab name points at B1, while Date and BranchId are given
                // none.
                var ledTaxableInfo = new FTransLedgerData(0);
                ledTaxableInfo.Key = FCols.Net.ToString();
                ledTaxableInfo.Date = FCols.Date.ToString();
                ledTaxableInfo.BranchId = FCols.BranchId.ToString();
                ledTaxableInfo.AccountId = FinColNames.ContraAccountId.ToString();
                ledTaxableInfo.AccountIdTabName = FTabs.B1.ToString();
                ledTaxableInfo.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                ledTaxableInfo.ContraAccountIdTabName = FTabs.B1.ToString();
                ledTaxableInfo.PryContraAccId = FinColNames.ChargesAccountId.ToString();
                ledTaxableInfo.PryContraAccIdTabName = FTabs.B1.ToString();
                ledTaxableInfo.Credit = FCols.Net.ToString();
                ledTaxableInfo.CreditTabName = FTabs.B1.ToString();
                ledTaxableInfo.Narration = FCols.Narration.ToString();
                ledTaxableInfo.NarrationTabName = FTabs.B1.ToString();
                ledTaxableInfo.TabId = LedgerTabIds.VoucherCreditAC.ToString();
                bodyData._screenLevelLedgerList.Add(ledTaxableInfo);

                // The row's assessable value is debited to the header customer, with the row's
                // contra account as the contra account.
                var ledAccountInfo = new FTransLedgerData(0);
                ledAccountInfo.Key = FCols.AvAmount.ToString();
                ledAccountInfo.Date = FCols.Date.ToString();
                ledAccountInfo.BranchId = FCols.BranchId.ToString();
                ledAccountInfo.AccountId = FCols.AccountId.ToString();
                ledAccountInfo.ContraAccountId = FinColNames.ContraAccountId.ToString();
                ledAccountInfo.ContraAccountIdTabName = FTabs.B1.ToString();
                ledAccountInfo.PryContraAccId = FinColNames.ContraAccountId.ToString();
                ledAccountInfo.PryContraAccIdTabName = FTabs.B1.ToString();
                ledAccountInfo.Debit = FCols.AvAmount.ToString();
                ledAccountInfo.DebitTabName = FTabs.B1.ToString();
                ledAccountInfo.Narration = FCols.Narration.ToString();
                ledAccountInfo.NarrationTabName = FTabs.B1.ToString();
                ledAccountInfo.TabId = LedgerTabIds.VoucherAccountAC.ToString();
                bodyData._screenLevelLedgerList.Add(ledAccountInfo);

                // The CGST, SGST and IGST rules share one pattern. Each debits AccountId with the
                // row's tax amount, names the matching *_IN_ACCOUNT field as contra with no tab
                // name, and uses the row's ContraAccountId from B1 as primary contra.
                var ledCGSTInfo = new FTransLedgerData(0);
                ledCGSTInfo.Key = FCols.CGST.ToString();
                ledCGSTInfo.Date = FCols.Date.ToString();
                ledCGSTInfo.BranchId = FCols.BranchId.ToString();
                ledCGSTInfo.AccountId = FCols.AccountId.ToString();
                ledCGSTInfo.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                ledCGSTInfo.PryContraAccId = FinColNames.ContraAccountId.ToString();
                ledCGSTInfo.PryContraAccIdTabName = FTabs.B1.ToString();
                ledCGSTInfo.Debit = FCols.CGST.ToString();
                ledCGSTInfo.DebitTabName = FTabs.B1.ToString();
                ledCGSTInfo.Narration = FCols.Narration.ToString();
                ledCGSTInfo.NarrationTabName = FTabs.B1.ToString();
                ledCGSTInfo.TabId = LedgerTabIds.VoucherCGSTAC.ToString();
                bodyData._screenLevelLedgerList.Add(ledCGSTInfo);

                // Same shape as the CGST rule, with the SGST amount, the SGST input account as
                // contra and the VoucherSGSTAC tab id.
                var ledSGSTInfo = new FTransLedgerData(0);
                ledSGSTInfo.Key = FCols.SGST.ToString();
                ledSGSTInfo.Date = FCols.Date.ToString();
                ledSGSTInfo.BranchId = FCols.BranchId.ToString();
                ledSGSTInfo.AccountId = FCols.AccountId.ToString();
                ledSGSTInfo.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                ledSGSTInfo.PryContraAccId = FinColNames.ContraAccountId.ToString();
                ledSGSTInfo.PryContraAccIdTabName = FTabs.B1.ToString();
                ledSGSTInfo.Debit = FCols.SGST.ToString();
                ledSGSTInfo.DebitTabName = FTabs.B1.ToString();
                ledSGSTInfo.Narration = FCols.Narration.ToString();
                ledSGSTInfo.NarrationTabName = FTabs.B1.ToString();
                ledSGSTInfo.TabId = LedgerTabIds.VoucherSGSTAC.ToString();
                bodyData._screenLevelLedgerList.Add(ledSGSTInfo);

                // Same shape again for IGST, under the VoucherIGSTAC tab id.
                var ledIGSTInfo = new FTransLedgerData(0);
                ledIGSTInfo.Key = FCols.IGST.ToString();
                ledIGSTInfo.Date = FCols.Date.ToString();
                ledIGSTInfo.BranchId = FCols.BranchId.ToString();
                ledIGSTInfo.AccountId = FCols.AccountId.ToString();
                ledIGSTInfo.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                ledIGSTInfo.PryContraAccId = FinColNames.ContraAccountId.ToString();
                ledIGSTInfo.PryContraAccIdTabName = FTabs.B1.ToString();
                ledIGSTInfo.Debit = FCols.IGST.ToString();
                ledIGSTInfo.DebitTabName = FTabs.B1.ToString();
                ledIGSTInfo.Narration = FCols.Narration.ToString();
                ledIGSTInfo.NarrationTabName = FTabs.B1.ToString();
                ledIGSTInfo.TabId = LedgerTabIds.VoucherIGSTAC.ToString();
                bodyData._screenLevelLedgerList.Add(ledIGSTInfo);

                // Transaction-type pending for body rows. When AccTypeId equals "0", the row's
                // ContraAccountId under BranchId is the base and the row's Amount is the value,
                // and both addresses are set to B1.
                var pendingInfo = new TransPendingsData(0);
                pendingInfo.Key = FinColNames.AccTypeId.ToString();
                pendingInfo.Condition = FConditions.Equal.ToString();
                pendingInfo.ConditionValue = "0";
                pendingInfo.PendingBranch = FCols.BranchId.ToString();
                pendingInfo.PendingBase = FinColNames.ContraAccountId.ToString();
                pendingInfo.PendingBaseAddress = FTabs.B1.ToString();
                pendingInfo.PendingValue = FinColNames.Amount.ToString();
                pendingInfo.PendingValueAddress = FTabs.B1.ToString();
                pendingInfo.PendingType = Convert.ToInt32(PendingType.Transactions);
                bodyData._screenLevelPendingsList.Add(pendingInfo);

                screenLevelFunctionalityDataList.Add(bodyData);
            }
            // When both lists are populated, the header entry comes before the body entry in the
            // returned list.
            return screenLevelFunctionalityDataList;
        }
        #endregion
    }
}
