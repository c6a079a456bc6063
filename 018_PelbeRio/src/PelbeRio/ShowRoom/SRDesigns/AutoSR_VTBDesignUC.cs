/*
 * Fills a shared FTransFeaturesData object with a screen layout and then with screen rules.
 * GetSystemDefinedColumns sets the visual strategy "VTB" and the grid sizing. It adds three header
 * groups holding twenty fields, plus one Body grid with twenty-two columns and two delete menu
 * items, and returns the same object. Functionality has to run afterwards on that filled object,
 * because it looks up the Body grid in BfdList. For that grid it attaches a transfer-order pending
 * rule and a stock ledger rule that reads Qty as the output quantity, keyed by VehicleModelId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelbeRio.ShowRoom.SRHelper;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using TellaDex.Helpers;

namespace PelbeRio.ShowRoom.SRDesigns
{
    /// <summary>
    /// Besides the context menu handler, all state lives in the FTransFeaturesData passed to each
    /// method, so the class keeps nothing else between calls.
    /// </summary>
    class AutoSR_VTBDesignUC
    {
        /// <summary>
        /// Stays null when the constructor's obj does not implement IFContextMenu; it is handed to
        /// both Body grid menu items built in GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        #region Variables


        #endregion

        #region Constructor
        public AutoSR_VTBDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast gives null rather than throwing when obj is of some other type.
            _icontextMenu = obj as IFContextMenu;
        }
        #endregion

        /// <summary>
        /// Mutates configData in place and hands back that same instance. Every step appends to
        /// lists without clearing them, so calling this twice on one object would register a second
        /// set of rows, groups and columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            //Set Visual statergy and Height/Width of each row and col
            configData.DefaultVS = "VTB";
            // Grid rows 0, 1 and 2 get heights 35, 15 and 50.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 50 });

            // Layout columns 0 and 1 get widths 70 and 30.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Col = 1, ColWidth = 30 });

            //Header Tab Pages
            var _hfd1 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H1.ToString()
            };

            // Header fields 15 to 18 (before-round-off value, round-off type, round-off and bill
            // value) are placed in this Summary group.
            var _hfd2 = new HFD(0)
            {
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H2.ToString()
            };

            // This unnamed group receives only the last two header fields, the e-waybill flag and
            // the e-waybill details.
            var _hfd3 = new HFD(0)
            {
                address = FTabs.H0.ToString()
            };

            //Header Cols
            int LIndex = 0;
            //1.
            configData.HeaderColsList.Add(new AutoSR_Date(++LIndex, _hfd1.address).colData);
            //2.
            configData.HeaderColsList.Add(new AutoSR_BranchId(++LIndex, _hfd1.address, true).colData);
            //3.
            configData.HeaderColsList.Add(new AutoSR_LocationId(++LIndex, _hfd1.address).colData);
            //4.
            configData.HeaderColsList.Add(new AutoSR_BinId(++LIndex, _hfd1.address).colData);
            //5.
            configData.HeaderColsList.Add(new AutoSR_ToBranch(++LIndex, _hfd1.address).colData);
            //6.
            configData.HeaderColsList.Add(new FIContraAccount(++LIndex, _hfd1.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Sales)).colData);
            //7.
            configData.HeaderColsList.Add(new FIRoundoffAccount(++LIndex, _hfd1.address).colData);
            //8.
            configData.HeaderColsList.Add(new FITaxClass(++LIndex, _hfd1.address).colData);
            //9.
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++LIndex, _hfd1.address).colData);
            //10.
            configData.HeaderColsList.Add(new FIVoucherType(++LIndex, _hfd1.address).colData);
            //11.
            configData.HeaderColsList.Add(new FIExecutive(++LIndex, _hfd1.address).colData);
            //12.
            configData.HeaderColsList.Add(new FIRefBillNo(++LIndex, _hfd1.address).colData);
            //13.
            configData.HeaderColsList.Add(new FIRefBillDate(++LIndex, _hfd1.address).colData);
            //14.
            configData.HeaderColsList.Add(new FIRemarks(++LIndex, _hfd1.address).colData);
            //15.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++LIndex, _hfd2.address).colData);
            //16.
            configData.HeaderColsList.Add(new FIRoundoffType(++LIndex, _hfd2.address).colData);
            //17.
            configData.HeaderColsList.Add(new FIRoundoff(++LIndex, _hfd2.address).colData);
            //18.
            configData.HeaderColsList.Add(new FIBillValue(++LIndex, _hfd2.address).colData);
            //19.
            configData.HeaderColsList.Add(new FIsEWaybill(++LIndex, _hfd3.address).colData);
            // Because ++LIndex raises the counter before passing it, the first field gets index 1
            // and this twentieth field gets index 20.
            configData.HeaderColsList.Add(new FEWaybillDetails(++LIndex, _hfd3.address).colData);

            // Groups are registered in the order H0, H1, H2, which differs from the order they
            // were created in.
            configData.HfdList.Add(_hfd3);
            configData.HfdList.Add(_hfd1);
            configData.HfdList.Add(_hfd2);


            // The grid is created with one footer row and one default row. Its Body address is the
            // key that Functionality matches on.
            var _bfd1 = new BFD(1)
            {
                TabName = "Vehicle  Models",
                RequiredFooter = 1,
                RequiredDefaultRow = 1,
                address = FTabs.Body.ToString()
            };


            // Both menu items carry the Body address, which ties them to this grid.
            var deleteMenu = new CustomMenuItem(_icontextMenu, FMenuItems.Delete.ToString()) { address = _bfd1.address };

            var deleteInvalidMenu = new CustomMenuItem(_icontextMenu, FMenuItems.DeleteInvalidRows.ToString())
            {
                address = _bfd1.address,
                Header = "Delete Invalid Rows"
            };
            // The grid's menu is exactly these two items, so any further entry has to be added to
            // this array.
            _bfd1._menuItemsList = new CustomMenuItem[]
                {
                    deleteMenu, deleteInvalidMenu
                };
            // RowDefinitions and ColSpan equal the counts of rows (3) and columns (2) sized at the
            // top of this method.
            _bfd1.RowDefinitions = 3;
            _bfd1.ColSpan = 2;
            // colIndex is separate from LIndex, so body column indices start again at 1 and run to
            // 22.
            int colIndex = 0;
            //1. Vehicle Model* 
            _bfd1.bodyColsList.Add(new AutoSR_VehicleModelId(++colIndex, _bfd1.address, false).colData);
            //2. Color*
            _bfd1.bodyColsList.Add(new AutoSR_ColorId(++colIndex, _bfd1.address, false).colData);
            //3. ProdType*
            _bfd1.bodyColsList.Add(new AutoSR_VehicleTypeId(++colIndex, _bfd1.address, false, false).colData);
            //4. HSN
            _bfd1.bodyColsList.Add(new FIProductHSN(++colIndex, _bfd1.address, true).colData);
            //5. Qty*
            _bfd1.bodyColsList.Add(new AutoSR_BQty(++colIndex, _bfd1.address, false).colData);
            //6. Chassis No
            _bfd1.bodyColsList.Add(new AutoSR_PChassisNo(++colIndex, _bfd1.address, false).colData);
            //7. Rate
            _bfd1.bodyColsList.Add(new AutoSR_Rate(++colIndex, _bfd1.address, false).colData);
            //8. Gross
            _bfd1.bodyColsList.Add(new AutoSR_Gross(++colIndex, _bfd1.address).colData);
            //9. DiscRate @D1
            _bfd1.bodyColsList.Add(new AutoSR_DiscRate(++colIndex, _bfd1.address).colData);
            //10. Disc @D2
            _bfd1.bodyColsList.Add(new AutoSR_Disc(++colIndex, _bfd1.address).colData);
            //11. GMD
            _bfd1.bodyColsList.Add(new AutoSR_GMD(++colIndex, _bfd1.address).colData);
            //12. AV
            _bfd1.bodyColsList.Add(new AutoSR_Av(++colIndex, _bfd1.address).colData);
            //13. CGSTRate
            _bfd1.bodyColsList.Add(new AutoSR_CGSTRate(++colIndex, _bfd1.address).colData);
            //14. CGST
            _bfd1.bodyColsList.Add(new AutoSR_CGST(++colIndex, _bfd1.address).colData);
            //15. SGSTRate
            _bfd1.bodyColsList.Add(new AutoSR_SGSTRate(++colIndex, _bfd1.address).colData);
            //16. SGST
            _bfd1.bodyColsList.Add(new AutoSR_SGST(++colIndex, _bfd1.address).colData);
            //17. IGSTRate
            _bfd1.bodyColsList.Add(new AutoSR_IGSTRate(++colIndex, _bfd1.address).colData);
            //18. IGST
            _bfd1.bodyColsList.Add(new AutoSR_IGST(++colIndex, _bfd1.address).colData);
            //19. Net
            _bfd1.bodyColsList.Add(new AutoSR_Net(++colIndex, _bfd1.address).colData);
            //20.Narration
            _bfd1.bodyColsList.Add(new AutoSR_Narration(++colIndex, _bfd1.address).colData);
            //21.Hidden ChassisNo
            _bfd1.bodyColsList.Add(new AutoSR_ChassisNos(++colIndex, _bfd1.address).colData);
            //22.Hidden EngineNo
            _bfd1.bodyColsList.Add(new AutoSR_EngineNos(++colIndex, _bfd1.address).colData);

            // Only this grid is added to BfdList, so Functionality finds at most this one entry at
            // Body.
            configData.BfdList.Add(_bfd1);


            // Select is lazy, so the ToList call is what makes the lambda run; without it no
            // header field would get LabelWidth 100. The lambda changes each existing column
            // object in place, and the new list it builds is discarded.
            configData.HeaderColsList.Select(x =>
              {
                  x.LabelWidth = 100;
                  return x;
              }).ToList();
            // The returned reference is the configData that was passed in.
            return configData;
        }
        /// <summary>
        /// Builds one functionality entry for the Body grid. If no grid has that address, it
        /// returns an empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Starts empty, so a config with no Body grid yields an empty list rather than null.
            var masterSLData = new List<ScreenLevelFunctionalityData>();
            // The lookup is by address rather than by position. When several grids share Body,
            // only the first is used.
            var vsbfd = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (vsbfd != null && vsbfd.Count() > 0)
            {
                var sLData = new ScreenLevelFunctionalityData(0);
                // A pending transfer order is tracked per vehicle model and quantity against the
                // ToBranchId column. The branch is the header's BranchId column; the base points at
                // header column Tab6C15, so moving or adding a header field may change which field
                // this name refers to.
                var _pendings = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.Tab6C15.ToString(),
                    PendingItem = AutoSR_TransCols.VehicleModelId.ToString(),
                    PendingItemAddress = FTabs.Body.ToString(),
                    PendingValue = AutoSR_TransCols.Qty.ToString(),
                    PendingValueAddress = FTabs.Body.ToString(),
                    PendingType = Convert.ToInt32(PendingType.TransferOrder),
                    PendingToBranch = AutoSR_TransCols.ToBranchId.ToString()
                };
                // The entry takes the matched grid's address, which is Body because of the filter
                // above.
                sLData.address = vsbfd[0].address;
                sLData._screenLevelPendingsList.Add(_pendings);

                // Stock ledger rule: the output quantity comes from the Body Qty column, the item
                // key from VehicleModelId and the rate from Rate, all on Body. TabId uses the
                // sales-invoice ledger tab value.
                var _stockLedger = new FTransStockLedgerData(0)
                {
                    Key = AutoSR_TransCols.Qty.ToString(),
                    BarcodeId = AutoSR_TransCols.VehicleModelId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    OutputQty = AutoSR_TransCols.Qty.ToString(),
                    OutputQtyTabName = FTabs.Body.ToString(),
                    TabId = Convert.ToString(StockLedgerTabIds.SalesInvoice),
                    Rate = AutoSR_TransCols.Rate.ToString(),
                    RateTabName = FTabs.Body.ToString()
                };
                sLData._screenLevelStockLedgerList.Add(_stockLedger);
                // One entry is added, carrying both the pending rule and the stock ledger rule.
                masterSLData.Add(sLData);
            }

            return masterSLData;
        }
    }
}
