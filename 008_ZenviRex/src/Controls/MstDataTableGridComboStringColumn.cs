/*
 * Grid cell combo editor holding master records as CommonMstData items. It uses the same
 * type-ahead filtering setup as the other combo columns. Key previews are forwarded to the handler
 * stored on the view model's Columns[1], with the editor Tag, cell DataContext, column Tag and
 * DataRow resolved as in the other combo columns. When the editor loads, it selects the entry
 * whose Id matches the row's stored id. If no entry has that Id, it adds one built from the row's
 * id and a name looked up by GetMstListHelper, and selects that. The constructor subscribes only
 * Loaded and PreviewKeyDown.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.HelpersInternal;
using DevExpress.Xpf.Editors.Popups;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using DevExpress.Xpf.DemoBase;
using DevExpress.Xpf.Grid.LookUp;
using ZenviRex.MstByDataTables;
using DevExpress.Xpf.Popups.Internal;
using System.Windows.Controls.Primitives;
using DevExpress.Data;
using DevExpress.Xpf.Grid;

namespace ZenviRex.Controls
{
    public class MstDataTableGridComboStringColumn : ComboBoxEdit
    {
        public MstDataTableGridComboStringColumn()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // Contains matches anywhere in an item's text, while StartsWith matches from its
            // beginning only.
            if (LoginUserOptions.AdvMasterFiltering == true)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;
            }
            // Clearing the text assigns null as the edit value.
            this.AssignNullValueOnClearingEditText = true;
            this.Loaded += new RoutedEventHandler(FIGridCustomComboBoxColumn_Loaded);
             this.PreviewKeyDown += MstDataTableGridComboBoxColumn_PreviewKeyDown;
        }

        /// <summary>
        /// Resolves the view model, column properties and DataRow, then forwards the key event with
        /// its args to BTextBoxPreviewKeyDown. It does nothing when any of these is missing.
        /// </summary>
        private void MstDataTableGridComboBoxColumn_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.Xpf.Editors.ComboBoxEdit comboBoxEdit = sender as DevExpress.Xpf.Editors.ComboBoxEdit;
            if (comboBoxEdit != null)
            {
                if (comboBoxEdit.Tag != null)
                {
                    
                    FMstColumnPropertiesData columnPropertiesData = null;
                    if (comboBoxEdit.DataContext != null) {
                        var cellData = comboBoxEdit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                        if (cellData != null && cellData.Column != null && cellData.Column.Tag != null)
                        {
                            columnPropertiesData = cellData.Column.Tag as FMstColumnPropertiesData;
                            if (comboBoxEdit.Tag is MstDataTableViewModel)
                            {
                                MstDataTableViewModel mstDataTableViewModel = comboBoxEdit.Tag as MstDataTableViewModel;
                                if (mstDataTableViewModel != null)
                                {
                                    if (columnPropertiesData != null)
                                    {
                                        // The guard protects the Columns[1] index used to fetch
                                        // the handler.
                                        if (mstDataTableViewModel.Columns.Count > 1)
                                        {
                                            if (mstDataTableViewModel.Columns[1]._ifcontrols != null)
                                            {
                                                DataRow rowData = null;
                                                DataRowView _dr = cellData.RowData.Row as DataRowView;
                                                if (_dr != null)
                                                {
                                                    rowData = _dr.Row;
                                                }
                                                mstDataTableViewModel.Columns[1]._ifcontrols.BTextBoxPreviewKeyDown(sender, columnPropertiesData, rowData, e, mstDataTableViewModel._screenConfigData);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same context as the key handler and forwards to BLostKeyboardFocus. The
        /// constructor does not attach it to any event.
        /// </summary>
        private void MstDataTableGridComboBoxColumn_LostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.ComboBoxEdit comboBoxEdit = sender as DevExpress.Xpf.Editors.ComboBoxEdit;
            if (comboBoxEdit != null)
            {
                if (comboBoxEdit.Tag != null)
                {


                    FMstColumnPropertiesData columnPropertiesData = null;
                    if (comboBoxEdit.DataContext != null)
                    {
                        var cellData = comboBoxEdit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                        if (cellData != null && cellData.Column != null && cellData.Column.Tag != null)
                        {
                            columnPropertiesData = cellData.Column.Tag as FMstColumnPropertiesData;
                            if (comboBoxEdit.Tag is MstDataTableViewModel)
                            {
                                MstDataTableViewModel mstDataTableViewModel = comboBoxEdit.Tag as MstDataTableViewModel;
                                if (mstDataTableViewModel != null)
                                {
                                    if (columnPropertiesData != null)
                                    {
                                        if (mstDataTableViewModel.Columns.Count > 1)
                                        {
                                            if (mstDataTableViewModel.Columns[1]._ifcontrols != null)
                                            {
                                                DataRow rowData = null;
                                                DataRowView _dr = cellData.RowData.Row as DataRowView;
                                                if (_dr != null)
                                                {
                                                    rowData = _dr.Row;
                                                }

                                                mstDataTableViewModel.Columns[1]._ifcontrols.BLostKeyboardFocus(sender, columnPropertiesData, rowData, mstDataTableViewModel._screenConfigData);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Makes the combo show the row's current value even when that value is not in the item
        /// list yet.
        /// </summary>
        private void FIGridCustomComboBoxColumn_Loaded(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.ComboBoxEdit comboBoxEdit = sender as DevExpress.Xpf.Editors.ComboBoxEdit;
            if (comboBoxEdit != null)
            {
                if (comboBoxEdit.Tag != null)
                {
                 
                    FMstColumnPropertiesData columnPropertiesData = null;
                    if (comboBoxEdit.DataContext != null)
                    {
                        var cellData = comboBoxEdit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                        if (cellData != null && cellData.Column != null && cellData.Column.Tag != null)
                        {
                             columnPropertiesData = cellData.Column.Tag as FMstColumnPropertiesData;
                            // Column.Tag belongs to the grid column, not the cell, so each editor
                            // that loads in this column overwrites Element and the last one loaded
                            // is stored.
                            columnPropertiesData.Element = sender;
                            DataRow rowData = null;
                            DataRowView _dr = cellData.RowData.Row as DataRowView;
                            if (_dr != null)
                            {
                                rowData = _dr.Row;
                            }
                            string selectedDataSource = string.Empty;
                            if (rowData != null)
                            {
                                // The display name is only looked up when the row's table has the
                                // TableColumnName column. Otherwise the name stays empty.
                                if (rowData.Table.Columns.Contains(columnPropertiesData.TableColumnName))
                                {
                                    selectedDataSource = new GetMstListHelper().GetMstNameById(rowData[columnPropertiesData.TableColumnName].ToString());
                                    
                                }

                                long selectedItemValue = 0;
                                // A failed parse leaves the id at 0: a DBNull cell converts to an
                                // empty string and gives id 0, while "42" gives 42.
                                long.TryParse(rowData[columnPropertiesData.ColumnName].ToString(),out selectedItemValue);
                                CommonMstData commonMstData1 = new CommonMstData();
                                commonMstData1.Id = selectedItemValue;
                                commonMstData1.Name = selectedDataSource;

                                List<CommonMstData> commonMstDatas = null;
                                if (comboBoxEdit.ItemsSource != null)
                                {
                                    // The list is only found when ItemsSource is a
                                    // List<CommonMstData>. When ItemsSource is null, a new local
                                    // list that is not attached to the editor is used instead.
                                    commonMstDatas = comboBoxEdit.ItemsSource as List<CommonMstData>;
                                }
                                else
                                {
                                    commonMstDatas = new List<CommonMstData>();
                                }

                                // Matches on Id only: a row holding 42 selects the existing item
                                // with Id 42 whatever its Name.
                                List<CommonMstData> c = commonMstDatas.Where(x => x.Id.Equals(commonMstData1.Id)).ToList();
                                if (c != null && c.Count() > 0)
                                {
                                    comboBoxEdit.SelectedItem = c[0];
                                }
                                else
                                {
                                    // With no match, the synthesized id-and-name entry is appended
                                    // to the list and selected, so the cell shows that name.
                                    commonMstDatas.Add(commonMstData1);
                                    comboBoxEdit.SelectedItem = commonMstData1;
                                }

                            }
                        }
                    }
                }
            }
        }
    }
}
