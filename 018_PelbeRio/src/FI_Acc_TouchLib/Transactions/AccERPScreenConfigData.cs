/*
 * Builds the column and feature configuration for transaction screens and their side tabs.
 * GetTransactionColumns resolves the effective menu id, where a base id wins when set, and lets
 * the matching design class fill configData. For derived entries it then stamps the menu Tag as
 * the default view. GetOtherTabsColumnsInViewProcess picks a side-tab design by numeric tab id
 * and, only for tabs it recognises, merges in the user-defined columns stored under that id.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;


namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPScreenConfigData
    {
        public FTransFeaturesData GetTransactionColumns(FusilMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            int menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                menuItemId = fmData.BaseMenuItemId;

            switch (menuItemId)
            {
                case (int)MenuItemId.FISalesInvoices: configData = new SIDesign(uc).GetSystemDefinedColumns(configData); break;
                case (int)MenuItemId.FISalesReturns: configData = new SRDesign(uc).GetSystemDefinedColumns(configData); break;
                default:
                    configData = new CommonDesign(uc).GetSystemDefinedColumns(configData, fmData, uc); break;
            }

            // This runs after the design call so the Tag is not replaced by the design's result;
            // plain menu entries and entries without a Tag keep the design's DefaultVS.
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                configData.DefaultVS = fmData.Tag.ToString();
            }
            return configData;
        }

        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
        {
            // Stays false for tab 4 and for unknown ids, which return the incoming configData
            // untouched and skip the user-column merge.
            bool isConfigReceivoing = false;

            switch (menuItemId)
            {
                case 2:
                    configData = new FChargesDeductionsDesign().GetChargesDeductionCols();
                    configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType); isConfigReceivoing = true; break;
                case 1: configData = new FPaymentsDesign().GetPaymentsCols();
                    configData.screenFunctionalityList = new FPaymentsDesign().GetFunctionality(configData, transactionType);  isConfigReceivoing = true; break;
                // Tab 3 first fetches a list from FBAHelper and passes it to FBADesign to build
                // the columns.
                case 3: var banks = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FBADesign().GetBACols(banks);
                    configData.screenFunctionalityList = new FBADesign().GetFunctionality(configData); isConfigReceivoing = true; break;
                // Tab 89 registers header members with FConfigHelper instead of building a
                // functionality list.
                case 89: configData = new AccDocAttachmentDesign().GetDACols();
                    new FConfigHelper().AddHeaderMembersToDictionary(configData); isConfigReceivoing = true; break;
                case 5://Customer Creation
                    configData = new FCCDesign().GetCustomerCreationCols(); isConfigReceivoing = true; break;
                case 6: //Customer Search
                    configData = new FCCDesign().GetCustomerSearchCols(); isConfigReceivoing = true; break;
                case 4: break;
            }
            if (isConfigReceivoing)
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            return configData;
        }
    }
}
