/*
 * Describes a sales invoice entry screen as data: its header, collection, checkbox and product
 * grids, the columns in each grid and their order, and the pending, ledger and stock-ledger
 * entries a saved bill produces. The constructor reduces the menu item data to one mode flag,
 * which holds either the delivery-challan invoice menu id or 0. GetSystemDefinedColumns fills the
 * FTransFeaturesData it is given with grids and columns, then returns that same object.
 * Functionality builds its entries only from grids already in that object's lists, so it must run
 * after GetSystemDefinedColumns. Both methods branch on the mode flag: one branch sets DefaultVS
 * and the other chooses how stock is posted.
 */
using System.Collections.Generic;
using System.Linq;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;

using System.Windows.Controls;

using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using System;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Holds no grid state of its own. Each call to GetSystemDefinedColumns appends to the lists of
    /// the config it receives, so calling it twice on one config adds every grid and column twice.
    /// </summary>
    public class FMCGSIDesign
    {
        /// <summary>
        /// Its IntegrationTypeValidation result decides whether extra exchange-rate header columns
        /// and extra body columns are added. It is read twice in GetSystemDefinedColumns, once for
        /// the header grid and once for the product grid.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Comes from the constructor's untyped argument through an as-cast, so it is null when
        /// that argument does not implement IFContextMenu. It is handed to both body-grid context
        /// menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Kept after construction so that Functionality can pass it to TransConfigHelper when it
        /// picks the barcode type for ordinary sales stock posting.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Mode flag. Only the constructor assigns it, and only to 0 or to the integer value of
        /// MenuItemId.SalesInvoiceAgainstDeliveryChallan. Both public methods compare against those
        /// two values.
        /// </summary>
        private int siAginstDLmenuItemId;

        /// <summary>
        /// Chooses the mode from two ids on the menu item data. A positive BaseMenuItemId is
        /// checked first, then MenuItemId. Either one matching the delivery-challan invoice id sets
        /// the flag. Example: BaseMenuItemId 0 with MenuItemId equal to that id sets the flag
        /// through the second check. A positive BaseMenuItemId that does not match still falls
        /// through to the MenuItemId check.
        /// </summary>
        public FMCGSIDesign(object obj, LandevelMenuItemData fmData)
        {
            // The as-cast gives null instead of throwing when obj is the wrong type, so a mismatch
            // only shows up later when the context menu items are used.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
            siAginstDLmenuItemId = 0;
            // A base id of 0 or below is skipped, so a screen with no base menu item is judged
            // only by its own MenuItemId.
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan)))
                {
                    siAginstDLmenuItemId = Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan);
                    // Returns early because the flag is already set. Running the MenuItemId check
                    // would assign the same value again.
                    return;
                }
            }
            // This check is reached when the base id is absent or is some other menu id. A menu
            // item derived from the delivery-challan invoice is recognised through its base id
            // above, and the screen itself through this line.
            if(fmData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan)))
            {
                siAginstDLmenuItemId = Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan);
            }
        }

        /// <summary>
        /// Appends layout data to configData in a fixed order: design rows and columns, the header
        /// grid, the collection grid, the checkbox grid and then the product body grid. It returns
        /// the same instance it was given. Each column's order number comes from a running counter
        /// with pre-increment, so the first column in a grid is 1, not 0. The grids go into HfdList
        /// as header at index 0, collection at 1 and checkbox at 2, which Functionality depends on.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // A zero flag means an ordinary sale and gets "POS". The delivery-challan mode gets
            // "POSADL". No other flag value can occur.
            if (siAginstDLmenuItemId == 0)
            {
                configData.DefaultVS = "POS";
            }
            else
            {
                configData.DefaultVS = "POSADL";
            }

            //Header Grid
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
          
            // Each branch adds column 0 at width 0, column 1 at 75 and column 2 at 35. A layout
            // change for one mode only goes in that mode's branch.
            if (siAginstDLmenuItemId == Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan))
            {
                configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 0 });
                configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 75 });
                configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 35 });
            }
            else
            {
                configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 0 });
                configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 75 });
                configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 35 });
            }

            //Header Columns

            //SI Header Grid
            HFD HeaderGrid = new HFD(0);
            // HFD(0) is then given a group name, zero row definitions and one column definition.
            // Its address is the enum member name "H0", and every header column below is tied to
            // that name.
            HeaderGrid.GBName = "Header";
            HeaderGrid.RowDefinitions = 0;
            HeaderGrid.ColumnDefinitions = 1;
            HeaderGrid.address = Enums.FTabs.H0.ToString();
            // Shared order counter for the header and collection grids. Pre-increment gives Date
            // 1, Time 2 and Branch 3.
            int HeaderOrder = 0;

            // Date, time and branch always take the first three header positions, before any
            // optional columns.
            configData.HeaderColsList.Add(new FIDate(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FITime(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++HeaderOrder, HeaderGrid.address).colData);


            //ZRA Exchange Rate
            if (_zraHelp.IntegrationTypeValidation())
            {
                // Runs only when the integration check passes. The returned exchange-rate columns
                // are placed in the list between Branch and Location, and they are built from the
                // header address and the current counter value.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HeaderGrid.address, HeaderOrder));
            }

            // Location, storage bin, remarks and account area come just before the customer
            // account picker described below.
            configData.HeaderColsList.Add(new FMCGLocation(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGAccountArea(++HeaderOrder, HeaderGrid.address).colData);
            // The customer account picker is limited to the Sundry Debtors group. Its AccountId is
            // the party of every ledger and pending entry in Functionality.
            configData.HeaderColsList.Add(new FMCGAccount(++HeaderOrder, HeaderGrid.address, true, Convert.ToInt32(Enums.MstTypeGroups.SundryDebtors)).colData);
            // Balance, credit limit, address, email, mobile and GST columns for the party follow
            // the account picker directly. Their column classes are given only an order and the
            // header address.
            configData.HeaderColsList.Add(new FMCGPartyBalance(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyCreditLimit(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd1(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd2(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyEmail(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyMobile(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyGST(++HeaderOrder, HeaderGrid.address).colData);
            // Second restricted picker. It is labelled "Sales A/C" and limited to the Sales
            // Accounts group in the same way the debtor picker is limited to Sundry Debtors.
            // Functionality's sales, bill-discount, loyalty and tax ledger entries all use a
            // ContraAccountId column as their primary contra account.
            configData.HeaderColsList.Add(new FMCGContraAccount(++HeaderOrder, HeaderGrid.address, true, "Sales A/C", Convert.ToInt32(Enums.MstTypeGroups.SalesAccounts)).colData);

            // Output-tax account pickers for CGST, SGST, IGST and cess come in that order,
            // followed by bill discount and round-off accounts.
            configData.HeaderColsList.Add(new FMCGCGSTOutAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTOutAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTOutAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCessOutAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGBillDiscAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++HeaderOrder, HeaderGrid.address).colData);
            // Functionality's cash, card and UPI ledger entries use CashAccId, CardAccId and
            // UPIAccId as their contra accounts, one per payment mode.
            configData.HeaderColsList.Add(new FMCGCashAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCardAccount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGUPIAccount(++HeaderOrder, HeaderGrid.address).colData);

            // Tax class and price list come before the discount block.
            configData.HeaderColsList.Add(new FITaxClass(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++HeaderOrder, HeaderGrid.address).colData);
            // Each of the three discount kinds (plain, additional and special) is added as four
            // columns in this order: percentage, percentage fill, amount, amount fill. Adding a
            // fifth kind should keep that pattern.
            configData.HeaderColsList.Add(new FIDiscPercentage(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++HeaderOrder, HeaderGrid.address).colData);
            // Voucher type, executive, five numbered other-info fields and the reference bill
            // number and date follow the discounts.
            configData.HeaderColsList.Add(new FIVoucherType(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++HeaderOrder, HeaderGrid.address).colData);

            // Walk-in customer details (id, name, mobile, three address lines, GSTN and state) are
            // separate from the party account columns above.
            configData.HeaderColsList.Add(new FMCGCustomerId(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustName(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustMobileNo(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress1(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress2(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress3(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustGSTN(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCustState(++HeaderOrder, HeaderGrid.address).colData);

            // Copy-voucher columns, product group and scheme name close the header grid. With the
            // exchange-rate columns absent, the scheme name's order is the number of header
            // columns added.
            configData.HeaderColsList.Add(new FCopyVNo(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGSchemeName(++HeaderOrder, HeaderGrid.address).colData);

            // Added first, so HfdList[0] is this grid. Functionality takes its screen-level
            // address from that index.
            configData.HfdList.Add(HeaderGrid);

            #region Collections
            //Collection Grid
            HFD CollectionGrid = new HFD(0);
            // Two column definitions, compared with one for the header grid. The address is the
            // enum member name "H1".
            CollectionGrid.RowDefinitions = 0;
            CollectionGrid.ColumnDefinitions = 2;
            CollectionGrid.GBName = "Collection";
            CollectionGrid.address = Enums.FTabs.H1.ToString();
            // The counter restarts, so collection columns are numbered from 1 inside their own
            // grid.
            HeaderOrder = 0;
            // Bill value comes first, then the cash, card, UPI and refund amounts. Functionality
            // turns these into ledger entries keyed by BillValue, CashAmt, CardAmt, UPI and
            // Refund.
            configData.HeaderColsList.Add(new FIBillValue(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCash(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCard(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGUPI(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGRefund(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FITotalNetValue(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCVNo(++HeaderOrder, CollectionGrid.address, true, true, true, 0d).colData);
            // Totals and the charges and deductions columns follow the net value and the voucher
            // number column.
            configData.HeaderColsList.Add(new FITotalValue(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FICDCharges(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++HeaderOrder, CollectionGrid.address).colData);

            // Adjusted and payments columns come before the bill discount and rounding chain.
            configData.HeaderColsList.Add(new FIAdjusted(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++HeaderOrder, CollectionGrid.address).colData);

            // Bill discount rate and amount, then the bill value before round-off, the round-off
            // type, the round-off amount and the balance are kept together in that sequence.
            configData.HeaderColsList.Add(new FMCGBillDiscRate(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGBillDisc(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++HeaderOrder, CollectionGrid.address).colData);

            // Assessable value, CGST, SGST and IGST columns come here. Functionality posts ledger
            // entries keyed by AV, CGST, SGST, IGST, Cess and CessPer1KAmount.
            configData.HeaderColsList.Add(new FINPAV(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++HeaderOrder, CollectionGrid.address).colData);
            configData.HeaderColsList.Add(new FINPCess(++HeaderOrder, HeaderGrid.address).colData);
            configData.HeaderColsList.Add(new FINPCessPer1KAmount(++HeaderOrder, HeaderGrid.address).colData);
            // Added second, so this grid is HfdList[1].
            configData.HfdList.Add(CollectionGrid);
            #endregion

            #region TabHeaders
            // Checkbox grid. Only the address "H2" is set here, and no group name or row or column
            // definitions.
            HFD TransCheckBoxGrid = new HFD(0);
            TransCheckBoxGrid.address = Enums.FTabs.H2.ToString();

            // HeaderOrder is not reset here, so these orders continue from the last collection
            // column.
            configData.HeaderColsList.Add(new FIPartyCreation(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FICustomerCreation(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++HeaderOrder, TransCheckBoxGrid.address).colData);
            // Optional column. When the session flag is off, every column after it takes an order
            // one lower. Example: with the flag on, Pay follows the attachment column; with it
            // off, Pay takes the attachment column's number.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIPay(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCB(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIByCard(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIByUPI(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGHSNTaxSummary(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGDonotAllowNegativeStock(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCLChbx(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGShowOnlyBatchesHavingStock(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FMCGCalculateAllDiscByGross(++HeaderOrder, TransCheckBoxGrid.address).colData);

            // The same option also controls the loyalty ledger entry in Functionality. The column
            // and its posting are added or left out together.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILoyalityReedim(++HeaderOrder, TransCheckBoxGrid.address).colData);
            }
            // E-invoice, e-waybill and messaging options, and scheme application, are always
            // added, after the optional loyalty column.
            configData.HeaderColsList.Add(new FIsEInvoice(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++HeaderOrder, TransCheckBoxGrid.address).colData);
            configData.HeaderColsList.Add(new ApplySchemes(++HeaderOrder, TransCheckBoxGrid.address).colData);
            // Added third, so this grid is HfdList[2].
            configData.HfdList.Add(TransCheckBoxGrid);
            #endregion
            #region Body grid Products

            //Body Grid
            BFD ProductsGrid = new BFD(1);
            // BFD(1) is the single body grid. BfdList holds nothing else, so Functionality's body
            // check only depends on this grid being added.
            ProductsGrid.TabName = "Products";
            // Requests a footer row for the product grid.
            ProductsGrid.RequiredFooter = 1;
            // The address is the enum member name "Body". Functionality's stock-ledger entries use
            // the same name for the level address and for every body column's tab name.
            ProductsGrid.address = Enums.FTabs.Body.ToString();

            //Body Context Menu Dynamically Created
            CustomMenuItem cm = new CustomMenuItem(_icontextMenu, "Delete");
            // The Delete item keeps the header it was built with. Only the second item is given an
            // explicit header.
            cm.address = ProductsGrid.address;

            // Both menu items share the same context-menu source and body address, so they act on
            // the product grid.
            CustomMenuItem cm1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            cm1.address = ProductsGrid.address;
            cm1.Header = "Delete Invalid Rows";
            // Menu order is fixed by this array: Delete first, then Delete Invalid Rows.
            ProductsGrid._menuItemsList = new CustomMenuItem[]{cm,cm1};


            //Table Body Grid Columns
            ProductsGrid.RowDefinitions = 1;
            // ColSpan is 3 whether or not product aliases are enabled. Only the column list below
            // depends on the alias option.
            if (LoginUserOptions.EnableProductAlias)
            {
                ProductsGrid.ColSpan = 3;
            }
            else
            {
                ProductsGrid.ColSpan = 3;
            }
            // Body column counter, separate from the header counter and starting from 0, so the
            // first body column is 1.
            int body_Columns_index = 0;
            // Asks for a default row in the product grid.
            ProductsGrid.RequiredDefaultRow = 1;

            //Body Cols Arrangement
            if (LoginUserOptions.EnableProductAlias)
            {
                // With aliases on, the alias column is 1 and the product is 2, and every later
                // body column moves up by one. With aliases off, the product is 1.
                ProductsGrid.bodyColsList.Add(new AccProductAlias(++body_Columns_index, ProductsGrid.address).colData);
            }
            // Product, batch and batch balance come first. The batch column is the BatchId that
            // both stock-ledger entries in Functionality use to match rows.
            ProductsGrid.bodyColsList.Add(new FMCGFIProduct(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGBatchNo(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGBatchBalQty(++body_Columns_index, ProductsGrid.address).colData);

            // Base unit, HSN, conversion factor, manufacture and expiry dates come before the
            // pending columns. The extra boolean arguments are passed to the column classes as
            // they stand.
            ProductsGrid.bodyColsList.Add(new FIBaseUnit(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FIProductHSN(++body_Columns_index, ProductsGrid.address,false).colData);
            ProductsGrid.bodyColsList.Add(new FMCGProductCF(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGTransMFGDate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGTransExpDate(++body_Columns_index, ProductsGrid.address).colData);
            // Pending voucher number, date, reference bill number and date, pending quantity and
            // balance come before the sold quantities.
            ProductsGrid.bodyColsList.Add(new FPendingVNo(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FPendingVNoDate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FPendingRefBillNo(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FPendingRefBillDate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FPendingQty(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FPendingBalanceQty(++body_Columns_index, ProductsGrid.address).colData);
            // Case, piece and base-unit quantities, the same three for free quantity, and then the
            // total. Functionality's stock entries read CaseQty, PieceQty and TotalQty.
            ProductsGrid.bodyColsList.Add(new FMCGCQty(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGPQty(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGQtyInBu(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCFreeQty(++body_Columns_index, ProductsGrid.address,true).colData);
            ProductsGrid.bodyColsList.Add(new FMCGPFreeQty(++body_Columns_index, ProductsGrid.address,true).colData);
            ProductsGrid.bodyColsList.Add(new FMCGFreeQtyInBu(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCPTotalQty(++body_Columns_index, ProductsGrid.address).colData);
            // Case and piece rates come first, then the last purchase and last sale case and piece
            // rates. Stock posting reads CaseRate and PieceRate.
            ProductsGrid.bodyColsList.Add(new FMCGCRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGPRate(++body_Columns_index, ProductsGrid.address,false).colData);
            ProductsGrid.bodyColsList.Add(new FMCGLPCaseRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGLPPieceRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGLSCaseRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGLSPieceRate(++body_Columns_index, ProductsGrid.address).colData);

            // Gross, MRP and MRP amount come before the row discounts.
            ProductsGrid.bodyColsList.Add(new FMCGGross(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGMRP(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGMRPAmount(++body_Columns_index, ProductsGrid.address).colData);

            // Row discounts: rate, per piece and amount for the plain discount, then rate and
            // amount for the additional and special discounts.
            ProductsGrid.bodyColsList.Add(new DiscRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new DiscPerPiece(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new Disc(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new AddlDiscRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new AddlDisc(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGSplDiscRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGSplDisc(++body_Columns_index, ProductsGrid.address).colData);

            // Tax columns are added in rate-then-amount pairs for CGST, SGST, IGST and cess, after
            // the assessable value, and are followed by the two per-thousand cess columns.
            ProductsGrid.bodyColsList.Add(new FIGMD(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new AV(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new CGSTRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FICGST(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new SGSTRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FISGST(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new IGSTRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FIIGST(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCessRate(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCess(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCessPer1KQty(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGCessPer1KAmount(++body_Columns_index, ProductsGrid.address).colData);
            // Net, narration and the scheme flag are the last fixed body columns.
            ProductsGrid.bodyColsList.Add(new FINet(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGFINarration(++body_Columns_index, ProductsGrid.address).colData);
            ProductsGrid.bodyColsList.Add(new FMCGIsScheme(++body_Columns_index, ProductsGrid.address).colData);

            //ZRA Body columns
            if (_zraHelp.IntegrationTypeValidation())
            {
                // Runs only when the integration check passes. The helper is given the list being
                // built and the returned columns are appended to the end of that same list, after
                // the scheme flag.
                ProductsGrid.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(ProductsGrid.address, ProductsGrid.bodyColsList));
            }

            // The only body grid, so BfdList has exactly one entry after this method runs on an
            // empty list.
            configData.BfdList.Add(ProductsGrid);

            #endregion

            // Returns the same instance that was passed in and mutated, not a copy.
            return configData;
        }

        /// <summary>
        /// Turns an already-filled config into posting rules. Header grids give one screen-level
        /// entry with two pending rules and the ledger postings. The body grid gives one entry with
        /// a single stock-ledger rule chosen by the mode flag. The returned list holds 0, 1 or 2
        /// entries, with the screen-level entry first when both are present.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityList = new List<ScreenLevelFunctionalityData>();
            // Without header grids no pending or ledger rules are built, and the method goes
            // straight to the body check.
            if (configData.HfdList.Count() > 0)
            {
                #region Screen Level Functionality
                // One screen-level object collects both pending rules and every ledger rule.
                ScreenLevelFunctionalityData level = new ScreenLevelFunctionalityData(0);

                // The pending entries are kept per branch and customer, keyed by voucher number,
                // with BillValue as the pending value. This one is the debit side and has no
                // condition.
                TransPendingsData pendingsData = new TransPendingsData(0);
                pendingsData.PendingBranch = Enums.FCols.BranchId.ToString();
                pendingsData.PendingBase = Enums.FCols.AccountId.ToString();
                pendingsData.Key = Enums.FCols.VoucherNo.ToString();
                pendingsData.Condition = Enums.FConditions.None.ToString();
                pendingsData.ConditionValue = "0";
                pendingsData.PendingValue = Enums.FCols.BillValue.ToString();
                pendingsData.PendingType = Convert.ToInt32(Enums.PendingType.Debit);


                // Same branch, party, key and value as the debit rule. It differs in being a
                // credit and applying only when the condition GreaterThan against "0" holds.
                TransPendingsData pendingsData2 = new TransPendingsData(0);
                pendingsData2.PendingBranch = Enums.FCols.BranchId.ToString();
                pendingsData2.PendingBase = Enums.FCols.AccountId.ToString();
                pendingsData2.Key = Enums.FCols.VoucherNo.ToString();
                pendingsData2.Condition = Enums.FConditions.GreaterThan.ToString();
                pendingsData2.ConditionValue = "0";
                pendingsData2.PendingValue = Enums.FCols.BillValue.ToString();
                pendingsData2.PendingType = Convert.ToInt32(Enums.PendingType.Credit);


                // Taken from the first header grid. After GetSystemDefinedColumns this is "H0", so
                // these rules attach to the header grid.
                level.address = configData.HfdList[0].address;
                level._screenLevelPendingsList.Add(pendingsData);
                level._screenLevelPendingsList.Add(pendingsData2);


                // Cash collection: the amount is entered as a credit against the party, with the
                // cash account as both contra accounts and the bill date as the posting date.
                FTransLedgerData ledger_cashAmt = new FTransLedgerData(0);
                ledger_cashAmt.Key = FMCGCols.CashAmt.ToString();
                ledger_cashAmt.Date = Enums.FCols.BillDate.ToString();
                ledger_cashAmt.BranchId = Enums.FCols.BranchId.ToString();
                ledger_cashAmt.AccountId = Enums.FCols.AccountId.ToString();
                ledger_cashAmt.ContraAccountId = FMCGCols.CashAccId.ToString();
                ledger_cashAmt.PryContraAccId = FMCGCols.CashAccId.ToString();
                ledger_cashAmt.Credit = FMCGCols.CashAmt.ToString();
                ledger_cashAmt.TabId = Enums.LedgerTabIds.Cash.ToString();
                level._screenLevelLedgerList.Add(ledger_cashAmt);


                // Card collection mirrors cash. It uses the card amount, the card account and its
                // own tab id.
                FTransLedgerData ledger_cardAmt = new FTransLedgerData(0);
                ledger_cardAmt.Key = FMCGCols.CardAmt.ToString();
                ledger_cardAmt.Date = Enums.FCols.BillDate.ToString();
                ledger_cardAmt.BranchId = Enums.FCols.BranchId.ToString();
                ledger_cardAmt.AccountId = Enums.FCols.AccountId.ToString();
                ledger_cardAmt.ContraAccountId = FMCGCols.CardAccId.ToString();
                ledger_cardAmt.PryContraAccId = FMCGCols.CardAccId.ToString();
                ledger_cardAmt.Credit = FMCGCols.CardAmt.ToString();
                ledger_cardAmt.TabId = Enums.LedgerTabIds.Card.ToString();
                level._screenLevelLedgerList.Add(ledger_cardAmt);


                // UPI collection is keyed by the UPI column itself rather than a separate amount
                // column, and its contra is the UPI account.
                FTransLedgerData ledger_UPI = new FTransLedgerData(0);
                ledger_UPI.Key = FMCGCols.UPI.ToString();
                ledger_UPI.Date = Enums.FCols.BillDate.ToString();
                ledger_UPI.BranchId = Enums.FCols.BranchId.ToString();
                ledger_UPI.AccountId = Enums.FCols.AccountId.ToString();
                ledger_UPI.ContraAccountId = FMCGCols.UPIAccId.ToString();
                ledger_UPI.PryContraAccId = FMCGCols.UPIAccId.ToString();
                ledger_UPI.Credit = FMCGCols.UPI.ToString();
                ledger_UPI.TabId = Enums.LedgerTabIds.UPI.ToString();
                level._screenLevelLedgerList.Add(ledger_UPI);


                // A refund goes on the opposite side from a collection. It is a debit against the
                // party, with the cash account as contra.
                FTransLedgerData ledger_Refund = new FTransLedgerData(0);
                ledger_Refund.Key = FMCGCols.Refund.ToString();
                ledger_Refund.Date = Enums.FCols.BillDate.ToString();
                ledger_Refund.BranchId = Enums.FCols.BranchId.ToString();
                ledger_Refund.AccountId = Enums.FCols.AccountId.ToString();
                ledger_Refund.ContraAccountId = FMCGCols.CashAccId.ToString();
                ledger_Refund.PryContraAccId = FMCGCols.CashAccId.ToString();
                ledger_Refund.Debit = FMCGCols.Refund.ToString();
                ledger_Refund.TabId = Enums.LedgerTabIds.Refund.ToString();
                level._screenLevelLedgerList.Add(ledger_Refund);


                // The bill value is debited to the party, with the sales contra account as both
                // contra and primary contra.
                FTransLedgerData ledger_Sales = new FTransLedgerData(0);
                ledger_Sales.Key = Enums.FCols.BillValue.ToString();
                ledger_Sales.Date = Enums.FCols.BillDate.ToString();
                ledger_Sales.BranchId = Enums.FCols.BranchId.ToString();
                ledger_Sales.AccountId = Enums.FCols.AccountId.ToString();
                ledger_Sales.ContraAccountId = Enums.FCols.ContraAccountId.ToString();
                ledger_Sales.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_Sales.Debit = Enums.FCols.BillValue.ToString();
                ledger_Sales.TabId = Enums.LedgerTabIds.Sales.ToString();
                level._screenLevelLedgerList.Add(ledger_Sales);


                // Unlike the payment entries, the primary contra here is the sales contra account,
                // while the contra is the bill-discount account.
                FTransLedgerData ledger_BillDisc = new FTransLedgerData(0);
                ledger_BillDisc.Key = FMCGCols.BillDisc.ToString();
                ledger_BillDisc.Date = Enums.FCols.BillDate.ToString();
                ledger_BillDisc.BranchId = Enums.FCols.BranchId.ToString();
                ledger_BillDisc.AccountId = Enums.FCols.AccountId.ToString();
                ledger_BillDisc.ContraAccountId = FMCGCols.BillDiscAccId.ToString();
                ledger_BillDisc.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_BillDisc.Credit = FMCGCols.BillDisc.ToString();
                ledger_BillDisc.TabId = Enums.LedgerTabIds.BillDisc.ToString();
                level._screenLevelLedgerList.Add(ledger_BillDisc);

                // Added only when loyalty points are enabled, so a redemption is posted only when
                // the header has a redemption column.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    // A redemption is credited to the party against the loyalty points account,
                    // with the sales contra account as primary contra.
                    FTransLedgerData ledger_Loyality = new FTransLedgerData(0);
                    ledger_Loyality.Key = Enums.FCols.LoyalityRedeem.ToString();
                    ledger_Loyality.Date = Enums.FCols.BillDate.ToString();
                    ledger_Loyality.BranchId = Enums.FCols.BranchId.ToString();
                    ledger_Loyality.AccountId = Enums.FCols.AccountId.ToString();
                    ledger_Loyality.ContraAccountId = Enums.FCols.LedgerPointsAccountId.ToString();
                    ledger_Loyality.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                    ledger_Loyality.Credit = Enums.FCols.LoyalityRedeem.ToString();
                    ledger_Loyality.TabId = Enums.LedgerTabIds.LoyalityReedim.ToString();
                    level._screenLevelLedgerList.Add(ledger_Loyality);
                }


                // The NP rules key on body totals. The assessable value is debited against the
                // sales contra account, like the bill value entry.
                FTransLedgerData ledger_NPAV = new FTransLedgerData(0);
                ledger_NPAV.Key = Enums.FCols.AV.ToString();
                ledger_NPAV.Date = Enums.FCols.BillDate.ToString();
                ledger_NPAV.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPAV.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPAV.ContraAccountId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPAV.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPAV.Debit = Enums.FCols.AV.ToString();
                ledger_NPAV.TabId = Enums.LedgerTabIds.NPAV.ToString();
                level._screenLevelLedgerList.Add(ledger_NPAV);


                // Each tax is debited with its own account as contra and the sales contra account
                // as primary contra. CGST is first, then SGST, IGST and both cess forms.
                FTransLedgerData ledger_NPCGST = new FTransLedgerData(0);
                ledger_NPCGST.Key = Enums.FCols.CGST.ToString();
                ledger_NPCGST.Date = Enums.FCols.BillDate.ToString();
                ledger_NPCGST.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPCGST.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPCGST.ContraAccountId = Enums.FCols.CGST_IN_ACCOUNT.ToString();
                ledger_NPCGST.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPCGST.Debit = Enums.FCols.CGST.ToString();
                ledger_NPCGST.TabId = Enums.LedgerTabIds.NPCGST.ToString();
                level._screenLevelLedgerList.Add(ledger_NPCGST);


                FTransLedgerData ledger_NPSGST = new FTransLedgerData(0);
                ledger_NPSGST.Key = Enums.FCols.SGST.ToString();
                ledger_NPSGST.Date = Enums.FCols.BillDate.ToString();
                ledger_NPSGST.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPSGST.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPSGST.ContraAccountId = Enums.FCols.SGST_IN_ACCOUNT.ToString();
                ledger_NPSGST.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPSGST.Debit = Enums.FCols.SGST.ToString();
                ledger_NPSGST.TabId = Enums.LedgerTabIds.NPSGST.ToString();
                level._screenLevelLedgerList.Add(ledger_NPSGST);


                FTransLedgerData ledger_NPIGST = new FTransLedgerData(0);
                ledger_NPIGST.Key = Enums.FCols.IGST.ToString();
                ledger_NPIGST.Date = Enums.FCols.BillDate.ToString();
                ledger_NPIGST.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPIGST.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPIGST.ContraAccountId = Enums.FCols.IGST_IN_ACCOUNT.ToString();
                ledger_NPIGST.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPIGST.Debit = Enums.FCols.IGST.ToString();
                ledger_NPIGST.TabId = Enums.LedgerTabIds.NPIGST.ToString();
                level._screenLevelLedgerList.Add(ledger_NPIGST);


                FTransLedgerData ledger_NPCess = new FTransLedgerData(0);
                ledger_NPCess.Key = Enums.FCols.Cess.ToString();
                ledger_NPCess.Date = Enums.FCols.BillDate.ToString();
                ledger_NPCess.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPCess.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPCess.ContraAccountId = Enums.FCols.CessInAccount.ToString();
                ledger_NPCess.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPCess.Debit = Enums.FCols.Cess.ToString();
                ledger_NPCess.TabId = Enums.LedgerTabIds.NPCess.ToString();
                level._screenLevelLedgerList.Add(ledger_NPCess);


                // Per-thousand cess uses the same cess account as ordinary cess and only differs
                // in key, amount column and tab id.
                FTransLedgerData ledger_NPCessPer1K = new FTransLedgerData(0);
                ledger_NPCessPer1K.Key = Enums.FCols.CessPer1KAmount.ToString();
                ledger_NPCessPer1K.Date = Enums.FCols.BillDate.ToString();
                ledger_NPCessPer1K.BranchId = Enums.FCols.BranchId.ToString();
                ledger_NPCessPer1K.AccountId = Enums.FCols.AccountId.ToString();
                ledger_NPCessPer1K.ContraAccountId = Enums.FCols.CessInAccount.ToString();
                ledger_NPCessPer1K.PryContraAccId = Enums.FCols.ContraAccountId.ToString();
                ledger_NPCessPer1K.Debit = Enums.FCols.CessPer1KAmount.ToString();
                ledger_NPCessPer1K.TabId = Enums.LedgerTabIds.NPCessPer1KAmount.ToString();
                level._screenLevelLedgerList.Add(ledger_NPCessPer1K);

                // Added before any body entry, so the screen-level entry is always first in the
                // returned list.
                functionalityList.Add(level);
                #endregion
            }

            // Body rules are built only when a body grid exists.
            if ((configData.BfdList.Count > 0))
            {
                ScreenLevelFunctionalityData transLevel0 = new ScreenLevelFunctionalityData(0);
                transLevel0.address = Enums.FTabs.Body.ToString();

                // level0 refers to the same object as transLevel0, so every change below goes to
                // that one object.
                ScreenLevelFunctionalityData level0 = transLevel0;
                // Ordinary sale: stock is reduced for rows whose transaction stock mode equals the
                // StockReduction value.
                if (siAginstDLmenuItemId == 0)
                {
                    FTransStockLedgerData stockSales = new FTransStockLedgerData(0);
                    stockSales.ConditionName = Enums.FCols.TransStkMode.ToString();
                    stockSales.Condition = Enums.FConditions.Equal.ToString();
                    stockSales.ConditionValue = Convert.ToInt32(Enums.PendingType.StockReduction).ToString();

                    // The barcode type comes from the menu item data kept by the constructor, not
                    // from a fixed value as in the delivery-challan branch.
                    TransConfigHelper configHelper = new TransConfigHelper();
                    stockSales.TransBarcodeType = configHelper.GetCYRARELTransBarcodeTypes(_fmData);

                    // Rows are matched by bin, product list and batch, and keyed by total
                    // quantity.
                    stockSales.BinId = Enums.FCols.BinId.ToString();
                    stockSales.BarcodeList = Enums.FCols.ProductId.ToString();
                    stockSales.Key = FMCGCols.TotalQty.ToString();
                    stockSales.BarcodeId = FMCGCols.BatchId.ToString();
                    stockSales.BarcodeIdTabName = Enums.FTabs.Body.ToString();
                    // Case and piece quantities and case and piece rates are all taken from the
                    // product grid named "Body".
                    stockSales.OutputQty = FMCGCols.CaseQty.ToString();
                    stockSales.OutputQtyTabName = Enums.FTabs.Body.ToString();
                    stockSales.OutputPieceQty = FMCGCols.PieceQty.ToString();
                    stockSales.OutputPieceQtyTabName = Enums.FTabs.Body.ToString();
                    stockSales.Rate = FMCGCols.CaseRate.ToString();
                    stockSales.RateTabName = Enums.FTabs.Body.ToString();
                    stockSales.PieceRate = FMCGCols.PieceRate.ToString();
                    stockSales.PieceRateTabName = Enums.FTabs.Body.ToString();
                    stockSales.TabId = Enums.StockLedgerTabIds.Sales.ToString();

                    // Sets the address again to the value it already has from the object's first
                    // setup.
                    level0.address = Enums.FTabs.Body.ToString();
                    level0._screenLevelStockLedgerList.Add(stockSales);
                    functionalityList.Add(level0);
                }
                else if(siAginstDLmenuItemId == Convert.ToInt32(Enums.MenuItemId.SalesInvoiceAgainstDeliveryChallan))
                {
                    // Delivery-challan invoice: any row with a total quantity greater than 0 is
                    // posted under the Sales tab id. There is no stock-mode condition, unlike the
                    // ordinary sale branch.
                    FTransStockLedgerData ledger_productStockCreditDCSI = new FTransStockLedgerData(0);
                    ledger_productStockCreditDCSI.ConditionName = FMCGCols.TotalQty.ToString();
                    ledger_productStockCreditDCSI.Condition = Enums.FConditions.GreaterThan.ToString();
                    ledger_productStockCreditDCSI.ConditionValue = $"0";
                    // The barcode type is fixed as Sale. The row is matched by BatchId and
                    // uses TotalQty, CaseQty and CaseRate, without piece quantity or piece rate.
                    ledger_productStockCreditDCSI.TransBarcodeType = Enums.TransBarcodeTypes.Sale.ToString();
                    ledger_productStockCreditDCSI.BinId = Enums.FCols.BinId.ToString();
                    ledger_productStockCreditDCSI.BarcodeList = Enums.FCols.ProductId.ToString();
                    ledger_productStockCreditDCSI.Key = FMCGCols.TotalQty.ToString();
                    ledger_productStockCreditDCSI.BarcodeId = FMCGCols.BatchId.ToString();
                    ledger_productStockCreditDCSI.BarcodeIdTabName = Enums.FTabs.Body.ToString();
                    ledger_productStockCreditDCSI.OutputQty = FMCGCols.CaseQty.ToString();
                    ledger_productStockCreditDCSI.OutputQtyTabName = Enums.FTabs.Body.ToString();
                    ledger_productStockCreditDCSI.TabId = Enums.StockLedgerTabIds.Sales.ToString();
                    ledger_productStockCreditDCSI.Rate = FMCGCols.CaseRate.ToString();
                    ledger_productStockCreditDCSI.RateTabName = Enums.FTabs.Body.ToString();

                    // A body entry is added in both branches. The flag cannot hold any value other
                    // than the two tested here.
                    level0.address = Enums.FTabs.Body.ToString();
                    level0._screenLevelStockLedgerList.Add(ledger_productStockCreditDCSI);
                    functionalityList.Add(level0);
                }
            }
            // A config with no grids gives an empty list. With both grid lists filled, the
            // header-level entry comes first and the body entry second.
            return functionalityList;
        }
    }
}
