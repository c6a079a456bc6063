/*
 * Fills a transaction configuration with its fixed screen layout, then derives screen-level rules
 * from that layout. GetSystemDefinedColumns sets the visual style and grid sizes, then adds four
 * groups in order: header, collection, footer and a "Products" body tab. Each column is built by a
 * small column struct at a running position and a group's address string. Functionality must run
 * afterwards on the same configuration, because it finds the body tab by its address. From that
 * tab it builds one pending rule and one stock ledger rule.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrasaVio.Transactions
{
    public class FMCGDLDesign
    {
        IFContextMenu _icontextMenu;
        ZRAHelper _zraHelp;
        /// <summary>
        /// The argument is cast with as, so anything that is not an IFContextMenu leaves
        /// _icontextMenu null, and that value is handed to both body menu items.
        /// </summary>
        public FMCGDLDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates and returns the same configData instance. Calling it twice on one object appends
        /// every design entry, group and column a second time, because each list is only added to.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FVisualStyles.DL.ToString();
            // Two row entries (rows 0 and 1) and two column entries (columns 0 and 1) give the
            // layout grid its sizes.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #region Header
            var HFD1 = new HFD(0);
            HFD1.GBName = "Header";
            HFD1.RowDefinitions = 0;
            HFD1.ColumnDefinitions = 0;
            HFD1.address = FTabs.HeaderTab.ToString();
            // Header positions start at 1 because of the pre-increment: FIDate gets 1, FITime 2
            // and FMCGBranch 3.
            int p = 0;
            configData.HeaderColsList.Add(new FIDate(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FITime(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++p, HFD1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives p as it stands after the branch column. p is not advanced by
                // these columns, so FMCGLocation still takes the next number, 4.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HFD1.address, p));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++p, HFD1.address).colData);
            // The account column is built with true and the Customers type group converted to int,
            // so it is bound to customer accounts.
            configData.HeaderColsList.Add(new FIAccount(++p, HFD1.address, true, Convert.ToInt32(MstTypeGroups.Customers)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++p, HFD1.address).colData);
            // The contra account column is captioned "Sales A/C" and bound to the sales account
            // type group.
            configData.HeaderColsList.Add(new FMCGContraAccount(++p, HFD1.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccountTypeGroup)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTOutAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTOutAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTOutAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCessOutAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGBillDiscAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCashAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCardAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGUPIAccount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustomerId(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustName(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustMobileNo(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress1(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress2(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress3(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustGSTN(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustState(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++p, HFD1.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++p, HFD1.address).colData);
            // Columns sit in one flat HeaderColsList shared by all header groups. Only the
            // matching address string links a column to this group, so the group is registered
            // after its columns.
            configData.HfdList.Add(HFD1);
            #endregion

            #region Collections
            // The collection group sits in grid column 1, row 0. Its positions come from a fresh
            // counter, so they restart at 1.
            var HFD7 = new HFD(0);
            HFD7.RowDefinitions = 0;
            HFD7.ColumnDefinitions = 1;
            HFD7.GBName = "Collection";
            HFD7.address = FTabs.H0.ToString();
            int coll = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++coll, HFD7.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++coll, HFD7.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++coll, HFD7.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++coll, HFD7.address).colData);
            configData.HfdList.Add(HFD7);
            #endregion

            #region Footer
            // The footer group sets only its address, H1. It keeps counting with coll, so after
            // the four collection columns FICustomerCreation gets 5 and FIInclusive gets 6.
            var HFD2 = new HFD(0);
            HFD2.address = FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FICustomerCreation(++coll, HFD2.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++coll, HFD2.address).colData);
            // The attachment column is added only when the session flag is set. When it is off,
            // FMCGRefBillNoChbx takes 7 instead of 8, and every later footer position moves down
            // by one.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++coll, HFD2.address).colData);
            }
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++coll, HFD2.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++coll, HFD2.address).colData);
            configData.HfdList.Add(HFD2);
            #endregion

            #region Body Tab
            var BFD1 = new BFD(1);
            BFD1.TabName = "Products";
            BFD1.RequiredFooter = 1;
            BFD1.address = FTabs.Body.ToString();
            // Both menu items share the same context-menu handler and the body address. Only the
            // second gets an explicit Header.
            var menuItem = new CustomMenuItem(_icontextMenu, "Delete");
            menuItem.address = BFD1.address;
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = BFD1.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            BFD1._menuItemsList = new CustomMenuItem[2] { menuItem, deleteInvalidRows };
            BFD1.RowDefinitions = 1;
            BFD1.ColSpan = 3;
            // Body positions run from 1 for FMCGFIProduct up to 43 for FMCGFINarration, one per
            // column added below.
            int q = 0;
            BFD1.RequiredDefaultRow = 1;
            BFD1.bodyColsList.Add(new FMCGFIProduct(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGBatchNo(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGBatchBalQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FIBaseUnit(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FIProductHSN(++q, BFD1.address,false).colData);
            BFD1.bodyColsList.Add(new FMCGProductCF(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingVNo(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingVNoDate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingRefBillNo(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingRefBillDate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FPendingBalanceQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGPQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGQtyInBu(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGPRate(++q, BFD1.address,false).colData);
            BFD1.bodyColsList.Add(new FMCGGross(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGMRP(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGMRPAmount(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new DiscRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new DiscPerPiece(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new Disc(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new AddlDiscRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new AddlDisc(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGSplDiscRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGSplDisc(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGTransMFGDate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGTransExpDate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FIGMD(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new AV(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new CGSTRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FICGST(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new SGSTRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FISGST(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new IGSTRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FIIGST(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCessRate(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCess(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCessPer1KQty(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGCessPer1KAmount(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FINet(++q, BFD1.address).colData);
            BFD1.bodyColsList.Add(new FMCGFINarration(++q, BFD1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper is given the body column list as built so far, and its result is
                // appended to that same list.
                BFD1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(BFD1.address, BFD1.bodyColsList));
            }
            // The body tab is registered under FTabs.Body. Functionality later looks it up by that
            // string, so changing this address leaves Functionality returning an empty list.
            configData.BfdList.Add(BFD1);
            #endregion

            return configData;
        }


        /// <summary>
        /// Returns a new list each call and reads configData without changing it. The result holds
        /// either two entries (pendings, then stock ledger) or none.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var _lstScreenLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            //===================================================Screen Level Pendings=====================================================================

            BFD[] BFD1 = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            // Rules are produced only when at least one body tab with the Body address exists. Run
            // on a configuration that GetSystemDefinedColumns has not filled, the method returns
            // an empty list.
            if (BFD1 != null && BFD1.Count() > 0)
            {
                #region Screen Level Pendings for Purchase & Sale Order
                // One pending rule matches rows by branch, account and product, and tracks
                // the balance in piece quantity.
                var _sclPendings = new ScreenLevelFunctionalityData(0);
                var pendingRowData = new TransPendingsData(0);
                pendingRowData.PendingBranch = FCols.BranchId.ToString();
                pendingRowData.PendingBase = FCols.AccountId.ToString();
                pendingRowData.PendingItem = FCols.FIProductId.ToString();
                pendingRowData.PendingItemAddress = FTabs.Body.ToString();
                pendingRowData.PendingValue = FMCGCols.PieceQty.ToString();
                pendingRowData.PendingValueAddress = FTabs.Body.ToString();
                pendingRowData.PendingType = (int)PendingType.BalanceQty;
                // The address comes from the first matching tab, which by the filter always equals
                // FTabs.Body.
                _sclPendings.address = BFD1[0].address;
                _sclPendings._screenLevelPendingsList.Add(pendingRowData);
                _lstScreenLevelFunctionality.Add(_sclPendings);
                #endregion

                #region Screen Level StockLedger

                // The stock ledger rule is keyed on case quantity and identifies stock by BatchId.
                // It reads case and piece quantities and case and piece rates, all from body
                // columns.
                var _ssclStockLedger = new ScreenLevelFunctionalityData(0);
                var stockLedgerRowData = new FTransStockLedgerData(0);
                stockLedgerRowData.Key = FMCGCols.CaseQty.ToString();
                stockLedgerRowData.BarcodeId = FMCGCols.BatchId.ToString();
                stockLedgerRowData.BarcodeIdTabName = (FTabs.Body).ToString();
                stockLedgerRowData.OutputQty = (FMCGCols.CaseQty).ToString();
                stockLedgerRowData.OutputQtyTabName = (FTabs.Body).ToString();
                stockLedgerRowData.OutputPieceQty = (FMCGCols.PieceQty).ToString();
                stockLedgerRowData.OutputPieceQtyTabName = (FTabs.Body).ToString();
                stockLedgerRowData.Rate = (FMCGCols.CaseRate).ToString();
                stockLedgerRowData.RateTabName = (FTabs.Body).ToString();
                stockLedgerRowData.PieceRate = (FMCGCols.PieceRate).ToString();
                stockLedgerRowData.PieceRateTabName = (FTabs.Body).ToString();
                // The tab id is stored as the name of the Qty member, not its number.
                stockLedgerRowData.TabId = (StockLedgerTabIds.Qty).ToString();
                _ssclStockLedger._screenLevelStockLedgerList.Add(stockLedgerRowData);
                // This address is set directly to the Body string rather than taken from the
                // looked-up tab; both hold the same value.
                _ssclStockLedger.address = FTabs.Body.ToString();
                _lstScreenLevelFunctionality.Add(_ssclStockLedger);
                #endregion
            }

            return _lstScreenLevelFunctionality;
        }

    }
}
