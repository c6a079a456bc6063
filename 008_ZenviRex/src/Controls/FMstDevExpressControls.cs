/*
 * DevExpress and WPF control subclasses preset for master-data screens. DXMstGridControl adds a
 * read-only unbound "RNo" column and fills it from its own CustomUnboundColumnData handler:
 * display positions for flat grids, and a dictionary of stored numbers when grouped.
 * DXMstTableView sets view options and re-raises editor hiding as its own event.
 * FMstCustomComboCheckBox draws items as check boxes and, on each check change, writes the
 * selected CommonMstData list into the row's FMstDynamicData under the column name taken from its
 * Tag. The remaining classes preset filter popups or, for the image check edit, look up a glyph
 * from the column's Tag when loaded.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.MastersData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using CalveRel.Constants;

namespace ZenviRex.Controls
{
    public class DXMstGridControl : GridControl
    {
        /// <summary>
        /// Row numbers keyed by grid row handle. They are written when an RNo cell is set and read
        /// only while the grid is grouped.
        /// </summary>
        public Dictionary<int, int> rnovalues;
        public DXMstGridControl() : base()
        {
            rnovalues = new Dictionary<int, int>();
            // Runs once per grid here. Each further call to addrowcolumn adds another RNo column
            // and another handler subscription.
            addrowcolumn();
        }
        public void addrowcolumn()
        {
            DXMstRNoGridTextColumn rnoCol = new DXMstRNoGridTextColumn();
            // Unbound means the grid has no source field called RNo, so its values come from the
            // CustomUnboundColumnData handler below.
            rnoCol.UnboundType = UnboundColumnType.String;
            rnoCol.Visible = true;
            rnoCol.Width = 40;
            rnoCol.FieldName = "RNo";
            rnoCol.ReadOnly = true;
            TextEditSettings setting = new TextEditSettings();
            setting.TextWrapping = TextWrapping.Wrap;
            rnoCol.EditSettings = setting;
            Columns.Add(rnoCol);
            CustomUnboundColumnData += dgReport_CustomUnboundColumnData;
        }
        private void dgReport_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.GridColumnDataEventArgs e)
        {
            DXMstGridControl dg = sender as DXMstGridControl;
            if (dg != null)
            {
                if (e.IsGetData && e.Column.FieldName == "RNo")
                {
                    // When grouped, a missing handle leaves _value at 0 and the row shows 1. A
                    // stored 4 shows as 5.
                    if (dg.IsGrouped)
                    {
                        dg.rnovalues.TryGetValue(dg.GetRowHandleByListIndex(e.ListSourceRowIndex), out int _value);
                        e.Value = _value + 1;
                    }
                    else
                    {
                        // The visible index is zero-based in display order, so the first shown row
                        // gets 1 and numbering follows the current sort and filter.
                        e.Value = (dg.GetRowVisibleIndexByHandle(dg.GetRowHandleByListIndex(e.ListSourceRowIndex))) + 1;
                    }
                }
                if (e.IsSetData && e.Column.FieldName == "RNo")
                {
                    // Removing first lets Add replace an existing entry without a duplicate-key
                    // exception. Convert.ToInt32 throws if e.Value is not numeric.
                    dg.rnovalues.Remove(dg.GetRowHandleByListIndex(e.ListSourceRowIndex));
                    dg.rnovalues.Add(dg.GetRowHandleByListIndex(e.ListSourceRowIndex), System.Convert.ToInt32(e.Value));
                }
            }
        }
    }
    public class DXMstTableView : TableView
    {
        public DXMstTableView() : base()
        {
            // Each hidden cell editor raises GridColumnLostKeyBoardFocusEvent with the same sender
            // and arguments. Nothing is raised when no handler is attached.
            HiddenEditor += DevExpTableView_HiddenEditor;
            AllowPerPixelScrolling = true;
            ShowTotalSummary = true;
            AllowChangeColumnParent = true;
            ShowGroupedColumns = true;
            GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns;
            ShowAutoFilterRow = true;
            UseEvenRowBackground = true;
        }

        private void DevExpTableView_HiddenEditor(object sender, EditorEventArgs e)
        {
            if (sender != null)
            {
                GridColumnLostKeyBoardFocusEvent?.Invoke(sender, e);
            }
        }

        public delegate void GridColumnEditorEventHandler(object sender, DevExpress.Xpf.Grid.EditorEventArgs e);
        public event GridColumnEditorEventHandler GridColumnLostKeyBoardFocusEvent;
    }
    public class DXMstRNoGridTextColumn : GridColumn
    {
        public DXMstRNoGridTextColumn() : base()
        {
        }

    }
    public class FMstCustomComboCheckBox : ComboBox
    {
        public CustomTextBox comboSelectedText;
        public FMstCustomComboCheckBox(string bindingName) : base()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;
            Padding = new Thickness(2, 4, 0, 0);
            string eFontStyle = LoginUserSessionForDataLib._appFontStyle;
            // The session font size overrides the 12 set above. Only the style "Bold" changes the
            // weight.
            FontSize = LoginUserSessionForDataLib._appFontSize;
            FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (eFontStyle == "Bold")
            {
                FontWeight = FontWeights.Bold;
            }
            // Each item is drawn as a CheckBox whose IsChecked is two-way bound to the item's
            // Selected and whose content shows its Name. The PropertyChanged trigger pushes each
            // click to the item at once.
            FrameworkElementFactory cb = GetFrameWorkFactoryForComboBox();
            Binding binding = new Binding("Selected");
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            cb.SetBinding(ToggleButton.IsCheckedProperty, binding);
            Binding bindingNew = new Binding("Name");
            bindingNew.Mode = BindingMode.TwoWay;
            bindingNew.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            cb.SetBinding(ToggleButton.IsCheckedProperty, binding);
            cb.SetBinding(ContentControl.ContentProperty, bindingNew);
            cb.SetValue(WidthProperty, Width);
            // Handlers are attached on every generated CheckBox, so the sender of Checked and
            // Unchecked is that box.
            cb.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            cb.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));
            cb.AddHandler(CheckBox.CheckedEvent, new RoutedEventHandler(chbx_Checked));
            cb.AddHandler(CheckBox.UncheckedEvent, new RoutedEventHandler(chbx_Unchecked));
            DataTemplate dataTemp = new DataTemplate();
            dataTemp.VisualTree = cb;
            ItemTemplate = dataTemp;
            SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;
        }
        private void chbx_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckboxClickProcess(sender);
        }

        private void chbx_Checked(object sender, RoutedEventArgs e)
        {
            CheckboxClickProcess(sender);
        }
        /// <summary>
        /// Needs Tag to be an FMstColumnPropertiesData whose Element is a ComboBox with an
        /// FMstDynamicData DataContext and a List&lt;CommonMstData&gt; ItemsSource. Any other shape
        /// does nothing.
        /// </summary>
        private void CheckboxClickProcess(object sender)
        {
            if (sender is CheckBox)
            {
                FMstColumnPropertiesData columnData = this.Tag as FMstColumnPropertiesData;
                if (columnData != null && columnData.Element != null && columnData.Element is ComboBox)
                {
                    ComboBox cb = columnData.Element as ComboBox;
                    if (cb != null)
                    {
                        FMstDynamicData rowData = cb.DataContext as FMstDynamicData;
                        if (rowData != null && cb.ItemsSource != null)
                        {
                            List<CommonMstData> dataList = cb.ItemsSource as List<CommonMstData>;
                            if (dataList != null && dataList.Count() > 0)
                            {
                                // Only the first selected item in list order is tested for "All".
                                // If it is "All", the whole list is stored, unselected entries
                                // included; otherwise only the selected ones are stored.
                                List<CommonMstData> commonData = dataList.Where(x => x.Selected.Equals(true)).ToList();
                                if (commonData != null && commonData.Count() > 0)
                                {
                                    if (commonData[0].Name.Equals("All"))
                                    {
                                        rowData.AssignKeyValue(columnData.ColumnName, dataList);
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(columnData.ColumnName, commonData);
                                    }
                                }
                                else
                                {
                                    // With nothing selected, an empty list is passed for the
                                    // column.
                                    rowData.AssignKeyValue(columnData.ColumnName, commonData);
                                }
                            }
                        }
                    }
                }
            }
        }
        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FMstCustomComboCheckBox cb = sender as FMstCustomComboCheckBox;
            if (cb != null)
            {
                // Clearing the selection means the combo never keeps a selected item. The nested
                // SelectionChanged this raises finds SelectedItem already null and changes nothing
                // more.
                cb.SelectedItem = null;
            }
        }

        private void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
        }
        FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }
    }
    public class FIMstDevExpGridColumn : GridColumn
    {
        public FIMstDevExpGridColumn()
        {
            // Column filters open as a checked list of values, with
            // ShowAllTableValuesInCheckedFilterPopup turned off for that list.
            FilterPopupMode = FilterPopupMode.CheckedList;
            ShowAllTableValuesInCheckedFilterPopup = DefaultBoolean.False;
        }

        private void FIDevExpGridColumn_Loaded(object sender, RoutedEventArgs e)
        {
            FIMstDevExpGridColumn col = sender as FIMstDevExpGridColumn;
            if (col != null)
            {
                var data = col.Tag;
            }
        }
    }
    public class MstDXImageCheckEdit : CheckEdit
    {
        public MstDXImageCheckEdit() : base()
        {
            this.Loaded += DXImageCheckEdit_Loaded;
        }
        /// <summary>
        /// Runs on every Loaded, so a reloaded cell reads the glyph again. CheckedGlyph is left
        /// unchanged when the name is empty or the lookup returns null.
        /// </summary>
        private void DXImageCheckEdit_Loaded(object sender, RoutedEventArgs e)
        {
            var obj = sender as CheckEdit;
            if (obj != null && obj.DataContext != null)
            {
                var cellData = obj.DataContext as EditGridCellData;
                if (cellData != null && cellData.Column != null && cellData.Column.Tag != null)
                {
                    var _columnData = cellData.Column.Tag as FMstColumnPropertiesData;
                    if (_columnData != null)
                    {
                        if (!string.IsNullOrEmpty(_columnData.ImageName))
                        {
                            // ImageName is looked up among DevExpress's built-in images, at
                            // default size and in the colored variant.
                            var imgSrc = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(_columnData.ImageName, DevExpress.Utils.Design.ImageSize.Default, DevExpress.Utils.Design.ImageType.Colored);
                            if (imgSrc != null)
                            {
                                obj.CheckedGlyph = imgSrc;
                            }
                        }
                    }
                }
            }
        }
    }
    public class FIMstGridDateTimeColumn : DateEdit
    {
        public FIMstGridDateTimeColumn()
        {

        }
    }
}
