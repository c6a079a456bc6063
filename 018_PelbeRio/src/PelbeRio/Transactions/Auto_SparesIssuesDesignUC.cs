/*
 * Builds the layout and the screen-level behaviour for a spares issue voucher.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with four design rows, four
 * header groups and one body grid. Functionality then reads that same object and adds
 * pending-tracking and stock-ledger entries aimed at the body. Because Functionality checks
 * BfdList, it needs GetSystemDefinedColumns to have run first on the same configData; given an
 * object with no body grid, it returns an empty list. The context-menu target captured in the
 * constructor is shared by both body menu items.
 */
namespace PelbeRio.Transactions
{
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.TransData;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;

    public class Auto_SparesIssuesDesignUC
    {
        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu, because of the as-cast; it
        /// is passed unchanged to both body menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public Auto_SparesIssuesDesignUC(object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData's lists, overwrites DefaultVS and HeaderLabelWidth, and returns
        /// the same instance. A second call on one object would add every design row, column and
        /// group again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SPI";
            // Row heights 40, 10, 10 and 40 add up to 100, as the three rows of the service
            // estimate screen do.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 40 });//header
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 10 });//vehicle details
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 10 });//jobcard
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 3, RowHeight = 40 });//products + body
            configData.HeaderLabelWidth = 100;

            //Header Info
            HFD hFD = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.HeaderTab.ToString()
            };
            // headeridx numbers the header columns 1 to 15 and keeps counting into the products
            // group below, which therefore starts at 16.
            var headeridx = 0;
            configData.HeaderColsList.Add(new Auto_Date(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++headeridx, hFD.address).colData);
            // The third argument here is true, whereas the service estimate screen passes false
            // for the same column. VehicleId, customer and mobile also sit earlier in this header,
            // at 7 to 9, ahead of the tax class.
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++headeridx, hFD.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++headeridx, hFD.address).colData);
            // The column is taken into a local so its Width can be set to 200 before it is added.
            // The ref bill number, ref bill date and remarks columns follow the same pattern.
            var taxClassCol = new TellaDex.Helpers.FITaxClass(++headeridx, hFD.address).colData;
            taxClassCol.Width = 200;
            configData.HeaderColsList.Add(taxClassCol);
            configData.HeaderColsList.Add(new Auto_PriceList(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++headeridx, hFD.address).colData);
            var refBillNoCol = new TellaDex.Helpers.FIRefBillNo(++headeridx, hFD.address).colData;
            refBillNoCol.Width = 200;
            configData.HeaderColsList.Add(refBillNoCol);
            var refBillDateCol = new TellaDex.Helpers.FIRefBillDate(++headeridx, hFD.address).colData;
            refBillDateCol.Width = 200;
            configData.HeaderColsList.Add(refBillDateCol);
            var remarksCol = new TellaDex.Helpers.FIRemarks(++headeridx, hFD.address).colData;
            remarksCol.Width = 200;
            configData.HeaderColsList.Add(remarksCol);
            configData.HfdList.Add(hFD);

            //VehicleDetails Info
            HFD vhFD = new HFD(0) { address = FTabs.H0.ToString() };
            // This group keeps its own counter, so its five columns are numbered 1 to 5 and repeat
            // indexes the header group already used in HeaderColsList; the two sets differ by the
            // H0 address. Unlike the service estimate screen, it has a jobcard search column and
            // no vehicle creation column.
            var vidx = 0;
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++vidx, vhFD.address).colData);
            configData.HfdList.Add(vhFD);

            // This products group has four columns, numbered 16 to 19 by the continuing headeridx.
            // Unlike the service estimate screen, it has no product code column, and its
            // RowDefinitions is 2 rather than 1.
            HFD hFD1 = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 2,
                ColSpan = 2
            };

            configData.HeaderColsList.Add(new Auto_HeaderProduct(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductAdd(++headeridx, hFD1.address).colData);
            configData.HfdList.Add(hFD1);

            HFD hFD2 = new HFD(0)
            {
                GBName = "Jobcard Details",
                address = FTabs.H2.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
            };

            // The jobcard group uses a third counter, so its two columns are numbered 1 and 2. It
            // is added to HfdList after the products group even though its RowDefinitions value,
            // 1, is lower.
            var jidx = 0;
            configData.HeaderColsList.Add(new Auto_JobCardNo(++jidx, hFD2.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++jidx, hFD2.address).colData);
            configData.HfdList.Add(hFD2);

            //Voucher Body Info
            BFD bFD = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = CalroVio.Enums.FTabs.Body.ToString()
            };

            // Context Menu of the Body Grid
            var deleteContextItem = new CustomMenuItem(this._icontextMenu, "Delete")
            {
                address = bFD.address
            };
            // Both items are bound to the body's address, but only this one gets explicit Header
            // text.
            var deleteInvalidRowsItem = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows")
            {
                address = bFD.address,
                Header = "Delete Invalid Rows"
            };
            bFD._menuItemsList = new CustomMenuItem[]
            {
                deleteContextItem,
                deleteInvalidRowsItem
            };

            //Body Grid Info
            bFD.RowDefinitions = 3;
            bFD.ColSpan = 2;
            // colIdx runs from 1 to 31. The order matches the service estimate body, with
            // FIProductCode in place of Auto_ProductCode and six pending columns, FPendingVNo
            // through FPendingBalanceQty, inserted at 6 to 11. That pushes Auto_IssueTypeId to 12
            // and Auto_Narration to 31.
            var colIdx = 0;
            bFD.bodyColsList.Add(new Auto_Product(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductBaseUnit(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FIProductCode(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductHSN(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductQty(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingVNo(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingVNoDate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingRefBillNo(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingRefBillDate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingQty(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new FPendingBalanceQty(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IssueTypeId(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ClaimId(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductsRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Gross(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductMRP(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProDiscRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductDisc(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_AddlDiscRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_AddlDisc(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_GMD(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductAV(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_CGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_CGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_SGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_SGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Net(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Narration(++colIdx, bFD.address).colData);
            configData.BfdList.Add(bFD);
            return configData;
        }

        /// <summary>
        /// Returns two entries, both addressed to Body, when configData has at least one body grid:
        /// first the pendings entry, then the stock ledger entry. Otherwise it returns an empty
        /// list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var functionalityList = new List<ScreenLevelFunctionalityData>();

            // Pendings and stock posting are configured only when a body grid exists, since both
            // point at the Body grid.
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData _screenLevelPendings1 = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.Body.ToString()
                };
                // Pendings are keyed by BranchId and JobcardId, with each body line's Qty as the
                // value and ProductId as the item. Only the value and the item are given an
                // explicit Body address. PendingType is a numeric code cast to the PendingType
                // enum and converted back to int.
                TransPendingsData transPendingsData = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = AutoTransCols.JobcardId.ToString(),
                    PendingValue = FCols.Qty.ToString(),
                    PendingValueAddress = FTabs.Body.ToString(),
                    PendingItem = FCols.ProductId.ToString(),
                    PendingItemAddress = FTabs.Body.ToString(),
                    PendingType = Convert.ToInt32((PendingType)2042051)
                };
                _screenLevelPendings1._screenLevelPendingsList.Add(transPendingsData);
                functionalityList.Add(_screenLevelPendings1);

                ScreenLevelFunctionalityData _screenLevelData = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.Body.ToString()
                };
                // Each grid line posts its Qty as output from the header's bin, BinId, at the
                // line's ProductRate; the ledger key is derived from configData.
                FTransStockLedgerData fTransStockLedgerData = new FTransStockLedgerData(0);
                // A new AutoScreenConfigData is created on each call just to derive the ledger Key
                // from configData. The key therefore reflects whatever configData holds at the
                // moment Functionality runs.
                AutoScreenConfigData aTSD = new AutoScreenConfigData();
                fTransStockLedgerData.Key = aTSD.GetTransactionQtyType(configData);
                fTransStockLedgerData.BarcodeId = FCols.ProductId.ToString();
                fTransStockLedgerData.BarcodeIdTabName = FTabs.Body.ToString();
                fTransStockLedgerData.OutputQty = FCols.Qty.ToString();
                fTransStockLedgerData.OutputQtyTabName = FTabs.Body.ToString();
                _screenLevelData.address = FTabs.Body.ToString();
                fTransStockLedgerData.BinId = FCols.BinId.ToString();
                // TabId comes from StockLedgerTabIds, not FTabs. BinId is given no tab name, while
                // BarcodeId, OutputQty and Rate each name the Body tab.
                fTransStockLedgerData.TabId = StockLedgerTabIds.H6.ToString();
                fTransStockLedgerData.Rate = FCols.ProductRate.ToString();
                fTransStockLedgerData.RateTabName = FTabs.Body.ToString();
                _screenLevelData._screenLevelStockLedgerList.Add(fTransStockLedgerData);
                functionalityList.Add(_screenLevelData);
            }

            return functionalityList;
        }
    }
}
