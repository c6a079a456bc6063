/*
 * Builds the configuration for a screen whose default VS is "VSR": a layout grid, header columns
 * spread over tabs H1, H2 and H0, one grid tab of vehicle models, and the screen-level pendings,
 * ledger and stock postings. GetSystemDefinedColumns fills the FTransFeaturesData it is given and
 * returns that same object. Functionality then reads only the HfdList and BfdList counts of that
 * object to decide which blocks to produce, so it should run after the columns are defined. One
 * running position counter numbers all header columns, and the grid restarts its own count from 1.
 * Three structs at the end define hidden read-only grid columns mapped to the FLinkedDataSetoff
 * table.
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
using CustomMenuItem = FI_TransDesigner.Helpers.CustomMenuItem;

namespace PelbeRio.ShowRoom
{
    /// <summary>
    /// Holds a context menu and offers two steps on one config: GetSystemDefinedColumns, then
    /// Functionality.
    /// </summary>
    public class AutoSR_VSRDesignUC
    {
        /// <summary>
        /// Set with `as`, so it is null when the constructor's object is not an IFContextMenu. It
        /// is passed as it is to both grid menu items.
        /// </summary>
        IFContextMenu _icontextMenu;

        /// <summary>
        /// Keeps obj as the context menu. The `as` cast yields null instead of throwing when obj is
        /// of another type.
        /// </summary>
        public AutoSR_VSRDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Adds to DesignList, HeaderColsList, HfdList and BfdList of configData and returns the
        /// same instance. Nothing here clears those lists first, so a second call on one config
        /// appends a second set of entries.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VSR";

            // Rows 0 to 2 take heights 35, 15 and 50, which add up to 100. Each row entry sets
            // only Row and RowHeight, while the column entries below set only Col and ColWidth.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 2,
                RowHeight = 50
            });
            // Columns 0 and 1 take widths 70 and 30, which also add up to 100.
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

            // The H1 tab has group name Header and zero row and column definitions. Each column
            // added before the summary tab is tied to it through mainTab.address.
            HFD mainTab = new HFD(0);
            mainTab.GBName = "Header";
            mainTab.RowDefinitions = 0;
            mainTab.ColumnDefinitions = 0;
            mainTab.address = FTabs.H1.ToString();

            // The pre-increment gives the first column position 1: Date 1, BranchId 2, LocationId
            // 3, BinId 4, party account 5. The counter keeps running through the summary and H0
            // tabs, so header positions do not repeat across tabs.
            int pos = 0;

            configData.HeaderColsList.Add(new AutoSR_Date(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++pos, mainTab.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++pos, mainTab.address).colData);
            // The party account column is built first into colD and then added. It is limited to
            // group GroupId1003, while the contra column below uses GroupId1007.
            TransColumnPropertiesData colD = new FIAccount(++pos, mainTab.address, true,
                (int)MstTypeGroups.GroupId1003, true).colData;
            configData.HeaderColsList.Add(colD);
            // The party detail columns (two address lines, mobile, email, GST) are written with
            // their full namespace and take positions 6 to 10.
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd1(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd2(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyMobile(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyEmail(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyGST(++pos, mainTab.address).colData);
            // The contra account is captioned "Sales A/C" and limited to group GroupId1007. The
            // pending links and the ledger postings read it through ContraAccountId.
            configData.HeaderColsList.Add(new FIContraAccount(++pos, mainTab.address, true, "Sales A/C",
                Convert.ToInt32(MstTypeGroups.GroupId1007)).colData);
            // The CGST, SGST, IGST and cess input accounts and the round-off account take
            // positions 12 to 16, right after the contra at 11.
            configData.HeaderColsList.Add(new FICGSTInAccount(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++pos, mainTab.address).colData);
            // AutoSR_AgainstTransId and the two invoice-number columns take positions 17 to 19.
            configData.HeaderColsList.Add(new AutoSR_AgainstTransId(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_SInvNo(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_SInvNoFill(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_SInvRefBNo(++pos, mainTab.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_SInvRefBDate(++pos, mainTab.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_SInvNoDate(++pos, mainTab.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_Reason(++pos, mainTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Comments(++pos, mainTab.address).colData);
            // Remarks takes position 31, the last on H1, so the summary tab starts at 32.
            configData.HeaderColsList.Add(new FIRemarks(++pos, mainTab.address).colData);

            // From here the header columns go to the summary tab (H2). The screen-level
            // functionality in Functionality is bound to this same tab.
            HFD summaryTab = new HFD(0);
            mainTab.RowDefinitions = 0;
            // The summary tab gets one column definition and group name Summary.
            summaryTab.ColumnDefinitions = 1;
            summaryTab.GBName = "Summary";
            summaryTab.address = FTabs.H2.ToString();

            // The summary columns take positions 32 to 46: charges, deductions and their total,
            // adjusted, value before round-off, round-off type and amount, bill value, payments,
            // balance, the NP amounts, and AutoSR_HCess last.
            configData.HeaderColsList.Add(new FICDCharges(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++pos, summaryTab.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HCess(++pos, summaryTab.address).colData);

            HFD collectionTab = new HFD(0);
            collectionTab.RowDefinitions = 0;
            collectionTab.ColumnDefinitions = 1;
            collectionTab.GBName = "Collection";
            collectionTab.address = FTabs.H3.ToString();

            // This tab gets only an address, H0, with no group name or grid settings. It holds
            // the non-grid features such as pay, charges, bill adjustment and e-invoice.
            HFD otherTab = new HFD(0);

            // Only the address is set on this tab. Its GBName and grid settings stay as HFD(0)
            // leaves them.
            otherTab.address = FTabs.H0.ToString();
            // Pay, charges/deductions and bills adjustment take positions 47, 48 and 49.
            configData.HeaderColsList.Add(new FIPay(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++pos, otherTab.address).colData);
            // Because ++pos sits inside the if, the attachment column takes 50 only when
            // DocumentStatus is true. The five columns after it then take 51 to 55, or 50 to 54
            // when the flag is false, so their positions depend on the session.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++pos, otherTab.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++pos, otherTab.address).colData);
            // Three header tabs are registered in the order H0, H1, H2, not the order in which
            // their columns were numbered. This non-empty HfdList is what lets Functionality build
            // its H2 block.
            configData.HfdList.Add(otherTab);
            configData.HfdList.Add(mainTab);
            configData.HfdList.Add(summaryTab);

            // The grid address Body must match the address used for the stock posting in
            // Functionality and the menu items below.
            BFD bodyTab1 = new BFD(1);

            bodyTab1.TabName = "Vehicle  Models";
            bodyTab1.RequiredFooter = 1;
            bodyTab1.address = FTabs.Body.ToString();
            // Both grid menu items share the grid's address and the constructor's context menu.
            // Delete keeps the header CustomMenuItem gives it, while the second item gets an
            // explicit header.
            var delete = new CustomMenuItem(_icontextMenu, "Delete");
            delete.address = bodyTab1.address;

            var delete3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            delete3.address = bodyTab1.address;
            delete3.Header = "Delete Invalid Rows";

            // The array is fixed at exactly two items, so adding a menu item means enlarging it.
            bodyTab1._menuItemsList = new CustomMenuItem[2] {delete, delete3};

            // Three row definitions and a span of 2 match the counts of rows 0 to 2 and columns 0
            // to 1 added to DesignList.
            bodyTab1.RowDefinitions = 3;
            bodyTab1.ColSpan = 2;
            // Resetting the counter numbers grid columns from 1, apart from the header:
            // VehicleModelId 1, ColorId 2, VehicleTypeId 3, HSN 4, and so on up to ASMLinkedQty at
            // 27.
            pos = 0;

            bodyTab1.bodyColsList.Add(new AutoSR_VehicleModelId(++pos, bodyTab1.address, true).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_ColorId(++pos, bodyTab1.address, true).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_VehicleTypeId(++pos, bodyTab1.address, true, true).colData);
            bodyTab1.bodyColsList.Add(new FIProductHSN(++pos, bodyTab1.address, true).colData);
            // Quantity, chassis number and rate take positions 5, 6 and 7, each built with false.
            bodyTab1.bodyColsList.Add(new AutoSR_BQty(++pos, bodyTab1.address, false).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_PChassisNo(++pos, bodyTab1.address, false).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Rate(++pos, bodyTab1.address, false).colData);
            // The amount columns follow: gross 8, discount rate and discount 9 and 10, GMD 11, Av
            // 12, then rate and amount pairs for CGST, SGST, IGST and cess at 13 to 20, and Net at
            // 21.
            bodyTab1.bodyColsList.Add(new AutoSR_Gross(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_DiscRate(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Disc(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_GMD(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Av(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_CGSTRate(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_CGST(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_SGSTRate(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_SGST(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_IGSTRate(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_IGST(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_CessRate(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Cess(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Net(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_Narration(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_ChassisNos(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new AutoSR_EngineNos(++pos, bodyTab1.address).colData);
            // The last three grid columns are the hidden linked-data structs defined below, at
            // positions 25, 26 and 27.
            bodyTab1.bodyColsList.Add(new ASMLinkedVoucherNo(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new ASMLinkedRNo(++pos, bodyTab1.address).colData);
            bodyTab1.bodyColsList.Add(new ASMLinkedQty(++pos, bodyTab1.address).colData);

            // One grid tab is added, which makes BfdList non-empty for Functionality's Body block.
            // The returned object is the one passed in.
            configData.BfdList.Add(bodyTab1);
            return configData;
        }

        /// <summary>
        /// Produces at most two entries, the H2 block first and then the Body block, each only when
        /// its list is non-empty. With both lists empty it returns an empty list, not null. It
        /// reads only the counts, never the columns themselves.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _list = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                // All pendings and ledger postings go into this single object addressed to H2.
                ScreenLevelFunctionalityData _sld = new ScreenLevelFunctionalityData(0);
                _sld.address = FTabs.H2.ToString();
                // Both pending links read the same key column, Balance, and its sign picks
                // the source. A value above 0 links to sales order pendings and a value below 0 to
                // quotation pendings. A value of exactly 0 links to neither.
                TransPendingsData _item1 = new TransPendingsData(0);
                // Pendings are looked up by the voucher's branch (BranchId) and party account
                // (AccountId).
                _item1.PendingBranch = FCols.BranchId.ToString();
                _item1.PendingBase = FCols.AccountId.ToString();
                // Balance serves as both Key and PendingValue. The condition and its value are
                // stored as the strings from FConditions and "0".
                _item1.Key = FCols.Balance.ToString();
                _item1.Condition = FConditions.GreaterThan.ToString();
                _item1.ConditionValue = "0";
                _item1.PendingValue = FCols.Balance.ToString();
                // Convert.ToInt32 on the enum member gives its underlying number, which is what
                // PendingType holds.
                _item1.PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.SalesOrderPendings);
                _sld._screenLevelPendingsList.Add(_item1);

                // This matches the first link except for the LessThan condition and the
                // QuotationPendings type. So a Balance of 250 matches only the first link, and a
                // Balance of -250 only this one.
                TransPendingsData _item2 = new TransPendingsData(0);
                _item2.PendingBranch = FCols.BranchId.ToString();
                _item2.PendingBase = FCols.AccountId.ToString();
                _item2.Key = FCols.Balance.ToString();
                _item2.Condition = FConditions.LessThan.ToString();
                _item2.ConditionValue = "0";
                _item2.PendingValue = FCols.Balance.ToString();
                _item2.PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.QuotationPendings);
                _sld._screenLevelPendingsList.Add(_item2);

                // The five postings share the Date, BranchId and AccountId columns and name
                // ContraAccountId as primary contra. They differ in amount column, contra column
                // and TabId (Tab_5, then Tab_14 to Tab_17). In each one, Key and Credit name the
                // same column.
                FTransLedgerData ScreenLevelLedger1 = new FTransLedgerData(0);
                // This first posting takes its contra from RoundOffAcCaption, while the primary contra
                // stays the sales account (ContraAccountId).
                ScreenLevelLedger1.Key = FCols.Roundoff.ToString(); // Amount
                ScreenLevelLedger1.Date = FCols.Date.ToString(); //Date
                ScreenLevelLedger1.BranchId = FCols.BranchId.ToString(); //BranchCol
                ScreenLevelLedger1.AccountId = FCols.AccountId.ToString(); //Account Col
                ScreenLevelLedger1.ContraAccountId = FCols.RoundOffAcCaption.ToString(); //ContraAccountIdCol
                ScreenLevelLedger1.PryContraAccId = FCols.ContraAccountId.ToString(); //PryContraAccountIdCol
                ScreenLevelLedger1.Credit = FCols.Roundoff.ToString();
                // Each posting carries its own ledger tab id, and no two of the five share one.
                ScreenLevelLedger1.TabId = LedgerTabIds.Tab_5.ToString();
                _sld._screenLevelLedgerList.Add(ScreenLevelLedger1);

                FTransLedgerData ScreenLevelLedger2 = new FTransLedgerData(0);
                // The AV posting is the only one whose contra and primary contra are both
                // ContraAccountId, the Sales A/C column.
                ScreenLevelLedger2.Key = FCols.AV.ToString(); // Amount
                ScreenLevelLedger2.Date = FCols.Date.ToString(); //Date
                ScreenLevelLedger2.BranchId = FCols.BranchId.ToString(); //BranchCol
                ScreenLevelLedger2.AccountId = FCols.AccountId.ToString(); //Account Col
                ScreenLevelLedger2.ContraAccountId = FCols.ContraAccountId.ToString(); //ContraAccountIdCol
                ScreenLevelLedger2.PryContraAccId = FCols.ContraAccountId.ToString(); //PryContraAccountIdCol
                ScreenLevelLedger2.Credit = FCols.AV.ToString();
                ScreenLevelLedger2.TabId = LedgerTabIds.Tab_14.ToString();
                _sld._screenLevelLedgerList.Add(ScreenLevelLedger2);

                FTransLedgerData ScreenLevelLedger3 = new FTransLedgerData(0);
                ScreenLevelLedger3.Key = FCols.CGST.ToString(); // Amount
                ScreenLevelLedger3.Date = FCols.Date.ToString(); //Date
                ScreenLevelLedger3.BranchId = FCols.BranchId.ToString(); //BranchCol
                ScreenLevelLedger3.AccountId = FCols.AccountId.ToString(); //Account Col
                // The last three postings use CGST_IN_ACCOUNT, SGST_IN_ACCOUNT and IGST_IN_ACCOUNT as contra
                // accounts, each with its own amount column: CGST, SGST and IGST.
                ScreenLevelLedger3.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(); //ContraAccountIdCol
                ScreenLevelLedger3.PryContraAccId = FCols.ContraAccountId.ToString(); //PryContraAccountIdCol
                ScreenLevelLedger3.Credit = FCols.CGST.ToString();
                ScreenLevelLedger3.TabId = LedgerTabIds.Tab_15.ToString();
                _sld._screenLevelLedgerList.Add(ScreenLevelLedger3);

                FTransLedgerData ScreenLevelLedger4 = new FTransLedgerData(0);
                ScreenLevelLedger4.Key = FCols.SGST.ToString(); // Amount
                ScreenLevelLedger4.Date = FCols.Date.ToString(); //Date
                ScreenLevelLedger4.BranchId = FCols.BranchId.ToString(); //BranchCol
                ScreenLevelLedger4.AccountId = FCols.AccountId.ToString(); //Account Col
                ScreenLevelLedger4.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(); //ContraAccountIdCol
                ScreenLevelLedger4.PryContraAccId = FCols.ContraAccountId.ToString(); //PryContraAccountIdCol
                ScreenLevelLedger4.Credit = FCols.SGST.ToString();
                ScreenLevelLedger4.TabId = LedgerTabIds.Tab_16.ToString();
                _sld._screenLevelLedgerList.Add(ScreenLevelLedger4);

                FTransLedgerData ScreenLevelLedger5 = new FTransLedgerData(0);
                ScreenLevelLedger5.Key = FCols.IGST.ToString(); // Amount
                ScreenLevelLedger5.Date = FCols.Date.ToString(); //Date
                ScreenLevelLedger5.BranchId = FCols.BranchId.ToString(); //BranchCol
                ScreenLevelLedger5.AccountId = FCols.AccountId.ToString(); //Account Col
                ScreenLevelLedger5.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(); //ContraAccountIdCol
                ScreenLevelLedger5.PryContraAccId = FCols.ContraAccountId.ToString(); //PryContraAccountIdCol
                ScreenLevelLedger5.Credit = FCols.IGST.ToString();
                ScreenLevelLedger5.TabId = CalroVio.Enums.LedgerTabIds.Tab_17.ToString();
                _sld._screenLevelLedgerList.Add(ScreenLevelLedger5);
                _list.Add(_sld);
            }

            if (configData.BfdList.Count() > 0)
            {
                // The stock posting goes into a separate object addressed to Body, not into the H2
                // object.
                ScreenLevelFunctionalityData _sld = new ScreenLevelFunctionalityData(0);
                _sld.address = FTabs.Body.ToString();
                // One stock posting per grid row on Body. The vehicle model is used as the
                // barcode and the colour as the rack, so stock is tracked per model and colour in
                // the header bin.
                FTransStockLedgerData stockLedger = new FTransStockLedgerData(0);
                stockLedger.BinId = AutoSR_TransCols.BinId.ToString();
                // Qty serves as both Key and InputQty.
                stockLedger.Key = AutoSR_TransCols.Qty.ToString();
                stockLedger.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedger.InputQty = AutoSR_TransCols.Qty.ToString();
                stockLedger.InputQtyTabName = FTabs.Body.ToString();
                stockLedger.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                stockLedger.RackIdTabName = FTabs.Body.ToString();
                // Tab_4 is the stock ledger tab. Valuation postings are turned on, with the rate
                // taken from the grid's Rate column.
                stockLedger.TabId = StockLedgerTabIds.Tab_4.ToString();
                stockLedger.Rate = AutoSR_TransCols.Rate.ToString();
                stockLedger.RateTabName = FTabs.Body.ToString();
                stockLedger.RequiredStockValuationPostings = true;
                _sld._screenLevelStockLedgerList.Add(stockLedger);
                // This block is appended after the H2 block, so when both exist it is second in
                // the list.
                _list.Add(_sld);
            }

            return _list;
        }
    }

    /// <summary>
    /// Hidden read-only grid column for the linked source voucher's TransId, held as a master.
    /// </summary>
    public struct ASMLinkedVoucherNo
    {
        /// <summary>
        /// Built once in the constructor. Callers read it right away through new
        /// ASMLinkedVoucherNo(...).colData.
        /// </summary>
        public TransColumnPropertiesData colData;

        public ASMLinkedVoucherNo(int position, string address)
        {
            // The grid column and the table column share the name LinkedTransId. Its type is
            // Combo, unlike the INT and DECIMAL types of the other two structs.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.Combo.ToString(),
                TableName = AutoSR_Tables.FLinkedDataSetoff.ToString(),
                TableColumnName = AutoSR_TransCols.LinkedTransId.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// A hidden read-only integer grid column for the linked RNo, mapped to the FLinkedDataSetoff
    /// column of the same name.
    /// </summary>
    public struct ASMLinkedRNo
    {
        /// <summary>
        /// Filled by the constructor and read by callers right away through .colData.
        /// </summary>
        public TransColumnPropertiesData colData;

        public ASMLinkedRNo(int position, string address)
        {
            // ColumnName and TableColumnName are both LinkedRNo, so the grid name and the table
            // name match.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.INT.ToString(),
                TableName = AutoSR_Tables.FLinkedDataSetoff.ToString(),
                TableColumnName = AutoSR_TransCols.LinkedRNo.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Hidden read-only grid column for the linked quantity. The grid column is Qty, but it
    /// maps to the PendingSetoffValue column of FLinkedDataSetoff. Renaming either side breaks that
    /// mapping.
    /// </summary>
    public struct ASMLinkedQty
    {
        /// <summary>
        /// Filled by the constructor and read by callers through .colData.
        /// </summary>
        public TransColumnPropertiesData colData;

        public ASMLinkedQty(int position, string address)
        {
            // ColumnName comes from FCols, not from AutoSR_TransCols as in the other two structs,
            // and its type is DECIMAL.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.DECIMAL.ToString(),
                TableName = AutoSR_Tables.FLinkedDataSetoff.ToString(),
                TableColumnName = AutoSR_TransCols.PendingSetoffValue.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
}
