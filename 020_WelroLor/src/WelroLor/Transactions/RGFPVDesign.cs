/*
 * Builds the screen layout for the purchase voucher screen and its two variants, chosen by menu
 * item id: the plain PV, RMR and PV against MR. The screen also gets the ledger, pending and stock
 * postings it needs. The constructor works out once whether the screen is the PV-against-MR
 * variant and keeps that in a field, which Functionality reads later. GetSystemDefinedColumns
 * fills the passed configuration with grid sizes, header groups and their columns, and the product
 * body grid. Feature flags, session options and the menu id decide which columns are added.
 * Functionality then reads the HfdList and BfdList that GetSystemDefinedColumns filled and turns
 * them into screen-level posting rules. It returns nothing for a configuration whose lists are
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FI_TransDesigner;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using CalroVio;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds the context-menu host and the menu item data the screen was opened with. Both are used
    /// when the body grid's menu items and the stock barcode types are built.
    /// </summary>
    public class RGFPVDesign
    {
        /// <summary>
        /// Set with an "as" cast, so it is null when the constructor's object does not implement
        /// IFContextMenu. It is passed as is to every body-grid CustomMenuItem.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Kept for Functionality, which passes it to TransConfigHelper to get the barcode types
        /// for the stock ledger entry.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Stays 0 unless this screen or its base screen is PV_AgnstMR. Functionality adds the body
        /// stock-ledger entry only while it is 0.
        /// </summary>
        int pvAginstMRmenuItemId;
        /// <summary>
        /// Consulted in both header and body building to decide whether the exchange-rate and
        /// in-body integration columns are added, and to build them.
        /// </summary>
        ZRAHelper _zraHelp;

        /// <summary>
        /// The early return only skips the second check, which would set the same value. The field
        /// therefore ends up as PV_AgnstMR when either the base id or the own id matches, and 0
        /// otherwise.
        /// </summary>
        public RGFPVDesign(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            pvAginstMRmenuItemId = 0;
            // A base id of 0 or less means the screen has no base screen, so only its own
            // MenuItemId is tested.
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
                {
                    pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PV_AgnstMR);
                    return;
                }
            }
            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId.PV_AgnstMR);
            }
        }

        /// <summary>
        /// Mutates the passed configData and returns the same instance. Header columns go into
        /// HeaderColsList, tagged with their group's address, and each group object goes into
        /// HfdList. The body grid goes into BfdList. The method only appends, so calling it twice
        /// on one configData duplicates every column and group.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // The default voucher series is "OS" for RMR and "PVAMR" for PV against MR. Every
            // other menu id, including the plain PV, falls through to "PV".
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.RMR)))
            {
                configData.DefaultVS = "OS";
            }
            else if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                configData.DefaultVS = "PVAMR";
            }
            else
            {
                configData.DefaultVS = "PV";
            }
            // The three row heights sum to 100 (35 + 15 + 50), and so do the two column widths (70
            // + 30).
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            HFD __m = new HFD(0);
            __m.GBName = "Header";
            __m.RowDefinitions = 0;
            __m.ColumnDefinitions = 0;
            __m.address = FTabs.H2.ToString();
            // One running sequence number is used for every header column across all four header
            // groups. Numbering therefore continues from group to group and is never restarted.
            // Date is 1 and Branch is 2, and the count goes on through the summary, footer and
            // products groups.
            int S_ = 0;
            configData.HeaderColsList.Add(new FIDate(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++S_, __m.address).colData);
            // S_ is passed by value here, so however many columns the helper adds, the next ++S_
            // in this method still gives 3 for Location.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(__m.address, S_));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++S_, __m.address).colData);
            // The head account column filters on the sundry creditors group by default.
            var hoAccColData = new FIAccount(++S_, __m.address, true, Convert.ToInt32(MstTypeGroups.SundryCreditors)).colData;
            // For RMR the account becomes optional and its lookup switches to the branch sundry
            // creditors group. The column object is built once and altered before it is added, so
            // the change takes effect in the added column.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.RMR)))
            {
                hoAccColData.IsRequired = false;
                hoAccColData.MstTypeGroup = new MstType { Id = Convert.ToInt32(MstTypeGroups.Branch_SundryCreditors) };
            }
            configData.HeaderColsList.Add(hoAccColData);
            // Party address, mobile, email and GST fields are left out on RMR screens. On RMR the
            // sequence therefore runs five numbers shorter from here on.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.RMR)))
            {
                configData.HeaderColsList.Add(new FI_PartyAdd1(++S_, __m.address).colData);
                configData.HeaderColsList.Add(new FI_PartyAdd2(++S_, __m.address).colData);
                configData.HeaderColsList.Add(new FI_PartyMobile(++S_, __m.address).colData);
                configData.HeaderColsList.Add(new FI_PartyEmail(++S_, __m.address).colData);
                configData.HeaderColsList.Add(new FI_PartyGST(++S_, __m.address).colData);
            }
            configData.HeaderColsList.Add(new FIContraAccount(++S_, __m.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccount)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++S_, __m.address).colData);
            // Agent and transporter need both the login feature flag and a menu other than RMR.
            // With the flag off, neither column is added on any screen.
            if (LoginUserFeatures.EnableAgentAndTransporter && !menuItemId.Equals(Convert.ToInt32(MenuItemId.RMR)))
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++S_, __m.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++S_, __m.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRSPMargin(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRSPMarginFill( ++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRSPDiscPercentage(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRSPDiscRateFill( ++S_, __m.address).colData);
            configData.HeaderColsList.Add(new CYRARELBarcodePolicy(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++S_, __m.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++S_, __m.address).colData);

            // The summary group holds the computed totals: charges, round-off, bill value,
            // payments, balance and the net tax amounts. It shares the running counter with the
            // main group.
            HFD __di = new HFD(0);
            __m.RowDefinitions = 0;
            __di.ColumnDefinitions = 1;
            __di.GBName = "Summary";
            __di.address = FTabs.H3.ToString();
            configData.HeaderColsList.Add(new FICDCharges(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++S_, __di.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++S_, __di.address).colData);

            // The footer group gets only an address, no group name or grid settings. It carries
            // the option and action toggles.
            HFD __f = new HFD(0);
            __f.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIPay(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++S_, __f.address).colData);
            // The document attachment toggle appears only when the session has document status
            // turned on.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++S_, __f.address).colData);
            }
            configData.HeaderColsList.Add(new FIBC(++S_, __f.address).colData);
            // Barcode generation, like product creation below, is added only when the session's
            // database mode is not the exact string "Offline".
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new CYRARELBarcodeGeneration(++S_, __f.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new FIDonotPostLedger(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELEnableFootWear(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELDisableGarmentsFootWear(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELEnableProductBarcodes(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELEnableProductCodeInsteadOfBarcode(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELIneligibleITC(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new RGFHSNTaxSummary(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELMarginCalculateOnPCost(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELMarginCalculateOnLCPBU(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new DisableSystemGenerationBarcode(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++S_, __f.address, "1").colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++S_, __f.address).colData);
            // The allow-excess-quantity toggle exists only on the PV-against-MR screen.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                configData.HeaderColsList.Add(new CYRARELChxAllowExQty(++S_, __f.address).colData);
            }
            // Product creation is offered on RMR and on the plain PV when online. Party creation
            // is offered only on the plain PV, and PV against MR gets neither. For example, the
            // plain PV in Offline mode gets party creation only, and RMR in Offline mode gets
            // neither.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.RMR)))
            {
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    configData.HeaderColsList.Add(new FI_ProductCreation(++S_, __f.address).colData);
                }
            }
            else if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                configData.HeaderColsList.Add(new FI_PartyCreation(++S_, __f.address).colData);
                if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    configData.HeaderColsList.Add(new FI_ProductCreation(++S_, __f.address).colData);
                }
            }
            configData.HeaderColsList.Add(new CYRARELDisableMarginsCalculation(++S_, __f.address).colData);
            configData.HeaderColsList.Add(new CYRARELDisableMRPValidate(++S_, __f.address).colData);
            // HfdList order is footer, main, summary, then products when present. Functionality
            // takes HfdList[0].address for its header postings, so the footer's H0 address is the
            // one used there. Changing this order changes which group those postings attach to.
            configData.HfdList.Add(__f);
            configData.HfdList.Add(__m);
            configData.HfdList.Add(__di);
            // The products entry group (bin, product or barcode, quantity and an add button) is
            // built only for screens other than PV against MR.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                HFD __p = new HFD(0);
                __p.GBName = "Products";
                __p.address = FTabs.H1.ToString();
                __p.RequiredValidation = false;
                __p.RowDefinitions = 1;
                __p.ColSpan = 2;
                configData.HeaderColsList.Add(new RGFHStorageBin(++S_, __p.address).colData);
                // With footwear enabled, products are entered by barcode plus a from/to size range
                // and quantity. Otherwise a product picker with quantity is used, preceded by a
                // barcode field only when multiple barcode inputs are allowed.
                if (LoginUserOptions.EnableFootwear)
                {
                    configData.HeaderColsList.Add(new FProductBarcode(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new CYRARELFromSize(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new CYRARELToSize(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new FHQty(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new CYRARELAddProducts(++S_, __p.address).colData);
                }
                else
                {
                    if (LoginUserOptions.AllowBarcodeMultipleInputs)
                    {
                        configData.HeaderColsList.Add(new FProductBarcode(++S_, __p.address).colData);
                    }
                    configData.HeaderColsList.Add(new FHeaderProduct(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new FIWOPQty(++S_, __p.address).colData);
                    configData.HeaderColsList.Add(new RGFGRMNTAddProducts(++S_, __p.address).colData);
                }
                configData.HfdList.Add(__p);
            }

            // Body grid for product lines. It has its own column counter S, starting again at 1,
            // separate from the header counter.
            BFD __b = new BFD(1);
            __b.TabName = "Products";
            __b.RequiredFooter = 1;
            __b.address = FTabs.B1.ToString();
            // Outside PV against MR, a true result from ValidationForPV_OS_MRN makes the grid
            // start with a default row. The same check at 269 also makes the product column
            // editable with a different data type, so the two settings go together.
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                CYRARELTransHelper helper = new CYRARELTransHelper();
                if (helper.ValidationForPV_OS_MRN())
                {
                    __b.RequiredDefaultRow = 1;
                }
            }
            __b.EnableCopyPasteRows = true;
            __b.RowDefinitions = 2;
            __b.ColSpan = 2;
            // All five context-menu items carry the body address, which ties their actions to this
            // grid. Only DeleteInvalidRows gets a display header different from its command name.
            var ctmiModify = new CustomMenuItem(_icontextMenu, "Modify");
            ctmiModify.address = __b.address;
            var ctmiDelete = new CustomMenuItem(_icontextMenu, "Delete");
            ctmiDelete.address = __b.address;
            var ctmiDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            ctmiDeleteInvalidRows.address = __b.address;
            ctmiDeleteInvalidRows.Header = "Delete Invalid Rows";
            var ctmiCopy = new CustomMenuItem(_icontextMenu, "Copy");
            ctmiCopy.address = __b.address;
            var ctmiPaste = new CustomMenuItem(_icontextMenu, "Paste");
            ctmiPaste.address = __b.address;
            __b._menuItemsList = new CustomMenuItem[]
            {
            ctmiModify, ctmiDelete,ctmiDeleteInvalidRows, ctmiCopy, ctmiPaste
            };
            int S = 0;
            // The product column is built first, so it takes sequence 1 in the body. It may be
            // changed before it is added.
            var ftcolData = new FENLATROProduct(++S, __b.address).colData;
            if (!menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                CYRARELTransHelper helper = new CYRARELTransHelper();
                if (helper.ValidationForPV_OS_MRN())
                {
                    ftcolData.DataType = ((FDataTypes)12).ToString();
                    ftcolData.IsReadOnly = false;
                }
            }
            __b.bodyColsList.Add(ftcolData);
            __b.bodyColsList.Add(new VELTERELArticleFormulaColumn(++S, __b.address).colData);
            __b.bodyColsList.Add(new FIBaseUnit(++S, __b.address).colData);
            __b.bodyColsList.Add(new FIProductHSN(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new FIBrand(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FICategory(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FISubCategory(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIType(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIColour(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FISize(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FISubType(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIFit(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIFashion(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIPattern(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIStyleNo(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIDesignNo(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FIPartNo(++S, __b.address, false, true).colData);
            if (LoginUserFeatures.EnableExpiryDate)
            {
                __b.bodyColsList.Add(new CYRARELExpiryDate(++S, __b.address, false).colData);
            }
            __b.bodyColsList.Add(new FIDNADisc(++S, __b.address, false, true).colData);
            __b.bodyColsList.Add(new FPendingVNo(++S, __b.address).colData);
            __b.bodyColsList.Add(new FPendingVNoDate(++S, __b.address).colData);
            __b.bodyColsList.Add(new FPendingRefBillNo(++S, __b.address).colData);
            __b.bodyColsList.Add(new FPendingRefBillDate(++S, __b.address).colData);
            __b.bodyColsList.Add(new FPendingQty(++S, __b.address).colData);
            __b.bodyColsList.Add(new FPendingBalanceQty(++S, __b.address).colData);
            __b.bodyColsList.Add(new CYRARELUnitId(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFCF(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATROQty(++S, __b.address).colData);
            __b.bodyColsList.Add(new CYRARELQtyInBU(++S, __b.address).colData);
            // The add column is left out on PV against MR, and also whenever the session's LType
            // is exactly "Client".
            if(!menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)) && LoginUserSession._LType !="Client")
                __b.bodyColsList.Add(new FIMBAdd(++S, __b.address, true).colData);
            __b.bodyColsList.Add(new CYRARELIsBarcodeUnique(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATRORateInBU(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATRORate(++S, __b.address).colData);
            __b.bodyColsList.Add(new CYRARELRateConversion(++S, __b.address).colData);
            __b.bodyColsList.Add(new CYRARELGross(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATRODiscRate(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATRODisc(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATROAddlDiscRate(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATROAddlDisc(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFPDiscPerQty(++S, __b.address, true, true).colData);
            __b.bodyColsList.Add(new RGFPCost(++S, __b.address, true, false).colData);
            __b.bodyColsList.Add(new RGFMRPMargin(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new RGFFIMRP(++S, __b.address).colData);
            __b.bodyColsList.Add(new FIMRPAmount(++S, __b.address).colData);
            // Wholesale and other selling price columns come in margin and price pairs. Each pair
            // is added only with its feature flag, and the columns after them are numbered by
            // whatever S has reached.
            if (LoginUserFeatures.EnableWSP)
            {
                __b.bodyColsList.Add(new RGFWSPMargin(++S, __b.address, false).colData);
                __b.bodyColsList.Add(new RGFWSP(++S, __b.address, false).colData);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                __b.bodyColsList.Add(new RGFOSPMargin(++S, __b.address, false).colData);
                __b.bodyColsList.Add(new RGFOSP(++S, __b.address, false).colData);
            }
            __b.bodyColsList.Add(new RGFRSPMarkup(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new RGFRSPMargin(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new FIRSP(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new RGFRSPDiscRate(++S, __b.address, false).colData);
            __b.bodyColsList.Add(new RGFRSPDisc( ++S, __b.address, false).colData);
            __b.bodyColsList.Add(new CYRARELNetRSP(++S, __b.address).colData);
            if (LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                __b.bodyColsList.Add(new FBranchWiseRates(++S, __b.address).colData);
            }
            if (LoginUserFeatures.EnableToken)
            {
                __b.bodyColsList.Add(new CYRARELTokenRate(++S, __b.address, false).colData);
                __b.bodyColsList.Add(new CYRARELTokenAmt(++S, __b.address, false).colData);
            }
            __b.bodyColsList.Add(new RGFGMD(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFFIAV(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFFICGSTRate(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFCGST(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFFISGSTRate(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFSGST(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFFIIGSTRate(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFIGST(++S, __b.address).colData);
            __b.bodyColsList.Add(new CYRARELNet(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFLWC(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFLC(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFLCPU(++S, __b.address).colData);
            __b.bodyColsList.Add(new RGFLCPBU(++S, __b.address).colData);
            __b.bodyColsList.Add(new FENLATROBarcodes(++S, __b.address).colData);
            // Barcode details exist only on PV against MR, placed between the barcodes and
            // narration columns.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                __b.bodyColsList.Add(new FBarcodeDetails(++S, __b.address).colData);
            }
            __b.bodyColsList.Add(new FENLATRONarration(++S, __b.address).colData);
            // The body storage bin column gets a different data type and a different flag on PV
            // against MR than on other screens.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PV_AgnstMR)))
            {
                __b.bodyColsList.Add(new RGFBStorageBin(++S, __b.address, ((FDataTypes)10).ToString(), true).colData);
            }
            else
            {
                __b.bodyColsList.Add(new RGFBStorageBin(++S, __b.address, ((FDataTypes)11).ToString(), false).colData);
            }
            __b.bodyColsList.Add(new RGFBCPrint(++S, __b.address).colData);
            // The integration helper receives the body list built so far, and its returned columns
            // are appended after the barcode print column.
            if (_zraHelp.IntegrationTypeValidation())
            {
                __b.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(__b.address, __b.bodyColsList));
            }
            configData.BfdList.Add(__b);
            return configData;
        }

        /// <summary>
        /// Builds up to two screen-level entries, in this order: header pendings and ledger
        /// postings first, then the body stock posting. Its list checks make it return an empty
        /// list for a configData that GetSystemDefinedColumns has not filled. _headerData must be
        /// set before the call, because its boolean value is read whenever HfdList is non-empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                // When that header boolean is true, no header pendings or ledger postings are
                // produced at all.
                if (!configData._headerData.GetBooleanTValue(((FCols)175).ToString()))
                {
                    ScreenLevelFunctionalityData screenLevel0Data = new ScreenLevelFunctionalityData(0);
                    // This is the address of the first group added, which GetSystemDefinedColumns
                    // makes the footer group.
                    screenLevel0Data.address = configData.HfdList[0].address;

                    // The two pending links use the same branch, base, key and value columns and
                    // the same condition value "0". They differ only in the condition and the
                    // pending type, one for PV against purchase invoice and one for PO against
                    // purchase invoice.
                    TransPendingsData pendingData = new TransPendingsData(0);
                    pendingData.PendingBranch = ((FCols)23).ToString();
                    pendingData.PendingBase = ((FCols)26).ToString();
                    pendingData.Key = ((FCols)134).ToString();
                    pendingData.Condition = ((FConditions)0).ToString();
                    pendingData.ConditionValue = "0";
                    pendingData.PendingValue = ((FCols)134).ToString();
                    pendingData.PendingType = Convert.ToInt32(PendingType.PV_Against_PURCHASE_INVOICE);
                    screenLevel0Data._screenLevelPendingsList.Add(pendingData);

                    TransPendingsData pendingData1 = new TransPendingsData(0);
                    pendingData1.PendingBranch = ((FCols)23).ToString();
                    pendingData1.PendingBase = ((FCols)26).ToString();
                    pendingData1.Key = ((FCols)134).ToString();
                    pendingData1.Condition = ((FConditions)1).ToString();
                    pendingData1.ConditionValue = "0";
                    pendingData1.PendingValue = ((FCols)134).ToString();
                    pendingData1.PendingType = Convert.ToInt32(PendingType.PO_Against_PURCHASE_INVOICE);
                    screenLevel0Data._screenLevelPendingsList.Add(pendingData1);

                    // Each ledger entry shares the same date, branch and account columns and the
                    // same primary contra account column. Each one credits an amount column to an
                    // account column: this one credits the round-off amount to the round-off
                    // account.
                    FTransLedgerData LGP = new FTransLedgerData(0);
                    LGP.Key = FCols.Roundoff.ToString();
                    LGP.Date = ((FCols)21).ToString();
                    LGP.BranchId = ((FCols)23).ToString();
                    LGP.AccountId = ((FCols)26).ToString();
                    LGP.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                    LGP.PryContraAccId = FCols.ContraAccountId.ToString();
                    LGP.Credit = FCols.Roundoff.ToString();
                    LGP.TabId = ((LedgerTabIds)5).ToString();
                    screenLevel0Data._screenLevelLedgerList.Add(LGP);

                    FTransLedgerData CGST = new FTransLedgerData(0);
                    CGST.Key = ((FCols)96).ToString();
                    CGST.Date = ((FCols)21).ToString();
                    CGST.BranchId = ((FCols)23).ToString();
                    CGST.AccountId = ((FCols)26).ToString();
                    // This entry takes its contra account from the Purchase A/C column, the entries
                    // beside it from the round-off and tax account columns.
                    CGST.ContraAccountId = FCols.ContraAccountId.ToString();
                    CGST.PryContraAccId = FCols.ContraAccountId.ToString();
                    CGST.Credit = ((FCols)96).ToString();
                    CGST.TabId = ((LedgerTabIds)14).ToString();
                    screenLevel0Data._screenLevelLedgerList.Add(CGST);

                    // Credits the CGST amount column to the CGST input account column.
                    FTransLedgerData SGST = new FTransLedgerData(0);
                    SGST.Key = FCols.CGST.ToString();
                    SGST.Date = ((FCols)21).ToString();
                    SGST.BranchId = ((FCols)23).ToString();
                    SGST.AccountId = ((FCols)26).ToString();
                    SGST.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                    SGST.PryContraAccId = FCols.ContraAccountId.ToString();
                    SGST.Credit = FCols.CGST.ToString();
                    SGST.TabId = ((LedgerTabIds)15).ToString();
                    screenLevel0Data._screenLevelLedgerList.Add(SGST);

                    // Credits the SGST amount column to the SGST input account column.
                    FTransLedgerData IGST = new FTransLedgerData(0);
                    IGST.Key = FCols.SGST.ToString();
                    IGST.Date = ((FCols)21).ToString();
                    IGST.BranchId = ((FCols)23).ToString();
                    IGST.AccountId = ((FCols)26).ToString();
                    IGST.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                    IGST.PryContraAccId = FCols.ContraAccountId.ToString();
                    IGST.Credit = FCols.SGST.ToString();
                    IGST.TabId = ((LedgerTabIds)16).ToString();
                    screenLevel0Data._screenLevelLedgerList.Add(IGST);

                    // Credits the IGST amount column to the IGST input account column. It is the
                    // last of the five ledger entries added before the header entry is stored.
                    FTransLedgerData ROF = new FTransLedgerData(0);
                    ROF.Key = FCols.IGST.ToString();
                    ROF.Date = ((FCols)21).ToString();
                    ROF.BranchId = ((FCols)23).ToString();
                    ROF.AccountId = ((FCols)26).ToString();
                    ROF.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                    ROF.PryContraAccId = FCols.ContraAccountId.ToString();
                    ROF.Credit = FCols.IGST.ToString();
                    ROF.TabId = ((LedgerTabIds)17).ToString();
                    screenLevel0Data._screenLevelLedgerList.Add(ROF);

                    _screenLevelFunctionalityList.Add(screenLevel0Data);
                }
            }
            // The body entry is created whenever a body grid exists, but it is added to the result
            // only inside the check below. PV-against-MR screens therefore return no body entry.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLevel2Data = new ScreenLevelFunctionalityData(0);
                screenLevel2Data.address = FTabs.B1.ToString();
                if (pvAginstMRmenuItemId == 0)
                {
                    // The stock entry posts the quantity in base unit per product barcode and bin,
                    // with rate and cost taken from body columns. It applies only where the
                    // condition column compared against the PV-against-merchandise-receipt pending
                    // type holds. It also asks for stock valuation postings.
                    FTransStockLedgerData stock = new FTransStockLedgerData(0);
                    stock.ConditionName = ((FCols)141).ToString();
                    stock.Condition = ((FConditions)3).ToString();
                    stock.ConditionValue = Convert.ToInt32(PendingType.PV_Against_MerchandiseReciept).ToString();
                    TransConfigHelper _configHelper = new TransConfigHelper();
                    // Barcode types come from the menu item data kept by the constructor, so the
                    // same screen data gives the same types on every call.
                    stock.TransBarcodeType = _configHelper.GetCYRARELTransBarcodeTypes(_fmData);
                    stock.BinId = CYRARELColNames.BBinId.ToString();
                    stock.BinIdTabName = ((FTabs)16).ToString();
                    stock.Key = CYRARELColNames.QtyInBU.ToString();
                    stock.BarcodeId = FCols.Product.ToString();
                    stock.BarcodeIdTabName = ((FTabs)16).ToString();
                    stock.InputQty = CYRARELColNames.QtyInBU.ToString();
                    stock.InputQtyTabName = ((FTabs)16).ToString();
                    stock.TabId = ((StockLedgerTabIds)4).ToString();
                    stock.Rate = ((FCols)87).ToString();
                    stock.RateTabName = ((FTabs)16).ToString();
                    stock.Cost = CYRARELColNames.PCost.ToString();
                    stock.CostTabName = ((FTabs)16).ToString();
                    stock.RequiredStockValuationPostings = true;
                    screenLevel2Data._screenLevelStockLedgerList.Add(stock);
                    _screenLevelFunctionalityList.Add(screenLevel2Data);
                }
            }
            return _screenLevelFunctionalityList;
        }
    }
}
