/*
 * Lets the user enter exchange rates for currencies other than the company currency in a grid,
 * then saves them as one voucher. The grid's source always ends with one blank entry row. The
 * constructor seeds it. Finishing an edit appends another once every row is complete and unique.
 * Deleting the last row, or saving, replaces it. Saving validates every row except that trailing
 * one, builds a Trans XML from voucher header data plus one element per filled row, and sends it
 * to a stored procedure whose result is parsed as the new voucher number.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_FormBaseLib.Events;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SyveNix.General
{
    /// <summary>
    /// Interaction logic for AssignCurrencyExchangeRatesUC.xaml
    /// </summary>
    public partial class AssignCurrencyExchangeRatesUC : UserControl
    {
		private string _voucherSeries = string.Empty;

		private AssignExchangeRatesData _headerData = null;

		/// <summary>
		/// Grid rows. The last entry is kept as the blank input row, so validation, XML building
		/// and save all skip it.
		/// </summary>
		private ObservableCollection<AssignExchangeRatesData> _bodyDataSource = null;

		private MstListHelper _lh = default;

		private long _transId = 0;

		private LandevelMenuItemData _fmData = null;
		/// <summary>
		/// Passed into the voucher XML on save, then overwritten by the parsed procedure result. A
		/// failed parse leaves it 0.
		/// </summary>
		private int voucherNo;
		private ConfigurationHelper ch = default;
		private DataConnHelper dch = null;
		private MSGHelper msh = default;
		public AssignCurrencyExchangeRatesUC(LandevelMenuItemData fmData)
        {
            InitializeComponent();
            this.ch = new ConfigurationHelper();
			this.dch = new DataConnHelper();
			this._fmData = fmData;
			this.msh = new MSGHelper();

			this._headerData = new AssignExchangeRatesData();
			this._bodyDataSource = new ObservableCollection<AssignExchangeRatesData>();

			// Seeds the trailing blank row that the rest of this control expects to exist.
			this._bodyDataSource.Add(new AssignExchangeRatesData());
			this.dgBody.ItemsSource = this._bodyDataSource;

			this.GetCurrencysDataList();
			this.dgComboExchangeRateType.ItemsSource = this._lh.GetCommonMstDataList(MstTypeId.MT_ExchangeRateType);

			this.dgBody.LoadingRow += DgBody_LoadingRow;
			this.dgBody.RowEditEnding += DgBody_RowEditEnding;

			this.wpVoucherDisplay.DataContext = this._headerData;
			this._headerData.LastVNo = $"{this._fmData.LastVoucherSeries} {this._fmData.LastVoucherNo}";
			
		}

		void GetCurrencysDataList()
		{
			var existedCompanyCurrencyId = FI_SessionLib.Constants.LoginUserSession.CompanyCurrency;

			var lst = this._lh.GetCommonMstDataList(MstTypeId.MT_Currency);

			// The company's own currency is left out, so no rate can be entered for it.
			this.dgComboCurrency.ItemsSource = lst.Where(x => !x.Id.Equals(existedCompanyCurrencyId)).ToList();
		}

		private void DgBody_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			// A new blank row is appended only when CanAddNewRow accepts every current row.
			if (this.CanAddNewRow())
			{
				this._bodyDataSource.Add(new AssignExchangeRatesData());
			}
		}
		/// <summary>
		/// Counts rows that are complete and unique, and returns true only if that count equals the
		/// row count. On failure it marks the last row with an asterisk and tooltip, whichever row
		/// caused it.
		/// </summary>
		bool CanAddNewRow()
		{
			int count = 0;


			foreach (var exchangeRateData in _bodyDataSource)
			{
				var specificExchangeRatedatas = _bodyDataSource
			.Where(x => x.Currency.Id.Equals(exchangeRateData.Currency.Id) &&
						x.ExchangeRateType.Id.Equals(exchangeRateData.ExchangeRateType.Id) &&
						x.EffectiveFromDateAsString.Equals(exchangeRateData.EffectiveFromDateAsString)).ToList();
				
				// A row is counted only when its currency and rate type ids are above zero and no
				// other row shares its currency, type and effective date. For example, two rows
				// both with USD, type 1 and the same date each match two rows, so neither is
				// counted.
				if (exchangeRateData.Currency.Id> 0 && exchangeRateData.ExchangeRateType.Id > 0  && specificExchangeRatedatas.Count <= 1)
				{
					if (exchangeRateData.ExchangeRate > 0)
					{
						count++;
					}
					else
					{
						var bodyCount = this._bodyDataSource.Count;
						if (bodyCount > 0)
						{
							this._bodyDataSource[bodyCount - 1].ErrorLabel = "*";
							this._bodyDataSource[bodyCount - 1].ToolTip = "Please Enter Exchange Rate";
						}

						// A row that passes the id and duplicate test but has a rate of zero or
						// less ends the check at once.
						return false;
					}
				}
			}
			//if valid rows count and body datasource count is matching, then add new row automatically 
			if (count == this._bodyDataSource.Count)
			{
				// All rows passed, so error markers left by earlier failed checks are cleared.
				foreach (var item in _bodyDataSource)
				{
					item.ErrorLabel = "";
					item.ToolTip = "";
				}

				return true;
			}
			else
			{
				// An uncounted row makes the counts differ and lands here with the duplicate
				// message. This happens for a duplicate, and also for a row whose currency or type
				// id is not above zero.
				var bodyCount = this._bodyDataSource.Count;
				if (bodyCount > 0)
				{
					this._bodyDataSource[bodyCount - 1].ErrorLabel = "*";
					this._bodyDataSource[bodyCount - 1].ToolTip = "Same Effective From, Currency and ExchangeRateType Exists";
				}
				return false;
			}

		}

		private void DgBody_LoadingRow(object sender, DataGridRowEventArgs e)
		{
			// GetIndex is zero-based, so the first row shows 1.
			e.Row.Header = (e.Row.GetIndex() + 1).ToString();
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			this.SaveProcess();
		}

		void SaveProcess()
		{
			if (this.Validation())
			{
				// The new transaction id is the last stored id for this user and branch, plus one.
				this._transId = Convert.ToInt64(ch.GetTransIdByRequiredUserAndBranch((int)TableTransTypes.VoucherLogin)) + 1;

				XElement xml = new XElement("Trans");

				this._voucherSeries = "EXR";

				var advVoucherXelm = this.ch.GetAdvancedVoucherDataXElement(this._fmData.MenuItemId, this._voucherSeries, this.voucherNo, 0, false, this._transId, 0);

				XElement currencyXelement = this.GetCurrencyXElement();

				xml.Add(advVoucherXelm, currencyXelement);

				// TryParse writes straight into the field. A non-numeric or non-positive result
				// shows no message and keeps the grid as it is.
				if (int.TryParse(this.dch.GetResultFromDataBase(OldSPNames.SPnVoucherTransAndNarration.ToString(), xml, OldTransTypes.V.ToString()), out this.voucherNo))
				{
					if (this.voucherNo > 0)
					{
						this._headerData.LastVNo = $"{this._voucherSeries} {this.voucherNo}";

						MstListHelper mstListHelper = new MstListHelper();
						mstListHelper.UpdateSyncAdminTasks(Convert.ToInt32(MenuItemId.MI_SetCurrencyExchangeRates));

						this.msh.MessageBox(MessageType.Message, $"Transaction saved successfully with VoucherNo {this._voucherSeries} {this.voucherNo}");
						// Resets the grid to a single blank row so the next entry starts fresh.
						this.ClearingValues();
					}
				}
			}
		}

		void ClearingValues()
		{
			this._bodyDataSource.Clear();
			this._bodyDataSource.Add(new AssignExchangeRatesData());

			this._transId = 0;
		}

		bool Validation()
		{
			if (LoginUserSession.CompanyCurrency > 0)
			{
				// More than one row is needed because the last row is the blank entry row. With
				// only that row, save stops and returns false without a message.
				if (this._bodyDataSource.Count > 1)
				{
					return this.BodyRowsValidation();
				}
			}
			else
			{
				this.msh.MessageBox(MessageType.Message, "Please Assign Company Currency.");
			}
			return false;
		}

		bool BodyRowsValidation()
		{
			bool isValid = true;
			int count = 0;

			foreach (var bdd in this._bodyDataSource)
			{
				count++;

				// Skips the last, blank row. The first row that fails the company-currency check
				// makes the whole validation return false.
				if (count < this._bodyDataSource.Count)
				{
					TellaDex.Helpers.CommonHelper commonHelper = new TellaDex.Helpers.CommonHelper();

					if(!commonHelper.CompanyCurrencyValidation(bdd.ExchangeRate, bdd.Currency.Id))
					{
						return false;
					}
				}
			}

			return isValid;
		}

		XElement GetCurrencyXElement()
		{
			XElement exchangeRatesEle = new XElement("ExchangeRates");
			int ind = 0;

			foreach (var bdd in this._bodyDataSource)
			{
				ind++;

				// The trailing blank row is left out and RNo is 1-based. For example, three grid
				// rows give two elements, with RNo 1 and 2.
				if (ind < this._bodyDataSource.Count)
				{
					XElement exchangeRateData = new XElement("ExchangeRatesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.MI_SetCurrencyExchangeRates)),
                   new XAttribute("TransId", this._transId),
				   new XAttribute("RNo", ind),
				   new XAttribute("EffectiveFrom", bdd.EffectiveFromDateAsString),
				   new XAttribute("CurrencyId", bdd.Currency.Id),
				   new XAttribute("ExchangeRate", bdd.ExchangeRate),
				   new XAttribute("ExchangeRateTypeId", bdd.ExchangeRateType.Id));

					exchangeRatesEle.Add(exchangeRateData);
				}
			}

			return exchangeRatesEle;
		}

		private void miDelete_Click(object sender, RoutedEventArgs e)
		{
			// The sole remaining row is never deleted.
			if (this._bodyDataSource.Count > 1)
			{
				var itemToRemove = this.dgBody.CurrentCell.Item as AssignExchangeRatesData;

				if (this.msh.MessageBox(MessageType.Message, "Are you sure, want to delete the Row?", "Yes", "No"))
				{
					// Removing the last row would lose the blank entry row, so a fresh one is
					// appended afterward.
					bool wasLastRow = ReferenceEquals(itemToRemove, this._bodyDataSource.LastOrDefault());
					this._bodyDataSource.Remove(itemToRemove);
					if (wasLastRow)
					{
						this._bodyDataSource.Add(new AssignExchangeRatesData());
					}

					// Row numbers are renumbered because LoadingRow only sets headers as rows
					// load.
					DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(this.dgBody, this._bodyDataSource.Count);

					this.msh.MessageBox(MessageType.Message, "Row deleted successfully.");
				}
			}

			// Runs whether or not a row was deleted, undoing the full-row mode set by a row-header
			// click.
			this.dgBody.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
		}

		private void DataGridRNo_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Clicking a row number switches to full-row selection and selects the row under the
			// current cell.
			this.dgBody.SelectionUnit = DataGridSelectionUnit.FullRow;
			this.dgBody.SelectedItem = this.dgBody.CurrentCell.Item as AssignExchangeRatesData;
		}
	}
}
