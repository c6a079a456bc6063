/*
 * Editable body grid for transaction rows. The constructor sets a fixed layout and the session
 * fonts, and prepares the row source, a value dictionary seeded with an RNo entry, and a list for
 * deleted rows. It also builds a row header that shows each row's number and carries one shared
 * context menu. Loading a row, getting keyboard focus and changing the selected cells all call
 * BeginEdit, so the grid keeps dropping into edit mode. UpdateSummaryData pushes column totals
 * from the body grid held by bfd into its footer grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System.Windows.Controls.Primitives;

namespace FI_TransDesigner.Helpers
{
    public class FTransEntryDataGrid : DataGrid
    {
        #region Variables

        public DataTable dt;
        public ObservableCollection<FTransDynamicData> _bodyDataSource;
        public Dictionary<string, FTransValuesData> _bodyDict;
        public CustomContextMenu bodyContextMenu;
        public List<FTransDynamicData> deletedRowsList;
        #endregion Variables

        public FTransEntryDataGrid()
        {
            dt = new DataTable();
            DataGridDefaultValues();
            _bodyDataSource = new ObservableCollection<FTransDynamicData>();
            _bodyDict = new Dictionary<string, FTransValuesData>();
            if (!_bodyDict.ContainsKey("RNo"))
            {
                // Seeds the row-number entry as an integer 0.
                _bodyDict.Add("RNo", new FTransValuesData { TValue = 0, DataType = "Int" });
            }
            FrameworkElementFactory elementFactory = new FrameworkElementFactory(typeof(ReportDataGridRowHeaderLabel));
            Binding myBinding = new Binding("Header");
            // Binds the label text to the Header of the DataGridRow that contains it, which
            // LoadingRow sets to the row number.
            myBinding.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridRow), 1);
            bodyContextMenu = new CustomContextMenu();
            // The same CustomContextMenu instance is set on every row header label, so
            // bodyContextMenu is the menu for all rows.
            elementFactory.SetValue(ReportDataGridRowHeaderLabel.ContextMenuProperty, bodyContextMenu);
            elementFactory.SetValue(ReportDataGridRowHeaderLabel.TextProperty, myBinding);
            RowHeaderTemplate = new DataTemplate(typeof(DataGridRowHeader));
            RowHeaderTemplate.VisualTree = elementFactory;
            this.LoadingRow += TransEntryDataGrid_LoadingRow;
            this.deletedRowsList = new List<FTransDynamicData>();
        }

        private void DataGridDefaultValues()
        {
            this.SnapsToDevicePixels = true;
            this.AutoGenerateColumns = false;
            this.CanUserAddRows = false;
            this.CanUserSortColumns = false;
            this.CanUserResizeRows = false;
            this.CanUserResizeColumns = false;
            this.CanUserDeleteRows = false;
            this.Background = new SolidColorBrush(Colors.Azure);
            this.Focusable = true;
            this.Focus();
            // Single cells, or whole rows through their header, can be selected.
            this.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            this.RowHeaderWidth = 45;
            this.RowHeight = 25;
            this.Padding = new Thickness(0, 0, 0, 0);
            string appFontType = LoginUserSessionForDataLib._appFontType;
            string appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(appFontType))
            {
                this.FontFamily = new FontFamily(appFontType);
            }
            if (appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (appFontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (appFontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }
            // Only 13 and 14 are used; any other size, including 0, gives 12.
            if (appFontSize == 13)
            {
                this.FontSize = appFontSize;
            }
            else if (appFontSize == 14)
            {
                this.FontSize = appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
            // Both handlers call BeginEdit, so clicking a cell or tabbing into the grid starts
            // editing the current cell.
            SelectedCellsChanged += TransEntryDataGrid_SelectedCellsChanged;
            GotKeyboardFocus += TransEntryDataGrid_GotKeyboardFocus;
        }

        /// <summary>
        /// Copies column totals of the body rows into the footer. Only Decimal, Amount, Rate and
        /// Qty columns (or columns whose data type name means one of them) are totalled, and only when the footer already has a key for that column.
        /// With rows of 10.50 and 4.25 the footer gets 14.75. An empty body gives 0.
        /// </summary>
        public void UpdateSummaryData(BFD bfd)
        {
            // Picks the columns whose data type FDataTypeNames.Meant maps to one of the four
            // summable names; for example, an Amount column is picked.
            List<TransColumnPropertiesData> footerColumns = bfd.bodyColsList.Where(x => FDataTypeNames.Meant(x.DataType) is "Decimal" or "Amount" or "Rate" or "Qty").ToList();
            
            if (footerColumns != null && footerColumns.Count() > 0)
            {
                for (int i = 0; i < footerColumns.Count(); i++)
                {
                    // Columns with no footer key are skipped, so the footer's keys decide which
                    // totals exist.
                    if (bfd.dgFooter._footerData._MyDict.ContainsKey(footerColumns[i].ColumnName))
                    {
                        // Sums GetDecimalTValue for this column over every body row.
                        decimal summaryTotal = bfd.dgBody._bodyDataSource.Sum(x => x.GetDecimalTValue(footerColumns[i].ColumnName));

                        // Writes only when the stored total differs, so an unchanged footer value
                        // is not reassigned.
                        if (bfd.dgFooter._footerData.GetDecimalTValue(footerColumns[i].ColumnName) != summaryTotal)
                        {
                            bfd.dgFooter._footerData.AssignKeyValue(footerColumns[i].ColumnName, summaryTotal);
                        }
                    }
                }
            }
        }

        #region Events
        #region PreparingCellForEdit
        private void TransEntryDataGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            TextBox editor = GetVisualObjects.GetChildOfType<TextBox>(e.EditingElement);
            if (editor != null)
            {
                Keyboard.Focus(editor);
            }
        }
        /// <summary>
        /// Any keyboard focus arriving in the grid, including on a child element, starts editing
        /// the current cell.
        /// </summary>
        private void TransEntryDataGrid_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.BeginEdit();
        }
        private void TransEntryDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            this.BeginEdit();
        }
        #endregion
        #region LoadingRow

        private void TransEntryDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            this.BeginEdit();
            // Header numbering is 1-based: the row at index 0 shows 1, and index 4 shows 5.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #endregion LoadingRow
        #endregion Events
    }


    /// <summary>
    /// Row header text with a fixed 45-pixel width, matching the grid's RowHeaderWidth, and centred
    /// 12-point text.
    /// </summary>
    public class ReportDataGridRowHeaderLabel : TextBlock
    {
        public ReportDataGridRowHeaderLabel()
        {
            this.Width = 45;
            TextAlignment = System.Windows.TextAlignment.Center;
            FontSize = 12;
            this.MouseRightButtonUp += ReportDataGridRowHeaderLabel_MouseRightButtonUp;
        }

        /// <summary>
        /// Releasing the right button makes the label focusable and focuses it; it stays focusable
        /// afterwards.
        /// </summary>
        private void ReportDataGridRowHeaderLabel_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((TextBlock)sender).Focusable = true;
            ((TextBlock)sender).Focus();
        }

    }
}
