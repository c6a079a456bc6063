/*
 * A form for setting up pending setoff buttons for a menu item. The user picks a module, then a
 * sub-module, then a transaction in linked combo boxes, and enters a button name, tab, pending
 * type and two query texts. Every input is bound to one shared header object, which is the
 * DataContext of wpheader, and each handler reads from that object. Validation must pass before a
 * new row is saved or an existing row is updated. Update becomes visible only after Get loads a
 * row, which also sets EntityId; ClearProcess returns the form to save mode.
 */
using BelveLin.Helpers;

using CalroVio.Enums;

using TellaDex.Helpers;

using FI_MessageLib.Helper;

using CalveRel.Constants;

using FI_SessionLib.Constants;

using JalveRio.Helpers;
using JalveRio.Models;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
	/// <summary>
	/// Interaction logic for CustomPendingSetoffUC.xaml
	/// </summary>
	public partial class CustomPendingSetoffUC : UserControl
	{
		/// <summary>
		/// The only binding source for the header inputs. The selection handlers and the save and
		/// update logic read their values from here, not from the combo boxes.
		/// </summary>
		private UserAssigningColumnsData _headerData = null;


		List<MstType> modulesList = null;
		List<MstType> subModuleslist = null;
		ToolDesignerHelper _tth = new ToolDesignerHelper();
		List<FI_SessionLib.Constants.LandevelMenuItemData> MenuItemNameList = null;
		List<string> tabNamesList = null;

		List<FToolMstData> pendingTypesList = null;

		MSGHelper _msgh = new MSGHelper();

		public CustomPendingSetoffUC()
		{
			InitializeComponent();

			_headerData = new UserAssigningColumnsData();
			wpheader.DataContext = _headerData;

			// Pending types from the master list and from GetPendingTypesList are merged into one
			// list. Rows loaded in GetPendingGenerationData are matched against this combined list
			// by Id.
			pendingTypesList = _tth.GetFToolMstList((int)FToolMstTypes.PendingSetoffs);

			pendingTypesList.AddRange(_tth.GetPendingTypesList());
			comboPendingTypes.ItemsSource = pendingTypesList;



			// Kept as a field because a loaded row's TabName is matched against it by exact string
			// equality.
			tabNamesList = _tth.GetTabNamesList();

			modulesList = _tth.GetModulesList();
			comboModule.ItemsSource = modulesList;
			comboTabName.ItemsSource = tabNamesList;
			comboModule.Focus();
		}

		private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_headerData.Module != null && _headerData.Module.Id > 0)
			{
				subModuleslist = _tth.GetSubModulesList(_headerData.Module);
				// Appends an entry with Id 0. comboSubModule_SelectionChanged treats Id 0 as a
				// signal to list FOtherTabs values instead of querying menu items.
				MstType mTypeForOthers = new MstType(0, "Other Tabs");
				subModuleslist.Add(mTypeForOthers);
				comboSubModule.ItemsSource = subModuleslist;
			}
			else
			{
				_headerData.SubModule = null;
				comboSubModule.ItemsSource = null;
			}
		}

		private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
			{
				MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
				comboTransactions.ItemsSource = MenuItemNameList;
			}
			else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
			{
				// Each FOtherTabs value becomes a transaction whose MenuItemId is the enum's
				// integer and whose name is its description. Validation requires MenuItemId > 0,
				// so an enum member with value 0 could not be saved.
				MenuItemNameList = new List<LandevelMenuItemData>();
				foreach (FOtherTabs foTabs in Enum.GetValues(typeof(FOtherTabs)))
				{
					LandevelMenuItemData mstItem = new LandevelMenuItemData();
					mstItem.MenuItemId = Convert.ToInt32(foTabs);
					mstItem.MenuItemName = LoginUserSession.GetEnumDescription(foTabs);
					MenuItemNameList.Add(mstItem);

				}

				comboTransactions.ItemsSource = MenuItemNameList;
			}
			else
			{
				_headerData.Transaction = null;
				comboTransactions.ItemsSource = null;
			}
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			// Validation shows its own message for a missing field, so only the duplicate-name
			// message is raised here.
			if (Validation())
			{
				if (ButtonNameValidation())
				{
					SavingProcess();
				}
				else
				{
					_msgh.MessageBox(MessageType.Info, "Button Name Already Exists. Please Enter Another Name");
					txtButtonName.Focus();
					txtButtonName.SelectAll();

				}
					
			}
		
		}

		private void SavingProcess()
		{
			// Text fields pass through EscapeQuotes, and the numeric Ids are concatenated
			// directly. Validation has already ensured that Transaction and PendingType are not
			// null. A null or empty query concatenates to '', so an empty string is stored.
			string query = "Insert into dbo."+FTables.FToolPendingSetoff.ToString()+"" +
						" (MenuItemId,ButtonName,TabName,PendingTypeId,GettingQuery,FillingQuery) " +
						"values ( " + _headerData.Transaction.MenuItemId + ",'" + EscapeQuotes(_headerData.ColumnName) + "','" +
						EscapeQuotes(_headerData.TabName) + "'," + _headerData.PendingType.Id + ",'" + EscapeQuotes(_headerData.GettingQuery) + "','" +
						EscapeQuotes(_headerData.FillingQuery) + "')";

			string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
			// An empty result from ExecuteQueryFromDB is treated as success, and any returned text
			// is treated as failure.
			if (string.IsNullOrEmpty(result))
			{
				_msgh.MessageBox(MessageType.Info, "Pending Setoff Saved Successfully.");
				ClearProcess();
			}
			else
			{
				_msgh.MessageBox(MessageType.Info, "Please Check Details.");
			}

		}

		private static string EscapeQuotes(string value)
		{
			// Doubles each single quote so the text stays inside its SQL literal; for example,
			// it's becomes it''s. Null is passed through as null.
			return value == null ? null : value.Replace("'", "''");
		}


		/// <summary>
		/// Module, sub-module and transaction are left selected, so several buttons can be added
		/// for the same transaction; btnClear_Click clears those as well.
		/// </summary>
		private void ClearProcess()
		{
			_headerData.TabName = null;
			_headerData.PendingType = null;
			_headerData.ColumnName = String.Empty;
			_headerData.FillingQuery = string.Empty;
			_headerData.GettingQuery = string.Empty;
			comboTransactions.IsEnabled = true;
			txtButtonName.IsReadOnly = false;
			btnUpdate.Visibility = Visibility.Collapsed;
			btnSave.Visibility = Visibility.Visible;
		}


		private bool Validation()
		{
			if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
			{
				if (!String.IsNullOrEmpty(_headerData.ColumnName))
				{
					if (_headerData.PendingType != null && _headerData.PendingType.Id > 0)
					{
						if (!string.IsNullOrEmpty(_headerData.TabName))
						{
							// Either query alone is enough. When both are empty, the message asks
							// for the getting query.
							if (!string.IsNullOrEmpty(_headerData.GettingQuery) || !string.IsNullOrEmpty(_headerData.FillingQuery))
							{
								return true;
							}
							else
							{
								if (string.IsNullOrEmpty(_headerData.GettingQuery))
								{
									_msgh.MessageBox(MessageType.Info, "Please Enter Getting Query.");
									txtGettingQuery.Focus();
								}
								else if (string.IsNullOrEmpty(_headerData.FillingQuery))
								{
									_msgh.MessageBox(MessageType.Info, "Please Enter FIlling Query.");
									txtFillingQuery.Focus();
								}
							}
						}
						else
						{
							_msgh.MessageBox(MessageType.Info, "Please Select Tab Name.");
							comboTabName.Focus();
						}
					}
					else
					{
						_msgh.MessageBox(MessageType.Info, "Please Select Pending Type.");
						comboPendingTypes.Focus();
					}

				}
				else
				{
					_msgh.MessageBox(MessageType.Info, "Please Enter Button Name.");
					txtButtonName.Focus();
				}
			}
			else
			{
				_msgh.MessageBox(MessageType.Info, "Please Select Transaction.");
				comboTransactions.Focus();
			}
			// Each failed check shows one message, focuses the control for the first missing
			// value, and ends here with false.
			return false;
		}

		private bool ButtonNameValidation()
		{
			// Looks for an existing row with the same ButtonName under the same MenuItemId. The
			// SQL returns 1 if one exists, otherwise 0.
			string chkstr = "if exists (Select * from dbo." + FTables.FToolPendingSetoff.ToString() + " Where MenuItemId = " + _headerData.Transaction.MenuItemId + " and ButtonName='" + EscapeQuotes(_headerData.ColumnName) + "' ) select 1 else select 0";

			string _flg = new GetDataBaseResultHelper().GetResultFromDB(chkstr);
			// A null or empty result counts as unique. Otherwise only "0" passes, and "1" or any
			// other value rejects the name.
			if (!string.IsNullOrEmpty(_flg))
			{
				if (_flg.Equals("0"))
				{
					return true;
				}
			}
			else
			{
				return true;
			}
			return false;
		}

		private void btnUpdate_Click(object sender, RoutedEventArgs e)
		{
			// Update checks the required fields but does not run ButtonNameValidation. String
			// values are formatted by GetStringValueForPosting instead of EscapeQuotes.
			if (Validation())
			{
				PrepareQueryHelper ch = new PrepareQueryHelper();
				Dictionary<string, object> dict = new Dictionary<string, object>();
				dict.Add("MenuItemId", _headerData.Transaction.MenuItemId);
				dict.Add("PendingTypeId", _headerData.PendingType.Id);
				dict.Add("TabName", ch.GetStringValueForPosting(_headerData.TabName));
				dict.Add("GettingQuery", ch.GetStringValueForPosting(_headerData.GettingQuery));
				dict.Add("FillingQuery", ch.GetStringValueForPosting(_headerData.FillingQuery));
				dict.Add("ButtonName", ch.GetStringValueForPosting(_headerData.ColumnName));

				// The row is chosen by the EntityId set when Get loaded it.
				string query = ch.PrepareUpdateQuery(FTables.FToolPendingSetoff.ToString(), dict, " Where EntityId = " + _headerData.EntityId);

				string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
				if (string.IsNullOrEmpty(result))
				{
					_msgh.MessageBox(MessageType.Info, "Pending Setoff Updated Successfully.");
					ClearProcess();
				}
				else
				{
					_msgh.MessageBox(MessageType.Info, "Please Check Details.");
				}


			}
		}

		private void btnClear_Click(object sender, RoutedEventArgs e)
		{
			// Clears the selection chain as well as the fields that ClearProcess resets.
			_headerData.Module = null;
			_headerData.SubModule = null;
			_headerData.Transaction = null;
			ClearProcess();
		}

		private void btnGet_Click(object sender, RoutedEventArgs e)
		{
			if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
			{
				GetPendingGenerationData();
			}
			else
			{
				_msgh.MessageBox(MessageType.Info, "Please Enter Transaction.");
				comboTransactions.Focus();
			}
		}

		private void GetPendingGenerationData()
		{
			int itemType = 0;
			CustomPendingSetoffReportUCDesign custPendRUCDesign = new CustomPendingSetoffReportUCDesign();
			// The report design is built for the selected transaction's MenuItemId. The report
			// control is given the window, and the chosen row is read back from win.Tag once the
			// modal dialog closes.
			CustomPendingSetoffReportUC custPendRUC = new CustomPendingSetoffReportUC(itemType, custPendRUCDesign.ReportDesign(_headerData.Transaction.MenuItemId, false), false);
			FI_MessageLib.Default.CustomWindow win = new FI_MessageLib.Default.CustomWindow(custPendRUC, "", "Close", "Pending Setoff Report");
			win.Width = 800;
			win.Height = 500;
			custPendRUC.win = win;
			win.ShowDialog();

			if (win.OKClicked)
			{
				if (win.Tag != null && win.Tag is DataRow)
				{
					DataRow data = win.Tag as DataRow;

					_headerData.EntityId = Convert.ToInt32(data["EntityId"]);
					_headerData.ColumnName = data["ButtonName"].ToString();
					_headerData.FillingQuery = data["FillingQuery"].ToString();
					_headerData.GettingQuery = data["GettingQuery"].ToString();
					// Tab name and pending type are set only when a matching entry exists;
					// otherwise the previous selections remain. Pending types are matched by
					// comparing Ids as strings, so a PendingTypeId of 3 matches the type whose Id
					// is 3.
					List<string> tabName = tabNamesList.Where(x => x.ToString().Equals(data["TabName"].ToString())).ToList();
					if (tabName != null && tabName.Count() > 0)
					{
						_headerData.TabName = tabName[0];
					}
					List<FToolMstData> pendingData = pendingTypesList.Where(x => x.Id.ToString().Equals(data["PendingTypeId"].ToString())).ToList();
					if (pendingData != null && pendingData.Count() > 0)
					{
						_headerData.PendingType = pendingData[0];
					}
					// Switches the form to update mode; ClearProcess switches it back.
					btnSave.Visibility = Visibility.Collapsed;
					btnUpdate.Visibility = Visibility.Visible;
				}
			}
		}


	}
}
