/*
 * Builds the screen layout and posting rules for a sales billing screen in one of two modes,
 * chosen once in the constructor: normal entry, or billing against a delivery list when the menu
 * item or its base menu item is the delivery-list item. GetSystemDefinedColumns fills a
 * caller-supplied FTransFeaturesData with a default view setting, grid row and column sizes, up to
 * four header groups and one body grid with a three-item context menu. Functionality then reads
 * the HfdList and BfdList that call filled and returns pending, ledger and stock rules aimed at
 * those groups, so it must run after GetSystemDefinedColumns on the same object. The mode field
 * and several login options decide which columns and rules appear.
 */
using CalroVio;
using BelveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds no state beyond the three fields set in the constructor. GetSystemDefinedColumns only
    /// appends to the lists of the object it is given, so calling it twice on the same
    /// FTransFeaturesData adds every group, column and design entry a second time.
    /// </summary>
    public class ERPSIDesign
    {
        /// <summary>
        /// Menu handler passed to the three body-grid context menu items. It is null when the
        /// constructor argument does not implement IFContextMenu, because the cast uses as and does
        /// not throw.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Kept so that Functionality can pass it to GetERPTransBarcodeTypes when it builds the
        /// stock rule.
        /// </summary>
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        /// <summary>
        /// Mode switch: 0 for normal entry, or the ERPDeliveryList menu item id when billing
        /// against a delivery list. The constructor sets no other value, so every later test of
        /// this field takes one of exactly two paths.
        /// </summary>
        private int siAginstDLmenuItemId;

        /// <summary>
        /// fmData must not be null, since its properties are read here. Example: with
        /// BaseMenuItemId 0 and MenuItemId equal to ERPDeliveryList, the first test fails and the
        /// else branch still selects delivery-list mode. With BaseMenuItemId equal to
        /// ERPDeliveryList, that mode is chosen without looking at MenuItemId. Any other pair
        /// leaves the field at 0.
        /// </summary>
        public ERPSIDesign(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            siAginstDLmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0 && fmData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList)))
            {
                siAginstDLmenuItemId = Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList);
            }
            else
            {
                // Reached when the base menu item is 0 or less or names another item; the screen's
                // own MenuItemId then decides the mode.
                if (fmData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList)))
                {
                    siAginstDLmenuItemId = Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList);
                }
            }
        }

        /// <summary>
        /// Fills configData in place and returns that same object; configData must not be null.
        /// Each group has its own position counter (x, pcount, p, c, bc) that starts at 0. Because
        /// the x = x + 1 form passes the value after the increment, the first column in a group
        /// gets 1 and the rest follow as 2, 3 and so on, in the order written. Columns inside an if
        /// take a number only when added, so later columns close up with no gap.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The default view setting key is POS in normal mode and POSADL in delivery-list mode.
            if (siAginstDLmenuItemId == 0)
            {
                configData.DefaultVS = "POS";
            }
            else
            {
                configData.DefaultVS = "POSADL";
            }

            // Only rows 0 and 1 are defined. The body grid later sets RowDefinitions to 1, and the
            // Products, Header and Collection groups set it to 0.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });

            // Delivery-list mode gives column 0 a width of 0 and columns 1 and 2 widths of 75 and
            // 35. Normal mode uses 28, 44 and 28. The body grid's ColSpan of 3 covers these three
            // columns.
            if (siAginstDLmenuItemId == Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList))
            {
                configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 0 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 75 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 2, ColWidth = 35 });
            }
            else
            {
                configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 28 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 44 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 2, ColWidth = 28 });
            }

            // The H0 group receives the first run of header columns. It sets no GBName or row and
            // column values, and it is added to HfdList only after the other groups are built.
            HFD hfd = new HFD((byte)0);
            hfd.address = Enums.FTabs.H0.ToString();
            // With DocumentStatus true, FIDocumentAttachment is 5 and FIPay is 6. With it false,
            // FIPay takes 5, and every later H0 column moves down by one.
            int x = 0;
            configData.HeaderColsList.Add(new FIPartyCreation(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FICustomerCreation(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(x = x + 1, hfd.address).colData);
            // There are no braces, so only the next Add depends on DocumentStatus.
            if(LoginUserSession.DocumentStatus)
            configData.HeaderColsList.Add(new FIDocumentAttachment(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIPay(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPSearchPanel(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPCV(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPCB(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIByCard(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIByUPI(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPERPHSNTaxSummary(x = x + 1, hfd.address).colData);
            // The loyalty columns here and in the other groups, and the loyalty ledger rule in
            // Functionality, all test EnableLoyalityPoints. They therefore appear together when
            // the flag has the same value during both calls.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILoyalityReedim(x = x + 1, hfd.address).colData);
            }
            configData.HeaderColsList.Add(new FIHold(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIEX(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPRF(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPFocusOnQtyForStatic(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(x = x + 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(x = x + 1, hfd.address).colData);
            // The product creation column is dropped only when the session's database mode string
            // is exactly Offline. String Equals is case-sensitive, so any other value, including a
            // different casing, keeps the column. _dataBaseMode must not be null here, because
            // Equals is called on it.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(x = x + 1, hfd.address).colData);
            }

            // The H1 Products group is built only in normal mode. Delivery-list mode has no H1
            // group at all.
            if (siAginstDLmenuItemId == 0)
            {
                HFD hfd1 = new HFD(0);
                hfd1.GBName = "Products";
                hfd1.address = Enums.FTabs.H1.ToString();
                hfd1.RequiredValidation = false;
                hfd1.RowDefinitions = 0;
                hfd1.ColumnDefinitions = 0;
                // pcount is advanced before AddProductAliasColumn is called, so position 1 is used
                // up even when that call returns null and nothing is added. ERPHExecutiveId
                // therefore always gets 2.
                int pcount = 0;

                var proData = new ERPTransHelper().AddProductAliasColumn(pcount = pcount + 1, hfd1.address);
                // The alias column is optional; a null result is skipped rather than added to the
                // list.
                if (proData != null)
                {
                    configData.HeaderColsList.Add(proData);
                }
                configData.HeaderColsList.Add(new ERPHExecutiveId(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FProductBarcode(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FHeaderProduct(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FProductName(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPQty(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPNLC(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPGross(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPMRP(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPDiscRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPDisc(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPAddlDiscRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPAddlDisc(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPCGSTRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPCGST(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPSGSTRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPSGST(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPIGSTRate(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPIGST(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPGMD(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPAV(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new FIWOPNet(pcount = pcount + 1, hfd1.address).colData);
                configData.HeaderColsList.Add(new ERPOutAdd(pcount = pcount + 1, hfd1.address).colData);
                // hfd1 is added here, before hfd, hfdp and hfdc, so in normal mode it comes first
                // among this method's groups. Functionality reads HfdList[0].address for its
                // pending and ledger rules. When HfdList starts empty, that address is H1 in
                // normal mode and H0 in delivery-list mode.
                configData.HfdList.Add(hfd1);
            }

            // The body grid is created here but filled and added to BfdList only at the end.
            // Functionality hard-codes B1 for the stock rules, so this address and those rules
            // must change together.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B1.ToString();

            // The H2 Header group sets ColumnDefinitions to 1, and the Collection group sets it to
            // 2.
            HFD hfdp = new HFD(0);
            hfdp.GBName = "Header";
            hfdp.RowDefinitions = 0;
            hfdp.ColumnDefinitions = 1;
            hfdp.address = Enums.FTabs.H2.ToString();
            int p = 0;
            // H2 positions run in order from FIDate at 1, so FIAccount is always 6 and
            // FIContraAccount always 12.
            configData.HeaderColsList.Add(new FIDate(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FITime(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIBranch(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(p = p + 1, hfdp.address).colData);
            // The party account lookup is limited to the Sundry Debtors group, and the sales
            // contra account below is limited to Sales Accounts. The ledger rules read the party
            // account from AccountId.
            configData.HeaderColsList.Add(new FIAccount(p = p + 1, hfdp.address, true, Convert.ToInt32(Enums.MstTypeGroups.Sundry_Debtors)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(p = p + 1, hfdp.address, true, "Sales A/C", Convert.ToInt32(Enums.MstTypeGroups.Sales_Accounts)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPBillDiscAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCashAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCardAccount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPUPIAccount(p = p + 1, hfdp.address).colData);
            // With loyalty points off, FITaxClass takes 21, the number ERPLoyalityAccount would
            // otherwise have had; with them on, it is 22.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new ERPLoyalityAccount(p = p + 1, hfdp.address).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustomerId(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustName(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustMobileNo(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress1(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress2(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress3(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustEmail(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustGSTN(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new ERPCustState(p = p + 1, hfdp.address).colData);
            // These are three loyalty card columns for the customer. When they are skipped,
            // FIRemarks takes the number right after ERPCustState.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILCustomerId(p = p + 1, hfdp.address).colData);
                configData.HeaderColsList.Add(new FILCardNo(p = p + 1, hfdp.address).colData);
                configData.HeaderColsList.Add(new FILCardType(p = p + 1, hfdp.address).colData);
            }
            configData.HeaderColsList.Add(new FIRemarks(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(p = p + 1, hfdp.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(p = p + 1, hfdp.address).colData);

            // The H3 Collection group holds the bill value, the payment split by cash, card, UPI
            // and refund, the exchange and credit voucher amounts, charges, bill discount,
            // round-off and balance.
            HFD hfdc = new HFD(0);
            hfdc.RowDefinitions = 0;
            hfdc.ColumnDefinitions = 2;
            hfdc.GBName = "Collection";
            hfdc.address = Enums.FTabs.H3.ToString();
            int c = 0;
            configData.HeaderColsList.Add(new FIBillValue(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPCash(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPCard(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPUPI(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPRefund(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FITotalNetValue(c = c + 1, hfdc.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FIAvailablePoints(c = c + 1, hfdc.address).colData);
                configData.HeaderColsList.Add(new FIRedeemPoints(c = c + 1, hfdc.address).colData);
                configData.HeaderColsList.Add(new FILoyalityPoints(c = c + 1, hfdc.address).colData);
                configData.HeaderColsList.Add(new ERPRedeemValue(c = c + 1, hfdc.address, "Redeem Value").colData);
            }
            // ERPCVNo and ERPCVAmount take extra flag and numeric constructor arguments. The four
            // loyalty columns above shift their positions: ERPCVNo is 7 with loyalty off and 11
            // with it on.
            configData.HeaderColsList.Add(new ERPCVNo(c = c + 1, hfdc.address, true, true, true, 0).colData);
            configData.HeaderColsList.Add(new ERPCVAmount(c = c + 1, hfdc.address, true, true, 0).colData);
            configData.HeaderColsList.Add(new ERPExchangeAmount(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FITotalValue(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FICDCharges(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIPayments(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPBillDiscRate(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new ERPBillDisc(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FIBalance(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FINPAV(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(c = c + 1, hfdc.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(c = c + 1, hfdc.address).colData);

            // These three groups are appended after hfd1 if it was added. HfdList therefore ends
            // in the order H1, H0, H2, H3 in normal mode and H0, H2, H3 in delivery-list mode.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfdp);
            configData.HfdList.Add(hfdc);
            //Context Menu for SI
            CustomMenuItem custom1 = new CustomMenuItem(_icontextMenu, "Modify");
            // Each menu item gets the body grid's address, which ties it to B1. Only the third
            // item has its Header replaced with spaced text; the first two keep whatever header
            // their constructor gives.
            custom1.address = bfd.address;
            CustomMenuItem custom2 = new CustomMenuItem(_icontextMenu, "Delete");
            custom2.address = bfd.address;
            CustomMenuItem custom3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            custom3.address = bfd.address;
            custom3.Header = "Delete Invalid Rows";
            // The array is sized to exactly three items. Adding a menu item means raising this
            // size and filling the new index.
            bfd._menuItemsList = new CustomMenuItem[3];
            bfd._menuItemsList[0] = custom1;
            bfd._menuItemsList[1] = custom2;
            bfd._menuItemsList[2] = custom3;
            // The body grid sets RowDefinitions to 1 and spans the three DesignList columns
            // through ColSpan 3.
            bfd.RowDefinitions = 1;
            bfd.ColSpan = 3;
            int bc = 0;

            // Body positions differ between modes. In normal mode FIRackReadOnly is 4 and FIBrand
            // is 5. In delivery-list mode FIBrand is 4, so every later body column sits one lower
            // until ERPSOAdd adds a second difference.
            bfd.bodyColsList.Add(new FIProduct(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(bc = bc + 1, bfd.address, false).colData);
            if (siAginstDLmenuItemId == 0)
            {
                bfd.bodyColsList.Add(new FIRackReadOnly(bc = bc + 1, bfd.address, true, false).colData);
            }
            bfd.bodyColsList.Add(new FIBrand(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(bc = bc + 1, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FPendingVNo(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(bc = bc + 1, bfd.address).colData);
            // Both branches give the quantity column the same next position. In delivery-list mode
            // the column is set read-only before it is added, so quantities cannot be typed into
            // the grid in that mode.
            if (siAginstDLmenuItemId == 0)
            {
                bfd.bodyColsList.Add(new FIQty(bc = bc + 1, bfd.address).colData);
            }
            else
            {
                var qty = new FIQty(bc = bc + 1, bfd.address).colData;
                qty.IsReadOnly = true;
                bfd.bodyColsList.Add(qty);
            }

            bfd.bodyColsList.Add(new FINLC(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRate(bc = bc + 1, bfd.address).colData);
            // ERPSOAdd is a normal-mode column only. Leaving it out in delivery-list mode moves
            // FIGross and everything after it down by one more.
            if (siAginstDLmenuItemId == 0)
            {
                bfd.bodyColsList.Add(new ERPSOAdd(bc = bc + 1, bfd.address).colData);
            }
            bfd.bodyColsList.Add(new FIGross(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(bc = bc + 1, bfd.address).colData);
            // These two lines pass bc = bc + 1, the same as the other body columns.
            bfd.bodyColsList.Add(new FIAddlDiscRate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGMD(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(bc = bc + 1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(bc = bc + 1, bfd.address).colData);
            // This tests > 0 rather than equality. Since the constructor sets only 0 or the
            // delivery-list id, this is the delivery-list branch. FIBarcodes is 40 in normal mode
            // and 38 in delivery-list mode, where ERPBarcodeDetails follows as 39. FINarration
            // ends at 42 and 41.
            if (siAginstDLmenuItemId > 0)
            {
                bfd.bodyColsList.Add(new ERPBarcodeDetails(bc = bc + 1, bfd.address).colData);
            }
            bfd.bodyColsList.Add(new ERPExecutiveId(bc = bc + 1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FINarration(bc = bc + 1, bfd.address).colData);
            // B1 is added to BfdList only after all its columns and menu items are set.
            // Functionality's stock block runs only when BfdList is non-empty.
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Returns the rules that act on the layout: one entry for the header with its pending and
        /// ledger rules, and one for the body with a stock rule. Each block runs only when the
        /// matching list in configData is non-empty. So on fresh data not yet passed through
        /// GetSystemDefinedColumns it returns an empty list. When both blocks run, the header entry
        /// comes first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> configList = new List<ScreenLevelFunctionalityData>();
            // This guard also protects the HfdList[0] reads below from an empty list.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData cData = new ScreenLevelFunctionalityData(0);
                // The two pending rules share branch, base account, key column CB and value
                // column Balance. Only the test on CB differs: equal to "0" tracks the amount
                // outstanding against an exchange bill, and greater than "0" tracks it against a
                // return bill.
                TransPendingsData pen = new TransPendingsData(0);
                pen.PendingBranch = Enums.FCols.BranchId.ToString();
                pen.PendingBase = Enums.FCols.AccountId.ToString();
                pen.Key = Enums.FCols.CB.ToString();
                pen.Condition = Enums.FConditions.E.ToString();
                pen.ConditionValue = "0";
                pen.PendingValue = Enums.FCols.Balance.ToString();
                pen.PendingType = Convert.ToInt32(Enums.PendingType.POSAmtOutstandingAgstEXBill);
                // All pending and ledger rules attach to the first group in HfdList. The same
                // value is assigned again after the second pending rule.
                cData.address = configData.HfdList[0].address;
                cData._screenLevelPendingsList.Add(pen);

                TransPendingsData pen1 = new TransPendingsData(0);
                pen1.PendingBranch = Enums.FCols.BranchId.ToString();
                pen1.PendingBase = Enums.FCols.AccountId.ToString();
                pen1.Key = Enums.FCols.CB.ToString();
                pen1.Condition = Enums.FConditions.GT.ToString();
                pen1.ConditionValue = "0";
                pen1.PendingValue = Enums.FCols.Balance.ToString();
                pen1.PendingType = Convert.ToInt32(Enums.PendingType.POSAmtOutstandingAgstRTPBill);
                cData.address = configData.HfdList[0].address;
                cData._screenLevelPendingsList.Add(pen1);

                // Every ledger rule posts against the party account in AccountId, with date Date and
                // branch BranchId. Cash, card and UPI receipts credit the party and name the matching
                // collection account as contra.
                FTransLedgerData cashLedger = new FTransLedgerData(0);
                // The Key and the Credit column name the same amount column here, CashAmt, just as
                // CardAmt and UPI do in the next two rules.
                cashLedger.Key = ERPTransCols.CashAmt.ToString();
                cashLedger.Date = Enums.FCols.Date.ToString();
                cashLedger.BranchId = Enums.FCols.BranchId.ToString();
                cashLedger.AccountId = Enums.FCols.AccountId.ToString();
                cashLedger.ContraAccountId = ERPTransCols.CashAccId.ToString();
                cashLedger.PryContraAccId = ERPTransCols.CashAccId.ToString();
                cashLedger.Credit = ERPTransCols.CashAmt.ToString();
                cashLedger.TabId = Enums.LedgerTabIds.SIPaymentInCash.ToString();
                cData._screenLevelLedgerList.Add(cashLedger);

                FTransLedgerData cardLedger = new FTransLedgerData(0);
                cardLedger.Key = ERPTransCols.CardAmt.ToString();
                cardLedger.Date = Enums.FCols.Date.ToString();
                cardLedger.BranchId = Enums.FCols.BranchId.ToString();
                cardLedger.AccountId = Enums.FCols.AccountId.ToString();
                cardLedger.ContraAccountId = ERPTransCols.CardAccId.ToString();
                cardLedger.PryContraAccId = ERPTransCols.CardAccId.ToString();
                cardLedger.Credit = ERPTransCols.CardAmt.ToString();
                cardLedger.TabId = Enums.LedgerTabIds.SIPaymentInCard.ToString();
                cData._screenLevelLedgerList.Add(cardLedger);


                FTransLedgerData UPILedger = new FTransLedgerData(0);
                UPILedger.Key = ERPTransCols.UPI.ToString();
                UPILedger.Date = Enums.FCols.Date.ToString();
                UPILedger.BranchId = Enums.FCols.BranchId.ToString();
                UPILedger.AccountId = Enums.FCols.AccountId.ToString();
                UPILedger.ContraAccountId = ERPTransCols.UPIAccId.ToString();
                UPILedger.PryContraAccId = ERPTransCols.UPIAccId.ToString();
                UPILedger.Credit = ERPTransCols.UPI.ToString();
                UPILedger.TabId = Enums.LedgerTabIds.SIPaymentInUPI.ToString();
                cData._screenLevelLedgerList.Add(UPILedger);

                // Refund runs the other way from the receipts. The Refund amount is debited to the
                // party, with the cash account as contra, the same account the cash receipt rule
                // uses.
                FTransLedgerData RefundLedger = new FTransLedgerData(0);
                RefundLedger.Key = ERPTransCols.Refund.ToString();
                RefundLedger.Date = Enums.FCols.Date.ToString();
                RefundLedger.BranchId = Enums.FCols.BranchId.ToString();
                RefundLedger.AccountId = Enums.FCols.AccountId.ToString();
                RefundLedger.ContraAccountId = ERPTransCols.CashAccId.ToString();
                RefundLedger.PryContraAccId = ERPTransCols.CashAccId.ToString();
                RefundLedger.Debit = ERPTransCols.Refund.ToString();
                RefundLedger.TabId = Enums.LedgerTabIds.SIPaymentInRefund.ToString();
                cData._screenLevelLedgerList.Add(RefundLedger);

                // The round-off amount (Roundoff) is debited to the party against the round-off
                // account, with the sales contra account as the primary contra. The bill discount
                // below credits the party against the bill discount account.
                FTransLedgerData billValueLedger = new FTransLedgerData(0);
                billValueLedger.Key = Enums.FCols.Roundoff.ToString();
                billValueLedger.Date = Enums.FCols.Date.ToString();
                billValueLedger.BranchId = Enums.FCols.BranchId.ToString();
                billValueLedger.AccountId = Enums.FCols.AccountId.ToString();
                billValueLedger.ContraAccountId = Enums.FCols.RoundOffAcCaption.ToString();
                billValueLedger.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                billValueLedger.Debit = Enums.FCols.Roundoff.ToString();
                // This rule is filed under the TradingArc tab id even though its amount is the
                // round-off.
                billValueLedger.TabId = Enums.LedgerTabIds.TradingArc.ToString();
                cData._screenLevelLedgerList.Add(billValueLedger);


                FTransLedgerData billDiscLedger = new FTransLedgerData(0);
                billDiscLedger.Key = ERPTransCols.BillDisc.ToString();
                billDiscLedger.Date = Enums.FCols.Date.ToString();
                billDiscLedger.BranchId = Enums.FCols.BranchId.ToString();
                billDiscLedger.AccountId = Enums.FCols.AccountId.ToString();
                billDiscLedger.ContraAccountId = ERPTransCols.BillDiscAccId.ToString();
                billDiscLedger.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                billDiscLedger.Credit = ERPTransCols.BillDisc.ToString();
                billDiscLedger.TabId = Enums.LedgerTabIds.SIBillDiscAgstSalesAccountTabId.ToString();
                cData._screenLevelLedgerList.Add(billDiscLedger);

                // Added only with loyalty points enabled, matching the Redeem Value column in the
                // Collection group. It credits the party with Redeemvalue against LoyalityAccId.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData loyalityRedeem = new FTransLedgerData(0);
                    loyalityRedeem.Key = Enums.FCols.Redeemvalue.ToString();
                    loyalityRedeem.Date = Enums.FCols.Date.ToString();
                    loyalityRedeem.BranchId = Enums.FCols.BranchId.ToString();
                    loyalityRedeem.AccountId = Enums.FCols.AccountId.ToString();
                    loyalityRedeem.ContraAccountId = Enums.FCols.LoyalityAccId.ToString();
                    loyalityRedeem.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                    loyalityRedeem.Credit = Enums.FCols.Redeemvalue.ToString();
                    loyalityRedeem.TabId = Enums.LedgerTabIds.SILoyalityRedeem.ToString();
                    cData._screenLevelLedgerList.Add(loyalityRedeem);
                }
                // This rule and the three after it each debit one amount column: AV, then CGST
                // against CGST_IN_ACCOUNT, SGST against SGST_IN_ACCOUNT, and IGST against IGST_IN_ACCOUNT.
                // All four use ContraAccountId as the primary contra.
                FTransLedgerData stock = new FTransLedgerData(0);
                // Unlike the three GST rules, the AV rule names ContraAccountId as both its contra
                // and its primary contra, and it is filed under the TaxLedger tab id.
                stock.Key = Enums.FCols.AV.ToString();
                stock.Date = Enums.FCols.Date.ToString();
                stock.BranchId = Enums.FCols.BranchId.ToString();
                stock.AccountId = Enums.FCols.AccountId.ToString();
                stock.ContraAccountId = Enums.FCols.ContraAccountId.ToString();
                stock.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                stock.Debit = Enums.FCols.AV.ToString();
                stock.TabId = Enums.LedgerTabIds.TaxLedger.ToString();
                cData._screenLevelLedgerList.Add(stock);

                FTransLedgerData taxRate = new FTransLedgerData(0);
                taxRate.Key = Enums.FCols.CGST.ToString();
                taxRate.Date = Enums.FCols.Date.ToString();
                taxRate.BranchId = Enums.FCols.BranchId.ToString();
                taxRate.AccountId = Enums.FCols.AccountId.ToString();
                taxRate.ContraAccountId = Enums.FCols.CGST_IN_ACCOUNT.ToString();
                taxRate.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                taxRate.Debit = Enums.FCols.CGST.ToString();
                taxRate.TabId = Enums.LedgerTabIds.CGSTLedger.ToString();
                cData._screenLevelLedgerList.Add(taxRate);

                FTransLedgerData taxLedger = new FTransLedgerData(0);
                taxLedger.Key = Enums.FCols.SGST.ToString();
                taxLedger.Date = Enums.FCols.Date.ToString();
                taxLedger.BranchId = Enums.FCols.BranchId.ToString();
                taxLedger.AccountId = Enums.FCols.AccountId.ToString();
                taxLedger.ContraAccountId = Enums.FCols.SGST_IN_ACCOUNT.ToString();
                taxLedger.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                taxLedger.Debit = Enums.FCols.SGST.ToString();
                taxLedger.TabId = Enums.LedgerTabIds.SGSTLedger.ToString();
                cData._screenLevelLedgerList.Add(taxLedger);

                FTransLedgerData taxDif = new FTransLedgerData(0);
                taxDif.Key = Enums.FCols.IGST.ToString();
                taxDif.Date = Enums.FCols.Date.ToString();
                taxDif.BranchId = Enums.FCols.BranchId.ToString();
                taxDif.AccountId = Enums.FCols.AccountId.ToString();
                taxDif.ContraAccountId = Enums.FCols.IGST_IN_ACCOUNT.ToString();
                taxDif.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                taxDif.Debit = Enums.FCols.IGST.ToString();
                taxDif.TabId = Enums.LedgerTabIds.IGSTLedger.ToString();
                cData._screenLevelLedgerList.Add(taxDif);
                // The header entry is added only after all its rules are set. Ledger rule order is
                // cash, card, UPI, refund, round-off, bill discount, loyalty if enabled, then AV,
                // CGST, SGST and IGST, which makes ten rules, or eleven with loyalty.
                configList.Add(cData);
            }
            // cStockData is added to configList inside each branch below. Because the mode field
            // can only be 0 or the delivery-list id, exactly one branch runs whenever this block
            // is entered.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData cStockData = new ScreenLevelFunctionalityData(0);
                // B1 is hard-coded here rather than read from BfdList, so it must match the body
                // grid address set in GetSystemDefinedColumns.
                cStockData.address = Enums.FTabs.B1.ToString();
                // In normal mode the grid feeds the stock ledger. The rule is conditional: it
                // applies when PendingTypeId equals the POS-bill-against-delivery-list pending type. The
                // quantity comes from MainUnitQty and the rate from RATE.
                if (siAginstDLmenuItemId == 0)
                {
                    FTransStockLedgerData cStockInputData = new FTransStockLedgerData(0);
                    cStockInputData.ConditionName = Enums.FCols.PendingTypeId.ToString();
                    cStockInputData.Condition = Enums.FConditions.EQ.ToString();
                    cStockInputData.ConditionValue = Convert.ToInt32(Enums.PendingType.POSBillQtyOutstandingAgstDLQty).ToString();
                    // The barcode types come from the menu data the constructor stored in _fmData.
                    cStockInputData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                    cStockInputData.BinId = Enums.FCols.BinId.ToString();
                    cStockInputData.BarcodeList = Enums.FCols.CList.ToString();
                    // MainUnitQty serves as both the key and the output quantity. Every column
                    // named in this rule is read from the B1 grid.
                    cStockInputData.Key = Enums.FCols.MainUnitQty.ToString();
                    cStockInputData.BarcodeId = Enums.FCols.ProductId.ToString();
                    cStockInputData.BarcodeIdTabName = Enums.FTabs.B1.ToString();
                    cStockInputData.OutputQty = Enums.FCols.MainUnitQty.ToString();
                    cStockInputData.OutputQtyTabName = Enums.FTabs.B1.ToString();
                    cStockInputData.RackId = ERPTransCols.RackId.ToString();
                    cStockInputData.RackIdTabName = Enums.FTabs.B1.ToString();
                    cStockInputData.Rate = Enums.FCols.RATE.ToString();
                    cStockInputData.RateTabName = Enums.FTabs.B1.ToString();
                    cStockInputData.TabId = Enums.StockLedgerTabIds.ProductsTable.ToString();
                    cStockData.address = Enums.FTabs.B1.ToString();
                    cStockData._screenLevelStockLedgerList.Add(cStockInputData);
                    configList.Add(cStockData);
                }
                else if (siAginstDLmenuItemId == Convert.ToInt32(Enums.MenuItemId.ERPDeliveryList))
                {
                    // Delivery-list mode builds the same stock fields but without the
                    // PendingTypeId condition. It adds the rule to _screenLevelStockValuationList
                    // instead of _screenLevelStockLedgerList, so this mode fills the valuation
                    // list rather than the stock ledger list.
                    FTransStockLedgerData cStockInputData1 = new FTransStockLedgerData(0);
                    cStockInputData1.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                    cStockInputData1.BinId = Enums.FCols.BinId.ToString();
                    cStockInputData1.BarcodeList = Enums.FCols.CList.ToString();
                    cStockInputData1.Key = Enums.FCols.MainUnitQty.ToString();
                    cStockInputData1.BarcodeId = Enums.FCols.ProductId.ToString();
                    cStockInputData1.BarcodeIdTabName = Enums.FTabs.B1.ToString();
                    cStockInputData1.Rate = Enums.FCols.RATE.ToString();
                    cStockInputData1.RateTabName = Enums.FTabs.B1.ToString();
                    cStockInputData1.OutputQty = Enums.FCols.MainUnitQty.ToString();
                    cStockInputData1.OutputQtyTabName = Enums.FTabs.B1.ToString();
                    cStockInputData1.TabId = Enums.StockLedgerTabIds.ProductsTable.ToString();
                    cStockInputData1.RackId = ERPTransCols.RackId.ToString();
                    cStockInputData1.RackIdTabName = Enums.FTabs.B1.ToString();
                    cStockData.address = Enums.FTabs.B1.ToString();
                    cStockData._screenLevelStockValuationList.Add(cStockInputData1);
                    configList.Add(cStockData);
                }
            }
            // Holds zero, one or two entries, depending on which of HfdList and BfdList were
            // non-empty.
            return configList;
        }
    }
}
