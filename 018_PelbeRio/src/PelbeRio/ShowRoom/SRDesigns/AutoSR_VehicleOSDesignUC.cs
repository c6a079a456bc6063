/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a transaction screen whose
 * DefaultVS is VOS. The layout has three row sizes, one Header group whose customer column depends
 * on the menu item id, and a Vehicle Model body tab with Delete and Delete Invalid Rows menu items
 * and 22 columns. Functionality then builds a stock-ledger setup from the filled config, mapping
 * ledger fields to body columns by AutoSR_TransCols names, including colour, rate and valuation
 * postings. It returns an empty list unless a body tab has already been added.
 */
using PelbeRio.ShowRoom.SRHelper;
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

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_VehicleOSDesignUC
    {
        private IFContextMenu _icontextMenu = null;
        private FusilMenuItemData _fmData = null;
        public AutoSR_VehicleOSDesignUC(object obj, FusilMenuItemData fmData)
        {
            // As in the VRB design, an object that does not implement IFContextMenu leaves the
            // handler null, and the menu items receive that null.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        /// <summary>
        /// menuItemId only decides whether the customer column is required. configData is changed
        /// in place and returned, and repeated calls append duplicate entries to its lists.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VOS";
            // Three rows are sized 30, 20 and 40 with no column width entries; header label width
            // is set separately to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 }); //HFD
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 }); //BFD
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 40 }); //FFD
            configData.HeaderLabelWidth = 100;
            HFD hfd = new HFD();
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.Header.ToString();
            // n numbers the eleven header columns 1 to 11, with the customer column taking 5.
            int n = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++n, hfd.address, false).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++n, hfd.address).colData);
            // The customer column is built first and adjusted before it is added. It becomes
            // required only when menuItemId equals MenuItemId.Reserve; otherwise it keeps whatever
            // FIAccount set. Its Width is set to 410 in every case. It keeps slot 5 either way
            // because ++n ran when it was built.
            TransColumnPropertiesData customerCols = new FIAccount(++n, hfd.address, false, Convert.ToInt32(MstTypeGroups.Customer)).colData;
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.Reserve)))
            {
                customerCols.IsRequired = true;
            }
            customerCols.Width = 410;
            configData.HeaderColsList.Add(customerCols);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++n, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++n, hfd.address).colData);
            var refBillNoCols = new FIRefBillNo(++n, hfd.address).colData;
            configData.HeaderColsList.Add(refBillNoCols);
            var refBillDateCols = new FIRefBillDate(++n, hfd.address).colData;
            configData.HeaderColsList.Add(refBillDateCols);
            var remarksCols = new FIRemarks(++n, hfd.address).colData;
            configData.HeaderColsList.Add(remarksCols);

            configData.HfdList.Add(hfd);
            // Unlike the VRB body, this one sets RequiredDefaultRow, uses RowDefinitions 2, sets
            // no ColSpan and offers no Modify item.
            BFD bfd = new BFD();
            bfd.TabName = "Vehicle Model";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            bfd.RequiredDefaultRow = 1;
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            deleteRow.address = bfd.address;
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            bfd._menuItemsList = new CustomMenuItem[] { deleteRow, deleteInvalidRows };
            bfd.RowDefinitions = 2;

            // Each body column is numbered by the list's count just before it is added, so the
            // columns run 0 to 21. This is zero-based, unlike the header's 1-based n. Moving a
            // line renumbers the affected columns without further edits.
            bfd.bodyColsList.Add(new AutoSR_VehicleModelId(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_ColorId(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_VehicleTypeId(bfd.bodyColsList.Count(), bfd.address, false, false).colData);
            bfd.bodyColsList.Add(new FIProductHSN(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new AutoSR_BQty(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_PChassisNo(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_Rate(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new AutoSR_Gross(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_DiscRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Disc(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_GMD(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Av(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_CGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_CGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_SGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_SGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_IGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_IGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Net(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_Narration(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_ChassisNos(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AutoSR_EngineNos(bfd.bodyColsList.Count(), bfd.address).colData);
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Same precondition as the VRB design: with no body tab in configData the result is empty;
        /// otherwise it holds one body-addressed entry with one ledger setup.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionailtyList = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLvlFunc = new ScreenLevelFunctionalityData(0);
                screenLvlFunc.address = FTabs.Body.ToString();

                FTransStockLedgerData stockLedgerFeaturesData = new FTransStockLedgerData(0);
                stockLedgerFeaturesData.BinId = AutoSR_TransCols.BinId.ToString();
                // Key and InputQty both name the Qty column, and the barcode field names
                // VehicleModelId.
                stockLedgerFeaturesData.Key = AutoSR_TransCols.Qty.ToString();
                stockLedgerFeaturesData.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stockLedgerFeaturesData.BarcodeIdTabName = FTabs.Body.ToString();
                // Beyond the VRB mapping, RackId points at the VehicleColorId column and Rate at
                // the Rate column, both read from the body tab.
                stockLedgerFeaturesData.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                stockLedgerFeaturesData.RackIdTabName = FTabs.Body.ToString();
                stockLedgerFeaturesData.InputQty = AutoSR_TransCols.Qty.ToString();
                stockLedgerFeaturesData.InputQtyTabName = FTabs.Body.ToString();
                stockLedgerFeaturesData.Rate = AutoSR_TransCols.Rate.ToString();
                stockLedgerFeaturesData.RateTabName = FTabs.Body.ToString();

                stockLedgerFeaturesData.TabId = StockLedgerTabIds.Transactions.ToString();
                // RequiredStockValuationPostings is set to true here; the VRB design never sets
                // it.
                stockLedgerFeaturesData.RequiredStockValuationPostings = true;
                screenLvlFunc._screenLevelStockLedgerList.Add(stockLedgerFeaturesData);
                functionailtyList.Add(screenLvlFunc);
            }
            return functionailtyList;
        }
    }
}
