/*
 * Builds the layout description for one transaction screen by filling a passed-in
 * FTransFeaturesData with grid sizes, three header field groups and one Products body tab, and
 * returning that same object. Header fields are numbered by one running counter and body columns
 * by a second counter, and each field is tied to its group or tab only through the address string
 * given to its constructor. Two conditions can add extra columns: the _zraHelp integration check
 * and the session's DocumentStatus flag. Functionality reads the header and body lists that
 * GetSystemDefinedColumns fills, and returns an empty list.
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
using System.Windows.Controls;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Holds the context menu and menu-item data taken from the owning transaction object, and
    /// turns them into the screen's column and menu definitions.
    /// </summary>
    public class FMCGPOCDesign
    {
        /// <summary>
        /// May be null when the constructor's argument is not an IFContextMenu; it is passed as it
        /// is to both body-tab menu items.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        private readonly FusilMenuItemData _fmData;
        /// <summary>
        /// Queried twice in GetSystemDefinedColumns: once to decide on exchange-rate header columns
        /// and once to decide on extra body columns.
        /// </summary>
        private readonly ZRAHelper _zraHelp;
        /// <summary>
        /// The argument is cast with "as", so a mismatched type gives null instead of an exception.
        /// _fmData is set in both branches, so it is never null after construction, whereas
        /// _icontextMenu can be.
        /// </summary>
        public FMCGPOCDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            var items = obj as FusilBaseTrans;
            if (items != null) { _fmData = items.FMData; } else _fmData = new FusilMenuItemData();
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "POC";
            // The three row heights (35, 15, 50) add up to 100, and so do the two column widths
            // (70, 30). The Summary group's ColumnDefinitions = 1 and the body's RowDefinitions =
            // 2 and ColSpan = 2 match these entries.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            var groupBox0 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString(),
            };
            // One running index numbers every header field across the Header, Summary and H1
            // groups, so it is never reset between groups and inserting a field shifts the numbers
            // of all later ones.
            var index = 0;
            // With no exchange-rate columns, the Header group numbers its fields 1 to 28. For
            // example, FMCGBranch gets 3 and FMCGProductGroupId gets 28.
            configData.HeaderColsList.Add(new FIDate(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FITime(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++index, groupBox0.address).colData);
            // index is passed by value and is not advanced here, so FMCGLocation gets 4 whether or
            // not columns are added. The numbers of any added columns are decided inside the
            // helper from the index value 3 it receives.
            if (_zraHelp.IntegrationTypeValidation()) { configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(groupBox0.address, index)); }
            configData.HeaderColsList.Add(new FMCGLocation(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++index, groupBox0.address).colData);
            // The party account field is given the SundryDebtors member of MstTypeGroups as an
            // int, whereas the contra account two lines down is given PurchaseAccounts along with
            // its caption text.
            configData.HeaderColsList.Add(new FIAccount(++index, groupBox0.address, true, Convert.ToInt32(MstTypeGroups.SundryDebtors)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGContraAccount(++index, groupBox0.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++index, groupBox0.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++index, groupBox0.address).colData);
            // The group is added to HfdList only after its fields are in the flat HeaderColsList.
            // Fields find their group through groupBox0.address, not through list membership.
            configData.HfdList.Add(groupBox0);

            var groupBox2 = new HFD(0)
            {

                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H0.ToString(),
            };
            groupBox0.RowDefinitions = 0;
            // The Summary fields continue the running count, so FICDCharges gets 29 and FIBalance
            // gets 38 when the Header group added no exchange-rate columns.
            configData.HeaderColsList.Add(new FICDCharges(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++index, groupBox2.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++index, groupBox2.address).colData);
            configData.HfdList.Add(groupBox2);

            // The H1 group sets only an address and no name or grid position, so its
            // remaining settings are whatever HFD(0) starts with.
            var groupBox3 = new HFD(0)
            {
                address = FTabs.H1.ToString(),
            };
            // With the numbers above, FIPay gets 39. When DocumentStatus is false the attachment
            // field is skipped, so FIBC gets 42 instead of 43, and every later H1 field also moves
            // down by one.
            configData.HeaderColsList.Add(new FIPay(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++index, groupBox3.address).colData);
            // LoginUserSession.DocumentStatus is a static session value read each time the layout
            // is built. A change to it affects only layouts built after the change.
            if (LoginUserSession.DocumentStatus) { configData.HeaderColsList.Add(new FIDocumentAttachment(++index, groupBox3.address).colData); }
            configData.HeaderColsList.Add(new FIBC(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGBarcodeGeneration(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGSearchPanel(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FIDonotPostLedger(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGEnableFootWear(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGIneligibleITC(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGHSNTaxSummary(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGMarginCalculateOnPCost(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++index, groupBox3.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++index, groupBox3.address).colData);
            configData.HfdList.Add(groupBox3);

            // The body tab's address (FTabs.Body) is reused by both menu items and by every body
            // column below. A change to it here carries through to all of them.
            var bfd1 = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
                EnableCopyPasteRows = true,
                RowDefinitions = 2,
                ColSpan = 2
            };
            // Each menu item gets the body tab's address. Only the invalid-rows item is given an
            // explicit Header, so the Delete item keeps whatever header its constructor sets.
            var deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenuItem.address = bfd1.address;
            var delInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            delInvalidRows.address = bfd1.address;
            delInvalidRows.Header = "Delete Invalid Rows";
            // Assigning a new array replaces any menu items the BFD held before, rather than
            // adding to them.
            bfd1._menuItemsList = new CustomMenuItem[] { deleteMenuItem, delInvalidRows };

            // The body columns have their own counter starting from 0, separate from the header
            // index. For example, FMCGFIProduct gets 1, FMCGCQty gets 13, and FMCGFINarration gets
            // 46.
            var indDtl = 0;
            bfd1.RequiredDefaultRow = 1;

            bfd1.bodyColsList.Add(new FMCGFIProduct(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGBatchNo(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGBatchBalQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBaseUnit(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIProductHSN(++indDtl, bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new FMCGProductCF(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingVNo(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingVNoDate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingRefBillNo(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingRefBillDate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingBalanceQty(++indDtl, bfd1.address).colData);

            bfd1.bodyColsList.Add(new FMCGCQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGPQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGQtyInBu(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCFreeQty(++indDtl, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FMCGPFreeQty(++indDtl, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FMCGFreeQtyInBu(++indDtl, bfd1.address).colData);

            bfd1.bodyColsList.Add(new FMCGCPTotalQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGPRate(++indDtl, bfd1.address, false).colData);

            bfd1.bodyColsList.Add(new FMCGGross(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGMRP(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGMRPAmount(++indDtl, bfd1.address).colData);

            bfd1.bodyColsList.Add(new DiscRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Disc(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AddlDiscRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AddlDisc(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGSplDiscRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGSplDisc(++indDtl, bfd1.address).colData);

            bfd1.bodyColsList.Add(new FMCGTransMFGDate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGTransExpDate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIGMD(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AV(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new CGSTRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FICGST(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new SGSTRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FISGST(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new IGSTRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIIGST(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCessRate(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCess(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCessPer1KQty(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FMCGCessPer1KAmount(++indDtl, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINet(++indDtl, bfd1.address).colData);

            bfd1.bodyColsList.Add(new FMCGFINarration(++indDtl, bfd1.address).colData);
            // AddZRAInCCColumns receives the body list itself rather than indDtl, and its result
            // is appended to that same list. These columns therefore come after the narration
            // column, at position 47 onward.
            if (_zraHelp.IntegrationTypeValidation())
            { bfd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd1.address, bfd1.bodyColsList));}
            // configData is changed in place and returned. Nothing here clears DesignList,
            // HeaderColsList, HfdList or BfdList first, so a second call on the same object
            // appends a second copy of every entry.
            configData.BfdList.Add(bfd1);
            return configData;
        }

        /// <summary>
        /// Returns a new list with no entries. HfdList and BfdList are read for their counts, so
        /// configData must already have both lists created; calling GetSystemDefinedColumns first
        /// is the usual way to fill them.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> sFData = new List<ScreenLevelFunctionalityData>();
            var headerCount = configData.HfdList.Count();
            var bodyRows = configData.BfdList.Count;
            return sFData;
        }
    }
}
