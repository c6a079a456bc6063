/*
 * Defines the screen layout and the posting rules of a transaction form built on a supplier
 * account, a purchase account, product batches and GST taxes. GetSystemDefinedColumns fills an
 * FTransFeaturesData with grid sizes, three header groups and one product body grid. Functionality
 * then reads that same object back to build pending, ledger and stock ledger rules.
 * GetSystemDefinedColumns must run on a configData before Functionality, because Functionality
 * only emits rules for groups already in HfdList and BfdList and binds its ledger rules to
 * whichever group sits first. Neither method clears the lists it appends to.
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

namespace BrasaVio.Transactions
{
    public class FMCGPRDesign
    {
        /// <summary>
        /// Set with an as-cast, so it is null when the host object does not implement
        /// IFContextMenu; whatever it holds is handed to both body context-menu items.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        private readonly LandevelMenuItemData _fmData;
        /// <summary>
        /// Supplies the integration check and the extra header and body columns that are added when
        /// that check passes.
        /// </summary>
        private readonly ZRAHelper _zraHelp;
        /// <summary>
        /// Neither cast throws, so a null or unrelated argument leaves _icontextMenu null and
        /// _fmData empty rather than failing construction.
        /// </summary>
        public FMCGPRDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            // Only a LandevelBaseTrans carries menu data; any other caller gets an empty
            // LandevelMenuItemData, so _fmData is never null.
            if (obj is FI_TransDesigner.Helpers.LandevelBaseTrans baseTrans) _fmData = baseTrans.FMData;
            else _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Appends layout rows, columns, three header groups and one body grid to configData and
        /// returns the same instance, not a copy. configData and its DesignList, HeaderColsList,
        /// HfdList and BfdList must already exist. A second call on the same object appends every
        /// entry again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PRT";
            // Three layout rows of heights 35, 15 and 50, then two columns of widths 65 and 35;
            // each entry sets either a row or a column, never both.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 65 });//Header Col
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 35 });//Previews Cols
            #region Header  
            // Every column added from here until the Summary region is tagged with this group's
            // address, which comes from FTabs.Header.
            var hfd = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.Header.ToString() };
            // icol is shared by Header, Summary and Footer and is only ever incremented before
            // use, so numbering runs on across all three groups without restarting. Leaving out
            // the integration columns, Header takes 1 to 48, Summary takes 49 to 64 and Footer
            // starts at 65.
            var icol = 0;
            configData.HeaderColsList.Add(new FIDate(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++icol, hfd.address).colData);
            // When the integration check passes, its exchange-rate columns go in right after the
            // branch. icol is passed by value and holds 3 at this point; the call cannot change
            // it, so the location column still takes 4.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, icol));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++icol, hfd.address).colData);
            // The supplier account column receives the integer value of MstTypeGroups.Supplier and
            // is number 6; the party balance, address, email, mobile and GST columns after it take
            // 7 to 12.
            configData.HeaderColsList.Add(new FIAccount(++icol, hfd.address, true, Convert.ToInt32(MstTypeGroups.Supplier)).colData);  
            configData.HeaderColsList.Add(new FMCGPartyBalance(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPartyAdd1(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPartyAdd2(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPartyEmail(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPartyMobile(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPartyGST(++icol, hfd.address).colData);  
            // Captioned "Purchase A/C" and given the Purchases type group. Functionality's
            // purchase posting reads its contra account from FCols.ContraAccountId.
            configData.HeaderColsList.Add(new FMCGContraAccount(++icol, hfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Purchases)).colData);  
            // Four tax account columns, CGST, SGST, IGST and cess, numbered 14 to 17, followed by
            // the round-off account at 18 and the cash account at 19.
            configData.HeaderColsList.Add(new FMCGCGSTOutAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGSGSTOutAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGIGSTOutAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGCessOutAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGCashAccount(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FITaxClass(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGPriceList(++icol, hfd.address).colData);  
            // Header discounts come in three families: regular, additional and special. Each
            // family has a percentage and an amount, and each of those values is followed by its
            // own Fill column.
            configData.HeaderColsList.Add(new FIDiscPercentage(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FIDiscPersFill(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FIDiscAmount(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++icol, hfd.address).colData);  
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGReason(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGComments(++icol, hfd.address).colData);
            // The copy voucher number also comes with a Fill column; remarks and the product group
            // id close the Header group at 48.
            configData.HeaderColsList.Add(new FCopyVNo(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++icol, hfd.address).colData);
            #endregion
            #region Summary
            // Keeps the header HFD before hfd is pointed at a new group. The saved references are
            // added to HfdList only in the Preview region, so no group enters HfdList while its
            // columns are still being built.
            var headerHfd = hfd;
            // Summary columns continue icol from 49. They cover charges and deductions,
            // adjustment, round-off, bill value, payments, balance and the NPAV, CGST, SGST, IGST
            // and cess totals.
            hfd = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Summary", address = FTabs.H1.ToString() };
            configData.HeaderColsList.Add(new FICDCharges(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPCess(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FINPCessPer1KAmount(++icol, hfd.address).colData);
            #endregion
            #region Footer
            // The footer HFD sets only its address, FTabs.H0, and leaves GBName and the row and
            // column definitions at whatever HFD(0) gives them.
            var summaryHfd = hfd;
            hfd = new HFD(0) { address = FTabs.H0.ToString() };
            configData.HeaderColsList.Add(new FIPay(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++icol, hfd.address).colData);
            // The document attachment column exists only while the session's DocumentStatus is
            // true. When it is false, every later footer column moves down by one: SendWhatsappmsg
            // becomes 76 instead of 77.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSearchPanel(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGDonotAllowNegativeStock(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCalculateAllDiscByGross(++icol, hfd.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++icol, hfd.address).colData);
            #endregion

            #region Preview 
            // The order of HfdList matters. H0 (footer) is at index 0, then Header, then Summary.
            // Functionality binds all supplier pendings and ledger postings to HfdList[0].address,
            // so reordering these lines changes which group they attach to.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(headerHfd);
            configData.HfdList.Add(summaryHfd);
            #endregion 

            #region Body
            // One body grid for the product lines, addressed to FTabs.Body. It is added to BfdList
            // only at the end, after all of its columns and menu items are set.
            BFD bfd = new BFD(1) { TabName = "Products", RequiredFooter = 1, address = FTabs.Body.ToString() };
            // Two context-menu items, Delete and DeleteInvalidRows, both bound to the body
            // address. The array is sized exactly 2, so adding a third item needs a larger array.
            var iProducts = new CustomMenuItem(_icontextMenu, "Delete") { address = bfd.address };
            var iBatchProducts = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bfd.address, Header = "Delete Invalid Rows" };
            bfd._menuItemsList = new CustomMenuItem[2] { iProducts, iBatchProducts };
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;
            // ibcol numbers body columns separately from icol, starting again from 1. With the
            // product alias enabled, the alias is 1, the product is 2 and narration is 46. Without
            // it, the product is 1 and narration is 45.
            var ibcol = 0;
            bfd.RequiredDefaultRow = 1;

            //Rows 0
            if (LoginUserOptions.EnableProductAlias) bfd.bodyColsList.Add(new AccProductAlias (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGFIProduct (++ibcol, bfd.address).colData);
            // Batch number and batch balance follow the product. The stock rule in Functionality
            // takes its barcode value from the FMCGCols.BatchId column of the Body tab.
            bfd.bodyColsList.Add(new FMCGBatchNo (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGBatchBalQty (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++ibcol, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGProductCF (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGTransMFGDate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGTransExpDate (++ibcol, bfd.address).colData);
            // Billed and free quantities each have case and piece columns followed by a base-unit
            // column. FMCGCPTotalQty comes after all of them. The stock rule reads CaseQty,
            // PieceQty and TotalQty from the Body tab.
            bfd.bodyColsList.Add(new FMCGCQty (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPQty (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGQtyInBu (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCFreeQty (++ibcol, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGPFreeQty(++ibcol, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGFreeQtyInBu (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCPTotalQty (++ibcol, bfd.address).colData);
            // Case and piece rates, which the stock rule uses as Rate and PieceRate, come before
            // the LP and LS case and piece rate columns.
            bfd.bodyColsList.Add(new FMCGCRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPRate(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLPCaseRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLPPieceRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLSCaseRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLSPieceRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGGross (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRP(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRPAmount (++ibcol, bfd.address).colData);
            // Line discounts mirror the header families: a regular rate, a per-piece value and an
            // amount, then additional and special rate and amount pairs.
            bfd.bodyColsList.Add(new DiscRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new DiscPerPiece (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new Disc (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new AddlDiscRate(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new AddlDisc(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGSplDiscRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGSplDisc (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGMD (++ibcol, bfd.address).colData);
            // AV is the column that Functionality's purchase posting keys on and debits.
            bfd.bodyColsList.Add(new AV(++ibcol, bfd.address).colData);
            // Rate and amount pairs for CGST, SGST, IGST and cess, then the cess-per-1K quantity
            // and amount columns, with the net amount closing the fixed tax columns.
            bfd.bodyColsList.Add(new CGSTRate(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new SGSTRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new IGSTRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessRate (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCess (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KQty (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KAmount (++ibcol, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++ibcol, bfd.address).colData);

            // Narration is the last fixed body column; any integration columns are appended after
            // it.
            bfd.bodyColsList.Add(new FMCGFINarration(++ibcol, bfd.address).colData); 
            if (_zraHelp.IntegrationTypeValidation())
            {
                // AddZRAInCCColumns receives the live body list with every fixed column already in
                // it, and its result is appended to that same list.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }
            // Each call adds exactly one body grid, and that grid is what lets Functionality's
            // stock ledger block run.
            configData.BfdList.Add(bfd);
            #endregion
            return configData;
        }
        /// <summary>
        /// Builds screen-level rules from a configData already filled by GetSystemDefinedColumns.
        /// It returns up to two entries: the header rules when HfdList has any group, then the body
        /// stock rule when BfdList has any grid. An empty configData gives an empty list; after one
        /// GetSystemDefinedColumns call, both entries are present.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();
            // Only emptiness is tested; beyond the first group, the contents of HfdList are never
            // read.
            if (configData.HfdList.Count() > 0)
            {
                var screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // Two pending rules on the supplier balance, grouped by branch and account and
                // compared against "0". The Debit-condition rule is registered as the long-form
                // pending type, and the Credit-condition rule below it as the short form.
                var hdsP = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.Balance.ToString(),
                    Condition = FConditions.Debit.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.InvoicingPysicalGoods_LongForm)
                };
                // HfdList[0] is the footer group, H0, given the order set in GetSystemDefinedColumns.
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(hdsP);
                var hCrdsP = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.Balance.ToString(),
                    Condition = FConditions.Credit.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.InvoicingPysicalGoods_ShortForm)
                };
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(hCrdsP);
                // The party posting differs from every posting after it. It takes branch, account
                // and primary contra from FCols.Branch, FCols.Supplier and FCols.PryCashAccount,
                // and it debits the supplier amount with the cash account as contra.
                var hrefnoLedgerParty = new FTransLedgerData(0)
                {
                    Key = FCols.SupplierAmount.ToString(),
                    Date=FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId =FCols.Supplier.ToString(),
                    ContraAccountId = FCols.CashAccount.ToString(),
                    PryContraAccId = FCols.PryCashAccount.ToString(),
                    Debit = FCols.SupplierAmount.ToString(),
                    TabId = LedgerTabIds.RefBillNoParty.ToString()
                };
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerParty);
                // The tax postings share one pattern: they are keyed and debited on one tax
                // amount, take the account from FCols.AccountId, use the matching input-tax
                // account as contra and FMCGCols.CashAccId as primary contra. This one is keyed on
                // SGST with the RefBillNoOutputGst tab id; the next is keyed on CGST with
                // RefBillNoOutputSgst, then come IGST and cess.
                var hrefnoLedgerOutputGST = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.SGST.ToString(),
                    TabId = LedgerTabIds.RefBillNoOutputGst.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerOutputGST);
                var hrefnoLedgerOutputGSTSGST = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.CGST.ToString(),
                    TabId = LedgerTabIds.RefBillNoOutputSgst.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerOutputGSTSGST);
                var hrefnoLedgerOutputGSTIGST = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.IGST.ToString(),
                    TabId = LedgerTabIds.RefBillNoOutputIgst.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerOutputGSTIGST);
                var hrefnoLedgerOutputGstCess = new FTransLedgerData(0)
                {
                    Key = FCols.Cess.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CessInAccount.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.Cess.ToString(),
                    TabId = LedgerTabIds.RefBillNoOutputCess.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerOutputGstCess);
                // The round-off posting takes its contra account from the RoundOffAcCaption
                // column.
                var hrefnoLedgerRoundoff = new FTransLedgerData(0)
                {
                    Key = FCols.Roundoff.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.RoundOffAcCaption.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.Roundoff.ToString(),
                    TabId = LedgerTabIds.RefBillNoRoundoff.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerRoundoff);
                // The purchase posting is keyed on AV, the assessable value, and debits it
                // against the purchase account.
                var hrefnoLedgerPurchase = new FTransLedgerData(0)
                {
                    Key = FCols.AV.ToString(),
                    Date = FCols.BillDate.ToString(),
                    BranchId = FCols.Branch.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.AV.ToString(),
                    TabId = LedgerTabIds.RefBillNoPurchases.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(hrefnoLedgerPurchase);
                // All two pendings and seven postings go into this single header entry.
                list.Add(screenLevelFunctionalityData);
            }
            // This entry's address is set directly to the Body tab rather than read from BfdList,
            // and it carries a single stock ledger rule.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // Stock rule per product row. Key is the total quantity, the batch id fills the
                // barcode slot, case and piece quantities and rates are read from Body, and the
                // bin column gives the bin. ConditionValue is the integer of
                // PendingType.StockAwaitingInClearance written as a string, with Condition None.
                var hStockLedger = new FTransStockLedgerData(0)
                {
                    ConditionName = FCols.FIProductId.ToString(),
                    Condition = FConditions.None.ToString(),
                    ConditionValue = Convert.ToInt32(PendingType.StockAwaitingInClearance).ToString(),
                    Key = FMCGCols.TotalQty.ToString(),
                    BarcodeId = FMCGCols.BatchId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    InputQty = FMCGCols.CaseQty.ToString(),
                    InputQtyTabName = FTabs.Body.ToString(),
                    InputPieceQty = FMCGCols.PieceQty.ToString(),
                    InputPieceQtyTabName =FTabs.Body.ToString(),
                    BinId = FMCGCols.BinId.ToString(),
                    TabId = StockLedgerTabIds.SalesDistributionInvoice.ToString(),
                    Rate = FMCGCols.CaseRate.ToString(),
                    PieceRate = FMCGCols.PieceRate.ToString(),
                    PieceRateTabName = FTabs.Body.ToString(),
                    RateTabName = FTabs.Body.ToString()
                };
                screenLevelFunctionalityData.address = FTabs.Body.ToString();
                screenLevelFunctionalityData._screenLevelStockLedgerList.Add(hStockLedger);
                list.Add(screenLevelFunctionalityData);
            }
            // The result follows the order of the blocks: the header entry first, then the body
            // entry.
            return list;
        }
    }
}
