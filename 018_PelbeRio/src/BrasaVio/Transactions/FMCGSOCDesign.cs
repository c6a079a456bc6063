/*
 * Fills a caller-supplied FTransFeaturesData with the SOC screen layout. The layout is a 2x2 grid
 * of row heights and column widths, three header groups and one product grid. The groups are H0
 * for header fields, H1 for summary totals and H2 for option checks. Fields of all three header
 * groups go into the one shared HeaderColsList and are tied to their group only by a matching
 * address string; the grid keeps its own bodyColsList. The constructor's context-menu handler is
 * passed into both grid menu items. Some columns depend on session flags or on _zraHelp's
 * integration check, and Functionality adds no screen-level rules here.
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

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Layout builder for the SOC screen; GetSystemDefinedColumns does all the filling and
    /// Functionality returns an empty list.
    /// </summary>
    public class FMCGSOCDesign
    {
        /// <summary>
        /// Helper whose IntegrationTypeValidation result decides whether extra header and body
        /// columns are added; it is consulted twice in GetSystemDefinedColumns.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Context-menu handler handed to both grid menu items; it comes only from the constructor
        /// argument.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public FMCGSOCDesign(object obj)
        {
            // The as cast yields null instead of throwing when obj does not implement
            // IFContextMenu, so the menu items may receive a null handler.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// This method serves as a storehouse for predefined columns of the transaction, adding columns to the transaction as per its necessity.
        /// </summary>
        /// <param name="configData">The transaction configuration to fill <see cref="FTransFeaturesData"/></param>
        /// <returns>The filled transaction configuration <see cref="FTransFeaturesData"/></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Every later step appends to configData's lists without clearing them, so a
            // configData filled twice would hold each group, field and grid twice.
            configData.DefaultVS = "SOC";
            // Row 0 holds the header and summary groups and row 1 holds the product grid, so the
            // grid gets the taller row.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });

            // Column 0 holds the header and column 1 the summary; the grid spans both through
            // ColSpan 2 below.
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            #region Header

            // The header group sits in row 0, column 0, and is addressed as H0. Every header
            // field passes this address so it is placed in this group.
            HFD headerData = new HFD();
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            headerData.ColumnDefinitions = 0;
            headerData.address = FTabs.H0.ToString();

            // cbCount numbers the H0 fields from 1 in Add order: Date 1, Time 2, Branch 3,
            // Location 4, and so on up to RefBillDate at 20, Reason 21, Comments 22 and Remarks
            // 23.
            int cbCount = 0;
            configData.HeaderColsList.Add(new FIDate(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FITime(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++cbCount, address: headerData.address).colData);

            // When the integration check passes, the helper's exchange-rate columns are inserted
            // right after Branch and are given the current count, 3.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerData.address, cbCount));
            }

            configData.HeaderColsList.Add(new FMCGLocation(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++cbCount, address: headerData.address).colData);
            // The account field is limited to the SUNDRYDEBTORS group and gets false as its flag,
            // where the SO screen passes true.
            configData.HeaderColsList.Add(new FIAccount(++cbCount, headerData.address, false, (int)MstTypeGroups.SUNDRYDEBTORS).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++cbCount, address: headerData.address).colData);
            // The contra field is labelled "Purchase A/C" and limited to the PURCHASEACCOUNTS
            // group, and it also gets false as its flag.
            configData.HeaderColsList.Add(new FMCGContraAccount(++cbCount, headerData.address, false, "Purchase A/C", (int)MstTypeGroups.PURCHASEACCOUNTS).colData);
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
            // Reason and Comments appear on this screen only, so Remarks and every later header
            // field are numbered two higher than on the SO screen.
            configData.HeaderColsList.Add(new FMCGReason(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGComments(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++cbCount, address: headerData.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++cbCount, address: headerData.address).colData);

            // The group is added only after its fields; the fields themselves stay in
            // HeaderColsList.
            configData.HfdList.Add(headerData);

            #endregion 

            #region Summary

            HFD summaryData = new HFD();
            summaryData.RowDefinitions = 0;
            // ColumnDefinitions 1 with row 0 puts the summary beside the header in the narrower
            // right column.
            summaryData.ColumnDefinitions = 1;

            summaryData.GBName = "Summary";
            summaryData.address = FTabs.H1.ToString();
            // Each group keeps its own counter, so summary orders restart at 1 and run to 4
            // without clashing with the header's orders.
            int cbCountS = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++cbCountS, address: summaryData.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++cbCountS, address: summaryData.address).colData);
            configData.HfdList.Add(summaryData);

            #endregion

            #region  Special

            // The special group (H2) holds option check fields. It sets no grid row, column or
            // group name.
            HFD specialData = new HFD();
            specialData.address = FTabs.H2.ToString();
            int cbCountSp = 0;
            configData.HeaderColsList.Add(new FIInclusive(++cbCountSp, address: specialData.address).colData);
            // The attachment option is added only when DocumentStatus is set. Without it,
            // DoNotAppendQty is 2 and SendWhatsappmsg is 4; with it, they are 3 and 5.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++cbCountSp, address: specialData.address).colData);
            }
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++cbCountSp, address: specialData.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++cbCountSp, address: specialData.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++cbCountSp, address: specialData.address).colData);
            configData.HfdList.Add(specialData);
            #endregion

            #region  Body  

            // The product grid is a tab named "Products" at Body. RequiredFooter is 1, so the
            // grid has a footer row.
            BFD bodyData = new BFD();
            bodyData.TabName = "Products";
            bodyData.RequiredFooter = 1;
            bodyData.address = FTabs.Body.ToString();

            // This item keeps whatever header its constructor gives it; only the second item has
            // its header set.
            CustomMenuItem customMenuItems = new CustomMenuItem(_icontextMenu, "Delete");
            customMenuItems.address = bodyData.address;

            CustomMenuItem customMenuItems1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            customMenuItems1.address = bodyData.address;
            customMenuItems1.Header = "Delete Invalid Rows";

            // The grid gets exactly these two context-menu items, both carrying the Body address.
            bodyData._menuItemsList = new CustomMenuItem[2] { customMenuItems, customMenuItems1 };
            // Row 1 with ColSpan 2 stretches the grid across both grid columns under the header
            // and summary.
            bodyData.RowDefinitions = 1;
            bodyData.ColSpan = 2;

            int cbCountB = 0;
            // When aliases are enabled, the alias column comes first and is read-only, and every
            // later column's order rises by one.
            if (LoginUserOptions.EnableProductAlias)
            {
                TransColumnPropertiesData TCPD = new AccProductAlias(++cbCountB, bodyData.address).colData;
                TCPD.IsReadOnly = true;
                bodyData.bodyColsList.Add(TCPD);
            }
            // Product and batch are read-only on this screen, unlike on the SO screen where both
            // stay editable.
            TransColumnPropertiesData TransColumnPropertiesData = new FMCGFIProduct(++cbCountB, bodyData.address).colData;
            TransColumnPropertiesData.IsReadOnly = true;
            bodyData.bodyColsList.Add(TransColumnPropertiesData);

            TransColumnPropertiesData = new FMCGBatchNo(++cbCountB, bodyData.address).colData;
            TransColumnPropertiesData.IsReadOnly = true;
            bodyData.bodyColsList.Add(TransColumnPropertiesData);

            bodyData.bodyColsList.Add(new FMCGBatchBalQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIBaseUnit(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIProductHSN(++cbCountB, bodyData.address, false).colData);

            bodyData.bodyColsList.Add(new FMCGProductCF(++cbCountB, bodyData.address).colData);


            bodyData.bodyColsList.Add(new FPendingVNo(bodyData.bodyColsList.Count(), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingVNoDate(bodyData.bodyColsList.Count(), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillNo(bodyData.bodyColsList.Count(), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillDate(bodyData.bodyColsList.Count(), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingQty(bodyData.bodyColsList.Count(), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingBalanceQty(bodyData.bodyColsList.Count(), bodyData.address).colData);


            bodyData.bodyColsList.Add(new FMCGCQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGPQty(++cbCountB, bodyData.address).colData);
            bodyData.bodyColsList.Add(new FMCGQtyInBu(++cbCountB, bodyData.address).colData);
            // The combined total quantity column appears only on this screen; the SO screen has no
            // such column between QtyInBu and the rates.
            bodyData.bodyColsList.Add(new FMCGCPTotalQty(++cbCountB, bodyData.address).colData);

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
            bodyData.bodyColsList.Add(new FIGMD(bodyData.bodyColsList.Count(), bodyData.address).colData);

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
            // The helper's extra body columns are appended after Narration and receive the current
            // column list.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bodyData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyData.address, bodyData.bodyColsList));
            }

            // The finished grid is added only after all its columns and menu items are in place,
            // and the same configData object is returned.
            configData.BfdList.Add(bodyData);
            #endregion
            return configData;
        }
        /// <summary>
        /// Returns a new empty list and ignores configData, so this screen defines no pending
        /// rules.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
