/*
 * Builds each transaction screen's configuration, keyed by menu item id, by handing off to the
 * design class for that transaction type. GetTransactionColumns uses a saved view layout when the
 * item names one, falls back to the design's system-defined columns, then applies a default VS
 * taken from the item's Tag. GetTransactionFunctionalityForTouch returns the matching design's
 * functionality list. GetOtherTabsColumnsInViewProcess builds side-tab layouts such as charges,
 * payments and attachments, then merges in user-defined columns. The quantity-type helpers pick
 * which quantity column name to read from the first body's column list.
 */
using SyvoDex.Transactions.ReportDesigns;
using CalroVio.Enums;
using TellaDex.Helpers;
using SyvoDex.Transactions.Schemes;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Has no fields; each method works only from its arguments.
    /// </summary>
    public struct AccERPScreenConfigData
    {
        /// <summary>
        /// Uses the base id whenever it is positive, whether or not the item is a user transaction.
        /// An id with no case, and no view data, returns the incoming configData unchanged. Each
        /// design class receives the current configData and returns the value that replaces it.
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(FusilMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            int _menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                _menuItemId = fmData.BaseMenuItemId;
            }
            bool isTouchView = false;
            // A non-empty ViewName that resolves to non-empty view data replaces configData with
            // the view's layout and skips the design switch entirely.
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                TransHelpers objHelper = new TransHelpers();
                string viewData = objHelper.GetViewData(fmData.ViewName);
                if (viewData != null && !string.IsNullOrEmpty(viewData))
                {
                    // uc is cast with 'as', so a uc that is not of the target type reaches these
                    // calls as null.
                    configData = new FusilPopupButtonWithViewDataProcess(uc as FusilBaseTrans).PrepreConfigData(viewData, uc as IFContextMenu);
                    isTouchView = true;
                }
            }

            if (!isTouchView)
            {
                switch (_menuItemId)
                {
                    // Stock-in and stock-out both use OSDesign, which is also given the id.
                    case MenuItemIds.AdjustMentStockIn:
                        configData = new OSDesign(uc, _menuItemId).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.AdjustMentStockOut:
                        configData = new OSDesign(uc, _menuItemId).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.StockShortages:
                        configData = new SHDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.StockTransfers:
                        configData = new STDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.TransferToBranch:
                        configData = new STTBDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.StockReceivedFromBranch:
                        configData = new SRFBDesign(uc).GetSystemDefinedColumns(configData);
                        break;


                    case MenuItemIds.StockAudit:
                        configData = new StockAuditDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.StockConversion:
                        configData = new StockConversionDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.SimpleProduction:
                        configData = new SimpleProductionDesign(uc).GetSystemDefinedColumns(configData);
                        break;

                    // The three purchase voucher ids use PVDesign with the full menu data, and
                    // also pass the id to GetSystemDefinedColumns.
                    case MenuItemIds.PurchaseInvoice:
                        configData = new PVDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                    case MenuItemIds.PurchaseExpense:
                        configData = new PVDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                    case MenuItemIds.ExcisePVNetOff:
                        configData = new PVDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;

                    case MenuItemIds.ZRAGetImportsAndUpdate:
                        configData = new GetImportsDesign(uc, _menuItemId).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.PurchaseReturnNote:
                        configData = new PRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.PurchaseOrder:
                        configData = new PODesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.PurchaseOrderCancellation:
                        configData = new POCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.MaterialReceiptNote:
                        configData = new MRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.MaterialReturnNote:
                        configData = new MRTDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.SO:
                        configData = new SODesign(uc, _menuItemId).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.CO:
                        configData = new SODesign(uc, _menuItemId).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.DeliveryNote:
                        configData = new DLDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    // SalesInvoiceMgt shares SIDesign with SalesInvoice. The excise ids further
                    // down use the same design, each passing its own id.
                    case MenuItemIds.SalesInvoice:
                    case MenuItemIds.SalesInvoiceMgt:
                        configData = new SIDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                    case MenuItemIds.SOCancellation:
                        configData = new SOCDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.DeliveryReturnNote:
                        configData = new DLRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.SalesReturnNote:
                        configData = new SRDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.SalesReturnAgainstSI:
                        configData = new SRAgainstSIDesign(uc).GetSystemDefinedColumns(configData);
                        break;
                    case MenuItemIds.SavedExcisePVNetOff:
                        configData = new SIDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                    case MenuItemIds.EFRISExcisePVNetOff:
                        configData = new SIDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                    case MenuItemIds.EFRISExcisePVNetOffDebitNote:
                        configData = new SIDesign(uc, fmData).GetSystemDefinedColumns(configData, _menuItemId);
                        break;
                }
            }
            // Runs after either path, including the view layout path, but only for derived items
            // that carry a Tag. An FReportToTransData tag sets DefaultVS only when its VS is
            // non-empty, so an empty VS keeps the existing default. Any other tag type is used
            // through ToString().
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                if (fmData.Tag is FReportToTransData)
                {
                    FReportToTransData rtData = (FReportToTransData)fmData.Tag;
                    if (rtData.VS != null && !string.IsNullOrEmpty(rtData.VS))
                    {
                        configData.DefaultVS = rtData.VS;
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
        /// Unlike GetTransactionColumns, this switches to the base id only when the item is not a
        /// user transaction. A user transaction is therefore keyed by its own id. Ids with no case
        /// get an empty list, never null.
        /// </summary>
        public List<ScreenLevelFunctionalityData> GetTransactionFunctionalityForTouch(FusilMenuItemData fmData,
            FTransFeaturesData configData, object uc)
        {
            int _menuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0 && !fmData.UserTransaction)
            {
                _menuItemId = fmData.BaseMenuItemId;
            }
            switch (_menuItemId)
            {
                case MenuItemIds.AdjustMentStockIn:
                    return new OSDesign(uc, _menuItemId).Functionality(configData);
                case MenuItemIds.AdjustMentStockOut:
                    return new OSDesign(uc, _menuItemId).Functionality(configData);

                case MenuItemIds.StockShortages:
                    return new SHDesign(uc).Functionality(configData);
                case MenuItemIds.StockTransfers:
                    return new STDesign(uc).Functionality(configData);
                case MenuItemIds.TransferToBranch:
                    return new STTBDesign(uc).Functionality(configData);
                case MenuItemIds.StockReceivedFromBranch:
                    return new SRFBDesign(uc).Functionality(configData);

                case MenuItemIds.StockAudit:
                    return new StockAuditDesign(uc).Functionality(configData);
                case MenuItemIds.StockConversion:
                    return new StockConversionDesign(uc).Functionality(configData);
                case MenuItemIds.SimpleProduction:
                    return new SimpleProductionDesign(uc).Functionality(configData);

                case MenuItemIds.PurchaseInvoice:
                    return new PVDesign(uc, fmData).Functionality(configData);

                case MenuItemIds.PurchaseExpense:
                    return new PVDesign(uc, fmData).Functionality(configData);
                case MenuItemIds.PurchaseReturnNote:
                    return new PRDesign(uc).Functionality(configData);
                case MenuItemIds.PurchaseOrder:
                    return new PODesign(uc).Functionality(configData);
                case MenuItemIds.PurchaseOrderCancellation:
                    return new POCDesign(uc).Functionality(configData);
                case MenuItemIds.MaterialReceiptNote:
                    return new MRDesign(uc).Functionality(configData);
                case MenuItemIds.MaterialReturnNote:
                    return new MRTDesign(uc).Functionality(configData);
                case MenuItemIds.SO:
                    return new SODesign(uc, _menuItemId).Functionality(configData);
                case MenuItemIds.CO:
                    return new SODesign(uc, _menuItemId).Functionality(configData);
                case MenuItemIds.DeliveryNote:
                    return new DLDesign(uc).Functionality(configData);
                case MenuItemIds.SalesInvoice:
                    return new SIDesign(uc, fmData).Functionality(configData);
                case MenuItemIds.SOCancellation:
                    return new SOCDesign(uc).Functionality(configData);
                case MenuItemIds.DeliveryReturnNote:
                    return new DLRDesign(uc).Functionality(configData);
                case MenuItemIds.SalesReturnAgainstSI:
                    return new SRAgainstSIDesign(uc).Functionality(configData);
                default:
                    return new List<ScreenLevelFunctionalityData>();
            }
        }
        /// <summary>
        /// Here menuItemId identifies a side tab, not a transaction. A known tab discards the
        /// incoming configData and builds a fresh one. The service charge and EFRIS goods
        /// confirmation cases, and any unknown id, return the incoming configData as is, without
        /// the user-column merge.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData,
            object uc, int transactionType)
        {
            bool isTabVisible = false;
            switch (menuItemId)
            {
                case FConstants.FChargesid:
                    // Charges and payments make two design instances: one for the columns, and a
                    // second that builds the functionality list from those columns and the
                    // transaction type.
                    configData = new FChargesDeductionsDesign().GetChargesDeductionCols();
                    configData.screenFunctionalityList = new FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                    isTabVisible = true;
                    break;
                case FConstants.FImportCostsId:
                    configData = new FImportCostsUCDesign().GetStandardColumns();
                    configData.screenFunctionalityList = new FImportCostsUCDesign().GetFunctionality();
                    isTabVisible = true;
                    break;
                case FConstants.FPaymentsid:
                    configData = new FPaymentsDesign().GetPaymentsCols();
                    configData.screenFunctionalityList = new FPaymentsDesign().GetFunctionality(configData, transactionType);
                    isTabVisible = true;
                    break;

                case FConstants.FDocAttachmentsScreenData:
                    configData = new AccDocAttachmentDesign().GetDACols();
                    // Attachments get no functionality list. Instead, their header members are
                    // added to a dictionary on the config.
                    new FConfigHelper().AddHeaderMembersToDictionary(configData);
                    isTabVisible = true;
                    break;
                case FConstants.FBankAllocation:
                    // Bank allocation builds its column list first and then hands it to the
                    // design, which produces the layout.
                    List<TransColumnPropertiesData> dList = new FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FBADesign().GetBACols(dList);
                    configData.screenFunctionalityList = new FBADesign().GetFunctionality(configData);
                    isTabVisible = true;
                    break;
                case FConstants.FCustomerCre:
                    configData = new FCCDesign().GetCustomerCreationCols();
                    isTabVisible = true;
                    break;
                case FConstants.FCustomerSearch:
                    configData = new FCCDesign().GetCustomerSearchCols();
                    isTabVisible = true;
                    break;
                case FConstants.FHSNTaxSummaryButtonUCDesignid:
                    configData = new FHSNTaxSummaryButtonUCDesign().GetDesignCols();
                    isTabVisible = true;
                    break;
                case FConstants.FApplyServiceCharges:
                    break;
                case FConstants.FApplyServiceChargeWital:
                    break;
                case FConstants.EFRISCreditAndDebitNoteGoodsConfirmation:
                    break;
            }
            if (isTabVisible)
            {
                // Applied only to tabs built above, using the tab id as a string key, so
                // user-defined columns are layered onto the fresh layout.
                configData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            return configData;
        }

        /// <summary>
        /// Chooses the quantity column for stock calculations. The base-unit column wins when the
        /// first body has one; otherwise the entered quantity (FIQty's MainUnitQty) when the body
        /// has it, else "Qty". For example, a layout with QtyInBase gives
        /// "QtyInBase", one with only MainUnitQty gives "MainUnitQty".
        /// </summary>
        public string GetTransactionQtyType(FTransFeaturesData configData)
        {
            string qtyColumnName = FCols.Qty.ToString();
            // Reads only the first body (BfdList[0]), so configData must have at least one. Column
            // names must match exactly, and FirstOrDefault() != null serves only as an existence
            // test.
            if (((IEnumerable<TransColumnPropertiesData>)configData.BfdList[0].bodyColsList).Where(x => x.ColumnName.Equals(AccERPColNames.QtyInBase.ToString())).FirstOrDefault() != null)
            {
                qtyColumnName = AccERPColNames.QtyInBase.ToString();
            }
            else if (((IEnumerable<TransColumnPropertiesData>)configData.BfdList[0].bodyColsList).Where(x => x.ColumnName.Equals(FCols.MainUnitQty.ToString())).FirstOrDefault() != null)
            {
                qtyColumnName = FCols.MainUnitQty.ToString();
            }
            return qtyColumnName;
        }
        /// <summary>
        /// Picks RMQtyInBase when the first body has that column, otherwise RMQty. For example, a
        /// body with only RMQty gives "RMQty".
        /// </summary>
        public string StockConvertiontRMQtyType(FTransFeaturesData configData)
        {
            string qtyColumnName = AccERPColNames.RMQty.ToString();
            if (((IEnumerable<TransColumnPropertiesData>)configData.BfdList[0].bodyColsList).Where(x => x.ColumnName.Equals(AccERPColNames.RMQtyInBase.ToString())).FirstOrDefault() != null)
            {
                qtyColumnName = AccERPColNames.RMQtyInBase.ToString();
            }
            return qtyColumnName;
        }

        /// <summary>
        /// Same rule for the FG columns: FGQtyInBase when present in the first body, otherwise
        /// FGQty.
        /// </summary>
        public string StockConvertiontFGQtyType(FTransFeaturesData configData)
        {
            string qtyColumnName = AccERPColNames.FGQty.ToString();
            if (((IEnumerable<TransColumnPropertiesData>)configData.BfdList[0].bodyColsList).Where(x => x.ColumnName.Equals(AccERPColNames.FGQtyInBase.ToString())).FirstOrDefault() != null)
            {
                qtyColumnName = AccERPColNames.FGQtyInBase.ToString();
            }
            return qtyColumnName;
        }

    }
}
