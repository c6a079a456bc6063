/*
 * Builds the screen layout and pending-document rules for a purchase order entry form.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given and returns that same object.
 * It adds grid sizing, three header groups (H0, H1, H2) and one body grid. Header fields are
 * numbered with one running counter and body columns with a separate one. Functionality reads the
 * BfdList that GetSystemDefinedColumns filled, so it yields a pending-link entry only if it is
 * called after the columns are set up. The constructor captures the context-menu host that the
 * body grid's menu items are bound to.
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
    public class FMCGPODesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu, because the `as`
        /// cast yields null rather than throwing; the body menu items are then built with a null
        /// host.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Taken from the base transaction when one is passed, otherwise a fresh empty instance, so
        /// this field is never null after construction.
        /// </summary>
        private readonly FusilMenuItemData _fmData;
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns to decide whether extra exchange-rate header
        /// columns and extra body columns are appended.
        /// </summary>
        private readonly ZRAHelper _zraHelp;

        /// <summary>
        /// The single untyped argument is tested separately as a context-menu host and as a
        /// LandevelBaseTrans, so one object may fill both roles.
        /// </summary>
        public FMCGPODesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            if (obj is FI_TransDesigner.Helpers.LandevelBaseTrans sa)
                _fmData = sa.FMData;
            else
                _fmData = new FusilMenuItemData();
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // This overwrites any DefaultVS already present on the passed configuration.
            configData.DefaultVS = "PO";
            //for row heights and col widths
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            // Sizing entries are appended, not replaced, so calling this method twice on the same
            // configuration leaves duplicate row and column entries.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
            // The header group sits in column 0 (width 70) and the summary group in column 1
            // (width 30), matching their ColumnDefinitions values below.
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            //Header
            var hfd = new HFD(0);   // first left group box 
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.H0.ToString();
            // One counter is shared by all three header groups, and pre-increment makes the first
            // field index 1. Without the optional columns the H0 group takes indexes 1 to 28.
            int i = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++i, hfd.address).colData);
            // `i` is passed by value, so the columns this helper adds do not advance the counter
            // here. Location always takes the index right after Branch.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd.address, i));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++i, hfd.address).colData);
            // The account field is limited to the SundryCreditors group, passed as its integer
            // value.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++i, hfd.address, true, Convert.ToInt32(MstTypeGroups.SundryCreditors)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++i, hfd.address).colData);
            // The contra account is labelled "Purchase A/C" and limited to the Purchase group.
            configData.HeaderColsList.Add(new FMCGContraAccount(++i, hfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Purchase)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++i, hfd.address).colData);
            // The group is added after its fields. The fields are tied to it through the shared
            // address string, not through list order.
            configData.HfdList.Add(hfd);

            //H1
            var hfd3 = new HFD(0); // second right gourp box
            hfd.RowDefinitions = 0;
            // Column 1 places the summary group in the right-hand column, beside the header group.
            hfd3.ColumnDefinitions = 1;
            hfd3.GBName = "Summary";
            hfd3.address = FTabs.H1.ToString();

            // The counter carries on from the header fields. Without the optional exchange-rate
            // columns, Charges gets 29 and Balance gets 38.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDCharges(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDDeductions(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICDTotalCharges(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAdjusted(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIPayments(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBalance(++i, hfd3.address).colData);

            configData.HfdList.Add(hfd3);

            //H2
            var hfd5 = new HFD(0);
            // This group sets only an address, with no GBName or row and column placement, unlike
            // the two groups above.
            hfd5.address = FTabs.H2.ToString();
            // Without the optional exchange-rate columns, Inclusive gets index 39.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++i, hfd5.address).colData);
            // The attachment option is added only when the session allows documents, so the
            // indexes of the later H2 fields differ between sessions with and without it.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, hfd5.address).colData);
            }
            // This field gets index 41 when attachments are enabled and 40 when they are not.
            // Every later H2 field shifts by the same amount.
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++i, hfd5.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++i, hfd5.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++i, hfd5.address).colData);

            configData.HfdList.Add(hfd5);

            //body columns definition
            var bfd = new BFD(1);

            bfd.TabName = "Products";    // tab name of grid
            bfd.RequiredFooter = 1;    // 1 if only footer data required otherwise 0   
            bfd.address = FTabs.Body.ToString();
            // Allows rows of this grid to be copied and pasted.
            bfd.EnableCopyPasteRows = true;
            // Row 2 (height 50) with ColSpan 2 puts the product grid below both header groups,
            // across both columns.
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;

            //Add Context Menu Items
            CustomMenuItem mi = new CustomMenuItem(_icontextMenu, "Delete");
            // Each menu item carries the grid's address, which ties the item to this grid.
            mi.address = bfd.address;
            CustomMenuItem cmi7 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            cmi7.address = bfd.address;
            // Only this item gets an explicit Header. The Delete item keeps whatever header its
            // constructor sets.
            cmi7.Header = "Delete Invalid Rows";

            bfd._menuItemsList = new CustomMenuItem[]
            {
                mi, // Item 1
                cmi7, // Item 2
            };

            // Body columns use their own counter from 1, independent of the header indexes, so the
            // two numberings overlap.
            int j = 0;
            // The grid is told to start with one default row.
            bfd.RequiredDefaultRow = 1;

            // Column order is fixed by these calls. Product is 1, and the base columns end with
            // Narration at 46.
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGFIProduct(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGBatchNo(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGBatchBalQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++j, bfd.address, false).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGProductCF(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGPQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGQtyInBu(++j, bfd.address).colData);
            // The free-quantity columns get an extra true argument, as does the party account
            // field above.
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCFreeQty(++j, bfd.address, true).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGPFreeQty(++j, bfd.address, true).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGFreeQtyInBu(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCPTotalQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGPRate(++j, bfd.address, false).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGGross(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGMRP(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGMRPAmount(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.DiscRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.Disc(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.AddlDiscRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.AddlDisc(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGSplDiscRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGSplDisc(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGTransMFGDate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGTransExpDate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++j, bfd.address).colData);

            // The AV column is placed after the discount, date and GMD columns and before the tax
            // rate and amount pairs.
            bfd.bodyColsList.Add(new BrasaVio.Transactions.AV(++j, bfd.address).colData);

            bfd.bodyColsList.Add(new BrasaVio.Transactions.CGSTRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.SGSTRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.IGSTRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCessRate(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCess(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCessPer1KQty(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGCessPer1KAmount(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(++j, bfd.address).colData);
            bfd.bodyColsList.Add(new BrasaVio.Transactions.FMCGFINarration(++j, bfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the column list built so far, and its result is appended to
                // that same list after it returns.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }
            configData.BfdList.Add(bfd);
            // The returned object is the same instance that was passed in, now filled with sizing,
            // header and body definitions.
            return configData;
        }

        /// <summary>
        /// Returns one entry per qualifying grid at most. The result is built fresh on each call
        /// and is not stored on the configuration.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new List<ScreenLevelFunctionalityData>();
            // Only the grid whose address is Body gets pending-document linking; if no
            // such grid exists, the returned list is empty rather than null.
            BFD[] bfds = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            // Only the first grid whose address is Body is used. Any further grids with the same
            // address get no pending settings.
            if (bfds != null && bfds.Count() > 0)
            {
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                TransPendingsData tsd1 = new TransPendingsData(0);
                // Pending documents are filtered by the BranchId column, so a line links only to
                // documents from the same branch.
                tsd1.PendingBranch = FCols.BranchId.ToString();
                // The pending base is matched on the AccountId column; together with branch
                // and product it decides which purchase documents a line can draw from.
                tsd1.PendingBase = FCols.AccountId.ToString();
                // The FIProductId column of the Body grid identifies the item. Candidate documents
                // must contain the product on the line.
                tsd1.PendingItem = FCols.FIProductId.ToString();
                tsd1.PendingItemAddress = FTabs.Body.ToString();
                // Pending quantities are measured against the PieceQty column of each body line.
                tsd1.PendingValue = FMCGCols.PieceQty.ToString();
                // The pending type is the Purchase enum stored as its integer value.
                tsd1.PendingType = Convert.ToInt32(PendingType.Purchase);
                // The entry takes its address from the matched grid, so it always equals the Body
                // address.
                obj.address = bfds[0].address;
                obj._screenLevelPendingsList.Add(tsd1);

                screenLevelFunctionalityDatas.Add(obj);

            }
            return screenLevelFunctionalityDatas;
        }
    }
}
