/*
 * Builds the screen configuration for a vehicle receipt transaction and the rules that link it to
 * pending purchases and stock. GetSystemDefinedColumns fills the FTransFeaturesData it is given
 * with layout sizes, header groups, header columns and one body grid, then returns that same
 * object. Functionality reads the object's BfdList back, so it returns anything only after
 * GetSystemDefinedColumns has added the Body grid to the same configData. The constructor stores
 * the context-menu host that the body grid's menu items are built with.
 */
using System;
using System.Data;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using PelbeRio.ShowRoom.SRHelper;
namespace PelbeRio.ShowRoom
{
    public class AutoSR_VReceiptsDesignUC
    {
        #region Declarations
        /// <summary>
        /// Context-menu host handed to both CustomMenuItem instances of the body grid; it is null
        /// when the constructor argument does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        #endregion

        public AutoSR_VReceiptsDesignUC(object obj, FusilMenuItemData fmData)
        {
                // The as-cast gives null instead of throwing, so a wrong argument type only
                // surfaces later, where the menu items use it.
                _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists already on configData without clearing them, so a second call on
        /// the same object adds every group, column and grid a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, Int32 menuItemId)
        {
            configData.DefaultVS = "VR";

            #region Design

            // The three row heights (35 + 15 + 50) add up to 100, as do the two column widths
            // below (70 + 30).
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #endregion

            #region Header

            // Header group; every header column created with HeaderHFD.address is tied to this
            // group through that address string.
            HFD HeaderHFD = new HFD(0);
            HeaderHFD.GBName = "Header";
            HeaderHFD.RowDefinitions = 0;
            HeaderHFD.ColumnDefinitions = 0;
            HeaderHFD.address = FTabs.Header.ToString();

            TransColumnPropertiesData mergeColumnPropertiesData = null;

            // One running index is shared by the Header, Summary and H0 columns; pre-increment
            // makes Date 1, BranchId 2 and Remarks 20, so inserting or moving a line renumbers
            // every column after it.
            Int32 hIndex = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++hIndex, HeaderHFD.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++hIndex, HeaderHFD.address).colData);
            // Account column filtered to the Supplier group, held in a local before being added at
            // index 5.
            mergeColumnPropertiesData = new FIAccount(++hIndex, HeaderHFD.address, true, Convert.ToInt32(MstTypeGroups.Supplier)).colData;
            configData.HeaderColsList.Add(mergeColumnPropertiesData);
            // Exactly one branch runs, so the contra column always takes index 6 with the same
            // caption; only its group changes, AccountingStock with integrated inventory and
            // Purchases otherwise.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++hIndex, HeaderHFD.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.AccountingStock)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++hIndex, HeaderHFD.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Purchases)).colData);
            }
            configData.HeaderColsList.Add(new FICGSTOutAccount(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++hIndex, HeaderHFD.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++hIndex, HeaderHFD.address).colData);

            #endregion

            #region Summary

            HFD SummaryHFD = new HFD(0);
            HeaderHFD.RowDefinitions = 0;
            SummaryHFD.ColumnDefinitions = 1;
            SummaryHFD.GBName = "Summary";
            SummaryHFD.address = FTabs.H1.ToString();

            // Summary columns carry on the header numbering, taking indexes 21 to 24, but are
            // placed under the H1 address.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++hIndex, SummaryHFD.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++hIndex, SummaryHFD.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++hIndex, SummaryHFD.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++hIndex, SummaryHFD.address).colData);

            #endregion

            #region Collection

            HFD CollHFD = new HFD(0);
            CollHFD.RowDefinitions = 0;
            CollHFD.ColumnDefinitions = 1;
            CollHFD.GBName = "Collection";
            CollHFD.address = FTabs.H2.ToString();

            #endregion

            #region Body

            // Group at address H0 with no GBName set; it receives the last two header-level
            // columns, indexes 25 and 26.
            HFD NarrationHFD = new HFD(0);
            NarrationHFD.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIInclusive(++hIndex, NarrationHFD.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++hIndex, NarrationHFD.address).colData);

            // Only these three groups are registered; the header columns above reach them through
            // the matching address values.
            configData.HfdList.Add(NarrationHFD);
            configData.HfdList.Add(HeaderHFD);
            configData.HfdList.Add(SummaryHFD);

            #endregion

            #region Body

            // Single body grid; its address, the Body tab name, is what Functionality looks for in
            // BfdList.
            BFD BodyBFD = new BFD(1);

            BodyBFD.TabName = "Vehicle Model";
            BodyBFD.RequiredFooter = 1;
            BodyBFD.address = FTabs.Body.ToString();
            BodyBFD.RequiredDefaultRow = 1;

            // Both menu items share the stored context-menu host and the body address; only the
            // second gets an explicit Header caption.
            CustomMenuItem menu = new CustomMenuItem(_icontextMenu, "Delete");
            menu.address = BodyBFD.address;
            CustomMenuItem mendelrow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            mendelrow.address = BodyBFD.address;
            mendelrow.Header = "Delete Invalid Rows";
            // The array holds exactly the two items assigned below.
            BodyBFD._menuItemsList = new CustomMenuItem[2];
            BodyBFD._menuItemsList[0] = menu;
            BodyBFD._menuItemsList[1] = mendelrow;

            BodyBFD.RowDefinitions = 2;
            BodyBFD.ColSpan = 2;

            // Each body column takes the list count before it is added as its index, so numbering
            // starts at 0, unlike the header's 1: VehicleModelId gets 0, ColorId 1, and EngineNos,
            // the thirtieth, gets 29.
            BodyBFD.bodyColsList.Add(new AutoSR_VehicleModelId(BodyBFD.bodyColsList.Count(), BodyBFD.address, false).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_ColorId(BodyBFD.bodyColsList.Count(), BodyBFD.address, false).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_VehicleTypeId(BodyBFD.bodyColsList.Count(),BodyBFD.address, false, false).colData);
            // Third constructor argument is true here, while the three vehicle columns above pass
            // false.
            BodyBFD.bodyColsList.Add(new FIProductHSN(BodyBFD.bodyColsList.Count(), BodyBFD.address, true).colData);
            // The six pending columns take indexes 4 to 9, after HSN at 3.
            BodyBFD.bodyColsList.Add(new FPendingVNo(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new FPendingQty(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new FPendingVNoDate(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new FPendingRefBillNo(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new FPendingRefBillDate(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new FPendingBalanceQty(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            // Quantity, chassis and rate columns follow the pending block at indexes 10, 11 and
            // 12.
            BodyBFD.bodyColsList.Add(new AutoSR_BQty(BodyBFD.bodyColsList.Count(),BodyBFD.address, false).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_PChassisNo(BodyBFD.bodyColsList.Count(), BodyBFD.address, false).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Rate(BodyBFD.bodyColsList.Count(),BodyBFD.address, false).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Gross(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_DiscRate(BodyBFD.bodyColsList.Count(),BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Disc(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_GMD(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Av(BodyBFD.bodyColsList.Count(),BodyBFD.address).colData);
            // Each tax amount column directly follows its rate column: CGST rate 18 and amount 19,
            // through cess rate 24 and amount 25.
            BodyBFD.bodyColsList.Add(new AutoSR_CGSTRate(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_CGST(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_SGSTRate(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_SGST(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_IGSTRate(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_IGST(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_CessRate(BodyBFD.bodyColsList.Count(),BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Cess(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Net(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_Narration(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_ChassisNos(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);
            BodyBFD.bodyColsList.Add(new AutoSR_EngineNos(BodyBFD.bodyColsList.Count(), BodyBFD.address).colData);

            // Registering the grid here is what lets Functionality find a Body entry later.
            configData.BfdList.Add(BodyBFD);
            #endregion


            return configData;
        }

        /// <summary>
        /// Produces the pending-order link and the stock posting rules for the Body grid.
        /// If no grid with that address exists in BfdList, the returned list is empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _functionalityData = new List<ScreenLevelFunctionalityData>();
            // Matching uses string equality on the address, so only grids built with
            // FTabs.Body.ToString() count.
            var bfd = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (bfd != null && bfd.Count() > 0)
            {
                ScreenLevelFunctionalityData pendingFunctionality = new ScreenLevelFunctionalityData();
                TransPendingsData pendingData = new TransPendingsData();
                // Branch and base of the pending link both point at the BranchId column.
                pendingData.PendingBranch = FCols.BranchId.ToString();
                pendingData.PendingBase = FCols.BranchId.ToString();
                // The vehicle model column identifies the pending item, and the quantity column in
                // the same Body tab supplies its value.
                pendingData.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                pendingData.PendingItemAddress = FTabs.Body.ToString();
                pendingData.PendingValue = AutoSR_TransCols.Qty.ToString();
                pendingData.PendingValueAddress = FTabs.Body.ToString(); ;
                // The enum member is stored as its integer value.
                pendingData.PendingType = Convert.ToInt32(PendingType.Pending_Purchase);
                // Only the first grid with the Body address is used.
                pendingFunctionality.address = bfd[0].address;
                // The pending rule is added first, so it is always element 0 of a non-empty
                // result.
                pendingFunctionality._screenLevelPendingsList.Add(pendingData);
                _functionalityData.Add(pendingFunctionality);

                // Stock ledger settings name columns by string: quantity drives Key, InputQty and
                // TabId, the vehicle model fills BarcodeId and the vehicle color fills RackId,
                // each read from the Body tab.
                ScreenLevelFunctionalityData stockFunctionality = new ScreenLevelFunctionalityData();
                FTransStockLedgerData stockData = new FTransStockLedgerData();
                stockData.BinId = AutoSR_TransCols.BinId.ToString();
                stockData.Key = AutoSR_TransCols.Qty.ToString();
                stockData.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                stockData.BarcodeIdTabName =  FTabs.Body.ToString();
                stockData.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                stockData.RackIdTabName = FTabs.Body.ToString();
                stockData.InputQty = AutoSR_TransCols.Qty.ToString();
                stockData.InputQtyTabName = FTabs.Body.ToString();
                stockData.Rate = AutoSR_TransCols.Rate.ToString();
                stockData.RateTabName = FTabs.Body.ToString();
                stockData.TabId = AutoSR_TransCols.Qty.ToString();
                // Besides quantities, stock valuation postings are requested for this grid.
                stockData.RequiredStockValuationPostings = true;
                // Set straight from FTabs.Body rather than from bfd[0], which gives the same
                // string because the filter matched on it.
                stockFunctionality.address = FTabs.Body.ToString();
                stockFunctionality._screenLevelStockLedgerList.Add(stockData);
                _functionalityData.Add(stockFunctionality);

            }

            // Holds either no entries or two, pending then stock.
            return _functionalityData;
        }
    }
}
