/*
 * Builds the layout of a transaction screen and then derives its screen-level behaviour from that
 * layout. GetSystemDefinedColumns fills the caller's FTransFeaturesData with a grid of row heights
 * and column widths, four header groups (H0 to H3) and one body tab (B1) with its columns and
 * context menu items. Within each header group and on the body tab, columns are numbered from 1 in
 * the order they are added. Functionality reads the finished configuration back and returns
 * entries only when a B1 body tab exists: one for pending tracking and one for stock ledger
 * posting. Both methods use state captured by the constructor, and GetSystemDefinedColumns must
 * run on the same config first, or Functionality finds no B1 tab and returns an empty list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPDLDesign
    {

        /// <summary>
        /// Set only in the constructor and read only when the body tab's menu items are created;
        /// each of those items receives this value as is.
        /// </summary>
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        /// <summary>
        /// Assigned on both constructor branches and read only by Functionality, where it picks the
        /// barcode type for stock ledger postings.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// The constructor accepts any object. When it is a LandevelBaseTrans, its FMData drives
        /// barcode-type lookup for stock ledger rows; otherwise an empty LandevelMenuItemData is
        /// used. _icontextMenu stays null when obj does not implement IFContextMenu, and it is
        /// handed to the grid menu items as is.
        /// </summary>
        public ERPDLDesign(object obj)
        {
            var ictransbase = obj as FI_TransDesigner.Helpers.LandevelBaseTrans;
            // Both casts use "as", so an unmatched type gives null rather than an exception, and
            // one object that is both types fills both fields.
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            if (ictransbase != null)
            {
                _fmData = ictransbase.FMData;
            }
            else {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Mutates and returns the same configData instance, so the caller's object already holds
        /// every addition. Its lists are only ever added to, so a second call on the same object
        /// appends a second full set of rows, columns, groups and body tabs.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "DL";
            // Two grid rows of 35 and 65 and three grid columns of 28, 44 and 28; each set of
            // values sums to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 28 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 28 });

            // Each column created for this group takes the group's address string, and that string
            // is what places the column in H0.
            var headerData = new HFD(0) {
                address = FTabs.H0.ToString()
            };
            // The pre-increment gives the first column number 1. Optional columns take a number
            // only when they are added, so numbering stays contiguous: with DocumentStatus false,
            // ERPDoNotAppendQty gets 4 instead of 5.
            int i = 0;
            configData.HeaderColsList.Add(new FICustomerCreation(++i, headerData.address).colData);

            configData.HeaderColsList.Add(new FIInclusive(++i, headerData.address).colData);
            configData.HeaderColsList.Add(new ERPSearchPanel(++i, headerData.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, headerData.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++i, headerData.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++i, headerData.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++i, headerData.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++i, headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++i, headerData.address).colData);
            // string.Equals is an ordinal, case-sensitive comparison, so product creation is left
            // out only when the mode is exactly "Offline"; "offline" would still add it.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++i, headerData.address).colData);
            }

            // Product entry group in H1, with RequiredValidation turned off and no extra row
            // definitions.
            var headerData1 = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions=0
            };
            
            int j = 0;

            // The helper may return null, and in that case no column is added. j has still been
            // incremented, so the alias number 1 goes unused and ERPHExecutiveId gets 2.
            var addaliascol = new ERPTransHelper().AddProductAliasColumn(++j, headerData1.address);
            if (addaliascol != null)
                configData.HeaderColsList.Add(addaliascol);
            configData.HeaderColsList.Add(new ERPHExecutiveId(++j, headerData1.address).colData);
            configData.HeaderColsList.Add(new FProductBarcode(++j, headerData1.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++j, headerData1.address).colData);
            configData.HeaderColsList.Add(new FHQty(++j, headerData1.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++j, headerData1.address).colData);
            configData.HeaderColsList.Add(new ERPOutAdd(++j, headerData1.address).colData);

            // Main header group in H2 with one column definition. Its counter k restarts at zero,
            // independent of i and j.
            var headerData2 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions=1,
                address = FTabs.H2.ToString()
            };

            int k = 0;
            configData.HeaderColsList.Add(new FIDate(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FITime(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++k, headerData2.address).colData);
            // The party account column is given the SundryDebtors group id as an int. The contra
            // account at 113 gets the SALES group id and the label "Sales A/C".
            configData.HeaderColsList.Add(new FIAccount(++k, headerData2.address, true, (int)MstTypeGroups.SundryDebtors).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++k, headerData2.address, true, "Sales A/C", (int)MstTypeGroups.SALES).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustomerId(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustName(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustMobileNo(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress1(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress2(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress3(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new ERPCustGSTN(++k, headerData2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++k, headerData2.address).colData);
            // These two take their number from the running count of all header columns, not from
            // k. With every optional column present, H0 holds 10 columns, H1 holds 7 and H2 has 38
            // so far, so FCopyVNo gets 55 and FCopyVNoFill gets 56. Each missing optional column
            // lowers both numbers by one.
            configData.HeaderColsList.Add(new FCopyVNo(configData.HeaderColsList.Count(), headerData2.address) { }.colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(configData.HeaderColsList.Count(), headerData2.address) { }.colData);

            // Summary group in H3 with two column definitions and its own counter, ll, for the
            // round-off and bill value columns.
            var headerData3 = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 2,
                GBName = "Summary",
                address = FTabs.H3.ToString()
            };
            int ll = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++ll, headerData3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++ll, headerData3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++ll, headerData3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++ll, headerData3.address).colData);

            // The groups are appended in H0 to H3 order, after all header columns are built. Each
            // column already carries its group's address string from when it was created.
            configData.HfdList.Add(headerData);
            configData.HfdList.Add(headerData1);
            configData.HfdList.Add(headerData2);
            configData.HfdList.Add(headerData3);

            /*************Body******************/
            var bodyData = new FI_TransDesigner.TransData.BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };
            
            // All three menu items share the context menu handler from the constructor, which may
            // be null, and the B1 address. Only the third sets an explicit Header, "Delete Invalid
            // Rows".
            var menuitem1 = new CustomMenuItem(_icontextMenu, "Modify") { address = bodyData.address };
            var menuitem2 = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyData.address };
            var menuitem3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bodyData.address, Header = "Delete Invalid Rows" };
            bodyData._menuItemsList = new CustomMenuItem[] { menuitem1, menuitem2, menuitem3 };
            
            // ColSpan 3 matches the three grid columns defined at the top of the method, so the
            // body tab spans the full width. It takes one row definition.
            bodyData.RowDefinitions = 1;
            bodyData.ColSpan = 3;
            // Body columns are numbered by l from 1 in insertion order, counted apart from the
            // header groups.
            int l = 0;
            bodyData.bodyColsList.Add(new FIProduct(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIBaseUnit(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIProductHSN(++l, bodyData.address,false).colData);
            bodyData.bodyColsList.Add(new FIRackReadOnly(++l, bodyData.address,true,false).colData);
            bodyData.bodyColsList.Add(new FIBrand(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FICategory(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FISubCategory(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FIType(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FIColour(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FISize(++l, bodyData.address, true, true).colData);
            bodyData.bodyColsList.Add(new FIPartNo(++l, bodyData.address, true, true).colData);
            


            // Pending document columns (number, date, reference bill, quantity and balance) sit
            // before the entry quantity and rate, numbered on from the product attribute columns.
            bodyData.bodyColsList.Add(new FPendingVNo(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingVNoDate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillNo(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillDate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingQty(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingBalanceQty(++l, bodyData.address).colData);
            // Quantity, rate and the amount, discount, tax and net columns follow in this order;
            // their numbers continue from the pending columns.
            bodyData.bodyColsList.Add(new FIQty(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new ERPSOAdd(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIGross(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIMRP(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIMRPAmount(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIDiscRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIDisc(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIAddlDiscRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIAddlDisc(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIGMD(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIAV(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FICGSTRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FICGST(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FISGSTRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FISGST(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIIGSTRate(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIIGST(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FINet(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIBarcodes(++l, bodyData.address).colData);
            bodyData.bodyColsList.Add(new ERPExecutiveId(++l, bodyData.address, false).colData);
            bodyData.bodyColsList.Add(new FINarration(++l, bodyData.address).colData);

            // B1 is the only body tab added, and its address is the one Functionality searches
            // for.
            configData.BfdList.Add(bodyData);
            return configData;
        }
        /// <summary>
        /// Reads the body tabs from configData and returns a new list. The list is empty when no
        /// tab has the B1 address; otherwise it holds the pending entry followed by the stock
        /// ledger entry.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {

            var _configList = new List<ScreenLevelFunctionalityData>();
            // The filter matches tab addresses by exact string equality. If several tabs share B1,
            // only the first is used for the pending entry's address.
            var bfData = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray();
            if (bfData.Count() > 0)
            {
                // The stock ledger entry takes its address from FTabs.B1 directly. The pending
                // entry below copies it from the matched tab; both give the same string.
                var screenData = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.B1.ToString()
                };

                var fbaseData = new ScreenLevelFunctionalityData(0);
                // Pending tracking goes on its own functionality entry rather than on screenData.
                // It keys pending balances by the header's branch and party and the row's product,
                // and draws the consumed value from the row's quantity on the entry tab.
                // PendingType DCPending ties this screen to delivery pendings.
                fbaseData._screenLevelPendingsList.Add(new TransPendingsData(0)
                {
                    PendingBranch = Convert.ToString(FCols.BranchId),
                    PendingBase = Convert.ToString(FCols.AccountId),
                    PendingItem = Convert.ToString(FCols.ProductId),
                    PendingItemAddress = FTabs.B1.ToString(),
                    PendingValue = Convert.ToString(FCols.MainUnitQty),
                    PendingValueAddress = FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(PendingType.DCPending),

                });
                // The address comes from the first matched tab, which equals the B1 string used by
                // the filter.
                fbaseData.address = bfData[0].address;
                // Pending tracking is added before the stock ledger entry, so callers that read
                // the list in order see pendings first.
                _configList.Add(fbaseData);

                // Each stock ledger posting reads product, output quantity, rack and rate from the
                // entry tab and the bin from the header storage bin. The barcode type comes from
                // the menu data captured in the constructor, so that data must be set before this
                // method runs.
                screenData._screenLevelStockLedgerList.Add(new FTransStockLedgerData(0)
                {
                    TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData),
                    BinId = Convert.ToString(ERPTransCols.BinId),
                    Key = Convert.ToString(FCols.MainUnitQty),
                    BarcodeId = Convert.ToString(FCols.ProductName),
                    BarcodeIdTabName = Convert.ToString(FTabs.B1),
                    OutputQty = Convert.ToString(FCols.MainUnitQty),
                    OutputQtyTabName = Convert.ToString(FTabs.B1),
                    RackId = Convert.ToString(ERPTransCols.RackId),
                    RackIdTabName = Convert.ToString(FTabs.B1),
                    Rate = Convert.ToString(FCols.RATE),
                    RateTabName = Convert.ToString(FTabs.B1),
                    TabId = Convert.ToString(StockLedgerTabIds.Default)
                });
                // In the stock ledger entry above, both Key and OutputQty name the MainUnitQty
                // column, and BarcodeId names the ProductName column of B1.
                _configList.Add(screenData);
            }
            // Returns the list unchanged, and still empty, when no B1 tab was found.
            return _configList;
        }
    }
}
