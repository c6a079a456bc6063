/*
 * Builds the layout, columns and posting rules for a transaction screen that has vehicle-model
 * lines and product lines. GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with
 * grid sizes, header columns, three header groups and two body tabs. Functionality then reads that
 * same object back and describes pending lookups, account ledger postings and stock ledger
 * postings for it. The two methods share nothing except that configData object and the
 * context-menu reference kept from construction. Functionality should run after
 * GetSystemDefinedColumns because it checks HfdList and BfdList and takes the header address from
 * HfdList[0]. Column order and indexes come only from the order of the Add calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom
{
    /// <summary>
    /// Besides the context-menu reference this class keeps no state. Each call to
    /// GetSystemDefinedColumns appends new layout, column and tab objects to configData's lists
    /// rather than replacing what is already there.
    /// </summary>
    public class AutoSR_VehicleSIDesignUC
    {
        /// <summary>
        /// This context menu is passed to every CustomMenuItem built for the two body tabs. Because
        /// the constructor casts with as, it holds null when the object given is not an
        /// IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Keeps obj as the context menu for menu items created later. An as cast yields null
        /// instead of throwing when obj is some other type.
        /// </summary>
        public AutoSR_VehicleSIDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Fills the configData it is given and returns that same instance, so the caller sees the
        /// changes through either reference. menuItemId only decides whether the customer account
        /// column is required. The steps run in this order: layout sizes, the Header, Summary and
        /// H0 columns, the group list, the two body tabs, and last a label width on every header
        /// column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // default variables
            configData.DefaultVS = "VSI";
            // Three rows with heights 35, 15 and 50, then two columns with widths 70 and 30. Each
            // set adds up to 100. Each entry sets only Row or only Col and leaves the other fields
            // at their defaults.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 50
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 0,
                ColWidth = 70
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 1,
                ColWidth = 30
            });
            //HEADER ROW1
            HFD sc2 = new HFD(0);//0
            // sc2 is the main header group. Its address string, taken from FTabs.Header, is passed
            // into every column constructor below, and that string is what ties each column to
            // this group.
            sc2.GBName = "Header";
            sc2.RowDefinitions = 0;
            sc2.ColumnDefinitions = 0;
            sc2.address = FTabs.Header.ToString();
            // One running index is shared by the Header, Summary and H0 groups. Each
            // column's index therefore reflects its position across all header groups, not within
            // its own group.
            int index = 0;
            // Pre-increment starts the Date column at index 1. The Header group's 29 columns take
            // indexes 1 to 29, and the customer account is number 5.
            configData.HeaderColsList.Add(new AutoSR_Date(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++index, sc2.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++index, sc2.address).colData);
            // The account column is built apart from the Add call so its width and required flag
            // can change before it joins the list. It is limited to the Customer master group and
            // keeps index 5.
            TransColumnPropertiesData acCol = new FIAccount(++index, sc2.address, true, (int)MstTypeGroups.Customer).colData;
            acCol.Width = 410;
            // Only for the SalesInvoice menu item is the account made optional. Every other menu
            // id keeps the IsRequired value that FIAccount gave the column.
            if (menuItemId.Equals((int)MenuItemId.SalesInvoice))
            {
                acCol.IsRequired = false;
            }
            configData.HeaderColsList.Add(acCol);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++index, sc2.address).colData);
            // This contra account column shows the label Sales A/C and is built from the Purchases
            // master group.
            configData.HeaderColsList.Add(new FIContraAccount(++index, sc2.address, true, $"Sales A/C", (int)MstTypeGroups.Purchases).colData);
            // The output tax accounts for CGST, SGST, IGST and cess come next, then the round-off
            // account.
            configData.HeaderColsList.Add(new FICGSTOutAccount(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++index, sc2.address).colData);
            // Copy and fill columns come in pairs, each number column followed at the next index
            // by its fill column.
            configData.HeaderColsList.Add(new FCopyVNo(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PRInvNo(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PRInvNoFill(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_AgainstTransId(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++index, sc2.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Hypothecation(++index, sc2.address).colData);
            // HEADER BOTTOM

            //HEADER ROW2
            HFD sdp = new HFD(0);//1
            sc2.RowDefinitions = 0;
            // sdp is the Summary group. It is placed at column definition 1 with the
            // FTabs.HeaderSummary address.
            sdp.ColumnDefinitions = 1;
            sdp.GBName = "Summary";
            sdp.address = FTabs.HeaderSummary.ToString();
            // The Summary group continues the header index where the Header group stopped. If a
            // Header column is added or removed, every Summary and H0 index shifts with
            // it.
            configData.HeaderColsList.Add(new FICDCharges(++index, sdp.address).colData);
            // Summary indexes run from 30 for CDCharges to 49 for AutoSR_PIGST.
            configData.HeaderColsList.Add(new FICDDeductions(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new AutoSR_SIProductCharges(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HCess(++index, sdp.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PAV(++index, sdp.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PSGST(++index, sdp.address, true, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PCGST(++index, sdp.address, true, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_PIGST(++index, sdp.address, true, true, true).colData);
            //HEADER ROW2 BOTTOM

            HFD col = new HFD(0);//2
            col.RowDefinitions = 0;
            col.ColumnDefinitions = 1;
            col.GBName = "Collection";
            col.address = FTabs.H1.ToString();
            // fd carries only the H0 address. It sets no group name and no row or column
            // definitions, unlike the Header and Summary groups.
            HFD fd = new HFD(0);//3
            fd.address = FTabs.H0.ToString();
            // These H0 entries go into the same HeaderColsList as the visible header
            // fields. They are told apart only by the H0 address.
            configData.HeaderColsList.Add(new FIPay(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIPartyCreation(++index, fd.address).colData);
            // The attachment column exists only when the session's DocumentStatus is on. When it
            // is off, every later H0 column's index is one lower than in the enabled
            // case.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++index, fd.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++index, fd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_VehicleMst(++index, fd.address, true).colData);           
            configData.HeaderColsList.Add(new SendWhatsappmsg(++index, fd.address).colData);

            //HEADER COLUMN BOTTOM

            configData.HfdList.Add(fd);
            configData.HfdList.Add(sc2);
            configData.HfdList.Add(sdp);

            //BODY ROW1
            BFD sc1 = new BFD(1);//0
            // First body tab, on the Body address, for vehicle-model lines. RequiredFooter and
            // RequiredDefaultRow are both set to 1.
            sc1.TabName = "Vehicle Models";
            sc1.RequiredFooter = 1;
            sc1.RequiredDefaultRow = 1;
            sc1.address = FTabs.Body.ToString();
            // Both context-menu items target the Body address. Only the second gets an explicit
            // Header text; the first keeps whatever CustomMenuItem builds from the Delete name.
            CustomMenuItem _menuItem_deleteData_sc1 = new CustomMenuItem(_icontextMenu, $"Delete");
            _menuItem_deleteData_sc1.address = sc1.address;
            CustomMenuItem _menuItem_deleteRows_sc1 = new CustomMenuItem(_icontextMenu, $"DeleteInvalidRows");
            _menuItem_deleteRows_sc1.address = sc1.address;
            _menuItem_deleteRows_sc1.Header = $"Delete Invalid Rows";
            // The array length must match the number of items assigned right after it. Adding a
            // third item needs a larger array.
            sc1._menuItemsList = new CustomMenuItem[2];
            sc1._menuItemsList[0] = _menuItem_deleteData_sc1;
            sc1._menuItemsList[1] = _menuItem_deleteRows_sc1;
            sc1.RowDefinitions = 3;
            // A ColSpan of 2 matches the two layout columns defined at the top.
            sc1.ColSpan = 2;
            // Body columns use their own counter starting at 1, separate from the running header
            // index.
            int bindex = 0;
            sc1.bodyColsList.Add(new AutoSR_VehicleModelId(++bindex, sc1.address, false).colData);
            sc1.bodyColsList.Add(new AutoSR_ColorId(++bindex, sc1.address, false).colData);
            sc1.bodyColsList.Add(new AutoSR_VehicleTypeId(++bindex, sc1.address, false, false).colData);
            sc1.bodyColsList.Add(new FIProductHSN(++bindex, sc1.address, true).colData);
            sc1.bodyColsList.Add(new FPendingVNo(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new FPendingQty(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new FPendingVNoDate(sc1.bodyColsList.Count(), sc1.address).colData);
            sc1.bodyColsList.Add(new FPendingRefBillNo(sc1.bodyColsList.Count(), sc1.address).colData);
            sc1.bodyColsList.Add(new FPendingRefBillDate(sc1.bodyColsList.Count(), sc1.address).colData);
            sc1.bodyColsList.Add(new FPendingBalanceQty(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_BQty(++bindex, sc1.address, false).colData);
            sc1.bodyColsList.Add(new AutoSR_PChassisNo(++bindex, sc1.address, false).colData);
            // Rate is followed by gross, discount rate, discount, GMD and AV. After those come the
            // CGST, SGST, IGST and cess rate and amount pairs, then Net.
            sc1.bodyColsList.Add(new AutoSR_Rate(++bindex, sc1.address, false).colData);
            sc1.bodyColsList.Add(new AutoSR_Gross(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_DiscRate(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_Disc(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_GMD(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_Av(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_CGSTRate(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_CGST(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_SGSTRate(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_SGST(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_IGSTRate(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_IGST(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_CessRate(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_Cess(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_Net(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_Narration(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_ChassisNos(++bindex, sc1.address).colData);
            sc1.bodyColsList.Add(new AutoSR_EngineNos(++bindex, sc1.address).colData);
            // This tab is added before the Products tab, so BfdList[0] is the vehicle tab.
            configData.BfdList.Add(sc1);
            //BODY ROW1 BOTTOM

            //BODY ROW2
            BFD sc2n = new BFD(1);//1
            // Second body tab, on the BB address, for product lines. CheckBody is set to false
            // here, while the vehicle tab leaves it as BFD constructs it.
            sc2n.TabName = "Products";
            sc2n.RequiredFooter = 1;
            sc2n.RequiredDefaultRow = 1;
            sc2n.address = FTabs.BB.ToString();
            // Only a Delete item is attached to this tab, so its array has length 1.
            CustomMenuItem _menuItem_deleteData_sc2 = new CustomMenuItem(_icontextMenu, $"Delete");
            _menuItem_deleteData_sc2.address = sc2n.address;
            sc2n._menuItemsList = new CustomMenuItem[1];
            sc2n._menuItemsList[0] = _menuItem_deleteData_sc2;
            sc2n.RowDefinitions = 3;
            sc2n.CheckBody = false;
            sc2n.ColSpan = 2;
            // Product columns restart at index 1 and run to 18 for AutoSR_SINarration.
            int nindex = 0;
            sc2n.bodyColsList.Add(new AutoSR_SIProduct(++nindex, sc2n.address, true).colData);
            sc2n.bodyColsList.Add(new FIProductCode(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new FIProductHSN(++nindex, sc2n.address, true).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIQty(++nindex, sc2n.address, false, true).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIRate(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIGross(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIDiscRate(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIDisc(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIGMD(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIAV(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SICGSTRate(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SICGST(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SISGSTRate(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SISGST(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIIGSTRate(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SIIGST(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SINet(++nindex, sc2n.address).colData);
            sc2n.bodyColsList.Add(new AutoSR_SINarration(++nindex, sc2n.address).colData);
            configData.BfdList.Add(sc2n);
            //BODY ROW2 BOTTOM


            configData.HeaderColsList.ToList().Select(x => { x.LabelWidth = 100; return x; }).ToList();
            return configData;
        }
        /// <summary>
        /// Turns the configured groups and tabs into functionality records: one header record
        /// holding pendings and ledger postings, then three body records. It returns an empty list
        /// when configData has neither header groups nor body tabs. Each record is tied to its tab
        /// by an address string.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> fd = new List<ScreenLevelFunctionalityData>();
            #region HeaderFunctionality

            // Header rules are skipped entirely when HfdList is empty. Otherwise they attach to
            // HfdList[0], which GetSystemDefinedColumns fills with the H0 group.
            if (configData.HfdList.Count() > 0)
            {
                // This one record gathers all four header pendings and every header ledger entry.
                ScreenLevelFunctionalityData hfdSIPendings = new ScreenLevelFunctionalityData(0);
                // spend1 and spend2 form a pair over AccountId. One matches when the value equals
                // "0" and the other when it does not. They use PendingType SI_SO and SI_SO2 and
                // both return VoucherNo. Their branch columns differ: AutoSR_TransCols.BranchId
                // for the first and FCols.BranchId for the second.
                TransPendingsData spend1 = new TransPendingsData(0);
                spend1.PendingBranch = AutoSR_TransCols.BranchId.ToString();
                spend1.PendingBase = FCols.AccountId.ToString();
                spend1.Condition = FConditions.Equalto.ToString();
                spend1.ConditionValue = "0";
                spend1.PendingValue = FCols.VoucherNo.ToString();
                spend1.PendingType = (int)PendingType.SI_SO;
                // The address is set again to the same HfdList[0] value before each Add, so it
                // ends as that value whichever assignment runs last.
                hfdSIPendings.address = configData.HfdList[0].address;
                hfdSIPendings._screenLevelPendingsList.Add(spend1);
                TransPendingsData spend2 = new TransPendingsData(0);
                spend2.PendingBranch = FCols.BranchId.ToString();
                spend2.PendingBase = FCols.AccountId.ToString();
                spend2.Condition = FConditions.NotEqualto.ToString();
                spend2.ConditionValue = "0";
                spend2.PendingValue = FCols.VoucherNo.ToString();
                spend2.PendingType = (int)PendingType.SI_SO2;
                hfdSIPendings.address = configData.HfdList[0].address;
                hfdSIPendings._screenLevelPendingsList.Add(spend2);
                // The financer pendings use the same equal / not-equal split, this time on
                // FinancerId. They return FinancerAmount under FinancerPending and
                // FinancerPending2.
                TransPendingsData hfdpend1 = new TransPendingsData(0);
                hfdpend1.PendingBranch = AutoSR_TransCols.BranchId.ToString();
                hfdpend1.PendingBase = AutoSR_TransCols.FinancerId.ToString();
                hfdpend1.Condition = FConditions.Equalto.ToString();
                hfdpend1.ConditionValue = "0";
                hfdpend1.PendingValue = AutoSR_TransCols.FinancerAmount.ToString();
                hfdpend1.PendingType = (int)PendingType.FinancerPending;
                hfdSIPendings.address = configData.HfdList[0].address;
                hfdSIPendings._screenLevelPendingsList.Add(hfdpend1);
                TransPendingsData hfdpend2 = new TransPendingsData(0);
                hfdpend2.PendingBranch = FCols.BranchId.ToString();
                hfdpend2.PendingBase = AutoSR_TransCols.FinancerId.ToString();
                hfdpend2.Condition = FConditions.NotEqualto.ToString();
                hfdpend2.ConditionValue = "0";
                hfdpend2.PendingValue = AutoSR_TransCols.FinancerAmount.ToString();
                hfdpend2.PendingType = (int)PendingType.FinancerPending2;
                hfdSIPendings.address = configData.HfdList[0].address;
                hfdSIPendings._screenLevelPendingsList.Add(hfdpend2);

                // Every ledger field holds a column name, not an amount. Key and Debit or Credit
                // name the amount column, AccountId names the party, ContraAccountId names the
                // opposite account, and TabId is a LedgerTabIds member's integer turned into a
                // string.
                FTransLedgerData srledMonthlySales = new FTransLedgerData(0);
                srledMonthlySales.Key = FCols.BillValue.ToString();
                srledMonthlySales.Date = FCols.Date.ToString();
                srledMonthlySales.BranchId = FCols.BranchId.ToString();
                srledMonthlySales.AccountId = FCols.AccountId.ToString();
                // MonthlySales uses the Sales A/C (ContraAccountId) for both contra fields. Every later
                // posting uses it as the primary contra.
                srledMonthlySales.ContraAccountId = FCols.ContraAccountId.ToString();
                srledMonthlySales.PryContraAccId = FCols.ContraAccountId.ToString();
                srledMonthlySales.Debit = FCols.BillValue.ToString();
                srledMonthlySales.TabId = ((int)LedgerTabIds.MonthlySales).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledMonthlySales);
                // This entry carries both sides: Net as the debit and NetAmount as the credit,
                // with PC as the contra. Its TabId is LedgerTabIds.DBPurchases.
                FTransLedgerData srledDBSales = new FTransLedgerData(0);
                srledDBSales.Key = FCols.Net.ToString();
                srledDBSales.Date = FCols.Date.ToString();
                srledDBSales.BranchId = FCols.BranchId.ToString();
                srledDBSales.AccountId = FCols.AccountId.ToString();
                srledDBSales.ContraAccountId = FCols.PC.ToString();
                srledDBSales.PryContraAccId = FCols.ContraAccountId.ToString();
                srledDBSales.Debit = FCols.Net.ToString();
                srledDBSales.Credit = FCols.NetAmount.ToString();
                srledDBSales.TabId = ((int)LedgerTabIds.DBPurchases).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledDBSales);
                // The redeemed-points credit exists only when loyalty points are enabled in the
                // user options. When they are off, the ledger list is one entry shorter and every
                // later entry moves up a position.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData srledRedeemedPoints = new FTransLedgerData(0);
                    srledRedeemedPoints.Key = FCols.RedeemedPointsValue.ToString();
                    srledRedeemedPoints.Date = FCols.Date.ToString();
                    srledRedeemedPoints.BranchId = FCols.BranchId.ToString();
                    srledRedeemedPoints.AccountId = FCols.AccountId.ToString();
                    srledRedeemedPoints.ContraAccountId = FCols.RedeemedPointsAc.ToString();
                    srledRedeemedPoints.PryContraAccId = FCols.ContraAccountId.ToString();
                    srledRedeemedPoints.Credit = FCols.RedeemedPointsValue.ToString();
                    srledRedeemedPoints.TabId = ((int)LedgerTabIds.RedeemedPoints).ToString();
                    hfdSIPendings._screenLevelLedgerList.Add(srledRedeemedPoints);
                }
                // The summary's AV, CGST, SGST and IGST amounts and the P-prefixed amounts below
                // each post to the sales, CGST, SGST or IGST contra. They are separate entries with
                // their own TabIds, so both sets are posted.
                FTransLedgerData srledNPAV = new FTransLedgerData(0);
                srledNPAV.Key = FCols.AV.ToString();
                srledNPAV.Date = FCols.Date.ToString();
                srledNPAV.BranchId = FCols.BranchId.ToString();
                srledNPAV.AccountId = FCols.AccountId.ToString();
                srledNPAV.ContraAccountId = FCols.ContraAccountId.ToString();
                srledNPAV.PryContraAccId = FCols.ContraAccountId.ToString();
                srledNPAV.Debit = FCols.AV.ToString();
                srledNPAV.TabId = ((int)LedgerTabIds.NPAV).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledNPAV);
                // CGST, SGST and IGST each post to their own input-account column,
                // CGST_IN_ACCOUNT, SGST_IN_ACCOUNT or IGST_IN_ACCOUNT, while AV posts to
                // ContraAccountId.
                FTransLedgerData srledNPCGST = new FTransLedgerData(0);
                srledNPCGST.Key = FCols.CGST.ToString();
                srledNPCGST.Date = FCols.Date.ToString();
                srledNPCGST.BranchId = FCols.BranchId.ToString();
                srledNPCGST.AccountId = FCols.AccountId.ToString();
                srledNPCGST.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                srledNPCGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledNPCGST.Debit = FCols.CGST.ToString();
                srledNPCGST.TabId = ((int)LedgerTabIds.NPCGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledNPCGST);
                FTransLedgerData srledNPSGST = new FTransLedgerData(0);
                srledNPSGST.Key = FCols.SGST.ToString();
                srledNPSGST.Date = FCols.Date.ToString();
                srledNPSGST.BranchId = FCols.BranchId.ToString();
                srledNPSGST.AccountId = FCols.AccountId.ToString();
                srledNPSGST.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                srledNPSGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledNPSGST.Debit = FCols.SGST.ToString();
                srledNPSGST.TabId = ((int)LedgerTabIds.NPSGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledNPSGST);
                FTransLedgerData srledNPIGST = new FTransLedgerData(0);
                srledNPIGST.Key = FCols.IGST.ToString();
                srledNPIGST.Date = FCols.Date.ToString();
                srledNPIGST.BranchId = FCols.BranchId.ToString();
                srledNPIGST.AccountId = FCols.AccountId.ToString();
                srledNPIGST.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                srledNPIGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledNPIGST.Debit = FCols.IGST.ToString();
                srledNPIGST.TabId = ((int)LedgerTabIds.NPIGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledNPIGST);
                // The HCess entry is keyed on HPAV and debits it, posting against ContraAccountId
                // just as the AV entry does.
                FTransLedgerData srledHCess = new FTransLedgerData(0);
                srledHCess.Key = AutoSR_TransCols.HPAV.ToString();
                srledHCess.Date = FCols.Date.ToString();
                srledHCess.BranchId = FCols.BranchId.ToString();
                srledHCess.AccountId = FCols.AccountId.ToString();
                srledHCess.ContraAccountId = FCols.ContraAccountId.ToString();
                srledHCess.PryContraAccId = FCols.ContraAccountId.ToString();
                srledHCess.Debit = AutoSR_TransCols.HPAV.ToString();
                srledHCess.TabId = ((int)LedgerTabIds.HCess).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledHCess);
                // These three post the P-prefixed tax amounts under TabIds CGST, SGST and IGST.
                // Those TabIds are distinct from the NP-prefixed ones used above.
                FTransLedgerData srledCGST = new FTransLedgerData(0);
                srledCGST.Key = AutoSR_TransCols.PCGST.ToString();
                srledCGST.Date = FCols.Date.ToString();
                srledCGST.BranchId = FCols.BranchId.ToString();
                srledCGST.AccountId = FCols.AccountId.ToString();
                srledCGST.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                srledCGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledCGST.Debit = AutoSR_TransCols.PCGST.ToString();
                srledCGST.TabId = ((int)LedgerTabIds.CGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledCGST);
                FTransLedgerData srledSGST = new FTransLedgerData(0);
                srledSGST.Key = AutoSR_TransCols.PSGST.ToString();
                srledSGST.Date = FCols.Date.ToString();
                srledSGST.BranchId = FCols.BranchId.ToString();
                srledSGST.AccountId = FCols.AccountId.ToString();
                srledSGST.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                srledSGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledSGST.Debit = AutoSR_TransCols.PSGST.ToString();
                srledSGST.TabId = ((int)LedgerTabIds.SGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledSGST);
                FTransLedgerData srledIGST = new FTransLedgerData(0);
                srledIGST.Key = AutoSR_TransCols.PIGST.ToString();
                srledIGST.Date = FCols.Date.ToString();
                srledIGST.BranchId = FCols.BranchId.ToString();
                srledIGST.AccountId = FCols.AccountId.ToString();
                srledIGST.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                srledIGST.PryContraAccId = FCols.ContraAccountId.ToString();
                srledIGST.Debit = AutoSR_TransCols.PIGST.ToString();
                srledIGST.TabId = ((int)LedgerTabIds.IGST).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledIGST);
                // The financer amount is credited against the FinancerId column rather than
                // against a header account column.
                FTransLedgerData srledFinancer = new FTransLedgerData(0);
                srledFinancer.Key = AutoSR_TransCols.FinancerAmount.ToString();
                srledFinancer.Date = FCols.Date.ToString();
                srledFinancer.BranchId = FCols.BranchId.ToString();
                srledFinancer.AccountId = FCols.AccountId.ToString();
                srledFinancer.ContraAccountId = AutoSR_TransCols.FinancerId.ToString();
                srledFinancer.PryContraAccId = FCols.ContraAccountId.ToString();
                srledFinancer.Credit = AutoSR_TransCols.FinancerAmount.ToString();
                srledFinancer.TabId = ((int)LedgerTabIds.Financer).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledFinancer);
                // Variable charges are debited to ProductChargesAcId under the ExPriceCharges tab
                // id.
                FTransLedgerData srledExPriceCharges = new FTransLedgerData(0);
                srledExPriceCharges.Key = FCols.variablecharges.ToString();
                srledExPriceCharges.Date = FCols.Date.ToString();
                srledExPriceCharges.BranchId = FCols.BranchId.ToString();
                srledExPriceCharges.AccountId = FCols.AccountId.ToString();
                srledExPriceCharges.ContraAccountId = FCols.ProductChargesAcId.ToString();
                srledExPriceCharges.PryContraAccId = FCols.ContraAccountId.ToString();
                srledExPriceCharges.Debit = FCols.variablecharges.ToString();
                srledExPriceCharges.TabId = ((int)LedgerTabIds.ExPriceCharges).ToString();
                hfdSIPendings._screenLevelLedgerList.Add(srledExPriceCharges);
                // The header record is added first, so when it exists it is fd[0] and the body
                // records follow it.
                fd.Add(hfdSIPendings);
            }
            #endregion
            #region BodyFunctionality

            // Body rules depend only on BfdList being non-empty. They use the fixed Body and BB
            // addresses rather than reading the tabs' own address fields.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData sd = new ScreenLevelFunctionalityData(0);
                // Vehicle pending for each branch and account: the item is VehicleModelId and the
                // value is Qty, both read from the Body tab, under PendingType.SI_VH.
                TransPendingsData pend = new TransPendingsData(0);
                pend.PendingBranch = FCols.BranchId.ToString();
                pend.PendingBase = FCols.AccountId.ToString();
                pend.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                pend.PendingItemAddress = FTabs.Body.ToString();
                pend.PendingValue = AutoSR_TransCols.Qty.ToString();
                pend.PendingValueAddress = FTabs.Body.ToString();
                pend.PendingType = (int)PendingType.SI_VH;
                sd.address = FTabs.Body.ToString();
                sd._screenLevelPendingsList.Add(pend);
                fd.Add(sd);
                ScreenLevelFunctionalityData sdstl = new ScreenLevelFunctionalityData(0);
                // Vehicle stock posting applies where QtyType is not equal to the integer of
                // PendingType.SI_QtyType. The model id serves as the barcode and the colour id as
                // the rack. Qty and Rate are read from the Body tab, and stock valuation postings
                // are requested under TabId SIVPUCT.
                FTransStockLedgerData stl = new FTransStockLedgerData(0);
                stl.ConditionName = FCols.QtyType.ToString();
                stl.Condition = FConditions.NotEqual.ToString();
                stl.ConditionValue = ((int)PendingType.SI_QtyType).ToString();
                stl.Key = new AutoSRScreenConfigData().GetTransactionQtyType(configData);
                stl.Key = AutoSR_TransCols.Qty.ToString();
                stl.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stl.BarcodeIdTabName = FTabs.Body.ToString();
                stl.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                stl.RackIdTabName = FTabs.Body.ToString();
                stl.OutputQty = AutoSR_TransCols.Qty.ToString();
                stl.OutputQtyTabName = FTabs.Body.ToString();
                stl.Rate = AutoSR_TransCols.Rate.ToString();
                stl.RateTabName = FTabs.Body.ToString();
                stl.RequiredStockValuationPostings = true;
                sdstl.address = FTabs.Body.ToString();
                stl.BinId = AutoSR_TransCols.BinId.ToString();
                stl.TabId = ((int)StockLedgerTabIds.SIVPUCT).ToString();
                sdstl._screenLevelStockLedgerList.Add(stl);
                fd.Add(sdstl);
                ScreenLevelFunctionalityData sdVSstl = new ScreenLevelFunctionalityData(0);
                // Product stock posting uses the same QtyType condition. It reads ProductId and
                // Qty from the BB tab, has no rack column, sits on the BB address and uses TabId
                // SIPSUCT. Its Key comes from GetTransactionQtyType on a new
                // AutoSRScreenConfigData.
                FTransStockLedgerData vsStl = new FTransStockLedgerData(0);
                vsStl.ConditionName = FCols.QtyType.ToString();
                vsStl.Condition = FConditions.NotEqual.ToString();
                vsStl.ConditionValue = ((int)PendingType.SI_QtyType).ToString();
                vsStl.Key = new AutoSRScreenConfigData().GetTransactionQtyType(configData);
                vsStl.BarcodeId = AutoSR_TransCols.ProductId.ToString();
                vsStl.BarcodeIdTabName = FTabs.BB.ToString();
                vsStl.OutputQty = AutoSR_TransCols.Qty.ToString();
                vsStl.OutputQtyTabName = FTabs.BB.ToString();
                vsStl.Rate = AutoSR_TransCols.Rate.ToString();
                vsStl.RateTabName = FTabs.Body.ToString();
                vsStl.RequiredStockValuationPostings = true;
                sdVSstl.address = FTabs.BB.ToString();
                vsStl.BinId = AutoSR_TransCols.BinId.ToString();
                vsStl.TabId = ((int)StockLedgerTabIds.SIPSUCT).ToString();
                sdVSstl._screenLevelStockLedgerList.Add(vsStl);
                fd.Add(sdVSstl);
            }

            #endregion
            // The list order is the header record if present, then the vehicle pending, the
            // vehicle stock posting and the product stock posting.
            return fd;
        }
    }
}
