/*
 * Shows a modal barcode picker for issuing one raw-material product. The constructor builds a grid
 * from the search-panel configuration, puts the bin and product into header data and opens the
 * window with ShowDialog, so it does not return until the window closes. When the window loads, a
 * stored procedure fills the grid with the product's barcodes, and barcodes passed in from an
 * earlier pick are then matched to those rows or added as new ones. The AutoFill header button
 * spreads the required quantity over rows in grid order. OK closes the window only when the
 * quantities of the flagged rows add up exactly to the required total.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
	public class CYRARELIssuesToProductionRMBarcodeProcrssUC : LandevelBaseTrans
	{
		private FIDevExpHelper _dexph;

		private LandevelTransDesigner _dh;

		public CustomWindow cwin;

		private CustomGrid mainGrid;

		private CommonMstData _binId;

		private FERPHelper erpHelp = new FERPHelper();

		private CustomContextMenu _contextMenu = new CustomContextMenu();

		/// <summary>
		/// Set when the search returns no barcodes, just before the window is closed.
		/// </summary>
		private bool _isclose = false;

		/// <summary>
		/// Required total quantity; the window label, single-row preselection, auto fill and OK
		/// validation all compare against it.
		/// </summary>
		private decimal _qty;

		private CommonMstData _product;

		/// <summary>
		/// Barcodes chosen earlier; each entry's Id, ParentId and Name identify a row, and its
		/// TypeName holds that row's quantity as text.
		/// </summary>
		private List<CommonMstData> _barcodeList;

		/// <summary>
		/// Rack id written only into rows added for earlier barcodes that the search did not
		/// return.
		/// </summary>
		private long _rackid;

		public CYRARELIssuesToProductionRMBarcodeProcrssUC(CommonMstData binId, CommonMstData product, decimal qty, List<CommonMstData> barcodelist, long rackid)
		{
			_binId = binId;
			_barcodeList = barcodelist;
			_product = product;
			_qty = qty;
			_rackid = rackid;
			_dh = new LandevelTransDesigner(this);
			mainGrid = new CustomGrid();
			RGFBOMBodySearchPanelDesign rGFBOMBodySearchPanelDesign = new RGFBOMBodySearchPanelDesign(this);
			_configData = rGFBOMBodySearchPanelDesign.GetBOMSearchPanelCols();
			mainGrid = _dh.GetHeaderDesignProcess(_configData);
			_configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.ERPRMBarcodeSearchPanel, LoginUserSession._userConfigRoleId, _configData);
			FI_TransDesigner.TransData.BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
			erpHelp.AddContextMenuToGrid(bFD, _contextMenu);
			_configData._headerData.AddMemberToDict(FCols.binId.ToString(), FDataTypes.CMDT.ToString(), binId);
			_configData._headerData.AssignKeyValue(CYRARELColNames.ProductName.ToString(), product);
			// The label shows the required quantity with four decimals, so 12.5 becomes 12.5000.
			cwin = new CustomWindow(mainGrid, "OK", "Close", "                    Total Qty : " + qty.ToString("0.0000"), isCancelShow: false);
			_configData = SetWindowHeightWidth(_configData);
			cwin.Height = _configData.WindowHeight;
			cwin.Width = _configData.WindowWidth;
			cwin.Loaded += cwin_Loaded;
			cwin._ButtonOkClickEvent += btnOk_Click;
			// Product must be in the header data before ShowDialog, because the Loaded handler's
			// search reads its Id.
			_configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
			if (!_isclose)
			{
				// ShowDialog blocks, so the constructor returns only after OK, Close or an empty
				// search has closed the window; callers can then read cwin.OKClicked.
				cwin.ShowDialog();
			}
		}

		/// <summary>
		/// Earlier barcodes are merged only after the search has rebuilt the body rows, because the
		/// merge looks for matches among the rows the search produced.
		/// </summary>
		private void cwin_Loaded(object sender, RoutedEventArgs e)
		{
			FindProcess();
			QtyAssignToExistsBarcodes();
			new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
		}

		private void FindProcess()
		{
			GetQuery();
		}

		private void GetQuery()
		{
			// A product Id of zero or less skips the search and leaves the window open with a
			// message.
			if (_configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
			{
				_fdh.BodyClearProcess(_configData);
				DataTable dataTable = new LandevelTransProcess().GetResultBySP("FSP_CYRAREL_FG_RMBodyBarcodeSearch", _configData._headerData);
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					FI_TransDesigner.TransData.BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
					BodyFillingProcessByBarcode(dataTable, bFD);
					_dexph.AssignGridControlRowFocusByIndex(bFD, 0);
				}
				else
				{
					new MSGHelper().MessageBox(MessageType.Info, "There are no barcodes for selected product.");
					_isclose = true;
					// With no result rows the dialog closes at once, without OKClicked being set.
					cwin.Close();
				}
			}
			else
			{
				new MSGHelper().MessageBox(MessageType.Info, "Please select atleast one Attribute.");
			}
		}

		public void BodyFillingProcessByBarcode(DataTable dt, FI_TransDesigner.TransData.BFD bfd)
		{
			if (dt == null || dt.Rows.Count <= 0)
			{
				return;
			}

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Each result row starts from the body's default values plus zeroed BarcodeId,
				// StockId and Parentid, so those keys exist even when the result has no such
				// column.
				FTransDynamicData fTransDynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
				fTransDynamicData.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Long.ToString(), 0);
				fTransDynamicData.AddMemberToDict(FCols.StockId.ToString(), FDataTypes.Int.ToString(), 0);
				fTransDynamicData.AddMemberToDict(FCols.Parentid.ToString(), FDataTypes.Long.ToString(), 0);
				for (int j = 0; j < dt.Columns.Count; j++)
				{
					DataColumn dataColumn = dt.Columns[j];
					// When the body has no configured columns, nothing from the result is copied
					// into the row.
					if (bfd.bodyColsList.Count() > 0)
					{
						// A result column matching a grid column's TableColumnName is stored under
						// that grid column's name as text; any other column is stored under its
						// own name with its raw value.
						TransColumnPropertiesData[] array = bfd.bodyColsList.Where((TransColumnPropertiesData x) => x.TableColumnName.Equals(dataColumn.ColumnName)).ToArray();
						if (array != null && array.Count() > 0)
						{
							string value = dt.Rows[i][dataColumn].ToString();
							fTransDynamicData.AssignKeyValue(array[0].ColumnName, value);
						}
						else
						{
							fTransDynamicData.AssignKeyValue(dataColumn.ColumnName, dt.Rows[i][dataColumn]);
						}
					}
				}

				// With only one barcode whose stock covers it, it is selected and takes the
				// whole required quantity.
				if (dt.Rows.Count == 1 && fTransDynamicData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) >= _qty)
				{
					fTransDynamicData.AssignKeyValue("Select", true);
					fTransDynamicData.AssignKeyValue(FCols.Qty.ToString(), _qty);
				}

				_dexph.AddItemsToSource(bfd, fTransDynamicData);
			}
		}

		private void QtyAssignToExistsBarcodes()
		{
			// Any exception stops the merge without a message; entries already handled keep their
			// changes.
			try
			{
				FI_TransDesigner.TransData.BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
				// The row list is read once before the loop, so rows added below are never matched
				// again; a barcode listed twice that the search did not return is added twice.
				List<FTransDynamicData> list = _dexph.GetBodyDataSource(bFD).ToList();
				if (_barcodeList == null || _barcodeList.Count <= 0)
				{
					return;
				}
				for (int i = 0; i < _barcodeList.Count; i++)
				{
					// A row matches only when its BarcodeId, Parentid and Barcode text all equal
					// the entry's Id, ParentId and Name.
					FTransDynamicData fTransDynamicData = list.Where((FTransDynamicData x) => x.GetLongTValue(FCols.BarcodeId.ToString()).Equals(_barcodeList[i].Id) && x.GetLongTValue(FCols.Parentid.ToString()).Equals(_barcodeList[i].ParentId) && x.GetStringTValue(FCols.Barcode.ToString()).Equals(_barcodeList[i].Name)).FirstOrDefault();
					if (fTransDynamicData != null)
					{
						fTransDynamicData.AssignKeyValue(FCols.FI_Mandatory.ToString(), true);
						decimal result = 0m;
						// Text that does not parse leaves 0; for example "2.5" gives 2.5.
						decimal.TryParse(_barcodeList[i].TypeName.ToString(), out result);
						fTransDynamicData.AssignKeyValue(FCols.Qty.ToString(), result);
						continue;
					}
					FTransDynamicData fTransDynamicData2 = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bFD)));
					fTransDynamicData2.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].Id);
					fTransDynamicData2.AddMemberToDict(FCols.Parentid.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].ParentId);
					fTransDynamicData2.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].Name);
					decimal result2 = 0m;
					decimal.TryParse(_barcodeList[i].TypeName.ToString(), out result2);
					fTransDynamicData2.AssignKeyValue(FCols.Qty.ToString(), result2);
					fTransDynamicData2.AssignKeyValue(FCols.FI_Mandatory.ToString(), true);
					fTransDynamicData2.AssignKeyValue(CYRARELColNames.RackId.ToString(), _rackid);
					_dexph.AddItemsToSource(bFD, fTransDynamicData2);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A height or width of zero counts as unset and falls back to 400 by 900; the same object
		/// is changed and returned.
		/// </summary>
		private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
		{
			if (configdata.WindowHeight == 0.0)
			{
				configdata.WindowHeight = 400.0;
			}
			if (configdata.WindowWidth == 0.0)
			{
				configdata.WindowWidth = 900.0;
			}
			return configdata;
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			// OKClicked is set only when validation passes, letting the caller tell a confirmed
			// pick from Close.
			if (ValidationForQty())
			{
				cwin.OKClicked = true;
				cwin.Close();
			}
		}

		private bool ValidationForQty()
		{
			FI_TransDesigner.TransData.BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
			List<FTransDynamicData> list = _dexph.GetBodyDataSource(bFD).ToList();
			// Only rows whose FI_Mandatory flag is true count, and their Qty must sum exactly to
			// the required total: with a total of 10, rows of 4 and 6 pass, while rows of 4 and 5
			// show the quantity message.
			List<FTransDynamicData> list2 = (from x in list
				where x.GetBooleanTValue(FCols.FI_Mandatory.ToString())
				select x).ToList();
			if (list2 != null && list2.Count > 0)
			{
				if ((from x in list
				    where x.GetBooleanTValue(FCols.FI_Mandatory.ToString())
				    select x).Sum((FTransDynamicData x) => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
				{
					return true;
				}
				new MSGHelper().MessageBox(MessageType.Info, "Qty should be equal to row qty.");
				return false;
			}
			new MSGHelper().MessageBox(MessageType.Info, "Please select atleast one row");
			return false;
		}

		public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{
			// Only the header button named AutoFill runs the fill; base processing then runs for
			// every button.
			if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "AutoFill")
			{
				AutoFillProcess();
			}
			return base.ButtonProcess(sender, columnData, rowData);
		}

		private void AutoFillProcess()
		{
			// A required quantity of zero or less leaves the grid unchanged.
			if (_qty <= 0m)
			{
				return;
			}
			FI_TransDesigner.TransData.BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
			List<FTransDynamicData> list = _dexph.GetBodyDataSource(bFD).ToList();
			decimal filledQty = 0m;
			// Walks rows in grid order and gives each row with positive SPAvlQty as much as still
			// remains.
			for (int i = 0; i < list.Count; i++)
			{
				decimal availableQty = list[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString());
				if (availableQty <= 0m)
				{
					continue;
				}
				// Rows are marked through the Select column rather than FI_Mandatory, and
				// selections or quantities already on other rows are not cleared.
				list[i].AssignKeyValue(CYRARELColNames.Select.ToString(), true);
				// With a total of 10 and availabilities 4, 0, 8, 5, the first row gets 4, the
				// second is skipped, the third gets the remaining 6 and the loop stops, leaving
				// the fourth untouched.
				if (availableQty >= _qty - filledQty)
				{
					list[i].AssignKeyValue(FCols.Qty.ToString(), _qty - filledQty);
					filledQty = _qty;
				}
				else
				{
					list[i].AssignKeyValue(FCols.Qty.ToString(), availableQty);
					filledQty += availableQty;
				}
				// If total availability is below the required quantity, every row with stock is
				// selected at its full availability, and the loop ends without reaching the total.
				if (filledQty == _qty)
				{
					break;
				}
			}
		}
	}
}
