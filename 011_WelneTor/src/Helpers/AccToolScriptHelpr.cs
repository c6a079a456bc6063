/*
 * Builds SQL script batches that turn optional transaction features on and off, then runs them:
 * product balance quantity, negative stock validation, multi units, free quantity, accounting
 * reports, pending reports and a ZRA smart invoice flag. Most Enable methods first ask _th whether
 * a key column or tool entry exists. On "0" they concatenate component, function, column and
 * per-menu-item assignment scripts into one batch and run it through
 * DataConnectionHelper.GetResult; otherwise they only regenerate the assignments. Every assignment
 * step emits a delete for a menu item before its insert, so repeating it replaces rows rather than
 * duplicating them. Disable methods run direct deletes keyed by enum descriptions from _helper,
 * and outcomes are reported through _msgh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using TellaDex.Helpers;

namespace WelneTor.Helpers
{
	/// <summary>
	/// Holds four helper references and no other state. Every method names its rows by enum
	/// descriptions from _helper, so the same enum value must be used when a feature is inserted,
	/// assigned and deleted.
	/// </summary>
	public struct AccToolScriptHelpr
	{

		/// <summary>
		/// Turns enum values into their description strings; these strings are the ComponentName,
		/// FunctionName and ColumnName keys that every insert and delete here matches on.
		/// </summary>
		private MstScript _helper;
		/// <summary>
		/// Shows the info dialogs that report each enable, assign or disable outcome.
		/// </summary>
		private FI_MessageLib.Helper.MSGHelper _msgh;
		/// <summary>
		/// Produces the individual SQL script fragments and the existence checks. The check result
		/// decides between full insertion and reassignment only.
		/// </summary>
		private TransToolTablesHelper _th;
		/// <summary>
		/// Drops stored procedures and deletes user reports from lists of file names; only the
		/// accounting reports disable path uses it.
		/// </summary>
		private FISetupHelper _sthelper;

		/// <summary>
		/// Builds the script that registers the balance quantity component and its row function,
		/// without running it. AccBalanceQtyColInsertion must go in the same batch after it,
		/// because the column it inserts names this component and function.
		/// </summary>
		public string AccBalanceQtyFunInsertion()
		{
			StringBuilder sb = new StringBuilder();
			///New Component
			string componentInsertion = _th.GetFusilComponentScript(_helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
			sb.AppendLine(componentInsertion);
			//New Tab Function to display 
			XElement xelement = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccRowAccBalQty));
			// The function body comes from an XML definition looked up by the function's
			// description. When none is found, the function insert is skipped silently and only
			// the component line is returned. A found element lacking FunctionParameter or
			// FunctionCode throws on .Value.
			if (xelement != null)
			{
				string funInsertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccRowAccBalQty), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccRowAccBalQty), xelement.Attribute("FunctionParameter").Value, xelement.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
				sb.AppendLine(funInsertion);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the column-properties insert for the balance quantity column, followed by the
		/// per-menu-item assignment script; nothing is executed here.
		/// </summary>
		public string AccBalanceQtyColInsertion(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();
			#region New Column
			// NB: Insertion of Function Column
			string columnInsertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccBalanceQty), "Decimal", "Function", Convert.ToInt32(CalroVio.Enums.TToolColIds.AccRowAccBalQty), 0, "", "", "", 1, CalroVio.Enums.FEventTypes.None.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccRowAccBalQty));
			// The column is a Decimal "Function" column that points at AccRowAccBalQty both by
			// numeric id and by description, so that function must exist or be inserted in the
			// same batch.
			sb.AppendLine(columnInsertion);
			#endregion
			sb.AppendLine(AssignAccBalanceQtyCols(menuItemIdsList));
			return sb.ToString();
		}

		/// <summary>
		/// For each menu item id, appends a delete of that item's balance quantity user data row
		/// followed by a fresh insert, so running it twice leaves one row per item. A null or empty
		/// list returns an empty string, which AccountingProductBalQtyEnable reads as "already
		/// assigned".
		/// </summary>
		private string AssignAccBalanceQtyCols(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();
			//New Column Assigning to Menu Items Script
			#region For New Column
			if (menuItemIdsList != null && menuItemIdsList.Count > 0)
			{
				for (int i = 0; i < menuItemIdsList.Count; i++)
				{
					sb.AppendLine(RemoveAssigningScriptForAccBalQtyCols(menuItemIdsList[i]));
					// Places the column on the "B1" tab of the menu item with caption "Bal Qty";
					// the remaining numeric flags are passed unchanged to _th.
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.AccBalanceQty), "B1", 4, 0, "Bal Qty", 0, 1, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty)));
				}
			}
			#endregion For New Column
			return sb.ToString();
		}

		/// <summary>
		/// Public so a caller can clear one menu item's balance quantity assignment without
		/// touching the column or function definitions.
		/// </summary>
		public string RemoveAssigningScriptForAccBalQtyCols(int menuItemId)
		{
			return _th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty), menuItemId);
		}

		/// <summary>
		/// Returns a message only when nothing was assigned; otherwise it returns an empty string.
		/// If the column check returns "0", the full component, function, column and assignment
		/// batch runs once. Any other result, including null, only reassigns the column to the
		/// listed menu items.
		/// </summary>
		public string AccountingProductBalQtyEnable(List<int> menuItemIdsList, bool showMsg)
		{
			string colscript = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty));
			if (colscript != null && colscript.Equals("0"))
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(AccBalanceQtyFunInsertion());
				sb.AppendLine(AccBalanceQtyColInsertion(menuItemIdsList));
				// The whole batch goes to the database in one GetResult call; an empty or null
				// result counts as success.
				string res = new DataConnectionHelper().GetResult(sb.ToString());
				if (string.IsNullOrEmpty(res))
				{
					// showMsg lets a caller suppress this confirmation. A non-empty result shows
					// nothing and the method still returns an empty string.
					if (showMsg)
						_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Product Balance Qty Enabled Successfully.");
				}
			}
			else
			{
				// Example: with the column present and menuItemIdsList {a, b}, this yields two
				// delete-then-insert pairs. With an empty list it yields "", and the else branch
				// shows and returns the "already assigned" text.
				string assigningscript = AssignAccBalanceQtyCols(menuItemIdsList);
				if (!string.IsNullOrEmpty(assigningscript))
				{
					new DataConnectionHelper().GetResult(assigningscript);
					if (showMsg)
						_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Product Balance Qty Assigned Successfully.");
				}
				else
				{
					// This message is shown even when showMsg is false, and it is the only
					// non-empty value the method returns.
					string msg = "Product Balance Qty already assigned.\n If you want to assign to another screen Please Select Transaction.";
					_msgh.MessageBox(CalroVio.Enums.MessageType.Info, msg);
					return msg;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Removes the balance quantity component, function, column definition and every menu
		/// item's user data row in one batch of four deletes. The result is not checked before the
		/// confirmation. The component name deleted here is the same one the negative stock and
		/// free quantity features insert.
		/// </summary>
		public void AccountingProductBalQtyDisable()
		{

			var deletequery = "delete from dbo.FusilComponents Where ComponentName = '" + _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents) + "' " +
						   " delete from dbo.FusilFunctions Where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccRowAccBalQty) + "' " +
						   " delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty) + "' " +
						   " delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty) + "'";
			new DataConnectionHelper().GetResult(deletequery);
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Product Balance Qty Disabled Successfully.");

		}
		/// <summary>
		/// Negative stock depends on balance quantity. It proceeds only when the balance quantity
		/// column check returns exactly "1"; any other value shows and returns the requirement
		/// message. After that, the E balance column check chooses the full insertion batch on "0"
		/// and reassignment only on anything else.
		/// </summary>
		public string AccNegativeStockEnable(List<int> menuItemIdsList)
		{
			string balcolscript = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccBalanceQty));
			if (balcolscript != null && balcolscript.Equals("1"))
			{

				//Negative Stock E Bal Qty
				string negativeetreestockcolscript = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty));
				if (negativeetreestockcolscript != null && negativeetreestockcolscript.Equals("0"))
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine(AccNegStockReqColsInsertion(menuItemIdsList));
					string res = new DataConnectionHelper().GetResult(sb.ToString());
					// The confirmation appears only when the result is an empty string; a null
					// result shows nothing.
					if (res != null && string.IsNullOrEmpty(res))
					{
						_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Negative Stock Validation Enabled Successfully.");
					}
				}
				else
				{
					// An empty assignment script here, from a null or empty list, falls through
					// silently and the method returns an empty string, unlike the balance quantity
					// path.
					string assigningscript = AssignAccNegStockCols(menuItemIdsList);
					if (!string.IsNullOrEmpty(assigningscript))
					{
						new DataConnectionHelper().GetResult(assigningscript);
						_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Negative Stock Assigned Successfully.");
					}
				}
			}
			else
			{
				string message = "For negative stock validation, Product Balance Qty is Required. Please Enable Product Balance Qty First.";
				_msgh.MessageBox(CalroVio.Enums.MessageType.Info, message);
				return message;

			}
			return string.Empty;
		}

		/// <summary>
		/// Deletes the shared AccBalQtyFunComponents component, the three negative stock column
		/// definitions, the two row functions and every menu item assignment of the three columns,
		/// all in one batch.
		/// </summary>
		public void AccNegativeStockDisable()
		{
			string deletequery = "delete from dbo.FusilComponents Where ComponentName In('" + _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents) + "')" +
						"delete from dbo.FusilColumnProperties where ColumnName IN( " +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty) + "'," +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccTBalQty) + "'," +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccNagativeQty) + "')" +
						"delete from dbo.FusilFunctions Where FunctionName IN (" +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwEBalQty) + "'," +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwTBalQty) + "')" +
						"delete from dbo.FusilUserDataStructure Where ColumnName IN ( " +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty) + "'," +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccTBalQty) + "'," +
						"'" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccNagativeQty) + "')";
			new DataConnectionHelper().GetResult(deletequery);
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Negative Stock Validation Disabled Successfully.");

		}

		/// <summary>
		/// Builds the full negative stock script in order: the shared component, the E balance
		/// column and the two row functions, the AccTBalance component and total balance column,
		/// the AccNegativeStocks component and validation column, then an extension view row. The
		/// per-menu-item assignments come last.
		/// </summary>
		private string AccNegStockReqColsInsertion(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();
			///New Component
			string componentInsertion = _th.GetFusilComponentScript(_helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
			sb.AppendLine(componentInsertion);
			#region For New CCOlumn

			//NB: E Balance Qty Column
			string columnInsertion1 = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccEBalQty), "Decimal", "Standared", 0, 0, "", "", "", 1, CalroVio.Enums.FEventTypes.RowAdd.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty), "");
			// E balance quantity is a plain Decimal column filled on the RowAdd event with no
			// function link, so it does not depend on the functions inserted below.
			sb.AppendLine(columnInsertion1);

			//E Balance Qty Function
			XElement xelement = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwEBalQty));
			if (xelement != null)
			{
				string funInsertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccROwEBalQty), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwEBalQty), xelement.Attribute("FunctionParameter").Value, xelement.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
				sb.AppendLine(funInsertion);
			}

			//Total Product Balance Qty
			XElement xelement1 = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwTBalQty));
			// Same lookup pattern as above: a missing XML definition drops only this function
			// insert.
			if (xelement1 != null)
			{
				string funInsertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccROwTBalQty), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwTBalQty), xelement1.Attribute("FunctionParameter").Value, xelement1.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
				sb.AppendLine(funInsertion);
			}

			//Component Total Balance
			componentInsertion = _th.GetFusilComponentScript("AccTBalance");
			sb.AppendLine(componentInsertion);

			// The total balance column is a Function column fired on RowAdd, and it references the
			// AccROwEBalQty function by id and by description.
			string columnInsertion2 = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccTBalQty), "Decimal", "Function", Convert.ToInt32(CalroVio.Enums.TToolColIds.AccROwEBalQty), 0, "", "", "", 1, CalroVio.Enums.FEventTypes.RowAdd.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccTBalQty), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccROwEBalQty));
			sb.AppendLine(columnInsertion2);

			//Component NegativeStocks
			componentInsertion = _th.GetFusilComponentScript("AccNegativeStocks");
			sb.AppendLine(componentInsertion);

			// The negative quantity column is of type ValidationColumn and fires on LostFocus. It
			// names AccNegativeStockValFun as a literal rather than through an enum.
			string columnInsertion3 = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccNagativeQty), "ValidationColumn", "Function", 0, 0, "", "", "", 1, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccNagativeQty), "AccNegativeStockValFun");
			sb.AppendLine(columnInsertion3);
			// Adds a fixed extension view row whose query reads product quantities joined to the
			// header where TransId equals the @@#TransId@@# token, stored here as literal text.
			// The row is tagged with the shared component name.
			sb.AppendLine(" Insert into dbo.FusilTransExtViewData Values(8130,0,'B1'," +
				"'select p.Qty as AccEBalQty from dbo.FProducts p join dbo.FHeader h on h.TransId=p.TransId where p.TransId = @@#TransId@@#','','" + _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents) + "')");
			#endregion For New CCOlumn
			sb.AppendLine(AssignAccNegStockCols(menuItemIdsList));
			return sb.ToString();
		}


		/// <summary>
		/// For each menu item, removes and then reinserts the three negative stock columns on tab
		/// "B1", with captions "E Bal Qty", "T Bal" and "Negative Stock". A null or empty list
		/// yields an empty string.
		/// </summary>
		private string AssignAccNegStockCols(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();

			#region For New Column

			//Assign for New Column
			if (menuItemIdsList != null && menuItemIdsList.Count > 0)
			{
				for (int i = 0; i < menuItemIdsList.Count; i++)
				{
					sb.AppendLine(RemoveAssigningScriptForNegStockCols(menuItemIdsList[i]));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.AccEBalQty), "B1", 4, 0, "E Bal Qty", 1, 1, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty)));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.AccTBalQty), "B1", 4, 0, "T Bal", 1, 1, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccTBalQty)));
					// The negative stock row passes 1 in the flag position where the other two
					// pass 0; _th receives the flags unchanged.
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.AccNagativeQty), "B1", 4, 0, "Negative Stock", 1, 1, 1, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccNagativeQty)));
				}
			}

			#endregion For New Column
			return sb.ToString();
		}

		/// <summary>
		/// Deletes the three negative stock user data rows for one menu item; AssignAccNegStockCols
		/// calls it before each reinsert.
		/// </summary>
		public string RemoveAssigningScriptForNegStockCols(int menuItemId)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccEBalQty), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccTBalQty), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccNagativeQty), menuItemId));
			return sb.ToString();
		}

		/// <summary>
		/// Drops the procedures before deleting the reports. Neither step returns a result, so the
		/// confirmation is shown whenever no exception occurs.
		/// </summary>
		public void DisableAccountingReportsFeature()
		{
			DropAccountingReportProcedures();
			DeleteAccountingReportsReports();
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Accounting Reports Disabled Successfully.");
		}

		/// <summary>
		/// The file list comes from AccInsertionProcess, so the procedures dropped are the ones it
		/// lists.
		/// </summary>
		public void DropAccountingReportProcedures()
		{
			AccSetup.AccInsertionProcess acc = new AccSetup.AccInsertionProcess();
			List<string> list = acc.AccStoredProceduresFilesList();
			_sthelper.DropStoredProceduresFromFiles(list);
		}

		public void DeleteAccountingReportsReports()
		{
			AccSetup.AccInsertionProcess acc = new AccSetup.AccInsertionProcess();
			List<string> _reportsFiles = acc.ReportFileList();
			_sthelper.DeleteUserReportsFromFiles(_reportsFiles);

		}

		/// <summary>
		/// Inserts the user reports and then the stored procedures through AccInsertionProcess;
		/// nothing is checked before the confirmation.
		/// </summary>
		public void EnableAccountingReportsFeature()
		{
			AccSetup.AccInsertionProcess acc = new AccSetup.AccInsertionProcess();
			//Reports Insertion
			acc.AccUserReportsInsertion();

			//Procedures
			acc.AccStoredProceduresInsertion();
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Accounting Reports Enabled Successfully.");

		}

		/// <summary>
		/// Always returns an empty string. A "0" from the row unit column check runs the full multi
		/// units batch. Any other value only reassigns the columns; with a null or empty list that
		/// does nothing and shows no message.
		/// </summary>
		public string MultiUnitsEnable(List<int> menuItemIdsList)
		{
			string colscript = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId));
			if (colscript != null && colscript.Equals("0"))
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(MultiUnitsInsertion(menuItemIdsList));
				string res = new DataConnectionHelper().GetResult(sb.ToString());
				// As in the negative stock path, only an empty-string result shows the
				// confirmation.
				if (res != null && string.IsNullOrEmpty(res))
				{
					_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Multi Units Enabled Successfully.");
				}
			}
			else
			{
				string assigningscript = AssignMultiUnitsToMenu(menuItemIdsList);
				if (!string.IsNullOrEmpty(assigningscript))
				{
					string res = new DataConnectionHelper().GetResult(assigningscript);
					if (res != null && string.IsNullOrEmpty(res))
					{
						_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Multi Units Assigned Successfully.");
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Builds the multi units script: the component, six copy functions (each only when its XML
		/// definition exists), three header columns, three row columns, the row dependency, and
		/// finally the per-menu-item assignments. Components and functions come first because the
		/// columns refer to them by id and name.
		/// </summary>
		private string MultiUnitsInsertion(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();

			//Component
			string insertion = _th.GetFusilComponentScript(_helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
			sb.AppendLine(insertion);

			//Copy Product Unit XElement to get the tabname in TV
			XElement function_copyproductunit = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductUnit));
			if (function_copyproductunit != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyProductUnit), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductUnit), function_copyproductunit.Attribute("FunctionParameter").Value, function_copyproductunit.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}
			//Copy Product CF XElement to get the tabname in TV
			XElement function_copyCF = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductCF));
			if (function_copyCF != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyProductCF), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductCF), function_copyCF.Attribute("FunctionParameter").Value, function_copyCF.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}

			//Copy Qty In Base
			XElement function_copyqtyinbase = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase));
			if (function_copyqtyinbase != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase), function_copyqtyinbase.Attribute("FunctionParameter").Value, function_copyqtyinbase.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}

			//Copy Row Unit XElement
			XElement function_copyrowunitid = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId));
			if (function_copyrowunitid != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId), function_copyrowunitid.Attribute("FunctionParameter").Value, function_copyrowunitid.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}

			//Copy Row CF XElement 
			XElement function_copyrowCF = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowCF));
			if (function_copyrowCF != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyRowCF), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowCF), function_copyrowCF.Attribute("FunctionParameter").Value, function_copyrowCF.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}

			//Copy Row Qty Base XElement
			XElement function_copyrowqtybase = _th.GetFunctionInsertByFunId(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase));
			if (function_copyrowqtybase != null)
			{
				insertion = _th.GetFusilFunctionsScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase), function_copyrowqtybase.Attribute("FunctionParameter").Value, function_copyrowqtybase.Attribute("FunctionCode").Value, _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents));
				sb.AppendLine(insertion);
			}

			//Insert New ProductDetails Column
			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitId), "Combo", "Standared", 0, Convert.ToInt32(CalroVio.Enums.MstTypeId.ProductUnits), "", "", "", 1, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitId), "");
			// The header unit column is a Combo bound to the ProductUnits master type, marked
			// Standared with no function link and handled on LostFocus.
			sb.AppendLine(insertion);

			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitCF), "Decimal", "Standared", 0, 0, "", "", "", 1, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitCF), "");
			sb.AppendLine(insertion);


			//Insert New ProductDetails Qty and row col
			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase), "Decimal", "Function", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase), 0, "", "", "", 1, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase));
			// Header quantity in base is a Function column driven by SInvCopyQtyInBase on
			// LostFocus.
			sb.AppendLine(insertion);

			//New Product Details Row Columns B1

			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitId), "Combo", "Function", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId), Convert.ToInt32(CalroVio.Enums.MstTypeId.ProductUnits), "", "FMultiUnits", "UnitId", 0, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId));
			// The row unit Combo also carries FMultiUnits and UnitId as its table and column pair
			// and is linked to SInvCopyRowUnitId. This column and the row CF column pass 0 in the
			// position where the header columns pass 1.
			sb.AppendLine(insertion);

			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitCF), "Decimal", "Standared", 0, 0, "", "FMultiUnits", "CF", 0, CalroVio.Enums.FEventTypes.LostFocus.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitCF), "");
			sb.AppendLine(insertion);

			// Row quantity in base fires on RowAdd. It passes its own enum value as the function
			// id and names SInvCopyRowCF as the function.
			insertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase), "Decimal", "Function", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase), 0, "", "", "", 1, CalroVio.Enums.FEventTypes.RowAdd.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowCF));
			sb.AppendLine(insertion);

			//INbound COLUMNS
			XElement xAssigngriddata = _th.GetDependencyInsertById(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId));
			// The dependency definition is read from XML attributes Query, Dependent and TabName.
			// When it is absent, the insert is skipped, but AssignMultiUnitsToMenu still adds a
			// dependency assignment for it.
			if (xAssigngriddata != null)
			{
				insertion = _th.GetFusilDependencysScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId), xAssigngriddata.Attribute("Query").Value, xAssigngriddata.Attribute("Dependent").Value, xAssigngriddata.Attribute("TabName").Value, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId));
				sb.AppendLine(insertion);
			}

			//NB:Assigning Script to Menu Items
			sb.AppendLine(AssignMultiUnitsToMenu(menuItemIdsList));
			return sb.ToString();
		}

		/// <summary>
		/// For each menu item, emits the full delete set from RemoveAssigningScriptForMultiUnitCols
		/// and then ten inserts. These are three header columns on "H2", three row columns on "B1",
		/// three inbound column links and one dependency link.
		/// </summary>
		private string AssignMultiUnitsToMenu(List<int> menuItemIdsList)
		{
			StringBuilder sb = new StringBuilder();
			if (menuItemIdsList != null && menuItemIdsList.Count > 0)
			{
				for (int i = 0; i < menuItemIdsList.Count; i++)
				{
					// The header tab id depends on the menu item: four specific items map to fixed
					// ids and any other item keeps 0. Example: FISalesInvoices gives 77, so its
					// three "H2" rows go under 77; an unlisted item places them under 0.
					int headertabid = 0;
					if (menuItemIdsList[i] == (int)CalroVio.Enums.MenuItemId.FIOpeningStock) { headertabid = 18; }
					if (menuItemIdsList[i] == (int)CalroVio.Enums.MenuItemId.FIPurchaseVouchers) { headertabid = 39; }
					if (menuItemIdsList[i] == (int)CalroVio.Enums.MenuItemId.FISalesOrders) { headertabid = 30; }
					if (menuItemIdsList[i] == (int)CalroVio.Enums.MenuItemId.FISalesInvoices) { headertabid = 77; }
					sb.AppendLine(RemoveAssigningScriptForMultiUnitCols(menuItemIdsList[i]));
					//H2 TabScript

					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitId), "H2", headertabid, 0, "Unit", 0, 0, 1, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitId)));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitCF), "H2", headertabid, 0, "CF", 1, 1, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitCF)));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase), "H2", headertabid, 0, "QtyInBase", 1, 1, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase)));

					//B1 TabScript
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitId), "B1", 0, 0, "Unit", 0, 0, 1, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId)));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitCF), "B1", 0, 0, "CF", 1, 1, 1, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitCF)));
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], 0, Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase), "B1", 0, 0, "Qty In Base", 1, 1, 1, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase)));

					//NB: Inbound Assigning
					//HeaderTab
					sb.AppendLine(_th.GetFusilAssignInboundColumnsScript(menuItemIdsList[i], Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvInboundHQtyInBase), "H2", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyProductUnit), "IHQtyInBase", _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundHQtyInBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductUnit)));
					// Inbound links tie each inbound column to a copy function. Header quantity in
					// base on "H2" goes to SInvCopyProductUnit; quantity in base and rate on "B1"
					// go to SInvCopyProductCF and SInvCopyRowQtyBase.
					sb.AppendLine(_th.GetFusilAssignInboundColumnsScript(menuItemIdsList[i], Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvInboundQtyInBase), "B1", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyProductCF), "IQtyInBase", _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundQtyInBase), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductCF)));
					sb.AppendLine(_th.GetFusilAssignInboundColumnsScript(menuItemIdsList[i], Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvInboundRate), "B1", Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase), "IRate", _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundRate), _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase)));

					//NB: Assign Dependency to Column
					sb.AppendLine(_th.GetFusilAssignDependencyColumnsScript(menuItemIdsList[i], Convert.ToInt32(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId), "DHUnitId", _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId)));


				}

			}
			return sb.ToString();
		}

		/// <summary>
		/// Mirrors the ten inserts of AssignMultiUnitsToMenu for one menu item: six user data rows,
		/// three inbound links and one dependency link. Any insert added there needs a matching
		/// delete here.
		/// </summary>
		public string RemoveAssigningScriptForMultiUnitCols(int menuItemId)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitId), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitCF), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitCF), menuItemId));
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase), menuItemId));
			sb.AppendLine(_th.GetFusilAssignInboundColumnsDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundHQtyInBase), menuItemId));
			sb.AppendLine(_th.GetFusilAssignInboundColumnsDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundQtyInBase), menuItemId));
			sb.AppendLine(_th.GetFusilAssignInboundColumnsDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundRate), menuItemId));
			sb.AppendLine(_th.GetFusilAssignDependencyColumnsDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId), menuItemId));
			return sb.ToString();
		}

		/// <summary>
		/// Removes multi units for every menu item at once, in one batch with no result check. It
		/// deletes user data rows, column definitions, functions, inbound links, the dependency
		/// definition and its assignments, and the component last.
		/// </summary>
		public void MultiUnitsDisable()
		{
			string deletequery = string.Empty;
			deletequery = " delete from dbo.FusilUserDataStructure  where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitId) + "' " +
					" delete from dbo.FusilUserDataStructure  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitCF) + "' " +
					" delete from dbo.FusilUserDataStructure  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase) + "' " +
					" delete from dbo.FusilUserDataStructure  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId) + "' " +
					" delete from dbo.FusilUserDataStructure  where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitCF) + "' " +
					" delete from dbo.FusilUserDataStructure  where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitId) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitCF) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvProductUnitQtyInBase) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitId) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitCF) + "' " +
					" delete from dbo.FusilColumnProperties  where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowUnitQtyInBase) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductUnit) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyProductCF) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyQtyInBase) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowUnitId) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowCF) + "' " +
					" Delete from dbo.FusilFunctions where FunctionName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvCopyRowQtyBase) + "' " +
					" delete from dbo.FusilAssignInboundColumns where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundHQtyInBase) + "' " +
					" delete from dbo.FusilAssignInboundColumns where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundQtyInBase) + "' " +
					" delete from dbo.FusilAssignInboundColumns where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvInboundRate) + "' " +
					" delete from dbo.FusilDependencyColumnProperties where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId) + "' " +
					" delete from dbo.FusilAssignDependencyColumns where ColumnName =  '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.SInvRowDependencyHUnitId) + "' " +
					" Delete from dbo.FusilComponents where ComponentName = '" + _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.MultiUnitsComponents) + "'";
			new DataConnectionHelper().GetResult(deletequery);
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Multi Units Disabled Successfully.");

		}

		/// <summary>
		/// Runs the pending procedures and scripts only when the tool master check for the Pendings
		/// id returns "0". Any other value, including null, does nothing and shows no message.
		/// </summary>
		public void EnableGenPendingsReports()
		{
			string pendingtablesscript = _th.CheckColumnInFusilToolMst(Convert.ToInt32(CalroVio.Enums.TToolColIds.Pendings));
			if (pendingtablesscript != null && pendingtablesscript.Equals("0"))
			{
				AccSetup.AccInsertionProcess acc = new AccSetup.AccInsertionProcess();
				//Procedures
				acc.AccPendingsStoredProceduresInsertion();
				acc.AccPendingsScriptInsertion();
				_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Pendings Generated Enabled Successfully");
			}
		}

		/// <summary>
		/// Builds the free quantity script. It inserts the shared AccBalQtyFunComponents component
		/// and a Standared Decimal column bound to table FI_Trans_FreeQty and column FreeQty, with
		/// no function or event. Then it adds the per-menu-item assignments, including inventory
		/// postings.
		/// </summary>
		public string AccFreeQtyColInsertion(List<int> menuItemIdsList, List<System.Data.DataRow> drlist)
		{
			StringBuilder sb = new StringBuilder();
			//New Component
			string componentInsertion = _th.GetFusilComponentScript(_helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents));
			sb.AppendLine(componentInsertion);
			#region New Column

			string columnInsertion = _th.GetFusilColumnPropertiesScript(Convert.ToInt32(CalroVio.Enums.TToolColIds.AccountingFreeQty), "Decimal", "Standared", 0, 0, "",
				"FI_Trans_FreeQty", "FreeQty", 0, CalroVio.Enums.FEventTypes.None.ToString(), _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents),
				_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty), "");
			sb.AppendLine(columnInsertion);
			#endregion
			//NB: Assigning to Menu Items
			sb.AppendLine(AssignFreeQtyCols(menuItemIdsList, drlist));
			return sb.ToString();
		}

		/// <summary>
		/// For each menu item, deletes its free quantity user data and matching inventory posting,
		/// then inserts the "B1" row captioned "Free Qty" and a new posting. drlist maps menu items
		/// to base menu items for the In/Out choice.
		/// </summary>
		private string AssignFreeQtyCols(List<int> menuItemIdsList, List<System.Data.DataRow> drlist)
		{
			StringBuilder sb = new StringBuilder();
			//New Column Assigning to Menu Items Script

			#region For New Column

			if (menuItemIdsList != null && menuItemIdsList.Count > 0)
			{
				for (int i = 0; i < menuItemIdsList.Count; i++)
				{
					sb.AppendLine(RemoveAssigningScriptForFreeQtyCols(menuItemIdsList[i], drlist));
					int headertabid = Convert.ToInt32(CalroVio.Enums.TToolColIds.AccountingFreeQty);
					// Unlike the other features, this call passes the AccountingFreeQty enum value
					// as the second argument and 0 as the third.
					sb.AppendLine(_th.GetFusilUserDataStructureScript(menuItemIdsList[i], headertabid, 0, "B1", 4, 0, "Free Qty", 0, 0, 0, _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty)));
					sb.AppendLine(InsertInventoryScriptForFreeQty(menuItemIdsList[i], drlist));

				}
			}
			#endregion For New Column
			return sb.ToString();
		}

		/// <summary>
		/// Picks the delete matching the posting that InsertInventoryScriptForFreeQty writes, using
		/// the same base menu item lookup, so both methods must classify an item the same way.
		/// </summary>
		private string DeleteInventoryScriptForFreeQty(int menuItemId, List<System.Data.DataRow> drlist)
		{
			StringBuilder sb = new StringBuilder();
			// Takes the BaseMenuItemId of the first drlist row whose MenuItemId text equals
			// menuItemId. With no such row, FirstOrDefault yields 0 and the item itself is
			// classified. Example: a row giving BaseMenuItemId FISalesInvoices makes the item
			// "Out".
			int baseid = drlist.Where(x => x["MenuItemId"].ToString().Equals(menuItemId.ToString())).Select(x => Convert.ToInt32(x["BaseMenuItemId"])).FirstOrDefault();
			int menuitem = menuItemId;
			if (baseid > 0)
			{ menuitem = baseid; }

			// An item classified neither "In" nor "Out" gets no delete, and the method returns an
			// empty string.
			string innerouter = CheckMenuItemId(menuitem);
			if (innerouter.Equals("Out"))
			{
				// The delete keys on the original menuItemId, not the base id, because postings
				// are inserted under the menu item being assigned.
				sb.AppendLine(GetFreeQtyOutDeleteScript(menuItemId));

			}
			else if (innerouter.Equals("In"))
			{
				sb.AppendLine(GetFreeQtyInDeleteScript(menuItemId));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Adds a custom inventory posting on tab "B1" for the menu item. The Out JSON posts
		/// FreeQty as output quantity and the In JSON as input quantity; unclassified items get no
		/// posting.
		/// </summary>
		private string InsertInventoryScriptForFreeQty(int menuItemId, List<System.Data.DataRow> drlist)
		{
			StringBuilder sb = new StringBuilder();
			string customScriptOut = GetFreeQtyCustomInventoryScriptForOut();
			string customScriptIn = GetFreeQtyCustomInventoryScriptForIn();

			int baseid = drlist.Where(x => x["MenuItemId"].ToString().Equals(menuItemId.ToString())).Select(x => Convert.ToInt32(x["BaseMenuItemId"])).FirstOrDefault();
			int menuitem = menuItemId;
			if (baseid > 0)
			{ menuitem = baseid; }

			string innerouter = CheckMenuItemId(menuitem);
			if (innerouter.Equals("Out"))
			{
				sb.AppendLine(_th.GetFusilCustomInventoryPostingsScript(menuItemId, 0, "B1", customScriptOut));

			}
			else if (innerouter.Equals("In"))
			{
				sb.AppendLine(_th.GetFusilCustomInventoryPostingsScript(menuItemId, 0, "B1", customScriptIn));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Maps a transaction menu item to a stock direction: four items return "Out" and four
		/// return "In". Any other value returns an empty string, which callers treat as no
		/// inventory posting.
		/// </summary>
		private string CheckMenuItemId(int menuItemId)
		{
			switch (menuItemId)
			{
				case (int)CalroVio.Enums.MenuItemId.FIMaterialReturns:
				case (int)CalroVio.Enums.MenuItemId.FIPurchaseReturns:
				case (int)CalroVio.Enums.MenuItemId.FIDeliveries:
				case (int)CalroVio.Enums.MenuItemId.FISalesInvoices:
					return "Out";
				case (int)CalroVio.Enums.MenuItemId.FIMaterialReceipts:
				case (int)CalroVio.Enums.MenuItemId.FIPurchaseVouchers:
				case (int)CalroVio.Enums.MenuItemId.FIDeliveryReturns:
				case (int)CalroVio.Enums.MenuItemId.FISalesReturns:
					return "In";
				default:
					return string.Empty;
			}

		}

		/// <summary>
		/// The LIKE pattern is a literal fragment of the Out JSON, including the exact eight spaces
		/// between properties. Changing spacing or order in GetFreeQtyCustomInventoryScriptForOut
		/// stops this delete from matching.
		/// </summary>
		private string GetFreeQtyOutDeleteScript(int menuItemId)
		{
			string qtynvalue = "\"ColumnName\": \"OutputQty\",        \"Value\": \"FreeQty\",        \"TabName\": \"B1\"";
			return " Delete from dbo.FusilCustomInventoryPostings WHERE GenerationData like'%" + qtynvalue + "%' and MenuItemId=" + menuItemId;

		}

		/// <summary>
		/// Same spacing rule against the In JSON, matching the InputQty entry that carries FreeQty
		/// on "B1".
		/// </summary>
		private string GetFreeQtyInDeleteScript(int menuItemId)
		{
			string qtynvalue = "\"ColumnName\": \"InputQty\",        \"Value\": \"FreeQty\",        \"TabName\": \"B1\"";
			return " Delete from dbo.FusilCustomInventoryPostings WHERE GenerationData like'%" + qtynvalue + "%' and MenuItemId=" + menuItemId;

		}

		/// <summary>
		/// Clears one menu item's free quantity user data row and its inventory posting; drlist
		/// decides which posting direction is deleted.
		/// </summary>
		public string RemoveAssigningScriptForFreeQtyCols(int menuItemId, List<System.Data.DataRow> drlist)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(_th.GetFusilUserDataStructureDeleteScript(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty), menuItemId));
			//Delete Free Qty from Inventory Postings
			sb.AppendLine(DeleteInventoryScriptForFreeQty(menuItemId, drlist));
			return sb.ToString();
		}

		/// <summary>
		/// Same flow as AccountingProductBalQtyEnable but without the showMsg switch. A "0" column
		/// check runs the full batch; otherwise only reassignment runs, and an empty assignment
		/// script shows and returns the "already assigned" message.
		/// </summary>
		public string AccFreeQtyEnable(List<int> menuItemIdsList, List<System.Data.DataRow> drlist)
		{
			string colscript = _th.CheckColumnInFusilColumnProperties(_helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty));
			if (colscript != null && colscript.Equals("0"))
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine(AccFreeQtyColInsertion(menuItemIdsList, drlist));
				string res = new DataConnectionHelper().GetResult(sb.ToString());
				if (string.IsNullOrEmpty(res))
				{
					_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Free Qty Enabled Successfully.");
				}
			}
			else
			{
				string assigningscript = AssignFreeQtyCols(menuItemIdsList, drlist);
				if (!string.IsNullOrEmpty(assigningscript))
				{
					new DataConnectionHelper().GetResult(assigningscript);
					_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Free Qty Assigned Successfully.");
				}
				else
				{
					string msg = "Free Qty already assigned. \n If you want to assign to another screen Please Select Transaction.";
					_msgh.MessageBox(CalroVio.Enums.MessageType.Info, msg);
					return msg;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the stored posting definition for outgoing transactions: ProductId from "B1", an
		/// empty InputQty, OutputQty from FreeQty on "B1", and a fixed TabId value of 6.
		/// </summary>
		private string GetFreeQtyCustomInventoryScriptForOut()
		{
			var stringlit = @"
{    ""MainRoot"": {},    ""PendingsData"": [      {        ""ColumnName"": ""ProductId"",        ""Value"": ""ProductId"",        ""TabName"": ""B1""      },      {        ""ColumnName"": ""InputQty"",        ""Value"": """",        ""TabName"": """"      },      {        ""ColumnName"": ""OutputQty"",        ""Value"": ""FreeQty"",        ""TabName"": ""B1""      },      {        ""ColumnName"": ""TabId"",        ""Value"": ""6"",        ""TabName"": """"      }    ]  }
";

			return stringlit;
		}

		/// <summary>
		/// Incoming counterpart: ProductId with an empty tab name, InputQty from FreeQty on "B1",
		/// and an empty OutputQty.
		/// </summary>
		private string GetFreeQtyCustomInventoryScriptForIn()
		{
			var stringlit = @"
{    ""MainRoot"": {},    ""PendingsData"": [      {        ""ColumnName"": ""ProductId"",        ""Value"": ""ProductId"",        ""TabName"": """"      },      {        ""ColumnName"": ""InputQty"",        ""Value"": ""FreeQty"",        ""TabName"": ""B1""      },      {        ""ColumnName"": ""OutputQty"",        ""Value"": """",        ""TabName"": """"      },      {        ""ColumnName"": ""TabId"",        ""Value"": ""6"",        ""TabName"": """"      }    ]  }
";

			return stringlit;
		}

		/// <summary>
		/// Deletes the shared component, the free quantity column and its user data rows, and every
		/// custom inventory posting whose text contains "Value": "FreeQty", across all menu items
		/// and both directions.
		/// </summary>
		public void AccountingFreeQtyDisable()
		{
			string freeqtyvalue = "\"Value\": \"FreeQty\"";
			string deletequery = " delete from dbo.FusilComponents  Where ComponentName =  '" + _helper.GetEnumDescription(CalroVio.Enums.LandevelComponents.AccBalQtyFunComponents) + "'" + Environment.NewLine +
						   " delete from dbo.FusilColumnProperties where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty) + "'" + Environment.NewLine +
						   " delete from dbo.FusilUserDataStructure Where ColumnName = '" + _helper.GetEnumDescription(CalroVio.Enums.TToolColIds.AccountingFreeQty) + "'" + Environment.NewLine +
						   " Delete from dbo.FusilCustomInventoryPostings WHERE GenerationData like'%" + freeqtyvalue + "%'";
			new DataConnectionHelper().GetResult(deletequery);
			_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Free Qty Disabled Successfully.");
		}

		/// <summary>
		/// Returns false when CompanyDetails.MenuItemId reads "3", the value
		/// AccountingZRASmartInvoiceEnable writes, and true otherwise, including for an empty
		/// result. So true means the flag is not set.
		/// </summary>
		public bool ValidateSmartInvoiceEnabled()
		{
			string selectquery = "select MenuItemId From dbo.CompanyDetails ";
			string result3 = new DataConnectionHelper().GetResultFromDBWithQuery(selectquery);
			if (!string.IsNullOrEmpty(result3) && result3.Equals("3"))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// Sets the company flag to 3 and runs the ZRA script insertion only when the update
		/// returns an empty or null result; the message asks the user to log in again.
		/// </summary>
		public void AccountingZRASmartInvoiceEnable()
		{
			string query = "Update dbo.CompanyDetails set MenuItemId = 3";
			string res = new DataConnectionHelper().GetResult(query);
			if (string.IsNullOrEmpty(res))
			{
				ZRASetup.ZRAInsertionProcess zra = new ZRASetup.ZRAInsertionProcess();
				zra.ZRAScriptInsertionProcess(false);
				_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "ZRA Smart Invoice Enabled Successfully.\n Please Do Re-Login.");

			}
		}
		/// <summary>
		/// Resets the flag to 0, which makes ValidateSmartInvoiceEnabled return true again; it
		/// calls nothing on ZRAInsertionProcess.
		/// </summary>
		public void AccountingZRASmartInvoiceDisable()
		{
			string query = "Update dbo.CompanyDetails set MenuItemId = 0";
			string res = new DataConnectionHelper().GetResult(query);
			if (string.IsNullOrEmpty(res))
			{
				_msgh.MessageBox(CalroVio.Enums.MessageType.Info, "ZRA Smart Invoice Disabled Successfully.\n Please Do Re-Login.");

			}
		}
	}
}
