/*
 * Builds the column and feature configuration for payroll transaction screens and for their
 * secondary tabs. GetTransactionColumns uses a saved view's data when the menu item names one.
 * Otherwise it falls back to a design class chosen by the effective menu id, then sets a default
 * view setting from the menu item's Tag. GetOtherTabsColumnsInViewProcess builds a fresh
 * configuration for charges, import costs, payments, bank advance, attachments, customer and pay
 * component tabs, then merges in user-defined columns saved under the menu id. Neither method
 * keeps state between calls, so everything passes through the returned FTransFeaturesData.
 */
using CalroVio;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using CalroVio.Enums;
using static FI_TransDesigner.Helpers.TransHelpers;

namespace EvnoVel.Transactions
{
    public struct PayrollScreenConfigData
    {
        /// <summary>
        /// The passed configData comes back unchanged, apart from the DefaultVS step at the end,
        /// when no view data is found and the effective id matches none of the five payroll cases.
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(LandevelMenuItemData fmData, FTransFeaturesData configData, object  uc)
        {
            int menuItemId = fmData.MenuItemId;

            // A derived item uses its base screen's design. For example, MenuItemId 500 with
            // BaseMenuItemId 42 switches on 42, while BaseMenuItemId 0 keeps 500.
            if (fmData.BaseMenuItemId > 0)
                menuItemId = fmData.BaseMenuItemId;

            // This is set only when view data was actually prepared, so a missing or empty view
            // falls through to the built-in columns below.
            bool _isPrepared = false;

            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                string viewData = new TransHelpers().GetViewData(fmData.ViewName);

                if (viewData != null && !string.IsNullOrEmpty(viewData))
                {
                    // The as casts pass null when uc is not a LandevelBaseTrans or an
                    // IFContextMenu, and the prepared result replaces configData entirely.
                    configData = new FI_TransDesigner.Helpers.LandevelPopupButtonWithViewDataProcess(uc as FI_TransDesigner.Helpers.LandevelBaseTrans).PrepreConfigData(viewData, uc as IFContextMenu);
                    _isPrepared = true;
                }
            }

            if (!_isPrepared)
            {
                switch (menuItemId)
                {
                    case (int)PayrollSubMenuID.Payroll_LeaveApplication:
                        configData = new Payroll_ProcessLeaveApplicationsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)PayrollSubMenuID.Payroll_AssignLossOfPay:
                        configData = new Payroll_AssignLossOfPayDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)PayrollSubMenuID.GenerateBulkPaySlip:
                        configData = new GenerateBulkPaySlipDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)PayrollSubMenuID.AssignSalary:
                        configData = new PayrollAssignSalaryDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)PayrollSubMenuID.AdhocEarningsAndDeductions:
                        configData = new AdhocEarningsAndDeductionsDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                }
            }

            // This applies only to derived items with a Tag. An FReportToTransData Tag sets
            // DefaultVS only when its VS is non-empty, so an empty VS keeps the current value. Any
            // other Tag is written as its ToString text.
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                if (fmData.Tag is FReportToTransData)
                {
                    FReportToTransData fr = (FReportToTransData)fmData.Tag;
                    if (fr.VS != null && !string.IsNullOrEmpty(fr.VS))
                    {
                        configData.DefaultVS = fr.VS;
                    }
                }
                else
                    configData.DefaultVS = fmData.Tag.ToString();
            }
            return configData;
        }

        /// <summary>
        /// Unlike GetTransactionColumns, each matched case throws away the incoming configData and
        /// builds a new one, so the parameter is returned only for ids that set no columns.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
        {
            bool done = false;


            // The case labels mix several enums cast to int. C# rejects duplicate constant labels,
            // so every id listed here is distinct.
            switch (menuItemId)
            {
                //Charges 
                case (int)AppSubMenuID.CHARGES_DEDUCTIONS:
                    configData = new FChargesDeductionsDesign().GetChargesDeductionCols();
                    // GetFunctionality takes the configuration built on the line above, so the
                    // columns must be built first.
                    configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                    done = true;
                    break;
                //Duty & Freight/Import Costs
                case (int)AppSubMenuID.IMPORT_COSTS:
                    configData = new FImportCostsUCDesign().GetStandardColumns();
                    configData.screenFunctionalityList = new FImportCostsUCDesign().GetFunctionality();
                    done = true;
                    break;
                //Payments
                case (int)AppSubMenuID.VAT_PAYMENTS:
                    configData = new FPaymentsDesign().GetPaymentsCols();
                    configData.screenFunctionalityList = new FPaymentsDesign().GetFunctionality(configData, transactionType);
                    done = true;
                    break;
                //BA
                case (int)AppSubMenuID.BANK_ADVANCE:
                    // The bank advance columns depend on this helper's result, which goes straight
                    // into GetBACols.
                    var taxActs = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FBADesign().GetBACols(taxActs);
                    configData.screenFunctionalityList = new FBADesign().GetFunctionality(configData);
                    done = true;
                    break;
                //Attachmnets
                case (int)AppSubMenuID.ATTACHMENTS:
                    configData = new AccDocAttachmentDesign().GetDACols();
                    new FI_TransDesigner.Helpers.FConfigHelper().AddHeaderMembersToDictionary(configData);
                    done = true;
                    break;
                //Customer Creation
                case (int)AppSubMenuID.CREATE_CUSTOMER:
                    configData = new FCCDesign().GetCustomerCreationCols();
                    done = true;
                    break;
                //Customer Search
                case (int)AppSubMenuID.CUST_SEACRH:
                    configData = new FCCDesign().GetCustomerSearchCols();
                    done = true;
                    break;
                //Absolute SUb Forms
                case (int)MenuItemID.AbsolutePayCompenentIncremetnal:
                    configData = new PayrollAbsoluteSubWindowDesignUC().GetAbsolutePayCompenentCols();
                    done = true;
                    break;

                case (int)MenuItemID.AbsolutePayCompenent:
                    configData = new PayrollPayComponentsDesignUC().GetAbsolutePayCompenentCols();
                    done = true;
                    break;

                case (int)PayrollSubMenuID.Payroll_LeaveDetails:
                    configData = new Payroll_LeaveDetailsSubWindowDesign().GetLeaveDetailsCols();
                    done = true;
                    break;

                // These three ids leave done false, so they return configData exactly as passed,
                // the same as any id not listed.
                case (int)AppSubMenuID.STOCK_ENQUIRY:
                    break;
                case (int)LandevelBackMenuID.SavedTransSearch:
                    break;
                case (int)LandevelBackMenuID.TransLog:
                    break;
            }

            // User-defined columns are looked up by the menu id as text, e.g. "42", and merged
            // with the columns just built.
            if (done)
                configData = new FI_TransDesigner.Helpers.FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);

            return configData;
        }
    }
}
