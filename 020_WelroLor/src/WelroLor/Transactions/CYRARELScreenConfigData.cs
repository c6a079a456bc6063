/*
 * Picks the column and screen layout (FTransFeaturesData) for a screen from its menu item. For
 * main transaction screens, GetTransactionColumns tries a stored view first when the menu item
 * names one that returns data. Otherwise a switch picks the design class for the menu item. After
 * either path, a derived menu item's Tag may set DefaultVS. For auxiliary windows such as charges,
 * payments, bill adjustment, vouchers and customer creation, GetOtherTabsColumnsInViewProcess
 * builds a new layout and then merges user-defined columns into it. The struct has no fields, so a
 * default instance works the same as any other.
 */
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System.Collections.Generic;
using Newtonsoft.Json;
using CalroVio;
using CalroVio.Enums;
using static TellaDex.Helpers.FBAHelper;
using System.Windows.Controls;
using System.Windows.Forms;
using WelroLor.Transactions.CYRARELDesigns;
using FI_TransDesigner.Rules;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no state: both methods depend only on their arguments and on the design objects they
    /// create.
    /// </summary>
    public  struct CYRARELScreenConfigData
    {
        /// <summary>
        /// uc is the screen control, passed untyped to each design class. When neither a view nor a
        /// switch case applies, the incoming configData is kept as the layout, though the Tag step
        /// at the end may still set its DefaultVS.
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(FI_SessionLib.Constants.LandevelMenuItemData fmData,
            FTransFeaturesData configData, object uc)
        {
            // A derived menu item (BaseMenuItemId above zero) is laid out as its base item; for
            // example, MenuItemId 900 with BaseMenuItemId 55 is switched on as 55.
            int menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            // flag records that a stored view supplied the layout, and is the only thing that
            // skips the menu-item switch.
            bool flag = false;
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                string viewName = fmData.ViewName;
                // The view lookup yields a string. Only a non-empty result replaces configData, so
                // a view name that returns nothing falls back to the switch.
                var vData = new TransHelpers().GetViewData(viewName);
                if (vData != null && !string.IsNullOrEmpty(vData))
                {
                    // The same control is given to the view-based builder both as the base
                    // transaction and as the context-menu host.
                    configData = new FusilPopupButtonWithViewDataProcess(uc as FusilBaseTrans)
                                       .PrepreConfigData(vData, uc as IFContextMenu);
                    flag = true;
                }
            }

            if (!flag)
            {
                // Each case builds the design object for one menu item and asks it for its
                // system-defined columns, passing in the incoming configData. An id with no case
                // reaches default and keeps configData as it is.
                switch (menuItemId)
                {
                    case (int)FMenuItems.PURCHASE_VOUCHER:
                        // RGFPVDesign also receives fmData and the resolved menuItemId. This lets
                        // one class serve the purchase voucher, the sample purchase voucher and
                        // the direct PV, told apart by that id.
                        configData = new RGFPVDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
                        break;
                    case (int)FMenuItems.EXCESSRECEIPT_VOUCHER:
                        // Most designs here take only the control and configData, so the columns
                        // they return do not depend on which menu item reached them.
                        configData = new CYRARELExcessDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.S_HEIGHTVOUCHER:
                        configData = new RGFSHDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.S_TAGvOUCHER:
                        configData = new RGFSTDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.STTBOUTVOUCHER:
                        configData = new RGFSTTBDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SRFBOUTVOUCHER:
                        configData = new RGFSRFBDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.STTBVOUCHER:
                        configData = new RGFSTTBinDesign(uc).GetSystemDefinedColumns(configData);
                        break;

                    case (int)FMenuItems.SRFBVOUCHER:
                        configData = new RGFSRFBinDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PDIN:
                        configData = new RGFSPDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.S_ADJUSTMENTENTRY:
                        configData = new RGFSAEDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.StockAudit:
                        configData = new CYRARELStockAuditDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SIMPLE_PRODUCTION:
                        // Fully qualified, but the same CYRARELDesigns namespace is already
                        // imported at the top of the file.
                        configData = new WelroLor.Transactions.CYRARELDesigns.CYRARELSimpleProductionDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Lorry:
                        configData = new CYRARELDirectLRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PVLRAndPO:
                        configData = new RGFPVWIDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.LorryReceipt:
                        configData = new CYRARELLorryRecDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.LorryReceiptApprove:
                        configData = new RGFLRApproveDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                   case (int)FMenuItems.LORRY_RECEIVE:
                        configData = new RGFLRReceiveDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.MaterialReceipt:
                        // Material receipt and sampling share RGFMRDesign and are told apart only
                        // by the menuItemId argument.
                        configData = new RGFMRDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
                        break;
                    case (int)FMenuItems.PURCHASE_ORDER:
                        configData = new RGFPODesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SAMPLING:
                        configData = new RGFMRDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
                        break;
                    case (int)FMenuItems.SAMPLE_PURCHASE_VOUCHER:
                        configData = new RGFPVDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
                        break;
                    case (int)FMenuItems.DIRECT_PV:
                        configData = new RGFPVDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
                        break;
                    case (int)FMenuItems.PURCHASEORDERCLOSE:
                        configData = new RGFPOCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.REVERTMATERIALRECEIPT:
                        configData = new RGFMRTDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PurchaseReturn:
                        configData = new RGFPRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PRODUCTIONPLANNING:
                        configData = new CYRARELProductionPlanningDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PRODUCTIONINDENT:
                        configData = new CYRARELProductionIndentDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.ISSUE_TO_PRODUCTION:
                        configData = new CYRARELIssuesToProductionDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.ADDITIONAL_ISSUE_N_DAMAGE_RECIEPT:
                        configData = new CYRARELAddlIssuesAndDamageReceiptsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.RECEIPTFROMPRODUCTION:
                        configData = new CYRARELReceiptsFromProductionDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.FINISHEDGOODSRECEIPTS:
                        configData = new CYRARELFinishedGoodReceiptsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.PRODUCTION_CLOSING:
                        configData = new CYRARELProductionClosingDesingUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SALESORDER:
                        // The sales order and its internal variant are built with the same
                        // arguments by the same design.
                        configData = new RGFSODesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SO_INTERNAL:
                        configData = new RGFSODesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.DELIVERYNOTE:
                        configData = new RGFDLDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SALESINVOICETABS:
                        // The sales invoice design takes fmData. The tabbed invoice, the internal
                        // invoice and both POS cases below all reach it with their own menu data.
                        configData = new RGFSIDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SI_INTERNAL:
                        configData = new RGFSIDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    // The POS bills are sales invoices in the invoice's header and body tables;
                    // the POS screen lays them out itself, and their delete reads them here.
                    case (int)MenuItemId.RGFSPOS:
                    case (int)MenuItemId.CYRARELFusilRetailPOS:
                        configData = new RGFSIDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.DELIVERYNOTE_MULTIPLEAGAINSTPLO:
                        // The cases from here on pass only the control to their designs.
                        configData = new RGFDLAgPOSDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SALESORDERCLOSE:
                        configData = new RGFSOCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SALESINVOICEWITHSO_MULTIPLEAGPOS:
                        configData = new RGFDLRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.SALESRETURN:
                        configData = new RGFSRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.POSReturnAgainstPOS:
                        configData = new POSReturnsAgainstPOSDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.CardAndUPISettlement:
                        configData = new CYRARELCardAndUPISettlementDesgin(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseIndent:
                        configData = new CYRAREL_Procur_PurchaseIndentDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseIndentAuth:
                        configData = new CYRAREL_Procur_PurchaseIndentAuthDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseIndentAuthClose:
                        configData = new CYRAREL_Procur_PurchaseIndentAuthCloseDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseIndentClose:
                        configData = new CYRAREL_Procur_PurchaseIndentCloseDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseEnquiry:
                        configData = new CYRAREL_Procur_PurchaseEnquiryDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseEnquiryAuth:
                        configData = new CYRAREL_Procur_PurchaseEnquiryAuthDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseQuotation:
                        configData = new CYRAREL_Procur_PurchaseQuotationDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)FMenuItems.Procur_PurchaseQuotationAuth:
                        configData = new CYRAREL_Procur_PurchaseQuotationAuthDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    default:
                        break;
                }
            }

            // Runs after either layout path, but only for a derived menu item that carries a Tag.
            // A FReportToTransData tag sets DefaultVS only when its VS is non-empty, and otherwise
            // leaves any existing DefaultVS in place. Any other tag object sets DefaultVS through
            // ToString.
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                if (fmData.Tag is FI_SessionLib.Constants.FReportToTransData)
                {
                    var tagData = (FI_SessionLib.Constants.FReportToTransData)fmData.Tag;
                    if (tagData.VS != null && !string.IsNullOrEmpty(tagData.VS))
                    {
                        configData.DefaultVS = tagData.VS;
                    }
                }
                else
                {
                    configData.DefaultVS = fmData.Tag.ToString();
                }

            }

            return configData;
        }

        /// <summary>
        /// Lays out auxiliary windows by menu item id. Unlike GetTransactionColumns, each matching
        /// case throws away the incoming configData and builds a new one. Ids with no case return
        /// configData unchanged and skip the user-defined merge.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
        {
            // IsAdded marks that a case built a layout, and it is the only condition for the
            // user-defined column merge at the end.
            bool IsAdded = false;
            switch (menuItemId)
            {
                case (int)FMenuItems.CHARGES_DEDUCTION:
                    configData = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign().GetChargesDeductionCols();
                    // The functionality list is computed from the columns just built, so it must
                    // come after the column step. transactionType is forwarded only for
                    // charges/deductions and payments.
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.PAYMENTS:
                    configData = new FI_TransDesigner.OtherWindows.FPaymentsDesign().GetPaymentsCols();
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FPaymentsDesign().GetFunctionality(configData, transactionType);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.BILLADJUSTMENT:
                    // Bill adjustment first gets its column list from FBAHelper, and the BA design
                    // wraps that list into the layout before its functionality is derived.
                    List<TransColumnPropertiesData> collist = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FI_TransDesigner.OtherWindows.FBADesign().GetBACols(collist);
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FBADesign().GetFunctionality(configData);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.AccDocAttachment:
                    configData = new FI_TransDesigner.AccDocAttachmentDesign().GetDACols();
                    // Right after the attachment layout is built, FConfigHelper registers its
                    // header members into a dictionary; no functionality list is set here.
                    new FI_TransDesigner.Helpers.FConfigHelper().AddHeaderMembersToDictionary(configData);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.CC1:
                    // Customer creation and customer search come from the same design class with
                    // different column sets and no functionality lists.
                    configData = new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerCreationCols();
                    IsAdded = true;
                    break;
                case (int)FMenuItems.CC2:
                    configData = new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerSearchCols();
                    IsAdded = true;
                    break;
                case (int)FMenuItems.CREIDT_VOUCHER:
                    // The credit voucher, gift voucher and barcode details windows each use a
                    // CYRAREL design whose Functionality method takes the configData just built.
                    configData = new CYRARELCreditVoucherDesign().GetSystemDefinedColumns();
                    configData.screenFunctionalityList = new CYRARELCreditVoucherDesign().Functionality(configData);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.GIFT_VOUCHER:
                    configData = new CYRARELGiftVoucherDesign().GetSystemDefinedColumns();
                    configData.screenFunctionalityList = new CYRARELGiftVoucherDesign().Functionality(configData);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.BarcodeDetailsWindow:
                    configData = new CYRARELBarcodeDetailsWindowDesign().GetSystemDefinedColumns();
                    configData.screenFunctionalityList = new CYRARELBarcodeDetailsWindowDesign().Functionality(configData);
                    IsAdded = true;
                    break;
                case (int)FMenuItems.HSNTaxSummaryWindow:
                    // Only columns are set for the HSN tax summary and branch-wise rates windows.
                    configData = new FI_TransDesigner.OtherWindows.FHSNTaxSummaryButtonUCDesign().GetDesignCols();
                    IsAdded = true;
                    break;
                case (int)FMenuItems.FieldsBranchWiseRates:
                    configData = new RGFFBBranchRatesDesign().GetBranchWiseRateCols();
                    IsAdded = true;
                    break;
            }
            if (IsAdded)
            {
                // The menu id is passed as a string for the user-defined column merge (for
                // example, menu id 42 is passed as "42"), and the merged result replaces
                // configData.
                configData = new FI_TransDesigner.Helpers.FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            return configData;
        }
    }
}
