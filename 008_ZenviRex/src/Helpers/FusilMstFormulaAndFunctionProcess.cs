/*
 * Evaluates the configured formula and function columns and keeps dependent combo columns
 * consistent, reading and writing values in a header record and a body row. Formula columns are
 * text expressions: their operands are replaced with current values and the result is evaluated by
 * DataTable.Compute. Function columns collect parameter values from the row, then the header, and
 * call a runtime function by name. They then recursively recompute every function column that
 * takes the result as a parameter. Dependency processing walks combo columns whose selection
 * drives other columns, filling or clearing the dependents down the chain. The only state held is
 * the last message returned by a runtime call.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.ToolHelper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZenviRex.Helpers
{
	/// <summary>
	/// This is a struct with one mutable field, so message is written on the instance the method
	/// runs on, and a caller working on a copy will not see it.
	/// </summary>
	public struct FusilMstFormulaAndFunctionProcess
	{
		/// <summary>
		/// Receives the message from each runtime function call, and each call overwrites the
		/// previous one.
		/// </summary>
		private string message;

		/// <summary>
		/// Runs the Loading-event functions triggered by each non-ComboString header column, then
		/// applies combo dependencies to the whole header. The header serves as both row and
		/// header, so parameter lookups and results all stay in the header.
		/// </summary>
		public void TransHeaderFunctionsLoadingProcess(FMstFeaturesData configData)
		{
			List<FMstColumnPropertiesData> list = configData.HeaderColsList.Where((FMstColumnPropertiesData x) => !x.DataType.Equals(FDataTypes.ComboString.ToString())).ToList();
			if (list != null && list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					FusilFunctionCalculation(list[i], configData._headerData, FEventTypes.Loading.ToString(), configData.HeaderColsList, configData._headerData);
				}
			}
			DependenctyColumnProcessForAllHeaderColumns(configData.HeaderColsList, configData._headerData);
		}

		/// <summary>
		/// Copies only keys already present in the header, and entries in myDict for unknown keys
		/// are ignored rather than added.
		/// </summary>
		public void CarryForwardButtonHeadersFeilds(FMstDynamicData headerData, Dictionary<string, FMstValuesData> myDict)
		{
			for (int i = 0; i < myDict.Count(); i++)
			{
				KeyValuePair<string, FMstValuesData> keyValuePair = myDict.ElementAt(i);
				if (headerData._MyDict.ContainsKey(keyValuePair.Key))
				{
					headerData.AssignKeyValue(keyValuePair.Key, keyValuePair.Value);
				}
			}
		}

		public void CarryForwordTotals(MstBFD[] bfdList, FMstDynamicData rowData)
		{
			if (bfdList.Count() > 0)
			{
				for (int i = 0; i < bfdList.Count(); i++)
				{
					CalculateSummaryValues(bfdList[i], rowData);
				}
			}
		}

		public void CalculateSummaryValues(MstBFD bfd, FMstDynamicData rowData)
		{
		}

		/// <summary>
		/// Formulas run in column order, and each result is written before the next formula is
		/// evaluated. A formula can therefore use a column computed earlier in the list, but it
		/// sees the old value of one computed later.
		/// </summary>
		public void AllFormulaColsCalculation(FMstDynamicData rowData, FMstDynamicData headerData, List<FMstColumnPropertiesData> colsList)
		{
			List<FMstColumnPropertiesData> list = colsList.Where((FMstColumnPropertiesData y) => !string.IsNullOrEmpty(y.Formula)).ToList();
			if (list != null && list.Count > 0 && list != null && list.Count() > 0)
			{
				for (int i = 0; i < list.Count(); i++)
				{
					TransFormulaCalcualtion(list[i].Formula, list[i].ColumnName, rowData, headerData);
				}
			}
		}

		private void TransFormulaCalcualtion(string formula, string columnName, FMstDynamicData rowData, FMstDynamicData headerData)
		{
			try
			{
				char[] separator = new char[6]
				{
					'+',
					'-',
					'*',
					'/',
					'(',
					')'
				};
				// Tokens are the untrimmed text between operators and parentheses, so "Qty * Rate"
				// yields "Qty " and " Rate", which match no key and stay unreplaced. Empty tokens
				// and numeric literals likewise match nothing and are left alone.
				string[] array = formula.Split(separator);
				if (array != null && array.Count() > 0)
				{
					for (int i = 0; i < array.Count(); i++)
					{
						// A row value wins over a header value of the same name. Example: with row
						// Qty = 2 and header Rate = 5, "Qty*Rate" becomes "2*5" and Compute
						// returns 10.
						if (rowData != null && rowData._MyDict.ContainsKey(array[i]))
						{
							formula = ReplaceOperand(formula, array[i], rowData.GetTValue(array[i]).ToString());
						}
						else if (headerData != null && headerData._MyDict.ContainsKey(array[i]))
						{
							formula = ReplaceOperand(formula, array[i], headerData.GetTValue(array[i]).ToString());
						}
					}
					// An operand still left as a name, or any other invalid expression, makes
					// Compute throw, and the empty catch then leaves both records unchanged.
					object value = new DataTable().Compute(formula, "");
					// The result goes to whichever of row and header owns the column name,
					// possibly both, and if neither does it is discarded.
					if (rowData._MyDict.ContainsKey(columnName))
					{
						rowData.AssignKeyValue(columnName, value);
					}
					if (headerData._MyDict.ContainsKey(columnName))
					{
						headerData.AssignKeyValue(columnName, value);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The replacement comes from a match evaluator, so characters such as $ in the value are
		/// inserted literally instead of being read as substitution syntax. The name is escaped so
		/// regex metacharacters in it match literally.
		/// </summary>
		private static string ReplaceOperand(string formula, string name, string value)
		{
			// Only whole operands, bounded by operators or the ends of the formula, are replaced.
			return Regex.Replace(formula, "(?<![^+\\-*/()])" + Regex.Escape(name) + "(?![^+\\-*/()])", (Match m) => value);
		}

		/// <summary>
		/// Copies into the row the header's value for each NewRow-event column. Columns the header
		/// has no value for keep their row value.
		/// </summary>
		public void FusilFunctionCalculationCarryForwardHeaderToBody(FMstDynamicData rowData, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			if (rowData != null && colsList != null)
			{
				IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
				where colData.EventType != null && colData.EventType.Equals(FEventTypes.NewRow.ToString())
				select colData;
				if (enumerable != null)
				{
					List<FMstColumnPropertiesData> list = enumerable.ToList();
					if (list != null && list.Count > 0)
					{
						for (int i = 0; i < list.Count(); i++)
						{
							FMstValuesData value = headerData.GetValue(list[i].ColumnName);
							if (value != null)
							{
								rowData.AssignKeyValue(list[i].ColumnName, value);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Recomputes every function column that has parameters, regardless of event type. The
		/// empty transaction type means none is filtered out by table name.
		/// </summary>
		public void FusilFunctionCalculationInRowAdd(FMstDynamicData rowData, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			if (rowData != null && colsList != null)
			{
				IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
				where colData.funParametersArray != null && colData.funParametersArray.Count() > 0
				select colData;
				if (enumerable != null)
				{
					List<FMstColumnPropertiesData> list = enumerable.ToList();
					if (list != null && list.Count > 0)
					{
						FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Runs only the function columns that list columnData among their parameters and are bound
		/// to eventType, and each then cascades to its own dependents.
		/// </summary>
		public void FusilFunctionCalculation(FMstColumnPropertiesData columnData, FMstDynamicData rowData, string eventType, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			if (rowData != null && colsList != null && !string.IsNullOrEmpty(columnData.ColumnName))
			{
				IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
				where colData.funParametersArray != null && colData.funParametersArray.Count() > 0 && colData.funParametersArray.Contains(columnData.ColumnName) && colData.EventType != null && colData.EventType.Equals(eventType)
				select colData;
				if (enumerable != null)
				{
					List<FMstColumnPropertiesData> list = enumerable.ToList();
					if (list != null && list.Count() > 0)
					{
						FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
					}
				}
			}
		}

		public void FusilFunctionCalculationInBody(FMstColumnPropertiesData columnData, FMstDynamicData headerData, FMstFeaturesData configData)
		{
			if (columnData != null && columnData.Address.StartsWith("H") && configData.BfdList != null && configData.BfdList.Count > 0)
			{
				for (int i = 0; i < configData.BfdList.Count; i++)
				{
				}
			}
		}

		/// <summary>
		/// Works like FusilFunctionCalculationInRowAdd, but passes transactionType on. When it is
		/// non-empty, only function columns without a TableName are evaluated at the top level.
		/// </summary>
		public void FusilAllFunctionCalculation(FMstDynamicData rowData, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData, string transactionType)
		{
			if (rowData != null && colsList != null)
			{
				IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
				where colData.funParametersArray != null && colData.funParametersArray.Count() > 0
				select colData;
				if (enumerable != null)
				{
					List<FMstColumnPropertiesData> list = enumerable.ToList();
					if (list != null && list.Count > 0)
					{
						FunctionCalculation(list, rowData, headerData, colsList, transactionType);
					}
				}
			}
		}

		private void FunctionCalculation(List<FMstColumnPropertiesData> funColsList, FMstDynamicData rowData, FMstDynamicData headerData, List<FMstColumnPropertiesData> colsList, string transactionType)
		{
			if (funColsList != null && funColsList.Count > 0)
			{
				for (int i = 0; i < funColsList.Count(); i++)
				{
					// The condition reduces to running the column if transactionType is empty or
					// TableName is empty. Example: transactionType "X" with TableName "T" skips
					// the column, while either one empty runs it.
					if (!(string.IsNullOrEmpty(transactionType) || (string.IsNullOrEmpty(funColsList[i].TableName) && !string.IsNullOrEmpty(transactionType))))
					{
						continue;
					}
					object[] array = new object[funColsList[i].funParametersArray.Count()];
					for (int j = 0; j < array.Count(); j++)
					{
						string text = funColsList[i].funParametersArray[j];
						// The parameter name "cs", in any letter case, stands for the session
						// connection string rather than a column.
						if (text.ToLower().Equals("cs"))
						{
							array[j] = LoginUserSession._connectionString;
						}
						else
						{
							FMstValuesData fMstValuesData = rowData.GetValue(text);
							if (fMstValuesData == null)
							{
								fMstValuesData = headerData.GetValue(text);
							}
							if (fMstValuesData == null)
							{
								// When a parameter is found in neither record, filling stops. This
								// argument and all later ones stay null, but the function is still
								// called with the partial array.
								break;
							}
							// Each case ends with continue, which moves to the next parameter and
							// skips the string fallback below, so only unlisted types reach
							// Convert.ToString. Combo types pass their Id as text, "0" when
							// nothing is selected, and null when the value is not a CommonMstData.
							switch (FDataTypeNames.Meant(fMstValuesData.DataType))
							{
							case "Combo":
							case "CustomCombo":
							case "ComboGroup":
							case "ComboString":
							case "ImportString":
								if (fMstValuesData.TValue != null)
								{
									CommonMstData commonMstData = fMstValuesData.TValue as CommonMstData;
									if (commonMstData == null)
									{
										continue;
									}
									array[j] = commonMstData.Id.ToString();
								}
								else
								{
									array[j] = "0";
								}
								continue;
							case "Decimal":
							case "Amount":
							case "Rate":
							case "Qty":
								array[j] = new GetMstValuesOfDict().GetDecimalResultOfMember(fMstValuesData.TValue);
								continue;
							case "Int":
								array[j] = new GetMstValuesOfDict().GetIntResultOfMember(fMstValuesData.TValue);
								continue;
							case "Date":
								array[j] = new GetMstValuesOfDict().GetDateTimeValue(fMstValuesData.TValue);
								continue;
							}
							array[j] = Convert.ToString(fMstValuesData.TValue);
						}
					}
					// The result is written before dependents are found, so the recursive call
					// below reads the fresh value. Parameter references must not form a cycle,
					// otherwise this recursion never ends.
					AssigningValueToFunCol(array, funColsList[i], rowData);
					FunctionCalculationWithInFunctionParameters(funColsList[i], rowData, headerData, colsList);
				}
			}
		}

		private void FunctionCalculationWithInFunctionParameters(FMstColumnPropertiesData funColData, FMstDynamicData rowData, FMstDynamicData headerData, List<FMstColumnPropertiesData> colsList)
		{
			// Unlike FusilFunctionCalculation, this picks dependents without an event-type filter
			// and runs them with an empty transaction type. As a result, every function column
			// taking funColData as a parameter is recomputed.
			IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
			where colData.funParametersArray != null && colData.funParametersArray.Count() > 0 && colData.funParametersArray.Contains(funColData.ColumnName)
			select colData;
			if (enumerable != null)
			{
				List<FMstColumnPropertiesData> list = enumerable.ToList();
				if (list != null && list.Count > 0)
				{
					FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
				}
			}
		}

		private void AssigningValueToFunCol(object[] arrayvalues, FMstColumnPropertiesData funColData, FMstDynamicData rowData)
		{
			FV2Helper fV2Helper = default(FV2Helper);
			// The function is resolved at run time by name and code and receives the built
			// arguments in parameter order.
			object obj = fV2Helper.RunTimeMethodCallingProcess(arrayvalues, funColData.Function.FunctionName, funColData.Function.FunctionCode, out message);
			if (obj != null)
			{
				// A dictionary result sets several row columns at once, keyed by column name. Any
				// other non-null result becomes the function column's own value, and null writes
				// nothing.
				if (obj is Dictionary<string, string>)
				{
					foreach (KeyValuePair<string, string> item in obj as Dictionary<string, string>)
					{
						rowData.AssignKeyValue(item.Key, item.Value);
					}
				}
				else
				{
					rowData.AssignKeyValue(funColData.ColumnName, obj);
				}
			}
		}

		public void CarryForwardBodyTotalsToHeader(FMstColumnPropertiesData columnData, FMstDynamicData rowData, FMstFeaturesData configData)
		{
			if (rowData != null && columnData != null)
			{
				columnData.Address.StartsWith("B");
			}
		}

		public void CarryForwardAllBodyTotalsToHeader(FMstFeaturesData configData)
		{
			for (int i = 0; i < configData.BfdList.Count(); i++)
			{
			}
		}

		/// <summary>
		/// Only Combo and CustomCombo columns (after FDataTypeNames.Meant) and raw ComboGroup
		/// columns drive their dependents here, and only when the selection's Id is above zero.
		/// Unselected ones leave their dependents untouched, and this method does not itself
		/// recurse to dependents of dependents.
		/// </summary>
		public void DependenctyColumnProcessForAllHeaderColumns(List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			if (colsList != null && colsList.Count > 0)
			{
				for (int i = 0; i < colsList.Count(); i++)
				{
					if (FDataTypeNames.Meant(colsList[i].DataType).Equals(FDataTypes.Combo.ToString()) || FDataTypeNames.Meant(colsList[i].DataType).Equals(FDataTypes.CustomCombo.ToString()) || colsList[i].DataType.Equals(FDataTypes.ComboGroup.ToString()))
					{
						CommonMstData commonMstData = headerData.GetCMDTValue(colsList[i].ColumnName);
						if (commonMstData != null && commonMstData.Id > 0)
						{
							IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
							where colData.DependenctyDependent != null && !string.IsNullOrEmpty(colData.DependenctyDependent) && colData.DependenctyDependent.Equals(colsList[i].ColumnName)
							select colData;
							if (enumerable != null)
							{
								List<FMstColumnPropertiesData> list = enumerable.ToList();
								if (list != null && list.Count > 0)
								{
									for (int j = 0; j < list.Count(); j++)
									{
										// The header is passed as both row and header, so the
										// dependency results land in the header.
										SetDependecyProcess(list[j], headerData, commonMstData, colsList, headerData);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles a change to columnData: every column naming it in DependenctyDependent is
		/// refreshed from the selection, or cleared when no selection with an Id above zero exists.
		/// Each dependent then recurses to its own dependents. Example: with A driving B and B
		/// driving C, clearing A nulls B, whose empty value then nulls C.
		/// </summary>
		public void DependenctyColumnProcess(FMstColumnPropertiesData columnData, FMstDynamicData rowData, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			if (rowData != null)
			{
				IEnumerable<FMstColumnPropertiesData> enumerable = from colData in colsList
				where colData.DependenctyDependent != null && colData.DependenctyDependent.Equals(columnData.ColumnName)
				select colData;
				if (enumerable != null)
				{
					List<FMstColumnPropertiesData> depColsList = enumerable.ToList();
					if (depColsList != null && depColsList.Count > 0)
					{
						CommonMstData commonMstData = rowData.GetCMDTValue(columnData.ColumnName);
						if (commonMstData != null && commonMstData.Id > 0)
						{
							int i = 0;
							while (i < depColsList.Count())
							{
								SetDependecyProcess(depColsList[i], rowData, commonMstData, colsList, headerData);
								// The dependent is looked up again by name, and the first match
								// becomes the next level's driving column. A cycle in the
								// DependenctyDependent links would make this recurse without end.
								List<FMstColumnPropertiesData> list = (from x in colsList
								where x.ColumnName.Equals(depColsList[i].ColumnName)
								select x).ToList();
								if (list != null && list.Count() > 0)
								{
									DependenctyColumnProcess(list[0], rowData, colsList, headerData);
								}
								i++;
							}
						}
						else
						{
							int i = 0;
							List<FMstColumnPropertiesData> list2;
							while (i < depColsList.Count())
							{
								rowData.AssignKeyValue(depColsList[i].ColumnName, null);
								list2 = (from x in colsList
								where x.ColumnName.Equals(depColsList[i].ColumnName)
								select x).ToList();
								if (list2 != null && list2.Count() > 0)
								{
									DependenctyColumnProcess(list2[0], rowData, colsList, headerData);
								}
								i++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Delegates to FIMstDependencyHelper, passing null as its last argument.
		/// </summary>
		public void SetDependecyProcess(FMstColumnPropertiesData depColData, FMstDynamicData rowData, CommonMstData value, List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
		{
			FIMstDependencyHelper fIMstDependencyHelper = default(FIMstDependencyHelper);
			fIMstDependencyHelper.DependencyProcessForTransactionComboBox(depColData, rowData, value, colsList, headerData, null);
		}
	}
}
