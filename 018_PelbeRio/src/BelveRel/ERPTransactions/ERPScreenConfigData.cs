/*
 * Builds the grid column and feature configuration for ERP transaction screens and their secondary
 * windows. GetTransactionColumns works out an effective menu item id. It then takes columns from a
 * saved view when one yields data, and otherwise dispatches on that id to a design class whose
 * GetSystemDefinedColumns returns the configuration. Afterwards it may set DefaultVS from the menu
 * item's Tag. GetOtherTabsColumnsInViewProcess maps secondary-window ids to their own design
 * classes and merges user-defined columns into any window it recognises. The struct has no fields,
 * so the two methods share no state and can be called in either order.
 */
#region NameSpaces

#region System
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
#endregion

#region DevExpress
using DevExpress.Xpf.Core;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpo;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Navigation;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Bars;
#endregion

#region Tormelio DataLib
using FI_DataLib;
#endregion

#region Tormelio EnumsLib
#endregion

#region Tormelio HelperLib
using TellaDex.Helpers;
#endregion

#region Tormelio ModelLib
using CalveRel.Constants;
#endregion

#region Tormelio MasterToolsLib
#endregion

#region Tormelio SessionLib
using FI_SessionLib;
using FI_SessionLib.Constants;
#endregion

#region Tormelio ReportsLib
using GarbeVik;
#endregion

#region Tormelio TransDesigner
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
#endregion

#region Tormelio ERPLib
using BelveRel.ERPTransactions;
#endregion

#region Tormelio URALib
using FI_URALib;
#endregion

#region ERP Designs
using BelveRel.ERPTransactions.ERPDesigns;
#endregion

#endregion
namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds no fields, so any instance, including a default one, behaves the same, and every
    /// design object is created fresh inside each call.
    /// </summary>
    public struct ERPScreenConfigData
    {
        /// <summary>
        /// Get the Transaction Columns
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(FusilMenuItemData fmData,FTransFeaturesData configData,Object uc)
        {
            // A positive BaseMenuItemId replaces MenuItemId for dispatch and for the id passed on
            // to the design classes. For example, MenuItemId 500 with BaseMenuItemId 120 is
            // handled as 120, while a BaseMenuItemId of 0 keeps 500.
            int menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            // Once a named view supplies data, its configuration replaces the incoming one and the
            // menu-id switch below is skipped entirely, so views override system-defined columns.
            bool isViewApplied = false;
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                TransHelpers fTrans = new TransHelpers();
                string viewData = fTrans.GetViewData(fmData.ViewName);
                // A view name that returns null or empty data falls through to the switch, exactly
                // as if no view had been named.
                if ((viewData != null) && !string.IsNullOrEmpty(viewData))
                {
                    // The screen object reaches this call through an 'as' cast to FusilBaseTrans,
                    // and reaches the next call through an 'as' cast to IFContextMenu. A uc of
                    // neither type is therefore passed as null rather than causing an exception
                    // here.
                    FusilPopupButtonWithViewDataProcess fusilPopupButtonViewProcess = new FusilPopupButtonWithViewDataProcess(uc as FusilBaseTrans);
                    // The view-derived configuration discards whatever configData the caller
                    // passed in.
                    configData = fusilPopupButtonViewProcess.PrepreConfigData(viewData, uc as IFContextMenu);
                    isViewApplied = true;
                }
            }
            if (!isViewApplied)
            {
                // Each matching case replaces configData with the result of a design class. An id
                // matched by no case returns the caller's configData unchanged, apart from the
                // DefaultVS step further down.
                switch (menuItemId)
                {
                    // These three manufacturing plant ids are listed only to break, so they keep
                    // the incoming configData just as an unmatched id would.
                    case (int)TormelioERPMenuItems.ManufacturingPlantTransfer:
						case (int)TormelioERPMenuItems.ManufacturingPlantReceipt:
						case (int)TormelioERPMenuItems.ManufacturingPlantReceiptConfirmation:
                        break;
                    // StockGRN, PVFIFO and PVAverageCost all build ERPPVDesignUC with the same
                    // arguments. This design is handed fmData and the effective menuItemId rather
                    // than uc alone, so the id it sees is the base id when one is set.
                    case (int)TormelioERPMenuItems.StockGRN:
                        {
                            ERPPVDesignUC erpUC = new ERPPVDesignUC(uc,fmData);
                            configData = erpUC.GetSystemDefinedColumns(configData,menuItemId);																
                            break;
                        }
                    // From here most cases follow one pattern: build the design with uc only, then
                    // pass configData through its GetSystemDefinedColumns and keep the returned
                    // value.
                    case (int)TormelioERPMenuItems.StockGRNExcess:
                        {
                            ERPExcessDesignUC erpUC = new ERPExcessDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockGRNShortExcess:
                        {
                            ERPSHDesignUC erpUC = new ERPSHDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.RawMaterialGRN:
                        {
                            ERPSingleBatchUDesignUC erpUC = new ERPSingleBatchUDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockTransfer:
                        {
                            ERPSTDesignUC erpUC = new ERPSTDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockTransferToBranch:
                        {
                                // Same pattern as the other stock cases, with ERPSTTBDesignUC
                                // supplying the branch-transfer columns.
                                ERPSTTBDesignUC erpUC = new ERPSTTBDesignUC(uc);
                                configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockReceiptAgainstFB:
                        {
                            ERPSRFBDesignUC erpUC = new ERPSRFBDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockPMT:
                        {
                            ERPSPDesignUC erpUC = new ERPSPDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockAdjustmentEntry:
                        {
                            ERPSAEDesignUC erpUC = new ERPSAEDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.StockAuditConfirmations:
                        {
                            ERPStockAuditDesignUC erpUC = new ERPStockAuditDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
						// POSolutions follows the uc-only pattern with ERPPODesignUC.
						case (int)TormelioERPMenuItems.POSolutions:
                        {
                            ERPPODesignUC erpUC = new ERPPODesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.MaterialRequisition:
                        {
                            ERPMRDesignUC erpUC = new ERPMRDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    // Shares ERPPVDesignUC with StockGRN and PVAverageCost; menuItemId is passed
                    // so the shared design receives which of these ids is being built.
                    case (int)TormelioERPMenuItems.PVFIFO:
                        {
							 ERPPVDesignUC erpUC = new ERPPVDesignUC(uc,fmData);
							configData = erpUC.GetSystemDefinedColumns(configData,menuItemId);									
                            break;
                        }
                    case (int)TormelioERPMenuItems.PVAverageCost:
                        {
							 ERPPVDesignUC erpUC = new ERPPVDesignUC(uc,fmData);
							configData = erpUC.GetSystemDefinedColumns(configData,menuItemId);																
                            break;
                        }
                    case (int)TormelioERPMenuItems.POCallOff:
                        {
                            ERPPOCDesignUC erpUC = new ERPPOCDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.MRTypesJalmedex:
                        {
                            ERPMRTDesignUC erpUC = new ERPMRTDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    // PRFIFO uses ERPPRDesignUC; it does not go through the PV design used by
                    // PVFIFO.
                    case (int)TormelioERPMenuItems.PRFIFO:
                        {
                            ERPPRDesignUC erpUC = new ERPPRDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    
                    #region Sales
                    // DeliveryOrder and SalesOrder are both served by ERPSODesign with identical
                    // arguments.
                    case (int)TormelioERPMenuItems.DeliveryOrder:
                        {
                            ERPSODesign erpUC = new ERPSODesign(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
               		 case (int)TormelioERPMenuItems.SalesOrder:
                        {
                            ERPSODesign erpUC = new ERPSODesign(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    #region DS,DG
                    // DeliveryChallan uses ERPDLDesign, constructed with uc only.
                    case (int)TormelioERPMenuItems.DeliveryChallan:
                        {
                            ERPDLDesign erpUi = new ERPDLDesign(uc);
                            configData = erpUi.GetSystemDefinedColumns(configData);
                            break;
                        }
                    // Invoice and POS share ERPSIDesign, which is built with fmData as well as uc
                    // but whose GetSystemDefinedColumns takes only configData.
                    case (int)TormelioERPMenuItems.Invoice:
                        {
                            ERPSIDesign erpUi = new ERPSIDesign(uc,fmData);
                            configData = erpUi.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.POS:
                        {
                            ERPSIDesign erpUi = new ERPSIDesign(uc,fmData);
                            configData = erpUi.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.SalesOrderCallOff:
                        {
                            ERPSOCDesignUC erpUC = new ERPSOCDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    // DeliveryLocationReceipts uses ERPDLRDesign with the uc-only pattern.
                    case (int)TormelioERPMenuItems.DeliveryLocationReceipts:
                        {
                            ERPDLRDesign erpUi = new ERPDLRDesign(uc);
                            configData = erpUi.GetSystemDefinedColumns(configData);
                            break;
                        }
                    case (int)TormelioERPMenuItems.SalesReturn:
                        {
                            ERPSRDesign erpUC = new ERPSRDesign(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    // Returns raised against POS use ERPPOSReturnsAgainstPOSDesign instead of the
                    // ERPSRDesign used for ordinary sales returns.
                    case (int)TormelioERPMenuItems.SalesReturnFromPOS:
                        {
                            ERPPOSReturnsAgainstPOSDesign erpUC = new ERPPOSReturnsAgainstPOSDesign(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    #endregion
                    #endregion
                    
                    // StockProduction lies outside the Production region but follows the same
                    // uc-only pattern.
                    case (int)TormelioERPMenuItems.StockProduction:
                        {
                            ERPStockProductionDesignUC erpUC = new ERPStockProductionDesignUC(uc);
                            configData = erpUC.GetSystemDefinedColumns(configData);
                            break;
                        }
                    
                    #region Production
                    
                    // The production cases differ from the rest only in their variable names; each
                    // still builds its design from uc and replaces configData with
                    // GetSystemDefinedColumns.
                    case (int)TormelioERPMenuItems.ProductionPlanning:
                    	{
                    		ProductionPlanningDesignUC oPP = new ProductionPlanningDesignUC(uc);
                    		configData = oPP.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    case (int)TormelioERPMenuItems.ProductionIndent:
                    	{
                    		ProductionIndentDesignUC oProductionIndentDesignUC = new ProductionIndentDesignUC(uc);
                    		configData = oProductionIndentDesignUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    case (int)TormelioERPMenuItems.IssuesToProduction:
                    	{
                    		IssuesToProductionDesignUC oIssuesToProductionDesignUC = new IssuesToProductionDesignUC(uc);
                    		configData = oIssuesToProductionDesignUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    case (int)TormelioERPMenuItems.ReceiptsFromProduction:
                    	{
                    		ReceiptsFromProductionDesignUC oReceiptFromProductionDesignUC = new ReceiptsFromProductionDesignUC(uc);
                    		configData = oReceiptFromProductionDesignUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    case (int)TormelioERPMenuItems.AdditionalMaterialDamageReceipts:
                    	{
                    		AddlIssuesAndDamageReceiptsDesignUC oAdditionalMaterialDesignUC = new AddlIssuesAndDamageReceiptsDesignUC(uc);
                    		configData = oAdditionalMaterialDesignUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    case (int)TormelioERPMenuItems.FinishedGoodReceipts:
                    	{
                    		FinishedGoodReceiptsDesignUC oFinishedGoodReceiptsDesignUC = new FinishedGoodReceiptsDesignUC(uc);
                    		configData = oFinishedGoodReceiptsDesignUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
						// ProductionClosingEntry is the last id the switch maps.
						case (int)TormelioERPMenuItems.ProductionClosingEntry:
                    	{
                    		ProductionClosingDesingUC oProductionClosingDesingUC = new ProductionClosingDesingUC(uc);
                    		configData = oProductionClosingDesingUC.GetSystemDefinedColumns(configData);
                    		break;
                    	}
                    
                                        #endregion

                }
            }
			 // Runs after either the view path or the switch. It only applies to menu items that
			 // have a positive base id and a non-null Tag, and otherwise leaves DefaultVS as the
			 // configuration already had it.
			 if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                // A report-to-transaction Tag contributes its VS only when VS is non-empty; an
                // empty VS leaves DefaultVS untouched rather than clearing it.
                if (fmData.Tag is FReportToTransData)
                {
                    FReportToTransData reportToTransProcess = (FReportToTransData)fmData.Tag;
                    if (reportToTransProcess.VS != null && !string.IsNullOrEmpty(reportToTransProcess.VS))
                    {
                        configData.DefaultVS = reportToTransProcess.VS;
                    }
                }
                else
                {
                    // Any other Tag type is turned into DefaultVS through ToString, so a string
                    // Tag is used as it stands.
                    configData.DefaultVS = fmData.Tag.ToString();
                }
            }
            // Returns either the view-derived, design-derived or untouched configuration, with
            // DefaultVS possibly overwritten.
            return configData;
        }

        /// <summary>
        /// Handles secondary windows the same way the transaction method handles screens. Every
        /// matched case builds a new configuration and ignores the incoming configData, while an
        /// unmatched id returns the caller's configData unchanged and unmerged. transactionType is
        /// read only by the charges/deductions and payments cases.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, Object uc, int transactionType)
        {
            // Set only by a matched case; it decides whether user-defined columns are merged in at
            // the end.
            bool otherDesignFound = false;
            switch (menuItemId)
            {
                // Columns must be built before functionality, because GetFunctionality reads the
                // just-created configData together with transactionType; a second
                // FChargesDeductionsDesign instance is used for that step.
                case (int)FOtherWindowMenuItems.ChargesDeductionsWindow: //Additional Charges/Deductions Window
                    {
                        //To get and load columns in charges deductions tab to grid
                        configData = new FChargesDeductionsDesign().GetChargesDeductionCols();

                        //To get the functionality
                        configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                        otherDesignFound = true;
                        break;
                    }

                // Here the functionality list is built without reference to the columns or the
                // transaction type.
                case (int)FOtherWindowMenuItems.ImportCostsWindow: //Other Costs Window
                    {
                        configData = new FImportCostsUCDesign().GetStandardColumns();
                        configData.screenFunctionalityList = new FImportCostsUCDesign().GetFunctionality();
                        otherDesignFound = true;
                        break;
                    }
                case (int)FOtherWindowMenuItems.PaymentsWindow: //Payment Terms
                    {
                        //To get and load columns in Payments tab to grid
                        configData = new FPaymentsDesign().GetPaymentsCols();

                        //To get the functionality
                        configData.screenFunctionalityList = new FPaymentsDesign().GetFunctionality(configData, transactionType);

                        otherDesignFound = true;
                        break;
                    }
                // No screenFunctionalityList is set for attachments; instead
                // FConfigHelper.AddHeaderMembersToDictionary is given the new configuration before
                // the common merge.
                case (int)FOtherWindowMenuItems.DocumentAttachmentAndURLSWindow: // Document Attachments
                    {
                        configData = new AccDocAttachmentDesign().GetDACols();
                        new FConfigHelper().AddHeaderMembersToDictionary(configData);
                        otherDesignFound = true;
                        break;
                    }
                // The banking column list is produced first by FBAHelper and then handed to
                // GetBACols, so the helper's output decides which columns the design builds from;
                // functionality is then derived from the resulting configuration.
                case (int)FOtherWindowMenuItems.BankingWindow: //Banking Window
                    {
                        //To add header fields for Payment, Receipt, Contra, Journal Vouchers
                        List<TransColumnPropertiesData> lstCols = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                        configData = new FBADesign().GetBACols(lstCols);

                        //To get the functionality
                        configData.screenFunctionalityList = new FBADesign().GetFunctionality(configData);

                        otherDesignFound = true;
                        break;
                    }
                // Customer creation and customer search both use FCCDesign and set only columns,
                // leaving screenFunctionalityList as the design returned it.
                case (int)FOtherWindowMenuItems.CustomerCreationWindow: //Customer Creation
                    {
                        configData = new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerCreationCols();
                        otherDesignFound = true;
                        break;
                    }
				case (int)FOtherWindowMenuItems.CustomerSearchWindow: //Customer search 
                {
                    configData = new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerSearchCols();
                    otherDesignFound = true;
                    break;

                } 
                // The credit voucher design names its functionality method Functionality, and it
                // takes the freshly built configuration just as the charges design does.
                case (int)FOtherWindowMenuItems.CreditVoucher:// Credit voucher
                    {
                        configData = new ERPCreditVoucherDesign().GetSystemDefinedColumns();
                        configData.screenFunctionalityList = new ERPCreditVoucherDesign().Functionality(configData);
                        otherDesignFound = true;
                        break;
                    }
                // The HSN tax summary window sets only its design columns.
                case (int)FOtherWindowMenuItems.HSNTaxWindow:// HSN Summary Tax windows
                    {
                        configData = new FHSNTaxSummaryButtonUCDesign().GetDesignCols();
                        otherDesignFound = true;
                        break;
                    }
                
            }
            // User-defined columns are looked up by the menu id rendered as text, so an id of 7 is
            // merged under the key "7". The merge result becomes the returned configuration.
            if (otherDesignFound)
            {
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            
            // Unmatched ids reach this point with the caller's configData exactly as passed.
            return configData;
        }
    }
}
