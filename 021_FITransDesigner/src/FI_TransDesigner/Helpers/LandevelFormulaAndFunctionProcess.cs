using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The formula and function engine of the transaction screens: formula columns (FormulaNew,
    /// e.g. "Qty*Rate" or "ProductId+ +BrandId"), function columns (Function with
    /// funParametersArray, run by event type), dependent dropdowns, and body totals carried to the
    /// header or to the row that opened a sub window. Works like the masters' engine
    /// (ZenviRex.Helpers.FusilMstFormulaAndFunctionProcess) on the transaction data classes.
    /// </summary>
    public struct LandevelFormulaAndFunctionProcess
    {
        private string message;

        #region Loading

        public void TransHeaderFunctionsLoadingProcess(FTransFeaturesData configData)
        {
            if (configData.HeaderColsList == null || configData._headerData == null)
            {
                return;
            }
            // Functions run for every header column except ComboString ones, and only those
            // configured for the Loading event.
            List<TransColumnPropertiesData> list = configData.HeaderColsList.Where(x => x.DataType == null || !x.DataType.Equals(FDataTypes.ComboString.ToString())).ToList();
            for (int i = 0; i < list.Count; i++)
            {
                LandevelFunctionCalculation(list[i], configData._headerData, FEventTypes.Loading.ToString(), configData.HeaderColsList, configData._headerData);
            }
            // After the functions, so that dropdowns set by a function also refill their
            // dependent fields.
            DependenctyColumnProcessForAllHeaderColumns(configData.HeaderColsList, configData._headerData);
        }

        #endregion Loading

        #region Totals

        /// <summary>
        /// Only keys that already exist in the header are copied; any other entries in the source
        /// dictionary are ignored.
        /// </summary>
        public void CarryForwardButtonHeadersFeilds(FTransDynamicData headerData, Dictionary<string, FTransValuesData> myDict)
        {
            if (headerData == null || myDict == null)
            {
                return;
            }
            for (int i = 0; i < myDict.Count(); i++)
            {
                KeyValuePair<string, FTransValuesData> keyValuePair = myDict.ElementAt(i);
                if (headerData._MyDict.ContainsKey(keyValuePair.Key))
                {
                    headerData.AssignKeyValue(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }

        /// <summary>
        /// Totals of every grid of a sub window go to the row (or header) that opened it.
        /// </summary>
        public void CarryForwordTotals(BFD[] bfdList, FTransDynamicData rowData, List<TransColumnPropertiesData> rowColsList = null)
        {
            if (bfdList == null)
            {
                return;
            }
            for (int i = 0; i < bfdList.Count(); i++)
            {
                CalculateSummaryValues(bfdList[i], rowData, rowColsList);
            }
        }

        /// <summary>
        /// Sums the Decimal, Amount, Rate and Qty columns of the grid's rows into the same-named
        /// fields of rowData. A field that rowData lacks is skipped, and so is one that rowColsList
        /// (rowData's columns, when given) holds as not read-only: a field the user types, such as
        /// the Rate of a header's product strip that its Add reads, keeps what was typed, while the
        /// read-only total fields get the totals. A total that is unchanged is not assigned again,
        /// and an empty grid gives 0. A header design (no grid) has no rows and is skipped.
        /// </summary>
        public void CalculateSummaryValues(BFD bfd, FTransDynamicData rowData, List<TransColumnPropertiesData> rowColsList = null)
        {
            if (rowData == null || bfd.bodyColsList == null || bfd.IsHeaderDesign)
            {
                return;
            }
            List<TransColumnPropertiesData> totalColumns = bfd.bodyColsList.Where(x => x.DataType != null && (FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Decimal.ToString()) || FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Amount.ToString()) || FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Rate.ToString()) || FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Qty.ToString()))).ToList();
            if (totalColumns.Count == 0)
            {
                return;
            }
            var rows = new FIDevExpHelper().GetBodyDataSource(bfd);
            for (int i = 0; i < totalColumns.Count; i++)
            {
                string columnName = totalColumns[i].ColumnName;
                if (string.IsNullOrEmpty(columnName) || !rowData._MyDict.ContainsKey(columnName) || (rowColsList != null && rowColsList.Any(x => x.ColumnName == columnName && !x.IsReadOnly)))
                {
                    continue;
                }
                decimal total = rows == null ? decimal.Zero : rows.Sum(x => x.GetDecimalTValue(columnName));
                if (rowData.GetDecimalTValue(columnName) != total || rowData.GetValue(columnName).TValue == null)
                {
                    rowData.AssignKeyValue(columnName, total);
                }
            }
        }

        public void CarryForwardBodyTotalsToHeader(FTransFeaturesData configData)
        {
            CarryForwardAllBodyTotalsToHeader(configData);
        }

        /// <summary>
        /// Totals of every body grid of the screen go to the screen's header, to the fields its
        /// header columns hold as read-only (see CalculateSummaryValues).
        /// </summary>
        public void CarryForwardAllBodyTotalsToHeader(FTransFeaturesData configData)
        {
            if (configData.BfdList == null || configData._headerData == null)
            {
                return;
            }
            CarryForwordTotals(configData.BfdList.ToArray(), configData._headerData, configData.HeaderColsList);
        }

        #endregion Totals

        #region Formulas

        /// <summary>
        /// Runs the formula columns of the header (an address starting with "H") or of the body
        /// grid(s) with that address (all grids whose address starts with it, e.g. "B", when none
        /// has it exactly) on rowData. Columns run in list order, so a formula that reads another
        /// formula column sees the value computed earlier in this pass.
        /// </summary>
        public void AllFormulaColsCalculationForHeaderAndbody(FTransFeaturesData configData, string address, FTransDynamicData rowData)
        {
            if (rowData == null || string.IsNullOrEmpty(address))
            {
                return;
            }
            List<TransColumnPropertiesData> formulaCols = new List<TransColumnPropertiesData>();
            if (address.StartsWith("H"))
            {
                if (configData.HeaderColsList != null)
                {
                    formulaCols.AddRange(configData.HeaderColsList.Where(x => !string.IsNullOrEmpty(x.FormulaNew)));
                }
            }
            else if (configData.BfdList != null)
            {
                List<BFD> bfds = configData.BfdList.Where(x => x.address != null && x.address.Equals(address)).ToList();
                if (bfds.Count == 0)
                {
                    bfds = configData.BfdList.Where(x => x.address != null && x.address.StartsWith(address)).ToList();
                }
                foreach (BFD bfd in bfds)
                {
                    if (bfd.bodyColsList != null)
                    {
                        formulaCols.AddRange(bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.FormulaNew)));
                    }
                }
            }
            for (int i = 0; i < formulaCols.Count; i++)
            {
                TransFormulaCalcualtion(formulaCols[i].FormulaNew, formulaCols[i].ColumnName, rowData, configData._headerData, formulaCols[i].DataType);
            }
        }

        /// <summary>
        /// Evaluates one formula and stores the result in columnName of rowData, or of headerData
        /// when rowData has no such field. Operand names are the texts between the operators + - *
        /// / ( ); each is replaced by the value of that field in rowData, else in headerData.
        /// Text columns (String, Text, Formula, StringFormula) join their operands with "+", and
        /// an operand that names no field is kept as written, so "ProductId+ +BrandId" gives the
        /// product and brand names with a space between. Other columns evaluate the arithmetic
        /// (Qty 2, Rate 5: "Qty*Rate" gives 10). A formula that cannot be evaluated (an unknown
        /// operand, a division by zero) leaves the column as it was.
        /// </summary>
        public void TransFormulaCalcualtion(string formula, string columnName, FTransDynamicData rowData, FTransDynamicData headerData, string dataType)
        {
            if (string.IsNullOrEmpty(formula) || string.IsNullOrEmpty(columnName))
            {
                return;
            }
            object value = IsTextFormula(dataType) ? JoinTextFormula(formula, rowData, headerData) : ComputeArithmeticFormula(formula, rowData, headerData);
            if (value == null)
            {
                return;
            }
            if (rowData != null && rowData._MyDict.ContainsKey(columnName))
            {
                rowData.AssignKeyValue(columnName, value);
            }
            else if (headerData != null && headerData._MyDict.ContainsKey(columnName))
            {
                headerData.AssignKeyValue(columnName, value);
            }
        }

        private static bool IsTextFormula(string dataType)
        {
            return dataType != null && (FDataTypeNames.Meant(dataType).Equals(FDataTypes.String.ToString()) || dataType.Equals(FDataTypes.Text.ToString()) || dataType.Equals(FDataTypes.Formula.ToString()) || dataType.Equals(LandevelDataTypes.StringFormula.ToString()));
        }

        /// <summary>
        /// The field named by an operand, looked up in the row before the header; null when
        /// neither holds it.
        /// </summary>
        private static FTransValuesData GetOperand(string name, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (rowData != null && rowData._MyDict.ContainsKey(name))
            {
                return rowData._MyDict[name];
            }
            if (headerData != null && headerData._MyDict.ContainsKey(name))
            {
                return headerData._MyDict[name];
            }
            return null;
        }

        private static string JoinTextFormula(string formula, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder text = new StringBuilder();
            foreach (string part in formula.Split('+'))
            {
                FTransValuesData operand = GetOperand(part.Trim(), rowData, headerData);
                if (operand == null)
                {
                    text.Append(part);
                }
                else if (operand.TValue is CommonMstData)
                {
                    text.Append(((CommonMstData)operand.TValue).Name);
                }
                else if (operand.TValue != null)
                {
                    text.Append(operand.TValue.ToString());
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Replaces each operand that names a field by its number (written in invariant culture,
        /// negatives in brackets) and evaluates the result with DataTable.Compute. Null when the
        /// text does not evaluate to a finite number.
        /// </summary>
        private static object ComputeArithmeticFormula(string formula, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            StringBuilder expression = new StringBuilder();
            foreach (string part in Regex.Split(formula, @"([-+*/()])"))
            {
                string name = part.Trim();
                FTransValuesData operand = GetOperand(name, rowData, headerData);
                if (operand == null)
                {
                    expression.Append(part);
                    continue;
                }
                decimal number = new GetValuesOfDict().GetDecimalResultOfMember(operand.TValue is CommonMstData ? null : operand.TValue);
                string numberText = number.ToString(CultureInfo.InvariantCulture);
                expression.Append(number < 0 ? "(" + numberText + ")" : numberText);
            }
            try
            {
                object result = new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression.ToString(), string.Empty);
                if (result == null || result is DBNull)
                {
                    return null;
                }
                double asDouble = Convert.ToDouble(result, CultureInfo.InvariantCulture);
                if (double.IsNaN(asDouble) || double.IsInfinity(asDouble))
                {
                    return null;
                }
                return Convert.ToDecimal(result, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Formulas

        #region Functions

        /// <summary>
        /// Header columns set to the CarryForwardHeaderValueToBody event give their header value to
        /// the same-named field of a new body row; a header value that is missing leaves the row
        /// field as it was.
        /// </summary>
        public void LandevelFunctionCalculationCarryForwardHeaderToBody(FTransDynamicData rowData, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            if (rowData == null || colsList == null || headerData == null)
            {
                return;
            }
            List<TransColumnPropertiesData> list = colsList.Where(x => x.EventType != null && x.EventType.Equals(FEventTypes.CarryForwardHeaderValueToBody.ToString())).ToList();
            for (int i = 0; i < list.Count; i++)
            {
                FTransValuesData value = headerData.GetValue(list[i].ColumnName);
                if (value != null && rowData._MyDict.ContainsKey(list[i].ColumnName))
                {
                    rowData.AssignKeyValue(list[i].ColumnName, value.TValue);
                }
            }
        }

        /// <summary>
        /// Runs the function columns set to the RowAdd event on a new row.
        /// </summary>
        public void LandevelFunctionCalculationInRowAdd(FTransDynamicData rowData, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            if (rowData == null || colsList == null)
            {
                return;
            }
            List<TransColumnPropertiesData> list = colsList.Where(x => x.funParametersArray != null && x.funParametersArray.Count() > 0 && x.EventType != null && x.EventType.Equals(FEventTypes.RowAdd.ToString())).ToList();
            if (list.Count > 0)
            {
                FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
            }
        }

        /// <summary>
        /// Runs the functions that take the changed column as a parameter and belong to the given
        /// event.
        /// </summary>
        public void LandevelFunctionCalculation(TransColumnPropertiesData columnData, FTransDynamicData rowData, string eventType, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            if (columnData == null || rowData == null || colsList == null || string.IsNullOrEmpty(columnData.ColumnName))
            {
                return;
            }
            List<TransColumnPropertiesData> list = colsList.Where(x => x.funParametersArray != null && x.funParametersArray.Count() > 0 && x.funParametersArray.Contains(columnData.ColumnName) && x.EventType != null && x.EventType.Equals(eventType)).ToList();
            if (list.Count > 0)
            {
                FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
            }
        }

        /// <summary>
        /// The body side of a change: a body column runs the functions of its own grid on its row;
        /// a header column runs the body functions that take it as a parameter on every row of
        /// every grid, with the header as context.
        /// </summary>
        public void LandevelFunctionCalculationNew1805(TransColumnPropertiesData columnData, FTransDynamicData headerData, FTransFeaturesData configData, FTransDynamicData rowData, string eventType)
        {
            if (columnData == null || string.IsNullOrEmpty(columnData.Address) || configData.BfdList == null)
            {
                return;
            }
            if (columnData.Address.StartsWith("H"))
            {
                for (int i = 0; i < configData.BfdList.Count; i++)
                {
                    BFD bfd = configData.BfdList[i];
                    if (bfd.bodyColsList == null || bfd.IsHeaderDesign)
                    {
                        continue;
                    }
                    var rows = new FIDevExpHelper().GetBodyDataSource(bfd);
                    for (int row = 0; rows != null && row < rows.Count; row++)
                    {
                        LandevelFunctionCalculation(columnData, rows[row], eventType, bfd.bodyColsList, headerData);
                    }
                }
            }
            else
            {
                BFD[] bfds = configData.BfdList.Where(x => x.address != null && x.address.Equals(columnData.Address)).ToArray();
                if (bfds.Length > 0 && bfds[0].bodyColsList != null)
                {
                    LandevelFunctionCalculation(columnData, rowData, eventType, bfds[0].bodyColsList, headerData);
                }
            }
        }

        /// <summary>
        /// Runs every function column on a row loaded from the database.
        /// </summary>
        public void LandevelAllFunctionCalculation(FTransDynamicData rowData, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData, string transactionType)
        {
            if (rowData == null || colsList == null)
            {
                return;
            }
            List<TransColumnPropertiesData> list = colsList.Where(x => x.funParametersArray != null && x.funParametersArray.Count() > 0).ToList();
            if (list.Count > 0)
            {
                FunctionCalculation(list, rowData, headerData, colsList, transactionType);
            }
        }

        private void FunctionCalculation(List<TransColumnPropertiesData> funColsList, FTransDynamicData rowData, FTransDynamicData headerData, List<TransColumnPropertiesData> colsList, string transactionType)
        {
            for (int i = 0; i < funColsList.Count; i++)
            {
                // With a transaction type given, only columns that name no table run.
                if (!string.IsNullOrEmpty(transactionType) && !string.IsNullOrEmpty(funColsList[i].TableName))
                {
                    continue;
                }
                if (funColsList[i].Function == null || string.IsNullOrEmpty(funColsList[i].Function.FunctionName))
                {
                    continue;
                }
                object[] array = new object[funColsList[i].funParametersArray.Count()];
                for (int j = 0; j < array.Length; j++)
                {
                    string name = funColsList[i].funParametersArray[j];
                    // The reserved parameter "cs", in any letter case, passes the session
                    // connection string instead of a field value.
                    if (name.ToLower().Equals("cs"))
                    {
                        array[j] = LoginUserSession._connectionString;
                        continue;
                    }
                    FTransValuesData valuesData = rowData.GetValue(name);
                    if (valuesData == null && headerData != null)
                    {
                        valuesData = headerData.GetValue(name);
                    }
                    if (valuesData == null)
                    {
                        // A parameter found in neither leaves its slot and the rest null.
                        break;
                    }
                    array[j] = GetParameterValue(valuesData);
                }
                AssigningValueToFunCol(array, funColsList[i], rowData);
                // Each result can feed other functions, so those run next; the parameters must
                // not form a loop.
                FunctionCalculationWithInFunctionParameters(funColsList[i], rowData, headerData, colsList);
            }
        }

        /// <summary>
        /// Selection fields pass their Id as text ("0" when empty), numbers and dates their typed
        /// value, anything else its text.
        /// </summary>
        private static object GetParameterValue(FTransValuesData valuesData)
        {
            GetValuesOfDict helper = new GetValuesOfDict();
            switch (FDataTypeNames.Meant(valuesData.DataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboGroup":
                case "ComboString":
                case "ImportString":
                case "LookUpCombo":
                    if (valuesData.TValue == null)
                    {
                        return "0";
                    }
                    CommonMstData mstData = valuesData.TValue as CommonMstData;
                    return mstData == null ? null : mstData.Id.ToString();
                case "Decimal":
                case "Amount":
                case "Rate":
                case "Qty":
                    return helper.GetDecimalResultOfMember(valuesData.TValue);
                case "Int":
                    return helper.GetIntResultOfMember(valuesData.TValue);
                case "Long":
                    return helper.GetLongValue(valuesData.TValue);
                case "Date":
                    return helper.GetDateTimeValue(valuesData.TValue);
            }
            return valuesData.TValue == null ? string.Empty : valuesData.TValue.ToString();
        }

        private void FunctionCalculationWithInFunctionParameters(TransColumnPropertiesData funColData, FTransDynamicData rowData, FTransDynamicData headerData, List<TransColumnPropertiesData> colsList)
        {
            List<TransColumnPropertiesData> list = colsList.Where(x => x.funParametersArray != null && x.funParametersArray.Count() > 0 && x.funParametersArray.Contains(funColData.ColumnName)).ToList();
            if (list.Count > 0)
            {
                FunctionCalculation(list, rowData, headerData, colsList, string.Empty);
            }
        }

        /// <summary>
        /// A dictionary result fills several row fields at once, one per key; any other non-null
        /// result fills the function's own column. A null result changes nothing.
        /// </summary>
        private void AssigningValueToFunCol(object[] arrayvalues, TransColumnPropertiesData funColData, FTransDynamicData rowData)
        {
            object obj = new FV2Helper().RunTimeMethodCallingProcess(arrayvalues, funColData.Function.FunctionName, funColData.Function.FunctionCode, out message);
            if (obj == null)
            {
                return;
            }
            if (obj is Dictionary<string, string>)
            {
                foreach (KeyValuePair<string, string> item in (Dictionary<string, string>)obj)
                {
                    rowData.AssignKeyValue(item.Key, item.Value);
                }
            }
            else
            {
                rowData.AssignKeyValue(funColData.ColumnName, obj);
            }
        }

        #endregion Functions

        #region Dependency

        /// <summary>
        /// Dropdown columns holding a selection (Id above zero) refill their dependent columns.
        /// </summary>
        public void DependenctyColumnProcessForAllHeaderColumns(List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            if (colsList == null || headerData == null)
            {
                return;
            }
            for (int i = 0; i < colsList.Count; i++)
            {
                string dataType = FDataTypeNames.Meant(colsList[i].DataType);
                if (dataType == null || !(dataType.Equals(FDataTypes.Combo.ToString()) || dataType.Equals(FDataTypes.CustomCombo.ToString()) || dataType.Equals(FDataTypes.ComboGroup.ToString())))
                {
                    continue;
                }
                CommonMstData mstData = headerData.GetCMDTValue(colsList[i].ColumnName);
                if (mstData == null || mstData.Id <= 0)
                {
                    continue;
                }
                string parentName = colsList[i].ColumnName;
                List<TransColumnPropertiesData> list = colsList.Where(x => !string.IsNullOrEmpty(x.DependenctyDependent) && x.DependenctyDependent.Equals(parentName)).ToList();
                for (int j = 0; j < list.Count; j++)
                {
                    SetDependecyProcess(list[j], headerData, mstData, colsList, headerData);
                }
            }
        }

        /// <summary>
        /// A selection with an Id above zero refills each dependent of the changed column; anything
        /// else clears them. Either way the change cascades to the dependents of each dependent.
        /// </summary>
        public void DependenctyColumnProcess(TransColumnPropertiesData columnData, FTransDynamicData rowData, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            if (columnData == null || rowData == null || colsList == null)
            {
                return;
            }
            List<TransColumnPropertiesData> depColsList = colsList.Where(x => x.DependenctyDependent != null && x.DependenctyDependent.Equals(columnData.ColumnName)).ToList();
            if (depColsList.Count == 0)
            {
                return;
            }
            CommonMstData mstData = rowData.GetCMDTValue(columnData.ColumnName);
            for (int i = 0; i < depColsList.Count; i++)
            {
                if (mstData != null && mstData.Id > 0)
                {
                    SetDependecyProcess(depColsList[i], rowData, mstData, colsList, headerData);
                }
                else
                {
                    rowData.AssignKeyValue(depColsList[i].ColumnName, null);
                }
                string depName = depColsList[i].ColumnName;
                TransColumnPropertiesData depColumn = colsList.FirstOrDefault(x => x.ColumnName != null && x.ColumnName.Equals(depName));
                if (depColumn != null && !ReferenceEquals(depColumn, columnData))
                {
                    DependenctyColumnProcess(depColumn, rowData, colsList, headerData);
                }
            }
        }

        private void SetDependecyProcess(TransColumnPropertiesData depColData, FTransDynamicData rowData, CommonMstData value, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData)
        {
            new FIDependencyHelper().DependencyProcessForTransaction(depColData, rowData, value, colsList, headerData, (UIElement)null);
        }

        #endregion Dependency
    }
}
