/*
 * Builds the PDICR entry screen: a header group of document fields, and a Products body grid with
 * pending-voucher, rate, discount and tax columns. Functionality then attaches a stock-ledger link
 * to that grid. The IFContextMenu taken in the constructor is passed to the body grid's Delete and
 * DeleteInvalidRows menu items. GetSystemDefinedColumns fills and returns the configData it is
 * given, and Functionality reads BfdList from that same object, so it must run afterwards to
 * produce the stock link.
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

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_PDICRDesignUC
    {
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The `as` cast gives null when obj is not an IFContextMenu, and that value is then handed
        /// to both body menu items.
        /// </summary>
        public AutoSR_PDICRDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // Rows 0 and 1 get heights 40 and 60, and header labels are 100 wide; every list here
            // is appended to, not replaced.
            configData.DefaultVS = "PDICR";
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 60 });
            configData.HeaderLabelWidth = 100;
            #region Header & Group1
            HFD hfd = new HFD(0); hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            // ColSpan 2 is also used by the body group below, and i numbers the header columns
            // starting at 1.
            hfd.ColSpan = 2; hfd.address = FTabs.Header1.ToString(); int i = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, hfd.address, false).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++i, hfd.address).colData);
            // The account column, limited to the TradingCustomers group, is always built and
            // always uses up a number, but joins the header only for the POCPDI menu item. So tax
            // class is numbered 6 in every case, and for any other menu item number 5 is missing.
            TransColumnPropertiesData transColumn = new FIAccount(++i, hfd.address, true, Convert.ToInt32(MstTypeGroups.TradingCustomers)).colData;
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.POCPDI)))
            {
                configData.HeaderColsList.Add(transColumn);
            }
            // These settings go on the same column object after the conditional add; when the
            // column was not added they change nothing in the header list.
            transColumn.IsRequired = true;
            transColumn.Width = 410;
            TransColumnPropertiesData taxClasssId = new FITaxClass(++i, hfd.address).colData;
            configData.HeaderColsList.Add(taxClasssId);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfd.address).colData);
            TransColumnPropertiesData transCol = new FIRefBillNo(++i, hfd.address).colData;
            configData.HeaderColsList.Add(transCol);
            TransColumnPropertiesData transCol1 = new FIRefBillDate(++i, hfd.address).colData;
            configData.HeaderColsList.Add(transCol1);
            TransColumnPropertiesData transCol2 = new FIRemarks(++i, hfd.address).colData;
            configData.HeaderColsList.Add(transCol2);
            // Header numbering ends at 13 with Auto_WCDelete.
            configData.HeaderColsList.Add(new Auto_WCDelete(++i, hfd.address).colData);
            configData.HfdList.Add(hfd);

            #endregion
            #region Group2
            // The body group is BFD(1), beside header HFD(0). It requires a footer and sits at the
            // Body address, which Functionality also uses for its stock link.
            BFD bfd2 = new BFD(1);
            bfd2.TabName = "Products";
            bfd2.RequiredFooter = 1;
            bfd2.address = FTabs.Body.ToString();
            CustomMenuItem delete = new CustomMenuItem(_icontextMenu, "Delete");
            delete.address = bfd2.address;
            // Both menu items share the context menu and the body address; only the second is
            // given a display Header.
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd2.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            bfd2._menuItemsList = new CustomMenuItem[] { delete, deleteInvalidRows};
            bfd2.RowDefinitions = 1;
            bfd2.ColSpan = 2;
            // j starts again at 1 for the body, giving 25 numbered columns from WCReceived to
            // SINarration. Product, quantity and pending-voucher columns come before the rate,
            // discount and tax columns, which end with Net.
            int j = 0;
            bfd2.bodyColsList.Add(new AutoSR_WCReceived(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIProduct(++j, bfd2.address, true).colData);
            bfd2.bodyColsList.Add(new FIProductCode(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FIProductHSN(++j, bfd2.address, true).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIQty(++j, bfd2.address, false, true).colData);
            bfd2.bodyColsList.Add(new FPendingVNo(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FPendingVNoDate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FPendingRefBillNo(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FPendingRefBillDate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FPendingQty(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new FPendingBalanceQty(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIRate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_Gross(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIDiscRate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIDisc(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_GMD(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIAV(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SICGSTRate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_CGST(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SISGSTRate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SGST(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SIIGSTRate(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_IGST(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_Net(++j, bfd2.address).colData);
            bfd2.bodyColsList.Add(new AutoSR_SINarration(++j, bfd2.address).colData);
            configData.BfdList.Add(bfd2); 
            #endregion
            return configData;
        }
        /// <summary>
        /// Stock linkage is set up only when a body group exists. It reads product, quantity and
        /// bin from the Body grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            // Reads BfdList, so it returns one entry only after GetSystemDefinedColumns has added
            // the body group; with no body group the list comes back empty.
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevel = new ScreenLevelFunctionalityData((object)0);
                FTransStockLedgerData slfs = new FTransStockLedgerData(0);
                // The condition is PendingType EqualTo the integer value of AgainstDirectVoucher,
                // stored as a string.
                slfs.ConditionName = FCols.PendingType.ToString();
                slfs.Condition = FConditions.EqualTo.ToString();
                slfs.ConditionValue = Convert.ToInt32(PendingType.AgainstDirectVoucher).ToString();
                AutoSRScreenConfigData stockQty = new AutoSRScreenConfigData();
                // Key comes from AutoSRScreenConfigData.GetTransactionQtyType, which is given the
                // whole configData.
                slfs.Key = stockQty.GetTransactionQtyType(configData);
                // Product, quantity and bin are identified by column name; product and quantity
                // are tied to the Body tab explicitly, and the bin has no tab name set.
                slfs.BarcodeId = AutoSR_TransCols.ProductId.ToString();
                slfs.BarcodeIdTabName = FTabs.Body.ToString();
                slfs.InputQty = AutoSR_TransCols.Qty.ToString();
                slfs.InputQtyTabName = FTabs.Body.ToString();
                screenLevel.address = FTabs.Body.ToString();
                slfs.BinId = AutoSR_TransCols.BinId.ToString();
                slfs.TabId = StockLedgerTabIds.TransTabSlfs.ToString();
                // One stock-ledger entry, under TransTabSlfs, is attached to a screen-level entry
                // addressed to Body.
                screenLevel._screenLevelStockLedgerList.Add(slfs);
                screenLevelFunctionality.Add(screenLevel);
            }
            return screenLevelFunctionality;
        }
    }
}
