/*
 * Refreshes the choices of a dependent column after a master value changes in a transaction row.
 * The public entry takes the definition of the column that changed and fills its dependency query
 * with the new selection and other row values. It runs the query and pushes the returned Id/Name
 * items into the dependent column's editor, using the header data when the row has no entry for
 * that column. The two typed overloads only cast their editor and forward it to the UIElement
 * version. When the query yields no usable rows, a Combo-type dependent column gets its full
 * master list back instead.
 */
using DevExpress.Xpf.Editors;
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Helpers
{

    public struct FIMstDependencyHelper
    {
        /// <summary>
        /// ComboBoxEdit overload: bodyComboBox is the cell editor that receives the new list when
        /// the dependent column lives in a grid.
        /// </summary>
        public void DependencyProcessForTransaction(FMstColumnPropertiesData depColData, FMstDynamicData rowData, CommonMstData value,
          List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData, ComboBoxEdit bodyComboBox)
        {
            // The cast to UIElement selects the general overload; without it this call would
            // resolve to this same ComboBoxEdit overload and recurse until the stack overflows.
            DependencyProcessForTransaction(depColData, rowData, value, colsList, headerData, (UIElement)bodyComboBox);
        }

        /// <summary>
        /// Takes a plain WPF ComboBox as the cell editor and forwards it through the same cast.
        /// </summary>
        public void DependencyProcessForTransactionComboBox(FMstColumnPropertiesData depColData, FMstDynamicData rowData, CommonMstData value,
                  List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData, ComboBox bodyComboBox)
        {
            DependencyProcessForTransaction(depColData, rowData, value, colsList, headerData, (UIElement)bodyComboBox);
        }

        public void DependencyProcessForTransaction(FMstColumnPropertiesData depColData, FMstDynamicData rowData, CommonMstData value,
            List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData, UIElement bodyComboBox)
        {
            // All three dependency settings must be non-empty; if any is missing the method
            // returns without touching the row or header.
            if (depColData.DependencyColumnName != null
                && !string.IsNullOrEmpty(depColData.DependencyColumnName)
                && depColData.DependenctyDependent != null
                && !string.IsNullOrEmpty(depColData.DependenctyDependent)
                && depColData.DependencyQuery != null
                && !string.IsNullOrEmpty(depColData.DependencyQuery))
            {

                // An empty list comes back when no row has a positive Id, so the else branch below
                // handles both "no rows" and "no usable rows".
                List<CommonMstData> listRetData = this.ReplaceAndExecuteQuery(depColData, rowData, value);
                if (listRetData != null && listRetData.Count() > 0)
                {
                    // The dependent column is looked up in the row first and then in the header,
                    // so a change in one can drive a field in the other.
                    FMstValuesData mstValue = rowData.GetValue(depColData.DependencyColumnName);
                    if (mstValue == null)
                    {
                        mstValue = headerData.GetValue(depColData.DependencyColumnName);
                    }
                    if (mstValue != null)
                    {
                        if (mstValue.Element != null)
                        {
                            // A standalone ComboBox gets its own ItemsSource replaced.
                            if (mstValue.Element is ComboBox)
                            {
                                ComboBox comboBox = (ComboBox)mstValue.Element;
                                comboBox.ItemsSource = listRetData;
                                // A DependencyDonotFillTopOne of 0 selects the first result; for
                                // example, results [{Id 7,"A"}, {Id 9,"B"}] set TValue to the Id 7
                                // item. Any other value keeps the previous selection, even if it
                                // is not in the new list.
                                if (depColData.DependencyDonotFillTopOne == 0)
                                {
                                    mstValue.TValue = listRetData[0];
                                }
                                // Writes the value entry back under the dependent column name so
                                // the row holds the refreshed selection.
                                rowData.AssignKeyValue(depColData.DependencyColumnName, mstValue);
                            }
                            else
                            {
                                // For a grid combo column the list goes to the editor passed in,
                                // not to the column object. An element of any other type is left
                                // as it is, and nothing is written back.
                                if (mstValue.Element is FDataGridComboBoxColumn)
                                {
                                    if (bodyComboBox != null)
                                    {
                                        if (bodyComboBox is ComboBox)
                                        {
                                            (bodyComboBox as ComboBox).ItemsSource = listRetData;
                                        }
                                        else if (bodyComboBox is ComboBoxEdit)
                                        {
                                            (bodyComboBox as ComboBoxEdit).ItemsSource = listRetData;
                                        }
                                        if (depColData.DependencyDonotFillTopOne == 0)
                                        {
                                            mstValue.TValue = listRetData[0];
                                        }
                                        rowData.AssignKeyValue(depColData.DependencyColumnName, mstValue);
                                    }
                                    else
                                    {
                                        // With no cell editor supplied, only the stored value is
                                        // refreshed.
                                        if (depColData.DependencyDonotFillTopOne == 0)
                                        {
                                            mstValue.TValue = listRetData[0];
                                        }
                                        rowData.AssignKeyValue(depColData.DependencyColumnName, mstValue);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No element is registered for the column, so only its value is
                            // updated.
                            if (depColData.DependencyDonotFillTopOne == 0)
                            {
                                mstValue.TValue = listRetData[0];
                            }
                            rowData.AssignKeyValue(depColData.DependencyColumnName, mstValue);
                        }
                    }
                }
                else
                {
                    // Reached when the query returned no rows with a positive Id.
                    FMstValuesData mstValue = rowData.GetValue(depColData.DependencyColumnName);
                    if (mstValue == null)
                    {
                        mstValue = headerData.GetValue(depColData.DependencyColumnName);
                    }
                    // Only Combo-typed dependent values are reset; others keep their current items
                    // and value.
                    if (mstValue != null && CalroVio.Enums.FDataTypeNames.Meant(mstValue.DataType).Equals("Combo"))
                    {
                        // The dependent column's definition supplies GroupValue and the group Id
                        // for the master list lookup; if it is absent, nothing is reset.
                        List<FMstColumnPropertiesData> objList = colsList.Where(x => (x.ColumnName.Equals(depColData.DependencyColumnName))).ToList();
                        if (objList != null && objList.Count() > 0)
                        {
                            List<CommonMstData> comboList = new GetMstListHelper().GetComboBoxesListForMst((long)mstValue.MstTypeGroup,
                            objList[0].GroupValue, objList[0].MstTypeGroup.Id);
                            if (comboList != null && mstValue.Element != null)
                            {
                                // Only a plain ComboBox element is refilled, and TValue is left as
                                // it was.
                                ComboBox comboBox = mstValue.Element as ComboBox;
                                if (comboBox != null)
                                {
                                    comboBox.ItemsSource = comboList;
                                    rowData.AssignKeyValue(depColData.DependencyColumnName, mstValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Placeholders are column names wrapped as @@#Name@@#. For example, "select Id, Name from
        /// T where P = @@#ParentId@@#" splits into three pieces. Only "ParentId" appears wrapped in
        /// the query, so it alone is replaced.
        /// </summary>
        private List<CommonMstData> ReplaceAndExecuteQuery(FMstColumnPropertiesData depColData, FMstDynamicData rowData, CommonMstData cmdvalue)
        {
            List<CommonMstData> result = new List<CommonMstData>();
            string query = depColData.DependencyQuery;
            var numbers = Regex.Split(query, "@@#");

            if (numbers != null && numbers.Count() > 0)
            {
                foreach (string number in numbers)
                {
                    // The check runs against the partly replaced query, so ordinary SQL text
                    // between markers and names already replaced are skipped.
                    if (query.Contains("@@#" + number + "@@#"))
                    {
                        string value = string.Empty;
                        // The column that changed takes the Id of the newly selected item rather
                        // than a value read from the row.
                        if (number.Equals(depColData.ColumnName))
                        {

                            value = cmdvalue.Id.ToString();

                        }
                        else
                        {
                            // Other placeholders take the row's current value; a missing entry or
                            // a null value leaves the replacement as an empty string.
                            var valueData = rowData.GetValue(number);
                            if (valueData != null && valueData.TValue != null)
                            {
                                // Single quotes are doubled, as a quote inside an SQL string
                                // literal requires.
                                value = new LandevelMstDesignerHelper().GetValueForFilling(valueData.DataType, valueData.TValue).ToString().Replace("'", "''");
                            }
                        }
                        // Replace rewrites every occurrence, so a name used twice in the query is
                        // filled in one pass.
                        query = query.Replace("@@#" + number + "@@#", value).Trim();
                    }
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        CommonMstData objComBo = new CommonMstData();

                        // Id and Name are read only when the result has columns with those exact
                        // names.
                        if (dt.Columns.Contains("Id"))
                        {
                            objComBo.Id = Convert.ToInt64(dt.Rows[j]["Id"]);
                        }
                        if (dt.Columns.Contains("Name"))
                        {
                            objComBo.Name = dt.Rows[j]["Name"].ToString();
                        }

                       
                        // Rows whose Id is zero or negative are never returned to the caller.
                        if (objComBo.Id > 0)
                        {
                            result.Add(objComBo);
                        }
                    }
                }
            }

            return result;

        }
    }
}
