/*
 * Chooses the design class that supplies the system-defined columns for each transaction screen,
 * and the column sets for the auxiliary tabs. GetTransactionColumns resolves the menu id,
 * preferring the base id, and passes configData through the matching design. For derived items it
 * then applies a default value taken from the menu item's Tag. GetOtherTabsColumnsInViewProcess
 * replaces configData with a freshly built column set for the requested tab. It then layers
 * user-defined columns on top, but only when one of its cases matched.
 */
#region NameSpaces

using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;


#endregion NameSpaces

namespace BrasaVio.Transactions
{
    public struct FMCGScreenConfigData
    {
        public FTransFeaturesData GetTransactionColumns(LandevelMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            // A positive BaseMenuItemId overrides MenuItemId, so derived menu items get their base
            // transaction's columns.
            int s_menuId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                s_menuId = fmData.BaseMenuItemId;
            }

            //Get Base design classes
            switch (s_menuId)
            {
                case ((int)FMenuItems.PURCHASE_INVOICE)://6201
                    {
                        // The three purchase invoice ids share FMCGPVDesign and pass it the
                        // resolved id, which is the only design here that receives the id in
                        // GetSystemDefinedColumns.
                        configData = new FMCGPVDesign(uc, fmData).GetSystemDefinedColumns(configData, s_menuId);
                        break;
                    }
                case ((int)FMenuItems.EXCESS)://6203
                    {
                        configData = new FMCGExcessDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SHORTAGES)://6202
                    {
                        configData = new FMCGShortagesDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.STOCK_ADJUSTMENT)://6210
                    {
                        configData = new FMCGSADesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.STOCK_TRANSFER)://6204
                    {
                        configData = new FMCGSTDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.PURCHASE_ORDER)://6212
                    {
                        configData = new FMCGPODesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.MATERIAL_RECEIPTS)://6213
                    {
                        configData = new FMCGMRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.PURCHASE_INVOICE_AGAINST_MR)://6216
                    {
                        configData = new FMCGPVDesign(uc, fmData).GetSystemDefinedColumns(configData, s_menuId);
                        break;
                    }
                case ((int)FMenuItems.PURCHASE_INVOICE_AGAINST_PURCHASE_ORDER)://6214
                    {
                        configData = new FMCGPVDesign(uc, fmData).GetSystemDefinedColumns(configData, s_menuId);
                        break;
                    }
                case ((int)FMenuItems.MATERIAL_RETURNS)://6219
                    {
                        configData = new FMCGMRTDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.PURCHASE_ORDER_CANCELLATION)://(6218)
                    {
                        configData = new FMCGPOCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.PURCHASE_RETURNS)://6220
                    {
                        configData = new FMCGPRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SALES_ORDER_2)://6225
                    {
                        // The sales order design receives the resolved id through its constructor
                        // instead.
                        configData = new FMCGSODesign(uc, s_menuId).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.DELIVERY)://6226
                    {
                        configData = new FMCGDLDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SALES_INVOICE)://6227
                    {
                        configData = new FMCGSIDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SALES_INVOICE_2)://6230
                    {
                        configData = new FMCGSIDesign(uc, fmData).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SALES_ORDER_CANCELLATION)://6232
                    {
                        configData = new FMCGSOCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.DELIVERY_RETURN)://6233
                    {
                        configData = new FMCGDLRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
                case ((int)FMenuItems.SALES_RETURN)://6235
                    {
                        configData = new FMCGSRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    }
            }


            // The Tag is consulted only for derived items, after the design has set its columns,
            // so a value set here overrides any DefaultVS the design assigned.
            if (fmData.BaseMenuItemId > 0)
            {
                if (fmData.Tag != null)
                {
                    // A FReportToTransData tag supplies VS only when non-empty, leaving the
                    // design's DefaultVS untouched otherwise; any other tag type is used through
                    // ToString.
                    if (fmData.Tag is FReportToTransData)
                    {
                        FReportToTransData _data = (FReportToTransData)fmData.Tag;
                        if (_data.VS != null && !string.IsNullOrEmpty(_data.VS))
                        {
                            configData.DefaultVS = _data.VS;
                        }
                    }
                    else
                    {
                        configData.DefaultVS = fmData.Tag.ToString();
                    }
                }
            }
            return configData;
        }

        /// <summary>
        /// For matched tabs the passed configData is discarded and rebuilt. transactionType reaches
        /// only the charges/deductions and payments functionality lists.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
        {
            bool hasConfig = false;
            switch (menuItemId)
            {
                case ((int)FOtherTabs.ChargesDeductions)://2
                    {
                        configData = new FChargesDeductionsDesign().GetChargesDeductionCols();
                        configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                        hasConfig = true;
                        break;
                    }
                case ((int)FOtherTabs.Payments)://1
                    {
                        configData = new FPaymentsDesign().GetPaymentsCols();
                        configData.screenFunctionalityList = new FPaymentsDesign().GetFunctionality(configData, transactionType);
                        hasConfig = true;
                        break;
                    }
                case ((int)FOtherTabs.BankAccounts)://3
                    {
                        //OtherTabs GetBACols Other Windows Design process
                        var removeElementsList = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                        configData = new FBADesign().GetBACols(removeElementsList);
                        configData.screenFunctionalityList = new FBADesign().GetFunctionality(configData);
                        

                        hasConfig = true;
                        break;
                    }
                case ((int)FOtherTabs.DocAttachments)://89
                    {
                        configData = new AccDocAttachmentDesign().GetDACols();
                        // Document attachments get no functionality list; instead their header
                        // members are registered through FConfigHelper.
                        new FConfigHelper().AddHeaderMembersToDictionary(configData);
                        hasConfig = true;
                        break;
                    }
                case ((int)FOtherTabs.CustomerCreation)://5
                    {
                        // The customer creation and customer search tabs set columns only, with no
                        // functionality list.
                        configData = new FCCDesign().GetCustomerCreationCols();
                        hasConfig = true;
                        break;
                    }
                case ((int)FOtherTabs.CustomerSearch)://6
                    {
                        configData = new FCCDesign().GetCustomerSearchCols();
                        hasConfig = true;
                        break;
                    }
            }
            // When no case matched, the passed configData is returned unchanged and no
            // user-defined columns are added.
            if (hasConfig)
            {
                // User-defined columns are looked up with the tab id converted to a string.
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            return configData;
        }
    }
}
