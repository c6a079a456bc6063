/*
 * Builds the screen layout for a transaction whose default voucher series is DLR. The layout is a
 * two-row, three-column grid with four header groups of fields and one product body grid, plus a
 * stock-ledger link for that grid. The constructor takes the menu data and context-menu handler
 * from whatever object it is given. GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData and returns that same instance, and Functionality reads the filled object
 * afterwards. Called on a config with no body grids, Functionality returns an empty list. Several
 * fields appear only when a login feature flag or the integration check is on.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no layout state of its own: each call to GetSystemDefinedColumns appends to the lists
    /// of the config object passed in, so calling it twice on one object adds every row, column,
    /// group and field a second time.
    /// </summary>
    public class RGFDLRDesign
    {
        /// <summary>
        /// Handler given to each body-grid menu item. It is null when the constructor's argument
        /// does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu data read only by Functionality, which hands it to TransConfigHelper to choose the
        /// barcode types.
        /// </summary>
        private FusilMenuItemData _fmData;

        private ZRAHelper _zraHelp;

        /// <summary>
        /// The argument is tested against two types independently with as, so one object can supply
        /// both fields, either one, or neither.
        /// </summary>
        public RGFDLRDesign(object obj)
        {
            FusilBaseTrans _fTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (_fTrans != null)
            {
                _fmData = _fTrans.FMData;
            }
            else
            {
                // Fallback when the argument is not a FusilBaseTrans, so Functionality still has a
                // non-null object to pass on.
                _fmData = new FusilMenuItemData();
            }
        }

        /// <summary>
        /// Adds rows, columns, header fields and the body grid to configData in place. The same
        /// object is returned so calls can be chained.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FTransVoucherNames.DLR.ToString();

            #region Row Definitions
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });//Header Tab
            // The two row heights, 35 and 65, add to 100.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });
            #endregion
            #region Col Definitions

            // The three widths, 28, 44 and 28, add to 100, with the middle column the widest.
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 28 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 2, ColWidth = 28 });

            #endregion

            #region Headers
            // Header fields are tied to this group only through the address string. Every field
            // below until the summary group uses hfdHeader.address, and moving a field to another
            // group means changing that argument.
            HFD hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            // The value matches one of the Col indices 0 to 2 declared above. The summary group
            // below uses 2.
            hfdHeader.ColumnDefinitions = 1;
            hfdHeader.address = FTabs.Header.ToString();
            // One counter numbers every header field across all four groups. The pre-increment
            // makes the first field 1, and the numbers keep climbing through the summary, footer
            // and product groups.
            int ind1 = 0;

            // Trace without optional fields: Date 1, Time 2, Branch 3, Location 4, StorageBin 5,
            // Account 6, and so on up to RoundoffAccount 16.
            configData.HeaderColsList.Add(new FIDate(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++ind1, hfdHeader.address).colData);
            // The integration columns are placed in the header group between Branch and Location.
            // The call receives ind1 but does not change the local counter.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfdHeader.address, ind1));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++ind1, hfdHeader.address).colData);
            // The account picker and the contra account below are each limited to one master
            // group, Sundry_Debtors and Sales_Accounts respectively, converted to its integer
            // value.
            configData.HeaderColsList.Add(new FIAccount(++ind1, hfdHeader.address, true, Convert.ToInt32(MstTypeGroups.Sundry_Debtors)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++ind1, hfdHeader.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Sales_Accounts)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++ind1, hfdHeader.address).colData);
            // When this flag is off, the two agent fields are skipped and every later header
            // number moves down by two. For example, TaxClass becomes 17 instead of 19.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                configData.HeaderColsList.Add(new CYRARELTransAgent(++ind1, hfdHeader.address, true).colData);
                configData.HeaderColsList.Add(new CYRARELTransporter(++ind1, hfdHeader.address, true).colData);
            }
            configData.HeaderColsList.Add(new FITaxClass(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELReason(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELComments(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustomerId(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustName(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustMobileNo(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress1(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress2(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustAddress3(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELCustGSTN(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++ind1, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++ind1, hfdHeader.address).colData);


            // Totals group placed in column 2. Its fields take the next numbers after Remarks.
            HFD hfdSummary = new HFD(0);
            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 2;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = FTabs.H2.ToString();

            // The summary fields are added in the order adjusted, value before round-off,
            // round-off type, round-off and bill value.
            configData.HeaderColsList.Add(new FIAdjusted(++ind1, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++ind1, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++ind1, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++ind1, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++ind1, hfdSummary.address).colData);

            // The footer group sets only an address. No name, row or column index is given here.
            HFD hfdFooter = new HFD(0);
            hfdFooter.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIBillsAdjustment(++ind1, hfdFooter.address).colData);

            // The attachment field exists only when the session's document status is on. Otherwise
            // the search panel takes its number.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++ind1, hfdFooter.address).colData);
            }

            configData.HeaderColsList.Add(new CYRARELSearchPanel(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELInclusive(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++ind1, hfdFooter.address, string.Empty).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++ind1, hfdFooter.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++ind1, hfdFooter.address).colData);

            // Quick-entry group for adding products, with required-field validation turned off so
            // its empty inputs do not block the transaction.
            HFD hfdProdHeader = new HFD(0);
            hfdProdHeader.GBName = "Products";
            hfdProdHeader.address = FTabs.H1.ToString();
            hfdProdHeader.RequiredValidation = false;
            hfdProdHeader.RowDefinitions = 0;

            // These six fields end the header numbering. Their exact numbers depend on how many
            // optional fields above were included.
            configData.HeaderColsList.Add(new RGFHStorageBin(++ind1, hfdProdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++ind1, hfdProdHeader.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++ind1, hfdProdHeader.address).colData);
            configData.HeaderColsList.Add(new FHQty(++ind1, hfdProdHeader.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++ind1, hfdProdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++ind1, hfdProdHeader.address).colData);


            #endregion

            // Groups are registered only after all their fields are in HeaderColsList. This list
            // order differs from the order the groups were built in, and fields find their group
            // by address, not by position here.
            configData.HfdList.Add(hfdFooter);
            configData.HfdList.Add(hfdProdHeader);
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdSummary);

            #region Body
            // The single body grid sits in row 1, the 65-high row, and ColSpan 3 stretches it
            // across all three declared columns.
            BFD bfdProducts = new BFD(1);
            bfdProducts.TabName = "Products";
            bfdProducts.RequiredFooter = 1;
            bfdProducts.address = FTabs.B1.ToString();
            // All three right-click items share the grid's address and the same handler. Only the
            // third gets an explicit Header text.
            CustomMenuItem _mItem1 = new CustomMenuItem(_icontextMenu, MenuItems.Modify.ToString());
            _mItem1.address = bfdProducts.address;
            CustomMenuItem _mItem2 = new CustomMenuItem(_icontextMenu, MenuItems.Delete.ToString());
            _mItem2.address = bfdProducts.address;
            CustomMenuItem _mItem3 = new CustomMenuItem(_icontextMenu, MenuItems.DeleteInvalidRows.ToString());
            _mItem3.address = bfdProducts.address;
            _mItem3.Header = "Delete Invalid Rows";
            bfdProducts._menuItemsList = new CustomMenuItem[3] { _mItem1, _mItem2, _mItem3 };
            bfdProducts.RowDefinitions = 1;
            bfdProducts.ColSpan = 3;
            // Body fields use their own counter starting at 1, independent of ind1, so body and
            // header numbers overlap freely.
            int ind = 0;
            bfdProducts.bodyColsList.Add(new FENLATROProduct(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new VELTERELArticleFormulaColumn(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIBaseUnit(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIProductHSN(++ind, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new FIBrand(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FICategory(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FISubCategory(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIType(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIColour(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FISize(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FISubType(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIFit(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIFashion(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIPattern(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIStyleNo(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIDesignNo(++ind, bfdProducts.address, false, true).colData);
            bfdProducts.bodyColsList.Add(new FIPartNo(++ind, bfdProducts.address, false, true).colData);
            // Each feature flag in the body list, expiry date here and WSP and OSP below, shifts
            // the numbers of every later body field by one when it is off.
            if (LoginUserFeatures.EnableExpiryDate)
            { bfdProducts.bodyColsList.Add(new CYRARELExpiryDate(++ind, bfdProducts.address, true).colData); }
            bfdProducts.bodyColsList.Add(new FPendingVNo(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingVNoDate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillNo(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingRefBillDate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingQty(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FPendingBalanceQty(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELUnitId(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFCF(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROQty(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELQtyInBU(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRORateInBU(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRORate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELGross(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFIMRP(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FIMRPAmount(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRODiscRate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATRODisc(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROAddlDiscRate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROAddlDisc(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFGMD(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELWinPRate(++ind, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new RGFPCost(++ind, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new RGFRSP(++ind, bfdProducts.address, true, true).colData);
            // WSP and OSP price columns follow RSP only when enabled. With both off, the
            // assessable value field takes the number WSP would have had.
            if (LoginUserFeatures.EnableWSP)
            {
                bfdProducts.bodyColsList.Add(new RGFWSP(++ind, bfdProducts.address, true).colData);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                bfdProducts.bodyColsList.Add(new RGFOSP(++ind, bfdProducts.address, true).colData);
            }
            bfdProducts.bodyColsList.Add(new RGFFIAV(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFICGSTRate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFCGST(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFISGSTRate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFSGST(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFFIIGSTRate(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new RGFIGST(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new CYRARELNet(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROBarcodes(++ind, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new FENLATROSalesManId(++ind, bfdProducts.address, false).colData);
            bfdProducts.bodyColsList.Add(new RGFBStorageBin(++ind, bfdProducts.address, FDataTypes.Combo.ToString(), true).colData);
            bfdProducts.bodyColsList.Add(new FENLATRONarration(++ind, bfdProducts.address).colData);
            // The integration columns are appended last. The helper is given the current body
            // list, which already holds every field above.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bfdProducts.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfdProducts.address, bfdProducts.bodyColsList));
            }
            // Exactly one body grid is added per call. That is what makes Functionality produce
            // its entry.
            configData.BfdList.Add(bfdProducts);

            #endregion
            return configData;
        }

        /// <summary>
        /// Builds the screen-level features for the product grid from configData. It checks only
        /// that BfdList is non-empty and otherwise names everything by column and tab strings.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionalityData = new List<ScreenLevelFunctionalityData>();

            // With no body grid the list is returned empty, and no stock-ledger link is made.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData fifData = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData pData = new FTransStockLedgerData(0);
                // Barcode types come from the menu data captured by the constructor, which is the
                // empty fallback when no transaction object was given.
                pData.TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData);
                pData.BinId = CYRARELColNames.BBinId.ToString();
                pData.BinIdTabName = FTabs.B1.ToString();
                // The ledger key and the input quantity both point at the base-unit quantity
                // column, not the entered quantity. Every column reference here names tab B1,
                // matching the body grid's address.
                pData.Key = CYRARELColNames.QtyInBU.ToString();
                pData.BarcodeId = FCols.ProductId.ToString();
                pData.BarcodeIdTabName = FTabs.B1.ToString();
                pData.InputQty = CYRARELColNames.QtyInBU.ToString();
                pData.InputQtyTabName = FTabs.B1.ToString();
                // Registers the grid under the Sales stock-ledger tab.
                pData.TabId = StockLedgerTabIds.Sales.ToString();
                pData.Rate = FCols.Rate.ToString();
                pData.RateTabName = FTabs.B1.ToString();
                fifData._screenLevelStockLedgerList.Add(pData);
                fifData.address = FTabs.B1.ToString();
                functionalityData.Add(fifData);
            }
            // Holds at most one entry, addressed to B1.
            return functionalityData;
        }
    }
}
