/*
 * Fills a transaction configuration object with a voucher screen layout (grid sizes, header,
 * summary and option columns, and a vehicle line grid), then derives the pending, account ledger
 * and stock ledger rules that point at those columns. The constructor keeps only the context-menu
 * handler that the line grid's menu items are bound to. GetSystemDefinedColumns must run before
 * Functionality on the same configData. Functionality builds entries only for header and body
 * lists that are non-empty, and it takes the voucher-level address from the first header group.
 * Both methods change or read the caller's objects and keep no state of their own.
 */
#region System
using System;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Generic;
using AutoSR_TransCols = PelbeRio.ShowRoom.AutoSR_TransCols;
using LandevelMenuItemData = FI_SessionLib.Constants.LandevelMenuItemData;
#endregion
#region NameSpaces-#2
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;
using FTransFeaturesData = FI_TransDesigner.TransData.FTransFeaturesData;
using HFD = FI_TransDesigner.TransData.HFD;
using BFD = FI_TransDesigner.TransData.BFD;
using IFContextMenu = FI_TransDesigner.Rules.IFContextMenu;
using CustomMenuItem = FI_TransDesigner.Helpers.CustomMenuItem;
using SRHelper = PelbeRio.ShowRoom.SRHelper;
using ScreenLevelFunctionalityData = FI_TransDesigner.TransData.ScreenLevelFunctionalityData;
using TransPendingsData = FI_TransDesigner.TransData.TransPendingsData;
using FTransLedgerData = FI_TransDesigner.TransData.FTransLedgerData;
using FTransStockLedgerData = FI_TransDesigner.TransData.FTransStockLedgerData;
using FIDocumentAttachment = FI_TransDesigner.Helpers.FIDocumentAttachment;
#endregion

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VehiclePRDesignUC
    {
        //Fields
        IFContextMenu _icontextMenu;
        public AutoSR_VehiclePRDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast leaves the field null instead of throwing when obj does not implement
            // IFContextMenu. That value is passed unchanged to both CustomMenuItem objects built
            // for the body grid.
            this._icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Adds to configData in place and returns that same instance. Nothing is cleared first, so
        /// calling it twice on one object appends every layout row, column, group and grid a second
        /// time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // A fixed code is stored as the screen's default; nothing in this class reads it back.
            configData.DefaultVS = "VPR";

            // Three layout rows with heights 35, 15 and 50, which add up to 100. The groups below
            // choose their place through their own RowDefinitions and ColumnDefinitions numbers,
            // for example 0 for Header and 2 for the body.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            // Two layout columns of width 70 and 30, which also add up to 100. Header uses column
            // 0, Summary uses column 1, and the body sets ColSpan to 2, matching the two columns
            // defined here.
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #region Header
            // Each HFD is one header group, and its address string is what ties every column added
            // below to that group.
            var hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.ColumnDefinitions = 0;
            hfdHeader.address = FTabs.Header.ToString();

            // The same counter i numbers every header, summary and option column, so ids run on
            // across all three groups. Date gets 1, Remarks 28, the first summary column CDCharges
            // 29, HCess 43 and Pay 44.
            int i = 0;
            configData.HeaderColsList.Add(new SRHelper.AutoSR_Date(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_BranchId(++i, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_LocationId(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_BinId(++i, hfdHeader.address).colData);
            // The column is built into a local before it is added. Its group id comes from
            // converting the MstTypeGroups value to an integer.
            TransColumnPropertiesData fiAccount = new FIAccount(++i, hfdHeader.address, true, Convert.ToInt32(MstTypeGroups.ACwundered), true).colData;
            configData.HeaderColsList.Add(fiAccount);
            // Both branches build the same Purchase A/C contra column and differ only in the
            // account group id passed to it. Each branch takes one number from i, so later ids do
            // not depend on this setting.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++i, hfdHeader.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++i, hfdHeader.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.CPairs)).colData);
            }
            // The tax, cess and round-off account columns follow the party and contra accounts in
            // a fixed order. Inserting or moving any header column shifts the number of every
            // column after it.
            configData.HeaderColsList.Add(new FICGSTInAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_AgainstTransId(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_SInvNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_SInvNoFill(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_PriceListId(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_SInvRefBNo(++i, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_SInvRefBDate(++i, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_SInvNoDate(++i, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_Reason(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_Comments(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hfdHeader.address).colData);

            //Summary
            var hfdSummary = new HFD(0);
            hfdHeader.RowDefinitions = 0;
            // The Summary group sits in layout column 1, beside the Header group in column 0.
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            // Summary columns are bound to the H1 address, so the totals from CDCharges to HCess
            // (ids 29 to 43) land in this group and not in Header.
            hfdSummary.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FICDCharges(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new SRHelper.AutoSR_HCess(++i, hfdSummary.address).colData);

            //Collection
            var hfdCollection = new HFD(0);
            hfdCollection.RowDefinitions = 0;
            hfdCollection.ColumnDefinitions = 1;
            hfdCollection.GBName = "Collection";
            hfdCollection.address = FTabs.H2.ToString();

            //Options
            var hfdOptions = new HFD(0);
            // The Options group gets only an address, H0; its row and column numbers are not set
            // here.
            hfdOptions.address = FTabs.H0.ToString();
            {
                // The braces only open a scope. Option ids continue from 44: Pay 44,
                // ChargesDeductions 45, BillsAdjustment 46.
                configData.HeaderColsList.Add(new FIPay(++i, hfdOptions.address).colData);
                configData.HeaderColsList.Add(new FIChargesDeductions(++i, hfdOptions.address).colData);
                configData.HeaderColsList.Add(new FIBillsAdjustment(++i, hfdOptions.address).colData);
                // DocumentAttachment is added only when the session's DocumentStatus is true, so
                // the later ids depend on it. Inclusive and SendWhatsappmsg get 47 and 48 without
                // it, and 48 and 49 with it.
                if (LoginUserSession.DocumentStatus)
                {
                    configData.HeaderColsList.Add(new FIDocumentAttachment(++i, hfdOptions.address).colData);
                }
                configData.HeaderColsList.Add(new FIInclusive(++i, hfdOptions.address).colData);
                configData.HeaderColsList.Add(new SendWhatsappmsg(++i, hfdOptions.address).colData);
            }

            // Groups are listed as Options, Header, Summary. Functionality reads
            // HfdList[0].address, so if the list started empty the voucher-level entries get the
            // Options address H0. Reordering these adds changes that address.
            configData.HfdList.Add(hfdOptions);
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdSummary);

            #endregion

            #region Body
            // There is one body grid; its columns are tied to it through the Body address set
            // here.
            BFD bfdBody1 = new BFD(1);
            bfdBody1.TabName = "Vehicle Model";
            bfdBody1.RequiredFooter = 1;
            bfdBody1.address = FTabs.Body.ToString();

            #region Custom events
            // Both menu items share the handler kept by the constructor and the body address. Only
            // the second sets a Header text here.
            CustomMenuItem deleteCMS = new CustomMenuItem(this._icontextMenu, "Delete") { address = bfdBody1.address };
            CustomMenuItem deleteinvalidCMS = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows") { address = bfdBody1.address, Header = "Delete Invalid Rows" };
            // Replaces any menu list on the body with exactly these two items, in this order.
            bfdBody1._menuItemsList = new CustomMenuItem[] { deleteCMS, deleteinvalidCMS };
            bfdBody1.RowDefinitions = 2;
            bfdBody1.ColSpan = 2;
            #endregion

            // Having a grid in BfdList is what makes Functionality add the item-level stock ledger
            // entry.
            configData.BfdList.Add(bfdBody1);            
            // Each body column takes its index from the current list count, so numbering starts at
            // 0, unlike the header's 1. VehicleModelId gets 0, ColorId 1, VehicleTypeId 2, and
            // ASMLinkedQty 26 as the 27th column.
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_VehicleModelId(bfdBody1.bodyColsList.Count(), bfdBody1.address, true).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_ColorId(bfdBody1.bodyColsList.Count(), bfdBody1.address, true).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_VehicleTypeId(bfdBody1.bodyColsList.Count(), bfdBody1.address, true, true).colData);
            bfdBody1.bodyColsList.Add(new FIProductHSN(bfdBody1.bodyColsList.Count(), bfdBody1.address, true).colData);
            // BQty, PChassisNo and Rate pass false where the first columns pass true. The stock
            // ledger rule in Functionality names Qty, Rate, VehicleModelId and VehicleColorId of
            // this grid through AutoSR_TransCols.
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_BQty(bfdBody1.bodyColsList.Count(), bfdBody1.address, false).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_PChassisNo(bfdBody1.bodyColsList.Count(), bfdBody1.address, false).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Rate(bfdBody1.bodyColsList.Count(), bfdBody1.address, false).colData);
            // Amount columns follow in a fixed order, from Gross through the discount, GST and
            // cess pairs to Net. Inserting one shifts the index of every later column.
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Gross(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_DiscRate(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Disc(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_GMD(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Av(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_CGSTRate(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_CGST(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_SGSTRate(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_SGST(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_IGSTRate(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_IGST(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_CessRate(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Cess(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Net(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_Narration(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            // ChassisNos and EngineNos come after Narration at 22 and 23, and the three ASMLinked
            // columns close the list at indexes 24 to 26.
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_ChassisNos(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new SRHelper.AutoSR_EngineNos(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new ASMLinkedVoucherNo(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new ASMLinkedRNo(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            bfdBody1.bodyColsList.Add(new ASMLinkedQty(bfdBody1.bodyColsList.Count(), bfdBody1.address).colData);
            
            #endregion

            // Returns the same object that was passed in, now holding the layout rows and columns,
            // the three header groups and the body grid.
            return configData;
        }

        /// <summary>
        /// Turns the filled configuration into at most two functionality entries. One holds
        /// voucher-level pendings and ledgers when HfdList has groups, and one holds the stock
        /// ledger when BfdList has grids. With both lists empty it returns an empty list, and it
        /// reads only the list counts and HfdList[0].address.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> CallerslevelFunctionality = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                // This one entry collects both pending rules and all five ledger rules, and it is
                // added to the result only after they are all in.
                var HfdVoucherEntryLevelFunctionality = new ScreenLevelFunctionalityData(0);

                //***************** Pendings **************
                #region FIPendings

                TransPendingsData pendingData_pr = new TransPendingsData(0);
                // Both pending rules track Qty per BranchId and AccountId and differ only in
                // Condition and PendingType. This one uses Equalto against the string "0" with
                // FPurchaseOrders; the next uses NotEqualto against "0" with FPurchaseWOrders.
                pendingData_pr.PendingBranch = FCols.BranchId.ToString();
                pendingData_pr.PendingBase = FCols.AccountId.ToString();
                pendingData_pr.Key = FCols.Qty.ToString();
                pendingData_pr.Condition = FConditions.Equalto.ToString();
                pendingData_pr.ConditionValue = "0";
                pendingData_pr.PendingValue = FCols.Qty.ToString();
                pendingData_pr.PendingType = Convert.ToInt32(PendingType.FPurchaseOrders);

                // The address is written again before each later add with the same value, taken
                // from the first header group.
                HfdVoucherEntryLevelFunctionality.address = configData.HfdList[0].address;
                HfdVoucherEntryLevelFunctionality._screenLevelPendingsList.Add(pendingData_pr);

                TransPendingsData pendingData_pw = new TransPendingsData(0);
                pendingData_pw.PendingBranch = FCols.BranchId.ToString();
                pendingData_pw.PendingBase = FCols.AccountId.ToString();
                pendingData_pw.Key = FCols.Qty.ToString();
                pendingData_pw.Condition = FConditions.NotEqualto.ToString();
                pendingData_pw.ConditionValue = "0";
                pendingData_pw.PendingValue = FCols.Qty.ToString();
                pendingData_pw.PendingType = Convert.ToInt32(PendingType.FPurchaseWOrders);

                HfdVoucherEntryLevelFunctionality.address = configData.HfdList[0].address;
                HfdVoucherEntryLevelFunctionality._screenLevelPendingsList.Add(pendingData_pw);

                #endregion

                //Ledger properties
                #region FIFTSL

                FTransLedgerData ledgerData_pr = new FTransLedgerData(0);
                // Each ledger rule uses one column as both Key and Debit, and takes date, branch
                // and party account from the header columns. Here AccTag1 posts against
                // ContraAccountId under the PurchaseBill tab, with SContraAccountId as the primary
                // contra.
                ledgerData_pr.Key = FCols.AccTag1.ToString();
                ledgerData_pr.Date = FCols.Date.ToString();
                ledgerData_pr.BranchId = FCols.BranchId.ToString();
                ledgerData_pr.AccountId = FCols.AccountId.ToString();
                ledgerData_pr.ContraAccountId = FCols.ContraAccountId.ToString();
                ledgerData_pr.PryContraAccId = FCols.SContraAccountId.ToString();
                ledgerData_pr.Debit = FCols.AccTag1.ToString();
                ledgerData_pr.TabId = LedgerTabIds.PurchaseBill.ToString();

                HfdVoucherEntryLevelFunctionality.address = configData.HfdList[0].address;
                HfdVoucherEntryLevelFunctionality._screenLevelLedgerList.Add(ledgerData_pr);

                // Four freight rules follow the same pattern with AccTag16, 18, 20 and 22. They
                // differ in the contra column: SContraAccountId for the taxable amount, then the
                // IGST, SGST and CGST input account columns.
                FTransLedgerData ledgerData_frttaxableamount = new FTransLedgerData(0);
                ledgerData_frttaxableamount.Key = FCols.AccTag16.ToString();
                ledgerData_frttaxableamount.Date = FCols.Date.ToString();
                ledgerData_frttaxableamount.BranchId = FCols.BranchId.ToString();
                ledgerData_frttaxableamount.AccountId = FCols.AccountId.ToString();
                ledgerData_frttaxableamount.ContraAccountId = FCols.SContraAccountId.ToString();
                ledgerData_frttaxableamount.PryContraAccId = FCols.SContraAccountId.ToString();
                ledgerData_frttaxableamount.Debit = FCols.AccTag16.ToString();
                ledgerData_frttaxableamount.TabId = LedgerTabIds.FreightTaxableAmount.ToString();
                HfdVoucherEntryLevelFunctionality._screenLevelLedgerList.Add(ledgerData_frttaxableamount);

                FTransLedgerData ledgerData_frtigst = new FTransLedgerData(0);
                ledgerData_frtigst.Key = FCols.AccTag18.ToString();
                ledgerData_frtigst.Date = FCols.Date.ToString();
                ledgerData_frtigst.BranchId = FCols.BranchId.ToString();
                ledgerData_frtigst.AccountId = FCols.AccountId.ToString();
                ledgerData_frtigst.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                ledgerData_frtigst.PryContraAccId = FCols.SContraAccountId.ToString();
                ledgerData_frtigst.Debit = FCols.AccTag18.ToString();
                ledgerData_frtigst.TabId = LedgerTabIds.FreightIGST.ToString();
                HfdVoucherEntryLevelFunctionality._screenLevelLedgerList.Add(ledgerData_frtigst);

                FTransLedgerData ledgerData_frtsgst = new FTransLedgerData(0);
                ledgerData_frtsgst.Key = FCols.AccTag20.ToString();
                ledgerData_frtsgst.Date = FCols.Date.ToString();
                ledgerData_frtsgst.BranchId = FCols.BranchId.ToString();
                ledgerData_frtsgst.AccountId = FCols.AccountId.ToString();
                ledgerData_frtsgst.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                ledgerData_frtsgst.PryContraAccId = FCols.SContraAccountId.ToString();
                ledgerData_frtsgst.Debit = FCols.AccTag20.ToString();
                ledgerData_frtsgst.TabId = LedgerTabIds.FreightSGST.ToString();

                HfdVoucherEntryLevelFunctionality._screenLevelLedgerList.Add(ledgerData_frtsgst);

                FTransLedgerData ledgerData_frtcgst = new FTransLedgerData(0);
                ledgerData_frtcgst.Key = FCols.AccTag22.ToString();
                ledgerData_frtcgst.Date = FCols.Date.ToString();
                ledgerData_frtcgst.BranchId = FCols.BranchId.ToString();
                ledgerData_frtcgst.AccountId = FCols.AccountId.ToString();
                ledgerData_frtcgst.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                ledgerData_frtcgst.PryContraAccId = FCols.SContraAccountId.ToString();
                ledgerData_frtcgst.Debit = FCols.AccTag22.ToString();
                ledgerData_frtcgst.TabId = LedgerTabIds.FreightCGST.ToString();

                HfdVoucherEntryLevelFunctionality._screenLevelLedgerList.Add(ledgerData_frtcgst);
                #endregion

                CallerslevelFunctionality.Add(HfdVoucherEntryLevelFunctionality);
            }

            if (configData.BfdList.Count > 0)
            {
                // This item-level entry carries one stock ledger rule and is addressed to the Body
                // tab.
                ScreenLevelFunctionalityData HfdItemLevelFunctionality = new ScreenLevelFunctionalityData(0);

                // Stock Ledger properties
                #region FIFTSL

                FTransStockLedgerData stockLedgerData_bref = new FTransStockLedgerData(0);
                // BinId is given without a tab name, while every other column named in this rule
                // is paired with the Body tab.
                stockLedgerData_bref.BinId = FCols.BinId.ToString();
                // Stock moves by Qty, which is used both as the key and as the posted
                // quantity for each vehicle line.
                stockLedgerData_bref.Key = AutoSR_TransCols.Qty.ToString();
                // Each line's VehicleModelId is passed as the barcode and its VehicleColorId as
                // the rack, so the stock rule identifies items by model and colour columns of the
                // body grid.
                stockLedgerData_bref.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stockLedgerData_bref.BarcodeIdTabName = FTabs.Body.ToString(); ;
                stockLedgerData_bref.OutputQty = AutoSR_TransCols.Qty.ToString();
                stockLedgerData_bref.OutputQtyTabName = FTabs.Body.ToString(); ;
                stockLedgerData_bref.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                stockLedgerData_bref.RackIdTabName = FTabs.Body.ToString();
                // The rule is posted under the Purchase stock tab, takes Rate from the body, and
                // has stock valuation postings switched on.
                stockLedgerData_bref.TabId = StockLedgerTabIds.Purchase.ToString();
                stockLedgerData_bref.Rate = AutoSR_TransCols.Rate.ToString();
                stockLedgerData_bref.RateTabName = FTabs.Body.ToString(); ;
                stockLedgerData_bref.RequiredStockValuationPostings = true;

                HfdItemLevelFunctionality._screenLevelStockLedgerList.Add(stockLedgerData_bref);

                #endregion

                // This uses the Body tab name directly instead of reading bfdBody1.address;
                // GetSystemDefinedColumns stores the same string there.
                HfdItemLevelFunctionality.address = FTabs.Body.ToString();

                CallerslevelFunctionality.Add(HfdItemLevelFunctionality);
            }
            // The result lists the voucher-level entry first, when present, and then the
            // item-level entry.
            return CallerslevelFunctionality;
        }
    }
}
