/*
 * Backs a sales-style transaction window whose behaviour depends on the menu id: sales invoice,
 * stock transfer note, quick sales, credit and debit notes, estimation and other menus. The
 * constructor builds _configData from the screen's columns and then the role configuration,
 * renders the window from it, and seeds default accounts from branch preferences. Most later
 * handlers read and change that same _configData and its _headerData. Save and update run
 * ValidateMasterTransaction first and treat an empty string from the database helper as success.
 * Cancel and delete first need a transaction id and an e-invoice check. Import handlers rebuild
 * the design and recalculate body rows and bill totals through _accERPCalHelper.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using ZendaVan.LandevelDesigner;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// This transaction consists of backend methods for Sales Creation window.
    /// </summary>
    public partial class AccERPSalesMasterTransaction : LandevelBaseTrans
    {
		/// <summary>
		/// ImportDesignProcess replaces this with a new instance, so any reference taken before an
		/// import goes stale.
		/// </summary>
		public LandevelTransValidationHelper _valHel;
		public AccERPCalculationHelper _accERPCalHelper;
		public LandevelTransProcess _oth;
		private LandevelTransDesigner _dh;
		/// <summary>
		/// Holds _transId, the voucher fields and the import features (_ifd) between calls. Cancel
		/// and delete write _transId through out parameters. ImportDesignProcess replaces the whole
		/// instance, so BrowseAndImportProcess assigns _ifd only after that replacement.
		/// </summary>
		internal FTransViewModel _viewModel;
		public MSGHelper _msgh;
		public FIDevExpHelper _dexph;

		/// <summary>
		/// Passed to CalculateBillValueAndBalance on most recalculation paths. Some body edits and
		/// the shortcut and get-products paths pass null or leave it out.
		/// </summary>
		public ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination;
		public EInvoiceHelper _einHelper;
		/// <summary>
		/// Filled by the e-waybill button, the IsEWaybill checkbox and an account change.
		/// TransClearProcess hands it to the clear helper after a print.
		/// </summary>
		public Dictionary<string, object> _eWaybillDict;
		public LandevelTransHelper _fth;

		/// <summary>
		/// The order matters. The view model and designer need FMData, Design needs the finished
		/// configuration, and SetBranchPreferences needs the branch set by SetBranchId.
		/// </summary>
		public AccERPSalesMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
			_valHel = new LandevelTransValidationHelper();//201210

			_viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);

            // ApplyConfiguration receives the object returned by GetTransactionColumns. The
            // role-level settings for LoginUserSession._userConfigRoleId are therefore applied on
            // top of the screen's own column set, which starts from the empty
            // FTransFeaturesData(0) above.
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);

            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);

            // Design assigns Content from _configData, so it must follow both configuration steps.
            // Calling it earlier would render the window without the role settings.
            Design();
			_oth.SetBranchId(_configData._headerData);
			SetBranchPreferences();
		}

		public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
		{
			// Window buttons are disabled before the loading process runs, and the edit id passed
			// in decides which transaction, if any, is loaded. The base Loaded handler then runs,
			// and product or alias focus is set last.
			_oth.DisableTransWindowButtons();
			_oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);


            base.BaseTransaction_Loaded(sender, e);
			new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }

        /// <summary>
        /// This method process the row data through dynamic designer.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// This method used to assign default row data to body datagrid.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Seeds default accounts for a new transaction from the selected branch. The menu is
        /// resolved from BaseMenuItemId when it is positive, otherwise from MenuItemId. For
        /// example, a menu whose base id is the sales invoice takes the first branch. Nothing
        /// happens when FMData is null. The header must already hold a BranchId common-master
        /// value, because its Id is read directly.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                // Runs only when both the edit id and the view id are 0. Loaded or viewed
                // transactions keep their stored accounts, and a branch change during editing
                // leaves them alone.
                if (_configData._editTransDetails._EditTransId== 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // Sales invoice, stock transfer note and quick sales read the input-side
                    // preferences. Only these three also fill RoundOffAccId.
                    if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.SalesInvoice)) || 
                        menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.StockTransferNote)) || 
                        menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.QuickSales)))
                    {
                        DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(Enums.FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // RoundOffAccId is taken from the SalesReturnAccId preference column,
                            // together with its display name. It is assigned only when the result
                            // has that column.
                            if (dt.Columns.Contains("SalesReturnAccId") && dt.Rows[0]["SalesReturnAccId"] != null)
                            {
                                _oth.CheckHeaderValueAndAssign(Enums.FCols.RoundOffAccId.ToString(), dt.Rows[0]["SalesReturnAccId"].ToString(), dt.Rows[0]["SalesReturnAccIdName"].ToString(), _configData._headerData);
                            }
                            // Only the first preference row is used. An empty or null result
                            // leaves AccountId unchanged.
                            _oth.CheckHeaderValueAndAssign(Enums.FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                        }
                    }
                    else if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.CreditNote)) ||
                        menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.DebitNote)) ||
                        menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.SalesEstimation)))
                    {
                        DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(Enums.FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            _oth.CheckHeaderValueAndAssign(Enums.FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                        }
                    }
                    else
                    {
                        // Any other menu id takes the same output-side path as the branch above.
                        DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(Enums.FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            _oth.CheckHeaderValueAndAssign(Enums.FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                        }
                    }
					// The tax class is reassigned from the account's state even when no preference
					// row was found, as long as the transaction is new.
					_viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
				}
			}
        }

        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        /// <summary>
        /// This method call when menu item performs double left mouse click event.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Only CustomMenuItem senders are handled. Delete returns the row produced by the delete
        /// process. Delete Invalid Rows, Insert and unknown headers return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                if (sender is CustomMenuItem customMenuItem)
                {
                    if (customMenuItem.Header.Equals("Delete"))
                    {
                        FTransDynamicData result = _dh.RowDeleteProcess(customMenuItem, _configData, this, false);
                        // The BFD is looked up by the menu item's address, so the totals are
                        // recalculated for the grid the row came from.
                        BFD bfd = _fdh.GetBFD(customMenuItem.address, _configData);
                        // The amount before round-off is recomputed first, because the bill value
                        // and balance that follow are built on it.
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
						return result;
                    }
                    else if (customMenuItem.Header.Equals("Delete Invalid Rows"))
                    {
                        // Invalid rows are removed through the validation helper, and then the
                        // same two-step total recalculation as Delete runs.
                        BFD bfd = _fdh.GetBFD(customMenuItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
						_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
					}
					else if (customMenuItem.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }

        private void RowInsertProcess()
        {

        }



        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// This method checks the required conditions and values for view transaction & atlast returns true, if all are satisfied.
        /// </summary>
        public override bool ValidTransaction()    
        {
            if(base.ValidTransaction())
            {
				if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(Enums.FCols.BranchId.ToString()).Id)
					&& _valHel.HeaderValidation(_configData, _configData._headerData)
                    && _valHel.BodyValidation(_configData)
                    && _valHel.CheckPendingIdExistsOrNot(FMData, _configData)
                    && _valHel.BAValuesValidation(_configData)
					&& _valHel.AmountAdjustValidation(_configData))
                {
                    return true;
                }
            }
            return false;
        }


        public bool ValidateMasterTransaction()
        {
			// Adds the financial, inventory and pending set-off posting checks on top of
			// ValidTransaction. Save and update both call this stricter version.
			if (ValidTransaction()
					&& _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList)
                     && _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList)
						&& _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))//201203
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// This method call when save button clicked by the user.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
			// Always returns 1, whether or not the save succeeded. RefreshTransaction resets the
			// screen only after a successful save.
			if (SaveProcess(voucherMethod))
			{
				RefreshTransaction();
			}
			return 1;
		}

        private bool SaveProcess(int voucherMethod)
        {
			// Saving needs FMData.UserTransaction together with full validation. Otherwise the
			// method returns false without touching the database.
			if (FMData.UserTransaction && ValidateMasterTransaction())
			{
				// An empty result from SavingTransaction means success. Any other string shows a
				// generic error and the screen keeps the entered values.
				if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
				{
					_viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
					return true;
				}
				_msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
			}
			return false;
		}

		/// <summary>
		/// This method to conduct saving mechanism.
		/// </summary>
		public override string SavingTransaction(int voucherMethod)
        {
			// All statements for the save are gathered into one batch. TransactionSaveProcess runs
			// it with the view model's _transId, the menu id and the voucher method, and returns
			// an empty string on success.
			StringBuilder qrySB = new StringBuilder();
			string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);//to write common queries
			qrySB.AppendLine(commonQuery);//201203
			return new GetDataBaseResultHelper().TransactionSaveProcess(qrySB.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
		}

		/// <summary>
		/// This method to clear values in after save transaction.
		/// </summary>
		public virtual void TransClearProcess()
		{
			// Clears the e-invoice and e-waybill data and the view model's values. It then reruns
			// SetBranchPreferences, which refills the default accounts only when the edit and view
			// ids are both 0.
			new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, Enums.FCols.AccountId.ToString());
			_viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
			SetBranchPreferences();
		}

		/// <summary>
		/// This method to conduct editing mechanism for the transaction.
		/// </summary>
		public override void EditTransaction(bool showWindow)
        {
			// The base load runs first so the header is filled before the checks below read it.
			base.EditTransaction(showWindow);//if view true, below condition will true

			// The balance quantities of returned invoices are filled only when the header
			// dictionary carries the GetData key.
			if (_configData._headerData._MyDict.ContainsKey(AccERPColNames.GetData.ToString()))//201625
			{
				new SRAInvoicesDetailsHelper().FillBalQtyForReturnedInvoices(_configData);
			}

			// Pending ids are filled only for a real edit, meaning a positive edit id, in a user
			// transaction.
			if (_configData._editTransDetails._EditTransId > 0 && FMData.UserTransaction)
			{
				_fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);//201217
			}
		}

		/// <summary>
		/// This method validate editing mechanism.
		/// </summary>
		public override bool ValidateEditTranaction(long editTransId)
        {
			// Editing is allowed only if the base check passes and the e-invoice helper accepts an
			// edit of the current edit id.
			if (base.ValidateEditTranaction(editTransId) 
				&& _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))//220510
			{
				return true;
			}
			return false;
        }

		/// <summary>
		/// This method call when Update button clicked by the user.
		/// </summary>
		public override int UpdateTransaction()
        {
			// Returns 0 whether or not the update succeeded. The screen is refreshed only after a
			// successful update.
			if (UpdateProcess())
			{
				RefreshTransaction();
			}
			return 0;
		}

        private bool UpdateProcess()
        {
			// An update needs a loaded transaction (edit id greater than 0), full validation, and
			// a pass from CheckTransactionBeforeUpdate for the edit category.
			if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction())
			{
				if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
				{
                    FTransUpdateHelper ftu = new FTransUpdateHelper();
					V2UpdateTransWindow cwin = ftu.UpdateTransactionReasonProcess();
					// The reason window must give a positive Reason and non-empty Comments.
					// Otherwise nothing is written and the method returns false.
					if (cwin.Reason > 0 && !string.IsNullOrEmpty(cwin.Comments))
					{
						StringBuilder qrySB = new StringBuilder();//201203
						// The stock ledger delete for the edit id is appended before the update
						// query, so the batch removes the old stock rows before the updated ones
						// are written.
						qrySB.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));//Sto Dlt
						qrySB.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, cwin));//Edit Fus
						// As with save, an empty string from TransactionUpdateProcess means
						// success, and anything else shows the error message.
						if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(qrySB.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
						{
							_viewModel.GetMsgAfterUpdate(_configData, FMData);
							return true;
						}
						_msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");//To view Error
					}
				}
			}
			return false;
		}

		/// <summary>
		/// This method call when Update & Print button clicked by the user.
		/// </summary>
		public override int UpdatePrintTransaction()
        {
			if (UpdateProcess())
			{
				// The HSN tax summary is built before printing so the print can use it. The print
				// mode here is 1, the same as Save & Print. Reprint uses 2.
				_fth.GetTaxSummaryDetailsByHSN(_configData);
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
				RefreshTransaction();
			}
			return 0;
		}

		/// <summary>
		/// This method call when option of Print Design initiated.
		/// </summary>
		public override void PrintDesignTransaction()
        {
			new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, Enums.LandevelPrintMode.DesignPrint, _configData);
		}

		/// <summary>
		/// This method call when Save & Print button clicked by the user.
		/// </summary>
		public override bool PrintTransaction(int voucherMethod)
        {
			// Printing also needs CheckTransIdBeforePrint to accept the saved id, series and
			// number. After printing, the screen is cleared with TransClearProcess instead of
			// RefreshTransaction. The method always returns true.
			if (SaveProcess(voucherMethod) 
				&& _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
			{
				_fth.GetTaxSummaryDetailsByHSN(_configData);
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
				TransClearProcess();
			}
			return true;
		}

		/// <summary>
		/// This method call when Reprint transaction from the label.
		/// </summary>
		public override bool ReprintTransaction(bool showWindow)
        {
			// A transaction already open in view mode is reprinted directly. Otherwise the reprint
			// process must return a positive value before anything is printed.
			if (_configData._editTransDetails._ViewTransId > 0)
			{
				_fth.GetTaxSummaryDetailsByHSN(_configData);
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
				RefreshTransaction();
			}
			else
			{
				if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
				{
					_fth.GetTaxSummaryDetailsByHSN(_configData);
					new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
					TransClearProcess();
				}
			}
			return true;
		}

		/// <summary>
		/// This method call when Cancel button clicked by the user.
		/// </summary>
		public override int CancelTransaction(bool showWindow)
        {            
            // The result of the cancel process is ignored, and the method always returns 0.
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

		/// <summary>
		/// This method call when Cancel button clicked by the user on transaction.
		/// </summary>
		public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
			string[] _funcArray = null;
			FTransCancelHelper ftCan = new FTransCancelHelper();
			// The cancel window supplies the transaction id through an out parameter into
			// _viewModel._transId. The window also supplies the series, number, reason and details
			// used below.
			V2CancelTransWindow cwin = ftCan.CancelTransactionProcess(_configData._headerData.GetStringTValue(Enums.FCols.VoucherSeries.ToString()).ToString(), 
				FMData, out _viewModel._transId, showWindow);
			// Cancellation proceeds only for a positive id that the e-invoice helper allows to be
			// cancelled. Otherwise the method returns 0.
			if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
				// _funcArray is always null here, and the header's VoucherSeries is passed
				// alongside the series chosen in the window.
				return ftCan.CancelMechanism(this, _funcArray, _configData, _viewModel._transId, cwin.VoucherSeries, cwin.VoucherNo, FMData, 
					_configData._headerData.GetStringTValue(Enums.FCols.VoucherSeries.ToString()).ToString(), 
					screenFunctionalityList, string.Empty, cwin.Reason, cwin.Details, showWindow);
			}
            return 0;
        }

		/// <summary>
		/// This method call when Delete button clicked by the user.
		/// </summary>
		public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

		/// <summary>
		/// This method call when Delete button clicked by the user on transaction.
		/// </summary>
		public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
			string[] _funcArray = null;
			FTransDeleteHelper fd = new FTransDeleteHelper();
			// The delete window writes the chosen transaction id into _viewModel._transId.
			// Deletion then needs that id to be positive and the e-invoice check for delete to
			// pass.
			V2DeleteTransWindow v2d = fd.DeleteTransactionProcess(_configData._headerData.GetStringTValue(Enums.FCols.VoucherSeries.ToString()).ToString(), 
				FMData, out _viewModel._transId, showWindow);
			if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
				return fd.DeleteMechanism(this, _funcArray, _configData, _viewModel._transId, FMData, 
					_configData._headerData.GetStringTValue(Enums.FCols.VoucherSeries.ToString()).ToString(), screenFunctionalityList, v2d, showWindow);
			}
            return 0;
        }

		/// <summary>
		/// This method call when transaction launched as View option for View label.
		/// </summary>
		public override void ViewTransaction(bool showWindow)
        {
			// The view helper is disposed before base.ViewTransaction runs.
			using (var _fViewHelper = new LandevelTransViewProcess(this))
			{
				_fViewHelper.ViewTransactionProcess(FMData, _configData, this, showWindow);
			}
			base.ViewTransaction(showWindow);
		}

		/// <summary>
		/// This method call when Excel Upload button clicked by the user.
		/// </summary>
		public override int ImportColumns()
        {
			new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
			return 0;
        }

		/// <summary>
		/// This method call when Browse & Import button clicked by the user.
		/// </summary>
		public override int BrowseAndImport(Window win)
        {
			// The local import runs first, including closing win, and then the base import handler
			// runs and its result is returned.
			BrowseAndImportProcess(win);
			return base.BrowseAndImport(win);
		}

		/// <summary>
		/// This method call when Manual Voucher button clicked by the user.
		/// </summary>
		public override int ManualVoucherTransaction()
        {
			// The manual voucher series, number and flag are written straight into the view model
			// through out parameters.
			_fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
			return 0;
        }

		/// <summary>
		/// This method call when Configure button clicked by the user.
		/// </summary>
		public override bool ConfigureTransaction()
        {
			new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// This method call when Calculate button clicked by the user while in Excel Upload process.
        /// </summary>
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        private void ImportCalculationProcess()
        {
            // The body's master data is loaded into the import source before the rows are read, so
            // the calculations below see the resolved values.
            BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
			new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
			ObservableCollection<FTransDynamicData> BodySource = _dexph.GetBodyDataSource(bfd);

            // Rows with a quantity of 0 get true as the first calculation flag, and all other rows
            // get false. For example, rows with Qty 0, 3 and 5 are calculated with (true, true,
            // true, false), then (false, true, true, false) twice.
            for (int i = 0;i< BodySource.Count; i++)
            {
                if(BodySource[i].GetDecimalTValue(Enums.FCols.Qty.ToString())== 0)
                {
                    _accERPCalHelper.AccERPCalculations(bfd, BodySource[i], _configData._headerData, true, true, true, false);
                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(bfd, BodySource[i], _configData._headerData, false, true, true, false);
                }
            }

			// The totals are recalculated once after every row, and then the recalculated
			// collection is bound back to the grid.
			_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
			_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            _dexph.AssignItemSourceToDataGrid(bfd, BodySource);
        }

        private void BrowseAndImportProcess(Window win)
        {
			LandevelImportProcess fimp = new LandevelImportProcess();
			ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // An import is possible only when the import features list header columns. Otherwise
            // an information message is shown.
            if (ifd.headerList.Count() > 0)
            {//201203
                // _configData is replaced with the import-prepared configuration. That
                // configuration is built from freshly fetched transaction columns and the import
                // features.
                _configData = fimp.TransactionImportColumnsPreparation(ifd, new AccERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                string rowString = fimp.TransBrowseAndImportProcess(FMData, _configData, ifd);
                // A non-empty row string means data was read. The window is then rebuilt from the
                // new configuration, and the body grid is bound to its DataTable view. An empty
                // result refreshes the screen instead.
                if (!string.IsNullOrEmpty(rowString))
                {
                    ImportDesignProcess();
					_viewModel._ifd = ifd;
					BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
					bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;

					// The header dictionary gets the menu id and an edit id of 0, so the imported
					// data is treated as a new transaction.
					_configData._headerData.AddMemberToDict("_MenuItemId", Enums.FDataTypes.Long.ToString(), FMData.MenuItemId);
					_configData._headerData.AddMemberToDict("_EditTransId", Enums.FDataTypes.Long.ToString(), 0);
				}
				else
                {
					RefreshTransaction();
				}
            }
            else
            {
				_msgh.MessageBox(Enums.MessageType.Information, "Import Columns Not found.");
            }
            // The browse window is closed on every path: success, no data, or no import columns.
            win.Close();
        }

        private void ImportDesignProcess()
        {
			// Repeats the constructor's setup with the import configuration still in _configData.
			// The helpers and the view model are new instances, and the design, branch and branch
			// preferences are reapplied.
			_valHel = new LandevelTransValidationHelper();
			_viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
			_oth.SetBranchId(_configData._headerData);
			SetBranchPreferences();
			new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
		}

		/// <summary>
		/// This method call when Save button clicked by the user while in Excel Upload process.
		/// </summary>
		public override int ImportSaveTransaction()
        {
			new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
			return 0;
		}

        /// <summary>
        /// This method used to calculate total taxes and charges for body data.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
			BFD bfd = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);
			// Body totals are carried to the header before the amount before round-off and the
			// bill value are recalculated from them.
			new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
			_accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
			_accERPCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
			return 0;
        }

		/// <summary>
		/// This method call when Draft Save button clicked by the user.
		/// </summary>
		public override int DraftSaveTransaction(int voucherMethod)//201206
		{
			string dvs = string.Empty;
			// An empty result from DraftSaveProcess means success. The out value dvs is then
			// passed to the draft message. The method always returns 1.
			if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
			{
				_viewModel.GetDraftSaveMessage(dvs, _configData);
				RefreshTransaction();
			}
			return 1;
		}

		/// <summary>
		/// This method call when Draft Print button clicked by the user.
		/// </summary>
		public override bool DraftPrintTransaction(int voucherMethod)//201206
		{
			string dvs = string.Empty;
			if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
			{
				// After a successful draft save, voucherMethod is passed as the print mode
				// argument.
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
				RefreshTransaction();
			}
			return true;
		}

		/// <summary>
		/// This method to conduct draft mechanism for the transaction.
		/// </summary>
		public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
			dvs = string.Empty;
            // dvs is set to empty first and then overwritten by the view model's draft save, which
            // also returns the error string, or an empty string on success.
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
    }
}
