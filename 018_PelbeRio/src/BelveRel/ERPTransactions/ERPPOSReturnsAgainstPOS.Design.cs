/*
 * Builds the screen definition for a return voucher and then the posting rules that read from it.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with a two-row, two-column layout,
 * three header tabs (H0, H1, H3) and one product grid (B1), each column numbered in display order.
 * Functionality then turns those tab and column names into pending checks and ledger lines on H3
 * and a stock entry on B1. It builds each part only if the matching tab list is non-empty, so it
 * must run after the columns are in place. The login loyalty flag is read in both steps and adds
 * or drops a matching set of columns and one ledger line.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds only the two values taken from the constructor. Every other input comes from the
    /// FTransFeaturesData passed in and from the static login session and option flags.
    /// </summary>
    public class ERPPOSReturnsAgainstPOSDesign
    {
        /// <summary>
        /// Set from an "as" cast, so it is null when the constructor argument does not implement
        /// IFContextMenu. It is handed unchanged to the three grid menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Supplies the barcode type for the stock ledger entry built in Functionality.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Reads two roles from one object by type test: a context menu host, and the FMData of a
        /// LandevelBaseTrans. An object that is neither leaves _icontextMenu null and gives an
        /// empty _fmData.
        /// </summary>
        public ERPPOSReturnsAgainstPOSDesign(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            // _fmData is never left null. Callers that are not a LandevelBaseTrans get an empty
            // LandevelMenuItemData, which the stock ledger setup later passes to
            // GetERPTransBarcodeTypes.
            if (obj is LandevelBaseTrans)
            {
                var baseTrans = (LandevelBaseTrans)obj;
                _fmData = baseTrans.FMData;
            }
            else
                _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Fills in and returns the same configData instance it receives, adding to its DesignList,
        /// HeaderColsList, HfdList and BfdList. Nothing here clears those lists, so a second call
        /// on the same object adds its entries again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            #region Voucher Screen
            // The voucher screen code is a fixed string and overwrites any DefaultVS already on
            // configData.
            configData.DefaultVS = "PRTAPOS";
            #endregion

            #region Outlook Design
            // Each design entry sets either a row or a column. The two row heights (35 and 65) add
            // to 100, as do the two column widths (70 and 30). The header groups below sit in row
            // 0 and the product grid in row 1.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 }); // TopHalf
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 }); // Bottom
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 }); // LeftHalf
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #endregion

            #region Column Definitions
            // H0 keeps the HFD(0) defaults for group name and grid position; only its address is
            // set.
            HFD hfd1 = new HFD(0);
            hfd1.address = FTabs.H0.ToString();
            int index11 = 0;
            // Each tab uses its own counter with pre-increment, so numbering starts at 1 and a
            // column skipped by a false condition leaves no gap. Example: with DocumentStatus on,
            // ERPGetData gets 4 and FEWaybillDetails gets 11; with it off, they get 3 and 10.
            configData.HeaderColsList.Add(new FIPay(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++index11, hfd1.address).colData);
            // Whether the attachment column exists is decided once, when the layout is built, from
            // the session's DocumentStatus flag.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new ERPGetData(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new ERPSearchPanel(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new ERPAdhocStock(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++index11, hfd1.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++index11, hfd1.address).colData);
            // The "Header" group goes in row 0, column 0, which the design list gives height 35
            // and width 70.
            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Header";
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 0;
            hfd2.address = FTabs.H1.ToString();
            int index12 = 0;
            configData.HeaderColsList.Add(new FIDate(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FITime(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++index12, hfd2.address).colData);
            // The account column gets the SundryDebtors group number, converted to int, as its
            // last argument. The contra account column below is captioned "Sales A/C" and gets the
            // SalesAccounts group number.
            configData.HeaderColsList.Add(new FIAccount(++index12, hfd2.address, true, Convert.ToInt32(MstTypeGroups.SundryDebtors)).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++index12, hfd2.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccounts)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCashAccount(++index12, hfd2.address).colData);
            // This column shares the EnableLoyalityPoints flag with the three loyalty card columns
            // further down, the loyalty summary fields on H3 and the redeem ledger line in
            // Functionality. With the flag on, H1 ends with ERPComments at 42. With it off, four
            // columns drop out and ERPComments gets 38.
            if (LoginUserOptions.EnableLoyalityPoints)
                configData.HeaderColsList.Add(new ERPLoyalityAccount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustomerId(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustName(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustMobileNo(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress1(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress2(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress3(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustGSTN(++index12, hfd2.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILCustomerId(++index12, hfd2.address).colData);
                configData.HeaderColsList.Add(new FILCardNo(++index12, hfd2.address).colData);
                configData.HeaderColsList.Add(new FILCardType(++index12, hfd2.address).colData);
            }
            configData.HeaderColsList.Add(new FIRemarks(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPReason(++index12, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPComments(++index12, hfd2.address).colData);
            // The "Summary" group sits in row 0, column 1, beside Header in the 30-wide column,
            // and its counter restarts at 1.
            HFD hfd3 = new HFD(0);
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 1;
            hfd3.GBName = "Summary";
            hfd3.address = FTabs.H3.ToString();
            int index13 = 0;
            // ERPAmountReturn is always number 1 on H3. The tender return ledger line in
            // Functionality names AmountReturn as its KeyValidate column.
            configData.HeaderColsList.Add(new ERPAmountReturn(++index13, hfd3.address).colData);
            // With loyalty on, these four columns take 2 to 5 and FINPIGST ends at 16. With it
            // off, FIAdjusted moves up to 2 and FINPIGST ends at 12.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FIAvailablePoints(++index13, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIReturnRedeemPoints(++index13, hfd3.address).colData);
                configData.HeaderColsList.Add(new FIReturnLoyalityPoints(++index13, hfd3.address).colData);
                // This summary column gets its caption, "Ret Redeem Value", as an extra argument.
                configData.HeaderColsList.Add(new ERPRedeemValue(++index13, hfd3.address, "Ret Redeem Value").colData);
            }
            configData.HeaderColsList.Add(new FIAdjusted(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FBillPayments(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++index13, hfd3.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++index13, hfd3.address).colData);
            // The tab descriptors are added only after their columns, and the columns refer to
            // their tab by address string, not by object. HfdList ends up in the order H0, H1, H3,
            // and this method defines no H2 tab.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);
            #endregion

            #region Body Cols

            // The product grid lives on B1, and the stock ledger entry in Functionality points
            // at the same tab name. Renaming one without the other detaches stock posting from the
            // grid.
            BFD bfdTab1 = new BFD(1);
            bfdTab1.TabName = "Products";
            bfdTab1.RequiredFooter = 1;
            bfdTab1.address = FTabs.B1.ToString();
            // All three grid menu items share the B1 address and the same _icontextMenu, which may
            // be null. Only the third has its Header set here.
            CustomMenuItem _menuModify = new CustomMenuItem(_icontextMenu, "Modify");
            _menuModify.address = bfdTab1.address;
            CustomMenuItem _menuMenu = new CustomMenuItem(_icontextMenu, "Delete");
            _menuMenu.address = bfdTab1.address;
            CustomMenuItem _menuDeleteStatus = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _menuDeleteStatus.address = bfdTab1.address;
            _menuDeleteStatus.Header = "Delete Invalid Rows";
            // The new array replaces whatever menu list the BFD held and fixes the order Modify,
            // Delete, DeleteInvalidRows.
            bfdTab1._menuItemsList = new CustomMenuItem[] { _menuModify, _menuMenu, _menuDeleteStatus };
            // The grid goes in row 1, the band the design list gives height 65, and spans across
            // the columns.
            bfdTab1.RowDefinitions = 1;
            bfdTab1.ColSpan = 3;
            int index22 = 0;
            // The B1 counter has no conditional columns, so its 40 columns always number 1 to 40.
            // FIProduct is 1, FIQty 17, FIRate 18 and ERPLinkedQty 40.
            bfdTab1.bodyColsList.Add(new FIProduct(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIBaseUnit(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIProductHSN(++index22, bfdTab1.address, false).colData);
            bfdTab1.bodyColsList.Add(new FIBrand(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FICategory(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FISubCategory(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FIType(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FIColour(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FISize(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FIPartNo(++index22, bfdTab1.address, true, true).colData);
            bfdTab1.bodyColsList.Add(new FIStyleNo(++index22, bfdTab1.address, false, true).colData);
            bfdTab1.bodyColsList.Add(new FIDesignNo(++index22, bfdTab1.address, false, true).colData);
            bfdTab1.bodyColsList.Add(new FPendingVNo(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FPendingVNoDate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FInvQty(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new BalQty(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIQty(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIGross(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIMRP(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIMRPAmount(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIDiscRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIDisc(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIAddlDiscRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIAddlDisc(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIGMD(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIAV(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FICGSTRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FICGST(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FISGSTRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FISGST(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIIGSTRate(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIIGST(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FINet(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new FIBarcodes(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new ERPExecutiveId(++index22, bfdTab1.address, false).colData);
            bfdTab1.bodyColsList.Add(new FINarration(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new ERPLinkedVoucherNo(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new ERPLinkedRNo(++index22, bfdTab1.address).colData);
            bfdTab1.bodyColsList.Add(new ERPLinkedQty(++index22, bfdTab1.address).colData);

            // With this single grid, BfdList is non-empty after the call, so the stock ledger
            // block in Functionality runs.
            configData.BfdList.Add(bfdTab1);
            #endregion

            // Returns the same instance that came in, now carrying the added layout, tabs and
            // columns.
            return configData;
        }

        /// <summary>
        /// Builds one ScreenLevelFunctionalityData per area: H3 for pendings and ledger lines, B1
        /// for stock. From configData it reads only the two list counts; every other value is a
        /// column or tab name given as a string. On a configData with no HFDs and no BFDs it
        /// returns an empty list. After GetSystemDefinedColumns it returns two items, H3 first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenFunctionality = new List<ScreenLevelFunctionalityData>();

            #region Ledger
            // Only emptiness is tested. The H3 tab itself is not looked up, so this work item gets
            // the H3 address whichever header tabs actually exist.
            if (configData.HfdList.Count() > 0)
            {
                // H3 Summary
                ScreenLevelFunctionalityData _tab3Work = new ScreenLevelFunctionalityData(0);
                _tab3Work.address = FTabs.H3.ToString();

                // The two pending entries differ only in Condition and PendingType. A Balance
                // above the "0" threshold is recorded as CPend_POSReturnVSTransact, one below it
                // as CPend_POSrVSTransact. Both use BranchId and AccountId as branch and base and
                // carry Balance as the value.
                TransPendingsData trPending1Work = new TransPendingsData(Cols.None);
                trPending1Work.PendingBranch = FCols.BranchId.ToString();
                trPending1Work.PendingBase = FCols.AccountId.ToString();
                trPending1Work.Key = FCols.Balance.ToString();
                trPending1Work.Condition = FConditions.Greater.ToString();
                // The threshold is given as the string "0", not as a number.
                trPending1Work.ConditionValue = "0";
                trPending1Work.PendingValue = FCols.Balance.ToString();
                trPending1Work.PendingType = Convert.ToInt32(PendingType.CPend_POSReturnVSTransact);
                _tab3Work._screenLevelPendingsList.Add(trPending1Work);

                TransPendingsData trPending2Work = new TransPendingsData(Cols.None);
                trPending2Work.PendingBranch = FCols.BranchId.ToString();
                trPending2Work.PendingBase = FCols.AccountId.ToString();
                trPending2Work.Key = FCols.Balance.ToString();
                trPending2Work.Condition = FConditions.Less.ToString();
                trPending2Work.ConditionValue = "0";
                trPending2Work.PendingValue = FCols.Balance.ToString();
                trPending2Work.PendingType = Convert.ToInt32(PendingType.CPend_POSrVSTransact);
                _tab3Work._screenLevelPendingsList.Add(trPending2Work);

                // In each ledger line, Key and the amount column are the same field, so a line is
                // driven by the value it posts. The account is always AccountId and the date always
                // Date.
                FTransLedgerData trLedger1 = new FTransLedgerData(Cols.None);
                // The round-off line credits Roundoff. It takes RoundOffAcCaption as contra and
                // ContraAccountId as primary contra.
                trLedger1.Key = FCols.Roundoff.ToString();
                trLedger1.Date = FCols.Date.ToString();
                trLedger1.BranchId = FCols.BranchId.ToString();
                trLedger1.AccountId = FCols.AccountId.ToString();
                trLedger1.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                trLedger1.PryContraAccId = FCols.ContraAccountId.ToString();
                trLedger1.Credit = FCols.Roundoff.ToString();
                trLedger1.TabId = LedgerTabIds.BillBasic.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger1);

                // Apart from the loyalty line, this is the only debit. It debits BillValue against
                // the cash account column under TenderReturn. It is also the only line with a
                // KeyValidate, which names the AmountReturn column placed first on H3. This line
                // and the loyalty line are the two that set no PryContraAccId.
                FTransLedgerData trLedger2 = new FTransLedgerData(Cols.None);
                trLedger2.Key = FCols.BillValue.ToString();
                trLedger2.KeyValidate = ERPTransCols.AmountReturn.ToString();
                trLedger2.Date = FCols.Date.ToString();
                trLedger2.BranchId = FCols.BranchId.ToString();
                trLedger2.AccountId = FCols.AccountId.ToString();
                trLedger2.ContraAccountId = ERPTransCols.CashAccId.ToString();
                trLedger2.Debit = FCols.BillValue.ToString();
                trLedger2.TabId = LedgerTabIds.TenderReturn.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger2);

                // The flag is read again here, not taken from the layout. The line names
                // Redeemvalue and LoyalityAccId, which go with the loyalty columns added under the
                // same flag in GetSystemDefinedColumns.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData trLedger3 = new FTransLedgerData(Cols.None);
                    trLedger3.Key = FCols.Redeemvalue.ToString();
                    trLedger3.Date = FCols.Date.ToString();
                    trLedger3.BranchId = FCols.BranchId.ToString();
                    trLedger3.AccountId = FCols.AccountId.ToString();
                    trLedger3.ContraAccountId = FCols.LoyalityAccId.ToString();
                    trLedger3.Debit = FCols.Redeemvalue.ToString();
                    trLedger3.TabId = LedgerTabIds.HPointsReturn.ToString();
                    _tab3Work._screenLevelLedgerList.Add(trLedger3);
                }

                // The discount line takes its contra account from ContraAccountId. The tax lines below
                // each use their own numbered account column.
                FTransLedgerData trLedger4 = new FTransLedgerData(Cols.None);
                // Credits the AV column and files the line under the Discount tab id.
                trLedger4.Key = FCols.AV.ToString();
                trLedger4.Date = FCols.Date.ToString();
                trLedger4.BranchId = FCols.BranchId.ToString();
                trLedger4.AccountId = FCols.AccountId.ToString();
                trLedger4.ContraAccountId = FCols.ContraAccountId.ToString();
                trLedger4.PryContraAccId = FCols.ContraAccountId.ToString();
                trLedger4.Credit = FCols.AV.ToString();
                trLedger4.TabId = LedgerTabIds.Discount.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger4);

                // The CGST, SGST and IGST lines are alike except for the tax amount column, its
                // account column and the tab id. All three are added on every call, with
                // ContraAccountId as primary contra.
                FTransLedgerData trLedger5 = new FTransLedgerData(Cols.None);
                trLedger5.Key = FCols.CGST.ToString();
                trLedger5.Date = FCols.Date.ToString();
                trLedger5.BranchId = FCols.BranchId.ToString();
                trLedger5.AccountId = FCols.AccountId.ToString();
                trLedger5.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                trLedger5.PryContraAccId = FCols.ContraAccountId.ToString();
                trLedger5.Credit = FCols.CGST.ToString();
                trLedger5.TabId = LedgerTabIds.CGST.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger5);

                FTransLedgerData trLedger6 = new FTransLedgerData(Cols.None);
                trLedger6.Key = FCols.SGST.ToString();
                trLedger6.Date = FCols.Date.ToString();
                trLedger6.BranchId = FCols.BranchId.ToString();
                trLedger6.AccountId = FCols.AccountId.ToString();
                trLedger6.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                trLedger6.PryContraAccId = FCols.ContraAccountId.ToString();
                trLedger6.Credit = FCols.SGST.ToString();
                trLedger6.TabId = LedgerTabIds.SGST.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger6);

                FTransLedgerData trLedger7 = new FTransLedgerData(Cols.None);
                trLedger7.Key = FCols.IGST.ToString();
                trLedger7.Date = FCols.Date.ToString();
                trLedger7.BranchId = FCols.BranchId.ToString();
                trLedger7.AccountId = FCols.AccountId.ToString();
                trLedger7.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                trLedger7.PryContraAccId = FCols.ContraAccountId.ToString();
                trLedger7.Credit = FCols.IGST.ToString();
                trLedger7.TabId = LedgerTabIds.IGST.ToString();
                _tab3Work._screenLevelLedgerList.Add(trLedger7);

                // The H3 item is added first, so it comes before the B1 item in the returned list.
                screenFunctionality.Add(_tab3Work);
            }
            #endregion

            #region StockLedger
            // This block adds one stock entry only, built from columns on the product grid.
            if (configData.BfdList.Count > 0)
            {
                // B1 Products
                ScreenLevelFunctionalityData _tab16Work = new ScreenLevelFunctionalityData(0);
                // The quantity column doubles as the key, so the stock entry is built from the
                // entered quantity on B1. Rate and barcode are read from the same tab.
                FTransStockLedgerData tsTrans1 = new FTransStockLedgerData(Cols.None);
                // The barcode type comes from the menu item data captured in the constructor. When
                // that object was created empty, this receives whatever the helper returns for an
                // empty LandevelMenuItemData.
                tsTrans1.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                // BinId is given without a tab name. The product, quantity and rate columns each
                // name B1 explicitly.
                tsTrans1.BinId = FCols.BinId.ToString();
                tsTrans1.Key = FCols.Qty.ToString();
                tsTrans1.BarcodeId = FCols.ProductId.ToString();
                tsTrans1.BarcodeIdTabName = FTabs.B1.ToString();
                tsTrans1.InputQty = FCols.Qty.ToString();
                tsTrans1.InputQtyTabName = FTabs.B1.ToString();
                tsTrans1.Rate = FCols.RATE.ToString();
                tsTrans1.RateTabName = FTabs.B1.ToString();
                // TabId is StockLedgerTabIds.Sale. The work item's address is then set to B1, the
                // same tab the three named inputs point at.
                tsTrans1.TabId = StockLedgerTabIds.Sale.ToString();
                _tab16Work.address = FTabs.B1.ToString();
                _tab16Work._screenLevelStockLedgerList.Add(tsTrans1);
                screenFunctionality.Add(_tab16Work);
            }
            #endregion

            // Items appear in block order, H3 ledger work then B1 stock work. A skipped block
            // leaves its item out, and the list can be empty.
            return screenFunctionality;
        }
    }
}
