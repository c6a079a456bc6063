/*
 * WPF DataGrid preset for data entry: a fixed layout with no user sorting, resizing, adding or
 * deleting of rows, fonts from the session settings, and numbered row headers. Rows are numbered
 * as they load. The grid calls BeginEdit whenever it gets keyboard focus, its cell selection
 * changes or a row loads, so the current cell goes straight into edit mode. It also holds public
 * containers for callers: a DataTable, the row collection, a value dictionary seeded with an
 * integer "RNo" entry of 0, a row-header context menu and a list for deleted rows.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class FMstEntryDataGrid : DataGrid
    {
        public DataTable dt;
        public ObservableCollection<FMstDynamicData> _bodyDataSource;
        public Dictionary<string, FMstValuesData> _bodyDict;
        public CustomContextMenu bodyContextMenu;
        public List<FMstDynamicData> deletedRowsList;
        public FMstEntryDataGrid()
        {
            dt = new DataTable();
            DataGridDefaultValues();
            _bodyDataSource = new ObservableCollection<FMstDynamicData>();
            _bodyDict = new Dictionary<string, FMstValuesData>();
            if (!_bodyDict.ContainsKey("RNo"))
            {
                _bodyDict.Add("RNo", new FMstValuesData { TValue = 0, DataType = "Int" });
            }
            // Row headers are ReportDataGridRowHeaderLabel elements. Their Text is bound to the
            // Header of the nearest DataGridRow ancestor, which is the number set in
            // TransEntryDataGrid_LoadingRow.
            var Txt = new FrameworkElementFactory(typeof(ReportDataGridRowHeaderLabel));

            Binding b = new Binding("Header");
            b.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridRow), 1);
            bodyContextMenu = new CustomContextMenu();
            // The factory stores this one instance, so every row header shares the same context
            // menu.
            Txt.SetValue(ContextMenuProperty, bodyContextMenu);

            Txt.SetValue(TextBlock.TextProperty, b);
            RowHeaderTemplate = new DataTemplate(typeof(DataGridRowHeader));
            RowHeaderTemplate.VisualTree = Txt;
            LoadingRow += new EventHandler<DataGridRowEventArgs>(TransEntryDataGrid_LoadingRow);
            deletedRowsList = new List<FMstDynamicData>();
        }

        private void DataGridDefaultValues()
        {
            SnapsToDevicePixels = true;
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserSortColumns = false;
            CanUserResizeRows = false;
            CanUserResizeColumns = false;
            CanUserDeleteRows = false;
            this.Background = new SolidColorBrush(Colors.Azure);
            this.Focusable = true;
            this.Focus();
            SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            RowHeaderWidth = 45;
            RowHeight = 25;
            this.Padding = new Thickness(0, 0, 0, 0);
            string eFontType = LoginUserSessionForDataLib._appFontType;
            string eFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int eFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(eFontType))
            {
                FontFamily = new FontFamily(eFontType);
            }
            // Any style other than Bold, UltraBold or Regular, including null, gives Normal.
            if (eFontStyle == "Bold")
            {
                FontWeight = FontWeights.Bold;
            }
            else if (eFontStyle == "UltraBold")
            {
                FontWeight = FontWeights.UltraBold;
            }
            else if (eFontStyle == "Regular")
            {
                FontWeight = FontWeights.Regular;
            }
            else
            {
                FontWeight = FontWeights.Normal;
            }

            // Only sizes 13 and 14 are accepted. Any other session size, such as 16, falls back to
            // 12.
            if (eFontSize == 13)
            {
                FontSize = eFontSize;
            }
            else if (eFontSize == 14)
            {
                FontSize = eFontSize;
            }
            else
            {
                FontSize = 12;
            }

            SelectedCellsChanged += TransEntryDataGrid_SelectedCellsChanged;
            this.GotKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TransEntryDataGrid_GotKeyboardFocus);
        }

        private void TransEntryDataGrid_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            BeginEdit();
        }

        private void TransEntryDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            BeginEdit();
        }

        private void TransEntryDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            BeginEdit();
            // The header is the zero-based container index plus one, so the first row shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
    }
}
