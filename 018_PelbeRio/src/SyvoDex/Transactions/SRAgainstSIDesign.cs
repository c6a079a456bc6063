/*
 * Builds the screen layout and posting rules for a transaction screen that returns stock against
 * earlier sales invoices. GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with
 * a two-by-two grid, three header groups (header, summary, footer) and one Products body tab.
 * Login options, session flags and ZRA helper checks decide which optional columns appear.
 * Functionality then reads that same configData and turns it into ledger, pending and stock-ledger
 * rules. It relies on the lists GetSystemDefinedColumns filled, so the layout method must run
 * first on the same object.
 */
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.TransData;
using System;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Holds no transaction data of its own. Its only state is the context-menu handler used by the
    /// body tab's menu items and the ZRA helper that gates optional columns.
    /// </summary>
    public class SRAgainstSIDesign
    {

        /// <summary>
        /// Its IntegrationTypeValidation, ZRASmartInvoiceValidation and EFRISValidation checks
        /// choose which optional header and body columns are added, and its column factories supply
        /// the integration columns.
        /// </summary>
        TellaDex.Helpers.ZRAHelper _zraHelp;
        /// <summary>
        /// Passed to both body context-menu items (Delete and DeleteInvalidRows), so those items
        /// share one handler.
        /// </summary>
        IFContextMenu _icontextMenu;
        public SRAgainstSIDesign(object obj)
        {
            // The `as` cast yields null instead of throwing when obj does not implement
            // IFContextMenu, so a wrong argument only surfaces later as a null handler in the menu
            // items.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Adds to configData's existing lists without clearing them and returns the same instance,
        /// so calling it twice on one object would duplicate every group, column and tab.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Default voucher for sub process
            configData.DefaultVS = "SRASI";
            #region Complete screen definition
            // Row heights 35 and 65 and column widths 70 and 30 each add up to 100. The body tab's
            // ColSpan of 2 below matches these two columns.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });
            #endregion
            #region Header group box section creation (each Tab Items coloumn data)
            #region Header section creation
            #region HFD TAB-2 Header tab
            // Group for the main header fields. Every column in this region is tagged with
            // hd.address, and the group itself is registered in HfdList only at the end of the
            // footer region.
            HFD hd = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.Header.ToString() };
            // `num = num + 1` increments before use, so the first header column (Date) gets 1,
            // then Time 2 and Branch 3. The same counter runs on through the summary and footer
            // groups, so header indices are unique across all three groups and are not zero-based.
            int num = 0; //start of column index
            configData.HeaderColsList.Add(new FIDate(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FITime(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(num = num + 1, hd.address).colData); //Branch
            // num is passed by value and the call does not change it, so Location gets 4 whether
            // or not the exchange-rate columns are added. The indices of the added columns come
            // from the helper.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(FTabs.Header.ToString(), num));
            }
            configData.HeaderColsList.Add(new FILocation(num = num + 1, hd.address).colData);//Location
            configData.HeaderColsList.Add(new AccStorageBin(num = num + 1, hd.address).colData);//StorageBin
            // The party account lookup is limited to the RegisteredUserAc group. The two boolean
            // arguments are passed through unchanged.
            configData.HeaderColsList.Add(new FIAccount(num = num + 1, hd.address, true, (int)MstTypeGroups.RegisteredUserAc, true).colData);//Party Account           

            configData.HeaderColsList.Add(new FI_PartyAdd1(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(num = num + 1, hd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(num = num + 1, hd.address).colData);

            // The contra account is captioned "Sales A/C" and limited to the Sales group.
            // Functionality credits the assessable value and the residual amount against it as the
            // primary contra.
            configData.HeaderColsList.Add(new FIContraAccount(num = num + 1, hd.address, true, "Sales A/C", (int)MstTypeGroups.Sales).colData);//ContraOrSales Account

            configData.HeaderColsList.Add(new FICGSTInAccount(num = num + 1, hd.address).colData);//CGST In
            configData.HeaderColsList.Add(new FISGSTInAccount(num = num + 1, hd.address).colData);//SGST In
            configData.HeaderColsList.Add(new FIIGSTInAccount(num = num + 1, hd.address).colData);//IGST In
            configData.HeaderColsList.Add(new FIRoundoffAccount(num = num + 1, hd.address).colData);//Round off
            configData.HeaderColsList.Add(new AccERPCashAccount(num = num + 1, hd.address).colData);//Cash Account

            // The loyalty account column exists only when loyalty points are enabled, which shifts
            // every later header index by one. The loyalty ledger line in Functionality is gated
            // by the same option.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new AccERPLoyalityAccount(num = num + 1, hd.address).colData);//Loyality Account
            }
            configData.HeaderColsList.Add(new FITaxClass(num = num + 1, hd.address).colData);//TaxClassId
            configData.HeaderColsList.Add(new AccPriceList(num = num + 1, hd.address).colData);//PriceList
            configData.HeaderColsList.Add(new FIVoucherType(num = num + 1, hd.address).colData);//VoucherType
            configData.HeaderColsList.Add(new FIExecutive(num = num + 1, hd.address).colData);//Executive
            configData.HeaderColsList.Add(new FIDiscPercentage(num = num + 1, hd.address).colData);//Discount Percentage
            configData.HeaderColsList.Add(new FIDiscPersFill(num = num + 1, hd.address).colData);//Discount / Personalized
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(num = num + 1, hd.address).colData);//Addl Disc Percentage
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(num = num + 1, hd.address).colData);//AddlDisc / Personalize
            configData.HeaderColsList.Add(new FIRefBillNo(num = num + 1, hd.address).colData);//RefBillNo    
            configData.HeaderColsList.Add(new FIRefBillDate(num = num + 1, hd.address).colData);//RefBillDate
            configData.HeaderColsList.Add(new AccERPCustomerId(num = num + 1, hd.address).colData);//Customer ID
            configData.HeaderColsList.Add(new AccERPCustName(num = num + 1, hd.address).colData);//Customer Name
            configData.HeaderColsList.Add(new AccERPCustMobileNo(num = num + 1, hd.address).colData);//Mobile No
            configData.HeaderColsList.Add(new AccERPCustEmail(num = num + 1, hd.address).colData);//Email id
            configData.HeaderColsList.Add(new AccERPCustAddress1(num = num + 1, hd.address).colData);//Address 1
            configData.HeaderColsList.Add(new AccERPCustAddress2(num = num + 1, hd.address).colData);//Address 2
            configData.HeaderColsList.Add(new AccERPCustAddress3(num = num + 1, hd.address).colData);//Address 3
            configData.HeaderColsList.Add(new AccERPCustGSTN(num = num + 1, hd.address).colData);//GSTN
            configData.HeaderColsList.Add(new AccERPCustState(num = num + 1, hd.address).colData);//State

            // These three loyalty card fields sit between State and Reason only when loyalty
            // points are on. Otherwise Reason follows State directly.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILCustomerId(num = num + 1, hd.address).colData);//CustomerId
                configData.HeaderColsList.Add(new FILCardNo(num = num + 1, hd.address).colData);//CardNo
                configData.HeaderColsList.Add(new FILCardType(num = num + 1, hd.address).colData);//CardType
            }
            configData.HeaderColsList.Add(new AccERPReason(num = num + 1, hd.address).colData);//Reason
            configData.HeaderColsList.Add(new AccERPComments(num = num + 1, hd.address).colData);//Comments

            configData.HeaderColsList.Add(new FIRemarks(num = num + 1, hd.address).colData);//Remarks           
            // Get Products is added only when the smart-invoice check is false, so enabling that
            // integration removes this control from the header.
            if (!_zraHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPGetProducts(num = num + 1, hd.address).colData);//Get Product
            }
            configData.HeaderColsList.Add(new FCopyVNo(num = num + 1, hd.address).colData);//Copy Invoice No
            configData.HeaderColsList.Add(new FCopyVNoFill(num = num + 1, hd.address).colData);//Copy Invoice No Fill
            // The four EFRIS fields (invoice no, id, antifake code, reference no) are appended
            // only when the EFRIS check passes, after the copy-invoice fields.
            if (_zraHelp.EFRISValidation())
            {
                configData.HeaderColsList.Add(new AccERPInvoiceNo(num = num + 1, hd.address).colData);//Invoice No
                configData.HeaderColsList.Add(new AccERPInvoiceId(num = num + 1, hd.address).colData);//Invoice Id
                configData.HeaderColsList.Add(new AccERPAntifakeCode(num = num + 1, hd.address).colData);//Antifake Code
                configData.HeaderColsList.Add(new AccERPReferenceNo(num = num + 1, hd.address).colData);//Reference No
            }
            #endregion

            #region HFD Summary
            // Summary group at address H1 with one column definition. Functionality attaches its
            // ledger and pending rules to this same H1 address, so the amounts they read live
            // here.
            HFD hfdSummary = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Summary", address = FTabs.H1.ToString() };//HFD or Summary
            configData.HeaderColsList.Add(new AccERPAmountReturn(num = num + 1, hfdSummary.address).colData);//Amount Return
            // The redeem and return-points fields appear only with loyalty points. The redeem
            // value column is captioned "Ret Redeem Value".
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FIAvailablePoints(num = num + 1, hfdSummary.address).colData);//Available Points
                configData.HeaderColsList.Add(new FIReturnRedeemPoints(num = num + 1, hfdSummary.address).colData);//Return Redeem Points
                configData.HeaderColsList.Add(new FIReturnLoyalityPoints(num = num + 1, hfdSummary.address).colData);//Return Loyality Points
                configData.HeaderColsList.Add(new AccERPRedeemValue(num = num + 1, hfdSummary.address, "Ret Redeem Value").colData);//Ret Redeem Value
            }
            configData.HeaderColsList.Add(new AccERPAdjusted(num = num + 1, hfdSummary.address).colData);//Adjusted
            configData.HeaderColsList.Add(new AccERPPayments(num = num + 1, hfdSummary.address).colData);//Payments

            // Balance before round-off, round-off type, round-off and invoice value are added in
            // this order, followed by the balance and the AV/CGST/SGST/IGST totals.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(num = num + 1, hfdSummary.address).colData);//Round off BV
            configData.HeaderColsList.Add(new FIRoundoffType(num = num + 1, hfdSummary.address).colData);//Round off Type
            configData.HeaderColsList.Add(new FIRoundoff(num = num + 1, hfdSummary.address).colData);//Round off
            configData.HeaderColsList.Add(new FIBillValue(num = num + 1, hfdSummary.address).colData);//Invoice Value
            configData.HeaderColsList.Add(new AccERPBalance(num = num + 1, hfdSummary.address).colData);//Balance
            configData.HeaderColsList.Add(new FINPAV(num = num + 1, hfdSummary.address).colData);//AV
            configData.HeaderColsList.Add(new FINPCGST(num = num + 1, hfdSummary.address).colData);//CGST
            configData.HeaderColsList.Add(new FINPSGST(num = num + 1, hfdSummary.address).colData);//SGST
            configData.HeaderColsList.Add(new FINPIGST(num = num + 1, hfdSummary.address).colData);//IGST
            #endregion.

            #region HFD Footer -- which not belongs to above 2 sections 
            // The footer group has an address (H0) but no name or row/column definitions. It holds
            // controls and flags that belong to neither the header nor the summary.
            HFD hdfFooter = new HFD(0) { address = FTabs.H0.ToString() };
            configData.HeaderColsList.Add(new FIBillsAdjustment(num = num + 1, hdfFooter.address).colData);//Bills Adjustment    
            // Document attachment depends on a session flag rather than a login option, so whether
            // it appears can differ between sessions of the same user.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(num = num + 1, hdfFooter.address).colData);//Document Attachment   
            }
            configData.HeaderColsList.Add(new AccGetData(num = num + 1, hdfFooter.address).colData);//Data Retrieve                     
            configData.HeaderColsList.Add(new FIPay(num = num + 1, hdfFooter.address).colData);//Pay
            configData.HeaderColsList.Add(new AccInclusive(num = num + 1, hdfFooter.address, true).colData);//Inclusive          
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(num = num + 1, hdfFooter.address).colData);

            // The e-invoice, e-waybill and WhatsApp columns are fully qualified to the
            // TellaDex.Helpers types.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEInvoice(num = num + 1, hdfFooter.address).colData);//IsEnvoice
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(num = num + 1, hdfFooter.address).colData);//IsEwaybill
            configData.HeaderColsList.Add(new TellaDex.Helpers.FEWaybillDetails(num = num + 1, hdfFooter.address).colData);//EEwaybill details
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(num = num + 1, hdfFooter.address).colData);//WhatsAppMessage


            // Groups are registered in the order footer, header, summary, which is not the order
            // they were filled in. Functionality only checks that HfdList is non-empty, and after
            // this method it holds these three entries.
            configData.HfdList.Add(hdfFooter);
            configData.HfdList.Add(hd);
            configData.HfdList.Add(hfdSummary);
            #endregion
            #endregion
            #endregion

            #region BFD Tabs creation
            // The only body tab, at address Body. Every product column and the stock line in
            // Functionality use this address.
            BFD bd1 = new BFD(1) { TabName = "Products", RequiredFooter = 1, address = FTabs.Body.ToString() };
            CustomMenuItem Delete = new CustomMenuItem(_icontextMenu, "Delete") { address = bd1.address };
            CustomMenuItem DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bd1.address, Header = "Delete Invalid Rows" };
            // The array is sized for exactly these two items. Adding another menu entry needs a
            // larger array, or the extra assignment throws IndexOutOfRangeException.
            bd1._menuItemsList = new CustomMenuItem[2];
            bd1._menuItemsList[0] = Delete;
            bd1._menuItemsList[1] = DeleteInvalidRows;

            // One row definition. ColSpan 2 lets the tab stretch across both grid columns defined
            // at the top.
            bd1.RowDefinitions = 1; bd1.ColSpan = 2;
            #region BFD items coloumn data creation
            // Body columns are indexed by the list's current count, so they are zero-based and
            // contiguous. Product gets 0 and base unit 1. With multi-units, conversion unit is 2,
            // factor 3 and HSN 4; without them HSN is 2.
            bd1.bodyColsList.Add(new FIProduct(bd1.bodyColsList.Count(), bd1.address).colData);//product
            bd1.bodyColsList.Add(new FIBaseUnit(bd1.bodyColsList.Count(), bd1.address).colData);//basic unit
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bd1.bodyColsList.Add(new AccBUnitId(bd1.bodyColsList.Count(), bd1.address).colData);//conversion unit
                bd1.bodyColsList.Add(new AccBCF(bd1.bodyColsList.Count(), bd1.address).colData);//conversion factor
            }
            bd1.bodyColsList.Add(new FIProductHSN(bd1.bodyColsList.Count(), bd1.address, false).colData);//PRODUCT HSNCODE
            bd1.bodyColsList.Add(new FPendingVNo(bd1.bodyColsList.Count(), bd1.address).colData);//PendingInvNo
            bd1.bodyColsList.Add(new FPendingVNoDate(bd1.bodyColsList.Count(), bd1.address).colData);//PendingInvDate
            bd1.bodyColsList.Add(new FPendingRefBillNo(bd1.bodyColsList.Count(), bd1.address).colData);//PendingRefBillNo
            bd1.bodyColsList.Add(new FPendingRefBillDate(bd1.bodyColsList.Count(), bd1.address).colData);//PendingRefBillDate
            bd1.bodyColsList.Add(new FPendingQty(bd1.bodyColsList.Count(), bd1.address).colData);//Pending Qty
            bd1.bodyColsList.Add(new FPendingBalanceQty(bd1.bodyColsList.Count(), bd1.address).colData);//Pending Balance Qty
            bd1.bodyColsList.Add(new AccERPInvQty(bd1.bodyColsList.Count(), bd1.address).colData);//InvQty 
            bd1.bodyColsList.Add(new AccBalQty(bd1.bodyColsList.Count(), bd1.address).colData);//Bal Qty          
            bd1.bodyColsList.Add(new FIQty(bd1.bodyColsList.Count(), bd1.address).colData);//Qty
            // Conversion quantity sits right after Qty only when multi-units are on, matching the
            // two conversion columns added after the base unit.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bd1.bodyColsList.Add(new AccBQtyInBase(bd1.bodyColsList.Count(), bd1.address).colData);//Conversion Qty
            }
            // NLC is the column that Functionality uses as the stock line's rate.
            bd1.bodyColsList.Add(new AccERPNLC(bd1.bodyColsList.Count(), bd1.address).colData);//NLC 
            bd1.bodyColsList.Add(new FIRate(bd1.bodyColsList.Count(), bd1.address).colData);//Rate
            bd1.bodyColsList.Add(new AccGross(bd1.bodyColsList.Count(), bd1.address).colData);//Gross
            bd1.bodyColsList.Add(new FIMRP(bd1.bodyColsList.Count(), bd1.address).colData);//MRP
            bd1.bodyColsList.Add(new FIMRPAmount(bd1.bodyColsList.Count(), bd1.address).colData);//MRP Amount
            bd1.bodyColsList.Add(new FIDiscRate(bd1.bodyColsList.Count(), bd1.address).colData);//Disc Rate %
            bd1.bodyColsList.Add(new FIDisc(bd1.bodyColsList.Count(), bd1.address).colData);//Discount
            bd1.bodyColsList.Add(new FIAddlDiscRate(bd1.bodyColsList.Count(), bd1.address).colData);//Addl Disc Rate %
            bd1.bodyColsList.Add(new FIAddlDisc(bd1.bodyColsList.Count(), bd1.address).colData);//Addl Disc
            bd1.bodyColsList.Add(new AccGMD(bd1.bodyColsList.Count(), bd1.address).colData);//Net Amount
            bd1.bodyColsList.Add(new FIAV(bd1.bodyColsList.Count(), bd1.address).colData);//AV
            bd1.bodyColsList.Add(new FICGSTRate(bd1.bodyColsList.Count(), bd1.address).colData);//CGST Rate
            bd1.bodyColsList.Add(new AccCGST(bd1.bodyColsList.Count(), bd1.address).colData);//CGST
            bd1.bodyColsList.Add(new FISGSTRate(bd1.bodyColsList.Count(), bd1.address).colData);//SGST Rate
            bd1.bodyColsList.Add(new AccSGST(bd1.bodyColsList.Count(), bd1.address).colData);//SGST
            bd1.bodyColsList.Add(new FIIGSTRate(bd1.bodyColsList.Count(), bd1.address).colData);//IGST Rate
            bd1.bodyColsList.Add(new AccIGST(bd1.bodyColsList.Count(), bd1.address).colData);//IGST 
            bd1.bodyColsList.Add(new AccNet(bd1.bodyColsList.Count(), bd1.address).colData);//Net

            // The linked voucher number, linked row number and linked quantity columns follow Net.
            bd1.bodyColsList.Add(new AccLinkedVoucherNo(bd1.bodyColsList.Count(), bd1.address).colData);//LinkedVno
            bd1.bodyColsList.Add(new AccLinkedRNo(bd1.bodyColsList.Count(), bd1.address).colData);//LinkedRno
            bd1.bodyColsList.Add(new AccLinkedQty(bd1.bodyColsList.Count(), bd1.address).colData);//LinkedQty

            bd1.bodyColsList.Add(new TellaDex.Helpers.FINarration(bd1.bodyColsList.Count(), bd1.address).colData);//Narration
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the list itself and supplies its own column data. ERPCode
                // below is indexed by Count after the AddRange, so it still follows straight after
                // whatever was added.
                bd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bd1.address, bd1.bodyColsList));
            }
            bd1.bodyColsList.Add(new AccERPCode(bd1.bodyColsList.Count(), bd1.address).colData);//ERPCode 
            bd1.bodyColsList.Add(new AccERPAlias(bd1.bodyColsList.Count(), bd1.address).colData);//Alias 
            #endregion
            // BfdList gets this single tab, which makes the stock-line condition in Functionality
            // true once this method has run.
            configData.BfdList.Add(bd1);

            #endregion

            return configData;
        }

        /// <summary>
        /// Returns at most two entries: the ledger and pending rules for the summary address first,
        /// then the stock rule for the body. An empty list results when configData has neither
        /// header groups nor body tabs, for example if the layout method was not run on it.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> sldata = new List<ScreenLevelFunctionalityData>();
            #region Generate Ledgerline

            // True after GetSystemDefinedColumns, since that method always adds three groups. The
            // condition only guards a configData that was never laid out.
            if (configData.HfdList.Count() > 0)
            {
                // Every pending and ledger line below hangs off this single H1 entry, which is
                // added to the result only once, after all of them are built.
                ScreenLevelFunctionalityData slf = new ScreenLevelFunctionalityData(0) { address = FTabs.H1.ToString() };

                // A positive balance (HBalance) is recorded as a payable pending for the branch and
                // account. With the mirror rule below, an amount of exactly zero creates no
                // pending entry.
                TransPendingsData LinePendingLoss = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.HBalance.ToString(),
                    Condition = FConditions.GreaterThan.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.HBalance.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.TransPayablePendingAmount)
                };
                // The gain rule below mirrors this one with LessThan and a receivable type. A
                // balance of 5 matches only this rule, -5 matches only the gain rule, and 0
                // matches neither.
                slf._screenLevelPendingsList.Add(LinePendingLoss);
                // A negative balance is recorded as a receivable pending instead. The
                // two conditions never overlap, so at most one of them applies.
                TransPendingsData LinePendingGain = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.HBalance.ToString(),
                    Condition = FConditions.LessThan.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.HBalance.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.TransReceivablePendingAmount)
                };
                slf._screenLevelPendingsList.Add(LinePendingGain);

                // Residual amount is credited against the residual account, while the primary
                // contra still points at the sales/contra account like the AV and tax lines.
                FTransLedgerData resamt = new FTransLedgerData(0)
                {
                    Key = FCols.ResidualAmount.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = FCols.ResidualAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.ResidualAmount.ToString(),//Credit
                    TabId = CalroVio.Enums.LedgerTabIds.ResidulaAmount.ToString(),
                };
                // Every ledger line uses the same Date, BranchId and AccountId columns, so they
                // post for one party on one date and branch. Each line differs only in its key
                // column, contra account and debit or credit side.
                slf._screenLevelLedgerList.Add(resamt);

                // Cash paid is debited against the cash account. KeyValidate ties this posting to
                // the Pay field, so the line depends on that field as well as on Return (the
                // amount returned).
                FTransLedgerData cashacc = new FTransLedgerData(0)
                {
                    Key = FCols.Return.ToString(),
                    KeyValidate = FCols.Pay.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = AccERPColNames.CashAccId.ToString(),
                    Debit = FCols.Return.ToString(),//Debit
                    TabId = CalroVio.Enums.LedgerTabIds.CashAccount.ToString(),
                };
                slf._screenLevelLedgerList.Add(cashacc);
                // Points are debited against the loyalty account, mirroring the cash line. The
                // same option gates the loyalty header columns, so the Points and LoyalityAccount
                // columns this line names are only laid out when it is on.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData pointcash = new FTransLedgerData(0)
                    {
                        Key = FCols.Points.ToString(),

                        Date = FCols.Date.ToString(),//Date
                        BranchId = FCols.BranchId.ToString(),//BranchId
                        AccountId = FCols.AccountId.ToString(),//AccountId
                        ContraAccountId = FCols.LoyalityAccount.ToString(),
                        Debit = FCols.Points.ToString(),//Debit
                        TabId = CalroVio.Enums.LedgerTabIds.Loyality.ToString(),
                    };
                    slf._screenLevelLedgerList.Add(pointcash);
                }
                // The assessable value (AV) is credited to the sales or contra account. Its
                // primary contra is that same account.
                FTransLedgerData contraacc = new FTransLedgerData(0)
                {
                    Key = FCols.AV.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.AV.ToString(),//Credit
                    TabId = CalroVio.Enums.LedgerTabIds.ContraAccount.ToString(),
                };
                slf._screenLevelLedgerList.Add(contraacc);
                // CGST, SGST and IGST each post as a credit to their own input account, all
                // sharing the contra account as primary contra. Only the key and tab id change
                // between the three blocks.
                FTransLedgerData cgstinacc = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.CGST.ToString(),//Credit
                    TabId = CalroVio.Enums.LedgerTabIds.CGSTInAccount.ToString(),
                };
                slf._screenLevelLedgerList.Add(cgstinacc);
                FTransLedgerData sgstinacc = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.SGST.ToString(),//Credit
                    TabId = CalroVio.Enums.LedgerTabIds.SGSTInAccount.ToString(),
                };
                slf._screenLevelLedgerList.Add(sgstinacc);
                FTransLedgerData igstinacc = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.Date.ToString(),//Date
                    BranchId = FCols.BranchId.ToString(),//BranchId
                    AccountId = FCols.AccountId.ToString(),//AccountId
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.IGST.ToString(),//Credit
                    TabId = CalroVio.Enums.LedgerTabIds.IGSTInAccount.ToString(),
                };
                slf._screenLevelLedgerList.Add(igstinacc);
                // The H1 entry goes in before the body entry, so callers see the ledger rules at
                // index 0 whenever both exist.
                sldata.Add(slf);

            }
            #endregion
            #region Generate StockLine
            // Holds after GetSystemDefinedColumns, which always adds the Products tab.
            if (configData.BfdList.Count() > 0)
            {
                var sl = new ScreenLevelFunctionalityData(0) { address = FTabs.Body.ToString() };
                // Key and InputQty both come from GetTransactionQtyType on configData, each
                // through its own new AccERPScreenConfigData, so the line is keyed on the same
                // quantity column it posts. The product comes from the ProductName column, the bin
                // from FStorageBinId and the rate from NLC, all read from the Body tab.
                FTransStockLedgerData stkline = new FTransStockLedgerData(0)
                {
                    Key = new AccERPScreenConfigData().GetTransactionQtyType(configData),
                    BarcodeId = FCols.ProductName.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData),//InputQty
                    InputQtyTabName = FTabs.Body.ToString(),
                    BinId = FCols.FStorageBinId.ToString(),
                    TabId = CalroVio.Enums.StockLedgerTabIds.StockAccount.ToString(),
                    Rate = FCols.NLC.ToString(),
                    RateTabName = FTabs.Body.ToString(),
                };
                sl._screenLevelStockLedgerList.Add(stkline);
                sldata.Add(sl);
            }
            #endregion
            // Callers get ledger rules only when header groups exist and stock rules only when a
            // body tab exists.
            return sldata;
        }
    }
}
