/*
 * Builds a transaction screen definition and then derives the pending, ledger and stock-ledger
 * rules that act on that screen. The party on this screen comes from the Customers group, and its
 * contra is labelled Purchase A/C. GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData in place. It adds a three-row, two-column layout, four header groups (header,
 * summary, product entry and footer) numbered by one shared counter, and one product body grid
 * numbered by list position. Session options for multi-units, product alias, integrated inventory
 * and document status, together with ZRA checks, decide which columns appear. Functionality must
 * run after it, because it reads HfdList[0] and BfdList from the filled configData.
 */
using CalroVio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_TransDesigner.Enums;
using GarbeVik.Reports;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Holds no state besides the two fields, so one instance can fill any number of
    /// FTransFeaturesData objects, each in its own call.
    /// </summary>
    public class PRDesign
    {
        /// <summary>
        /// ZRA helper used only for the integration-type checks. These decide whether exchange-rate
        /// columns are added to the header group and extra ZRA columns to the body grid.
        /// </summary>
        private TellaDex.Helpers.ZRAHelper _zraHelp;
        /// <summary>
        /// Context-menu handler passed to both body-grid menu items so their clicks reach the host
        /// screen.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        /// <summary>
        /// The host is passed as a plain object and cast with as, so a host that does not implement
        /// IFContextMenu leaves _icontextMenu null rather than throwing here.
        /// </summary>
        public PRDesign(object obj)
        {
            // A null result is not checked; it is handed unchanged to the Delete and
            // DeleteInvalidRows menu items later.
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }
        /// <summary>
        /// Appends to configData's existing lists instead of replacing them, so calling this twice
        /// on the same object duplicates every layout entry, column and group. The returned value
        /// is the same instance that was passed in.
        /// </summary>
        public FI_TransDesigner.TransData.FTransFeaturesData GetSystemDefinedColumns(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // DefaultVS is fixed to the literal set here for every screen built by this class,
            // whatever it held before.
            configData.DefaultVS = "PRT";
            #region Rows Col Design Data
            #region Row Design Data
            // Three layout rows are declared with heights 35, 15 and 50, which sum to 100. Row 0
            // holds the header and summary groups, row 1 the product-entry group and row 2 the
            // body grid, matching the RowDefinitions values assigned below.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35,
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15,
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 50,
            });
            #endregion
            #region Col Design Data
            // Two layout columns with widths 70 and 30, which sum to 100. Groups with ColSpan 2
            // stretch across both, while the header group sits in column 0 and the summary group
            // in column 1.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Col = 0,
                ColWidth = 70,
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Col = 1,
                ColWidth = 30,
            });
            #endregion
            #endregion

            #region Transaction Header Columns
            // The main header group is placed at row 0, column 0 by its RowDefinitions and
            // ColumnDefinitions values. Its address string is what each header column is tagged
            // with.
            FI_TransDesigner.TransData.HFD hfd1 = new FI_TransDesigner.TransData.HFD(0);
            hfd1.GBName = FilterSetupEnums.Header.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;
            hfd1.address = FTabs.Header.ToString();
            // One counter numbers every header-side column across all four groups (header,
            // summary, product entry, footer), so numbering is continuous. For example: Date 1,
            // Time 2, Branch 3, Location 4.
            int sno = 0;
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++sno, hfd1.address).colData);
            // sno is passed by value, so nothing the helper does changes the counter here.
            // Location still takes the number right after Branch, whatever the helper returns.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd1.address, sno));
            configData.HeaderColsList.Add(new FILocation(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++sno, hfd1.address).colData);
            // The party account column is restricted to the Customers master group, which the
            // enum's integer value identifies.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++sno, hfd1.address, true, Convert.ToInt32(MstTypeGroups.Customers)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++sno, hfd1.address).colData);
            // A new ZRAHelper is created for this check. When smart-invoice validation passes, TIN
            // and branch id follow GST and shift later numbers by two. With no optional columns,
            // GST is 11, so TIN becomes 12, BranchId 13, and the contra account moves from 12 to
            // 14.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new FI_PartyTIN(++sno, hfd1.address).colData);
                configData.HeaderColsList.Add(new FI_PartyBranchId(++sno, hfd1.address).colData);
            }
            // Both branches add a contra column with the same Purchase A/C label. Only the master
            // group it draws from changes: StockGroups when integrated inventory is on, Expenses
            // otherwise.
            if (FI_SessionLib.Constants.LoginUserOptions.EnableIntegratedInventory)
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++sno, hfd1.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.StockGroups)).colData);
            else
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++sno, hfd1.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Expenses)).colData);
            // CGST, SGST and IGST output accounts, then round-off, are added in that order. They
            // feed the tax and round-off fields that Functionality's ledger postings key on.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTOutAccount(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTOutAccount(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTOutAccount(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++sno, hfd1.address).colData);
            // The payment method column appears only under the same smart-invoice check that added
            // TIN and branch id.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccPaymentMethod(++sno, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++sno, hfd1.address).colData);
            // Each discount percentage column is followed by its matching fill column, first for
            // the regular discount and then for the additional discount.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPercentage(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPersFill(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccERPReason(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++sno, hfd1.address).colData);
            // The against-transaction, against-invoice number and get-products columns are added
            // one after another, followed by the copy-voucher pair.
            configData.HeaderColsList.Add(new AccERPAgainstTransId(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccERPAgainstInvNo(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new FAgainstInvNoFill(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccERPGetProducts(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++sno, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++sno, hfd1.address).colData);
            #endregion
            #region Summary
            // The summary group sits at row 0, column 1, beside the header group. It continues the
            // same counter, so its first column numbers on from the last header column.
            FI_TransDesigner.TransData.HFD hfd3 = new FI_TransDesigner.TransData.HFD(0);
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 1;
            hfd3.GBName = FilterSetupEnums.Summary.ToString();
            hfd3.address = FTabs.H2.ToString();
            // Charges, deductions and their total come first. Adjusted, pre-round-off value,
            // round-off type and round-off follow, then payments, bill value and balance.
            // BillValue is the field Functionality keys its pending rules and party posting on.
            configData.HeaderColsList.Add(new AccERPCDCharges(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccERPCDDeductions(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccERPCDTotalCharges(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAdjusted(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccERPPayments(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccERPBalance(++sno, hfd3.address).colData);
            // The four NP columns (AV, CGST, SGST, IGST) close the summary group.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPAV(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPCGST(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPSGST(++sno, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FINPIGST(++sno, hfd3.address).colData);
            #endregion

            #region Product Header Columns
            // The product-entry group spans both layout columns on row 1. It has
            // RequiredValidation set to false, and it is the only group here that sets that
            // property.
            FI_TransDesigner.TransData.HFD hfd2 = new FI_TransDesigner.TransData.HFD(0);
            hfd2.GBName = FilterSetupEnums.Products.ToString();
            hfd2.address = FTabs.H1.ToString();
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 1;
            hfd2.ColSpan = 2;
            // The alias column is inserted before the product code only when the session enables
            // product aliases, which shifts every later header number by one.
            if (FI_SessionLib.Constants.LoginUserOptions.EnableProductAlias)
                configData.HeaderColsList.Add(new AccProductAlias(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccProductCode(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++sno, hfd2.address).colData);
            // With multi-units on, unit id and conversion factor go before quantity, and a
            // base-unit quantity goes after it. The two checks read the same session flag, so the
            // three columns appear together or not at all.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++sno, hfd2.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++sno, hfd2.address).colData);
            }
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++sno, hfd2.address).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
                configData.HeaderColsList.Add(new AccHHQtyInBase(++sno, hfd2.address).colData);
            // Each rate column is followed by its computed amount: rate then gross, MRP, discount,
            // additional discount, CGST, SGST and IGST. GMD, AV, net and the add action follow.
            configData.HeaderColsList.Add(new AccERPWOPRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHGross(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPMRP(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPDiscRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHWOPDisc(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPAddlDiscRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHWOPAddlDisc(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPCGSTRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHWOPCGST(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPSGSTRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHWOPSGST(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPIGSTRate(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHWOPIGST(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHGMD(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPWOPAV(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPHNet(++sno, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++sno, hfd2.address).colData);
            #endregion

            #region Footer Columns
            // The footer group sets only an address, with no row, column or span. Its placement
            // comes from whatever defaults the HFD constructor sets.
            FI_TransDesigner.TransData.HFD hfd4 = new FI_TransDesigner.TransData.HFD(0);
            hfd4.address = FTabs.H0.ToString();
            // Pay, charges/deductions and bills adjustment are added first and always take the
            // first three footer numbers.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIPay(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIChargesDeductions(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(++sno, hfd4.address).colData);

            // The document attachment column appears only when the session's DocumentStatus flag
            // is set.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++sno, hfd4.address).colData);

            // The inclusive-tax field belongs to the footer group; a purchase return does not set
            // it, as the other purchase designs do not.
            configData.HeaderColsList.Add(new AccInclusive(++sno, hfd4.address, false).colData);
            // These footer columns, from do-not-append-qty through the messaging column, are added
            // unconditionally.
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FEWaybillDetails(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new AccERPHSNTaxSummary(++sno, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++sno, hfd4.address).colData);
            // A third smart-invoice check adds the three smart-invoice footer columns: the
            // smart-invoice flag, direct upload, and the option to disable the prompt.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++sno, hfd4.address).colData);
                configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(++sno, hfd4.address).colData);
                configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(++sno, hfd4.address).colData);
            }
            #endregion

            #region Transaction Header and Transaction Body Default Columns
            // The order here matters: the footer group is index 0. Functionality reads
            // HfdList[0].address to attach its pending and ledger rules, so reordering these four
            // lines moves those rules to another group.
            configData.HfdList.Add(hfd4);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd2);
            #endregion

            #region Transaction Control Body Rows Columns
            // The body grid on layout row 2 spans both columns and carries the product rows.
            FI_TransDesigner.TransData.BFD bfd1 = new FI_TransDesigner.TransData.BFD(1);
            bfd1.TabName = FilterSetupEnums.Products.ToString();
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body.ToString();
            // When row adding is allowed, the grid starts with one default row. The same check is
            // made again below to make the product cell editable, each time through a new
            // AccERPTransHelper.
            if (new AccERPTransHelper().ValidationForRowAdding())
                bfd1.RequiredDefaultRow = 1;
            // Both menu items share the body address and the same context-menu handler. Only the
            // second gets an explicit Header, so the Delete item shows whatever the CustomMenuItem
            // constructor gives it.
            FI_TransDesigner.Helpers.CustomMenuItem deleteRowMenuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Delete");
            deleteRowMenuItem.address = bfd1.address;
            FI_TransDesigner.Helpers.CustomMenuItem deleteInvalidRowsMenuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRowsMenuItem.address = bfd1.address; deleteInvalidRowsMenuItem.Header = "Delete Invalid Rows";
            bfd1._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { deleteRowMenuItem, deleteInvalidRowsMenuItem };
            bfd1.RowDefinitions = 2;
            bfd1.ColSpan = 2;
            // Body columns are numbered by the list count at the moment each is created, so they
            // start at 0 and do not use the header counter. Product is 0 and base unit 1. With
            // multi-units on, unit id is 2, conversion factor 3 and HSN 4; without them, HSN is 2.
            CalveRel.Constants.TransColumnPropertiesData colData = new TellaDex.Helpers.FIProduct(bfd1.bodyColsList.Count(), bfd1.address).colData;
            // The product cell becomes an editable text box instead of its default type when row
            // adding is allowed. This pairs with the default row set on the grid above.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                colData.DataType = FDataTypes.TextBox.ToString();
                colData.IsReadOnly = false;
            }
            bfd1.bodyColsList.Add(colData);
            bfd1.bodyColsList.Add(new FIBaseUnit(bfd1.bodyColsList.Count(), bfd1.address).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
            {
                bfd1.bodyColsList.Add(new AccBUnitId(bfd1.bodyColsList.Count(), bfd1.address).colData);
                bfd1.bodyColsList.Add(new AccBCF(bfd1.bodyColsList.Count(), bfd1.address).colData);
            }
            // HSN is passed false, the same flag the footer inclusive field receives; what the
            // flag controls is decided by the column class.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            // The tax rate code column follows HSN only when smart-invoice validation passes,
            // which shifts every later body index by one.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
                bfd1.bodyColsList.Add(new AccTaxRateCode(bfd1.bodyColsList.Count(), bfd1.address).colData);
            // Six pending-document columns (voucher number and date, reference bill number and
            // date, pending quantity, balance quantity) come before the quantity the user enters.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIQty(bfd1.bodyColsList.Count(), bfd1.address).colData);
            // The base-unit quantity follows Qty under the same multi-unit flag that added unit id
            // and conversion factor.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableMultiUnits)
                bfd1.bodyColsList.Add(new AccBQtyInBase(bfd1.bodyColsList.Count(), bfd1.address).colData);
            // Each rate column is followed by its amount, in the same order as the product-entry
            // header group. Net and narration close the grid.
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccGross(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIMRP(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIDisc(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccGMD(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIAV(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccCGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccSGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccIGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AccNet(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new TellaDex.Helpers.FINarration(bfd1.bodyColsList.Count(), bfd1.address).colData);

            // The helper receives the list itself, so it can see the columns already added.
            // Whatever it returns is appended after Narration.
            if (_zraHelp.IntegrationTypeValidation())
                bfd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd1.address, bfd1.bodyColsList));
            #endregion
            // The body grid is added last, so BfdList holds exactly one entry after a single call.
            configData.BfdList.Add(bfd1);
            return configData;
        }

        /// <summary>
        /// Reads configData as filled by GetSystemDefinedColumns and returns at most two
        /// functionality entries. The first holds party-level pendings and ledger postings, built
        /// only when HfdList has any group. The second holds the body stock ledger, built only when
        /// BfdList has any grid.
        /// </summary>
        internal List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> Functionality(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // Starts empty, so an unfilled configData yields an empty list rather than null.
            var _screenLevelFunctionalityList = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();
            #region Transaction Pending Details
            // Count() here is LINQ over HfdList; an empty list skips both the pendings and the
            // five ledger postings.
            if (configData.HfdList.Count() > 0)
            {
                FI_TransDesigner.TransData.ScreenLevelFunctionalityData _screenFunctionality = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                #region Transaction Pendings 
                // Both pending rules group by branch and party account. Each records BillValue as
                // the pending amount, and the two differ only in condition and pending type.
                FI_TransDesigner.TransData.TransPendingsData _pendingsData4 = new FI_TransDesigner.TransData.TransPendingsData(0);
                _pendingsData4.PendingBranch = FCols.BranchId.ToString();
                _pendingsData4.PendingBase = FCols.AccountId.ToString();
                _pendingsData4.Key = FCols.BillValue.ToString();
                // These two pending rules split on BillValue: Equal 0 versus NotEqual 0. Every
                // document matches exactly one of them. A zero bill value uses SalesOrderCreation,
                // and any other amount uses SalesOrder.
                _pendingsData4.Condition = FConditions.Equal.ToString();
                _pendingsData4.ConditionValue = "0";
                _pendingsData4.PendingValue = FCols.BillValue.ToString();
                _pendingsData4.PendingType = Convert.ToInt32(PendingType.SalesOrderCreation);
                // The address is HfdList[0], which GetSystemDefinedColumns makes the footer group.
                // Setting it again for the second rule assigns the same value.
                _screenFunctionality.address = configData.HfdList[0].address;
                _screenFunctionality._screenLevelPendingsList.Add(_pendingsData4);
                FI_TransDesigner.TransData.TransPendingsData _pendingsData5 = new FI_TransDesigner.TransData.TransPendingsData(0);
                _pendingsData5.PendingBranch = FCols.BranchId.ToString();
                _pendingsData5.PendingBase = FCols.AccountId.ToString();
                _pendingsData5.Key = FCols.BillValue.ToString();
                _pendingsData5.Condition = FConditions.NotEqual.ToString();
                _pendingsData5.ConditionValue = "0";
                _pendingsData5.PendingValue = FCols.BillValue.ToString();
                _pendingsData5.PendingType = Convert.ToInt32(PendingType.SalesOrder);
                _screenFunctionality.address = configData.HfdList[0].address;
                _screenFunctionality._screenLevelPendingsList.Add(_pendingsData5);
                #endregion

                #region Transaction Ledger
                // The first posting debits the full BillValue to the party-side ledger tab, using
                // the Purchase A/C column as both contra and primary contra.
                FI_TransDesigner.TransData.FTransLedgerData _ledgerData1 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                _ledgerData1.Key = FCols.BillValue.ToString();
                _ledgerData1.Date = FCols.Date.ToString();
                _ledgerData1.BranchId = FCols.BranchId.ToString();
                _ledgerData1.AccountId = FCols.AccountId.ToString();
                _ledgerData1.ContraAccountId = FCols.ContraAccountId.ToString();
                _ledgerData1.PryContraAccId = FCols.ContraAccountId.ToString();
                _ledgerData1.Debit = FCols.BillValue.ToString();
                _ledgerData1.TabId = LedgerTabIds.PartySundryDebtors.ToString();
                _screenFunctionality.address = configData.HfdList[0].address;
                _screenFunctionality._screenLevelLedgerList.Add(_ledgerData1);
                // The second posting is keyed on AV, the value before taxes, and debits that
                // amount. Together with the three tax postings below it splits the bill into AV
                // plus CGST, SGST and IGST.
                FI_TransDesigner.TransData.FTransLedgerData _ledgerData2 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                _ledgerData2.Key = FCols.AV.ToString();
                _ledgerData2.Date = FCols.Date.ToString();
                _ledgerData2.BranchId = FCols.BranchId.ToString();
                _ledgerData2.AccountId = FCols.AccountId.ToString();
                // The sales posting takes its contra from the Purchase A/C column (ContraAccountId),
                // the primary contra of the other postings.
                _ledgerData2.ContraAccountId = FCols.ContraAccountId.ToString();
                _ledgerData2.PryContraAccId = FCols.ContraAccountId.ToString();
                _ledgerData2.Debit = FCols.AV.ToString();
                _ledgerData2.TabId = LedgerTabIds.RegularSalesAccount.ToString();
                _screenFunctionality._screenLevelLedgerList.Add(_ledgerData2);
                // The three tax postings keep ContraAccountId as their primary contra, so each
                // stays tied to the party posting's contra while carrying its own tax account.
                FI_TransDesigner.TransData.FTransLedgerData _ledgerData3 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                _ledgerData3.Key = FCols.CGST.ToString();
                _ledgerData3.Date = FCols.Date.ToString();
                _ledgerData3.BranchId = FCols.BranchId.ToString();
                _ledgerData3.AccountId = FCols.AccountId.ToString();
                // Each tax posting uses its own contra column: CGST_IN_ACCOUNT for CGST, SGST_IN_ACCOUNT for
                // SGST and IGST_IN_ACCOUNT for IGST. This keeps each tax posting against a separate
                // account rather than the party's primary contra.
                _ledgerData3.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                // PryContraAccId is the same Purchase A/C column for all five postings.
                _ledgerData3.PryContraAccId = FCols.ContraAccountId.ToString();
                _ledgerData3.Debit = FCols.CGST.ToString();
                _ledgerData3.TabId = LedgerTabIds.InputCentralGST.ToString();
                _screenFunctionality._screenLevelLedgerList.Add(_ledgerData3); ;
                // The SGST posting mirrors the CGST one, swapping only the key, contra column,
                // debit field and ledger tab.
                FI_TransDesigner.TransData.FTransLedgerData _ledgerData4 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                _ledgerData4.Key = FCols.SGST.ToString();
                _ledgerData4.Date = FCols.Date.ToString();
                _ledgerData4.BranchId = FCols.BranchId.ToString();
                _ledgerData4.AccountId = FCols.AccountId.ToString();
                _ledgerData4.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                _ledgerData4.PryContraAccId = FCols.ContraAccountId.ToString();
                _ledgerData4.Debit = FCols.SGST.ToString();
                _ledgerData4.TabId = LedgerTabIds.InputStateGST.ToString();
                _screenFunctionality._screenLevelLedgerList.Add(_ledgerData4);
                // The IGST posting follows the same pattern, with IGST fields and the
                // integrated-GST input tab.
                FI_TransDesigner.TransData.FTransLedgerData _ledgerData5 = new FI_TransDesigner.TransData.FTransLedgerData(0);
                _ledgerData5.Key = FCols.IGST.ToString();
                _ledgerData5.Date = FCols.Date.ToString();
                _ledgerData5.BranchId = FCols.BranchId.ToString();
                _ledgerData5.AccountId = FCols.AccountId.ToString();
                _ledgerData5.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                _ledgerData5.PryContraAccId = FCols.ContraAccountId.ToString();
                _ledgerData5.Debit = FCols.IGST.ToString();
                _ledgerData5.TabId = LedgerTabIds.InputIntegratedGST.ToString();
                _screenFunctionality._screenLevelLedgerList.Add(_ledgerData5);
                #endregion

                // Added only after all pendings and ledger postings are attached, so this entry is
                // complete when the caller sees it.
                _screenLevelFunctionalityList.Add(_screenFunctionality);
            }
            #endregion

            #region Transaction Stock Ledger
            // Only the presence of a body grid is checked; the rule is written against the Body
            // tab by name rather than BfdList[0].
            if (configData.BfdList.Count > 0)
            {
                FI_TransDesigner.TransData.ScreenLevelFunctionalityData _screenFunctionality = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);

                #region Transaction Stock Ledger
                // One stock-ledger rule is applied to body rows whose Qty1 is less than the
                // condition value. That value is the integer of PendingType.SalesReturn written as
                // a string.
                FI_TransDesigner.TransData.FTransStockLedgerData _stockLedgerData1 = new FI_TransDesigner.TransData.FTransStockLedgerData(0);
                _stockLedgerData1.ConditionName = FCols.Qty1.ToString();
                _stockLedgerData1.Condition = FConditions.LessThan.ToString();
                _stockLedgerData1.ConditionValue = Convert.ToInt32(PendingType.SalesReturn).ToString();
                // Key and output quantity come from two separate calls to GetTransactionQtyType
                // with the same configData. They name the body quantity column the stock movement
                // reads.
                _stockLedgerData1.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                // The product name column from the Body tab identifies the item, and the rate
                // comes from the body RATE column.
                _stockLedgerData1.BarcodeId = FCols.ProductName.ToString();
                _stockLedgerData1.BarcodeIdTabName = FTabs.Body.ToString();
                _stockLedgerData1.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                _stockLedgerData1.OutputQtyTabName = FTabs.Body.ToString();
                // The storage bin is taken from the FStorageBinId field. The posting goes to the
                // regular sales stock-ledger tab.
                _stockLedgerData1.BinId = FCols.FStorageBinId.ToString();
                _stockLedgerData1.TabId = StockLedgerTabIds.RegularSales.ToString();
                _stockLedgerData1.Rate = FCols.RATE.ToString();
                _stockLedgerData1.RateTabName = FTabs.Body.ToString();
                // Unlike the party entry, which uses HfdList[0], this entry is addressed to the
                // Body tab.
                _screenFunctionality.address = FTabs.Body.ToString();
                _screenFunctionality._screenLevelStockLedgerList.Add(_stockLedgerData1);
                _screenLevelFunctionalityList.Add(_screenFunctionality);
                #endregion
            }
            #endregion
            // Holds zero, one or two entries, in the order party rules first, stock ledger second.
            return _screenLevelFunctionalityList;
        }
    }
}
