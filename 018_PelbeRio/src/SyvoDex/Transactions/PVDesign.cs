/*
 * Builds the screen layout and posting rules for a purchase voucher entry screen, with a second
 * variant picked by one menu item id. The constructor decides once, from the menu item or its base
 * menu item, whether that variant applies, and both methods read that decision.
 * GetSystemDefinedColumns fills a features object with grid sizes, a header group, a summary
 * group, an optional header-products group, a footer group and one body grid of line columns. Many
 * of these columns depend on login options and smart-invoice checks. Functionality then reads the
 * filled object to emit pending checks, tax and control-account ledger entries, and either stock
 * ledger or stock valuation postings, so it must run after the columns are defined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// All state is set in the constructor and only read by the two methods, so one instance gives
    /// the same variant decision for both the layout and the postings.
    /// </summary>
    public struct PVDesign
    {
        /// <summary>
        /// Consulted for the integration-type checks that add exchange-rate header columns and
        /// extra body columns; the smart-invoice checks use separately created helpers instead.
        /// </summary>
        ZRAHelper _zraHelp;
        /// <summary>
        /// The context menu comes from an `as` cast, so it is null when the passed object does not
        /// implement IFContextMenu; it is handed unchanged to the body's Delete menu items. The
        /// menu item id field only ever holds 0 or the variant's menu item id.
        /// </summary>
        IFContextMenu _icontextMenu; LandevelMenuItemData _fmData; int pvAginstMRmenuItemId;
        /// <summary>
        /// The variant is chosen when either the base menu item or the menu item itself is the
        /// variant id. For example, base 0 with the menu item equal to the variant gives the
        /// variant id, while base and menu item both set to other ids leave 0.
        /// </summary>
        public PVDesign(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu; _fmData = fmData;
            pvAginstMRmenuItemId = 0;
            // A base menu item of 0 or less is treated as absent, so only the direct menu item id
            // is checked.
            if (fmData.BaseMenuItemId > 0)
            {
                // The early return skips the direct check once the base id matches; that check
                // could only set the same value again.
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest))) { pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest); return; }
            }
            if (fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest)))
            {
                pvAginstMRmenuItemId = Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest);
            }
        }

        /// <summary>
        /// Appends to the lists already in configData and returns it, so callers should use the
        /// returned object. Header numbering runs through one shared counter, while body columns
        /// are numbered by their position in the body list.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            #region Enable system based columns
            // This choice and the default-row choice below use the menuItemId parameter, whereas
            // the header-products, footer and posting choices use the value the constructor
            // derived, which also considers the base menu item.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest)))
            {
                configData.DefaultVS = "PVAMR";
            }
            else
            {
                configData.DefaultVS = "PV";
            }
            // Three layout rows of height 35, 15 and 50 and two columns of width 70 and 30; each
            // set sums to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            // The header group sits in tab H2 with no extra row or column definitions, and its
            // columns are added in display order.
            var HFD = new HFD(0);
            HFD.GBName = "Header"; HFD.RowDefinitions = 0; HFD.ColumnDefinitions = 0;
            HFD.address = FTabs.H2.ToString();
            // The counter is pre-incremented for every header, summary, products and footer
            // column, so numbering continues across groups. For example, date gets 1, time 2 and
            // branch 3, and location gets 4 when the exchange-rate columns are skipped.
            var iInc = 0;
            //Transaction Colums
            configData.HeaderColsList.Add((new FIDate(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FITime(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIBranch(++iInc, HFD.address)).colData);
            // The exchange-rate helper receives the current counter value as its starting number;
            // the columns it returns are inserted between branch and location.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HFD.address, iInc));
            }
            configData.HeaderColsList.Add((new FILocation(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new AccStorageBin(++iInc, HFD.address)).colData);
            // The party account lookup is limited to the creditors account group.
            configData.HeaderColsList.Add((new FIAccount(++iInc, HFD.address, true, Convert.ToInt32(MstTypeGroups._Creditors))).colData);
            configData.HeaderColsList.Add((new FI_PartyAdd1(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FI_PartyAdd2(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FI_PartyMobile(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FI_PartyEmail(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FI_PartyGST(++iInc, HFD.address)).colData);

            // This one helper instance answers every smart-invoice check in the header and footer.
            // When that check is on, it adds party TIN and branch id, a payment method, the
            // receipt fields and the footer invoice flags.
            ZRAHelper zah = new ZRAHelper();
            if (zah.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add((new FI_PartyTIN(++iInc, HFD.address)).colData);
                configData.HeaderColsList.Add((new FI_PartyBranchId(++iInc, HFD.address)).colData);
            }
            // With integrated inventory the purchase contra account is picked from the basic
            // purchase accounts group; otherwise it is picked from the expenses group. Either way
            // it carries the same "Purchase A/C" label.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add((new FIContraAccount(++iInc, HFD.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups._BasicPurchaseAccounts))).colData);
            }
            else
            {
                configData.HeaderColsList.Add((new FIContraAccount(++iInc, HFD.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups._Expenses))).colData);
            }
            // Input CGST, SGST and IGST accounts are header columns here so that Functionality's
            // register ledgers have tax-in contra accounts to post against.
            configData.HeaderColsList.Add((new FICGSTInAccount(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FISGSTInAccount(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIIGSTInAccount(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIRoundoffAccount(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FITaxClass(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new AccPriceList(++iInc, HFD.address)).colData);
            if (zah.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add((new AccPaymentMethod(++iInc, HFD.address)).colData);
            }
            configData.HeaderColsList.Add((new FIVoucherType(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIExecutive(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIDiscPercentage(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIDiscPersFill(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIAddlDiscPercentage(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIAddlDiscPersFill(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new AccERPRefBillNo(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new AccERPRefBillDate(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FIProductHSN(++iInc, HFD.address, true)).colData);
            configData.HeaderColsList.Add((new FIRemarks(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new AccERPGetProducts(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FCopyVNo(++iInc, HFD.address)).colData);
            configData.HeaderColsList.Add((new FCopyVNoFill(++iInc, HFD.address)).colData);
            // Smart-invoice receipt details are kept as header columns in the H2 group, after the
            // copy-voucher columns.
            if (zah.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new ZRARcptNo(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRAInvoiceNo(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRAIntrlData(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRARcptSign(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRAVsdcRcptPbctDate(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRASdcId(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRAMRCNo(++iInc, HFD.address).colData);
                configData.HeaderColsList.Add(new ZRAQRCodeUrl(++iInc, HFD.address).colData);
                // The purchase import lookup only appears on the zalneVo purchase voucher menu
                // item, and only when smart invoicing is on.
                if (_fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId._zalneVo_PurchaseVoucher)))
                { configData.HeaderColsList.Add(new AccGetPurchases(++iInc, HFD.address).colData); }
            }
            // The summary group uses tab H3 with one column definition, and its numbering
            // continues from the header counter.
            var HFS = new HFD(0);
            HFS.RowDefinitions = 0; HFS.ColumnDefinitions = 1; HFS.GBName = "Summary";
            HFS.address = FTabs.H3.ToString();
            //Begin: Summary Columns
            configData.HeaderColsList.Add((new AccERPCDCharges(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new AccERPCDDeductions(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new AccERPCDTotalCharges(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FIAdjusted(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FIBVBfrRoundoff(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FIRoundoffType(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FIRoundoff(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FIBillValue(++iInc, HFS.address)).colData);
            // This column takes the current count of the header list as its number instead of
            // advancing the counter, so the next summary column continues from the counter value.
            configData.HeaderColsList.Add((new FIICAmount(configData.HeaderColsList.Count(), HFS.address)).colData);
            configData.HeaderColsList.Add((new AccERPPayments(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new AccERPBalance(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FINPAV(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FINPCGST(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FINPSGST(++iInc, HFS.address)).colData);
            configData.HeaderColsList.Add((new FINPIGST(++iInc, HFS.address)).colData);
            //End: Summary Columns
            if (pvAginstMRmenuItemId == 0)
            {
                // The header-products group is built only when neither the variant applies nor the
                // menu item is the zalneVo purchase voucher. In those two cases no H1 group is
                // registered, and none of these columns are added.
                if (!_fmData.MenuItemId.Equals(Convert.ToInt32(MenuItemId._zalneVo_PurchaseVoucher)))
                {
                    // Products entry in tab H1 spans both layout columns, has one row definition
                    // and turns off required validation.
                    var HFP = new HFD(0);
                    HFP.GBName = "Products"; HFP.address = FTabs.H1.ToString();
                    HFP.RequiredValidation = false;
                    HFP.RowDefinitions = 1;
                    HFP.ColSpan = 2;

                    //Begin: Header Products Columns
                    if (LoginUserOptions.EnableProductAlias)
                    {
                        configData.HeaderColsList.Add((new AccProductAlias(++iInc, HFP.address)).colData);
                    }
                    configData.HeaderColsList.Add((new AccProductCode(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccHeaderProduct(++iInc, HFP.address)).colData);
                    // With multi-units enabled, the unit id and conversion factor come before
                    // quantity, and the quantity in base units comes right after it.
                    if (LoginUserFeatures.EnableMultiUnits)
                    {
                        configData.HeaderColsList.Add((new AccHHUnitId(++iInc, HFP.address)).colData);
                        configData.HeaderColsList.Add((new AccHHCF(++iInc, HFP.address)).colData);
                    }
                    configData.HeaderColsList.Add((new FHQty(++iInc, HFP.address)).colData);
                    if (LoginUserFeatures.EnableMultiUnits)
                    {
                        configData.HeaderColsList.Add((new AccHHQtyInBase(++iInc, HFP.address)).colData);
                    }
                    configData.HeaderColsList.Add((new FHeaderRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPNLC(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHGross(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPMRP(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPDiscRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHWOPDisc(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPAddlDiscRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHWOPAddlDisc(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPCGSTRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHWOPCGST(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPSGSTRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHWOPSGST(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPIGSTRate(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHWOPIGST(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHGMD(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPWOPAV(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPHNet(++iInc, HFP.address)).colData);
                    configData.HeaderColsList.Add((new AccERPAdd(++iInc, HFP.address)).colData);
                    //End: Header Products Columns
                    configData.HfdList.Add(HFP);
                }
            }
            // The footer group in tab H0 holds option and action columns; it sets no group name or
            // row definitions.
            var HFO = new HFD(0);
            HFO.address = FTabs.H0.ToString();
            //Begin: Footer Columns
            configData.HeaderColsList.Add((new FIPay(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new FIChargesDeductions(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new FIBillsAdjustment(++iInc, HFO.address)).colData);
            // Document attachment is offered only when the session's document status flag is on.
            if (LoginUserSession.DocumentStatus) { configData.HeaderColsList.Add((new FIDocumentAttachment(++iInc, HFO.address)).colData); }
            configData.HeaderColsList.Add((new AccInclusive(++iInc, HFO.address, false)).colData);
            configData.HeaderColsList.Add((new FIImportCosts(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new AccERPIneligibleITC(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new AccERPDoNotAppendQty(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new AccERPHSNTaxSummary(++iInc, HFO.address)).colData);
            configData.HeaderColsList.Add((new SendWhatsappmsg(++iInc, HFO.address)).colData);
            // Smart-invoice footer flags use the same helper check as the header receipt fields,
            // so the two sets appear together.
            if (zah.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add((new AccERPIsZRASmartInvoice(++iInc, HFO.address)).colData);
                configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(++iInc, HFO.address).colData);
                configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(++iInc, HFO.address).colData);
            }
            // Party creation is offered only outside the variant, and product creation also needs
            // a database mode other than "Offline".
            if (pvAginstMRmenuItemId == 0)
            {

                configData.HeaderColsList.Add((new FI_PartyCreation(++iInc, HFO.address)).colData);
                if (!LoginUserSession._dataBaseMode.Equals("Offline")) { configData.HeaderColsList.Add((new FI_ProductCreation(++iInc, HFO.address)).colData); }
            }
            //End: Footer Columns
            configData.HfdList.Add(HFO);
            // This method registers its groups in the order products (when built), footer, header,
            // summary. Functionality attaches its pendings and ledgers to the address of HfdList
            // entry 0, which is H1 when products were built and H0 otherwise.
            configData.HfdList.Add(HFD);
            configData.HfdList.Add(HFS);
            #endregion
            #region Body Columns (Setting Line Level Validations and Messages using DataType)
            // The single body grid is the Products tab at the Body address, with a required
            // footer, two row definitions and a span of both layout columns.
            var lRhBdf = new BFD(1);
            lRhBdf.TabName = "Products"; lRhBdf.RequiredFooter = 1; lRhBdf.address = FTabs.Body.ToString();
            // A default empty line is requested only outside the variant and when the row-adding
            // check passes; the same pair of conditions makes the product cell editable below.
            if (!(menuItemId.Equals(Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest)))) { if (new AccERPTransHelper().ValidationForRowAdding()) { lRhBdf.RequiredDefaultRow = 1; } }

            // Both context menu entries target the body address so that they act on its rows; the
            // second one gets a readable header, and the first keeps what its constructor gives
            // it.
            var cmi = new CustomMenuItem(_icontextMenu, "Delete");
            cmi.address = lRhBdf.address;
            var cmiDelIR = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            cmiDelIR.address = lRhBdf.address;
            cmiDelIR.Header = "Delete Invalid Rows";
            lRhBdf._menuItemsList=new CustomMenuItem[2];
            lRhBdf._menuItemsList[0]=cmi;
            lRhBdf._menuItemsList[1]=cmiDelIR;
            lRhBdf.RowDefinitions = 2; lRhBdf.ColSpan = 2;
            // The product column's number is the body list's count before anything is added here.
            // Every later body column likewise takes the current count, so each number equals that
            // column's position in the list.
            var iIBCtr = Convert.ToInt32(lRhBdf.bodyColsList.Count());
            var pCol = (new FIProduct(iIBCtr, lRhBdf.address)).colData;
            // Where rows may be added freely, the product cell becomes editable and takes the
            // product's id. Otherwise it keeps the default product column settings.
            if (!(menuItemId.Equals(Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest)))) { if (new AccERPTransHelper().ValidationForRowAdding()) { pCol.DataType = FDataTypes._DataGridRepoGItemProduct.ToString(); pCol.IsReadOnly = false; } }
            lRhBdf.bodyColsList.Add(pCol);
            // Worked numbers for an empty list: product 0, base unit 1, then unit id 2 and
            // conversion factor 3 with multi-units, and HSN 4; without multi-units HSN is 2.
            lRhBdf.bodyColsList.Add((new FIBaseUnit(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                lRhBdf.bodyColsList.Add((new AccBUnitId(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
                lRhBdf.bodyColsList.Add((new AccBCF(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            }
            lRhBdf.bodyColsList.Add((new FIProductHSN(lRhBdf.bodyColsList.Count(), lRhBdf.address, false)).colData);

            // A fresh helper answers the smart-invoice check for the body tax rate code column,
            // which goes right after HSN.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                lRhBdf.bodyColsList.Add(new AccTaxRateCode(lRhBdf.bodyColsList.Count(), lRhBdf.address).colData);
            }
            
            // These pending-reference columns sit ahead of the line quantity, and they carry the
            // source voucher number, date, bill reference and pending and balance quantities.
            lRhBdf.bodyColsList.Add((new FPendingVNo(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FPendingVNoDate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FPendingRefBillNo(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FPendingRefBillDate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FPendingQty(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FPendingBalanceQty(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            // Quantity, rate and gross come before the discount and tax columns, and the GST rate
            // and amount pairs come before net.
            lRhBdf.bodyColsList.Add((new FIQty(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                lRhBdf.bodyColsList.Add((new AccBQtyInBase(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            }
            lRhBdf.bodyColsList.Add((new FIRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccGross(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIMRP(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIMRPAmount(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIDiscRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIDisc(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIAddlDiscRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIAddlDisc(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccGMD(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIAV(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FICGSTRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccCGST(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FISGSTRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccSGST(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FIIGSTRate(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccIGST(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccNet(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);

            lRhBdf.bodyColsList.Add((new AccLWIC(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccLWC(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccLC(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new AccLCPU(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            lRhBdf.bodyColsList.Add((new FINarration(lRhBdf.bodyColsList.Count(), lRhBdf.address)).colData);
            // The integration helper receives the body list itself along with the address, and the
            // columns it returns are appended after narration.
            if (_zraHelp.IntegrationTypeValidation())
            {
                lRhBdf.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(lRhBdf.address, lRhBdf.bodyColsList));
            }
            #endregion
            // The body grid is registered last, after every column has been added, so
            // Functionality sees a non-empty BfdList.
            configData.BfdList.Add(lRhBdf);
            return configData;
        }
        /// <summary>
        /// Builds the screen-level rules from a configData already filled by
        /// GetSystemDefinedColumns. Header-group rules are produced only when HfdList has entries,
        /// and stock rules only when BfdList has entries, so an unfilled object yields an empty
        /// list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var returnScreenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // All header rules attach to the first group's address, so their tab depends on what
            // GetSystemDefinedColumns registered first.
            if (configData.HfdList.Count() > 0)
            {
                //Screen Level Pendings: Out of Stock and Pending
                var slFunctionalityOSData = new ScreenLevelFunctionalityData(0);
                // Out-of-stock pending: keyed on quantity per branch and party account, using the
                // condition that compares the requested quantity with the line quantity, with
                // condition value "0".
                var transPendingOutOfStock = new TransPendingsData(0);
                transPendingOutOfStock.PendingBranch = FCols.BranchId.ToString(); transPendingOutOfStock.PendingBase = FCols.AccountId.ToString(); transPendingOutOfStock.Key = FCols._Quantity.ToString();
                transPendingOutOfStock.Condition = FConditions._requires_MR_Qty_greater_than_Quantity.ToString(); transPendingOutOfStock.ConditionValue = "0"; transPendingOutOfStock.PendingValue = FCols._Quantity.ToString();
                transPendingOutOfStock.PendingType = Convert.ToInt32(PendingType._OutOfStock);
                slFunctionalityOSData.address = configData.HfdList[0].address;
                slFunctionalityOSData._screenLevelPendingsList.Add(transPendingOutOfStock);
                returnScreenLevelFunctionalityList.Add(slFunctionalityOSData);
                // A second pending of the ePending type uses the same branch, account and quantity
                // keys but the plain greater-than condition.
                var slFunctionalityPenSO = new ScreenLevelFunctionalityData(0);
                var transPendingSOType = new TransPendingsData(0);
                transPendingSOType.PendingBranch = FCols.BranchId.ToString(); transPendingSOType.PendingBase = FCols.AccountId.ToString(); transPendingSOType.Key = FCols._Quantity.ToString();
                transPendingSOType.Condition = FConditions._requires_MR_Qty_greater_than.ToString(); transPendingSOType.ConditionValue = "0"; transPendingSOType.PendingValue = FCols._Quantity.ToString();
                transPendingSOType.PendingType = Convert.ToInt32(PendingType._ePending);
                slFunctionalityPenSO.address = configData.HfdList[0].address;
                slFunctionalityPenSO._screenLevelPendingsList.Add(transPendingSOType);
                returnScreenLevelFunctionalityList.Add(slFunctionalityPenSO);
                //Begin: Screen Level Ledgers for Child Tabs

                //1:AP:VAT Register
                var SLVRLData = new ScreenLevelFunctionalityData(0);
                // The VAT register entry is built first but is appended only after the control
                // account, so it ends up last in the returned list.
                var TVRLData = new FTransLedgerData(0);
                TVRLData.Key = FCols._VATAmount.ToString(); TVRLData.Date = FCols._Date.ToString(); TVRLData.BranchId = FCols.BranchId.ToString();
                TVRLData.AccountId = FCols.AccountId.ToString(); TVRLData.ContraAccountId = FCols._VATInAccountId.ToString();
                TVRLData.PryContraAccId = FCols.ContraAccountId.ToString();
                TVRLData.Credit = FCols._VATAmount.ToString();
                TVRLData.TabId = LedgerTabIds._APVATRegister.ToString();
                SLVRLData.address = configData.HfdList[0].address;
                SLVRLData._screenLevelLedgerList.Add(TVRLData);

                //2:CGST Register
                var SLCGSTRLData = new ScreenLevelFunctionalityData(0);
                // Each GST register credits its tax amount column to the party account, with the
                // matching tax-in account as contra and the header contra account as the primary
                // contra. SGST and IGST repeat this pattern.
                var TCGSTRLData = new FTransLedgerData(0);
                TCGSTRLData.Key = FCols.CGST.ToString(); TCGSTRLData.Date = FCols._Date.ToString(); TCGSTRLData.BranchId = FCols.BranchId.ToString();
                TCGSTRLData.AccountId = FCols.AccountId.ToString(); TCGSTRLData.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                TCGSTRLData.PryContraAccId = FCols.ContraAccountId.ToString();
                TCGSTRLData.Credit = FCols.CGST.ToString();
                TCGSTRLData.TabId = LedgerTabIds._APCGSTRegister.ToString();
                SLCGSTRLData.address = configData.HfdList[0].address;
                SLCGSTRLData._screenLevelLedgerList.Add(TCGSTRLData);
                returnScreenLevelFunctionalityList.Add(SLCGSTRLData);

                //3:SGST Register
                var SLSGSTRLData = new ScreenLevelFunctionalityData(0);
                var TSGSTRLData = new FTransLedgerData(0);
                TSGSTRLData.Key = FCols.SGST.ToString(); TSGSTRLData.Date = FCols._Date.ToString(); TSGSTRLData.BranchId = FCols.BranchId.ToString();
                TSGSTRLData.AccountId = FCols.AccountId.ToString(); TSGSTRLData.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                TSGSTRLData.PryContraAccId = FCols.ContraAccountId.ToString();
                TSGSTRLData.Credit = FCols.SGST.ToString();
                TSGSTRLData.TabId = LedgerTabIds._APSGSTRegister.ToString();
                SLSGSTRLData.address = configData.HfdList[0].address;
                SLSGSTRLData._screenLevelLedgerList.Add(TSGSTRLData);
                returnScreenLevelFunctionalityList.Add(SLSGSTRLData);

                //4:IGST Register
                var SLIGSTRLData = new ScreenLevelFunctionalityData(0);
                var TIGSTRLData = new FTransLedgerData(0);
                TIGSTRLData.Key = FCols.IGST.ToString(); TIGSTRLData.Date = FCols._Date.ToString(); TIGSTRLData.BranchId = FCols.BranchId.ToString();
                TIGSTRLData.AccountId = FCols.AccountId.ToString(); TIGSTRLData.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                TIGSTRLData.PryContraAccId = FCols.ContraAccountId.ToString();
                TIGSTRLData.Credit = FCols.IGST.ToString();
                TIGSTRLData.TabId = LedgerTabIds._APIGSTRegister.ToString();
                SLIGSTRLData.address = configData.HfdList[0].address;
                SLIGSTRLData._screenLevelLedgerList.Add(TIGSTRLData);
                returnScreenLevelFunctionalityList.Add(SLIGSTRLData);


                //5:Control A/C
                var SLControlACData = new ScreenLevelFunctionalityData(0);
                // The party control account is credited with the bill value against the contra
                // account. This is the payable side of the voucher.
                var TControlACData = new FTransLedgerData(0);
                // Key and credit are both the bill value here, and the contra account fills both
                // the contra and the primary contra fields.
                TControlACData.Key = FCols.BillValue.ToString(); TControlACData.Date = FCols._Date.ToString(); TControlACData.BranchId = FCols.BranchId.ToString();
                TControlACData.AccountId = FCols.AccountId.ToString(); TControlACData.ContraAccountId = FCols.ContraAccountId.ToString();
                TControlACData.PryContraAccId = FCols.ContraAccountId.ToString();
                TControlACData.Credit = FCols.BillValue.ToString();
                TControlACData.TabId = LedgerTabIds._APControlA_C.ToString();
                SLControlACData.address = configData.HfdList[0].address;
                SLControlACData._screenLevelLedgerList.Add(TControlACData);
                returnScreenLevelFunctionalityList.Add(SLControlACData);

                // The final header-rule order is out-of-stock, ePending, CGST, SGST, IGST, control
                // account, then VAT register.
                returnScreenLevelFunctionalityList.Add(SLVRLData);
                //End: Screen Level Ledgers for Child Tabs
            }

            // The constructor only sets the variant field to 0 or the variant id, so exactly one
            // of the two branches below runs.
            if (configData.BfdList.Count > 0)
            {
                //Stock Ledger Postings
                if (pvAginstMRmenuItemId == 0)
                {
                    // Outside the variant, a stock ledger posting for body lines applies only
                    // where the voucher-type basis equals the material receipt pending type, and
                    // it also asks for stock valuation postings.
                    var screenLevelFunctionalitySL = new ScreenLevelFunctionalityData(0);
                    var slSL = new FTransStockLedgerData(0);
                    slSL.ConditionName = FCols._VoucherTypeBasedOn.ToString(); slSL.Condition = FConditions._equal_to.ToString(); slSL.ConditionValue = Convert.ToInt32(PendingType._eMaterialReceipt).ToString();
                    // Key and input quantity come from the same quantity-type lookup over
                    // configData, so they name the same body column.
                    slSL.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    slSL.BarcodeId = FCols.ProductName.ToString(); slSL.BarcodeIdTabName = FTabs.Body.ToString();
                    slSL.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData); slSL.InputQtyTabName = FTabs.Body.ToString();
                    slSL.BinId = FCols.FStorageBinId.ToString();
                    slSL.TabId = StockLedgerTabIds._StockLedger.ToString();
                    slSL.Rate = FCols.RATE.ToString(); slSL.RateTabName = FTabs.Body.ToString();
                    slSL.RequiredStockValuationPostings = true;
                    screenLevelFunctionalitySL._screenLevelStockLedgerList.Add(slSL);
                    screenLevelFunctionalitySL.address = FTabs.Body.ToString();
                    returnScreenLevelFunctionalityList.Add(screenLevelFunctionalitySL);
                }
                else if (pvAginstMRmenuItemId == Convert.ToInt32(MenuItemId._PVAgainstMaterialRequest))
                {
                    // Screen Level Stock Valuation for ePV(Purchase Invoices) Begin //
                    var screenLevelFunctionalitySV = new ScreenLevelFunctionalityData(0);
                    // In the variant, the same product, rate, quantity and bin fields go into the
                    // stock valuation list instead, without the voucher-type condition.
                    var slSV = new FTransStockLedgerData(0);
                    slSV.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    slSV.BarcodeId = FCols.ProductName.ToString(); slSV.BarcodeIdTabName = FTabs.Body.ToString();
                    slSV.Rate = FCols.RATE.ToString(); slSV.RateTabName = FTabs.Body.ToString();
                    slSV.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData); slSV.InputQtyTabName = FTabs.Body.ToString();
                    slSV.BinId = FCols.FStorageBinId.ToString();
                    slSV.TabId = StockLedgerTabIds._StockLedger.ToString();
                    screenLevelFunctionalitySV._screenLevelStockValuationList.Add(slSV);
                    //END STOCK VALUATION //
                    screenLevelFunctionalitySV.address = FTabs.Body.ToString();
                    returnScreenLevelFunctionalityList.Add(screenLevelFunctionalitySV);
                }

            }
            // Returns an empty list when configData has neither header groups nor body grids.
            return returnScreenLevelFunctionalityList;
        }
    }
}
