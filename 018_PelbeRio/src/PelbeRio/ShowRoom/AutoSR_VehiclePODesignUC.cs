/*
 * Builds the screen layout for a vehicle purchase-order transaction and derives one
 * pending-quantity rule from that layout. GetSystemDefinedColumns fills the passed
 * FTransFeaturesData with a three-row, two-column grid, three header panels and one body grid of
 * vehicle lines. Functionality then reads that same configData back and looks for the body panel
 * by its address string. Functionality only returns a rule when configData already holds a Body
 * panel, so GetSystemDefinedColumns must run on it first. The context menu given to the
 * constructor is handed to the row menu items built for the body grid.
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
using System.Windows;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VehiclePODesignUC
    {
        /// <summary>
        /// Holds the context-menu handler passed in as a plain object; it is given to each
        /// CustomMenuItem of the body grid.
        /// </summary>
        IFContextMenu _icontextMenu;
        public AutoSR_VehiclePODesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as-cast leaves the field null when obj does not implement IFContextMenu, and the
            // menu items then receive null.
            _icontextMenu = obj as IFContextMenu;
        }

        #region Transaction Design
        /// <summary>
        /// Adds everything to the passed configData rather than a new object, and returns that same
        /// instance. Any entries already in its lists stay ahead of the new ones.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VPO";

            //Configuring Design Panel Rows Height
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            // The three row heights add up to 100, and the two column widths below also add up to
            // 100.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });

            //Configuring Design Panel Columns Width
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            //Configuring Header Panel Positions
            HFD hfd0 = new HFD(0);
            hfd0.GBName = "Header";
            hfd0.RowDefinitions = 0;
            hfd0.ColumnDefinitions = 0;
            // Header columns are tied to a panel only through this address string, not the HFD
            // object, so the address must match the one set on the panel.
            hfd0.address = FTabs.H1.ToString();

            //Configuring Header Panel Controls in Each Position
            int _i = 0;
            // The shared counter is pre-incremented, so header ids start at 1 and never repeat
            // across panels: this panel takes ids 1 to 16, the summary panel 17 to 20 and the H0
            // panel 21 onward.
            configData.HeaderColsList.Add(new AutoSR_Date(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++_i, hfd0.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++_i, hfd0.address).colData);

            // The account column is kept in a variable so that it can be made optional for the
            // purchase approval order menu before it is added to the header list.
            TransColumnPropertiesData _crDrAccount = new FIAccount(++_i, hfd0.address, true, Convert.ToInt32(MstTypeGroups.COpAccounts)).colData;
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.PurApprovalOrder)))
            {
                _crDrAccount.IsRequired = false;
            }
            configData.HeaderColsList.Add(_crDrAccount);
            // Both branches add the same "Purchase A/C" column; only the account group it draws
            // from changes with the integrated-inventory option.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++_i, hfd0.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.CPurchaseAccounts)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++_i, hfd0.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.COPSalesPurchaseAccounts)).colData);
            }
            configData.HeaderColsList.Add(new FIRoundoffAccount(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++_i, hfd0.address).colData);

            configData.HeaderColsList.Add(new FIRefBillNo(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++_i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++_i, hfd0.address).colData);

            //Configuring Header Panel Positions
            HFD hfd2 = new HFD(0);
            hfd0.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 1;
            hfd2.GBName = "Summary";
            // The summary panel sits in grid column 1 beside the main header, and its round-off
            // and bill value fields continue the shared numbering.
            hfd2.address = FTabs.H2.ToString();

            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++_i, hfd2.address).colData);

            configData.HeaderColsList.Add(new FIRoundoffType(++_i, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++_i, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++_i, hfd2.address).colData);

            //Configuring Header Panel Positions
            HFD hfd3 = new HFD(0);
            // This panel only gets an address; no name or grid position is set on it.
            hfd3.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIInclusive(++_i, hfd3.address).colData);
            // When document status is off, the attachment column is skipped and the next column
            // takes its id, so it gets 22 instead of 23.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++_i, hfd3.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++_i, hfd3.address).colData);

            // Panels are added only after all their columns are built, in the order H0, H1, H2.
            configData.HfdList.Add(hfd3);
            configData.HfdList.Add(hfd0);
            configData.HfdList.Add(hfd2);

            #region Transaction Body Columns
            //Configuring Design Panel Body Positions
            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Vehicle Model";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body.ToString();
            bfd1.RequiredDefaultRow = 1;

            // Both row menu items are scoped to the body address and share the constructor's
            // context menu; only the second gets a display header.
            CustomMenuItem _DeleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            _DeleteRow.address = bfd1.address;
            CustomMenuItem _DeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _DeleteInvalidRows.address = bfd1.address;
            _DeleteInvalidRows.Header = "Delete Invalid Rows";

            bfd1._menuItemsList = new CustomMenuItem[] { _DeleteRow, _DeleteInvalidRows };

            // These values fit the grid set up at the top: row index 2 is its third row, and a
            // span of 2 covers both defined columns.
            bfd1.RowDefinitions = 2;
            bfd1.ColSpan = 2;

            // Each column's index is the list count before it is added, so indices run 0 to 20
            // over the 21 body columns, and moving a line renumbers everything after it.
            bfd1.bodyColsList.Add(new AutoSR_VehicleModelId(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_ColorId(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_VehicleTypeId(bfd1.bodyColsList.Count(), bfd1.address, false, false).colData);
            bfd1.bodyColsList.Add(new FIProductHSN(bfd1.bodyColsList.Count(), bfd1.address, true).colData);

            bfd1.bodyColsList.Add(new AutoSR_BQty(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_Rate(bfd1.bodyColsList.Count(), bfd1.address, false).colData);
            bfd1.bodyColsList.Add(new AutoSR_Gross(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_DiscRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Disc(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_GMD(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Av(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGSTRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_IGST(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_CessRate(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Cess(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Net(bfd1.bodyColsList.Count(), bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_Narration(bfd1.bodyColsList.Count(), bfd1.address).colData);
            // This is the only body panel added, and Functionality finds it again through its Body
            // address.
            configData.BfdList.Add(bfd1);
            #endregion
            return configData;
        }

        /// <summary>
        /// Returns at most one rule. It holds one pending entry for the first Body-addressed panel,
        /// or an empty list when configData has no such panel.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _slpList = new List<ScreenLevelFunctionalityData>();
            //PendingQty
            var _bfd = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (_bfd != null && _bfd.Count() > 0)
            {
                ScreenLevelFunctionalityData _slpData = new ScreenLevelFunctionalityData(0);
                TransPendingsData _spData = new TransPendingsData(0);

                _spData.PendingBranch = FCols.BranchId.ToString();
                _spData.PendingBase = FCols.NoType.ToString();
                // Pending quantity is tracked per branch and number type, using the vehicle model
                // as the item and the quantity as the value. Both are read from the body grid.
                _spData.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                _spData.PendingItemAddress = FTabs.Body.ToString();
                _spData.PendingValue = AutoSR_TransCols.Qty.ToString();
                _spData.PendingValueAddress = FTabs.Body.ToString();
                _spData.PendingType = Convert.ToInt32(PendingType.PendingPOQty);

                // The rule is tied to the matched panel's address, which is always the Body
                // address because of the filter above.
                _slpData.address = _bfd[0].address;
                _slpData._screenLevelPendingsList.Add(_spData);
                _slpList.Add(_slpData);
            }
            // Callers get an empty list rather than null when no body panel was found.
            return _slpList;
        }
        #endregion
    }
}
