 /*
  * Builds the screen layout and posting rules for a vehicle purchase-style voucher: a
  * supplier-group account, a purchase contra account, input tax accounts and a vehicle-model grid.
  * The constructor records whether the voucher was opened from the estimation list. That flag then
  * picks the default voucher series, whether the body grid starts with a blank row, and which
  * stock rule is produced. GetSystemDefinedColumns fills the FTransFeaturesData it is given with
  * grid sizes, header, summary and collection columns and the body grid, and returns that same
  * object. Functionality later reads the filled object, including its header values, to build
  * pending, ledger and stock rules, so the layout must be built first.
  */
 #region NameSpaces

using PelbeRio.ShowRoom.SRHelper;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using CalroVio.Enums;

#endregion
namespace PelbeRio.ShowRoom
{
    /// <summary>
    /// One instance serves both steps, layout building and rule building, because both read the
    /// estimation flag set in the constructor.
    /// </summary>
    public class AutoSR_VehiclePVDesignUC
    {
        #region Object Declaration

        /// <summary>
        /// Null when the constructor's object is not an IFContextMenu, because of the 'as' cast. It
        /// is passed unchanged to both body context menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Ends up either 0 or the numeric value of MenuItemId.ESTIMATIONLIST. Nothing outside the
        /// constructor assigns it, so every nonzero check later means "opened against the
        /// estimation list".
        /// </summary>
        private int VpAginstRmenuItemId;

        #endregion
        #region Constructor
        /// <summary>
        /// Sets the estimation flag when either the base menu item id or the menu item id itself
        /// equals ESTIMATIONLIST. The base id is only checked when it is positive. A base id of 7
        /// that is not ESTIMATIONLIST still falls through to the check on MenuItemId.
        /// </summary>
        public AutoSR_VehiclePVDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            VpAginstRmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.ESTIMATIONLIST)))
                {
                    VpAginstRmenuItemId = Convert.ToInt32(MenuItemId.ESTIMATIONLIST);
                    // The early return only skips a second check that would assign the same value.
                    return;
                }
            }
            // Reached when there is no positive base id or the base id is some other menu. Any
            // other menu id leaves the flag at 0.
            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.ESTIMATIONLIST)))
            {
                VpAginstRmenuItemId = Convert.ToInt32(MenuItemId.ESTIMATIONLIST);
            }
        }
        #endregion
        #region Design Preparing
        /// <summary>
        /// Appends to configData's lists and never clears them, so calling it twice on the same
        /// object duplicates every design entry, column and group. The menuItemId argument is
        /// separate from the constructor's menu data and only affects whether the supplier account
        /// is required.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            #region Base
            // The voucher series is "VPV" for a standalone voucher and "VPVAR" when the flag marks
            // an estimation-list origin.
            if (VpAginstRmenuItemId == 0)
            {
                configData.DefaultVS = "VPV";
            }
            else
            {
                configData.DefaultVS = "VPVAR";
            }
            #endregion
            #region Design
            // The three row heights (35, 15, 50) add up to 100, and so do the two column widths
            // (70, 30).
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #endregion
            #region General
            // The main header group sits at address H1. Every column built below with
            // headerfd.address is tied to this group by that string.
            HFD headerfd = new HFD(0);
            headerfd.GBName = "Header"; headerfd.RowDefinitions = 0; headerfd.ColumnDefinitions = 0;
            headerfd.address = FTabs.H1.ToString();
            // Header serial numbers are pre-incremented, so they start at 1. Date is 1, BranchId
            // 2, and Remarks ends this group at 20. The counter keeps running into the summary and
            // collection groups, so inserting a column here renumbers everything after it.
            int srno = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++srno, headerfd.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++srno, headerfd.address).colData);
            // The party account lookup is limited to the supplier group. It is taken as a local so
            // its IsRequired flag can be changed before it is added.
            var fIAccount = new FIAccount(++srno, headerfd.address, true, Convert.ToInt32(MstTypeGroups.SupplierGroup)).colData;
            // Only the AGAINSTTAXINVOICE menu, passed as the method argument rather than taken
            // from the constructor, makes the supplier account mandatory.
            if (
                menuItemId.Equals(Convert.ToInt32(MenuItemId.AGAINSTTAXINVOICE)))
            {
                fIAccount.IsRequired = true;
            }
            configData.HeaderColsList.Add(fIAccount);

            // Both branches add the same "Purchase A/C" column at the same serial (6). They differ
            // only in the account group offered: PurchaseAccounts when integrated inventory is on,
            // PurchaseGroup otherwise.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++srno, headerfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++srno, headerfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseGroup)).colData);
            }
            configData.HeaderColsList.Add(new FICGSTInAccount(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++srno, headerfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++srno, headerfd.address).colData);

            #endregion
            #region Summary 
            // The summary group uses address H2 and continues the serial count. Charges is 21 and
            // the cess column ends the group at 35.
            HFD headerfd1 = new HFD(0);

            headerfd.RowDefinitions = 0;
            headerfd1.ColumnDefinitions = 1;
            headerfd1.GBName = "Summary";
            headerfd1.address = FTabs.H2.ToString();

            configData.HeaderColsList.Add(new FICDCharges(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++srno, headerfd1.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++srno, headerfd1.address).colData);

            configData.HeaderColsList.Add(new AutoSR_HCess(++srno, headerfd1.address).colData);
            #endregion
            #region Collection
            // headerfd2 is configured but never added to HfdList and no column uses its address,
            // so the collection columns go to headerfd3 on H0 instead.
            HFD headerfd2 = new HFD(0);

            headerfd2.RowDefinitions = 0;
            headerfd2.ColumnDefinitions = 1;
            headerfd2.GBName = "Collection";
            headerfd2.address = FTabs.H3.ToString();
            // headerfd3 only receives an address (H0). Its other settings come from the HFD(0)
            // constructor.
            HFD headerfd3 = new HFD(0);

            headerfd3.address = FTabs.H0.ToString();

            // Pay, charges/deductions and bills adjustment take serials 36, 37 and 38.
            configData.HeaderColsList.Add(new FIPay(++srno, headerfd3.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++srno, headerfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++srno, headerfd3.address).colData);

            // The attachment column is added only when document status is enabled in the session.
            // That shifts the serials of the inclusive and WhatsApp columns from 39 and 40 to 40
            // and 41.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++srno, headerfd3.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(++srno, headerfd3.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++srno, headerfd3.address).colData);
            #endregion
            #region Adding HeaderLists
            // Order matters: Functionality reads HfdList[0].address for the header postings, so
            // headerfd3 (H0) must stay first.
            configData.HfdList.Add(headerfd3);
            // After H0 come the H1 header group and the H2 summary group. The H0 group is declared
            // last but added first.
            configData.HfdList.Add(headerfd);
            configData.HfdList.Add(headerfd1);
            #endregion

            #region Body Columns

            // The single body grid lives at the Body address, which Functionality also uses as the
            // address of its stock rules.
            BFD bFd = new BFD(1); bFd.TabName = "Vehicle Model";
            bFd.RequiredFooter = 1;
            bFd.address = FTabs.Body.ToString();
            // A voucher opened from the estimation list starts with no default row; a standalone
            // voucher starts with one.
            if (VpAginstRmenuItemId > 0)
            {
                bFd.RequiredDefaultRow = 0;
            }
            else
            {
                bFd.RequiredDefaultRow = 1;
            }
            // Each menu item is given the body address so it acts on this grid.
            var bdelete = new CustomMenuItem(_icontextMenu, "Delete");
            bdelete.address = bFd.address;
            var deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bFd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            // The array is sized exactly to the two items assigned below.
            bFd._menuItemsList = new CustomMenuItem[2];            
            bFd._menuItemsList[0] = bdelete;
            bFd._menuItemsList[1] = deleteInvalidRows;
            bFd.RowDefinitions = 2;
            // A span of 2 matches the two columns (0 and 1) declared in DesignList above.
            bFd.ColSpan = 2;
            // The unary plus does nothing. Each body column's serial is the list count before it
            // is added, so serials are 0-based: VehicleModelId is 0, Color 1, and the thirtieth
            // column, EngineNos, is 29.
            bFd.bodyColsList.Add(new AutoSR_VehicleModelId(+bFd.bodyColsList.Count(), bFd.address, false).colData);
            bFd.bodyColsList.Add(new AutoSR_ColorId(+bFd.bodyColsList.Count(), bFd.address, false).colData);
            bFd.bodyColsList.Add(new AutoSR_VehicleTypeId(+bFd.bodyColsList.Count(), bFd.address, false, false).colData);
            bFd.bodyColsList.Add(new FIProductHSN(+bFd.bodyColsList.Count(), bFd.address, true).colData);
            
            // The pending columns (indices 4 to 9) sit between the HSN column and the quantity
            // column.
            bFd.bodyColsList.Add(new FPendingVNo(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new FPendingQty(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new FPendingVNoDate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new FPendingRefBillNo(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new FPendingRefBillDate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new FPendingBalanceQty(+bFd.bodyColsList.Count(), bFd.address).colData);
            // From quantity onward the columns run through rate, gross, discount, assessable
            // value, each tax rate with its amount, and net.
            bFd.bodyColsList.Add(new AutoSR_BQty(+bFd.bodyColsList.Count(), bFd.address, false).colData);
            bFd.bodyColsList.Add(new AutoSR_PChassisNo(+bFd.bodyColsList.Count(), bFd.address, false).colData);
            bFd.bodyColsList.Add(new AutoSR_Rate(+bFd.bodyColsList.Count(), bFd.address, false).colData);
            bFd.bodyColsList.Add(new AutoSR_Gross(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_DiscRate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_Disc(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_GMD(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_Av(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_CGSTRate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_CGST(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_SGSTRate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_SGST(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_IGSTRate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_IGST(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_CessRate(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_Cess(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_Net(+bFd.bodyColsList.Count(), bFd.address).colData);

            // Narration and the chassis/engine number columns close the grid at indices 27 to 29.
            bFd.bodyColsList.Add(new AutoSR_Narration(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_ChassisNos(+bFd.bodyColsList.Count(), bFd.address).colData);
            bFd.bodyColsList.Add(new AutoSR_EngineNos(+bFd.bodyColsList.Count(), bFd.address).colData);

            configData.BfdList.Add(bFd);
            #endregion

            // Returns the same instance it was given, now filled in.
            return configData;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns between zero and two entries: one header rule set and at most one body stock
        /// rule. It reads configData.HfdList, BfdList and _headerData, so configData must already
        /// have been passed through GetSystemDefinedColumns and carry header values.
        /// </summary>
        internal System.Collections.Generic.List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            System.Collections.Generic.List<ScreenLevelFunctionalityData> conditionalList = new System.Collections.Generic.List<ScreenLevelFunctionalityData>();

            #region Header
            // With no header groups, no pending or ledger rules are produced at all.
            if (configData.HfdList.Count() > 0)
            {
                // A header marked IsLockFromAccounts produces no pending or ledger rules.
                if (!configData._headerData.GetBooleanTValue(FCols.IsLockFromAccounts.ToString()))
                {
                    ScreenLevelFunctionalityData vpvList = new ScreenLevelFunctionalityData();
                    vpvList.address = configData.HfdList[0].address;

                    #region Pendings List
                    // The two pending rules split on Balance: a balance of 0 records the
                    // voucher as closed, and any other value records it as pending. Both must keep
                    // the same key and value columns so that exactly one of them matches.
                    TransPendingsData closedPending = new TransPendingsData();
                    closedPending.PendingBranch = FCols.BranchId.ToString();
                    closedPending.PendingBase = FCols.AccountId.ToString();
                    closedPending.Key = FCols.Balance.ToString();
                    closedPending.Condition = FConditions.EqualTo.ToString();
                    closedPending.ConditionValue = "0";
                    closedPending.PendingValue = FCols.Balance.ToString();
                    closedPending.PendingType = Convert.ToInt32(PendingType.VPVClosed);
                    vpvList._screenLevelPendingsList.Add(closedPending);

                    TransPendingsData openPending = new TransPendingsData();
                    openPending.PendingBranch = FCols.BranchId.ToString();
                    openPending.PendingBase = FCols.AccountId.ToString();
                    openPending.Key = FCols.Balance.ToString();
                    openPending.Condition = FConditions.NotEqualTo.ToString();
                    openPending.ConditionValue = "0";
                    openPending.PendingValue = FCols.Balance.ToString();
                    openPending.PendingType = Convert.ToInt32(PendingType.VPVPending);
                    vpvList._screenLevelPendingsList.Add(openPending);
                    #endregion

                    #region Ledger List
                    // Each of the six ledger rules keys on the same column it credits, posts on
                    // TransDate for the header branch and account, and carries PartyAC as the
                    // primary contra account. Each uses its own ledger tab id.
                    FTransLedgerData vpvLedger = new FTransLedgerData();
                    vpvLedger.Key = FCols.AV.ToString();
                    vpvLedger.Date = FCols.TransDate.ToString();
                    vpvLedger.BranchId = FCols.BranchId.ToString();
                    vpvLedger.AccountId = FCols.AccountId.ToString();
                    // Only this assessable-value rule uses the purchase contra account chosen in
                    // the header. The taxable-value rule below uses PartyAC as its contra.
                    vpvLedger.ContraAccountId = FCols.ContraAccountId.ToString();
                    vpvLedger.PryContraAccId = FCols.PartyAC.ToString();
                    vpvLedger.Credit = FCols.AV.ToString();
                    vpvLedger.TabId = LedgerTabIds.LTId6.ToString();
                    vpvList._screenLevelLedgerList.Add(vpvLedger);

                    FTransLedgerData taxableLedger = new FTransLedgerData();
                    taxableLedger.Key = FCols.TotalTaxableValue.ToString();
                    taxableLedger.Date = FCols.TransDate.ToString();
                    taxableLedger.BranchId = FCols.BranchId.ToString();
                    taxableLedger.AccountId = FCols.AccountId.ToString();
                    taxableLedger.ContraAccountId = FCols.PartyAC.ToString();
                    taxableLedger.PryContraAccId = FCols.PartyAC.ToString();
                    taxableLedger.Credit = FCols.TotalTaxableValue.ToString();
                    taxableLedger.TabId = LedgerTabIds.LTId15.ToString();
                    vpvList._screenLevelLedgerList.Add(taxableLedger);

                    // The three GST rules and the cess rule each take their contra from the
                    // matching input account column in the header: CGST, SGST, IGST and cess.
                    FTransLedgerData cgstLedger = new FTransLedgerData();
                    cgstLedger.Key = FCols.CGST.ToString();
                    cgstLedger.Date = FCols.TransDate.ToString();
                    cgstLedger.BranchId = FCols.BranchId.ToString();
                    cgstLedger.AccountId = FCols.AccountId.ToString();
                    cgstLedger.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                    cgstLedger.PryContraAccId = FCols.PartyAC.ToString();
                    cgstLedger.Credit = FCols.CGST.ToString();
                    cgstLedger.TabId = LedgerTabIds.LTId16.ToString();
                    vpvList._screenLevelLedgerList.Add(cgstLedger);

                    FTransLedgerData sgstLedger = new FTransLedgerData();
                    sgstLedger.Key = FCols.SGST.ToString();
                    sgstLedger.Date = FCols.TransDate.ToString();
                    sgstLedger.BranchId = FCols.BranchId.ToString();
                    sgstLedger.AccountId = FCols.AccountId.ToString();
                    sgstLedger.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                    sgstLedger.PryContraAccId = FCols.PartyAC.ToString();
                    sgstLedger.Credit = FCols.SGST.ToString();
                    sgstLedger.TabId = LedgerTabIds.LTId17.ToString();
                    vpvList._screenLevelLedgerList.Add(sgstLedger);

                    FTransLedgerData igstLedger = new FTransLedgerData();
                    igstLedger.Key = FCols.IGST.ToString();
                    igstLedger.Date = FCols.TransDate.ToString();
                    igstLedger.BranchId = FCols.BranchId.ToString();
                    igstLedger.AccountId = FCols.AccountId.ToString();
                    igstLedger.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                    igstLedger.PryContraAccId = FCols.PartyAC.ToString();
                    igstLedger.Credit = FCols.IGST.ToString();
                    igstLedger.TabId = LedgerTabIds.LTId18.ToString();
                    vpvList._screenLevelLedgerList.Add(igstLedger);

                    FTransLedgerData cessLedger = new FTransLedgerData();
                    cessLedger.Key = FCols.ASECess.ToString();
                    cessLedger.Date = FCols.TransDate.ToString();
                    cessLedger.BranchId = FCols.BranchId.ToString();
                    cessLedger.AccountId = FCols.AccountId.ToString();
                    cessLedger.ContraAccountId = FCols.CessInAccount.ToString();
                    cessLedger.PryContraAccId = FCols.PartyAC.ToString();
                    cessLedger.Credit = FCols.ASECess.ToString();
                    cessLedger.TabId = LedgerTabIds.LTId44.ToString();
                    vpvList._screenLevelLedgerList.Add(cessLedger);
                    #endregion

                    // The pending and ledger rules travel together under the first header group's
                    // address.
                    conditionalList.Add(vpvList);
                }
            }
            #endregion

            #region Footer
            // Body rules are built only when a body grid exists. They are independent of the
            // header lock above.
            if (configData.BfdList.Count > 0)
            {
                // A normal voucher posts stock for every row whose VehicleModelId is greater than
                // the numeric value of PendingType.Separate, and it also asks for valuation postings.
                if (VpAginstRmenuItemId == 0)
                {
                    ScreenLevelFunctionalityData dataLevelScreen = new ScreenLevelFunctionalityData();
                    dataLevelScreen.address = FTabs.Body.ToString();

                    #region StockLedger List
                    FTransStockLedgerData stockLedger = new FTransStockLedgerData();
                    stockLedger.ConditionName = AutoSR_TransCols.VehicleModelId.ToString();
                    stockLedger.Condition = FConditions.GreaterThan.ToString();
                    stockLedger.ConditionValue = Convert.ToInt32(PendingType.Separate).ToString();
                    stockLedger.BinId = FCols.BinId.ToString();
                    stockLedger.Key = AutoSR_TransCols.Qty.ToString();
                    stockLedger.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                    stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                    stockLedger.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                    stockLedger.RackIdTabName = FTabs.Body.ToString();
                    stockLedger.InputQty = AutoSR_TransCols.Qty.ToString();
                    stockLedger.InputQtyTabName = FTabs.Body.ToString();
                    stockLedger.Rate = FCols.Rate.ToString();
                    stockLedger.RateTabName = FTabs.Body.ToString();
                    stockLedger.RequiredStockValuationPostings = true;
                    stockLedger.TabId = StockLedgerTabIds.SLTId5.ToString();
                    dataLevelScreen._screenLevelStockLedgerList.Add(stockLedger);

                    #endregion

                    conditionalList.Add(dataLevelScreen);
                }
                else if (VpAginstRmenuItemId == Convert.ToInt32(MenuItemId.ESTIMATIONLIST))
                {
                    ScreenLevelFunctionalityData dataLevelScreen = new ScreenLevelFunctionalityData();

                    #region StockLedger List
                    // No condition fields are set here, unlike the standalone branch, so rows are
                    // not filtered by VehicleModelId. RequiredStockValuationPostings is left
                    // unset.
                    FTransStockLedgerData stockLedger = new FTransStockLedgerData();
                    
                    stockLedger.BinId = FCols.BinId.ToString();
                    stockLedger.Key = AutoSR_TransCols.Qty.ToString();
                    stockLedger.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                    stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                    stockLedger.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                    stockLedger.RackIdTabName = FTabs.Body.ToString();
                    stockLedger.InputQty = AutoSR_TransCols.Qty.ToString();
                    stockLedger.InputQtyTabName = FTabs.Body.ToString();
                    stockLedger.Rate = FCols.Rate.ToString();
                    stockLedger.RateTabName = FTabs.Body.ToString();
                    stockLedger.TabId = StockLedgerTabIds.SLTId5.ToString();
                    // This goes into the stock valuation list instead of the stock ledger list
                    // used by the standalone branch, so a voucher from the estimation list
                    // produces only a valuation rule.
                    dataLevelScreen._screenLevelStockValuationList.Add(stockLedger);

                    #endregion
                    // The address is set after the rule is built. That ordering has no effect,
                    // since the entry is added to the result only on the next line.
                    dataLevelScreen.address = FTabs.Body.ToString();
                    conditionalList.Add(dataLevelScreen);
                }
            }
            #endregion

            // Empty when there are no header groups, the header is locked from accounts, and there
            // is no body grid.
            return conditionalList;
        }
        #endregion
    }
}
