/*
 * Grid cell combo editor that sets up type-ahead filtering and then routes its keyboard, text
 * input, focus and load events to two sets of shared handlers. Key previews and focus loss rebuild
 * a context before forwarding: the MstDataTableViewModel from Tag, the FMstColumnPropertiesData
 * from the cell column's Tag, and the DataRow from the cell. They then call the handler on the
 * view model's Columns[1] with _screenConfigData. Text input, key up and a second key-down handler
 * each pass the raw event to a new FIMstControlEvents instance. On load the editor records itself
 * on the column properties. It then passes the event to MstControlEventsProcess, built from the
 * same handler and screen configuration.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.DemoBase;
using DevExpress.Xpf.Editors;
using DevExpress.Data.Filtering;
using CalroVio.Enums;
using TellaDex.Helpers;
using System.Data;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors.Popups;
using BranoVo;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;

namespace ZenviRex.Controls
{
    public class MstDataTableGridCustomComboBoxColumn : DevExpress.Xpf.Editors.ComboBoxEdit
    {
        public string TestFieldName { get; set; }
        public MstDataTableGridCustomComboBoxColumn()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // The user option picks substring or prefix filtering while typing.
            if (LoginUserOptions.AdvMasterFiltering == true)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;
            }
            // Clearing the text sets the value to null.
            this.AssignNullValueOnClearingEditText = true;
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(MstDataTableGridCustomComboBoxColumn_LostKeyboardFocus);
            // Two PreviewKeyDown handlers are attached. Delegates run in subscription order, so
            // the view model handler sees each key before the FIMstControlEvents handler does.
            this.PreviewKeyDown += MstDataTableGridCustomComboBoxColumn_PreviewKeyDown;
            this.PreviewTextInput += new TextCompositionEventHandler(FIGridCustomComboBoxColumn_PreviewTextInput);
            this.PreviewKeyDown += new KeyEventHandler(FIGridCustomComboBoxColumn_PreviewKeyDown);
            this.PreviewKeyUp += new KeyEventHandler(FIGridCustomComboBoxColumn_PreviewKeyUp);
            this.Loaded += new RoutedEventHandler(FIGridCustomComboBoxColumn_Loaded);
        }

        /// <summary>
        /// Tab with the popup open closes it in Normal mode rather than cancelling it. The base
        /// processing still runs afterwards, so Tab keeps its usual navigation.
        /// </summary>
        protected override bool ProcessPopupPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Tab && this.IsPopupOpen)
            {
                this.ClosePopup(PopupCloseMode.Normal);
            }
            return base.ProcessPopupPreviewKeyDown(e);
        }
        private void FIGridCustomComboBoxColumn_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // A new FIMstControlEvents instance is created per event, so nothing is carried over
            // between keystrokes inside this class.
            FIMstControlEvents classObj = new FIMstControlEvents();
            classObj.BodyCustomComboPreviewTextInput(sender, e);
        }

        private void FIGridCustomComboBoxColumn_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            FIMstControlEvents classObj = new FIMstControlEvents();
            // Key-up goes to BodyCustomComboPreviewKeyUP, after the key-down handlers have run for
            // the same key.
            classObj.BodyCustomComboPreviewKeyUP(sender, e);
        }
        


        private void FIGridCustomComboBoxColumn_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            FIMstControlEvents classObj = new FIMstControlEvents();
            classObj.BodyCustomComboPreviewKeyDown(sender, e);
        }

        /// <summary>
        /// Does nothing unless the Tag, cell data, column properties and a handler on Columns[1]
        /// are all present. Otherwise it forwards the key and its args to BTextBoxPreviewKeyDown.
        /// </summary>
        private void MstDataTableGridCustomComboBoxColumn_PreviewKeyDown(object sender, KeyEventArgs e)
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
                                        // Guards the Columns[1] index; the handler always comes
                                        // from the second column.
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
        /// Forwards focus loss with the cell's DataRow, or null when the row is not a DataRowView,
        /// to BLostKeyboardFocus.
        /// </summary>
        private void MstDataTableGridCustomComboBoxColumn_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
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
        /// Stores the loaded editor on the column properties, then lets MstControlEventsProcess run
        /// its combo-loaded logic for this cell.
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
                            // Element is assigned before the Tag type is checked, so it is set
                            // even when no load processing follows. Because the properties object
                            // is shared by the column, the last loaded editor wins.
                            columnPropertiesData.Element = sender;
                        }
                    }
                    if (comboBoxEdit.Tag is MstDataTableViewModel)
                    {
                        MstDataTableViewModel mstDataTableViewModel = comboBoxEdit.Tag as MstDataTableViewModel;
                        if (mstDataTableViewModel != null)
                        {
                            if (columnPropertiesData != null)
                            {
                                // This guard needs at least three columns, while the key and focus
                                // handlers need two. With exactly two columns, load processing is
                                // skipped but key and focus forwarding still happen.
                                if (mstDataTableViewModel.Columns.Count > 2)
                                {
                                    if (mstDataTableViewModel.Columns[1]._ifcontrols != null)
                                    {
                                        // The processor is built fresh on each load from the
                                        // Columns[1] handler and the screen configuration, and it
                                        // is given the Loaded event itself.
                                        MstControlEventsProcess classObj = new MstControlEventsProcess(mstDataTableViewModel.Columns[1]._ifcontrols, mstDataTableViewModel._screenConfigData);
                                        classObj.BodyComboLoadedEventHandler(sender, e);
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
