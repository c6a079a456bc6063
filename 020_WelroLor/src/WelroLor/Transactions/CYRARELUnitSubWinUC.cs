/*
 * Shows a modal unit picker for one product and hands the chosen unit and its conversion factor
 * back to the caller. The constructor builds a header form from CYRARELUnitSubWinUCDesign, wraps
 * it in a CustomWindow and blocks in ShowDialog until the window closes. When the header's UnitId
 * combo loads, it is filled with the product's base and alternative units. Each selection in that
 * combo re-queries the conversion factor into the header's CF value. Pressing OK or Enter copies
 * UnitId and CF into the first row of the supplied DataTable and into the supplied row data, each
 * only when non-null, then closes the window.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
namespace WelroLor.Transactions
{
	public class CYRARELUnitSubWinUC : FusilBaseTrans
	{
		FusilTransDesigner _dh;
		public CustomWindow cwin;
		/// <summary>
		/// Receives the result on OK; stays null when the caller passes none, and only its first
		/// row is ever written.
		/// </summary>
		System.Data.DataTable _dt;
		/// <summary>
		/// Kept as text and parsed to a long before each query; text that does not parse becomes 0.
		/// </summary>
		string _productId;
		FTransDynamicData _rowData;

		public CYRARELUnitSubWinUC(System.Data.DataTable dt, string productId,FTransDynamicData rowData)
		{
			_rowData = rowData;
			_productId = productId;
			if (dt != null)
			{
				_dt = dt;
			}
			_dh = new FusilTransDesigner(this);
			CYRARELUnitSubWinUCDesign design = new CYRARELUnitSubWinUCDesign(this);
			_configData = design.GetHolTransactionCols();
			Grid mainGrid = _dh.GetHeaderDesignProcess(_configData);
			cwin = new CustomWindow(mainGrid, "OK", "Close", "Unit", false, true);
			// Gives a zero height or width in the config 650 or 1000, but the window itself is
			// then sized to 150 by 300 directly.
			_configData = SetWindowHeightWidth(_configData);
			cwin.Height = 150;
			cwin.Width = 300;
			cwin.PreviewKeyDown += _cwin_PreviewKeyDown;
			cwin.Loaded += cwin_Loaded;
			cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
			// ShowDialog blocks, so every handler above must be attached first and the constructor
			// returns only after the window is closed.
			cwin.ShowDialog();
		}

		void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Enter takes the same path as the OK button, so it also writes the results back and
			// closes the window.
			if (e.Key == Key.Return)
			{
				btnOk_Click(sender, e);
			}
		}

		FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
		{

			if (configdata.WindowHeight == 0)
				configdata.WindowHeight = 650;

			if (configdata.WindowWidth == 0)
				configdata.WindowWidth = 1000;

			return configdata;
		}

		void cwin_Loaded(object sender, RoutedEventArgs e)
		{
			new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
		}

		public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{
			// Reacts only to the header column named UnitId, whose address starts with "H".
			if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "UnitId")
			{
				var cbo = sender as ComboBox;
				// Fills the list only while ItemsSource is null, so a later Loaded event does not
				// query the units again.
				if (cbo != null && cbo.ItemsSource == null)
				{
					cbo.ItemsSource = GetUnitsList();
				}
			}
			return base.ComboBoxLoadedProcess(sender, columnData, rowData);
		}

		public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{
			if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "UnitId")
			{
                GetCF();
			}
			return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
		}

		public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{
			return base.LostKeyboardFocus(sender, columnData, rowData);
		}

		/// <summary>
		/// Sets CF from the product's alternative-unit row for the selected unit; for example "2.5"
		/// gives 2.5, while an empty result, "0" or text that does not parse gives 1, so CF is
		/// never left at 0.
		/// </summary>
		private void GetCF()
		{
			long productId;
			long.TryParse(_productId, out productId);
		    string productCFSql = "select ConversionFactor as CF\r\n" +
						 "from MstAlternativeUnits\r\n" +
						 "where MstId = " + productId + " and AlternativeUnitId = " +_configData._headerData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.ToString();
			var strCF = new GetDataBaseResultHelper().GetResultFromDB(productCFSql);
			if (!string.IsNullOrEmpty(strCF))
			{
				decimal cf;
				decimal.TryParse(strCF, out cf);
				if (cf == 0)
				{
					cf = 1;
				}
				_configData._headerData.AssignKeyValue(CYRARELColNames.CF.ToString(), cf);
			}
            else
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.CF.ToString(), 1);
            }
		}


		public List<CommonMstData> GetUnitsList()
		{
			var lst = new List<CommonMstData>();
			long productId;
			long.TryParse(_productId, out productId);
			// Joins the product's base unit with its alternative units and sorts them by Name;
			// each item is tagged with the UnitId_ME type.
			var sqlquery = "declare @productId bigint set @productId = " + productId + "\r\n"+
						   "select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name\r\n" +
						   "from dbo.MstBaseUnit\r\n" +
						   "where MstId = @productId\r\n" +
						   "union all\r\n" +
						   "select  AlternativeUnitId as Id, dbo.MstName(AlternativeUnitId) as Name\r\n" +
						   "from MstAlternativeUnits\r\n" +
						   "where MstId = @productId\r\n" +
						   "order by Name ";
			var result = new GetDataBaseResultHelper().GetDataTableByQuery(sqlquery.ToString());

			// A null table or a table with no rows yields an empty list.
			if (result != null && result.Rows.Count > 0)
			{
				for (int i = 0; result.Rows.Count > i; i++)
				{
					CommonMstData ucat = new CommonMstData();
					ucat.Id = Convert.ToInt64(result.Rows[i]["Id"]);
					ucat.Name = result.Rows[i]["Name"].ToString();
					ucat.TypeId = Convert.ToInt32(MstTypeId.UnitId_ME);
					lst.Add(ucat);
				}
			}
			return lst;
		}

		void btnOk_Click(object sender, RoutedEventArgs e)
		{
			cwin.OKClicked = true;

			// When a table is present it must hold at least one row, and only the columns it
			// already has are set.
			if (_dt != null)
			{
				if (_dt.Columns.Contains(CYRARELColNames.UnitId.ToString()))
				{
					_dt.Rows[0][CYRARELColNames.UnitId.ToString()] = _configData._headerData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id;
				}
				if (_dt.Columns.Contains(CYRARELColNames.CF.ToString()))
				{
					_dt.Rows[0][CYRARELColNames.CF.ToString()] = _configData._headerData.GetDecimalTValue(CYRARELColNames.CF.ToString());
				}				
			}

			if (_rowData != null)
			{
				_rowData.AssignKeyValue(CYRARELColNames.UnitId.ToString(), _configData._headerData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id);
				_rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.CF.ToString()));
			}
			cwin.Close();
		}
	}
}
