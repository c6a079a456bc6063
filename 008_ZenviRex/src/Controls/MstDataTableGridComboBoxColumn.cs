/*
 * Grid cell combo editor that configures itself for type-ahead filtering and hands its Loaded,
 * PreviewKeyDown and LostKeyboardFocus events to a shared handler. Each event handler rebuilds the
 * same context before forwarding. It takes the editor's Tag as an MstDataTableViewModel and its
 * DataContext as an EditGridCellData. The column's Tag is read as an FMstColumnPropertiesData, and
 * the row's DataRow is taken from the cell's DataRowView. The handler object is always the one
 * stored on the view model's Columns[1], and it receives the view model's _screenConfigData. If
 * any link in that chain is missing or of another type, the handler returns without doing
 * anything.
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
using System.Data;
using System.Dynamic;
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
    public class MstDataTableGridComboBoxColumn : ComboBoxEdit
    {
        public MstDataTableGridComboBoxColumn()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // The user option picks substring or prefix matching: typing "ban" matches "Urban"
            // only under Contains.
            if (LoginUserOptions.AdvMasterFiltering == true)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;
            }
            // Clearing the text sets the edit value to null instead of keeping the last selection.
            this.AssignNullValueOnClearingEditText = true;
            // A method taking RoutedEventArgs can be attached to KeyboardFocusChangedEventHandler
            // because delegate parameters are contravariant.
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(MstDataTableGridComboBoxColumn_LostKeyboardFocus);
            this.Loaded += new RoutedEventHandler(MstDataTableGridComboBoxColumn_Loaded);
            this.PreviewKeyDown += MstDataTableGridComboBoxColumn_PreviewKeyDown;
        }


        /// <summary>
        /// Forwards the editor's first load to BComboBoxLoadedProcess, so that handler can prepare
        /// the combo for the row it was loaded into.
        /// </summary>
        private void MstDataTableGridComboBoxColumn_Loaded(object sender, RoutedEventArgs e)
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
                                        // The count check guards the Columns[1] index. The handler
                                        // comes from the second column whatever column the edited
                                        // cell belongs to.
                                        if (mstDataTableViewModel.Columns.Count > 1)
                                        {
                                            if (mstDataTableViewModel.Columns[1]._ifcontrols != null)
                                            {
                                                DataRow rowData = null;
                                                // When the row object is not a DataRowView, rowData
                                                // stays null and null is passed on as the row.
                                                DataRowView _dr = cellData.RowData.Row as DataRowView;
                                                if (_dr != null)
                                                {
                                                    rowData = _dr.Row;
                                                }
                                                mstDataTableViewModel.Columns[1]._ifcontrols.BComboBoxLoadedProcess(sender, columnPropertiesData, rowData, mstDataTableViewModel._screenConfigData);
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
        /// Tab with the popup open closes it in Normal mode rather than cancelling it. The key then
        /// still goes through the base processing, so Tab also moves focus as usual.
        /// </summary>
        protected override bool ProcessPopupPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Tab && this.IsPopupOpen)
            {
                this.ClosePopup(PopupCloseMode.Normal);
            }
            return base.ProcessPopupPreviewKeyDown(e);
        }

        /// <summary>
        /// Passes the KeyEventArgs through to BTextBoxPreviewKeyDown, so that handler sees each key
        /// before the editor does.
        /// </summary>
        private void MstDataTableGridComboBoxColumn_PreviewKeyDown(object sender, KeyEventArgs e)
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
        /// Forwards focus loss to BLostKeyboardFocus, letting that handler act on the value left in
        /// the cell.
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
    }
}
