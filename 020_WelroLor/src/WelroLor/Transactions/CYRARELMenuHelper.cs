/*
 * Maps a menu entry to the WPF user control that serves it, and runs a few sales maintenance
 * actions on the control for a given menu item id. GetUCData handles transaction screens. It first
 * routes user-defined transactions by the sub-module of their base menu item, then picks a control
 * by id in one large switch, and tells the host through its out parameter which view type to use.
 * GetOthersUCData does the same for report, settings and utility screens, building a report design
 * before the control for report entries. The three Adhoc methods show no screen: each builds the
 * control for the id, forwards the delete or reposting call to it and returns that call's int
 * result, or 0 when the id has no case.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Reports;
using WelroLor.Transactions.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Has no fields, so a default instance serves every call and the methods can be called in any
    /// order.
    /// </summary>
    public struct CYRARELMenuHelper
    {
        /// <summary>
        /// Returns null when neither the sub-module routing nor the switch finds a match.
        /// screenViewType is then left at Search_Display, so callers must check the control for
        /// null rather than the view type.
        /// </summary>
        public System.Windows.Controls.UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuItemId;
            // Search_Display is the default for every result, including the sub-module returns;
            // only the RGFSPOS, Barcodes and FusilRetailPOS cases change it to Details_View.
            screenViewType = Enums.ScreenViewType.Search_Display.ToString();

            // menuItemId starts as the entry's own id. It is replaced by the base id only for
            // derived entries that are not user transactions.
            menuItemId = userMenuItemData.MenuItemId;
            // A positive BaseMenuItemId marks an entry derived from another menu item. A zero or
            // negative value skips straight to the switch with the entry's own id.
            if (userMenuItemData.BaseMenuItemId > 0)
            {
                // User transactions are resolved through the base item's sub-module. If the
                // sub-module matches none of the listed names, nothing returns here and the switch
                // runs on the user entry's own MenuItemId, not on the base id.
                if (userMenuItemData.UserTransaction)
                {
                    string subModule = string.Empty;
                    MenuListHelper menuListHelper = new MenuListHelper();
                    // Looks up the base item's menu data, passing its id as a string.
                    FusilMenuItemData transMenu = menuListHelper.GetTransLandevelMenuItemDataByMenuItemId(userMenuItemData.BaseMenuItemId.ToString());
                    // If no menu data is found, subModule stays empty, so no sub-module test below
                    // matches and control falls through to the switch.
                    if (transMenu != null)
                    {
                        subModule = transMenu.SubModule;
                    }
                    // string.Equals here is an ordinal, case-sensitive match, so "inventory" would
                    // not route here. All four sub-modules share the purchase master transaction.
                    if (subModule.Equals("Inventory") || subModule.Equals("Purchase") || subModule.Equals("Production") || subModule.Equals("Procurement"))
                    {
                        return new CYRARELPurchaseMasterTransaction(userMenuItemData);
                    }
                    else if (subModule.Equals("Sales"))
                    {
                        // Among Sales user transactions, only base item 8330 gets
                        // CYRARELSalesInvoicesUC. Every other Sales base item gets the generic
                        // sales master transaction.
                        if (userMenuItemData.BaseMenuItemId == (int)MenuItemId.CYRARELSalesInvoices)
                        {
                            return new CYRARELSalesInvoicesUC(userMenuItemData);
                        }
                        else
                        {
                            return new CYRARELSalesMasterTransaction(userMenuItemData);
                        }
                    }
                }
                else
                {
                    // Non-user derived entries reuse the base item's screen. For example, an entry
                    // whose BaseMenuItemId is CYRARELPurchaseOrders gets CYRARELPurchaseOrdersUC,
                    // whatever its own MenuItemId is.
                    menuItemId = userMenuItemData.BaseMenuItemId;
                }
            }
            // Each case builds its control from the full userMenuItemData, so a derived entry
            // dispatched by its base id still passes its own menu data to the control.
            switch (menuItemId)
            {
                // The inventory, purchase and production ids below are reached directly or through
                // non-user derived entries. User transactions in those sub-modules have already
                // returned CYRARELPurchaseMasterTransaction above.
                case (int)MenuItemId.CYRARELOpeningStock:
                    using (CYRARELPurchaseVoucherUC purchaseVoucherDetailUc = new CYRARELPurchaseVoucherUC(userMenuItemData))
                    {
                        return purchaseVoucherDetailUc;
                    }

                case (int)MenuItemId.CYRARELExcess:
                    using (CYRARELExcessUC excessDetailUc = new CYRARELExcessUC(userMenuItemData))
                    {
                        return excessDetailUc;
                    }

                case (int)MenuItemId.CYRARELShortages:
                    using (CYRARELShortagesUC shortagesDetailUc = new CYRARELShortagesUC(userMenuItemData))
                    {
                        return shortagesDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockTransfers:
                    using (CYRARELStockTransfersUC stockTransfersDetailUc = new CYRARELStockTransfersUC(userMenuItemData))
                    {
                        return stockTransfersDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockTransferToBranch:
                    using (CYRARELStockTransferToBranchUC stockTransfersToBranchDetailUc = new CYRARELStockTransferToBranchUC(userMenuItemData))
                    {
                        return stockTransfersToBranchDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockReceivedFromBranch:
                    using (CYRARELStockReceivedFromBranchUC stockReceviedFromBranchDetailUc = new CYRARELStockReceivedFromBranchUC(userMenuItemData))
                    {
                        return stockReceviedFromBranchDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockTransferToBin:
                    using (CYRARELStockTransferToBinUC stockTransfersToBinDetailUc = new CYRARELStockTransferToBinUC(userMenuItemData))
                    {
                        return stockTransfersToBinDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockReceivedFromBin:
                    using (CYRARELStockReceivedFromBinUC stockReceivedFromBinDetailUc = new CYRARELStockReceivedFromBinUC(userMenuItemData))
                    {
                        return stockReceivedFromBinDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockPlanning:
                    using (CYRARELStockPlanningUC stockPlanningMasterDetailUc = new CYRARELStockPlanningUC(userMenuItemData))
                    {
                        return stockPlanningMasterDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockAuditExecution:
                    using (CYRARELStockAuditExecutionUC stockAuditExecutionDetailUc = new CYRARELStockAuditExecutionUC(userMenuItemData))
                    {
                        return stockAuditExecutionDetailUc;
                    }

                case (int)MenuItemId.CYRARELStockAudit:
                    using (CYRARELStockAuditUC stockAuditDetailUc = new CYRARELStockAuditUC(userMenuItemData))
                    {
                        return stockAuditDetailUc;
                    }

                case (int)MenuItemId.CYRARELSimpleProduction:
                    using (var simpleProductionDetailUc = new CYRARELSimpleProductionUC(userMenuItemData))
                    {
                        return simpleProductionDetailUc;
                    }

                case (int)MenuItemId.CYRARELDirectTransportReceipts:
                    using (CYRARELDirectLorryReceiptsUC DirectlorryReceiptsDetailUc = new CYRARELDirectLorryReceiptsUC(userMenuItemData))
                    {
                        return DirectlorryReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchaseVoucherWithoutInventory:
                    using (CYRARELPurchaseVoucherWithoutInventoryUC PurchaseVoucherWithoutInventoryDetailUc = new CYRARELPurchaseVoucherWithoutInventoryUC(userMenuItemData))
                    {
                        return PurchaseVoucherWithoutInventoryDetailUc;
                    }

                case (int)MenuItemId.CYRARELTransportReceipts:
                    using (CYRARELLorryReceiptsUC lorryReceiptsDetailUc = new CYRARELLorryReceiptsUC(userMenuItemData))
                    {
                        return lorryReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRARELTransportReceiptsApproval:
                    using (CYRARELLorryReceiptApprovalUC lorryReceiptApprovalDetailUc = new CYRARELLorryReceiptApprovalUC(userMenuItemData))
                    {
                        return lorryReceiptApprovalDetailUc;
                    }

                case (int)MenuItemId.CYRARELTransportParcelReceipts:
                    using (CYRARELLorryReceiptsReceiveUC lorryReceiptReceiveDetailUc = new CYRARELLorryReceiptsReceiveUC(userMenuItemData))
                    {
                        return lorryReceiptReceiveDetailUc;
                    }

                // RGFTRMRN and CYRARELMaterialReceipts both open CYRARELMaterialReceiptsUC.
                case (int)MenuItemId.RGFTRMRN:
                    using (CYRARELMaterialReceiptsUC materialReceiptsDetailUc = new CYRARELMaterialReceiptsUC(userMenuItemData))
                    {
                        return materialReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchaseOrders:
                    using (CYRARELPurchaseOrdersUC purchaseOrdersDetailUc = new CYRARELPurchaseOrdersUC(userMenuItemData))
                    {
                        return purchaseOrdersDetailUc;
                    }

                case (int)MenuItemId.CYRARELMaterialReceipts:
                    using (CYRARELMaterialReceiptsUC materialReceiptsDetailUc = new CYRARELMaterialReceiptsUC(userMenuItemData))
                    {
                        return materialReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchaseVouchersAgainstMaterialReceipts:
                    // 8241, 8289 and 8290 all open CYRARELPurchaseVoucherUC. Any difference
                    // between them comes from userMenuItemData.
                    using (CYRARELPurchaseVoucherUC directPurchaseVoucherDetailUc = new CYRARELPurchaseVoucherUC(userMenuItemData))
                    {
                        return directPurchaseVoucherDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchseVoucher:
                    using (CYRARELPurchaseVoucherUC PurchaseVoucherDetailUc = new CYRARELPurchaseVoucherUC(userMenuItemData))
                    {
                        return PurchaseVoucherDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchaseOrdersCancellation:
                    using (CYRARELPurchaseOrdersCancellationUC purchaseOrderCancellationDetailUc = new CYRARELPurchaseOrdersCancellationUC(userMenuItemData))
                    {
                        return purchaseOrderCancellationDetailUc;
                    }

                case (int)MenuItemId.CYRARELMaterialReturns:
                    using (CYRARELMaterialReturnsUC materialReturnsDetailUc = new CYRARELMaterialReturnsUC(userMenuItemData))
                    {
                        return materialReturnsDetailUc;
                    }

                case (int)MenuItemId.CYRARELPurchaseReturns:
                    using (CYRARELPurchaseReturnsUC purchaseReturnDetailUc = new CYRARELPurchaseReturnsUC(userMenuItemData))
                    {
                        return purchaseReturnDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_ProductionPlanning:
                    using (CYRARELProductionPlanningUC productionPlanningDetailUc = new CYRARELProductionPlanningUC(userMenuItemData))
                    {
                        return productionPlanningDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_ProductionIndent:
                    using (CYRARELProductionIndentUC productionIndentDetailUc = new CYRARELProductionIndentUC(userMenuItemData))
                    {
                        return productionIndentDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_IssuesToProduction:
                    using (CYRARELIssuesToProductionUC issuesToProductionDetailUc = new CYRARELIssuesToProductionUC(userMenuItemData))
                    {
                        return issuesToProductionDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_AdditionalIssuesAndDamageReceiptsForProduction:
                    using (CYRARELAddlIssuesAndDamageReceiptsUC additionalIssuesAndDamageReceiptsDetailUc = new CYRARELAddlIssuesAndDamageReceiptsUC(userMenuItemData))
                    {
                        return additionalIssuesAndDamageReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_ReceiptsFromProduction:
                    using (CYRARELReceiptsFromProductionUC receiptsFromProductionDetailUc = new CYRARELReceiptsFromProductionUC(userMenuItemData))
                    {
                        return receiptsFromProductionDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_FinishedGoodReceipts:
                    using (CYRARELFinishedGoodReceiptsUC finishedGoodReceiptsDetailUc = new CYRARELFinishedGoodReceiptsUC(userMenuItemData))
                    {
                        return finishedGoodReceiptsDetailUc;
                    }

                case (int)MenuItemId.CYRAREL_Production_ProductionClosing:
                    using (CYRARELProductionClosingUC productionClosingDetailUc = new CYRARELProductionClosingUC(userMenuItemData))
                    {
                        return productionClosingDetailUc;
                    }

                // The sales ids below serve direct and non-user derived entries. Sales user
                // transactions have already returned one of the two sales controls above.
                case (int)MenuItemId.CYRARELProformaSales:
                    using (CYRARELSalesOrdersUC salesOrdersDetailUc = new CYRARELSalesOrdersUC(userMenuItemData))
                    {
                        return salesOrdersDetailUc;
                    }

                // 8323 and 8326 share CYRARELSalesOrdersUC.
                case (int)MenuItemId.CYRARELSalesOrders:
                    using (CYRARELSalesOrdersUC salesOrdersDetailUc = new CYRARELSalesOrdersUC(userMenuItemData))
                    {
                        return salesOrdersDetailUc;
                    }

                case (int)MenuItemId.CYRARELDeliveries:
                    using (CYRARELDeliveriesUC deliveriesDetailUc = new CYRARELDeliveriesUC(userMenuItemData))
                    {
                        return deliveriesDetailUc;
                    }

                case (int)MenuItemId.RGFPOSAgainstDeliveries:
                    // 8329 and 8330 share CYRARELSalesInvoicesUC. 8330 also reaches this control
                    // through the Sales sub-module branch above.
                    using (CYRARELSalesInvoicesUC salesInvoicesDetailUc = new CYRARELSalesInvoicesUC(userMenuItemData))
                    {
                        return salesInvoicesDetailUc;
                    }

                case (int)MenuItemId.CYRARELSalesInvoices:
                    using (CYRARELSalesInvoicesUC salesInvoicesDetailUc = new CYRARELSalesInvoicesUC(userMenuItemData))
                    {
                        return salesInvoicesDetailUc;
                    }

                case (int)MenuItemId.CYRARELDeliveriesAgainstPOS:
                    using (CYRARELDeliveriesAgainstPOSUC deliveryOPsDetailUc = new CYRARELDeliveriesAgainstPOSUC(userMenuItemData))
                    {
                        return deliveryOPsDetailUc;
                    }

                case (int)MenuItemId.CYRARELSalesOrdersCancellation:
                    using (CYRARELSalesOrdersCancellationUC salesOrdersCancellationUc = new CYRARELSalesOrdersCancellationUC(userMenuItemData))
                    {
                        return salesOrdersCancellationUc;
                    }

                case (int)MenuItemId.CYRARELDeliveryReturns:

                    using (CYRARELDeliveryReturnsUC deliveryReturnsDetailUc = new CYRARELDeliveryReturnsUC(userMenuItemData))
                    {
                        return deliveryReturnsDetailUc;
                    }

                // Point-of-sale configuration screens open in Details_View. The view type is set
                // before the control is built.
                case (int)MenuItemId.RGFSPOS:
                    screenViewType = Enums.ScreenViewType.Details_View.ToString();
                    using (RGFSPOSConfigUC poescol = new RGFSPOSConfigUC(userMenuItemData))
                    {
                        return poescol;
                    }
                case (int)MenuItemId.CYRARELSalesReturns:
                    using (CYRARELSalesReturnsUC salesReturnsDetailUc = new CYRARELSalesReturnsUC(userMenuItemData))
                    {
                        return salesReturnsDetailUc;
                    }
                // Returns against POS use POSReturnsAgainstPOSUC, not the CYRARELSalesReturnsUC of
                // the previous case.
                case (int)MenuItemId.RGFPOSReturnsAgainstPOS:
                    using (POSReturnsAgainstPOSUC salesReturnsDetailUc = new POSReturnsAgainstPOSUC(userMenuItemData))
                    {
                        return salesReturnsDetailUc;
                    }

                case (int)MenuItemId.CYRARELCardAndUPISettlements:
                    using (CYRARELCardAndUPISettlementUC cardAndUPISettlementUc = new CYRARELCardAndUPISettlementUC(userMenuItemData))
                    {
                        return cardAndUPISettlementUc;
                    }
                case (int)MenuItemId.CYRARELBarcodes:
                    // Passes false to the barcode master control. GetOthersUCData opens the same
                    // control with true for its main-server batch or barcode entry.
                    using (BarcodeMstUC barcodeMstUC = new BarcodeMstUC(userMenuItemData, false)) { screenViewType = Enums.ScreenViewType.Details_View.ToString(); return barcodeMstUC; }


                case (int)MenuItemId.CYRARELFusilRetailPOS:
                    screenViewType = Enums.ScreenViewType.Details_View.ToString();
                    using (RichPOSConfigUC poescol = new RichPOSConfigUC(userMenuItemData))
                    {
                        return poescol;
                    }
                // Procurement user transactions have already been routed to
                // CYRARELPurchaseMasterTransaction above, so these procurement cases serve direct
                // and non-user derived entries.
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseIndent:
                    using (CYRAREL_Procur_PurchaseIndentUC purchaseIndentDtailUc = new CYRAREL_Procur_PurchaseIndentUC(userMenuItemData))
                    {
                        return purchaseIndentDtailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseIndentAuthorizations:
                    using (CYRAREL_Procur_PurchaseIndentAuthorizationsUC purchaseIndentAuthorizationDtailUc = new CYRAREL_Procur_PurchaseIndentAuthorizationsUC(userMenuItemData))
                    {
                        return purchaseIndentAuthorizationDtailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseIndentAuthClose:
                    using (CYRAREL_Procur_PurchaseIndentAuthCloseUC purchaseIndentAuthCloseDtailUc = new CYRAREL_Procur_PurchaseIndentAuthCloseUC(userMenuItemData))
                    {
                        return purchaseIndentAuthCloseDtailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseIndentClose:
                    using (CYRAREL_Procur_PurchaseIndentCloseUC purchaseIndentCloseDtailUc = new CYRAREL_Procur_PurchaseIndentCloseUC(userMenuItemData))
                    {
                        return purchaseIndentCloseDtailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseEnquiry:
                    using (CYRAREL_Procur_PurchaseEnquiryUC purchaseEnquiryDetailUc = new CYRAREL_Procur_PurchaseEnquiryUC(userMenuItemData))
                    {
                        return purchaseEnquiryDetailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseEnquiryAuthorizations:
                    using (CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC purchaseEnquiryAuthDetailUc = new CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC(userMenuItemData))
                    {
                        return purchaseEnquiryAuthDetailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseQuotation:
                    using (CYRAREL_Procur_PurchaseQuotationUC purchaseEnquiryDetailUc = new CYRAREL_Procur_PurchaseQuotationUC(userMenuItemData))
                    {
                        return purchaseEnquiryDetailUc;
                    }
                case (int)MenuItemId.CYRAREL_Procurement_PurchaseQuotationAuthorizations:
                    using (CYRAREL_Procur_PurchaseQuotationAuthorizationsUC purchaseEnquiryAuthDetailUc = new CYRAREL_Procur_PurchaseQuotationAuthorizationsUC(userMenuItemData))
                    {
                        return purchaseEnquiryAuthDetailUc;
                    }
                // Ids with no case end here and return null. This includes user transactions whose
                // sub-module matched nothing and whose own id has no case.
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Switches on the entry's own MenuItemId only; unlike GetUCData, BaseMenuItemId is never
        /// consulted. Returns null with an empty screenViewType for ids that have no case.
        /// </summary>
        public System.Windows.Controls.UserControl GetOthersUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            // Starts empty rather than Search_Display because every case sets its own view type.
            // An empty value therefore comes back only together with a null control.
            screenViewType = string.Empty;
            switch (userMenuItemData.MenuItemId)
            {
                case (int)MenuItemId.CYRARELStockSearchReport:
                    // Report screens use the Others view type and receive both the menu item id
                    // and a ReportDesign built for that same id.
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int menuId = userMenuItemData.MenuItemId;
                    // menuId is the same value as userMenuItemData.MenuItemId, so the control's id
                    // and the design's id always agree.
                    ReportDesign design = new StockSearchReportDesign().ReportDesign(userMenuItemData.MenuItemId);

                    using (StockSearchReportUC stockSearchReportUc = new StockSearchReportUC(menuId, design, userMenuItemData))
                    {
                        return stockSearchReportUc;
                    }
                case (int)MenuItemId.CYRARELRateConversion:
                    screenViewType = Enums.ScreenViewType.Details_View.ToString();
                    // Settings and utility screens open in Details_View and skip the report design
                    // step.
                    return new CYRARELRateConversionUC(userMenuItemData);

                case (int)MenuItemId.CYRAREL_CurrentStockRegenration:
                    screenViewType = Enums.ScreenViewType.Details_View.ToString();
                    return new CYRARELCurrentStockRegeneration(userMenuItemData);

                case (int)MenuItemId.CYRARELSettings:
                    screenViewType = Enums.ScreenViewType.Details_View.ToString();
                    return new CYRARELSettingsUC(userMenuItemData);

                case (int)MenuItemId.CYRARELAdhocSales:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int invPostingMenuId = userMenuItemData.MenuItemId;
                    ReportDesign designs = new AdhocSalesDesign().ReportDesign(userMenuItemData.MenuItemId);

                    // AdhocSalesUC gets only the id and the design, not userMenuItemData, unlike
                    // the other report controls here.
                    using (AdhocSalesUC AdhocSalesUC = new AdhocSalesUC(invPostingMenuId, designs))
                    {
                        return AdhocSalesUC;
                    }
                case (int)MenuItemId.CYRARELAdhocReposting:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int salesRepostingMenuId = userMenuItemData.MenuItemId;
                    ReportDesign salesRepostingDesign = new AdhocSalesRepostingDesign().ReportDesign(userMenuItemData.MenuItemId);

                    // Both reposting controls get false as their third argument. The line-wise
                    // case differs only in the design and control classes it uses.
                    using (AdhocSalesRepostingUC adhocSalesRepostingUc = new AdhocSalesRepostingUC(salesRepostingMenuId, salesRepostingDesign, false, userMenuItemData))
                    {
                        return adhocSalesRepostingUc;
                    }
                case (int)MenuItemId.CYRARELLineWiseAdhocReposting:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int lineWiseSalesRepostingMenuId = userMenuItemData.MenuItemId;
                    ReportDesign lineWiseSalesRepostingDesign = new LineWiseAdhocSalesRepostingDesign().ReportDesign(userMenuItemData.MenuItemId);

                    using (LineWiseAdhocSalesRepostingUC adhocSalesRepostingUc = new LineWiseAdhocSalesRepostingUC(lineWiseSalesRepostingMenuId, lineWiseSalesRepostingDesign, false, userMenuItemData))
                    {
                        return adhocSalesRepostingUc;
                    }
                case (int)MenuItemId.CYRARELCreateBatchOrBarcodeMasterDataInMainServer:
                    // This is the same barcode master control that the Barcodes case in GetUCData
                    // opens, but with true.
                    using (BarcodeMstUC barcodeMstUC = new BarcodeMstUC(userMenuItemData, true)) { screenViewType = Enums.ScreenViewType.Details_View.ToString(); return barcodeMstUC; }
                case (int)MenuItemId.CYRARELSchemes:
                    using (CYRARELSchemesUC schemesUC = new CYRARELSchemesUC(userMenuItemData)) { screenViewType = Enums.ScreenViewType.Details_View.ToString(); return schemesUC; }

                case (int)MenuItemId.CYRARELPendingHoldedTransactionsReport:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int PendingHoldedMenuId = userMenuItemData.MenuItemId;
                    // The design object is built first and its ReportDesign is called inline in
                    // the control's constructor arguments. The next three report cases follow the
                    // same pattern.
                    WelroLor.Transactions.Reports.CYRARELPendingHoldedTransactionsReportDesign PendingHoldedDesign = new WelroLor.Transactions.Reports.CYRARELPendingHoldedTransactionsReportDesign();

                    using (WelroLor.Transactions.Reports.CYRARELPendingHoldedTransactionsReportUC adhocSalesRepostingUc = new WelroLor.Transactions.Reports.CYRARELPendingHoldedTransactionsReportUC(PendingHoldedMenuId, PendingHoldedDesign.ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                    {
                        return adhocSalesRepostingUc;
                    }
                case (int)MenuItemId.CYRARELVoidStockReport:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int VoidSalesMenuId = userMenuItemData.MenuItemId;
                    WelroLor.Transactions.Reports.CYRARELVoidSalesReportDesign CYRARELVoidSalesReportDesign = new WelroLor.Transactions.Reports.CYRARELVoidSalesReportDesign();

                    using (WelroLor.Transactions.Reports.CYRARELVoidSalesReportUC vsRepUC = new WelroLor.Transactions.Reports.CYRARELVoidSalesReportUC(VoidSalesMenuId, CYRARELVoidSalesReportDesign.ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                    {
                        return vsRepUC;
                    }
                case (int)MenuItemId.CYRARELDetailedBarcodeHistoryReport:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int DetailedBarcodeHistoryMenuId = userMenuItemData.MenuItemId;
                    WelroLor.Transactions.Reports.CYRARELDetailedBarcodeHistoryDesign CYRARELDetailedBarcodeHistorysReportDesign = new WelroLor.Transactions.Reports.CYRARELDetailedBarcodeHistoryDesign();

                    using (WelroLor.Transactions.Reports.CYRARELDetailedBarcodeHistoryReportUC barcodeRepUC = new WelroLor.Transactions.Reports.CYRARELDetailedBarcodeHistoryReportUC(DetailedBarcodeHistoryMenuId, CYRARELDetailedBarcodeHistorysReportDesign.ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                    {
                        return barcodeRepUC;
                    }
                case (int)MenuItemId.CYRARELBinWiseCurrentStockBalancesReport:
                    screenViewType = Enums.ScreenViewType.Others.ToString();
                    int binsWiseCurrStockBalMenuId = userMenuItemData.MenuItemId;
                    WelroLor.Transactions.Reports.CYRARELBinsWiseCurrentStockBalancesDesign CYRARELBinsWiseCurrentStockBalancesReportDesign = new WelroLor.Transactions.Reports.CYRARELBinsWiseCurrentStockBalancesDesign();

                    using (WelroLor.Transactions.Reports.RGFRGFBinsWiseCurrentStockBalancesReportUC binWiseCurrStockBalRepUC = new WelroLor.Transactions.Reports.RGFRGFBinsWiseCurrentStockBalancesReportUC(binsWiseCurrStockBalMenuId, CYRARELBinsWiseCurrentStockBalancesReportDesign.ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                    {
                        return binWiseCurrStockBalRepUC;
                    }
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Deletes through a freshly built control chosen by menuitemId and returns
        /// DeleteTransaction's result. The switch reads the parameter, not fmData.MenuItemId, so
        /// the two can differ. Any id without a case returns 0 and deletes nothing.
        /// </summary>
        public int AdhocSalesDeleteProcess(FusilMenuItemData fmData, int menuitemId)
        {
            switch (menuitemId)
            {
                // The POS entries 8335 and 8339 are deleted through CYRARELSalesInvoicesUC rather
                // than their own config controls.
                case (int)MenuItemId.CYRARELSalesInvoices:
                case (int)MenuItemId.RGFSPOS:
                case (int)MenuItemId.CYRARELFusilRetailPOS:
                    using (CYRARELSalesInvoicesUC salesInvoicesUc = new CYRARELSalesInvoicesUC(fmData))
                    {
                        return (salesInvoicesUc.DeleteTransaction(false));
                    }
                // Handled the same way as the cases above: the sales invoices control deletes with
                // false.
                case (int)MenuItemId.RGFPOSAgainstDeliveries:
                    using (CYRARELSalesInvoicesUC salesInvoicesUc = new CYRARELSalesInvoicesUC(fmData))
                    {
                        return (salesInvoicesUc.DeleteTransaction(false));
                    }

                // The variable name says material receipts, but the control built is
                // CYRARELDeliveriesUC.
                case (int)MenuItemId.CYRARELDeliveries:
                    using (CYRARELDeliveriesUC materialReceiptsMainuc = new CYRARELDeliveriesUC(fmData))
                    {
                        return (materialReceiptsMainuc.DeleteTransaction(false));
                    }

                default:
                    break;
            }
            // Reached only for ids without a case. No control is built and nothing is deleted.
            return 0;
        }
        /// <summary>
        /// Forwards a discount reposting to the control for menuitemId, passing discRate and
        /// lineWise through unchanged. Unlike AdhocSalesDeleteProcess, the RGFSPOS and
        /// FusilRetailPOS ids use their own config controls here instead of the sales invoices
        /// control.
        /// </summary>
        public int AdhocSalesThirdDiscReposting(FusilMenuItemData fmData, int menuitemId, decimal discRate, bool lineWise)
        {
            switch (menuitemId)
            {
                case (int)MenuItemId.CYRARELSalesInvoices:
                    using (CYRARELSalesInvoicesUC salesInvoicesUc = new CYRARELSalesInvoicesUC(fmData))
                    {
                        // The control is built from fmData, yet fmData and menuitemId are passed
                        // to the call again; the same applies in every case of this method.
                        return (salesInvoicesUc.AdhocThirdDiscReposting(fmData, menuitemId, discRate, lineWise));
                    }
                case (int)MenuItemId.RGFSPOS:
                    using (RGFSPOSConfigUC sposConfigUc = new RGFSPOSConfigUC(fmData))
                    {
                        return (sposConfigUc.AdhocThirdDiscReposting(fmData, menuitemId, discRate, lineWise));
                    }
                case (int)MenuItemId.CYRARELFusilRetailPOS:
                    using (RichPOSConfigUC richPOSConfigUc = new RichPOSConfigUC(fmData))
                    {
                        return (richPOSConfigUc.AdhocThirdDiscReposting(fmData, menuitemId, discRate, lineWise));
                    }
                case (int)MenuItemId.RGFPOSAgainstDeliveries:
                    using (CYRARELSalesInvoicesUC salesInvoicesUc = new CYRARELSalesInvoicesUC(fmData))
                    {
                        return (salesInvoicesUc.AdhocThirdDiscReposting(fmData, menuitemId, discRate, lineWise));
                    }

                default:
                    break;
            }
            // Unlisted ids return 0 without any reposting.
            return 0;
        }


        /// <summary>
        /// All four sales and POS ids go to the same shortages control. That control is built from
        /// shortageMenuItemData, while fmData and the id are only forwarded as call arguments.
        /// </summary>
        public int AdhocShortageReposting(FusilMenuItemData fmData, int menuitemId, FusilMenuItemData shortageMenuItemData)
        {
            switch (menuitemId)
            {
                case (int)MenuItemId.CYRARELSalesInvoices:
                case (int)MenuItemId.RGFPOSAgainstDeliveries:
                case (int)MenuItemId.RGFSPOS:
                case (int)MenuItemId.CYRARELFusilRetailPOS:
                    using (CYRARELShortagesUC shortageUc = new CYRARELShortagesUC(shortageMenuItemData))
                    {
                        return (shortageUc.AdhocShortageReposting(fmData, menuitemId, shortageMenuItemData));
                    }

                default:
                    break;
            }
            // Ids outside the four sales and POS entries return 0 and build no control.
            return 0;
        }
    }
}
