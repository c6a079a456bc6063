/*
 * Builds the screen configuration and posting rules for a returns transaction screen.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with layout sizes, header-type
 * groups, an optional products workspace and one body grid. Optional columns come and go with
 * login-session flags and ZRA helper checks. Functionality then reads the same configData and
 * returns pending-document, ledger and stock-ledger definitions that refer to those columns by
 * their FCols names. The two methods share only configData, so Functionality should run after
 * GetSystemDefinedColumns; on a configuration with no groups it returns an empty list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using static FI_SessionLib.Constants.LoginUserSession;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Holds the context-menu host taken at construction and the ZRA helper that
    /// GetSystemDefinedColumns consults; every list it fills is owned by the configData passed in.
    /// </summary>
    public class SRDesign
    {
        /// <summary>
        /// Consulted by GetSystemDefinedColumns for the integration-type, smart-invoice and EFRIS
        /// checks. Other checks in the same method create a fresh ZRAHelper each time instead of
        /// using this field.
        /// </summary>
        private ZRAHelper _zraHelp;
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// The "as" cast yields null when obj does not implement IFContextMenu. That value is
        /// passed unchanged to both body context-menu items built in GetSystemDefinedColumns.
        /// </summary>
        public SRDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates and returns the same configData instance, appending to its DesignList,
        /// HeaderColsList, HfdList and BfdList without clearing them. Calling it twice on one
        /// object would add every column and group a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "POSRT";
            // Layout grid: three rows with heights 30, 40 and 30, then two columns with widths 70
            // and 30. Row entries leave Col unset and column entries leave Row unset.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });


            //Header Starts
            HFD headerData = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = (int)FRowDefinitions.R0,
                ColumnDefinitions = (int)FColumnDefinitions.C0,
                address = FTabs.H2.ToString()
            };
            // Shared id counter for all header-type columns. Each constructor call pre-increments
            // it, so ids start at 1 and rise by one per column in construction order.
            int col_ref_id = 0;
            // These five factories are built before any column is added, so they take ids 1 to 5
            // (date 1, branch 2, location 3, storage bin 4, account 5). The time column built at
            // insertion then gets 6. Ids therefore follow construction order, not list order: the
            // list runs date, time, branch and later location, bin, account.
            var ldate_factory = new FIDate(++col_ref_id, headerData.address);
            var lbranch_factory = new FIBranch(++col_ref_id, headerData.address);
            var lloc_factory = new FILocation(++col_ref_id, headerData.address);
            var lrack_factory = new AccStorageBin(++col_ref_id, headerData.address);
            // The account factory gets the Creditors group value converted to int, alongside a
            // true flag.
            var lprmat_factory = new FIAccount(++col_ref_id, headerData.address, true,
                System.Convert.ToInt32(MstTypeGroups.Creditors));

            configData.HeaderColsList.Add(ldate_factory.colData);
            configData.HeaderColsList.Add(new FITime(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(lbranch_factory.colData);

            // Multi-currency exchange-rate columns are appended between branch and location only
            // when the integration-type check passes. The helper receives col_ref_id by value (6
            // at this point), so the counter here is not advanced by the columns it returns. The
            // next column, FI_PartyAdd1, still takes 7.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerData.address, col_ref_id));
            }
            configData.HeaderColsList.Add(lloc_factory.colData);
            configData.HeaderColsList.Add(lrack_factory.colData);
            configData.HeaderColsList.Add(lprmat_factory.colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++col_ref_id, headerData.address).colData);
            // Party TIN and branch-id columns are added only under the ZRA smart-invoice check.
            // When it fails they take no ids, so every later column shifts down by two.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new FI_PartyTIN(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new FI_PartyBranchId(++col_ref_id, headerData.address).colData);
            }
            // The true argument and the Analysis group are passed to the contra account factory
            // along with its "Sales A/C" caption. Functionality posts every refund ledger line
            // against ContraAccountId.
            configData.HeaderColsList.Add(new FIContraAccount(++col_ref_id, headerData.address, true,
                "Sales A/C", System.Convert.ToInt32(MstTypeGroups.Analysis)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCashAccount(++col_ref_id, headerData.address).colData);
            // The loyalty account column exists only with loyalty points enabled. The matching
            // customer/card columns and the summary point columns check the same flag.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new AccERPLoyalityAccount(++col_ref_id, headerData.address).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++col_ref_id, headerData.address).colData);
            // A payment-method column is added only for ZRA smart invoicing.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccPaymentMethod(++col_ref_id, headerData.address).colData);
            }
            configData.HeaderColsList.Add(new FIVoucherType(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPAgainstTransId(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPAgainstInvNo(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FAgainstInvNoFill(++col_ref_id, headerData.address).colData);
            // Original invoice number and original SDC id are extra header columns that only the
            // smart-invoice mode adds.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccOrgInvcNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new AccOrgSdcId(++col_ref_id, headerData.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPCustomerId(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustName(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustMobileNo(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustEmail(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress1(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress2(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress3(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustGSTN(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCustState(++col_ref_id, headerData.address).colData);
            // Loyalty customer id, card number and card type follow the customer details block,
            // again only with loyalty points enabled.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILCustomerId(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new FILCardNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new FILCardType(++col_ref_id, headerData.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPReason(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++col_ref_id, headerData.address).colData);
            // The negated check means AccERPGetProducts appears only when smart invoicing is off.
            // This is the same condition that later adds the Products workspace group.
            if (!_zraHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPGetProducts(++col_ref_id,
                headerData.address).colData);
            }
            configData.HeaderColsList.Add(new FCopyVNo(++col_ref_id, headerData.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++col_ref_id, headerData.address).colData);
            // EFRIS invoice number, id, antifake code and reference number columns depend on the
            // EFRIS check, independently of the smart-invoice columns that follow.
            if (_zraHelp.EFRISValidation())
            {
                configData.HeaderColsList.Add(new AccERPInvoiceNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new AccERPInvoiceId(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new AccERPAntifakeCode(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new AccERPReferenceNo(++col_ref_id, headerData.address).colData);
            }
            // Smart-invoice receipt fields (receipt number, invoice number, internal data,
            // signature, receipt date, SDC id, MRC number, QR code URL) are added as one block of
            // eight ids.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new ZRARcptNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRAInvoiceNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRAIntrlData(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRARcptSign(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRAVsdcRcptPbctDate(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRASdcId(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRAMRCNo(++col_ref_id, headerData.address).colData);
                configData.HeaderColsList.Add(new ZRAQRCodeUrl(++col_ref_id, headerData.address).colData);
            }
            //Footer Starts
            HFD footerData = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H3.ToString()
            };
            // Summary columns still go into HeaderColsList; only their H3 address (footerData)
            // separates them from the H2 header columns. The counter keeps running across both
            // groups.
            configData.HeaderColsList.Add(new AccERPAmountReturn(++col_ref_id, footerData.address).colData);

            // Four loyalty summary columns. The redeem value column is given the caption "Ret
            // Redeem Value" as an extra constructor argument.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FIAvailablePoints(++col_ref_id, footerData.address).colData);
                configData.HeaderColsList.Add(new FIReturnRedeemPoints(++col_ref_id, footerData.address).colData);
                configData.HeaderColsList.Add(new FIReturnLoyalityPoints(++col_ref_id, footerData.address).colData);
                configData.HeaderColsList.Add(new AccERPRedeemValue(++col_ref_id, footerData.address, "Ret Redeem Value").colData);
            }
            configData.HeaderColsList.Add(new AccERPCDCharges(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCDDeductions(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new AccERPCDTotalCharges(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new AccERPAdjusted(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new AccERPPayments(++col_ref_id, footerData.address).colData);
            // Round-off chain for the summary: value before round-off, round-off type, round-off
            // amount, then bill value and balance.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new AccERPBalance(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++col_ref_id, footerData.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++col_ref_id, footerData.address).colData);

            //add the next relevent tabs
            HFD settlementTabData = new HFD(0)
            {
                address = FTabs.H0.ToString()
            };
            // Settlement and option columns share the H0 address. Unlike the header and summary
            // groups, that HFD has no GBName and no row or column definitions set.
            configData.HeaderColsList.Add(new FIPay(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++col_ref_id, settlementTabData.address).colData);
            // The document attachment column depends on the session's DocumentStatus flag rather
            // than on a LoginUserOptions setting.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++col_ref_id, settlementTabData.address).colData);
            }
            configData.HeaderColsList.Add(new AccInclusive(++col_ref_id, settlementTabData.address, true).colData);
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new AccGetData(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new AccERPHSNTaxSummary(++col_ref_id, settlementTabData.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++col_ref_id, settlementTabData.address).colData);
            // Both smart-invoice option columns are captured before adding so that a CommonMstData
            // with Name "1" can be set on each. These are the only header-type columns here given
            // a CommonMst.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++col_ref_id, settlementTabData.address).colData);
                var accERPUploadDirectSmartInvoice = new AccERPUploadDirectSmartInvoice(++col_ref_id, settlementTabData.address).colData;
                accERPUploadDirectSmartInvoice.CommonMst = new CommonMstData() { Name = "1" };
                configData.HeaderColsList.Add(accERPUploadDirectSmartInvoice);
                var accERPDisableSmartInvoicePrompt = new AccERPDisableSmartInvoicePrompt(++col_ref_id, settlementTabData.address).colData;
                accERPDisableSmartInvoicePrompt.CommonMst = new CommonMstData() { Name = "1" };
                configData.HeaderColsList.Add(accERPDisableSmartInvoicePrompt);
            }

            // Groups are registered in the order settlement (H0), header (H2), summary (H3); the
            // optional products group (H1) comes last. The column lists are filled before this
            // point, but the HFD objects themselves are added only here.
            configData.HfdList.Add(settlementTabData);
            configData.HfdList.Add(headerData);
            configData.HfdList.Add(footerData);
            //Header Ends

            //workspace
            if (!new ZRAHelper().ZRASmartInvoiceValidation())
            {
                HFD lhdrhfd = new HFD(0)
                {
                    GBName = "Products",
                    address = FTabs.H1.ToString(),
                    RequiredValidation = false,
                    RowDefinitions = (int)FRowDefinitions.R1,
                    ColSpan = (int)FColSpan.CS2
                };
                //add cols
                if (LoginUserOptions.EnableProductAlias)
                {
                    // A product alias column is added ahead of the product code only when product
                    // aliases are enabled.
                    configData.HeaderColsList.Add(new AccProductAlias(++col_ref_id, lhdrhfd.address).colData);
                }
                configData.HeaderColsList.Add(new AccProductCode(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccHeaderProduct(++col_ref_id, lhdrhfd.address).colData);
                // Unit and conversion-factor columns are added only with multi-units. A
                // quantity-in-base column after the quantity checks the same flag, so without
                // multi-units the group goes product, quantity, rate.
                if (LoginUserFeatures.EnableMultiUnits)
                {
                    configData.HeaderColsList.Add(new AccHHUnitId(++col_ref_id, lhdrhfd.address).colData);
                    configData.HeaderColsList.Add(new AccHHCF(++col_ref_id, lhdrhfd.address).colData);
                }
                configData.HeaderColsList.Add(new FHQty(++col_ref_id, lhdrhfd.address).colData);
                if (LoginUserFeatures.EnableMultiUnits)
                {
                    configData.HeaderColsList.Add(new AccHHQtyInBase(++col_ref_id, lhdrhfd.address).colData);
                }
                // Workspace pricing chain per entry: rate, gross, MRP, discount rate and amount,
                // additional discount rate and amount, CGST/SGST/IGST rate and amount, then the
                // GMD, AV and net values. An add-action column closes the group.
                configData.HeaderColsList.Add(new AccERPWOPRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHGross(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPMRP(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPDiscRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPDisc(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPAddlDiscRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPAddlDisc(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPCGSTRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPCGST(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPSGSTRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPSGST(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPIGSTRate(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHWOPIGST(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHGMD(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPWOPAV(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPHNet(++col_ref_id, lhdrhfd.address).colData);
                configData.HeaderColsList.Add(new AccERPAdd(++col_ref_id, lhdrhfd.address).colData);
                configData.HfdList.Add(lhdrhfd);
            }

            //bfd - body/quantity fields data
            BFD bfdMaster = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString()
            };

            // When row adding is allowed, the body grid gets a default row. The same check at the
            // product column makes that column an editable text box, so the two settings switch
            // together.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                bfdMaster.RequiredDefaultRow = 1;
            };

            // Both context-menu items take the body address so they act on the body grid. Only the
            // invalid-row item gets a display Header; the delete item keeps whatever
            // CustomMenuItem sets from its "Delete" name.
            CustomMenuItem menuItem2 = new CustomMenuItem(_icontextMenu, "Delete");
            menuItem2.address = bfdMaster.address;
            CustomMenuItem DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            DeleteInvalidRows.address = bfdMaster.address;
            DeleteInvalidRows.Header = "Delete Invalid Rows";

            // Replaces any menu list on bfdMaster with exactly these two items, delete first.
            bfdMaster._menuItemsList = new[]
            {
                    menuItem2,
                DeleteInvalidRows
            };

            bfdMaster.RowDefinitions = (int)FRowDefinitions.R2;
            bfdMaster.ColSpan = (int)FColSpan.CS2;
            //add cols

            var lprod_cc = new FIProduct(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData;
            // Row adding switches the product column from its factory default to a TextBox data
            // type and clears IsReadOnly, so products can be typed in rather than only picked.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                lprod_cc.DataType = FDataTypes.TextBox.ToString();
                lprod_cc.IsReadOnly = false;
            };

            // Body column ids come from bodyColsList.Count() at construction, so each id equals
            // the column's list position. The product column was built when the list was empty and
            // added first, so it is 0, then base unit 1 and HSN 2.
            bfdMaster.bodyColsList.Add(lprod_cc);
            bfdMaster.bodyColsList.Add(new FIBaseUnit(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIProductHSN(bfdMaster.bodyColsList.Count(), bfdMaster.address, false).colData);
            // With smart invoicing, the tax rate code column takes id 3 and every later body id
            // moves up by one. Without it, the pending voucher number column is 3.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                bfdMaster.bodyColsList.Add(new AccTaxRateCode(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            }
            // Pending-document columns (voucher number and date, reference bill number and date,
            // pending and balance quantity) come before the invoice quantity and the editable
            // quantity.
            bfdMaster.bodyColsList.Add(new FPendingVNo(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FPendingVNoDate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FPendingRefBillNo(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FPendingRefBillDate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FPendingQty(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FPendingBalanceQty(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccERPInvQty(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIQty(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);

            // Per-row value chain: NLC, rate, gross, MRP and MRP amount, discounts, GMD, AV, the
            // three GST rates with their amounts, then net.
            bfdMaster.bodyColsList.Add(new AccERPNLC(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccGross(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIMRP(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIMRPAmount(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);

            bfdMaster.bodyColsList.Add(new FIDiscRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIDisc(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIAddlDiscRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIAddlDisc(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccGMD(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIAV(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FICGSTRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccCGST(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FISGSTRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccSGST(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FIIGSTRate(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccIGST(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccNet(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);

            // Linked voucher, row number and quantity columns, followed by narration.
            bfdMaster.bodyColsList.Add(new AccLinkedVoucherNo(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccLinkedRNo(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccLinkedQty(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new FINarration(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list itself, so it can see the current count when
                // it numbers its ZRA columns. The AddRange result is appended before the code and
                // alias columns, which then take the new count as their ids.
                bfdMaster.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdMaster.address, bfdMaster.bodyColsList));
            }
            bfdMaster.bodyColsList.Add(new AccERPCode(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);
            bfdMaster.bodyColsList.Add(new AccERPAlias(bfdMaster.bodyColsList.Count(), bfdMaster.address).colData);

            // The body grid is registered only after all its columns and settings are in place. It
            // is the only BFD this method adds.
            configData.BfdList.Add(bfdMaster);
            return configData;

        }
        /// <summary>
        /// Produces screen-level rules from configData. The header entry is emitted only when
        /// HfdList has groups, and the body stock entry only when BfdList has one; a configData
        /// GetSystemDefinedColumns has filled always has both.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                // The header rules are attached to the H3 address, the same address as the summary
                // group holding the bill value and return amounts.
                ScreenLevelFunctionalityData hfd = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.H3.ToString()
                };
                // Both pending definitions match on branch and contra account and differ only in
                // how AgstRefNo compares with "0". A row with AgstRefNo 0 matches this Equals
                // entry (SRESReturns); a row with AgstRefNo 5 matches the NotEquals entry below
                // (SRESCredits). So each row falls into exactly one of the two types.
                TransPendingsData lpendings = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.ContraAccountId.ToString(),
                    Key = FCols.AgstRefNo.ToString(),
                    Condition = FConditions.Equals.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.AgstRefNo.ToString(),
                    PendingType = System.Convert.ToInt32(CalroVio.Enums.PendingType.SRESReturns)
                };
                hfd._screenLevelPendingsList.Add(lpendings);

                TransPendingsData lpendings1 = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.ContraAccountId.ToString(),
                    Key = FCols.AgstRefNo.ToString(),
                    Condition = FConditions.NotEquals.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.AgstRefNo.ToString(),
                    PendingType = System.Convert.ToInt32(CalroVio.Enums.PendingType.SRESCredits)
                };
                hfd._screenLevelPendingsList.Add(lpendings1);

                // Main party entry: the bill value is credited to the contra account against the
                // party account. PryContraAccId names InvNo, which no header column holds, so the
                // builder takes the contra account for it.
                FTransLedgerData lledger = new FTransLedgerData(0)
                {
                    Key = FCols.BillValue.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = FCols.AccountId.ToString(),
                    PryContraAccId = FCols.InvNo.ToString(),//Need for XBRL data
                    Credit = FCols.BillValue.ToString(),
                    TabId = LedgerTabIds.SRESLaptotal.ToString()
                };
                // Ledger lines are appended in a fixed order: bill value, cash return, optional
                // loyalty, card, coupon, bank, charges. Each line's Key names the same column as
                // its Debit or Credit, and each has its own TabId.
                hfd._screenLevelLedgerList.Add(lledger);
                // The cash refund is a debit on the contra account against the cash account.
                // KeyValidate names AmountPaid, which no header column holds, so its check passes;
                // the amount comes from Return (the amount returned).
                FTransLedgerData lledger1 = new FTransLedgerData(0)
                {
                    Key = FCols.Return.ToString(),
                    KeyValidate = FCols.AmountPaid.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = AccERPColNames.CashAccId.ToString(),
                    Debit = FCols.Return.ToString(),
                    TabId = LedgerTabIds.SRESCash.ToString()
                };
                // Only the return and loyalty lines are debits on the contra account. The card,
                // coupon, bank and charges lines are credits like the bill-value line.
                hfd._screenLevelLedgerList.Add(lledger1);
            
                // The loyalty redemption debit, against the loyalty account column, is added only
                // when loyalty points are enabled. This matches the header, where the loyalty
                // account and redeem value columns exist under the same flag.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData lledger6 = new FTransLedgerData(0)
                    {
                        Key = FCols.RedeemValue.ToString(),
                        Date = FCols.Date.ToString(),
                        BranchId = FCols.BranchId.ToString(),
                        AccountId = FCols.ContraAccountId.ToString(),
                        ContraAccountId = FCols.LoyalityAccount.ToString(),
                        Debit = FCols.RedeemValue.ToString(),
                        TabId = LedgerTabIds.SRESLoyality.ToString()
                    };
                    hfd._screenLevelLedgerList.Add(lledger6);
                }
                // Card amounts are credited against AccERPColNames.ContraAccId. That is a
                // different name from FCols.ContraAccountId, which holds the main account of every
                // line here.
                FTransLedgerData lledger2 = new FTransLedgerData(0)
                {
                    Key = FCols.CreditCardAmount.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = AccERPColNames.ContraAccId.ToString(),
                    PryContraAccId = FCols.InvNo.ToString(),//Need for XBRL data
                    Credit = FCols.CreditCardAmount.ToString(),
                    TabId = LedgerTabIds.SRESCard.ToString()

                };
                hfd._screenLevelLedgerList.Add(lledger2);

                // Coupon value is credited against the coupon account column, with InvNo again
                // given as PryContraAccId.
                FTransLedgerData lledger3 = new FTransLedgerData(0)
                {
                    Key = FCols.CouponValue.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = FCols.CouponAccId.ToString(),
                    PryContraAccId = FCols.InvNo.ToString(),//Need for XBRL data
                    Credit = FCols.CouponValue.ToString(),
                    TabId = LedgerTabIds.SRESCoupon.ToString()

                };
                hfd._screenLevelLedgerList.Add(lledger3);
                // Bank value is credited against the bank account column.
                FTransLedgerData lledger4 = new FTransLedgerData(0)
                {
                    Key = FCols.BankValue.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = FCols.BankAccId.ToString(),
                    PryContraAccId = FCols.InvNo.ToString(),//Need for XBRL data
                    Credit = FCols.BankValue.ToString(),
                    TabId = LedgerTabIds.SRESBank.ToString()

                };
                hfd._screenLevelLedgerList.Add(lledger4);

                // Expense charges are credited against the expense account column. This is the
                // last ledger line before the header entry is added to the result.
                FTransLedgerData lledger5 = new FTransLedgerData(0)
                {
                    Key = FCols.ExpenseCharges.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.ContraAccountId.ToString(),
                    ContraAccountId = FCols.ExpAccId.ToString(),
                    PryContraAccId = FCols.InvNo.ToString(),//Need for XBRL data
                    Credit = FCols.ExpenseCharges.ToString(),
                    TabId = LedgerTabIds.SRESCharges.ToString()
                };
                hfd._screenLevelLedgerList.Add(lledger5);
                screenLevelFunctionalityDatas.Add(hfd);
            }
            // Uses the Count property here, where the HfdList check uses the LINQ Count() method;
            // both give the number of items.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData bfdscrene = new ScreenLevelFunctionalityData(0);

                // One stock-ledger definition for the body grid. Key and InputQty both come from
                // GetTransactionQtyType, called on two separate AccERPScreenConfigData instances,
                // and product, bin and rate are all read from the Body tab.
                FTransStockLedgerData lins1 = new FTransStockLedgerData(0)
                {
                    Key = new AccERPScreenConfigData().GetTransactionQtyType(configData),
                    BarcodeId = FCols.ProdId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData),
                    InputQtyTabName = FTabs.Body.ToString(),
                    BinId = FCols.FStorageBinId.ToString(),
                    TabId = StockLedgerTabIds.SRESProducts.ToString(),
                    Rate = FCols.RATE.ToString(),
                    RateTabName = FTabs.Body.ToString()
                };
                // The address is set after construction because this entry is created with only
                // the id argument, unlike the header entry.
                bfdscrene.address = FTabs.Body.ToString();
                bfdscrene._screenLevelStockLedgerList.Add(lins1);

                screenLevelFunctionalityDatas.Add(bfdscrene);

            }
            // Holds at most two entries, header rules first and body stock rules second. It is
            // empty when configData has neither groups nor a body.
            return screenLevelFunctionalityDatas;
        }

    }
}
