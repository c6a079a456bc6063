/*
 * Builds the layout and posting rules for a purchase voucher screen in the transaction designer.
 * The constructor records whether the menu item, or its base menu item, is the PV-against-MR kind.
 * GetSystemDefinedColumns fills a FTransFeaturesData with grid sizes, three header groups and one
 * product body grid. Functionality reads those filled HfdList and BfdList entries and the header
 * data. It returns pending rules and party ledger lines for the header, and stock postings for the
 * body. Call GetSystemDefinedColumns before Functionality, because Functionality only emits
 * entries for lists that are already non-empty.
 */
namespace BrasaVio.Transactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    using FI_TransDesigner.Rules;
    using FI_SessionLib.Constants;
    using BrasaVio.Transactions;
    using TellaDex.Helpers;
    using CalroVio.Enums;
    using BrasaVio;

    public class FMCGPVDesign
    {
        /// <summary>
        /// Set with an "as" cast, so it is null when the passed object does not implement
        /// IFContextMenu. Both body context menu items receive this value.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only in the PV-against-MR branch of Functionality, where it is passed to
        /// TransConfigHelper to get the barcode types.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Holds either 0 or the PVAgainstMR id. The constructor sets it, and Functionality uses it
        /// to choose between stock ledger postings and stock valuation postings for the body.
        /// </summary>
        int pvAginstMRmenuItemId;
        /// <summary>
        /// Its IntegrationTypeValidation result decides whether the extra exchange-rate header
        /// columns and ZRA body columns are added.
        /// </summary>
        ZRAHelper _zraHelp = new ZRAHelper();

        /// <summary>
        /// The base menu item id is checked before the menu item's own id. Example: BaseMenuItemId
        /// 0 and MenuItemId PVAgainstMR sets the flag through the second check. A positive
        /// BaseMenuItemId of another kind still falls through to the MenuItemId check. A null
        /// fmData throws at the first property read.
        /// </summary>
        public FMCGPVDesign(Object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            // The explicit zero is the value Functionality treats as a plain purchase voucher.
            pvAginstMRmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMR)))
                {
                    pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PVAgainstMR);
                    // The early return skips the MenuItemId check, since the flag is already set.
                    return;
                }
            }
            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMR)))
            {
                pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PVAgainstMR);
            }
        }

        /// <summary>
        /// Mutates and returns the same configData instance. Every list here is appended to, so
        /// calling this twice on one object duplicates all rows, columns and groups. The voucher
        /// kind is taken from the menuItemId argument, not from the flag set in the constructor.
        /// </summary>
        public FI_TransDesigner.TransData.FTransFeaturesData GetSystemDefinedColumns(FI_TransDesigner.TransData.FTransFeaturesData configData, int menuItemId)
        {
            // Transaction Features

            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OpenningStock)))
            {
                // Opening stock, PV against MR and every other id each get their own default
                // voucher series code. Anything unmatched falls to "PV".
                configData.DefaultVS = "OS";
            }
            else if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMR)))
            {
                configData.DefaultVS = "PVAMR";
            }
            else
            {
                configData.DefaultVS = "PV";
            }

            CalveRel.Constants.TransConfigDesignData nd;

            // Grid Rows

            nd = new CalveRel.Constants.TransConfigDesignData();
            // The three row heights 35, 15 and 50 add up to 100.
            nd.Row = 0;
            nd.RowHeight = 35;
            configData.DesignList.Add(nd);

            nd = new CalveRel.Constants.TransConfigDesignData();
            nd.Row = 1;
            nd.RowHeight = 15;
            configData.DesignList.Add(nd);

            nd = new CalveRel.Constants.TransConfigDesignData();
            nd.Row = 2;
            nd.RowHeight = 50;
            configData.DesignList.Add(nd);

            // Grid Columns

            nd = new CalveRel.Constants.TransConfigDesignData();
            // The two column widths 70 and 30 also add up to 100. The body grid's ColSpan of 2
            // below matches these two columns.
            nd.Col = 0;
            nd.ColWidth = 70;
            configData.DesignList.Add(nd);

            nd = new CalveRel.Constants.TransConfigDesignData();
            nd.Col = 1;
            nd.ColWidth = 30;
            configData.DesignList.Add(nd);

            // Header Design

            FI_TransDesigner.TransData.HFD hfd = new FI_TransDesigner.TransData.HFD(0);
            // First header group, placed at tab address H0. Its columns are not stored on the hfd
            // itself. They go into the shared HeaderColsList, tagged with this address.
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.H0.ToString();

            // Header Columns

            int childIndex = 0;
            // childIndex uses "+= 1" inside the call, so the date column gets index 1 and branch
            // gets 2. This one counter runs through all three header groups, so indexes keep
            // rising across groups instead of restarting per group.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(childIndex += 1, hfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // childIndex is passed by value and is not reassigned from the result. Whatever
                // columns this call adds, the location column that follows still takes index 3.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, childIndex));
            }

            configData.HeaderColsList.Add(new FMCGLocation(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(childIndex += 1, hfd.address).colData);

            // The party account column is created here, with index 5, and restricted to the
            // SundryCreditors group. It is added to the list only after the six party detail
            // columns (indexes 6 to 11), so its list position differs from its index.
            var party = new TellaDex.Helpers.FIAccount(childIndex += 1, hfd.address, true, Convert.ToInt32(MstTypeGroups.SundryCreditors)).colData;

            configData.HeaderColsList.Add(new FMCGPartyBalance(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd1(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd2(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyEmail(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyMobile(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyGST(childIndex += 1, hfd.address).colData);

            // For opening stock the party becomes optional, and its lookup group is switched to
            // OpeningStock. This runs before the party is added, so the added column already
            // carries the change.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OpenningStock)))
            {
                party.IsRequired = false;
                party.MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(MstTypeGroups.OpeningStock) };
            }

            configData.HeaderColsList.Add(party);

            // The contra account is captioned "Purchase A/C" and restricted to the
            // PurchaseAccounts group. Its id is the ContraAccountId that every ledger line in
            // Functionality uses as its primary contra account.
            configData.HeaderColsList.Add(new FMCGContraAccount(childIndex += 1, hfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmountFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPercentage(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPersFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmountFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(childIndex += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new FMCGOtherInfo1(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(childIndex += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(childIndex += 1, hfd.address).colData);

            // Copy Buttons

            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(childIndex += 1, hfd.address).colData);
            // The fill column follows its copy column with the next index, the same pairing used
            // by the discount percentage and amount columns above.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(childIndex += 1, hfd.address).colData);

            // Remarks

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(childIndex += 1, hfd.address).colData);
            // Still part of the H0 header group. The group itself is registered on the next line,
            // after all its columns.
            configData.HeaderColsList.Add(new FMCGProductGroupId(childIndex += 1, hfd.address).colData);

            // HfdList[0] is this header group, which Functionality takes as the address for the
            // ledger and pending rules.
            configData.HfdList.Add(hfd);

            // Summary Design

            hfd = new FI_TransDesigner.TransData.HFD(0);
            // A new HFD replaces the local reference only, so the header group already in HfdList
            // is unchanged. Unlike the header, this group sets ColumnDefinitions to 1.
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 1;
            hfd.GBName = "Summary";

            hfd.address = FTabs.H1.ToString();

            // Summary columns continue the shared childIndex, so their indexes follow the last
            // header column. The net assessable value and tax totals listed here sit beside the
            // per-row AV, CGST, SGST, IGST and cess columns in the body.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDCharges(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDDeductions(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDTotalCharges(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAdjusted(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIPayments(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBalance(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPAV(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPCGST(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPSGST(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPIGST(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPCess(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPCessPer1KAmount(childIndex += 1, hfd.address).colData);

            // This is the second entry in HfdList, at address H1.
            configData.HfdList.Add(hfd);

            // Balance And Other Design

            hfd = new FI_TransDesigner.TransData.HFD(0);
            // Only the address is set for this third group. Its name and row and column
            // definitions stay at whatever HFD(0) gives them.
            hfd.address = FTabs.H2.ToString();

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIPay(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIChargesDeductions(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(childIndex += 1, hfd.address).colData);
            // The document attachment column exists only while LoginUserSession.DocumentStatus is
            // true. When it is false, every later column in this group takes an index one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(childIndex += 1, hfd.address).colData);
            }
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDonotPostLedger(childIndex += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new FMCGIneligibleITC(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGHSNTaxSummary(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGGenerateBatch(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCalculateAllDiscByGross(childIndex += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(childIndex += 1, hfd.address).colData);


            // This is the third and last header group, H2. HfdList ends up with three entries
            // whenever this method runs on an empty list.
            configData.HfdList.Add(hfd);

            // Body Design

            FI_TransDesigner.TransData.BFD bfd = new FI_TransDesigner.TransData.BFD(1);
            // The single body grid for product rows. Its address is FTabs.Body, the same address
            // Functionality gives the body entry.
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;

            // Both menu items get the same context menu owner and the body address. Only the
            // second gets an explicit caption. The array below is sized exactly for these two.
            FI_TransDesigner.Helpers.CustomMenuItem menuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Delete");
            menuItem.address = bfd.address;

            FI_TransDesigner.Helpers.CustomMenuItem menuItem1 = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuItem1.address = bfd.address;
            menuItem1.Header = "Delete Invalid Rows";

            bfd._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[2];
            bfd._menuItemsList[0] = menuItem;
            bfd._menuItemsList[1] = menuItem1;

            // Body Columns

            int childIndex2 = 0;
            // childIndex2 is a separate counter for the body, so body column indexes restart at 1
            // and never follow the header indexes.
            bfd.RequiredDefaultRow = 1;

            // With product aliases enabled, the alias column takes index 1 and every later body
            // column shifts up by one.
            if (LoginUserOptions.EnableProductAlias)
            {
                bfd.bodyColsList.Add(new AccProductAlias(childIndex2 += 1, bfd.address).colData);
            }

            bfd.bodyColsList.Add(new FMCGFIProduct(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGBatchNo(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGBatchBalQty(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(childIndex2 += 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGProductCF(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new FMCGTransMFGDate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGTransExpDate(childIndex2 += 1, bfd.address).colData);

            // Opening stock leaves out the six pending-voucher columns. Every body column from the
            // case quantity on then takes an index six lower than in a normal voucher.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.OpenningStock)))
            {
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(childIndex2 += 1, bfd.address).colData);
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(childIndex2 += 1, bfd.address).colData);
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(childIndex2 += 1, bfd.address).colData);
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(childIndex2 += 1, bfd.address).colData);
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(childIndex2 += 1, bfd.address).colData);
                bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(childIndex2 += 1, bfd.address).colData);
            }

            // The case and piece quantity columns added here are the CaseQty and PieceQty that
            // both stock posting branches in Functionality read as input quantities.
            bfd.bodyColsList.Add(new FMCGCQty(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPQty(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGQtyInBu(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new FMCGCFreeQty(childIndex2 += 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGPFreeQty(childIndex2 += 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGFreeQtyInBu(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCPTotalQty(childIndex2 += 1, bfd.address).colData);

            // CaseRate and PieceRate are read by the plain voucher stock ledger. The PV-against-MR
            // branch reads only CaseRate.
            bfd.bodyColsList.Add(new FMCGCRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGPRate(childIndex2 += 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FMCGLPCaseRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLPPieceRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLSCaseRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGLSPieceRate(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new FMCGGross(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRP(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGMRPAmount(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new DiscRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new DiscPerPiece(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new Disc(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new AddlDiscRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new AddlDisc(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new FMCGSplDiscRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGSplDisc(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(childIndex2 += 1, bfd.address).colData);
            // AV is the value that Functionality posts as the party credit against the purchase
            // contra account.
            bfd.bodyColsList.Add(new AV(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new CGSTRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new SGSTRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new IGSTRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new FMCGCessRate(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCess(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KQty(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGCessPer1KAmount(childIndex2 += 1, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(childIndex2 += 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FMCGFINarration(childIndex2 += 1, bfd.address).colData);

            // ZRA Integration For Purchase Types

            if (_zraHelp.IntegrationTypeValidation())
            {
                // This receives the current body column list rather than childIndex2, and whatever
                // it returns is appended after the narration column.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address,
                                                                     bfd.bodyColsList));
            }

            // The body grid is added only after all its columns and the ZRA columns are in place.
            configData.BfdList.Add(bfd);

            return configData;
        }

        /// <summary>
        /// Returns zero, one or two entries. The header entry needs a non-empty HfdList and
        /// FreezeLedgerPostings not true. The body entry needs a non-empty BfdList.
        /// pvAginstMRmenuItemId is only ever 0 or PVAgainstMR, so one of the two body branches
        /// always runs. Empty lists give an empty result.
        /// </summary>
        internal List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> Functionality(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenLevelFunctionalitydatalist = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                // A true freeze flag skips all header pendings and ledger lines, and the body
                // entry is still built.
                if (configData._headerData.GetBooleanTValue(FCols.FreezeLedgerPostings.ToString()) == false)
                {
                    FI_TransDesigner.TransData.ScreenLevelFunctionalityData screenLevelFunctionality = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                    // HfdList[0] is the first group added in GetSystemDefinedColumns, the header
                    // group at H0.
                    screenLevelFunctionality.address = configData.HfdList[0].address;

                    // The two pending rules are complementary on BillValue against "0". A bill of
                    // 1180 matches NotEqual and becomes a Credit pending. A bill of 0 matches
                    // Equal and becomes a ZeroPendings entry. Both are keyed by branch and party
                    // account.
                    FI_TransDesigner.TransData.TransPendingsData pendings = new FI_TransDesigner.TransData.TransPendingsData(0);
                    pendings.PendingBranch = FCols.BranchId.ToString();
                    pendings.PendingBase = FCols.AccountId.ToString();
                    pendings.Key = FCols.BillValue.ToString();
                    pendings.Condition = FConditions.NotEqual.ToString();
                    pendings.ConditionValue = "0";
                    pendings.PendingValue = FCols.BillValue.ToString();
                    pendings.PendingType = Convert.ToInt32(PendingType.Credit);
                    screenLevelFunctionality._screenLevelPendingsList.Add(pendings);

                    // The variable is reused for a new object, so the first rule already in the
                    // list stays unchanged.
                    pendings = new FI_TransDesigner.TransData.TransPendingsData(0);
                    pendings.PendingBranch = FCols.BranchId.ToString();
                    pendings.PendingBase = FCols.AccountId.ToString();
                    pendings.Key = FCols.BillValue.ToString();
                    pendings.Condition = FConditions.Equal.ToString();
                    pendings.ConditionValue = "0";
                    pendings.PendingValue = FCols.BillValue.ToString();
                    pendings.PendingType = Convert.ToInt32(PendingType.ZeroPendings);
                    screenLevelFunctionality._screenLevelPendingsList.Add(pendings);

                    FI_TransDesigner.TransData.FTransLedgerData ledger = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    // The party is credited with the assessable value against the purchase contra
                    // account. Each later tax, round-off and exact-input line is also a credit on
                    // the party, with a different contra account and tab id.
                    ledger.Key = FCols.AV.ToString();
                    ledger.Date = FCols.FIDate.ToString();
                    ledger.BranchId = FCols.FIBranch.ToString();
                    ledger.AccountId = FCols.AccountId.ToString();
                    ledger.ContraAccountId = FCols.ContraAccountId.ToString();
                    ledger.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger.Credit = FCols.AV.ToString();
                    ledger.TabId = LedgerTabIds.PartyCreditor.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger);

                    // Each ledger line keeps the voucher date, the branch and the party account
                    // from the first line. Only the key, credit column, contra account and tab id
                    // change.
                    FI_TransDesigner.TransData.FTransLedgerData ledger1 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger1.Key = FCols.CGST.ToString();
                    ledger1.Date = FCols.FIDate.ToString();
                    ledger1.BranchId = FCols.FIBranch.ToString();
                    ledger1.AccountId = FCols.AccountId.ToString();
                    ledger1.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                    // PryContraAccId points to the purchase contra account on every line,
                    // including the tax, round-off and exact-input lines.
                    ledger1.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger1.Credit = FCols.CGST.ToString();
                    ledger1.TabId = LedgerTabIds.CgstCreditor.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger1);

                    FI_TransDesigner.TransData.FTransLedgerData ledger2 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger2.Key = FCols.IGST.ToString();
                    ledger2.Date = FCols.FIDate.ToString();
                    ledger2.BranchId = FCols.FIBranch.ToString();
                    ledger2.AccountId = FCols.AccountId.ToString();
                    ledger2.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                    ledger2.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger2.Credit = FCols.IGST.ToString();
                    ledger2.TabId = LedgerTabIds.IgstCreditor.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger2);

                    FI_TransDesigner.TransData.FTransLedgerData ledger3 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger3.Key = FCols.Cess.ToString();
                    ledger3.Date = FCols.FIDate.ToString();
                    ledger3.BranchId = FCols.FIBranch.ToString();
                    ledger3.AccountId = FCols.AccountId.ToString();
                    ledger3.ContraAccountId = FCols.CessInAccount.ToString();
                    ledger3.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger3.Credit = FCols.Cess.ToString();
                    ledger3.TabId = LedgerTabIds.CessCreditor.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger3);

                    FI_TransDesigner.TransData.FTransLedgerData ledger4 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger4.Key = FCols.Roundoff.ToString();
                    ledger4.Date = FCols.FIDate.ToString();
                    ledger4.BranchId = FCols.FIBranch.ToString();
                    ledger4.AccountId = FCols.AccountId.ToString();
                    // The round-off line takes its contra account from the RoundOffAcCaption
                    // column.
                    ledger4.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                    ledger4.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger4.Credit = FCols.Roundoff.ToString();
                    ledger4.TabId = LedgerTabIds.RoundOff.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger4);

                    // Both exact-input lines post to the same ExactGstInputAccount. Their separate
                    // tab ids keep the SGST and CGST amounts as distinct lines.
                    FI_TransDesigner.TransData.FTransLedgerData ledger5 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger5.Key = FCols.ExactSgstInput.ToString();
                    ledger5.Date = FCols.FIDate.ToString();
                    ledger5.BranchId = FCols.FIBranch.ToString();
                    ledger5.AccountId = FCols.AccountId.ToString();
                    ledger5.ContraAccountId = FCols.ExactGstInputAccount.ToString();
                    ledger5.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger5.Credit = FCols.ExactSgstInput.ToString();
                    ledger5.TabId = LedgerTabIds.ExactSgstInput.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger5);

                    FI_TransDesigner.TransData.FTransLedgerData ledger6 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                    ledger6.Key = FCols.ExactCgstInput.ToString();
                    ledger6.Date = FCols.FIDate.ToString();
                    ledger6.BranchId = FCols.FIBranch.ToString();
                    ledger6.AccountId = FCols.AccountId.ToString();
                    ledger6.ContraAccountId = FCols.ExactGstInputAccount.ToString();
                    ledger6.PryContraAccId = FCols.ContraAccountId.ToString();
                    ledger6.Credit = FCols.ExactCgstInput.ToString();
                    ledger6.TabId = LedgerTabIds.ExactCgstInput.ToString();
                    screenLevelFunctionality._screenLevelLedgerList.Add(ledger6);

                    // One header entry carries both pending rules and all seven ledger lines.
                    screenLevelFunctionalitydatalist.Add(screenLevelFunctionality);
                }
            }


            if (configData.BfdList.Count > 0)
            {
                FI_TransDesigner.TransData.ScreenLevelFunctionalityData screenLevelFunctionality = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                // Matches the address given to the body grid in GetSystemDefinedColumns.
                screenLevelFunctionality.address = FTabs.Body.ToString();

                // In a plain voucher, the stock ledger line is skipped for rows whose FITransType
                // equals the StockTransfer value, sent as its integer in string form. Quantities
                // come from the case and piece columns and rates from CaseRate and PieceRate.
                // Stock valuation postings are also requested.
                if (pvAginstMRmenuItemId == 0)
                {
                    FI_TransDesigner.TransData.FTransStockLedgerData stockLedger = new FI_TransDesigner.TransData.FTransStockLedgerData(0);
                    stockLedger.ConditionName = FCols.FITransType.ToString();
                    stockLedger.Condition = FConditions.NotEqualTo.ToString();
                    stockLedger.ConditionValue = Convert.ToInt32(PendingType.StockTransfer).ToString();
                    stockLedger.BinId = FMCGCols.BinId.ToString();
                    stockLedger.Key = FMCGCols.TotalQty.ToString();
                    stockLedger.BarcodeId = FMCGCols.BatchId.ToString();
                    stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                    stockLedger.InputQty = FMCGCols.CaseQty.ToString();
                    stockLedger.InputQtyTabName = FTabs.Body.ToString();
                    stockLedger.InputPieceQty = FMCGCols.PieceQty.ToString();
                    stockLedger.InputPieceQtyTabName = FTabs.Body.ToString();
                    stockLedger.TabId = StockLedgerTabIds.PartyCreditors.ToString();
                    stockLedger.Rate = FMCGCols.CaseRate.ToString();
                    stockLedger.RateTabName = FTabs.Body.ToString();
                    stockLedger.PieceRate = FMCGCols.PieceRate.ToString();
                    stockLedger.PieceRateTabName = FTabs.Body.ToString();
                    stockLedger.RequiredStockValuationPostings = true;
                    screenLevelFunctionality._screenLevelStockLedgerList.Add(stockLedger);

                    screenLevelFunctionalitydatalist.Add(screenLevelFunctionality);
                }
                else if (pvAginstMRmenuItemId == Convert.ToInt32(MenuItemId.PVAgainstMR))
                {

                    // For PV against MR, the line goes into the stock valuation list instead of
                    // the stock ledger list. Its barcode types come from TransConfigHelper, using
                    // the menu data kept by the constructor.
                    FI_TransDesigner.TransData.FTransStockLedgerData stockLedger = new FI_TransDesigner.TransData.FTransStockLedgerData(0);
                    TransConfigHelper TransConfigHelper = new TransConfigHelper();
                    stockLedger.TransBarcodeType = TransConfigHelper.GetCYRARELTransBarcodeTypes(_fmData);
                    stockLedger.BinId = FMCGCols.BinId.ToString();
                    stockLedger.Key = FMCGCols.TotalQty.ToString();
                    // This branch reads the batch from BatchId and the rate from CaseRate, as the
                    // plain voucher does. It sets no piece rate and no transaction-type filter.
                    stockLedger.BarcodeId = FMCGCols.BatchId.ToString();
                    stockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                    stockLedger.Rate = FMCGCols.CaseRate.ToString();
                    stockLedger.RateTabName = FTabs.Body.ToString();
                    stockLedger.InputQty = FMCGCols.CaseQty.ToString();
                    stockLedger.InputQtyTabName = FTabs.Body.ToString();
                    stockLedger.InputPieceQty = FMCGCols.PieceQty.ToString();
                    stockLedger.InputPieceQtyTabName = FTabs.Body.ToString();
                    stockLedger.TabId = StockLedgerTabIds.PartyCreditors.ToString();
                    screenLevelFunctionality._screenLevelStockValuationList.Add(stockLedger);

                    screenLevelFunctionalitydatalist.Add(screenLevelFunctionality);

                }
            }

            // The header entry, when present, always comes before the body entry.
            return screenLevelFunctionalitydatalist;
        }

    }
}
