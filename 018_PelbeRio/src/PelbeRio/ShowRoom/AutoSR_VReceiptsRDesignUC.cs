/*
 * Builds the screen layout and posting rules for a vehicle receipt entry screen.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given with grid sizes, header column
 * groups and one Body vehicle grid with a context menu, then returns that same object.
 * Functionality reads the object's Body grid back and, only when one is present, produces a
 * pending rule and a stock ledger rule keyed on the vehicle model and quantity columns, so it must
 * run after the body tab has been added. The context menu handle set in the constructor is the
 * only state the class keeps between calls.
 */
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRHelper;
using FI_URALib.Constants;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VReceiptsRDesignUC
    {
        /// <summary>
        /// Context menu target passed to each body grid menu item in GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        public AutoSR_VReceiptsRDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast yields null instead of throwing when obj is some other type, and that
            // null is then what the menu items receive.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = "VRT";
            // The three row heights 35, 15 and 50 sum to 100, as do the two column widths 70 and
            // 30, so changing one entry alone changes that total.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            //String => Header Tab 1 Column Start
            HFD headerFootersData1 = new HFD(0);
            headerFootersData1.GBName = "Header";
            headerFootersData1.RowDefinitions = 0;
            headerFootersData1.ColumnDefinitions = 0;
            headerFootersData1.address = FTabs.H1.ToString();
            //Character Varying => Header Tab 1 (Each Column)
            int i = 0;
            // The pre-increment gives the first column id 1, so branch is 2, location 3 and bin 4.
            configData.HeaderColsList.Add(new AutoSR_Date(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, headerFootersData1.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++i, headerFootersData1.address).colData);
            // The account column (id 5, customer and supplier group) is built into a variable
            // first so its IsRequired flag can be changed before it is added.
            TransColumnPropertiesData dataAcc = new FIAccount(++i, headerFootersData1.address, true, (int)MstTypeGroups.CustomerSupplier).colData;
            // For the scan barcode receipts menu item the account becomes optional; every other
            // menu item keeps the flag the column was built with.
            if (menuItemId.Equals((int)MenuItemId.ScanBarcodeReceipts))
            {
                dataAcc.IsRequired = false;
            }
            configData.HeaderColsList.Add(dataAcc);
            // Only the account group differs between the branches, and each branch increments i
            // exactly once, so the purchase account is id 6 and later ids stay the same either
            // way.
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                configData.HeaderColsList.Add(new FIContraAccount(++i, headerFootersData1.address, true, @"Purchase A/C", (int)MstTypeGroups.IndirectExpenses).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++i, headerFootersData1.address, true, @"Purchase A/C", (int)MstTypeGroups.Expenses).colData);
            }
            // The CGST, SGST, IGST, cess and roundoff accounts take ids 7 to 11.
            configData.HeaderColsList.Add(new FICGSTInAccount(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, headerFootersData1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Reason(++i, headerFootersData1.address).colData);
            // Comments is id 22 and the last column of the header group.
            configData.HeaderColsList.Add(new AutoSR_Comments(++i, headerFootersData1.address).colData);
            //End => Header Tab 1 Columns End

            //String => Header Tab 4 Column Start
            HFD headerFootersData4 = new HFD(0);
            headerFootersData1.RowDefinitions = 0;
            // The summary group uses one column definition and address H2; its columns continue
            // the count at 23.
            headerFootersData4.ColumnDefinitions = 1;
            headerFootersData4.GBName = "Summary";
            headerFootersData4.address = FTabs.H2.ToString();
            //Character Varying => Header Tab 4 (Each Column)
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, headerFootersData4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, headerFootersData4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, headerFootersData4.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, headerFootersData4.address).colData);
            // Balance takes id 27, closing the summary group.
            configData.HeaderColsList.Add(new FIBalance(++i, headerFootersData4.address).colData);
            //End => Header Tab 4 Columns End
            //String => Header Tab 5 Column Start
            HFD headerFootersData5 = new HFD(0);
            headerFootersData5.RowDefinitions = 0;
            headerFootersData5.ColumnDefinitions = 1;
            headerFootersData5.GBName = "Collection";
            headerFootersData5.address = FTabs.H3.ToString();
            //String => Non-Tab Column Start
            HFD nonTabData = new HFD(0);
            // H0 groups columns that are not shown in any design box.
            nonTabData.address = FTabs.H0.ToString();//this is for creating a non-design group box
            // Hidden-group columns continue the count: charges and deductions 28, inclusive 29.
            configData.HeaderColsList.Add(new FIChargesDeductions(++i, nonTabData.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++i, nonTabData.address).colData);
            // When the session's document status is on, the attachment takes id 30 and the message
            // column 31; otherwise the message column is 30.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, nonTabData.address).colData);
            }
            configData.HeaderColsList.Add(new SendWhatsappmsg(++i, nonTabData.address).colData);
            //End => Non-Tab Column End

            configData.HfdList.Add(nonTabData);
            // HfdList receives the hidden group first, then the header and summary groups.
            configData.HfdList.Add(headerFootersData1);
            configData.HfdList.Add(headerFootersData4);

            //String => Body Tab 1 Column Start
            BFD bodyData1 = new BFD(1);
            // RequiredFooter and the ColSpan of 2 below are set on the one body tab that
            // Functionality later looks up by its Body address.
            bodyData1.TabName = "Vehicle Model";
            bodyData1.RequiredFooter = 1;
            bodyData1.address = FTabs.Body.ToString();
            //Character Varying => Body Tab 1 (Each Column)
            CustomMenuItem menuItem1 = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyData1.address };
            // Both menu items share the body address and the constructor's context menu handle;
            // only this one sets a display Header.
            CustomMenuItem menuItem2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bodyData1.address, Header = "Delete Invalid Rows" };
            bodyData1._menuItemsList = new[] { menuItem1, menuItem2 };
            bodyData1.RowDefinitions = 2;
            bodyData1.ColSpan = 2;
            // Body ids come from the list's count before each add, so they start at 0, unlike the
            // 1-based header ids: model 0, color 1, type 2, HSN 3, and inserting a column shifts
            // every later id.
            bodyData1.bodyColsList.Add(new AutoSR_VehicleModelId(bodyData1.bodyColsList.Count(), bodyData1.address, true).colData);
            bodyData1.bodyColsList.Add(new AutoSR_ColorId(bodyData1.bodyColsList.Count(), bodyData1.address, true).colData);
            bodyData1.bodyColsList.Add(new AutoSR_VehicleTypeId(bodyData1.bodyColsList.Count(), bodyData1.address, true, true).colData);
            bodyData1.bodyColsList.Add(new FIProductHSN(bodyData1.bodyColsList.Count(), bodyData1.address, true).colData);
            // The six pending columns take ids 4 to 9.
            bodyData1.bodyColsList.Add(new FPendingVNo(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new FPendingQty(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new FPendingVNoDate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new FPendingRefBillNo(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new FPendingRefBillDate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new FPendingBalanceQty(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            // Quantity 10, chassis 11 and rate 12 are built with false where the model, color and
            // type columns above pass true.
            bodyData1.bodyColsList.Add(new AutoSR_BQty(bodyData1.bodyColsList.Count(), bodyData1.address, false).colData);
            bodyData1.bodyColsList.Add(new AutoSR_PChassisNo(bodyData1.bodyColsList.Count(), bodyData1.address, false).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Rate(bodyData1.bodyColsList.Count(), bodyData1.address, false).colData);
            // The amount and tax columns run from gross at 13 to net at 26.
            bodyData1.bodyColsList.Add(new AutoSR_Gross(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_DiscRate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Disc(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_GMD(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Av(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_CGSTRate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_CGST(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_SGSTRate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_SGST(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_IGSTRate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_IGST(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_CessRate(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Cess(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Net(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_Narration(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            bodyData1.bodyColsList.Add(new AutoSR_ChassisNos(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            // Engine numbers end the grid at id 29, giving 30 body columns.
            bodyData1.bodyColsList.Add(new AutoSR_EngineNos(bodyData1.bodyColsList.Count(), bodyData1.address).colData);
            //End => Body Tab 1 Columns End
            configData.BfdList.Add(bodyData1);

            // The returned object is the same configData that was passed in, now carrying the
            // added entries.
            return configData;
        }

        /// <summary>
        /// Adds the pending and stock ledger rules for the vehicle grid. The result is empty when
        /// configData has no Body grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionality = new List<ScreenLevelFunctionalityData>();
            // Both the pending tracking and the stock ledger hang off the Body vehicle grid, so
            // if GetSystemDefinedColumns stops adding that body tab, this returns an empty list
            // and receipts post no pendings and no stock.
            BFD[] barcodeBFD = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            // Any matching tab enables both rules; when several match, only the first supplies the
            // pending address.
            if (barcodeBFD != null && barcodeBFD.Count() > 0)
            {
                #region("Screen Level Pendings")
                ScreenLevelFunctionalityData barcodeSLFDPendings = new ScreenLevelFunctionalityData(0);
                TransPendingsData barcodeScanTranpending = new TransPendingsData(0);
                // Pendings are grouped by branch and voucher type per vehicle model, with quantity
                // as the tracked value and the Additive type.
                barcodeScanTranpending.PendingBranch = FCols.BranchId.ToString();
                barcodeScanTranpending.PendingBase = FCols.VoucherType.ToString();
                barcodeScanTranpending.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                barcodeScanTranpending.PendingValue = AutoSR_TransCols.Qty.ToString();
                barcodeScanTranpending.PendingType = (int)PendingType.Additive;
                // The first match's address equals the Body tab string, because the filter
                // selected it by that value.
                barcodeSLFDPendings.address = barcodeBFD[0].address;
                barcodeSLFDPendings._screenLevelPendingsList.Add(barcodeScanTranpending);
                functionality.Add(barcodeSLFDPendings);
                #endregion

                #region("Screen Level Stock Ledger")
                ScreenLevelFunctionalityData barcodeSLFDStockLedger = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData barcodeScanLedger = new FTransStockLedgerData(0);
                // BinId has no tab name set, unlike the barcode, rack, quantity and rate fields
                // below, each of which is tied to the Body tab.
                barcodeScanLedger.BinId = AutoSR_TransCols.BinId.ToString();
                
                // Quantity serves as both the ledger key and the input quantity.
                barcodeScanLedger.Key = AutoSR_TransCols.Qty.ToString();
                barcodeScanLedger.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                barcodeScanLedger.BarcodeIdTabName = FTabs.Body.ToString();
                // The rack slot carries the vehicle color column, so stock is split by model and
                // color.
                barcodeScanLedger.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                barcodeScanLedger.RackIdTabName = FTabs.Body.ToString();
                barcodeScanLedger.InputQty = AutoSR_TransCols.Qty.ToString();
                barcodeScanLedger.InputQtyTabName = FTabs.Body.ToString();
                barcodeScanLedger.TabId = StockLedgerTabIds.Barcode.ToString();
                barcodeScanLedger.Rate = AutoSR_TransCols.Rate.ToString();
                barcodeScanLedger.RateTabName = FTabs.Body.ToString();
                // Valuation postings are requested, with the body rate column set above as the
                // rate source.
                barcodeScanLedger.RequiredStockValuationPostings = true;
                barcodeSLFDStockLedger._screenLevelStockLedgerList.Add(barcodeScanLedger);
                // The address is set straight from the Body tab string, which is the same value as
                // the pending rule's address.
                barcodeSLFDStockLedger.address = FTabs.Body.ToString();
                functionality.Add(barcodeSLFDStockLedger);
                #endregion
            }

            // With no Body tab this is an empty list, since the rules are added only inside the
            // check above.
            return functionality;
        }
    }
}
