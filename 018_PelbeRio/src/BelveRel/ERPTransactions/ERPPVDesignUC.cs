/*
 * Builds the layout and posting rules for a purchase voucher entry screen. GetSystemDefinedColumns
 * fills the caller's FTransFeaturesData with grid sizes, header groups (HFD), an optional
 * product-entry group and one body grid (BFD) whose columns depend on the menu item id passed in.
 * Functionality then reads that filled configuration and returns screen-level rules: bill pendings
 * and ledger credits for the first header group, and one stock posting for the body grid. The
 * constructor records whether the menu is a PV against material receipt; only Functionality uses
 * that flag, while GetSystemDefinedColumns picks its variant from its own menuItemId argument.
 * Functionality adds nothing for a list that is still empty, so it is meant to run after
 * GetSystemDefinedColumns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds the context-menu target and the menu data used while building the screen configuration
    /// and its posting rules.
    /// </summary>
    public class ERPPVDesignUC
    {
        /// <summary>
        /// Set with an as-cast, so it is null when the constructor's object does not implement
        /// IFContextMenu; it is handed to every body-grid CustomMenuItem.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Kept so Functionality can ask TransConfigHelper for the barcode types that belong to
        /// this menu.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Either 0 or the PVAgainstMaterialReceipt id, as set by the constructor; Functionality
        /// uses it to choose between a stock ledger posting and a stock valuation posting.
        /// </summary>
        private int pvAginstMRmenuItemId;
        /// <summary>
        /// A positive BaseMenuItemId is checked first, so a menu based on PVAgainstMaterialReceipt
        /// is treated as one even when its own MenuItemId differs. Example: BaseMenuItemId =
        /// PVAgainstMaterialReceipt and MenuItemId = 900 sets the flag and returns at once. If
        /// neither id matches, the field stays 0. A null fmData throws when its properties are
        /// read.
        /// </summary>
        public ERPPVDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            pvAginstMRmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
                {
                    pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt);
                    return;
                }
            }

            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt);
                return;
            }
        }
        /// <summary>
        /// Adds entries to the given configData and returns that same object. Because every list is
        /// only appended to, a second call on the same object adds every row, group and column
        /// again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // Chooses the default voucher series. Only OSStockVerification gets "OS".
            // HiddenOSStockVerification is not tested here, so it falls through to "PV" even
            // though the body grid treats it like OS when choosing the rack column.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OSStockVerification)))
            {
                configData.DefaultVS = "OS";
            }
            else if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                configData.DefaultVS = "PVAMR";
            }
            else
            {
                configData.DefaultVS = "PV";
            }

            //Header Config
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35, });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15, });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50, });

            //Header Config
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70, });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30, });

            //CostCenter 0

            HFD hfdcc = new HFD(0);
            hfdcc.address = FTabs.H0.ToString();
            int cc = 0;
            // The pre-increment makes FIPay column 1, FIChargesDeductions 2 and FIBillsAdjustment
            // 3.
            configData.HeaderColsList.Add(new FIPay(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++cc, hfdcc.address).colData);
            // The attachment column is added only when DocumentStatus is set. When it is off,
            // every later header column numbers one lower; FIBC, for example, becomes 4 instead of
            // 5.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++cc, hfdcc.address).colData);
            }

            configData.HeaderColsList.Add(new FIBC(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new ERPSearchPanel(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new FIImportCosts(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new FIDonotPostLedger(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++cc, hfdcc.address).colData);

            configData.HeaderColsList.Add(new ERPIneligibleITC(++cc, hfdcc.address).colData);
            configData.HeaderColsList.Add(new ERPERPHSNTaxSummary(++cc, hfdcc.address).colData);

            configData.HeaderColsList.Add(new DisableSystemGenerationBarcode(++cc, hfdcc.address).colData);

            //whatsapp checkbox
            configData.HeaderColsList.Add(new SendWhatsappmsg(++cc, hfdcc.address).colData);

            // Creation shortcuts. OS stock verification gets product creation only when the
            // database mode is not "Offline". Every menu except PVAgainstMaterialReceipt also gets
            // party creation, and product creation when not offline. PVAgainstMaterialReceipt gets
            // neither.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OSStockVerification)))
            {
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    configData.HeaderColsList.Add(new FI_ProductCreation(++cc, hfdcc.address).colData);
                }
            }
            else if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                configData.HeaderColsList.Add(new FI_PartyCreation(++cc, hfdcc.address).colData);
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    configData.HeaderColsList.Add(new FI_ProductCreation(++cc, hfdcc.address).colData);
                }
            }

            //Header 1
            HFD hfdH = new HFD(0);
            hfdH.GBName = "Header";
            hfdH.RowDefinitions = 0;
            hfdH.ColumnDefinitions = 0;
            hfdH.address = FTabs.Header.ToString();
            configData.HeaderColsList.Add(new FIDate(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++cc, hfdH.address).colData);
            // The account column is first built as required and limited to the PurchaseAccount
            // group. For OS stock verification the same colData is changed before it is added: it
            // becomes optional and is limited to OpeningStock accounts.
            var tcpData = new FIAccount(++cc, hfdH.address, true, Convert.ToInt32(MstTypeGroups.PurchaseAccount)).colData;
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OSStockVerification)))
            {
                tcpData.IsRequired = false;
                tcpData.MstTypeGroup = new MstType { Id = Convert.ToInt32(MstTypeGroups.OpeningStock) };
            }
            configData.HeaderColsList.Add(tcpData);
            // Contra account column labelled "Purchase A/C". Functionality's charges credit names
            // ContraAccountId as its contra account.
            configData.HeaderColsList.Add(new FIContraAccount(++cc, hfdH.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTInAccount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTInAccount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTInAccount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmountFill(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPercentage(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPersFill(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmount(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmountFill(++cc, hfdH.address).colData);
            // The barcode policy selector is left out for PVAgainstMaterialReceipt, so the later
            // header columns number one lower on that menu.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                configData.HeaderColsList.Add(new ERPBarcodePolicy(++cc, hfdH.address).colData);
            }

            configData.HeaderColsList.Add(new FIVoucherType(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++cc, hfdH.address).colData);
            // Copy-voucher-number column and its fill partner, followed by the landing-cost code
            // column.
            configData.HeaderColsList.Add(new FCopyVNo(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++cc, hfdH.address).colData);
            configData.HeaderColsList.Add(new ERPLCodeId(++cc, hfdH.address).colData);
            //Summary

            HFD hfdS = new HFD(0);
            hfdH.RowDefinitions = 0;
            hfdS.ColumnDefinitions = 1;
            hfdS.GBName = "Summary";
            hfdS.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FICDCharges(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIICAmount(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++cc, hfdS.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++cc, hfdS.address).colData);

            // The order of this list matters: Functionality takes HfdList[0], the H0 group, as the
            // address for its pendings and ledger credits.
            configData.HfdList.Add(hfdcc);
            configData.HfdList.Add(hfdH);
            configData.HfdList.Add(hfdS);

            // The product-entry group is built only when the menu is not PVAgainstMaterialReceipt.
            // It uses its own counter pn, which starts again at 1.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                //product Name
                HFD hfdP = new HFD(0);
                hfdP.GBName = "Products";
                hfdP.address = FTabs.H2.ToString();
                hfdP.RequiredValidation = false;
                hfdP.RowDefinitions = 1;
                hfdP.ColSpan = 2;
                int pn = 0;
                // The alias column is optional and added only when the helper returns non-null. pn
                // is incremented before the call either way, so the barcode column is always 2,
                // the header product 3, and so on, whether or not an alias column was added.
                var vcolData = new ERPTransHelper().AddProductAliasColumn(++pn, hfdP.address);
                if (vcolData != null)
                {
                    configData.HeaderColsList.Add(vcolData);
                }

                configData.HeaderColsList.Add(new FProductBarcode(++pn, hfdP.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++pn, hfdP.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPQty(++pn, hfdP.address).colData);
                configData.HeaderColsList.Add(new ERPAdd(++pn, hfdP.address).colData);
                configData.HfdList.Add(hfdP);
            }

            //Body

            BFD hfd = new BFD(1);
            hfd.TabName = "Products";
            hfd.RequiredFooter = 1;
            hfd.address = FTabs.B1.ToString();
            hfd.EnableCopyPasteRows = true;
            hfd.RowDefinitions = 2;
            hfd.ColSpan = 2;
            // Context-menu items for the grid. Each one is bound to the grid address so the menu
            // can tell which grid it acts on. Only the invalid-rows item gets an explicit Header
            // text.
            CustomMenuItem cmd = new CustomMenuItem(_icontextMenu, "Modify");
            cmd.address = hfd.address;
            CustomMenuItem cdel = new CustomMenuItem(_icontextMenu, "Delete");
            cdel.address = hfd.address;
            CustomMenuItem cIDel = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            cIDel.address = hfd.address;
            cIDel.Header = "Delete Invalid Rows";
            CustomMenuItem cicp = new CustomMenuItem(_icontextMenu, "Copy");
            cicp.address = hfd.address;
            CustomMenuItem cipt = new CustomMenuItem(_icontextMenu, "Paste");
            cipt.address = hfd.address;
            // The array order sets the order of the menu items: Modify, Delete, Delete Invalid
            // Rows, Copy, Paste.
            hfd._menuItemsList = new CustomMenuItem[] {
                cmd,
                cdel,
                 cIDel,
                cicp,
                cipt
            };
            // Body column counter, separate from the header counters; FIProduct is column 1.
            int c = 0;
            hfd.bodyColsList.Add(new FIProduct(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIBaseUnit(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIProductHSN(++c, hfd.address, false).colData);
            // The rack column depends on the menu. OS and HiddenOS stock verification get an
            // editable FIRack. Other menus get FIRackReadOnly, except PVAgainstMaterialReceipt,
            // which gets no rack column at all.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OSStockVerification)) ||
                menuItemId.Equals(Convert.ToInt32(MenuItemId.HiddenOSStockVerification)))
            {
                hfd.bodyColsList.Add(new FIRack(++c, hfd.address, false, false).colData);
            }
            else if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                hfd.bodyColsList.Add(new FIRackReadOnly(++c, hfd.address, true, false).colData);
            }
            hfd.bodyColsList.Add(new FIBrand(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FICategory(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FISubCategory(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FIType(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FIColour(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FISize(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FIPartNo(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FIStyleNo(++c, hfd.address, false, true).colData);
            hfd.bodyColsList.Add(new FIDesignNo(++c, hfd.address, false, true).colData);
            // Pending-voucher columns: voucher number and date, reference bill number and date,
            // pending quantity and balance quantity.
            hfd.bodyColsList.Add(new FPendingVNo(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FPendingRefBillNo(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FPendingQty(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FPendingBalanceQty(++c, hfd.address).colData);
            // Quantity columns. OS stock verification gets a single FIQty. Every other menu gets a
            // unit, a conversion factor, a converted quantity and an ERPQty column tied to
            // "QtyInBase". Only PVAgainstMaterialReceipt makes the unit a read-only combo.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.OSStockVerification)))
            {
                hfd.bodyColsList.Add(new TellaDex.Helpers.FIQty(++c, hfd.address).colData);
            }
            else
            {

                if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
                {
                    hfd.bodyColsList.Add(new ERPUnitId(++c, hfd.address, true, FDataTypes.ComboReadOnly.ToString()).colData);
                }
                else
                {
                    hfd.bodyColsList.Add(new ERPUnitId(++c, hfd.address, false, FDataTypes.Combo.ToString()).colData);
                }

                hfd.bodyColsList.Add(new ERPCF(++c, hfd.address).colData);
                hfd.bodyColsList.Add(new ERPCFQty(++c, hfd.address).colData);
                hfd.bodyColsList.Add(new ERPQty(++c, hfd.address, true, "QtyInBase").colData);
            }
            // The MB-add column and the unique-barcode flag are left out for
            // PVAgainstMaterialReceipt.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                hfd.bodyColsList.Add(new FIMBAdd(++c, hfd.address, true).colData);
                hfd.bodyColsList.Add(new ERPIsBarcodeUnique(++c, hfd.address).colData);
            }
            // Pricing and tax chain: rate, rate conversion, gross, the two discount rates and
            // amounts, MRP, GMD, AV, the CGST, SGST and IGST rates and amounts, then net.
            hfd.bodyColsList.Add(new FIRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new ERPRateConversion(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIGross(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIDiscRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIDisc(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIAddlDiscRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIAddlDisc(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIMRP(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIGMD(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIAV(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FICGSTRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FICGST(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FISGSTRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FISGST(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIIGSTRate(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FIIGST(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FINet(++c, hfd.address).colData);
            // The barcode details column is added only for PVAgainstMaterialReceipt, just before
            // the shared FIBarcodes column.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt)))
            {
                hfd.bodyColsList.Add(new ERPBarcodeDetails(++c, hfd.address).colData);
            }

            hfd.bodyColsList.Add(new FIBarcodes(++c, hfd.address).colData);
            // The landing-cost columns, then narration and barcode print, come last on every menu.
            hfd.bodyColsList.Add(new ERPLWIC(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new ERPLWC(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new ERPLC(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new ERPLCPU(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new FINarration(++c, hfd.address).colData);
            hfd.bodyColsList.Add(new ERPBCPrint(++c, hfd.address).colData);

            // Only one BFD is added, so Functionality's body posting always names B1.
            configData.BfdList.Add(hfd);


            return configData;
        }


        /// <summary>
        /// Returns up to two entries. The first holds the header pendings and ledger credits. The
        /// second holds the body stock posting. The list is empty when HfdList and BfdList are both
        /// empty, or when BfdList is empty and ledger posting is turned off.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> sList = new List<ScreenLevelFunctionalityData>();
            // Besides needing a header group, this block is skipped when the header's
            // DonotPostLedger value is true. In that case no pendings and no ledger credits are
            // produced.
            if (configData.HfdList.Count() > 0)
            {
                if (!configData._headerData.GetBooleanTValue(FCols.DonotPostLedger.ToString()))
                {
                    //Pending Invoice
                    var spd1 = new ScreenLevelFunctionalityData(0);
                    // Taken from the first header group, which GetSystemDefinedColumns makes the
                    // H0 group.
                    spd1.address = configData.HfdList[0].address;
                    // The first pending keys on PendingInvoice, which no column holds, and its
                    // Equal-0 condition could only pass a 0 value, which is never written, so it
                    // never posts. The second raises the bill's balance (Balance) above 0 as a
                    // bill-payment remarks pending.
                    TransPendingsData pd1 = new TransPendingsData(0);
                    // Pendings are grouped by the branch and account chosen in the header, and
                    // each one reads its key and value from the same column.
                    pd1.PendingBranch = FCols.BranchId.ToString();
                    pd1.PendingBase = FCols.AccountId.ToString();
                    pd1.Key = FCols.PendingInvoice.ToString();
                    pd1.Condition = FConditions.Equal.ToString();
                    pd1.ConditionValue = "0";
                    pd1.PendingValue = FCols.PendingInvoice.ToString();
                    pd1.PendingType = Convert.ToInt32(PendingType.BillPayments);
                    spd1._screenLevelPendingsList.Add(pd1);
                    TransPendingsData pd2 = new TransPendingsData(0);
                    pd2.PendingBranch = FCols.BranchId.ToString();
                    pd2.PendingBase = FCols.AccountId.ToString();
                    pd2.Key = FCols.Balance.ToString();
                    pd2.Condition = FConditions.GreaterThan.ToString();
                    pd2.ConditionValue = "0";
                    pd2.PendingValue = FCols.Balance.ToString();
                    pd2.PendingType = Convert.ToInt32(PendingType.BillPaymentsRemarks);
                    spd1._screenLevelPendingsList.Add(pd2);


                    //Ledger Tran Cr

                    FTransLedgerData fl1 = new FTransLedgerData(0);
                    // Credits the Credit column against the payment account column, under the
                    // PaymentBills tab.
                    fl1.Key = FCols.Credit.ToString();
                    fl1.Date = FCols.Date.ToString();
                    fl1.BranchId = FCols.BranchId.ToString();
                    fl1.AccountId = FCols.AccountId.ToString();
                    fl1.ContraAccountId = FCols.PaymentAccount.ToString();
                    fl1.PryContraAccId = FCols.Party.ToString();
                    fl1.Credit = FCols.Credit.ToString();
                    fl1.TabId = LedgerTabIds.PaymentBills.ToString();
                    spd1._screenLevelLedgerList.Add(fl1);

                    // The charges credit takes its contra account from the Purchase A/C column
                    // (ContraAccountId) rather than from a payment account.
                    FTransLedgerData fl2 = new FTransLedgerData(0);
                    fl2.Key = FCols.PaymentCharges.ToString();
                    fl2.Date = FCols.Date.ToString();
                    fl2.BranchId = FCols.BranchId.ToString();
                    fl2.AccountId = FCols.AccountId.ToString();
                    fl2.ContraAccountId = FCols.ContraAccountId.ToString();
                    fl2.PryContraAccId = FCols.Party.ToString();
                    fl2.Credit = FCols.PaymentCharges.ToString();
                    fl2.TabId = LedgerTabIds.PayCharges.ToString();
                    spd1._screenLevelLedgerList.Add(fl2);

                    // The three tax credits put the GST on payment charges against the CGST, SGST
                    // or IGST input account chosen in the header.
                    FTransLedgerData fl4 = new FTransLedgerData(0);
                    fl4.Key = FCols.PaymentCGST.ToString();
                    fl4.Date = FCols.Date.ToString();
                    fl4.BranchId = FCols.BranchId.ToString();
                    fl4.AccountId = FCols.AccountId.ToString();
                    fl4.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                    fl4.PryContraAccId = FCols.Party.ToString();
                    fl4.Credit = FCols.PaymentCGST.ToString();
                    fl4.TabId = LedgerTabIds.PayCCGST.ToString();
                    spd1._screenLevelLedgerList.Add(fl4);

                    FTransLedgerData fl5 = new FTransLedgerData(0);
                    fl5.Key = FCols.PaySGST.ToString();
                    fl5.Date = FCols.Date.ToString();
                    fl5.BranchId = FCols.BranchId.ToString();
                    fl5.AccountId = FCols.AccountId.ToString();
                    fl5.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                    fl5.PryContraAccId = FCols.Party.ToString();
                    fl5.Credit = FCols.PaySGST.ToString();
                    fl5.TabId = LedgerTabIds.PaySGST.ToString();
                    spd1._screenLevelLedgerList.Add(fl5);

                    FTransLedgerData fl6 = new FTransLedgerData(0);
                    fl6.Key = FCols.PayIGST.ToString();
                    fl6.Date = FCols.Date.ToString();
                    fl6.BranchId = FCols.BranchId.ToString();
                    fl6.AccountId = FCols.AccountId.ToString();
                    fl6.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                    fl6.PryContraAccId = FCols.Party.ToString();
                    fl6.Credit = FCols.PayIGST.ToString();
                    fl6.TabId = LedgerTabIds.PayIGST.ToString();
                    spd1._screenLevelLedgerList.Add(fl6);
                    // Added only inside the posting block, so no header entry exists when
                    // DonotPostLedger is set.
                    sList.Add(spd1);
                }

            }

            if (configData.BfdList.Count > 0)
            {
                //Stock Leder Tran Dt
                var spd2 = new ScreenLevelFunctionalityData(0);
                spd2.address = FTabs.B1.ToString();
                // The constructor only ever sets 0 or the PVAgainstMaterialReceipt id, so exactly
                // one of these two branches runs and spd2 is always added when a body grid exists.
                if (pvAginstMRmenuItemId == 0)
                {
                    //Stock Ledger Barcode
                    FTransStockLedgerData fl = new FTransStockLedgerData(0);
                    // Carries a NotEqual condition on the InputType column against the
                    // PendingType.InputTypeValue number. The PVAgainstMaterialReceipt branch has
                    // no such condition.
                    fl.ConditionName = FCols.InputType.ToString();
                    fl.Condition = FConditions.NotEqual.ToString();
                    fl.ConditionValue = Convert.ToInt32(PendingType.InputTypeValue).ToString();
                    TransConfigHelper tch = new TransConfigHelper();
                    // Barcode types come from the menu data kept by the constructor, so two menus
                    // built from the same columns can post different barcode types.
                    fl.TransBarcodeType = tch.GetERPTransBarcodeTypes(_fmData);
                    fl.BinId = FCols.BinId.ToString();
                    fl.Key = FCols.Qty.ToString();
                    fl.BarcodeId = FCols.ProductId.ToString();
                    fl.BarcodeIdTabName = FTabs.B1.ToString();
                    fl.InputQty = FCols.Qty.ToString();
                    fl.InputQtyTabName = FTabs.B1.ToString();
                    fl.TabId = StockLedgerTabIds.BarcodeSalesReturned.ToString();
                    // Rack and rate are read from the B1 grid, while BinId comes from the BinId
                    // column without a tab name.
                    fl.RackId = ERPTransCols.RackId.ToString();
                    fl.RackIdTabName = FTabs.B1.ToString();
                    fl.Rate = FCols.RATE.ToString();
                    fl.RateTabName = FTabs.B1.ToString();
                    // Only this branch asks for stock valuation postings as well, and it adds the
                    // entry to the stock ledger list.
                    fl.RequiredStockValuationPostings = true;
                    spd2._screenLevelStockLedgerList.Add(fl);

                    //screen Level Functionality Data
                    sList.Add(spd2);
                }

                else if (pvAginstMRmenuItemId == Convert.ToInt32(MenuItemId.PVAgainstMaterialReceipt))
                {
                    //Stock Ledger Barcode
                    FTransStockLedgerData fl = new FTransStockLedgerData(0);
                    TransConfigHelper tch = new TransConfigHelper();
                    fl.TransBarcodeType = tch.GetERPTransBarcodeTypes(_fmData);
                    fl.BinId = FCols.BinId.ToString();
                    fl.Key = FCols.Qty.ToString();
                    fl.BarcodeId = FCols.ProductId.ToString();
                    fl.BarcodeIdTabName = FTabs.B1.ToString();
                    fl.Rate = FCols.RATE.ToString();
                    fl.RateTabName = FTabs.B1.ToString();
                    fl.InputQty = FCols.Qty.ToString();
                    fl.InputQtyTabName = FTabs.B1.ToString();
                    fl.TabId = StockLedgerTabIds.BarcodeSalesReturned.ToString();
                    fl.RackId = ERPTransCols.RackId.ToString();
                    fl.RackIdTabName = FTabs.B1.ToString();
                    spd2._screenLevelStockValuationList.Add(fl);
                    //screen Level Functionality Data
                    sList.Add(spd2);
                }
            }

            // Header entry first, then body entry, whichever of them were built.
            return sList;
        }
    }
}
