/*
 * Builds the column layouts for automotive service transaction screens. AutoScreenConfigData picks
 * where a screen's columns come from: data from a named view, or the design class chosen by menu
 * id. It then stamps a default view string from the menu item's Tag. It also builds layouts for
 * auxiliary tabs and windows, merging user-defined columns into them, and reports which quantity
 * column a layout uses. Each remaining struct wraps one TransColumnPropertiesData built entirely
 * in its constructor from a position and an address, plus a few flags. Several of them force the
 * column hidden whenever FVersionHelper().CheckVersion() returns true.
 */
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel;
using PelbeRio.Transactions;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Has no fields, so a default instance serves every call; each method works only from its
    /// arguments and the helper objects it creates on the spot.
    /// </summary>
    public struct AutoScreenConfigData
    {
        /// <summary>
        /// The menu id used for dispatch is the base id when one is set, otherwise the item's own
        /// id. A view with non-empty data takes precedence over the per-menu design classes. Last,
        /// derived items carrying a Tag get a default view string. If no view applies and no case
        /// matches, the configData passed in comes back unchanged, apart from that Tag step.
        /// </summary>
        public FTransFeaturesData GetTransactionColumns(LandevelMenuItemData fmData, FTransFeaturesData configData, object uc)
        {
            // Example: an item with MenuItemId 500 and BaseMenuItemId 12 is dispatched as 12, so a
            // derived menu item gets its base screen's columns.
            int menuID = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                menuID = fmData.BaseMenuItemId;
            }
            // Stays false unless view data was actually found and used; an unknown view name or an
            // empty result falls through to the menu-id switch below.
            bool viewProcess = false;
            if (!string.IsNullOrEmpty(fmData.ViewName))
            {
                var viewData = new TransHelpers().GetViewData(fmData.ViewName);
                // Empty view data counts the same as no view at all.
                if (viewData != null && !string.IsNullOrEmpty(viewData))
                {
                    // The incoming configData is discarded on this path. The 'as' casts hand null
                    // to the view process for whichever of the two interfaces uc does not
                    // implement.
                    configData = new LandevelPopupButtonWithViewDataProcess(uc as LandevelBaseTrans).PrepreConfigData(viewData, uc as IFContextMenu);
                    viewProcess = true;
                }
            }
            if (!viewProcess)
            {
                // Each case constructs the matching design class around uc and asks it to layer
                // its system-defined columns onto configData. An id with no case leaves configData
                // as it was.
                switch (menuID)
                {
                    case (int)MenuItemId.Auto_ServiceAppointment:
                        configData = new Auto_ServiceAppointmentsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_ServiceEstimations:
                        configData = new Auto_ServiceEstimationsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_ServiceAppointmentsCancelation:
                        configData = new Auto_ServiceAppointmentsCancellationDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_JobcardBookings:
                        configData = new Auto_JobcardBookingsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_SparesRequest:
                        configData = new Auto_SparesRequestDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_SparesIssues:
                        configData = new Auto_SparesIssuesDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_SparesReturns:
                        configData = new Auto_SparesReturnsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_JobcardInvoices:
                        // The only case whose design class also receives the menu item data and
                        // the resolved menu id; both are passed on, so a derived menu item reaches
                        // it with its base id.
                        configData = new Auto_JobCardInvoiceDesignUC(uc,fmData).GetSystemDefinedColumns(configData, menuID);
                        break;
                    case (int)MenuItemId.Auto_WarrantyClaims:
                        configData = new Auto_WarrantyClaimsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_WarrantyClaimsReceipts:
                        configData = new Auto_WarrantyClaimsReceiptsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_VehicleServiceReceipts:
                        configData = new Auto_VehicleServiceReceiptsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_FeedBackFromCustomer:
                        configData = new Auto_FeedBackFromCustomerDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_JobcardBookingCancellation:
                        configData = new Auto_JobcardBookingCancellationDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_ReceiveDocuments:
                        configData = new Auto_ReceiveDocumentsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_InsuranceCompanyEstimation:
                        configData = new Auto_InsuranceCompanyEstimationDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_JobcardProformaInvoice:
                        configData = new Auto_JobcardProformaInvoiceDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_JobcardInvoicesReturns:
                        configData = new Auto_JobcardInvoiceReturnsDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                    case (int)MenuItemId.Auto_CustomerData:
                        configData = new Auto_VehicleCustomerDataDesignUC(uc).GetSystemDefinedColumns(configData);
                        break;
                }
            }
            // Runs after both the view path and the switch, so it overrides any DefaultVS either
            // of them produced. It applies only to derived items (BaseMenuItemId above zero) that
            // carry a Tag.
            if (fmData.BaseMenuItemId > 0 && fmData.Tag != null)
            {
                // A FReportToTransData tag supplies its VS only when that is non-empty; otherwise
                // DefaultVS keeps its earlier value. Any other tag object is turned into text with
                // ToString and used as it is.
                if (fmData.Tag is FReportToTransData)
                {
                    var rd = (FReportToTransData)fmData.Tag;
                    if (rd.VS != null && !string.IsNullOrEmpty(rd.VS))
                    {
                        configData.DefaultVS = rd.VS;
                    }
                }
                else
                {
                    configData.DefaultVS = fmData.Tag.ToString();
                }
            }
            // The returned object is the only result; callers must use it rather than the
            // configData they passed in, since both the view path and the switch replace it.
            return configData;
        }
        /// <summary>
        /// Builds the layout for an auxiliary tab or popup window, identified by a numeric id. Each
        /// recognised id builds a fresh layout from its design class, ignoring the configData
        /// passed in, and then merges user-defined columns. Unrecognised ids return configData
        /// untouched and skip the merge. Only id 129 uses uc, and only ids 1 and 2 use
        /// transactionType.
        /// </summary>
        public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData,object uc,int transactionType)
        {
            // Marks that some case matched. It is the only thing that gates the user-defined
            // column merge, so a new case must set it to pick up user customisations.
            bool isService = false;
            switch (menuItemId)
            {
                case 2:
                    // A second design instance builds the functionality list from the columns just
                    // created and the transaction type, so the column build must come first.
                    configData = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign().GetChargesDeductionCols();
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign().GetFunctionality(configData, transactionType);
                    isService = true;
                    break;
                case 9:
                    configData = new FI_TransDesigner.OtherWindows.FImportCostsUCDesign().GetStandardColumns();
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FImportCostsUCDesign().GetFunctionality();
                    isService = true;             
                    break;
                case 1:
                    configData=new FI_TransDesigner.OtherWindows.FPaymentsDesign().GetPaymentsCols();
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FPaymentsDesign().GetFunctionality(configData, transactionType);
                    isService = true;
                    break;
                case 3:
                    // The BA columns depend on the list FBAHelper produces, which is built first
                    // and passed into the design.
                    List<TransColumnPropertiesData> bfDict = new TellaDex.Helpers.FBAHelper().BANewDesingAndFillingProcess();
                    configData = new FI_TransDesigner.OtherWindows.FBADesign().GetBACols(bfDict);
                    configData.screenFunctionalityList = new FI_TransDesigner.OtherWindows.FBADesign().GetFunctionality(configData);
                    isService = true;
                    break;
                case 89:
                    configData = new FI_TransDesigner.AccDocAttachmentDesign().GetDACols();
                    // Instead of a functionality list, this case has FConfigHelper add header
                    // members to a dictionary built from the new layout.
                    new FI_TransDesigner.Helpers.FConfigHelper().AddHeaderMembersToDictionary(configData);
                    isService = true;
                    break;
                case 5:
                    // This case and the ones after it only build columns; none of them attaches a
                    // functionality list.
                    configData = new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerCreationCols();
                    isService = true;
                    break;
                case 6:
                    configData=new FI_TransDesigner.OtherWindows.FCCDesign().GetCustomerSearchCols();
                    isService = true;
                    break;
                case 102:
                    configData = new Auto_VehicleDetailsDesignWinUC().GetVehicleDetailsCols();
                    isService = true;
                    break;
                case 130:
                    configData = new Auto_JobcardDetialsDesignWinUC().GetJobcardDetailsCols();
                    isService = true;
                    break;
                case 103:
                    configData = new Auto_CustomerDetailsDesignWinUC().GetCustomerDetailsCols();
                    isService = true;
                    break;
                case 129:
                    // The only case that needs the caller's uc; the design's column method is
                    // called with false.
                    configData = new PelbeRio.ShowRoom.AutoSR_VehicleChassisNoDesignUC(uc).GetSystemDefinedColumns(false);
                    isService = true;
                    break;
            }
            if (isService)
            {
                // The id's decimal text is the lookup key, for example "130" for the jobcard
                // details case, under which stored user-defined columns are fetched and combined
                // with the built ones.
                configData = new FI_TransDesigner.Helpers.FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
            }
            return configData;
        }
        /// <summary>
        /// Returns the name of the quantity column a layout uses: QtyInBase when the first
        /// body-feature entry defines a column of that name, otherwise Qty. BfdList must hold at
        /// least one entry, and only that first entry's body columns are checked.
        /// </summary>
        public string GetTransactionQtyType(FTransFeaturesData configData)
        {
            string qtyType = FCols.Qty.ToString();
            // string.Equals is an ordinal, case-sensitive match, so a column named "qtyinbase"
            // would not switch the result to QtyInBase.
            if (configData.BfdList[0].bodyColsList.Where(x => x.ColumnName.Equals(AutoTransCols.QtyInBase.ToString())).FirstOrDefault() != null)
            {
                qtyType = AutoTransCols.QtyInBase.ToString();
            }
            return qtyType;
        }
    }
    /// <summary>
    /// A hidden, read-only text column for the time. It sets no TableName or TableColumnName, so it
    /// is not mapped to a stored column.
    /// </summary>
    public struct Auto_Time
    {
        /// <summary>
        /// Each column struct in this file exposes its result only through this public field; the
        /// constructor fills it, and callers read it after construction.
        /// </summary>
        public TransColumnPropertiesData colData;
        public Auto_Time(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Time.ToString(),
                DataType = FDataTypes.FString.ToString(),
                Caption = "Time",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Account column stored as AccountId in FAccounts. The caller's typeId limits which account
    /// group the picker offers.
    /// </summary>
    public struct AutoAccountId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unlike the other account structs, its column is named AccId and it is MasterEditable.
        /// The caller's caption and isRequired flag are used as given.
        /// </summary>
        public AutoAccountId(int position, string address, bool isRequired,string caption,int typeId)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AccId.ToString(),
                DataType=FDataTypes.FStringPopup.ToString(),
                Caption=caption,
                MstTypeGroup = new MstType
                {
                    Id = typeId
                },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Position = position,
                Address = address,
                IsRequired = isRequired,
                Width = 200,
                EditCatogery=EditCatogery.MasterEditable.ToString()
            };
        }
    }
    /// <summary>
    /// A labour contra account picker whose column and table column are both LabourContraAccId in
    /// the service sales header. It is marked IsPopupColumn, and the caller's typeId restricts the
    /// offered group.
    /// </summary>
    public struct AutoLabourAccount
    {
        public TransColumnPropertiesData colData;
        public AutoLabourAccount(int position, string address, bool isRequired, string caption,int typeId)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =AutoTransCols.LabourContraAccId.ToString(),
                DataType = FDataTypes.FStringPopup.ToString(),
                Caption = caption,
                MstTypeGroup = new MstType
                {
                    Id = typeId
                },
                Position = position,
                Address = address,
                IsRequired = isRequired,
                Width = 150,
                IsPopupColumn = true,
                TableName = AutoTables.FI_Trans_Auto_ServiceSalesHeader.ToString(),
                TableColumnName = AutoTransCols.LabourContraAccId.ToString(),
                EditCatogery=EditCatogery.MasterEditable.ToString()
            };
        }
    }
    public struct AutoAccId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A party account picker mapped onto FI_Trans_Basic's AccountId and editable per
        /// transaction. Note that the parameter order puts typeId before caption, unlike
        /// AutoAccountId and AutoLabourAccount.
        /// </summary>
        public AutoAccId(int position, string address, bool isRequred, int typeId, string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.PartyAccId.ToString(),
                DataType = FDataTypes.FStringPopup.ToString(),
                IsRequired = isRequred,
                Caption = caption,
                MstTypeGroup = new MstType
                {
                    Id = typeId
                },
                TableName = FTables.FI_Trans_Basic.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Width = 390,
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.FStringPopup.ToString();
            }
        }
    }
    /// <summary>
    /// Cash account is always required and is restricted to the Cash account group. Its value is
    /// written to FHeader's ContraAccId column.
    /// </summary>
    public struct AutoCashAccId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary; the caption, the required flag and the Cash group are
        /// fixed. Convert.ToInt64 turns the group enum into the MstType Id.
        /// </summary>
        public AutoCashAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ContraAccId.ToString(),
                DataType = FDataTypes.FStringPopup.ToString(),
                IsRequired = true,
                Caption = "Cash A/C",
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.ContraAccId.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Cash)
                },
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.FStringPopup.ToString();
            }
        }
    }
    /// <summary>
    /// A required date column in FHeader's Date. It sets no caption, and it is MasterEditable
    /// rather than editable per transaction.
    /// </summary>
    public struct Auto_Date
    {
        public TransColumnPropertiesData colData;
        public Auto_Date(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Date.ToString(),
                DataType = FDataTypes.FDate.ToString(),
                IsRequired = true,
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.Date.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery=EditCatogery.MasterEditable.ToString()
            };
        }
    }
    public struct Auto_BranchId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Always required and limited to the BranchInformation group; isreadOnly lets the caller
        /// lock the branch while still showing it.
        /// </summary>
        public Auto_BranchId(int position, string address, bool isreadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FDataTypes.FStringPopup.ToString(),
                IsRequired = true,
                IsReadOnly = isreadOnly,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.BranchInformation)
                },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.BranchId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
        }
    }
    public struct Auto_ProductAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A checkbox with the Enter key disabled, marked NonEditable and not mapped to any table.
        /// </summary>
        public Auto_ProductAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Add.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                DisableEnterKey=true,
                Position = position,
                Address = address,
                Width = 80,
                EditCatogery=EditCatogery.NonEditable.ToString()
            };
        }
    }
    public struct Auto_PriceList
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A price list picker stored in the service header's PriceListId and limited to the
        /// PriceLists group. It has no hidden flag of its own, so it is visible unless the version
        /// check below hides it.
        /// </summary>
        public Auto_PriceList(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.PriceListId.ToString(),
                DataType = FDataTypes.FLookupWithButton.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.PriceLists)
                },
                TableName = AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName = FTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery=EditCatogery.MasterEditable.ToString()
            };
            // A true version check hides the column after the initializer runs; a false check
            // leaves it visible.
            if(new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
    public struct AutoHWOPDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A decimal discount-rate column marked as a popup column, with no table mapping.
        /// </summary>
        public AutoHWOPDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DiscRate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsPopupColumn = true
            };
        }
    }
    public struct AutoHWOPDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A double discount amount, hidden and marked as a popup column; unlike the rate beside
        /// it, its type is FDouble.
        /// </summary>
        public AutoHWOPDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsPopupColumn = true,
                Caption = "Disc"
            };
        }
    }
    /// <summary>
    /// The strip's gross, HGross. The parts grid's Gross total reaches no header column, as the
    /// header holds no Gross. Read-only because it is derived from the other line values, not
    /// entered.
    /// </summary>
    public struct AutoHGross
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Shares the width and popup flag of the discount columns, so the three sit together in
        /// the same popup strip.
        /// </summary>
        public AutoHGross(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HGross.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly=true,
                IsPopupColumn = true
            };
        }
    }
    public struct AutoSr_VehicleId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required in every case, mapped to the service header's VehicleId, and limited by
        /// MstTypeId.Vehicles rather than by a group enum.
        /// </summary>
        public AutoSr_VehicleId(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.VehicleId.ToString(),
                Position = position,
                Address = address,
                Caption="Vehicle",
                Width = 200,
                IsReadOnly = isReadOnly,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Vehicles)
                },
                IsRequired = true,
                TableName = AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName = AutoTransCols.VehicleId.ToString(),
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
            // The control type follows isReadOnly: a locked vehicle is shown as a plain lookup,
            // while an editable one gets a popup picker.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.FLookUp.ToString();
            }
            else
            {
                colData.DataType =  FDataTypes.FStringPopup.ToString();
            }
        }
    }
    public struct AutoSr_JobcardNoSearch
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A checkbox carrying FOtherTabs.JobcardNoSearch as its OtherTabId, which ties the box to
        /// that auxiliary tab. It has no width and no table mapping.
        /// </summary>
        public AutoSr_JobcardNoSearch(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.JobcardNoSearch.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Jobcard No Search",
                OtherTabId = Convert.ToInt32(FOtherTabs.JobcardNoSearch)
            };
        }
    }
    public struct AutoSr_VehicleDetails
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A checkbox tied to the vehicle details tab through OtherTabId; like the jobcard search
        /// box, it is not stored.
        /// </summary>
        public AutoSr_VehicleDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.VehicleDetails.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Details",
                OtherTabId =Convert.ToInt32(FOtherTabs.VehicleDetails)
            };
        }
    }
    public struct AutoSr_CustomerDetails
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A checkbox tied to the customer details tab through OtherTabId, with no table mapping.
        /// </summary>
        public AutoSr_CustomerDetails(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CustomerDetails.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Details",
                OtherTabId = Convert.ToInt32(FOtherTabs.CustomerDetails)
            };
        }
    }
    public struct AutoSr_VehicleGroupId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only lookup for the vehicle group, not mapped to any table.
        /// </summary>
        public AutoSr_VehicleGroupId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.VehicleGroupId.ToString(),
                DataType = FDataTypes.FLookUp.ToString(),
                Position = position,
                Address = address,
                Caption="Vehicle Group",
                Width = 200,
                IsReadOnly=true
            };
        }
    }
    public struct AutoSr_SATransId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A hidden, read-only integer stored in the appointment-close table's SATransId, so it is
        /// saved without being shown.
        /// </summary>
        public AutoSr_SATransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.SATransId.ToString(),
                Position = position,
                Address = address,
                Caption = "SA TransId",
				DataType=FDataTypes.FInt.ToString(),
                Width = 200,
                IsReadOnly = true,
                IsHidden=true,
                TableName=AutoTables.FI_Trans_Auto_ServiceAppoinmentClose.ToString(),
                TableColumnName=AutoTransCols.SATransId.ToString()
            };
        }
    }
    public struct AutoSr_VehicleModelId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A visible, read-only model lookup with no table mapping.
        /// </summary>
        public AutoSr_VehicleModelId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ModelId.ToString(),
                DataType = FDataTypes.FLookUp.ToString(),
                Position = position,
                Address = address,
                Caption="Model",
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_VehicleEngNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only engine number text column with no table mapping.
        /// </summary>
        public AutoSr_VehicleEngNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.EngNo.ToString(),
                DataType = FDataTypes.FString.ToString(),
                Position = position,
                Address = address,
                Caption="Eng No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_VehicleChassisNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only chassis number text column with no table mapping.
        /// </summary>
        public AutoSr_VehicleChassisNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ChassisNo.ToString(),
                DataType = FDataTypes.FString.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_RTARegisteredAt
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only text column for the registration place, not mapped to a table.
        /// </summary>
        public AutoSr_RTARegisteredAt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.RTARegisteredAt.ToString(),
                DataType = FDataTypes.FString.ToString(),
                Position = position,
                Address = address,
                Caption = "RTA Registered at",
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct Auto_Location
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller's isHidden sets visibility only while the version check below is false; a
        /// true check hides the column whatever the caller passed.
        /// </summary>
        public Auto_Location(int position, string address,bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LocationId.ToString(),
                Caption = "Location",
                DataType = FDataTypes.FLookupWithButton.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Locations)
                },
                TableName=AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName=AutoTransCols.LocationId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsHidden=isHidden,
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
            // Each construction creates a new FVersionHelper and re-runs the check.
            if (new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
    public struct Auto_StorageBin
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A required bin picker limited to the NaveBins group and stored in the service header's
        /// BinId. Its visibility follows the same caller-then-version rule as Auto_Location.
        /// </summary>
        public Auto_StorageBin(int position, string address, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.FLookupWithButton.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.NaveBins)
                },
                TableName = AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName = AutoTransCols.BinId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = isHidden,
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
            if (new TellaDex.Helpers.FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
    public struct AutoSr_ServiceExId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A lookup-with-button limited to MstTypeId.ServiceStaff and stored in the service header.
        /// It is not marked required.
        /// </summary>
        public AutoSr_ServiceExId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ServiceExecutiveId.ToString(),
                DataType = FDataTypes.FLookupWithButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Service Executive",
                Width = 200,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.ServiceStaff)
                },
                TableName=AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName=AutoTransCols.ServiceExecutiveId.ToString()
            };
        }
    }
    public struct AutoSr_JobcardNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A required text column stored in the JobcardNo table's JobcardNo and editable per
        /// transaction.
        /// </summary>
        public AutoSr_JobcardNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.JobcardNo.ToString(),
                DataType = FDataTypes.FString.ToString(),
                Position = position,
                Address = address,
                Caption = "Jobcard No",
                Width = 200,
                IsRequired=true,
                TableName = AutoTables.FI_Trans_Auto_JobcardNo.ToString(),
                TableColumnName = AutoTransCols.JobcardNo.ToString(),
                EditCatogery=EditCatogery.TransactionEditable.ToString()
            };
        }
    }
    public struct AutoSr_JobcardData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A checkbox tied to the jobcard details tab through OtherTabId. Its column name is
        /// GetJobcardData, and it has no table mapping.
        /// </summary>
        public AutoSr_JobcardData(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.GetJobcardData.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Jobcard Details",
                Width = 200,
                OtherTabId =Convert.ToInt32(FOtherTabs.JobCardDetails)
            };
        }
    }
    public struct AutoSr_VehicleCustomerId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only customer lookup stored in FHeader under AccountId, the same name used for
        /// the column itself.
        /// </summary>
        public AutoSr_VehicleCustomerId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =AutoTransCols.AccountId.ToString(),
                DataType = FDataTypes.FLookUp.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer",
                TableName=FTables.FHeader.ToString(),
                TableColumnName=AutoTransCols.AccountId.ToString(),
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_VehiclemodelId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses the same ModelId column name as AutoSr_VehicleModelId, but this one is hidden and
        /// captioned "Vehicle Model".
        /// </summary>
        public AutoSr_VehiclemodelId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ModelId.ToString(),
                DataType = FDataTypes.FLookUp.ToString(),
                Position = position,
                Address = address,
                Caption="Vehicle Model",
                Width = 200,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    public struct Auto_PartyBalance
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A read-only balance shown bold at font size 15. It is not mapped to a table and differs
        /// from AutoSr_Balance only in its column name.
        /// </summary>
        public Auto_PartyBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.PartyBalance.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "Balance",
                Width = 200,
                IsReadOnly=true,
                FontWeight="Bold",
                FontSize=15
            };
        }
    }
    public struct AutoSr_Balance
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The same styling as Auto_PartyBalance, but its column name is Balance rather than
        /// PartyBalance.
        /// </summary>
        public AutoSr_Balance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Balance.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "Balance",
                Width = 200,
                IsReadOnly =true,
                FontWeight = "Bold",
                FontSize = 15
            };
        }
    }
}
