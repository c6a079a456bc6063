/*
 * Builds the screen layout and posting rules for a sales-invoice style transaction. The variant it
 * builds is fixed by menu ids captured in the constructor: delivery-challan invoice, DebitNote,
 * LOPNote, ExportNote or plain. GetSystemDefinedColumns fills the caller's FTransFeaturesData with
 * a default view name, grid sizes, header column groups and a product body grid, adding many
 * columns only when session options or ZRAHelper checks allow. Functionality must run afterwards
 * on that same object, because it reads HfdList and BfdList to attach pending lookups, account
 * ledger postings and a stock ledger entry. The delivery-challan flag set in the constructor is
 * read by both methods.
 */
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Collections.Generic;


namespace SyvoDex.Transactions
{
    /// <summary>
    /// Holds the menu context for one transaction screen. The constructor fixes which variant every
    /// later call builds, so one instance serves one screen setup.
    /// </summary>
    public class SIDesign
    {
        ZRAHelper _zraHelp;
        /// <summary>
        /// Menu host for the body grid's Delete and DeleteInvalidRows items. It is taken from the
        /// constructor's object with an as-cast, so it is null when that object does not implement
        /// IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Nonzero only on the invoice-with-delivery-challan variant, where it holds that menu id.
        /// Zero selects the plain POS view, the Products header group and the stock ledger entry.
        /// </summary>
        int siAginstDLmenuItemId;
        /// <summary>
        /// Menu id compared against DebitNote, LOPNote and ExportNote to pick the variant. It is
        /// the base menu id when that is positive, otherwise the screen's own id, except as changed
        /// by the delivery-challan check below.
        /// </summary>
        int _zraMenu;
        /// <summary>
        /// Resolves which menu id governs the screen. Example: with BaseMenuItemId 0, _zraMenu
        /// takes MenuItemId, and if that equals the delivery-challan id the flag is set as well. A
        /// positive base id equal to the delivery-challan id sets the flag and returns early, so
        /// the MenuItemId check further down is never reached.
        /// </summary>
        public SIDesign(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            siAginstDLmenuItemId = 0;
            if (fmData.BaseMenuItemId > 0)
            {
                _zraMenu = fmData.BaseMenuItemId;
            }
            else
            {
                _zraMenu = fmData.MenuItemId;
            }
            if (fmData.BaseMenuItemId > 0)
            {

                // The early return keeps a screen whose base id is the delivery-challan id from
                // having _zraMenu overwritten by its own MenuItemId below.
                if (fmData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan)))
                {
                    _zraMenu = fmData.BaseMenuItemId;
                    siAginstDLmenuItemId = System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan);
                    return;
                }


            }
            // Reached whenever the base id is not the delivery-challan id. If the screen's own id
            // is, _zraMenu switches to it even when a positive base id was stored above, so none
            // of the DebitNote, LOPNote or ExportNote checks will match later.
            if (fmData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan)))
            {
                _zraMenu = fmData.MenuItemId;
                siAginstDLmenuItemId = System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan);
            }
        }
        /// <summary>
        /// Fills configData in place and returns the same object. Every list is only appended to,
        /// so calling this twice on one object duplicates every column and group. The menuItemId
        /// argument only decides the body grid's default row and whether the product column is
        /// editable; everything else comes from the constructor's fields.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            #region DefaultList
            // The flag picks POS or POSADL first, then a matching _zraMenu overrides it. _zraMenu
            // holds a single value, so at most one of the three overrides applies.
            if (siAginstDLmenuItemId == 0)
            {
                configData.DefaultVS = "POS";
            }
            else
            {
                configData.DefaultVS = "POSADL";
            }
            if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.DebitNote)))
            {
               configData.DefaultVS = "DPOS";
            }
            if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.LOPNote)))
            {
                configData.DefaultVS = "LPOPOS";
            }
            if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.ExportNote)))
            {
                configData.DefaultVS = "EPOS";
            }
            // Three rows with heights 35, 20 and 45 and two columns with widths 70 and 30. The
            // header groups below set RowDefinitions and ColumnDefinitions values within these
            // ranges.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 45 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // First header group, captioned Header, with RowDefinitions and ColumnDefinitions both
            // 0. Each column object is built only to read its colData, and all columns go into one
            // flat HeaderColsList. The group a column belongs to comes solely from the address
            // string passed to it.
            HFD _1stTab = new HFD(0);
            _1stTab.GBName = "Header";
            _1stTab.RowDefinitions = 0;
            _1stTab.ColumnDefinitions = 0;
            _1stTab.address = FTabs.Header_MainTabs.ToString();
            // Header serial counter, never reset between groups. Because += 1 runs inside the
            // argument, the first column gets 1. Trace: date 1, time 2, branch 3, and Collection
            // and the later groups continue from wherever Header stopped, so adding or removing a
            // column shifts every later serial.
            int headerSr = 0;
            configData.HeaderColsList.Add(new FIDate(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FITime(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIBranch(headerSr += 1, _1stTab.address).colData);

            // When the integration-type check passes, the helper supplies this group's
            // exchange-rate columns as a range, given the group address and the current serial.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_1stTab.address, headerSr));                
            }
            configData.HeaderColsList.Add(new FILocation(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(headerSr += 1, _1stTab.address).colData);
            // The party account column is built with the SundryDebtors group id.
            configData.HeaderColsList.Add(new FIAccount(headerSr += 1, _1stTab.address, true, System.Convert.ToInt32(CalroVio.Enums.MstTypeGroups.SundryDebtors)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(headerSr += 1, _1stTab.address).colData);

            // A separate ZRAHelper is created here. Its ZRASmartInvoiceValidation and
            // EFRISValidation results decide the TIN, payment, variant-specific, EFRIS, ZRA
            // receipt, smart-invoice toggle and tax-code columns below. The check is called again
            // at each site rather than stored, so each site uses what it returns at that moment.
            ZRAHelper _ZRAHelp = new ZRAHelper();
            if (_ZRAHelp.ZRASmartInvoiceValidation())
            {
                // Under smart invoice, the party TIN and branch id follow the GST column directly.
                TransColumnPropertiesData tinColData = new FI_PartyTIN(headerSr += 1, _1stTab.address).colData;
                configData.HeaderColsList.Add(tinColData);
                configData.HeaderColsList.Add(new FI_PartyBranchId(headerSr += 1, _1stTab.address).colData);
            }
            // Contra account captioned Sales A/C uses the OutputGST group id, followed by the
            // three GST output account columns.
            configData.HeaderColsList.Add(new FIContraAccount(headerSr += 1, _1stTab.address, true, "Sales A/C", System.Convert.ToInt32(CalroVio.Enums.MstTypeGroups.OutputGST)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccBillDiscAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCashAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCardAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPUPIAccount(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPUPIAccount2(headerSr += 1, _1stTab.address).colData);
            // Loyalty points add columns in four places: this account, the customer card details,
            // the points fields in Collection and the redeem toggle in the H0 group. Functionality
            // adds a matching redeem-value credit under the same option.
            if (LoginUserOptions.EnableLoyalityPoints)
            {                
                configData.HeaderColsList.Add(new AccERPLoyalityAccount(headerSr += 1, _1stTab.address).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(headerSr += 1, _1stTab.address).colData);
            // Payment method is added whenever smart invoice applies. The country, LPO-number and
            // debit-note columns then depend on _zraMenu, so each variant gets only its own
            // extras, and a debit note gets five against-invoice and reason columns.
            if (_ZRAHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccPaymentMethod(headerSr += 1, _1stTab.address).colData);
                
                if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.ExportNote)))
                {
                    configData.HeaderColsList.Add(new AccCountryId(headerSr += 1, _1stTab.address).colData);
                }
                if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.LOPNote)))
                {
                    configData.HeaderColsList.Add(new AccLPONumber(headerSr += 1, _1stTab.address).colData);
                }
                if (_zraMenu.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.DebitNote)))
                {
                    configData.HeaderColsList.Add(new AccERPAgainstTransId(headerSr += 1, _1stTab.address).colData);
                    configData.HeaderColsList.Add(new AccAgainstInvoiceNo(headerSr += 1, _1stTab.address).colData);
                    configData.HeaderColsList.Add(new AccAgainstGet(headerSr += 1, _1stTab.address).colData);
                    configData.HeaderColsList.Add(new AccOrgInvcNo(headerSr += 1, _1stTab.address).colData);
                    configData.HeaderColsList.Add(new AccERPDbtReason(headerSr += 1, _1stTab.address).colData);
                }
            }
            configData.HeaderColsList.Add(new AccERPDiscStructure(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(headerSr+=1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(headerSr+=1,_1stTab.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(headerSr+=1,_1stTab.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(headerSr+=1,_1stTab.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(headerSr+=1,_1stTab.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(headerSr+=1,_1stTab.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustomerId(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustName(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustMobileNo(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustEmail(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress1(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress2(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress3(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustGSTN(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCustState(headerSr += 1, _1stTab.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {              
                configData.HeaderColsList.Add(new FILCustomerId(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new FILCardNo(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new FILCardType(headerSr += 1, _1stTab.address).colData);
            }
            configData.HeaderColsList.Add(new FIRemarks(headerSr+=1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(headerSr += 1, _1stTab.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(headerSr += 1, _1stTab.address).colData);
            // The EFRIS check adds five fiscal invoice columns. It is separate from the
            // smart-invoice check, so both sets can appear together.
            if (_ZRAHelp.EFRISValidation())
            {
                configData.HeaderColsList.Add(new AccERPInvoiceNo(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new AccERPInvoiceId(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new AccERPAntifakeCode(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new AccERPQRCode(headerSr += 1, _1stTab.address).colData);    
                configData.HeaderColsList.Add(new AccERPDeviceNo(headerSr += 1, _1stTab.address).colData);            
            }
            configData.HeaderColsList.Add(new AccERPGetProducts(headerSr += 1, _1stTab.address).colData);
            // Smart-invoice receipt, signature and QR columns close the Header group.
            if (_ZRAHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new ZRARcptNo(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRAInvoiceNo(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRAIntrlData(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRARcptSign(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRAVsdcRcptPbctDate(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRASdcId(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRAMRCNo(headerSr += 1, _1stTab.address).colData);
                configData.HeaderColsList.Add(new ZRAQRCodeUrl(headerSr += 1, _1stTab.address).colData);
            }
            // Second group built, captioned Collection, with ColumnDefinitions 1. It holds payment
            // amounts, charges, discounts, roundoff, totals and tax sums.
            HFD _3rdTab = new HFD(0);
            _3rdTab.RowDefinitions = 0;
            _3rdTab.ColumnDefinitions = 1;
            _3rdTab.GBName = "Collection";
            _3rdTab.address = FTabs.H2.ToString();
            configData.HeaderColsList.Add(new AccERPCash(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCard(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPUPI(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPUPI2(headerSr += 1, _3rdTab.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FIAvailablePoints(headerSr += 1, _3rdTab.address).colData);
                configData.HeaderColsList.Add(new FIRedeemPoints(headerSr += 1, _3rdTab.address).colData);
                configData.HeaderColsList.Add(new FILoyalityPoints(headerSr += 1, _3rdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPRedeemValue(headerSr += 1, _3rdTab.address, "Redeem Value").colData);
            }
            configData.HeaderColsList.Add(new AccERPCDCharges(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCDDeductions(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPCDTotalCharges(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPAdjusted(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPPayments(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPBillDiscRate(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPBillDisc(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(headerSr+=1,_3rdTab.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(headerSr+=1,_3rdTab.address).colData);
            configData.HeaderColsList.Add(new FITotalValue(headerSr+=1,_3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPRefund(headerSr+=1,_3rdTab.address).colData);
            configData.HeaderColsList.Add(new AccERPBalance(headerSr += 1, _3rdTab.address).colData);       
            configData.HeaderColsList.Add(new FINPAV(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(headerSr += 1, _3rdTab.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(headerSr += 1, _3rdTab.address).colData);

            // Third group has only an address, H0, and carries toggles and action columns.
            // Although built last, it is added first to HfdList, which makes its address the one
            // Functionality attaches pendings and ledger postings to.
            HFD _2ndTab = new HFD(0);
            _2ndTab.address = FTabs.H0.ToString();
            
            configData.HeaderColsList.Add(new FICustomerCreation(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIPay(headerSr += 1, _2ndTab.address).colData);
            // Document attachment appears only when the session's DocumentStatus is set.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment( headerSr += 1, _2ndTab.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPCB(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new AccInclusive(headerSr += 1, _2ndTab.address, true).colData);   
            configData.HeaderColsList.Add(new FIByCard(headerSr+=1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIByUPI(headerSr+=1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIByUPI2(headerSr+=1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new AccERPHSNTaxSummary(headerSr += 1, _2ndTab.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILoyalityReedim(headerSr+=1, _2ndTab.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new AccERPEWaybillDetails(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new AccERPOnlineStockSearch(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(headerSr += 1, _2ndTab.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(headerSr += 1, _2ndTab.address).colData);
            // Product creation is offered unless the session's database mode is exactly the string
            // Offline. string.Equals compares ordinally, so case matters.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                configData.HeaderColsList.Add(new FI_ProductCreation(headerSr += 1, _2ndTab.address).colData);
            // Under smart invoice, the upload and disable-prompt columns get a preset CommonMst
            // named "1", which no other header column here receives.
            if (_ZRAHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(headerSr += 1, _2ndTab.address).colData);
                TransColumnPropertiesData colData = new AccERPUploadDirectSmartInvoice(headerSr += 1, _2ndTab.address).colData;
                colData.CommonMst = new CommonMstData() { Name = "1" };
                configData.HeaderColsList.Add(colData);
                TransColumnPropertiesData colData1 = new AccERPDisableSmartInvoicePrompt(headerSr += 1, _2ndTab.address).colData;
                colData1.CommonMst = new CommonMstData() { Name = "1" };
                configData.HeaderColsList.Add(colData1);
            }
            // The order here fixes HfdList indexes: H0 at 0, Header at 1, Collection at 2, and
            // Products at 3 when added. Functionality reads index 0, so reordering these lines
            // moves its pendings and ledger postings to another group.
            configData.HfdList.Add(_2ndTab);
            configData.HfdList.Add(_1stTab);
            configData.HfdList.Add(_3rdTab);

            #endregion
            // The Products header group is built only for non-delivery-challan screens. It spans
            // both grid columns and has RequiredValidation turned off.
            if (siAginstDLmenuItemId == 0)
            {
                HFD _ProdTab = new HFD(0);
                _ProdTab.GBName = "Products";
                _ProdTab.address = FTabs.H1.ToString();
                _ProdTab.RequiredValidation = false;
                _ProdTab.RowDefinitions = 1;
                _ProdTab.ColSpan = 2;
                // When alias is enabled it takes the first Products serial, so the code and name
                // fields follow it.
                if (FI_SessionLib.Constants.LoginUserOptions.EnableProductAlias)
                {
                    configData.HeaderColsList.Add(new AccProductAlias(headerSr += 1, _ProdTab.address).colData);
                }
                configData.HeaderColsList.Add(new AccProductCode(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccHeaderProduct(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPProductName(headerSr += 1, _ProdTab.address).colData);
                // Multi-unit adds unit and conversion columns before quantity and a base-quantity
                // column after it. The same option drives the body grid's unit columns further
                // down.
                if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
                {
                    configData.HeaderColsList.Add(new AccHHUnitId(headerSr += 1, _ProdTab.address).colData);
                    configData.HeaderColsList.Add(new AccHHCF(headerSr += 1, _ProdTab.address).colData);
                }
                configData.HeaderColsList.Add(new FHQty(headerSr += 1, _ProdTab.address).colData);
                if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
                {
                    configData.HeaderColsList.Add(new AccHHQtyInBase(headerSr += 1, _ProdTab.address).colData);
                }
                configData.HeaderColsList.Add(new AccERPWOPNLC(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHGross(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPMRP(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPDiscRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPDisc(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPAddlDiscRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPAddlDisc(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPCGSTRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPCGST(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPSGSTRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPSGST(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPIGSTRate(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPIGST(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHGMD(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPAV(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPHNet(headerSr += 1, _ProdTab.address).colData);
                configData.HeaderColsList.Add(new AccERPAdd(headerSr += 1, _ProdTab.address).colData);
                configData.HfdList.Add(_ProdTab);
            }
            // Body grid for product rows at the Body address, with a required footer and two
            // context-menu items.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            AccERPTransHelper ah;
            // Tests the menuItemId argument, not the constructor's fields. When it is not the
            // delivery-challan id and ValidationForRowAdding passes, the grid starts with a
            // default row. The same test at the product column makes that column an editable
            // Product type, so both sites must change together.
            if (!menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan)))
            {
                ah = new AccERPTransHelper();
                if (ah.ValidationForRowAdding())
                {
                    bfd.RequiredDefaultRow = 1;
                }
            }
            // Both menu items share the body address and the context menu from the constructor.
            // The array is sized exactly for the two.
            CustomMenuItem _pmiDel = new CustomMenuItem(_icontextMenu, "Delete");
            _pmiDel.address = bfd.address;
            CustomMenuItem _pmiDel1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _pmiDel1.address = bfd.address;
            _pmiDel1.Header = "Delete Invalid Rows";
            bfd._menuItemsList = new CustomMenuItem[2];
            bfd._menuItemsList[0] = _pmiDel;
            bfd._menuItemsList[1] = _pmiDel1;

            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;

            int BodySr = 0;
            // The product column is always first, taking serial 0 from the still-empty list.
            TransColumnPropertiesData prodcol = new FIProduct(bfd.bodyColsList.Count(), bfd.address).colData;
            if (!menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.InvoicewithDeliveryChallan)))
            {
                ah = new AccERPTransHelper();
                if (ah.ValidationForRowAdding())
                {
                    prodcol.DataType = FDataTypes.Product.ToString();
                    prodcol.IsReadOnly = false;
                }
            }
            bfd.bodyColsList.Add(prodcol);
           
            bfd.bodyColsList.Add(new FIBaseUnit(bfd.bodyColsList.Count(), bfd.address).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBUnitId(bfd.bodyColsList.Count(), bfd.address).colData);
                bfd.bodyColsList.Add(new AccBCF(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            bfd.bodyColsList.Add(new FIProductHSN(bfd.bodyColsList.Count(), bfd.address, false).colData);
            // Smart invoice adds a tax-rate-code column right after HSN.
            if (_ZRAHelp.ZRASmartInvoiceValidation())
            {
                bfd.bodyColsList.Add(new AccTaxRateCode(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            bfd.bodyColsList.Add(new FPendingVNo(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(BodySr++, bfd.address).colData);
            // The base-quantity column sits right after quantity when multi-units is on, and takes
            // its serial from the list count.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBQtyInBase(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            bfd.bodyColsList.Add(new AccERPNLC(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccGross(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDiscRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccGMD(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccCGST(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccSGST(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccIGST(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new AccNet(BodySr++, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(BodySr++, bfd.address).colData);
            // When the integration-type check passes, helper columns are appended last. The helper
            // is given the body address and the current column list.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }
            configData.BfdList.Add(bfd);

            return configData;
        }
        /// <summary>
        /// Builds posting rules from a configData that GetSystemDefinedColumns has already filled.
        /// Returns at most two entries: header pendings and ledgers when HfdList has items, and a
        /// body stock-ledger holder when BfdList has items. An empty configData gives an empty
        /// list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> Functionality = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData SLvlFun = new ScreenLevelFunctionalityData(0);
                #region ScreenLeveLPendingsList
                // Two pending lookups share the branch, account and balance columns and differ
                // only in the CB test against 0. Example: CB 0 meets LTE and selects Sales
                // pendings, while CB 1 meets GT and selects SalesReturn pendings.
                TransPendingsData Slvl = new TransPendingsData(0);
                Slvl.PendingBranch = FCols.BranchId.ToString();
                Slvl.PendingBase = FCols.AccountId.ToString();
                Slvl.Key = FCols.CB.ToString();
                Slvl.Condition = FConditions.LTE.ToString();
                Slvl.ConditionValue = (0).ToString();
                Slvl.PendingValue = FCols.HBalance.ToString();
                Slvl.PendingType = System.Convert.ToInt32(PendingType.Sales);
                SLvlFun.address = configData.HfdList[0].address;
                SLvlFun._screenLevelPendingsList.Add(Slvl);

                TransPendingsData Slvl1 = new TransPendingsData(0);
                Slvl1.PendingBranch = FCols.BranchId.ToString();
                Slvl1.PendingBase = FCols.AccountId.ToString();
                Slvl1.Key = FCols.CB.ToString();
                Slvl1.Condition = FConditions.GT.ToString();
                Slvl1.ConditionValue = (0).ToString();
                Slvl1.PendingValue = FCols.HBalance.ToString();
                Slvl1.PendingType = System.Convert.ToInt32(PendingType.SalesReturn);
                SLvlFun.address = configData.HfdList[0].address;
                SLvlFun._screenLevelPendingsList.Add(Slvl1);
                #endregion



                // Each ledger entry names a key column, the date, branch and party account, two
                // contra account columns, one Credit or Debit column and a TabId. Cash, card, both
                // UPI amounts, bill discount and loyalty redeem are credits. Refund, roundoff and
                // the value and tax segregation lines are debits.
                FTransLedgerData Ledger = new FTransLedgerData(0);
                Ledger.Key = FCols.CashAmount.ToString();
                Ledger.Date = FCols.Date.ToString();
                Ledger.BranchId = FCols.BranchId.ToString();
                Ledger.AccountId = FCols.AccountId.ToString();
                Ledger.ContraAccountId = AccERPColNames.CashAccId.ToString();
                Ledger.PryContraAccId = FCols.CashAccId.ToString();
                Ledger.Credit = FCols.CashAmount.ToString();
                Ledger.TabId = LedgerTabIds.CashTab.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger);

                FTransLedgerData Ledger1 = new FTransLedgerData(0);
                Ledger1.Key = FCols.CardAmount.ToString();
                Ledger1.Date = FCols.Date.ToString();
                Ledger1.BranchId = FCols.BranchId.ToString();
                Ledger1.AccountId = FCols.AccountId.ToString();
                Ledger1.ContraAccountId = FCols.CardAccId.ToString();
                Ledger1.PryContraAccId = FCols.CardAccId.ToString();
                Ledger1.Credit = FCols.CardAmount.ToString();
                Ledger1.TabId = LedgerTabIds.CardTab.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger1);

                FTransLedgerData Ledger2 = new FTransLedgerData(0);
                Ledger2.Key = FCols.UPI.ToString();
                Ledger2.Date = FCols.Date.ToString();
                Ledger2.BranchId = FCols.BranchId.ToString();
                Ledger2.AccountId = FCols.AccountId.ToString();
                Ledger2.ContraAccountId = AccERPColNames.UPIAccId.ToString();
                Ledger2.PryContraAccId = FCols.UPIAccId.ToString();
                Ledger2.Credit = FCols.UPI.ToString();
                Ledger2.TabId = LedgerTabIds.UPITab.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger2);

                FTransLedgerData LedgerUPI2 = new FTransLedgerData(0);
                LedgerUPI2.Key = FCols.UPI2.ToString();
                LedgerUPI2.Date = FCols.Date.ToString();
                LedgerUPI2.BranchId = FCols.BranchId.ToString();
                LedgerUPI2.AccountId = FCols.AccountId.ToString();
                LedgerUPI2.ContraAccountId = AccERPColNames.UPIAccId2.ToString();
                LedgerUPI2.PryContraAccId = FCols.UPIAccId2.ToString();
                LedgerUPI2.Credit = FCols.UPI2.ToString();
                LedgerUPI2.TabId = LedgerTabIds.UPITab2.ToString();
                SLvlFun._screenLevelLedgerList.Add(LedgerUPI2);

                // Refund reuses the cash account columns but posts as a debit, the reverse of the
                // cash receipt above.
                FTransLedgerData Ledger3 = new FTransLedgerData(0);
                Ledger3.Key = FCols.Refund.ToString();
                Ledger3.Date = FCols.Date.ToString();
                Ledger3.BranchId = FCols.BranchId.ToString();
                Ledger3.AccountId = FCols.AccountId.ToString();
                Ledger3.ContraAccountId = AccERPColNames.CashAccId.ToString();
                Ledger3.PryContraAccId = FCols.CashAccId.ToString();
                Ledger3.Debit = FCols.Refund.ToString();
                Ledger3.TabId = LedgerTabIds.CashRefund.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger3);

                // Roundoff takes its contra from the roundoff caption column, while PryContraAccId
                // points at the main contra account column.
                FTransLedgerData Ledger4 = new FTransLedgerData(0);
                Ledger4.Key = FCols.Roundoff.ToString();
                Ledger4.Date = FCols.Date.ToString();
                Ledger4.BranchId = FCols.BranchId.ToString();
                Ledger4.AccountId = FCols.AccountId.ToString();
                Ledger4.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                Ledger4.PryContraAccId = FCols.ContraAccountId.ToString();
                Ledger4.Debit = FCols.Roundoff.ToString();
                Ledger4.TabId = LedgerTabIds.Net.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger4);

                FTransLedgerData BillDiscLedger = new FTransLedgerData(0);
                BillDiscLedger.Key = AccERPColNames.BillDisc.ToString();
                BillDiscLedger.Date = FCols.Date.ToString();
                BillDiscLedger.BranchId = FCols.BranchId.ToString();
                BillDiscLedger.AccountId = FCols.AccountId.ToString();
                BillDiscLedger.ContraAccountId = AccERPColNames.BillDiscAccId.ToString();
                BillDiscLedger.PryContraAccId = FCols.ContraAccountId.ToString();
                BillDiscLedger.Credit = AccERPColNames.BillDisc.ToString();
                BillDiscLedger.TabId = LedgerTabIds.BillDisc.ToString();
                SLvlFun._screenLevelLedgerList.Add(BillDiscLedger);

                #region Segregation_Ledger
                // Added only when loyalty points are enabled, matching the Redeem Value column
                // that Collection adds under the same option.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData LedgerLoy = new FTransLedgerData(0);
                    LedgerLoy.Key = FCols.RedeemValue.ToString();
                    LedgerLoy.Date = FCols.Date.ToString();
                    LedgerLoy.BranchId = FCols.BranchId.ToString();
                    LedgerLoy.AccountId = FCols.AccountId.ToString();
                    LedgerLoy.ContraAccountId = FCols.LoyalityAccount.ToString();
                    LedgerLoy.PryContraAccId = FCols.ContraAccountId.ToString();
                    LedgerLoy.Credit = FCols.RedeemValue.ToString();
                    LedgerLoy.TabId = LedgerTabIds.LoyalitCredit.ToString();
                    SLvlFun._screenLevelLedgerList.Add(LedgerLoy);
                }

                // Segregation lines split the sale into assessable value and the three tax parts.
                // Each is tagged LedgerSegregation_1 to _4 and keyed on its matching column.
                FTransLedgerData Ledger1Seg = new FTransLedgerData(0);
                Ledger1Seg.Key = FCols.AV.ToString();
                Ledger1Seg.Date = FCols.Date.ToString();
                Ledger1Seg.BranchId = FCols.BranchId.ToString();
                Ledger1Seg.AccountId = FCols.AccountId.ToString();
                Ledger1Seg.ContraAccountId = FCols.ContraAccountId.ToString();
                Ledger1Seg.PryContraAccId = FCols.ContraAccountId.ToString();
                Ledger1Seg.Debit = FCols.AV.ToString();
                Ledger1Seg.TabId = LedgerTabIds.LedgerSegregation_1.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger1Seg);

                FTransLedgerData Ledger2Seg = new FTransLedgerData(0);
                Ledger2Seg.Key = FCols.CGST.ToString();
                Ledger2Seg.Date = FCols.Date.ToString();
                Ledger2Seg.BranchId = FCols.BranchId.ToString();
                Ledger2Seg.AccountId = FCols.AccountId.ToString();
                Ledger2Seg.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                Ledger2Seg.PryContraAccId = FCols.ContraAccountId.ToString();
                Ledger2Seg.Debit = FCols.CGST.ToString();
                Ledger2Seg.TabId = LedgerTabIds.LedgerSegregation_2.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger2Seg);

                FTransLedgerData Ledger3Seg = new FTransLedgerData(0);
                Ledger3Seg.Key = FCols.SGST.ToString();
                Ledger3Seg.Date = FCols.Date.ToString();
                Ledger3Seg.BranchId = FCols.BranchId.ToString();
                Ledger3Seg.AccountId = FCols.AccountId.ToString();
                Ledger3Seg.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                Ledger3Seg.PryContraAccId = FCols.ContraAccountId.ToString();
                Ledger3Seg.Debit = FCols.SGST.ToString();
                Ledger3Seg.TabId = LedgerTabIds.LedgerSegregation_3.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger3Seg);

                FTransLedgerData Ledger4Seg = new FTransLedgerData(0);
                Ledger4Seg.Key = FCols.IGST.ToString();
                Ledger4Seg.Date = FCols.Date.ToString();
                Ledger4Seg.BranchId = FCols.BranchId.ToString();
                Ledger4Seg.AccountId = FCols.AccountId.ToString();
                Ledger4Seg.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                Ledger4Seg.PryContraAccId = FCols.ContraAccountId.ToString();
                Ledger4Seg.Debit = FCols.IGST.ToString();
                Ledger4Seg.TabId = LedgerTabIds.LedgerSegregation_4.ToString();
                SLvlFun._screenLevelLedgerList.Add(Ledger4Seg);
                #endregion

                Functionality.Add(SLvlFun);
            }
            if (configData.BfdList.Count > 0)
            {
                // Body functionality entry is added for every screen with a body grid, but only
                // non-delivery-challan screens put a stock ledger row in it.
                ScreenLevelFunctionalityData SLvlFunSLed = new ScreenLevelFunctionalityData(0);
                if (siAginstDLmenuItemId == 0)
                {
                    // Stock movement rule that applies to rows whose PendingTypeId equals
                    // PartyCreation. Product name is read as the barcode. Both the key and the
                    // output quantity use the column named by GetTransactionQtyType, and rate and
                    // bin come from the body.
                    FTransStockLedgerData StockLedger = new FTransStockLedgerData(0);
                    StockLedger.ConditionName = FCols.PendingTypeId.ToString();
                    StockLedger.Condition = FConditions.EQ.ToString();
                    StockLedger.ConditionValue = ((int)PendingType.PartyCreation).ToString();
                    StockLedger.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    StockLedger.BarcodeId = FCols.ProductName.ToString();
                    StockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                    StockLedger.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    StockLedger.OutputQtyTabName = FTabs.Body.ToString();
                    SLvlFunSLed.address = FTabs.Body.ToString();
                    StockLedger.BinId = FCols.FStorageBinId.ToString();
                    StockLedger.TabId = StockLedgerTabIds.Sales.ToString();
                    StockLedger.Rate = FCols.RATE.ToString();
                    StockLedger.RateTabName = FTabs.Body.ToString();

                    SLvlFunSLed._screenLevelStockLedgerList.Add(StockLedger);
                }
                Functionality.Add(SLvlFunSLed);
            }
            return Functionality;
        }
    }
}
