/*
 * Builds the screen layout for a PDISR transaction and the stock-ledger rules that go with it.
 * GetSystemDefinedColumns fills the passed FTransFeaturesData in place. It adds three row heights,
 * a header group, a job-card group whose columns share HeaderColsList, and one body group of
 * product rows. The body's two delete menu items use the context-menu object given to the
 * constructor. Functionality then reads the same configData and, only if a body group exists,
 * returns two stock-ledger definitions that point at the body's product, quantity and bin columns,
 * so it yields entries only after GetSystemDefinedColumns has run on that object.
 */
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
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
using System.Windows.Controls;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_PDISRDesignUC
    {
        private IFContextMenu _icontextMenu;
        public AutoSR_PDISRDesignUC(object obj)
        {
            // The as cast leaves the field null instead of throwing when obj is null or not an
            // IFContextMenu, and that value is what both body menu items receive.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates configData and returns the same instance; every step appends, so calling it
        /// twice on one object adds the rows, groups and columns a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PDISR";
            // The three row heights are 40, 10 and 50, which add up to 100; changing one without
            // the others changes that total.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.HeaderLabelWidth = 100;

            HFD hfd1 = new HFD(0);
            hfd1.GBName = "Header";
            hfd1.RowDefinitions = 0; hfd1.address = FTabs.Header_Tab.ToString();
            // Each keyValue = keyValue + 1 increments first and passes the new value, so header
            // keys run 1 to 14 in the order the columns are added: Date gets 1, ChassisNo 8,
            // TaxClass 9 and Remarks 14. Inserting a column shifts the key of every column after
            // it.
            int keyValue = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(keyValue = keyValue + 1, hfd1.address, false).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(keyValue = keyValue + 1, hfd1.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(keyValue = keyValue + 1, hfd1.address).colData);

            configData.HeaderColsList.Add(new AutoSR_HPDIVModelId(keyValue = keyValue + 1, hfd1.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVColorId(keyValue = keyValue + 1, hfd1.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIVTypeId(keyValue = keyValue + 1, hfd1.address, true, true).colData);
            configData.HeaderColsList.Add(new AutoSR_HPDIChassisNo(keyValue = keyValue + 1, hfd1.address, false, true).colData);

            // AutoSR_ReportFField1 is reused for several columns; each value is added to the list
            // before the variable is reassigned, so the list keeps every column.
            TransColumnPropertiesData AutoSR_ReportFField1 = new FITaxClass(keyValue = keyValue + 1, hfd1.address).colData;
            configData.HeaderColsList.Add(AutoSR_ReportFField1);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(keyValue = keyValue + 1, hfd1.address).colData);
            AutoSR_ReportFField1 = new FIExecutive(keyValue = keyValue + 1, hfd1.address).colData;
            configData.HeaderColsList.Add(AutoSR_ReportFField1);
            AutoSR_ReportFField1 = new FIRefBillNo(keyValue = keyValue + 1, hfd1.address).colData;
            configData.HeaderColsList.Add(AutoSR_ReportFField1);
            AutoSR_ReportFField1 = new FIRefBillDate(keyValue = keyValue + 1, hfd1.address).colData;
            configData.HeaderColsList.Add(AutoSR_ReportFField1);

            AutoSR_ReportFField1 = new FIRemarks(keyValue = keyValue + 1, hfd1.address).colData;
            configData.HeaderColsList.Add(AutoSR_ReportFField1);

            // The header group joins HfdList only after its columns; those columns refer to it
            // through hfd1.address, the Header_Tab name.
            configData.HfdList.Add(hfd1);

            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Jobcard Details";
           
            hfd2.address = FTabs.H0.ToString();
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 1;
            // Keys restart at 1 for this group, so HeaderColsList ends with two key-1 entries,
            // Date and JobCardNo, which differ in address (Header_Tab versus H0).
            int key = 0;
            configData.HeaderColsList.Add(new AutoSR_JobCardNo(key = key + 1, hfd2.address, false).colData);

            configData.HfdList.Add(hfd2);

            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Products";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body.ToString();

            // Both menu items get the same context-menu handler and are tied to the body by its
            // address; they differ in the action string, and only clearbutton gets a Header.
            CustomMenuItem deleteButton = new CustomMenuItem(_icontextMenu, "Delete");
            deleteButton.address = bfd1.address;
            CustomMenuItem clearbutton = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            clearbutton.address = bfd1.address;
            clearbutton.Header = "Delete Invalid Rows";
            bfd1._menuItemsList = new CustomMenuItem[2] { deleteButton, clearbutton };
            bfd1.RowDefinitions = 2;
            bfd1.ColSpan = 2;
            // Body keys use their own counter and run 1 to 14: SIProduct is 1, the six
            // pending-voucher columns 4 to 9, SIQty 10 and SINarration 14.
            int keyValue1 = 0;
            bfd1.bodyColsList.Add(new AutoSR_SIProduct(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIProductCode(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIProductHSN(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);

            bfd1.bodyColsList.Add(new FPendingVNo(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingQty(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingVNoDate(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new FPendingRefBillNo(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingRefBillDate(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FPendingBalanceQty(keyValue1 = keyValue1 + 1, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoSR_SIQty(keyValue1 = keyValue1 + 1, bfd1.address, false, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_PDIIssueTypeId(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_PDIClaimId(keyValue1 = keyValue1 + 1, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new AutoSR_SIRate(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            bfd1.bodyColsList.Add(new AutoSR_SINarration(keyValue1 = keyValue1 + 1, bfd1.address).colData);

            configData.BfdList.Add(bfd1);

            return configData;
        }
        /// <summary>
        /// Builds a new list on each call; BfdList is the only part of configData read directly,
        /// and the quantity-type keys come from configData through GetTransactionQtyType.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelTransCol = new List<ScreenLevelFunctionalityData>();
            #region Stock Ledger
            // With an empty BfdList nothing is added and an empty list is returned, so this must
            // run after GetSystemDefinedColumns.
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelTransCol = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData transStockLedger = new FTransStockLedgerData(0);
                // The first entry sets no ConditionName, and it is the only one of the two that
                // names a Rate column.
                transStockLedger.Key = new AutoScreenConfigData().GetTransactionQtyType(configData);
                transStockLedger.BarcodeId = AutoSR_TransCols.ProductId.ToString();
                transStockLedger.BarcodeIdTabName = FTabs.Body.ToString();
                transStockLedger.InputQty = AutoSR_TransCols.Qty.ToString();
                transStockLedger.InputQtyTabName = FTabs.Body.ToString();

                screenLevelTransCol.address = FTabs.Body.ToString();

                transStockLedger.BinId = AutoSR_TransCols.BinId.ToString();
                transStockLedger.TabId = StockLedgerTabIds._SalesTab5.ToString();
                transStockLedger.Rate = AutoSR_TransCols.Rate.ToString();
                transStockLedger.RateTabName = FTabs.Body.ToString();

                screenLevelTransCol._screenLevelStockLedgerList.Add(transStockLedger);
                _screenLevelTransCol.Add(screenLevelTransCol);

                ScreenLevelFunctionalityData screenLevelTransRow = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData transStockLedger1 = new FTransStockLedgerData(0);
                // The second entry applies only where PendingType equals _JobCardBill; the enum
                // goes through Convert.ToInt32 and then ToString, so ConditionValue holds its
                // integer as digits, not the member name. It posts under _PendingBillTab7 and sets
                // no Rate.
                transStockLedger1.ConditionName = FCols.PendingType.ToString();
                transStockLedger1.Condition = FConditions.Equal_To.ToString();
                transStockLedger1.ConditionValue = Convert.ToInt32(PendingType._JobCardBill).ToString();
                transStockLedger1.Key = new AutoSRScreenConfigData().GetTransactionQtyType(configData);
                transStockLedger1.BarcodeId = AutoSR_TransCols.ProductId.ToString();
                transStockLedger1.BarcodeIdTabName = FTabs.Body.ToString();
                transStockLedger1.InputQty = AutoSR_TransCols.Qty.ToString();
                transStockLedger1.InputQtyTabName = FTabs.Body.ToString();
                screenLevelTransRow.address = FTabs.Body.ToString();

                transStockLedger1.BinId = AutoSR_TransCols.BinId.ToString();
                transStockLedger1.TabId = StockLedgerTabIds._PendingBillTab7.ToString();
                screenLevelTransRow._screenLevelStockLedgerList.Add(transStockLedger1);
                _screenLevelTransCol.Add(screenLevelTransRow);
            }
            #endregion
            return _screenLevelTransCol;
        }
    }
}
