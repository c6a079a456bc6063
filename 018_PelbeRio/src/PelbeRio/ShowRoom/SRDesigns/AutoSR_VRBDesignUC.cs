/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a transaction screen whose
 * DefaultVS is VRB. The layout has row and column sizes, a Header and a Summary header group, and
 * a Products body tab with Modify, Delete and Delete Invalid Rows menu items and 28 ordered
 * columns. Each column is tied to its group or tab by an address string taken from FTabs, not by
 * object reference. Functionality then reads the filled config and, only if a body tab exists,
 * returns one stock-ledger setup that names body columns by AutoSR_TransCols strings, so
 * GetSystemDefinedColumns must run first.
 */
using PelbeRio.ShowRoom.SRHelper;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.ShowRoom.SRDesigns
{
    /// <summary>
    /// Has no access modifier, so the class is internal; its only state is the menu handler given
    /// to the constructor.
    /// </summary>
    class AutoSR_VRBDesignUC
    {
        private IFContextMenu _icontextMenu = null;
        public AutoSR_VRBDesignUC(object  obj)
        {
            // The cast uses as, so an object that does not implement IFContextMenu leaves the
            // field null, and that null is what every CustomMenuItem built later receives.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes the caller's configData in place and returns that same instance. Each call
        /// appends again to DesignList, HeaderColsList, HfdList and BfdList, so calling it twice on
        /// one object duplicates every entry. A null argument fails on the first assignment.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "VRB";
            // The row heights 40 and 60 sum to 100, as do the column widths 70 and 30.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 }); //HFD
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 60 }); //BFD
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70}); //HFD 1st Column
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 }); //HFD 2nd Column

            HFD hfd = new HFD();
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.address = FTabs.Header.ToString();
            // One counter numbers the columns of both header groups: the eleven Header columns
            // take 1 to 11 and the four Summary columns continue at 12 to 15, so inserting a
            // column shifts every later number.
            int n = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++n, hfd.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchTransfered(++n, hfd.address).colData);
            // The contra account column is labelled Purchase A/C and is given the Supplier group
            // converted to an int.
            configData.HeaderColsList.Add(new FIContraAccount(++n, hfd.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Supplier)).colData);
            configData.HeaderColsList.Add(new FITaxClass(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++n, hfd.address).colData);
            // Summary is a second header group addressed by FTabs.H0 with ColumnDefinitions 1,
            // unlike the Header group's 0. Both groups are added to HfdList only after all their
            // columns are in HeaderColsList.
            HFD hfdSummary = new HFD();
            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++n, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++n, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++n, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++n, hfdSummary.address).colData);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfdSummary);

            BFD bfd = new BFD();
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            bfd.ColSpan = 2;
            // Each menu item is tied to the body tab through the same address string; only the
            // third item sets Header, giving it a spaced label.
            CustomMenuItem modifyRow = new CustomMenuItem(_icontextMenu, "Modify");
            modifyRow.address = bfd.address;
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            deleteRow.address = bfd.address;
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            bfd._menuItemsList = new CustomMenuItem[] { modifyRow, deleteRow, deleteInvalidRows };
            bfd.RowDefinitions = 1;
            // The body uses its own counter with ++count, so the 28 body columns are numbered 1 to
            // 28 independently of the header numbers.
            int count = 0;
            bfd.bodyColsList.Add(new AutoSR_VehicleModelId(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new AutoSR_ColorId(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new AutoSR_VehicleTypeId(++count, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++count, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FPendingVNo(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_BQty(++count, bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_PChassisNo(++count, bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_Rate(++count, bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_Gross(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_DiscRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Disc(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_GMD(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Av(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_CGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_CGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_SGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_SGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_IGSTRate(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_IGST(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Net(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Narration(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_ChassisNos(++count, bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_EngineNos(++count, bfd.address).colData);
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Returns an empty list when configData has no body tab. After GetSystemDefinedColumns it
        /// returns exactly one entry, addressed to the body, holding one stock-ledger setup.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionailtyList = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLvlFunc = new ScreenLevelFunctionalityData(0);
                screenLvlFunc.address = FTabs.Body.ToString();

                // Ledger fields name body columns by the string form of AutoSR_TransCols members:
                // Key and InputQty both point at Qty, and the barcode field points at
                // VehicleModelId in the body tab.
                FTransStockLedgerData stockLedgerFeaturesData = new FTransStockLedgerData(0);
                stockLedgerFeaturesData.BinId = AutoSR_TransCols.BinId.ToString();
                stockLedgerFeaturesData.Key = AutoSR_TransCols.Qty.ToString();
                stockLedgerFeaturesData.BinId = AutoSR_TransCols.BinId.ToString();
                stockLedgerFeaturesData.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stockLedgerFeaturesData.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedgerFeaturesData.InputQty = AutoSR_TransCols.Qty.ToString();
                stockLedgerFeaturesData.InputQtyTabName = FTabs.Body.ToString();

                // The ledger setup is placed under the Transactions tab id before being attached
                // to the screen-level entry.
                stockLedgerFeaturesData.TabId = StockLedgerTabIds.Transactions.ToString();
                screenLvlFunc._screenLevelStockLedgerList.Add(stockLedgerFeaturesData);
                functionailtyList.Add(screenLvlFunc);
            }
            return functionailtyList;
        }
    }
}
