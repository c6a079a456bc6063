/*
 * Refreshes a dependent field when the value of a source column changes in a transaction form. The
 * public overloads all reach the UIElement version. That version runs the source column's
 * dependency query through ReplaceAndExecuteQuery, which fills `@@#name@@#` placeholders and turns
 * the result rows into Id/Name items. If items come back, they become the options of the dependent
 * field's combo, and by default its first item becomes the value. If none come back, a combo-type
 * dependent field reloads its full master list instead. The struct holds no state, and helpers are
 * created per call.
 */
using DevExpress.Xpf.Editors;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    public struct FIDependencyHelper
    {
        /// <summary>
        /// Casts the DevExpress editor to UIElement so both editor kinds share one dependency
        /// routine.
        /// </summary>
        public void DependencyProcessForTransaction(TransColumnPropertiesData depColData,
            FTransDynamicData rowData, CommonMstData value, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData,
            ComboBoxEdit bodyComboBox)
        {
            DependencyProcessForTransaction(depColData, rowData, value, colsList, headerData, (UIElement)bodyComboBox);
        }

        public void DependencyProcessForTransactionComboBox(TransColumnPropertiesData depColData,
            FTransDynamicData rowData, CommonMstData value, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData,
            System.Windows.Controls.ComboBox bodyComboBox)
        {
            DependencyProcessForTransaction(depColData, rowData, value, colsList, headerData, (UIElement)bodyComboBox);
        }

        /// <summary>
        /// bodyComboBox is the editor of the grid cell being edited, or null; it is only used when
        /// the dependent field lives in a grid column.
        /// </summary>
        public void DependencyProcessForTransaction(TransColumnPropertiesData depColData,
            FTransDynamicData rowData, CommonMstData value, List<TransColumnPropertiesData> colsList, FTransDynamicData headerData,
            UIElement bodyComboBox)
        {
            // A dependency runs only when the target column, the dependent setting and the query
            // are all non-empty; otherwise nothing changes.
            if (depColData.DependencyColumnName != null && !string.IsNullOrEmpty(depColData.DependencyColumnName) &&
                depColData.DependenctyDependent != null && !string.IsNullOrEmpty(depColData.DependenctyDependent) &&
                depColData.DependencyQuery != null && !string.IsNullOrEmpty(depColData.DependencyQuery))
            {
                List<CommonMstData> dataList = ReplaceAndExecuteQuery(depColData, rowData, value);

                if (dataList != null && dataList.Count() > 0)
                {
                    // The target is looked up in the row first and then in the header, so a body
                    // column can drive a header field.
                    FTransValuesData valueData = rowData.GetValue(depColData.DependencyColumnName);

                    if (valueData == null)
                    {
                        valueData = headerData.GetValue(depColData.DependencyColumnName);
                    }

                    if (valueData != null)
                    {
                        if (valueData.Element != null)
                        {
                            // A standalone ComboBox gets the new list as its items directly.
                            if (valueData.Element is System.Windows.Controls.ComboBox)
                            {
                                System.Windows.Controls.ComboBox combobox = valueData.Element as System.Windows.Controls.ComboBox;
                                combobox.ItemsSource = dataList;
                                // DependencyDonotFillTopOne of 0 selects the first returned item;
                                // any other value keeps the current value while the options still
                                // change.
                                if (depColData.DependencyDonotFillTopOne == 0)
                                {
                                    valueData.TValue = dataList[0];
                                }
                                // Writing the value back into the row stores the updated entry
                                // under the target column name.
                                rowData.AssignKeyValue(depColData.DependencyColumnName, valueData);
                            }
                            else if (valueData.Element is FDataGridComboBoxColumn)
                            {
                                if (bodyComboBox != null)
                                {
                                    if (bodyComboBox is System.Windows.Controls.ComboBox)
                                    {
                                        (bodyComboBox as System.Windows.Controls.ComboBox).ItemsSource = dataList;
                                    }
                                    else if (bodyComboBox is DevExpress.Xpf.Editors.ComboBoxEdit)
                                    {
                                        (bodyComboBox as DevExpress.Xpf.Editors.ComboBoxEdit).ItemsSource = dataList;
                                    }
                                    if (depColData.DependencyDonotFillTopOne == 0)
                                    {
                                        valueData.TValue = dataList[0];
                                    }
                                    rowData.AssignKeyValue(depColData.DependencyColumnName, valueData);
                                }
                                else
                                {
                                    // With no cell editor, only the stored value is updated.
                                    if (depColData.DependencyDonotFillTopOne == 0)
                                    {
                                        valueData.TValue = dataList[0];
                                    }
                                    rowData.AssignKeyValue(depColData.DependencyColumnName, valueData);
                                }
                            }
                        }
                        else
                        {
                            // A field with no bound element still gets its value and row entry
                            // updated.
                            if (depColData.DependencyDonotFillTopOne == 0)
                            {
                                valueData.TValue = dataList[0];
                            }
                            rowData.AssignKeyValue(depColData.DependencyColumnName, valueData);
                        }
                    }
                }
                else
                {
                    // The query produced no rows, so the target is looked up again in the same
                    // row-then-header order.
                    FTransValuesData valueData = rowData.GetValue(depColData.DependencyColumnName);

                    if (valueData == null)
                    {
                        valueData = headerData.GetValue(depColData.DependencyColumnName);
                    }

                    //If Not Set from Query, Refetch from Mst List
                    if (valueData != null && FDataTypeNames.Meant(valueData.DataType).Equals("Combo"))
                    {
                        // Only the first column definition whose name matches the target is used
                        // to rebuild the list.
                        List<TransColumnPropertiesData> colList = colsList.Where(x => x.ColumnName.Equals(depColData.DependencyColumnName)).ToList();
                        if (colList != null && colList.Count() > 0)
                        {
                            List<CommonMstData> dataList1 = new GetMstListHelper().GetComboBoxesList((long)valueData.MstTypeGroup, colList[0], 0L, 0L);

                            if (dataList1 != null)
                            {
                                // The reloaded list is applied only to a plain ComboBox element,
                                // and the value is not reset.
                                if (valueData.Element != null)
                                {
                                    if (valueData.Element is System.Windows.Controls.ComboBox)
                                    {
                                        System.Windows.Controls.ComboBox combobox = valueData.Element as System.Windows.Controls.ComboBox;
                                        combobox.ItemsSource = dataList1;
                                        rowData.AssignKeyValue(depColData.DependencyColumnName, valueData);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the query splits to nothing or yields no usable
        /// rows.
        /// </summary>
        private List<CommonMstData> ReplaceAndExecuteQuery(TransColumnPropertiesData depColData,
            FTransDynamicData rowData, CommonMstData cmdvalue)
        {
            List<CommonMstData> dataList = new List<CommonMstData>();
            string query = depColData.DependencyQuery;
            // Splitting on the marker yields both the placeholder names and the SQL text between
            // them. For example, "select Id, Name from T where A=@@#Col@@#" gives "select Id, Name
            // from T where A=", "Col" and "".
            string[] stringSeparators = Regex.Split(query, "@@#");
            if (stringSeparators != null && stringSeparators.Count() > 0)
            {
                foreach (var word in stringSeparators)
                {
                    // The contains test keeps only segments that appear wrapped in markers, so the
                    // plain SQL segments are skipped.
                    if (query.Contains("@@#" + word + "@@#"))
                    {
                        string wordvalue = string.Empty;
                        // The column that triggered the dependency is replaced by the Id of the
                        // value just chosen, so cmdvalue must be non-null whenever the query names
                        // that column.
                        if (word.Equals(depColData.ColumnName))
                        {
                            wordvalue = cmdvalue.Id.ToString();
                        }
                        else if (word.ToLower().Equals("loginuser"))
                        {
                            // The token loginuser is matched without regard to case and becomes
                            // the current session user id.
                            wordvalue = LoginUserSessionForDataLib._userId.ToString();
                        }
                        else
                        {
                            FTransValuesData valueData = rowData.GetValue(word);
                            if (valueData != null && valueData.TValue != null)
                            {
                                // Other tokens take the formatted value of the same-named row
                                // field, with single quotes doubled to fit inside a quoted SQL
                                // literal. A missing or null field becomes an empty string.
                                wordvalue = new FV2DesignerHelper().GetValueForFilling(valueData.DataType, valueData.TValue).ToString().Replace("'", "''");
                            }
                        }
                        // Replace swaps every occurrence of the token at once, so a repeated
                        // placeholder is filled in one pass.
                        query = query.Replace("@@#" + word + "@@#", wordvalue).Trim();
                    }
                }

                GetDataBaseResultHelper resHelper = new GetDataBaseResultHelper();
                dynamic values = resHelper.GetDataTableByQuery(query);

                // The result is read like a DataTable, and the Id and Name columns are optional.
                if (values != null && values.Rows.Count > 0)
                {
                    for (int i = 0; i < values.Rows.Count; i++)
                    {
                        CommonMstData cmd = new CommonMstData();
                        if (values.Columns.Contains("Id"))
                        {
                            cmd.Id = Convert.ToInt64(values.Rows[i]["Id"]);
                        }
                        if (values.Columns.Contains("Name"))
                        {
                            cmd.Name = values.Rows[i]["Name"].ToString();
                        }
                        // Rows whose Id is not positive, including rows from a result with no Id
                        // column, are left out.
                        if (cmd.Id > 0)
                        {
                            dataList.Add(cmd);
                        }
                    }
                }
            }
            return dataList;
        }
    }
}
