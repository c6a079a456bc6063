/*
 * Builds the screen layout for a DLR transaction and the stock-ledger mapping that goes with it.
 * GetSystemDefinedColumns takes a caller-supplied FTransFeaturesData and fills it in place. It
 * sets the default voucher series and the grid sizing, then adds three header groups, one body
 * grid with a Delete menu and a Delete Invalid Rows menu, and each group's columns. Each column is
 * tied to its group by the group's address string. Functionality then reads the same configData
 * and, only when a body grid exists, maps the Body grid's case and piece quantity and rate columns
 * onto a Sales stock-ledger entry.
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
using System.Windows.Controls;
using TransConfigHelper = TellaDex.Helpers.TransConfigHelper;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Holds no layout state between calls. Each call to GetSystemDefinedColumns appends to the
    /// lists of the object passed in, so calling it twice on one instance adds every group and
    /// column twice.
    /// </summary>
    public class FMCGDLRDesign
    {
        /// <summary>
        /// Set through an 'as' cast in the constructor, so it is null when the constructor argument
        /// does not implement IFContextMenu. It is handed unchanged to both body-grid menu items.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Asked twice for IntegrationTypeValidation, once for the header and once for the body.
        /// Each true result adds helper-built columns at that point.
        /// </summary>
        private readonly ZRAHelper _zraHelp;

        /// <summary>
        /// Takes an untyped object so any caller can pass its owner. A non-matching type does not
        /// throw and only leaves _icontextMenu null.
        /// </summary>
        public FMCGDLRDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Dereferences configData and its DesignList, HeaderColsList, HfdList and BfdList without
        /// checks, so all of them must already exist. Returns the same instance it was given, now
        /// filled.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Voucher series code used by default for this screen.
            configData.DefaultVS = "DLR";
            // Two rows and two columns are declared, with heights 70 and 30 and widths 70 and 30,
            // so each pair adds to 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            // First header group, boxed as Header at the HeaderOne address. Every column below
            // that gets headerGroup1.address lands in this box.
            HFD headerGroup1 = new HFD();
            headerGroup1.GBName = GroupBoxNames.Header.ToString();
            headerGroup1.RowDefinitions = 0;
            headerGroup1.ColumnDefinitions = 0;
            headerGroup1.address = FTabs.HeaderOne.ToString();
            // One counter runs through all three header groups, so column numbers never restart.
            // Traced with no optional columns: Date 1, Time 2, Branch 3, Location 4 ...
            // ProductGroupId 35, CopyVNoFill 37, BillValue 42, BillsAdjustment 43, Inclusive 44.
            int Index = 0;

            configData.HeaderColsList.Add(new FIDate(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FITime(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++Index, headerGroup1.address).colData);
            // The helper receives Index as a plain int and cannot change this local. Location
            // therefore gets 4 whether or not the exchange-rate columns are added in front of it.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerGroup1.address, Index));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++Index, headerGroup1.address).colData);
            // The true flag and the cash/bank account group id are passed to FIAccount, after the
            // enum is converted to its int value.
            configData.HeaderColsList.Add(new FIAccount(++Index, headerGroup1.address, true, Convert.ToInt32((MstTypeGroups.CASSHBANKACCOUNTS))).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++Index, headerGroup1.address).colData);
            // Contra account column captioned "Sales A/C" and given the sales account group id.
            configData.HeaderColsList.Add(new FMCGContraAccount(++Index, headerGroup1.address, true,
                "Sales A/C", Convert.ToInt32(MstTypeGroups.SALESACCOUNT)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++Index, headerGroup1.address).colData);


            configData.HeaderColsList.Add(new FIRefBillNo(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustomerId(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustName(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustMobileNo(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress1(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress2(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress3(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGCustGSTN(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGReason(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGComments(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++Index, headerGroup1.address).colData);

       

            // Copy-voucher columns come last in this group (36 and 37), after the customer and
            // remark fields.
            configData.HeaderColsList.Add(new FCopyVNo(++Index, headerGroup1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++Index, headerGroup1.address).colData);

            // Only the group object goes into HfdList. Its columns were already added to the flat
            // HeaderColsList and are matched to it by address.
            configData.HfdList.Add(headerGroup1);

            // Summary group at the H0 address. Unlike the first group it sets ColumnDefinitions to
            // 1.
            HFD headerGroup2 = new HFD();
            headerGroup2.RowDefinitions = 0;
            headerGroup2.ColumnDefinitions = 1;
            headerGroup2.GBName = GroupBoxNames.Summary.ToString();
            headerGroup2.address = FTabs.H0.ToString();

            // Totals columns keep counting from the first group, so Adjusted is 38 and BillValue
            // is 42.
            configData.HeaderColsList.Add(new FIAdjusted(++Index, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++Index, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++Index, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++Index, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++Index, headerGroup2.address).colData); 


            configData.HfdList.Add(headerGroup2);

            // Third group sets only its address, H1. GBName and the row and column definitions are
            // left at whatever HFD provides by default.
            HFD headerGroup3 = new HFD();
            headerGroup3.address = FTabs.H1.ToString();

            configData.HeaderColsList.Add(new FIBillsAdjustment(++Index, headerGroup3.address).colData);
            // Added only while the session's DocumentStatus is on. When it is on, every later
            // column in this group moves up one number: Inclusive becomes 45 instead of 44.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++Index, headerGroup3.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(++Index, headerGroup3.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++Index, headerGroup3.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++Index, headerGroup3.address).colData);
            configData.HfdList.Add(headerGroup3);

            // The Products grid. RequiredFooter and RequiredDefaultRow are both set to 1, and it
            // spans 3 columns.
            BFD bodyGroup1 = new BFD();

            bodyGroup1.TabName = "Products";
            bodyGroup1.RequiredFooter = 1;
            bodyGroup1.address = FTabs.Body.ToString();

            // The second argument names the menu action. Only the second item gets display text
            // here; the first keeps whatever Header CustomMenuItem gives it.
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            deleteRow.address = bodyGroup1.address;
            CustomMenuItem deleteInvalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRow.address = bodyGroup1.address;
            deleteInvalidRow.Header = "Delete Invalid Rows";

            // The menu items use the grid's address so their actions apply to the Body grid rows.
            bodyGroup1._menuItemsList = new CustomMenuItem[] { deleteRow, deleteInvalidRow };
            bodyGroup1.RowDefinitions = 1;
            bodyGroup1.ColSpan = 3;
            // Separate counter for grid columns, starting again at 1. In the order below Product
            // is 1, CaseQty 13, PieceQty 14, CaseRate 16, PieceRate 17, Net 42 and Narration 44.
            int BodyIndex = 0;
            bodyGroup1.RequiredDefaultRow = 1;

            bodyGroup1.bodyColsList.Add(new FMCGFIProduct(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGBatchNo(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGBatchBalQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIBaseUnit(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIProductHSN(++BodyIndex, bodyGroup1.address, false).colData);
            bodyGroup1.bodyColsList.Add(new FMCGProductCF(++BodyIndex, bodyGroup1.address).colData);
            // Pending-voucher columns (7 to 12) sit between the product details and the quantity
            // entry columns.
            bodyGroup1.bodyColsList.Add(new FPendingVNo(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FPendingVNoDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FPendingRefBillNo(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FPendingRefBillDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FPendingQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FPendingBalanceQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGPQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGQtyInBu(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGPRate(++BodyIndex, bodyGroup1.address, false).colData);
            bodyGroup1.bodyColsList.Add(new FMCGGross(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGMRP(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGMRPAmount(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new DiscRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new DiscPerPiece(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new Disc(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new AddlDiscRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new AddlDisc(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGSplDiscRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGSplDisc(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGTransMFGDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGTransExpDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIGMD(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new AV(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new CGSTRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FICGST(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new SGSTRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FISGST(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new IGSTRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIIGST(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCessRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCess(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCessPer1KQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCessPer1KAmount(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FINet(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGFISalesManId(++BodyIndex, bodyGroup1.address, false).colData);
            bodyGroup1.bodyColsList.Add(new FMCGFINarration(++BodyIndex, bodyGroup1.address).colData);
            // ZRA columns are appended after Narration. The helper is given the current column
            // list, which it can use to decide what to add.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bodyGroup1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyGroup1.address, bodyGroup1.bodyColsList));
            }
            configData.BfdList.Add(bodyGroup1);
            return configData;
        }
        /// <summary>
        /// Reads only BfdList.Count from configData, so GetSystemDefinedColumns must run first.
        /// Without that call the list is empty and this method returns no entries.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                // Holds the screen-level settings for the Body grid. The stock-ledger entry below
                // names the grid columns it reads.
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);

                // Each property holds a grid column name (from the enum's ToString) together with
                // the tab that column sits on. Both are needed for the stock ledger to read
                // quantities and rates from the Body grid.
                FTransStockLedgerData ObjSLData = new FTransStockLedgerData();
                // Keyed on case quantity, which is also the InputQty column.
                ObjSLData.Key = FMCGCols.CaseQty.ToString();
                ObjSLData.BarcodeId = FMCGCols.BatchId.ToString();
                ObjSLData.BarcodeIdTabName = FTabs.Body.ToString();
                ObjSLData.InputQty = FMCGCols.CaseQty.ToString();
                ObjSLData.InputQtyTabName = FTabs.Body.ToString();
                ObjSLData.InputPieceQty = FMCGCols.PieceQty.ToString();
                ObjSLData.InputPieceQtyTabName = FTabs.Body.ToString();
                // Posts to the Sales stock-ledger tab.
                ObjSLData.TabId = StockLedgerTabIds.Sales.ToString();
                ObjSLData.Rate = FMCGCols.CaseRate.ToString();
                ObjSLData.RateTabName = FTabs.Body.ToString();
                ObjSLData.PieceRate = FMCGCols.PieceRate.ToString();
                ObjSLData.PieceRateTabName = FTabs.Body.ToString();
                obj._screenLevelStockLedgerList.Add(ObjSLData);
                obj.address = FTabs.Body.ToString();
                obj._screenLevelStockLedgerList.Add(ObjSLData);

                // At most one settings entry is returned, for the Body grid.
                list.Add(obj);
            }
            return list;
        }

    }
}
