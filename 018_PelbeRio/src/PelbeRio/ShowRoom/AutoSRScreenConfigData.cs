/*
 * Builds the column and feature configuration (FTransFeaturesData) for showroom transaction
 * screens and for their secondary tabs. GetTransactionColumns first tries data from the menu
 * item's named view. If that gives nothing, it picks a per-menu-item design class through a
 * switch, and then may set DefaultVS from the menu item's Tag. GetOtherTabsColumnsInViewProcess
 * builds columns for a secondary tab chosen by a small numeric id and merges in user-defined
 * columns. GetTransactionQtyType reads the first body-column set to choose which quantity column
 * name applies. The struct holds no fields, so its methods can be called on a default instance in
 * any order.
 */
#region NameSpaces

using DevExpress.Xpf.Grid;
using PelbeRio.ShowRoom.SRDesigns;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion NameSpaces

namespace PelbeRio.ShowRoom
{
	public struct AutoSRScreenConfigData
	{
		#region Methods

		public FTransFeaturesData GetTransactionColumns(FusilMenuItemData fmData, FTransFeaturesData configData, object uc)
		{
			// A positive BaseMenuItemId replaces MenuItemId for dispatch. For example, MenuItemId
			// 7 with BaseMenuItemId 3 is handled as 3, while a BaseMenuItemId of 0 keeps 7.
			int menuItemId = fmData.MenuItemId;
			if (fmData.BaseMenuItemId > 0)
				menuItemId = fmData.BaseMenuItemId;
			// Stays false unless view data replaced configData, and only then is the switch below
			// skipped.
			bool isProcessed = false;
			if (!string.IsNullOrEmpty(fmData.ViewName))
			{
				var viewData = new TransHelpers().GetViewData(fmData.ViewName);
				// Only a non-empty view result counts; a null or empty string falls through to the
				// per-menu-item switch.
				if (viewData != null && !string.IsNullOrEmpty(viewData))
				{
					// uc goes through `as` casts, so a control that is not a FusilBaseTrans or
					// IFContextMenu reaches the processor as null.
					configData = new FusilPopupButtonWithViewDataProcess(uc as FusilBaseTrans).PrepreConfigData(viewData, (uc as IFContextMenu));
					isProcessed = true;
				}
			}
			if (!isProcessed)
			{
				// Each matched case replaces configData with the result of that screen's design
				// class. An id with no case returns the caller's configData untouched, apart from
				// the DefaultVS step below.
				switch (menuItemId)
				{
					case (int)MenuItemId.Auto_VehicleOpeningStock:
						configData = new AutoSR_VehicleOSDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					// These ids only break, so the configData passed in is returned as is rather
					// than rebuilt.
					case 2903:
					case 2904:
					case 2905:
					case 2907:
					case 2911:
					case 2913:
					case 2915:
					case 2917:
					case 2918:
					case 2919:
					case 2926:
					case 2927:
					case 2928:
					case 2930:
					case 2932:
					case 2934:
					case 2938:
					case 2940:
					case 2942:
					case 2943:
					case 2944:
						break;
					case (int)MenuItemId.Auto_VehiclePurchaseVouchers:
						configData = new AutoSR_VehiclePVDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					// Shares the design class with purchase vouchers; the menuItemId argument is
					// what lets GetSystemDefinedColumns tell the two screens apart.
					case (int)MenuItemId.Auto_VehiclePurchaseAgainestReceipts:
						configData = new AutoSR_VehiclePVDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleSalesInvoices:
						configData = new AutoSR_VehicleSIDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_SalesEnquiries:
						configData = new AutoSR_CRMSEDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleGatePass:
						configData = new AutoSR_VehicleGPDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehiclePurchaseOrders:
						configData = new AutoSR_VehiclePODesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleReceipts:
						configData = new AutoSR_VReceiptsDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehiclePurchaseOrdersCancellation:
						configData = new AutoSR_VehiclePOCDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleReceiptsReturns:
						configData = new AutoSR_VReceiptsRDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehiclePurchaseReturns:
						configData = new AutoSR_VehiclePRDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleProforma:
						configData = new AutoSR_VPDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleBookings:
						configData = new AutoSR_VBDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleBookingsCancellation:
						configData = new AutoSR_VBCDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleAllotment:
						configData = new AutoSR_VDDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleAllotmentReturns:
						configData = new AutoSR_VDRDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleSalesReturns:
						configData = new AutoSR_VSRDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleTransfers:
						configData = new AutoSR_VTDesign(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_VehicleTransferToBranch:
						configData = new AutoSR_VTBDesignUC(uc, fmData).GetSystemDefinedColumns(configData, menuItemId);
						break;
					// From here most design classes are built from uc alone, and several
					// GetSystemDefinedColumns calls take no menu item id.
					case (int)MenuItemId.Auto_VehicleReceivedFromBranch:
						configData = new AutoSR_VRBDesignUC(uc).GetSystemDefinedColumns(configData);
						break;
					case (int)MenuItemId.Auto_PDIJobcardBookings:
						configData = new AutoSR_PDIJBDesignUC(uc).GetSystemDefinedColumns(configData);
						break;
					case (int)MenuItemId.Auto_PDISparesIssues:
						configData = new AutoSR_PDISIDesignUC(uc).GetSystemDefinedColumns(configData);
						break;
					case (int)MenuItemId.Auto_PDISparesReturns:
						configData = new AutoSR_PDISRDesignUC(uc).GetSystemDefinedColumns(configData);
						break;
					case (int)MenuItemId.Auto_ClosePDIJobcard:
						configData = new AutoSR_PDIJCDesignUC(uc).GetSystemDefinedColumns(configData);
						break;
					case (int)MenuItemId.Auto_PDIClaimSent:
						configData = new AutoSR_PDICSDesignUC(uc).GetSystemDefinedColumns(configData, menuItemId);
						break;
					case (int)MenuItemId.Auto_PDIClaimReceived:
						configData = new AutoSR_PDICRDesignUC(uc).GetSystemDefinedColumns(configData, menuItemId);
						break;
				}
			}
			// Runs after either path, view or switch, and only for a menu item that has a base id
			// and a Tag. An FReportToTransData tag sets DefaultVS only when its VS is non-empty,
			// otherwise DefaultVS keeps its value. Any other tag object sets DefaultVS to its
			// ToString text.
			if(fmData.BaseMenuItemId > 0 && fmData.Tag != null)
			{
				if (fmData.Tag is FReportToTransData)
				{
					var tag = (FReportToTransData)fmData.Tag;
					if (tag.VS != null && !string.IsNullOrEmpty(tag.VS))
						configData.DefaultVS = tag.VS;
				}
				else
					configData.DefaultVS = fmData.Tag.ToString();
			}
			return configData;
		}

		/// <summary>
		/// menuItemId here is a tab id, not a screen's menu item. Each matched case builds a fresh
		/// configData, discarding the one passed in, and sets apply so user-defined columns get
		/// merged. An unmatched id returns the input unchanged and skips the merge.
		/// </summary>
		public FTransFeaturesData GetOtherTabsColumnsInViewProcess(int menuItemId, FTransFeaturesData configData, object uc, int transactionType)
		{
			bool apply = false;
			List<TransColumnPropertiesData> withoutVoucherBClolsList;
			switch (menuItemId)
			{
				// Columns are built first, and a new design instance then derives
				// screenFunctionalityList from those columns and transactionType. The
				// functionality depends on the finished column set, so the two steps stay in this
				// order.
				case 2:
					FI_TransDesigner.OtherWindows.FChargesDeductionsDesign fd = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign();
					configData = fd.GetChargesDeductionCols();
					fd = new FI_TransDesigner.OtherWindows.FChargesDeductionsDesign();
					configData.screenFunctionalityList = fd.GetFunctionality(configData,transactionType);
					apply = true;
					break;
				case 9:
					FI_TransDesigner.OtherWindows.FImportCostsUCDesign fd1 = new FI_TransDesigner.OtherWindows.FImportCostsUCDesign();
					configData = fd1.GetStandardColumns();
					fd1 = new FI_TransDesigner.OtherWindows.FImportCostsUCDesign();
					configData.screenFunctionalityList = fd1.GetFunctionality();
					apply = true;
					break;
				case 1:
					FI_TransDesigner.OtherWindows.FPaymentsDesign fp = new FI_TransDesigner.OtherWindows.FPaymentsDesign();
					configData = fp.GetPaymentsCols();
					fp = new FI_TransDesigner.OtherWindows.FPaymentsDesign();
					configData.screenFunctionalityList = fp.GetFunctionality(configData, transactionType);
					apply = true;
					break;
				// The helper's column list is built before the design and passed into GetBACols,
				// so the tab's columns come from that list.
				case 3:
					var h = new TellaDex.Helpers.FBAHelper();
					withoutVoucherBClolsList = h.BANewDesingAndFillingProcess();
					FI_TransDesigner.OtherWindows.FBADesign fb = new FI_TransDesigner.OtherWindows.FBADesign();
					configData = fb.GetBACols(withoutVoucherBClolsList);
					fb = new FI_TransDesigner.OtherWindows.FBADesign();
					configData.screenFunctionalityList = fb.GetFunctionality(configData);
					apply = true;
					break;
				// Instead of a functionality list, this tab registers its header members in a
				// dictionary through FConfigHelper after the columns are built.
				case 89:
					FI_TransDesigner.AccDocAttachmentDesign fda = new FI_TransDesigner.AccDocAttachmentDesign();
					configData = fda.GetDACols();
					var fc = new FI_TransDesigner.Helpers.FConfigHelper();
					fc.AddHeaderMembersToDictionary(configData);
					apply = true;
					break;
				// Cases from here to 130 set columns only and never assign
				// screenFunctionalityList.
				case 5:
					FI_TransDesigner.OtherWindows.FCCDesign fd2 = new FI_TransDesigner.OtherWindows.FCCDesign();
					configData = fd2.GetCustomerCreationCols();
					apply = true;
					break;
				case 6:
					FI_TransDesigner.OtherWindows.FCCDesign fd3 = new FI_TransDesigner.OtherWindows.FCCDesign();
					configData = fd3.GetCustomerSearchCols();
					apply = true;
					break;
				case 102:
					Transactions.Auto_VehicleDetailsDesignWinUC ah = new Transactions.Auto_VehicleDetailsDesignWinUC();
					configData = ah.GetVehicleDetailsCols();
					apply = true;
					break;
				case 130:
					Transactions.Auto_JobcardDetialsDesignWinUC ai = new Transactions.Auto_JobcardDetialsDesignWinUC();
					configData = ai.GetJobcardDetailsCols();
					apply = true;
					break;
				case 103:
					Transactions.Auto_CustomerDetailsDesignWinUC aj = new Transactions.Auto_CustomerDetailsDesignWinUC();
					configData = aj.GetCustomerDetailsCols();
					apply = true;
					break;
				case 129:
					// The chassis-number design is built from uc and asked for its system-defined
					// columns with a false argument.
					configData = new AutoSR_VehicleChassisNoDesignUC(uc).GetSystemDefinedColumns(false);
					apply = true;
					break;
			}
			if (apply)
			{
				// User-defined columns are looked up by the tab id as text, for example 89 becomes
				// "89", and combined with the system columns built above.
				FApplyScreenConfigHelper fa = new FApplyScreenConfigHelper();
				configData = fa.GetUserDefinedColumnsWithOtherCols(menuItemId.ToString(), configData);
			}
			return configData;
		}

		/// <summary>
		/// Precondition: BfdList must hold at least one entry, or indexing [0] throws.
		/// </summary>
		public string GetTransactionQtyType(FTransFeaturesData configData)
		{
			// The default name is the plain Qty column. It changes to QtyInBase only when the
			// first body-column list has a column whose name matches exactly, since Equals
			// compares case-sensitively. Other entries of BfdList are not checked.
			string qtyType = FCols.Qty.ToString();
			if (configData.BfdList[0].bodyColsList.Where(x => x.ColumnName.Equals(Transactions.AutoTransCols.QtyInBase.ToString())).FirstOrDefault() != null)
				qtyType = Transactions.AutoTransCols.QtyInBase.ToString();
			return qtyType;
		}

		#endregion Methods
	}
}
