/*
 * Screen for assigning a master to a menu entry. On construction it prepares _configData's header
 * columns, renders the designer layout into Content, and caches the menu modules and tool master
 * types. It then fills the grid with rows already assigned and shows Save while hiding Update.
 * Header events come through the overridden handlers: buttons save, update or clear; leaving the
 * module combo rebuilds sub-module choices; leaving the type combo sets the master id. Grid menu
 * "Modify" copies the chosen row into _configData._headerData and swaps to Update, and "Delete"
 * removes that row's FI_Mst_UserMasters records. Validation, the query builders and clearing all
 * share _configData._headerData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using DevExpress.Xpf.Bars;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace ZenviRex.Views.MastersProperties
{
	public class FusilAssignMasterUC : IMstInterfaces
	{
		/// <summary>
		/// Holds the header column definitions and the _headerData key-value store that every
		/// handler here reads and writes.
		/// </summary>
		public FMstFeaturesData _configData;
		LandevelMstDesigner _dh;
		FMstValidationHelper _valHel;

		/// <summary>
		/// Both lists are loaded once in the constructor and fed to the header combos;
		/// subModuleslist is rebuilt each time the module changes.
		/// </summary>
		List<CommonMstData> modulesList;
		List<CommonMstData> subModuleslist;
		List<CommonMstData> mstTypeList;

		/// <summary>
		/// Grid helper used for row lookup, binding the grid and setting combo item sources.
		/// </summary>
		internal FIMstDevExpHelper _dexph;

		public FusilAssignMasterUC()
		{
			_configData = new FMstFeaturesData(0);
			_dh = new LandevelMstDesigner(this);
			_valHel = new FMstValidationHelper();
			// _configData is passed to this designer before Design renders the layout from it.
			LandevelAssignMstDesign fusilAssignMstDesign = new LandevelAssignMstDesign(this);
			fusilAssignMstDesign.GetSystemDefinedColumns(_configData);
			// Design runs before the data load and the button-state change. Those steps look up
			// header controls through _dh.GetControlByColumnName.
			Design();
			modulesList = GetModulesListByMenuItemParentId();
			mstTypeList = GetTypeIdsList();
			GetExistsData();
			UpdateButtonVisibilityCollapsedProcess();
			this.Loaded += FusilAssignMasterUC_Loaded;
		}

		/// <summary>
		/// Reads Menu rows whose MenuItemParentId is 1. It keeps a row only if its Module value
		/// exactly equals an entry in LoginUserSession._AppConfigModulesList. A null or empty
		/// result gives an empty list, and a DBNull name or module makes the string cast throw.
		/// </summary>
		public List<CommonMstData> GetModulesListByMenuItemParentId()
		{
			List<CommonMstData> regModules = new List<CommonMstData>();
			string qry = " select * from dbo.Menu where  MenuItemParentId = 1";
			DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
			if (dt != null && dt.Rows.Count > 0)
			{
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					CommonMstData _lcu = new CommonMstData();
					_lcu.Id = (int)dt.Rows[i]["MenuItemId"];
					_lcu.Name = (string)dt.Rows[i]["MenuItemName"];
					string module = (string)dt.Rows[i]["Module"];
					List<string> matchedModulesHere = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
					if (matchedModulesHere != null && matchedModulesHere.Count > 0)
					{
						regModules.Add(_lcu);
					}
				}
			}
			return regModules;
		}

		public List<CommonMstData> GetTypeIdsList()
		{
			List<CommonMstData> _mstTypeList = new List<CommonMstData>();
			// Loads every row of the tool master table as a possible master type.
			string query = " select * from dbo." + FTMstTables.FI_Mst_ToolMst.ToString();
			DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
			if (dt != null && dt.Rows.Count > 0)
			{
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					CommonMstData _lcu = new CommonMstData();
					_lcu.Id = (int)dt.Rows[i]["TypeId"];
					_lcu.Name = (string)dt.Rows[i]["Name"];
					// MasterId is stored in RoleId; AssingMasterId later copies it into the
					// header's master id.
					_lcu.RoleId = (int)dt.Rows[i]["MasterId"];
					_mstTypeList.Add(_lcu);
				}
			}
			return _mstTypeList;
		}

		public override object MenuItemClick(object sender, object gridControl)
		{
			return MenuItemClicksProcess(sender, gridControl);
		}

		/// <summary>
		/// Acts on the clicked button's Content text. "Modify" and "Delete" are handled, and any
		/// other text, non-string content or other sender does nothing. Always returns null.
		/// </summary>
		private object MenuItemClicksProcess(object sender, object gridControl)
		{
			if (sender != null)
			{
				CustomBarButtonItem _bt = sender as CustomBarButtonItem;
				if (_bt != null)
				{
					string _clickedItem = _bt.Content as string;
					if (_clickedItem != null)
					{
						switch (_clickedItem)
						{
							case "Modify":
								EditProcess(sender, gridControl);
								break;
							case "Delete":
								DeleteProcess(sender, gridControl);
								break;
							default:
								break;
						}

					}


				}
			}
			return null;
		}

		private void DeleteProcess(object sender, object gridControl)
		{
			// The grid's current row is the target; without a row or a MenuItemId column nothing
			// happens.
			DataRow _rw = _dexph.GetCurrentItemOfGridControl(gridControl);
			if (_rw != null && _rw.ItemArray != null)
			{
				if (_rw.Table.Columns.Contains(FTMstCols.MenuItemId.ToString()))
				{
					string _qry = " delete from dbo.FI_Mst_UserMasters where MenuItemId = " + _rw[FTMstCols.MenuItemId.ToString()].ToString();
					string _msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(_qry);
					// An empty message means the delete succeeded. Only then is the row removed
					// from the in-memory table and the body source refreshed; otherwise the grid
					// keeps the row.
					if (string.IsNullOrEmpty(_msg))
					{
						_rw.Delete();
						MstBFD mstBFD = _dexph.GetBFD(FTabs.FIMstToolMaster.ToString(), _configData);
						_dexph.RefreshBodyDataSource(mstBFD);
						new MSGHelper().MessageBox(MessageType.Information, " Assigned Master Removed Successfully.");
					}
				}

			}
		}

		/// <summary>
		/// Loads the selected grid row into the header for editing, then switches the buttons to
		/// Update mode.
		/// </summary>
		private void EditProcess(object sender, object gridControl)
		{
			DataRow _rw = _dexph.GetCurrentItemOfGridControl(gridControl);
			if (_rw != null && _rw.ItemArray != null)
			{
				// Each value is copied only if its column exists. Most are stored under an
				// H-prefixed header key, while IsHidden keeps its own name.
				if (_rw.Table.Columns.Contains(FTMstCols.MenuItemId.ToString()))
					_configData._headerData.AssignKeyValue(FTMstCols.HMenuItemId.ToString(), _rw[FTMstCols.MenuItemId.ToString()].ToString());

				if (_rw.Table.Columns.Contains(FTMstCols.MasterId.ToString()))
					_configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), _rw[FTMstCols.MasterId.ToString()].ToString());

				if (_rw.Table.Columns.Contains(FTMstCols.Caption.ToString()))
					_configData._headerData.AssignKeyValue(FTMstCols.HCaption.ToString(), _rw[FTMstCols.Caption.ToString()].ToString());

				if (_rw.Table.Columns.Contains(FTMstCols.Position.ToString()))
					_configData._headerData.AssignKeyValue(FTMstCols.HPosition.ToString(), _rw[FTMstCols.Position.ToString()].ToString());

				if (_rw.Table.Columns.Contains(FTMstCols.IsHidden.ToString()))
					_configData._headerData.AssignKeyValue(FTMstCols.IsHidden.ToString(), _rw[FTMstCols.IsHidden.ToString()].ToString());

				// Combo values are stored as CommonMstData objects that pair a name column with
				// its id column. For example, Module "Sales" with ModuleId "12" becomes Name
				// "Sales", Id 12. An empty id string makes Convert.ToInt32 throw.
				if (_rw.Table.Columns.Contains("Module"))
				{
					CommonMstData mod = new CommonMstData();
					mod.Name = _rw["Module"].ToString();
					mod.Id = (long)System.Convert.ToInt32(_rw["ModuleId"].ToString());

					_configData._headerData.AssignKeyValue("HModule", mod);
				}

				if (_rw.Table.Columns.Contains("SubModule"))
				{
					CommonMstData subMod = new CommonMstData();
					subMod.Name = _rw["SubModule"].ToString();
					subMod.Id = (long)System.Convert.ToInt32(_rw["SubModuleId"].ToString());

					_configData._headerData.AssignKeyValue("HSubModule", subMod);
				}

				if (_rw.Table.Columns.Contains(FTMstCols.MstType.ToString()))
				{
					CommonMstData mstTypeIds = new CommonMstData();
					mstTypeIds.Name = _rw[FTMstCols.MstType.ToString()].ToString();
					mstTypeIds.Id = (long)System.Convert.ToInt32(_rw[FTMstCols.TypeId.ToString()].ToString());

					_configData._headerData.AssignKeyValue(FTMstCols.HMstType.ToString(), mstTypeIds);
				}

				// The header HMenuItemId now holds the row's id, which UpdateProcess uses in its
				// WHERE clause.
				SaveAndUpdateButtonsVisibilityForUpdateProcess();

			}
		}

		/// <summary>
		/// New-entry state: Save is shown and Update collapsed. A control that is missing or is not
		/// a Button is skipped.
		/// </summary>
		private void UpdateButtonVisibilityCollapsedProcess()
		{
			UIElement _save = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save") as UIElement;
			if (_save != null && _save is Button)
			{
				((Button)_save).Visibility = Visibility.Visible;
			}

			UIElement _update = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
			if (_update != null && _update is Button)
			{
				((Button)_update).Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Edit state, the reverse of UpdateButtonVisibilityCollapsedProcess.
		/// </summary>
		private void SaveAndUpdateButtonsVisibilityForUpdateProcess()
		{
			UIElement _save = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Save") as UIElement;
			if (_save != null && _save is Button)
			{
				((Button)_save).Visibility = Visibility.Collapsed;
			}

			UIElement _update = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "Update") as UIElement;
			if (_update != null && _update is Button)
			{
				((Button)_update).Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Runs the initial-load procedure with an empty &lt;Data/&gt; element and the
		/// SelectAssignedMstRow transaction type. A null or empty result leaves the grid's current
		/// source as it is.
		/// </summary>
		private void GetExistsData()
		{
			MstBFD mstBFD = _dexph.GetBFD(FTabs.FIMstToolMaster.ToString(), _configData);
			XElement xelem = new XElement("Data");
			DataTable Dt = new DataConnHelper().GetDataTableFromDataBase(SPName.SPC_InitialLoad.ToString(), xelem, TransType.SelectAssignedMstRow.ToString());
			if (Dt != null && Dt.Rows.Count > 0)
			{
				_dexph.AssignMstDataTableGridControl(mstBFD, Dt);
			}
		}

		private void FusilAssignMasterUC_Loaded(object sender, RoutedEventArgs e)
		{
			FirstControlFocus();
		}

		private void FirstControlFocus()
		{
			// This local helper hides the _dexph field of the same name; it focuses the first
			// header control.
			LandevelMstDesignerHelper _dexph = new LandevelMstDesignerHelper();
			_dexph.FirstControlFocus(_configData.HeaderColsList.ToArray());
		}

		private void Design()
		{
			this.Content = _dh.MstDesignProcess(_configData);
		}

		/// <summary>
		/// Validates the header, assigns a new MenuItemId if none is set, inserts the record, then
		/// reloads the grid and clears the header. Any exception is shown in a message box.
		/// </summary>
		private void SaveProcess()
		{
			try
			{
				if (_valHel.HeaderValidation(_configData, _configData._headerData))
				{
					// Zero means a new entry. The next id is the largest MenuItemId above 6500000
					// plus one, or 6500001 when none exist. For example, if the highest is
					// 6500007, the next is 6500008.
					if (_configData._headerData.GetIntTValue(FTMstCols.HMenuItemId.ToString()) == 0)
					{
						string qry = "select isnull(Max(MenuItemId) +1,6500001) from " + FTMstTables.FI_Mst_UserMasters.ToString() + " Where MenuItemId > 6500000";
						string maxMenuItemId = new GetDataBaseResultHelper().GetResultFromDB(qry);
						// If the lookup returns nothing, HMenuItemId stays 0 and the insert uses
						// 0.
						if (!string.IsNullOrEmpty(maxMenuItemId))
						{
							_configData._headerData.AssignKeyValue(FTMstCols.HMenuItemId.ToString(), System.Convert.ToInt32(maxMenuItemId));
						}
					}

					string uqry = PrepareUserMastersQuey();
					string msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(uqry);
					// The grid reload, header clear and success message happen only when the
					// insert reports no error message.
					if (string.IsNullOrEmpty(msg))
					{
						GetExistsData();
						_dh._fdh.HeaderClearProcess(_configData);
						new MSGHelper().MessageBox(MessageType.Information, "Master Created Successfully.");

					}
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
			}
		}

		/// <summary>
		/// Same flow as SaveProcess but with an UPDATE keyed on HMenuItemId. On success it also
		/// returns the buttons to the Save state.
		/// </summary>
		private void UpdateProcess()
		{
			try
			{
				if (_valHel.HeaderValidation(_configData, _configData._headerData))
				{
					string uqry = PrepareUserMastersUpdateQuery();
					string msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(uqry);
					if (string.IsNullOrEmpty(msg))
					{
						GetExistsData();
						_dh._fdh.HeaderClearProcess(_configData);
						UpdateButtonVisibilityCollapsedProcess();
						new MSGHelper().MessageBox(MessageType.Information, "Master Updated Successfully.");
					}
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
			}
		}

		/// <summary>
		/// Maps FI_Mst_UserMasters columns to header values. Numbers go in unquoted and IsHidden
		/// becomes 1 or 0.
		/// </summary>
		private string PrepareUserMastersQuey()
		{
			Dictionary<string, object> _fiMstDict = new Dictionary<string, object>();
			_fiMstDict.Add(FTMstTableColumns.MenuItemId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.HMenuItemId.ToString()));
			_fiMstDict.Add(FTMstTableColumns.MasterId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
			// The caption is quoted and any inner quote doubled, so O'Neil becomes 'O''Neil'. A
			// null caption becomes ''.
			_fiMstDict.Add(FTMstTableColumns.Caption.ToString(), "'" + (_configData._headerData.GetStringTValue(FTMstCols.HCaption.ToString()) ?? string.Empty).Replace("'", "''") + "'");
			// Only the sub-module id is stored; the module pick only serves to build the
			// sub-module list.
			_fiMstDict.Add(FTMstTableColumns.SubModule.ToString(), _configData._headerData.GetCMDTValue("HSubModule").Id);
			_fiMstDict.Add(FTMstTableColumns.Position.ToString(), _configData._headerData.GetIntTValue(FTMstCols.HPosition.ToString()));
			_fiMstDict.Add(FTMstTableColumns.IsHidden.ToString(), System.Convert.ToInt32(_configData._headerData.GetBooleanTValue(FTMstCols.IsHidden.ToString())));

			PrepareQueryHelper _prepQry = new PrepareQueryHelper();
			return _prepQry.PrepareInsertQuery(FTMstTables.FI_Mst_UserMasters.ToString(), _fiMstDict);

		}

		private string PrepareUserMastersUpdateQuery()
		{
			Dictionary<string, object> _fiMstDict = new Dictionary<string, object>();
			_fiMstDict.Add(FTMstTableColumns.MenuItemId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.HMenuItemId.ToString()));
			_fiMstDict.Add(FTMstTableColumns.MasterId.ToString(), _configData._headerData.GetIntTValue(FTMstCols.MstHMasterId.ToString()));
			_fiMstDict.Add(FTMstTableColumns.Caption.ToString(), "'" + (_configData._headerData.GetStringTValue(FTMstCols.HCaption.ToString()) ?? string.Empty).Replace("'", "''") + "'");
			_fiMstDict.Add(FTMstTableColumns.SubModule.ToString(), _configData._headerData.GetCMDTValue("HSubModule").Id);
			_fiMstDict.Add(FTMstTableColumns.Position.ToString(), _configData._headerData.GetIntTValue(FTMstCols.HPosition.ToString()));
			_fiMstDict.Add(FTMstTableColumns.IsHidden.ToString(), System.Convert.ToInt32(_configData._headerData.GetBooleanTValue(FTMstCols.IsHidden.ToString())));


			// MenuItemId is both in the SET values and in this WHERE clause, with the same value,
			// so the key does not change.
			string where = " Where MenuItemId =" + _configData._headerData.GetIntTValue(FTMstCols.HMenuItemId.ToString()).ToString();

			PrepareQueryHelper _prepQry = new PrepareQueryHelper();
			return _prepQry.PrepareUpdateQuery(FTMstTables.FI_Mst_UserMasters.ToString(), _fiMstDict, where);
		}


		/// <summary>
		/// Acts only on header columns, those whose Address starts with "H", and dispatches on the
		/// column name. Always returns 0.
		/// </summary>
		public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
		{
			if (columnData != null && columnData.Address.StartsWith("H"))
			{
				switch (columnData.ColumnName)
				{
					case "Save":
						{
							SaveProcess();
						}
						break;
					case "Update":
						{
							UpdateProcess();
						}
						break;
					case "Clear":
						{
							// Clear empties the header and returns to the Save state, which drops
							// any row loaded by Modify.
							_dh._fdh.HeaderClearProcess(_configData);
							UpdateButtonVisibilityCollapsedProcess();
						}
						break;
					default:
						break;

				}

			}
			return 0;
		}


		/// <summary>
		/// Runs when focus leaves a header field. Leaving HModule rebuilds the sub-module choices,
		/// and leaving HMstType copies the type's master id.
		/// </summary>
		public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
		{
			if (columnData != null && columnData.Address.StartsWith("H"))
			{
				switch (columnData.ColumnName)
				{
					case "HModule":
						{
							SubModuleListAssigning();
						}
						break;
					case "HMstType":
						{
							AssingMasterId();
						}
						break;
					default:
						break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Gives the module and type combos their cached lists. HSubModule is not handled here;
		/// SubModuleListAssigning fills it.
		/// </summary>
		public override int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
		{
			if (columnData != null && columnData.Address.StartsWith("H"))
			{
				switch (columnData.ColumnName)
				{
					case "HModule":
						{
							_dexph.SetItemssourceToList(sender, modulesList);
						}
						break;
					case "HMstType":
						{
							_dexph.SetItemssourceToList(sender, mstTypeList);
						}
						break;
					default:
						break;
				}
			}
			return 0;
		}

		private void SubModuleListAssigning()
		{
			// Runs only once a module with a positive Id is chosen.
			if (_configData._headerData.GetCMDTValue("HModule").Id > 0)
			{
				subModuleslist = GetSubModuleList();
				if (subModuleslist.Count() == 0)
				{
					subModuleslist.Add(_configData._headerData.GetCMDTValue("HModule"));
				}

				// The sub-module combo is found by column name and its item source set directly,
				// replacing the previous choices.
				UIElement _headerSubModuleCombo = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), "HSubModule") as UIElement;
				if (_headerSubModuleCombo != null)
				{
					_dexph.SetItemssourceToList(_headerSubModuleCombo, subModuleslist);
				}
			}
		}

		/// <summary>
		/// Gets the module's direct children with MenuItemTypeId 0, plus type-0 grandchildren
		/// reached through any child, then appends the module itself. For example, module 10 has
		/// children 11 (type 0) and 12 (type 1), and 12 has a child 13 (type 0). The result is 11,
		/// 13, 10.
		/// </summary>
		private List<CommonMstData> GetSubModuleList()
		{
			CommonMstData module = _configData._headerData.GetCMDTValue("HModule");
			List<CommonMstData> regModules = new List<CommonMstData>();
			string qry = " select * from dbo. " + CalroVio.Enums.FTables.Menu.ToString() + " where MenuItemParentId = " + _configData._headerData.GetCMDTValue("HModule").Id.ToString() + " and MenuItemTypeId = 0" +
							" union all " +
							" select * from dbo. " + CalroVio.Enums.FTables.Menu.ToString() + " where MenuItemParentId IN (select MenuItemId from dbo. " + CalroVio.Enums.FTables.Menu.ToString() + " where MenuItemParentId = "
							+ _configData._headerData.GetCMDTValue("HModule").Id.ToString() + ") and MenuItemTypeId  = 0";
			DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
			// Unlike the other loaders, this loop reads dt without a null check.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				CommonMstData _lcu = new CommonMstData();
				_lcu.Id = (int)dt.Rows[i]["MenuItemId"];
				_lcu.Name = (string)dt.Rows[i]["MenuItemName"];
				regModules.Add(_lcu);
			}
			// The selected module is always added last, so it can be chosen as its own sub-module.
			regModules.Add(module);
			return regModules;
		}

		/// <summary>
		/// When a master type with a positive Id is chosen, its RoleId, loaded from MasterId,
		/// becomes the header's master id. The query builders write this as MasterId.
		/// </summary>
		private void AssingMasterId()
		{
			if (_configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id > 0)
			{
				_configData._headerData.AssignKeyValue(FTMstCols.MstHMasterId.ToString(), _configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).RoleId);
			}
		}

	}
}
