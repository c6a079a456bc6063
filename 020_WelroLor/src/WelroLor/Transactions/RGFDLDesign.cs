/*
 * Describes a transaction screen's layout as data. GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData with grid sizes, four header groups and one item-grid body. Functionality
 * then reads that body back and attaches pending-entry matching and stock-ledger rules to it. The
 * constructor captures two things from the owning screen: the context-menu owner, which goes to
 * the body's menu items, and the menu data, which sets the stock-ledger barcode type. Login
 * feature flags, session settings and the ZRAHelper check switch several columns on or off, so the
 * column set varies by session. Functionality needs GetSystemDefinedColumns to have run first on
 * the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Each call to GetSystemDefinedColumns appends to the object it is given, so calling it twice
    /// on the same FTransFeaturesData adds every row, column, group and body a second time.
    /// </summary>
    public class RGFDLDesign
    {
        #region Private Variable Declaration

        /// <summary>
        /// Passed to each body context-menu item as its owner. It stays null when the owning screen
        /// does not implement IFContextMenu, and the menu items are still created in that case.
        /// </summary>
        private IFContextMenu _icontextMenu = default(IFContextMenu);
        /// <summary>
        /// Menu metadata of the owning screen, read only in Functionality to pick the stock-ledger
        /// barcode type.
        /// </summary>
        private LandevelMenuItemData _fmData = default(LandevelMenuItemData);
        /// <summary>
        /// Checked twice in GetSystemDefinedColumns, once just after Branch in the header and once
        /// after the narration column in the body, to decide whether integration-specific columns
        /// are appended.
        /// </summary>
        ZRAHelper _zraHelp;
        #endregion

        #region Constructor

        /// <summary>
        /// Takes the owning screen as an untyped object. When it is not a LandevelBaseTrans, an
        /// empty LandevelMenuItemData is used instead, so _fmData is never null. _icontextMenu is
        /// null when the object does not implement IFContextMenu.
        /// </summary>
        public RGFDLDesign(object obj)
        {
            LandevelBaseTrans objfBase;
            objfBase = obj as LandevelBaseTrans;
            // The two casts are independent, so an owner may supply menu data, a context-menu
            // handler, both or neither.
            _icontextMenu = obj as IFContextMenu;

            if (objfBase != null)
            {
                _fmData = objfBase.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        #endregion

        #region Methods
        #region Get System Defined Columns

        /// <summary>
        /// Mutates and returns the same configData. Its DesignList, HeaderColsList, HfdList and
        /// BfdList must already exist, because every step appends to them, and a null configData
        /// fails at the first assignment.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "DL";
            // Sizes for the screen grid: two rows of height 35 and 65, and three columns whose
            // widths 28 + 44 + 28 sum to 100. The body added at the end spans all three columns
            // through ColSpan = 3.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 65
            });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 28 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 28 });

            //Header Columns
            HFD h = new HFD(0);
            h.GBName = "Header";
            h.RowDefinitions = 0; h.ColumnDefinitions = 1;
            h.address = FTabs.Header.ToString();
            // One counter numbers every header-side column across the Header, Summary, Products
            // and Footer groups, so numbers keep rising from group to group. Date, Time and Branch
            // take 1 to 3 and Location takes 4.
            int index = 0;
            configData.HeaderColsList.Add(new FIDate(++index, h.address).colData);
            configData.HeaderColsList.Add(new FITime(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++index, h.address).colData);
            // When the integration check passes, the helper's columns go into the list between
            // Branch and Location; the helper is given the current index value.
            if (_zraHelp.IntegrationTypeValidation())
            { configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(h.address, index)); }

            configData.HeaderColsList.Add(new CYRARELLocation(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++index, h.address).colData);

            // Party account lookup limited to the Sales_GBDealers master group. The party address,
            // mobile, email and GST columns follow it in order.
            configData.HeaderColsList.Add(new FIAccount(++index, h.address, true, Convert.ToInt32(MstTypeGroups.Sales_GBDealers)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++index, h.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++index, h.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++index, h.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++index, h.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++index, h.address).colData);
            // Contra account shown with the caption Sales A/C and filtered to the GnrlALL_SALES
            // group.
            configData.HeaderColsList.Add(new FIContraAccount(++index, h.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.GnrlALL_SALES)).colData);


            configData.HeaderColsList.Add(new FICGSTOutAccount(++index, h.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++index, h.address).colData);


            configData.HeaderColsList.Add(new FIRoundoffAccount(++index, h.address).colData);

            // Agent and transporter take two numbers only when this flag is on, so every later
            // header column shifts by two. Traced: Roundoff account is 16, and Tax class is 19
            // with the flag on or 17 with it off.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++index, h.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++index, h.address, true).colData);
            }

            configData.HeaderColsList.Add(new FITaxClass(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++index, h.address).colData);
            // Discount and additional discount each come as four columns, in the order percentage,
            // percentage fill, amount and amount fill.
            configData.HeaderColsList.Add(new FIDiscPercentage(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++index, h.address).colData);


            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++index, h.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++index, h.address).colData);

            configData.HeaderColsList.Add(new CYRARELCustomerId(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustName(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustMobileNo(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress1(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress2(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress3(++index, h.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustGSTN(++index, h.address).colData);

            configData.HeaderColsList.Add(new FCopyVNo(++index, h.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++index, h.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++index, h.address).colData);


            //Summary
            HFD Summary = new HFD(0);
            // The Summary group sits under FTabs.H2 with ColumnDefinitions 2. Its four columns
            // continue the header counter straight after Remarks.
            Summary.RowDefinitions = 0; Summary.ColumnDefinitions = 2;
            Summary.GBName = "Summary";
            Summary.address = FTabs.H2.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index, Summary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++index, Summary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++index, Summary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++index, Summary.address).colData);

            //Products
            HFD Products = new HFD(0);
            Products.GBName = "Products";
            Products.address = FTabs.H1.ToString();
            // The Products group is created with RequiredValidation turned off, unlike the other
            // groups, which keep their default.
            Products.RequiredValidation = false;

            //Footer
            HFD Footer = new HFD(0);
            // Footer is created here but receives its columns only after the Products columns. It
            // is given an address and no GBName.
            Footer.address = FTabs.H0.ToString();

            Products.RowDefinitions = 0;
            // Product-entry columns at FTabs.H1, numbered straight after the last Summary column.
            configData.HeaderColsList.Add(new RGFHStorageBin(++index, Products.address).colData);
            configData.HeaderColsList.Add(new RGFHSalesManId(++index, Products.address).colData);
            configData.HeaderColsList.Add(new FProductBarcode(++index, Products.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++index, Products.address).colData);
            configData.HeaderColsList.Add(new FHQty(++index, Products.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++index, Products.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++index, Products.address).colData);

            configData.HeaderColsList.Add(new FICustomerCreation(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new CYRARELInclusive(++index, Footer.address).colData);
            // The document attachment column exists only when the session's DocumentStatus flag is
            // on, and later footer numbers shift by one when it is absent.
            if (LoginUserSession.DocumentStatus)
            { configData.HeaderColsList.Add(new FIDocumentAttachment(++index, Footer.address).colData); }           
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++index, Footer.address).colData);

            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++index, Footer.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++index, Footer.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++index, Footer.address).colData);
            // Product creation is left out only when the session database mode is exactly the
            // string Offline. The comparison is ordinal and case-sensitive.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++index, Footer.address).colData);
            }
            // Groups are registered in the order Footer, Products, Header, Summary, which differs
            // from the order their columns were added. Each column already carries its own group's
            // address.
            configData.HfdList.Add(Footer);
            configData.HfdList.Add(Products);
            configData.HfdList.Add(h);
            configData.HfdList.Add(Summary);

            //Body Columns
            BFD b = new BFD(1);
            // This body's tab name is Products, but it sits at B1. The header-side Products group
            // is a separate group at H1.
            b.TabName = "Products";
            //Body Required Footer
            b.RequiredFooter = 1;
            b.address = FTabs.B1.ToString();
            //Body Context Menu Items
            CustomMenuItem Modify = new CustomMenuItem(_icontextMenu, "Modify");
            Modify.address = b.address;
            CustomMenuItem Delete = new CustomMenuItem(_icontextMenu, "Delete");
            Delete.address = b.address;
            CustomMenuItem DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            DeleteInvalidRows.address = b.address;
            DeleteInvalidRows.Header = "Delete Invalid Rows";
            b._menuItemsList = new CustomMenuItem[] { Modify, Delete, DeleteInvalidRows };

            //Body Row Definitions
            b.RowDefinitions = 1;

            //Body Col Span
            b.ColSpan = 3;

            // Body columns are numbered separately from the header, starting again at 1 with the
            // product column.
            index = 0;
            b.bodyColsList.Add(new FENLATROProduct(++index, b.address).colData);
            b.bodyColsList.Add(new VELTERELArticleFormulaColumn(++index, b.address).colData);
            b.bodyColsList.Add(new FIBaseUnit(++index, b.address).colData);
            b.bodyColsList.Add(new FIProductHSN(++index, b.address, false).colData);
            b.bodyColsList.Add(new FIBrand(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FICategory(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FISubCategory(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIType(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIColour(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FISize(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FISubType(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIFit(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIFashion(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIPattern(++index, b.address, true, true).colData);
            b.bodyColsList.Add(new FIStyleNo(++index, b.address, false, true).colData);
            b.bodyColsList.Add(new FIDesignNo(++index, b.address, false, true).colData);
            b.bodyColsList.Add(new FIPartNo(++index, b.address, true, true).colData);
            // The expiry date column appears only with this feature enabled. When the feature is
            // off, every later body column gets a number one lower.
            if (LoginUserFeatures.EnableExpiryDate)
            { b.bodyColsList.Add(new CYRARELExpiryDate(++index, b.address, true).colData); }
            b.bodyColsList.Add(new FIDNADisc(++index, b.address, true, true).colData);
                // The pending voucher, reference bill, quantity and balance columns sit in the
                // grid alongside the delivery-challan pending link that Functionality sets up for
                // this tab.
                b.bodyColsList.Add(new FPendingVNo(++index, b.address).colData);
                b.bodyColsList.Add(new FPendingVNoDate(++index, b.address).colData);
                b.bodyColsList.Add(new FPendingRefBillNo(++index, b.address).colData);
                b.bodyColsList.Add(new FPendingRefBillDate(++index, b.address).colData);
                b.bodyColsList.Add(new FPendingQty(++index, b.address).colData);
            b.bodyColsList.Add(new FPendingBalanceQty(++index, b.address).colData);
                b.bodyColsList.Add(new CYRARELUnitId(++index, b.address).colData);
                b.bodyColsList.Add(new RGFCF(++index, b.address).colData);
                // Functionality's stock-ledger entry reads QtyInBU as its quantity and RateInBU as
                // its rate from this tab.
                b.bodyColsList.Add(new FENLATROQty(++index, b.address).colData);
                b.bodyColsList.Add(new CYRARELQtyInBU(++index, b.address).colData);
                b.bodyColsList.Add(new FBarcodesChange(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATRORateInBU(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATRORate(++index, b.address).colData);
                b.bodyColsList.Add(new CYRARELGross(++index, b.address).colData);
                b.bodyColsList.Add(new RGFFIMRP(++index, b.address).colData);
                b.bodyColsList.Add(new FIMRPAmount(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATRODiscRate(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATRODisc(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATROAddlDiscRate(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATROAddlDisc(++index, b.address).colData);
                b.bodyColsList.Add(new RGFGMD(++index, b.address).colData);
                b.bodyColsList.Add(new CYRARELWinPRate(++index, b.address, true, true).colData);
                b.bodyColsList.Add(new RGFPCost(++index, b.address, true, true).colData);
                b.bodyColsList.Add(new RGFRSP(++index, b.address, true, true).colData);
                // The WSP and OSP columns depend on their own flags. Each one that is absent
                // lowers the numbers of all later body columns by one.
                if (LoginUserFeatures.EnableWSP)
                { b.bodyColsList.Add(new RGFWSP(++index, b.address, true).colData); }
                if (LoginUserFeatures.EnableOSP)
                { b.bodyColsList.Add(new RGFOSP(++index, b.address, true).colData); }
                b.bodyColsList.Add(new RGFFIAV(++index, b.address).colData);
                b.bodyColsList.Add(new RGFFICGSTRate(++index, b.address).colData);
                b.bodyColsList.Add(new RGFCGST(++index, b.address).colData);
                b.bodyColsList.Add(new RGFFISGSTRate(++index, b.address).colData);
                b.bodyColsList.Add(new RGFSGST(++index, b.address).colData);
                b.bodyColsList.Add(new RGFFIIGSTRate(++index, b.address).colData);
                b.bodyColsList.Add(new RGFIGST(++index, b.address).colData);
                b.bodyColsList.Add(new CYRARELNet(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATROBarcodes(++index, b.address).colData);
                b.bodyColsList.Add(new FENLATROSalesManId(++index, b.address, false).colData);
                // The body storage bin is a Combo-typed column. Functionality points the stock
                // ledger's BinId at BBinId in this tab.
                b.bodyColsList.Add(new RGFBStorageBin(++index, b.address, FDataTypes.Combo.ToString(), false).colData);
            b.bodyColsList.Add(new FENLATRONarration(++index, b.address).colData);
            // The helper is given the current body column list, and its result is appended after
            // narration, at the very end of the grid.
            if (_zraHelp.IntegrationTypeValidation())
            { b.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(b.address, b.bodyColsList)); }

            // Functionality finds this body by its B1 address.
            configData.BfdList.Add(b);

            return configData;
        }
        #endregion
        #endregion
        #region Functionality Data
        /// <summary>
        /// Builds the screen-level behaviour for the item grid. It returns an empty list when
        /// configData has no body tab at FTabs.B1, so GetSystemDefinedColumns must have
        /// added that body first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionality = new List<ScreenLevelFunctionalityData>();
            // Only bodies at B1 are considered. Where keeps insertion order, so if several exist,
            // the first one added supplies the pending entry's address.
            BFD[] bfdData = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bfdData.Count() > 0)
            {
                // Two separate entries are built for the same tab: O_constants carries the pending
                // link and screenLevelFunctionalityData carries the stock ledger.
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                screenLevelFunctionalityData.address = FTabs.B1.ToString();
                ScreenLevelFunctionalityData O_constants = new ScreenLevelFunctionalityData(0);
                // Links each item row to pending delivery-challan entries. Rows are matched by
                // branch, base and the ProductId of the items tab, and the FRejectedQty column is
                // the value carried against the pending entry.
                TransPendingsData t = new TransPendingsData(0);
                t.PendingBranch = FCols.BranchId.ToString();
                t.PendingBase = FCols.AccountId.ToString();
                t.PendingItem = FCols.ProductId.ToString();
                t.PendingItemAddress = FTabs.B1.ToString();
                t.PendingValue = FCols.FRejectedQty.ToString();
                t.PendingType = Convert.ToInt32(PendingType.DeleiveryChallan);
                O_constants.address = bfdData[0].address;
                O_constants._screenLevelPendingsList.Add(t);
                functionality.Add(O_constants);

                FTransStockLedgerData s2 = new FTransStockLedgerData(0);
                // The barcode type comes from the owning screen's menu data, or from the empty
                // LandevelMenuItemData set by the constructor when the owner was not a
                // LandevelBaseTrans.
                s2.TransBarcodeType = default(TransConfigHelper).GetCYRARELTransBarcodeTypes(_fmData);
                s2.BinId = CYRARELColNames.BBinId.ToString();
                s2.BinIdTabName = FTabs.B1.ToString();
                // Key and OutputQty both name QtyInBU, and the barcode is taken from ProductId,
                // all in the items tab, under the BBarcodeSplit stock-ledger tab id.
                s2.Key = CYRARELColNames.QtyInBU.ToString();
                s2.BarcodeId = FCols.ProductId.ToString();
                s2.BarcodeIdTabName = FTabs.B1.ToString();
                s2.OutputQty = CYRARELColNames.QtyInBU.ToString();
                s2.OutputQtyTabName = FTabs.B1.ToString();
                s2.TabId = StockLedgerTabIds.BBarcodeSplit.ToString();
                // The rate is read from RateInBU so that it matches the base-unit quantity used
                // as OutputQty.
                s2.Rate = CYRARELColNames.RateInBU.ToString();
                s2.RateTabName = FTabs.B1.ToString();

                s2.BinId = CYRARELColNames.BBinId.ToString();
                s2.BinIdTabName = FTabs.B1.ToString();

                screenLevelFunctionalityData._screenLevelStockLedgerList.Add(s2);

                functionality.Add(screenLevelFunctionalityData);
            }

            // When the body exists, the pending entry is at position 0 and the stock-ledger entry
            // at position 1.
            return functionality;
        }
        #endregion
    }
}
