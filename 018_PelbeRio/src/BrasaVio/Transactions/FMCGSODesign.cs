/*
 * Fills a caller-supplied FTransFeaturesData with the layout of the SO screen, or of the PS screen
 * when constructed with the POS menu id. It uses the same grid, H0/H1/H2 header groups and Body
 * product grid as the SOC screen, with sales accounts, an extra payments total and a pay option.
 * The stored menu id switches DefaultVS, adds customer detail fields and a customer creation
 * option for POS, and makes Functionality skip the pending rule for POS. Functionality reads the
 * grid that GetSystemDefinedColumns has placed in BfdList. It therefore returns a rule only when
 * called on a configData that already holds a Body grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using TellaDex.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using CalveRel.ViewModels;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using ZenviRex.Controls;
using IFContextMenu = FI_TransDesigner.Rules.IFContextMenu;
using CustomMenuItem = FI_TransDesigner.Helpers.CustomMenuItem;
using FI_TransDesigner;
using Newtonsoft.Json;
using System.Data;

// ReSharper disable once CheckNamespace
namespace BrasaVio.Transactions
{
    /// <summary>
    /// Layout builder whose output depends on the menu id given at construction;
    /// GetSystemDefinedColumns fills the layout and Functionality derives the pending-stock rule
    /// from it.
    /// </summary>
    public class FMCGSODesign
    {
        /// <summary>
        /// Helper whose IntegrationTypeValidation result decides whether exchange-rate header
        /// columns and extra body columns are added.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Context-menu handler passed into both grid menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu id compared with MenuItemId.POS in four places: DefaultVS, the customer header
        /// fields, the customer creation option and the pending rule in Functionality.
        /// </summary>
        private int _menuItemId;
        public FMCGSODesign(object obj, int menuItemId)
        {
            // The as cast gives null instead of throwing when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
            _menuItemId = menuItemId;
        }
        /// <summary>
        /// This method serves as a storehouse for predefined columns of Sales Order transaction, adding columns to the transaction as per its necessity.
        /// </summary>
        /// <param name="configData">The transaction configuration to fill <see cref="FTransFeaturesData"/></param>
        /// <returns>The filled transaction configuration <see cref="FTransFeaturesData"/></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The enum value is converted to int to compare with the stored id; any id other than
            // POS takes the SO branch.
            if (_menuItemId == Convert.ToInt32(MenuItemId.POS))
            {
                configData.DefaultVS = "PS";
            }
            else
            {
                configData.DefaultVS = "SO";
            }
            // Row 0 holds the header and summary groups and row 1 holds the grid. Column widths 70
            // and 30 hold the header and summary side by side.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            #region Header

            HFD headerData = new HFD();
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            headerData.ColumnDefinitions = 0;
            headerData.address = FTabs.H0.ToString();

            // cbCount sets each header field's order within H0, starting at 1, so the order of
            // the Add calls is the display order.
            int cbCount = 0;
            configData.HeaderColsList.Add(new FIDate(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FITime(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++cbCount, address: headerData.address).colData);
            // When the integration check passes, the helper's exchange-rate columns are placed
            // after Branch and are given the current count, 3.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerData.address, cbCount));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++cbCount, address: headerData.address).colData);
            // The account field is limited to SUNDRYDEBTORS and gets true as its flag, where the
            // SOC screen passes false.
            configData.HeaderColsList.Add(new FIAccount(++cbCount, headerData.address, true, (int)MstTypeGroups.SUNDRYDEBTORS).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++cbCount, address: headerData.address).colData);
            // The contra field is labelled "Sales A/C" and limited to the SALESACCOUNTS group.
            configData.HeaderColsList.Add(new FMCGContraAccount(++cbCount, headerData.address, true, "Sales A/C", (int)MstTypeGroups.SALESACCOUNTS).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++cbCount, address: headerData.address).colData);
            // For POS the eight customer fields take orders 21 to 28 after RefBillDate at 20, so
            // Remarks becomes 29 instead of 21 and the later header fields shift by eight.
            if (_menuItemId == Convert.ToInt32(MenuItemId.POS))
            {
                configData.HeaderColsList.Add(new FMCGCustomerId(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustName(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustMobileNo(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustAddress1(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustAddress2(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustAddress3(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustGSTN(++cbCount, address: headerData.address).colData);
                configData.HeaderColsList.Add(new FMCGCustState(++cbCount, address: headerData.address).colData);
            }

            // Remarks and the fields after it come last in H0 for both POS and SO.
            configData.HeaderColsList.Add(new FIRemarks(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++cbCount, address: headerData.address).colData);

            // Header fields stay in HeaderColsList and are tied to the header group only through
            // the shared H0 address.
            configData.HfdList.Add(headerData);

            #endregion 

            #region Summary

            HFD summaryData = new HFD();
            summaryData.RowDefinitions = 0;
            summaryData.ColumnDefinitions = 1;

            summaryData.GBName = "Summary";
            // The summary uses address H1. Its fields must use the same address to
            // land in this group.
            summaryData.address = FTabs.H1.ToString();
            // The summary counter restarts at 1 for the H1 group.
            int cbCountS = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++cbCountS, address: summaryData.address).colData);
            // Payments is a fifth summary field, added after BillValue; the SOC screen stops at
            // BillValue.
            configData.HeaderColsList.Add(new FIPayments(++cbCountS, address: summaryData.address).colData);
            configData.HfdList.Add(summaryData);

            #endregion

            #region  Special

            // Option check fields go in the H2 group. The pay option is first, so every later
            // option's order is one higher than on the other order screen.
            HFD specialData = new HFD();
            specialData.address = FTabs.H2.ToString();
            int cbCountSp = 0;
            configData.HeaderColsList.Add(new FIPay(++cbCountSp, address: specialData.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++cbCountSp, address: specialData.address).colData);
            // The attachment option is added only when DocumentStatus is set, and every later
            // option's order moves up by one when it is present.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++cbCountSp, address: specialData.address).colData);
            }
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++cbCountSp, address: specialData.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++cbCountSp, address: specialData.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++cbCountSp, address: specialData.address).colData);
            // The customer creation option is the last H2 option and is added only for POS. Its
            // order is 6 without the attachment option and 7 with it.
            if (_menuItemId == Convert.ToInt32(MenuItemId.POS))
            {
                configData.HeaderColsList.Add(new FICustomerCreation(++cbCountSp, address: specialData.address).colData);
            }
            configData.HfdList.Add(specialData);
            #endregion

            #region  Body  

            // The product grid is at Body. Functionality looks for this same address, so the two
            // must stay equal.
            BFD bodyData = new BFD();
            bodyData.TabName = "Products";
            bodyData.RequiredFooter = 1;
            bodyData.address = FTabs.Body.ToString();

            // Delete keeps its constructor-given header; only the second item is given an explicit
            // header below.
            CustomMenuItem customMenuItems = new CustomMenuItem(_icontextMenu, "Delete");
            customMenuItems.address = bodyData.address;

            CustomMenuItem customMenuItems1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            customMenuItems1.address = bodyData.address;
            customMenuItems1.Header = "Delete Invalid Rows";

            // Both context-menu items carry the Body address so they act on the product grid.
            bodyData._menuItemsList = new CustomMenuItem[2] { customMenuItems, customMenuItems1 };
            bodyData.RowDefinitions = 1;
            // The grid spans 3 columns here where the SOC screen uses 2. It also asks for a
            // default row, which the SOC screen does not set.
            bodyData.ColSpan = 3;
            bodyData.RequiredDefaultRow = 1;

            int cbCountB = 0;   
            // The alias column is added first when enabled and stays editable here; the SOC screen
            // marks it read-only.
            if (LoginUserOptions.EnableProductAlias)
            {
                bodyData.bodyColsList.Add(new AccProductAlias(++cbCountB, bodyData.address).colData);
            }
            // Product and batch are left editable on this screen.
            bodyData.bodyColsList.Add(new FMCGFIProduct(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGBatchNo(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGBatchBalQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIBaseUnit(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIProductHSN(++cbCountB, bodyData.address, false).colData);

            bodyData.bodyColsList.Add(new FMCGProductCF(++cbCountB, bodyData.address).colData);
            // The pending columns are numbered by advancing cbCountB like the rest of the grid.
            // Without an alias column they take 7 to 12, and CQty then gets 13.
            bodyData.bodyColsList.Add(new FPendingVNo(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingVNoDate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillNo(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillDate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingBalanceQty(++cbCountB, bodyData.address).colData);


            // No combined total quantity column follows QtyInBu on this screen.
            bodyData.bodyColsList.Add(new FMCGCQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGPQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGQtyInBu(++cbCountB, bodyData.address).colData);

            bodyData.bodyColsList.Add(new FMCGCRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGPRate(++cbCountB, bodyData.address, false).colData);
            bodyData.bodyColsList.Add(new FMCGGross(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGMRP(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGMRPAmount(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new DiscRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new Disc(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new AddlDiscRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new AddlDisc(++cbCountB, bodyData.address).colData);

            bodyData.bodyColsList.Add(new FMCGTransMFGDate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGTransExpDate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIGMD(++cbCountB, bodyData.address).colData);

            bodyData.bodyColsList.Add(new AV(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new CGSTRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FICGST(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new SGSTRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FISGST(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new IGSTRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIIGST(++cbCountB, bodyData.address).colData);

            bodyData.bodyColsList.Add(new FMCGCessRate(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGCess(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGCessPer1KQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGCessPer1KAmount(++cbCountB, bodyData.address).colData);

            bodyData.bodyColsList.Add(new FINet(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGFINarration(++cbCountB, bodyData.address).colData);

            // The helper's extra body columns come last, after Narration, and receive the current
            // column list.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bodyData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyData.address, bodyData.bodyColsList));
            }

            // The grid is added to BfdList only after its columns are complete; Functionality
            // later finds it there by address.
            configData.BfdList.Add(bodyData);
            #endregion
            return configData;
        }
        /// <summary>
        /// Builds screen-level rules from configData's grids, so GetSystemDefinedColumns must have
        /// run on the same configData first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> SLFD = new List<ScreenLevelFunctionalityData>();

            // POS gets no pending rule and receives an empty list.
            if (_menuItemId != Convert.ToInt32(MenuItemId.POS))
            {
                // Finds the grid by its Body address. If no grid has that address, nothing is
                // added and the list comes back empty.
                var bfddata = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
                // Only the first matching grid is used, even if several grids share the Body
                // address.
                if (bfddata != null && (bfddata.Count() > 0))
                {
                    // One pending rule is defined. It is scoped by BranchId, keyed on FIProductId
                    // and BatchId in the grid, and measured in QtyInBU, with type InStockBC.
                    TransPendingsData transPendings = new TransPendingsData();
                    transPendings.PendingBranch = FCols.BranchId.ToString();
                    transPendings.PendingBase = FCols.FIProductId.ToString();
                    transPendings.PendingBaseAddress = FTabs.Body.ToString();
                    transPendings.PendingItem = FMCGCols.BatchId.ToString();
                    transPendings.PendingItemAddress = FTabs.Body.ToString();
                    transPendings.PendingValue = FMCGCols.QtyInBU.ToString();
                    transPendings.PendingType = Convert.ToInt32(PendingType.InStockBC);
                    ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData();
                    // The rule takes the address of the grid actually found rather than a fixed
                    // constant.
                    screenLevelFunctionalityData.address = bfddata[0].address;
                    screenLevelFunctionalityData._screenLevelPendingsList.Add(transPendings);
                    SLFD.Add(screenLevelFunctionalityData);
                }
            }
            // Holds at most one entry: none for POS or when no Body grid exists, otherwise the
            // single in-stock rule.
            return SLFD;
        }
    }
}
