using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Row numbering, keyboard behaviour and cell lookup for DataGrids, including rows and cells
    /// that are virtualized.
    /// </summary>
    public static class ReportDataGridHelper
    {
        #region "NewgRow Header Refreshing behaviour"
        /// <summary>
        /// This process is used to refresh the newg row header of the data grid on row deletion.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="rowCount"></param>
        public static void RefreshingDataGridRowHeaderByRowDeletion(DataGrid dataGrid, int rowCount)
        {
            // Rows without a generated container are skipped, so only rows that currently have
            // containers get their numbering updated.
            for (int i = 0; i < rowCount; i++)
            {
                DataGridRow dgrow = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(i);
                if (dgrow != null)
                {
                    dgrow.Header = (dgrow.GetIndex() + 1).ToString();
                }
            }
        }
        #endregion

        #region "Datagrid Behaviours"
        /// <summary>
        /// This is used for TabKey's last cell behaviour in datagrid edit mode. Call this event at DataGrid.PreviewKeyDown event
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="e"></param>
        public static void DataGridPreviewKeyDown_ProcessForLastCellTabKeyBehaviour(DataGrid dataGrid, System.Windows.Input.KeyEventArgs e)
        {
            // Only applies to Tab while a current cell is set; otherwise the key passes through.
            if (e.Key == Key.Tab && dataGrid.CurrentColumn != null && dataGrid.CurrentColumn.DisplayIndex == dataGrid.Columns.Count - 1)
            {
                // Tab on the last column commits the whole row and is marked handled, so focus
                // stays in the grid instead of leaving it.
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is to set focus to the first cell of a datagrid upon EnterKey press on last cell.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="e"></param>
        public static void DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(DataGrid dataGrid, DataGridRowEditEndingEventArgs e)
        {
            // Handling "EnterKey" press on the last cell to commit current row first and then set the focus to the first column of the new row.
            //This scenario is for when "DataGridSelectionUnit" equals to "FullRow" on validation
            try
            {
                dataGrid.Focus();
                int columnIndex = 0;
                for (columnIndex = 0; columnIndex < dataGrid.Columns.Count; columnIndex++)
                {
                    if (dataGrid.Columns[columnIndex].Visibility == Visibility.Visible)
                    {
                        // Moves to the first visible column of the following item; on the last
                        // item the index runs past the end, and the catch below ignores the error.
                        dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[e.Row.GetIndex() + 1], dataGrid.Columns[columnIndex]);
                        break;
                    }
                }

                if (dataGrid.SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    // Selecting a single cell is not possible in FullRow mode, so the unit is
                    // switched before the cell is added.
                    dataGrid.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
                }

                dataGrid.SelectedCells.Clear();
                if (dataGrid.CurrentCell != null)
                {
                    dataGrid.SelectedCells.Add(dataGrid.CurrentCell);
                }

                dataGrid.BeginEdit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This is to set DataGridCell Readonly style.
        /// </summary>
        /// <param name="dgColumn"></param>
        public static void SetDataGridCellReadOnlyStyle(DataGridColumn dgColumn)
        {
            dgColumn.IsReadOnly = true;
        }

        /// <summary>
        /// This is used for setting focus to the current Cell of a DataGrid.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="transactionUC"></param>
        public static void SettingFocusToTheCurrentCellOfTheDataGrid(DataGrid dataGrid, UserControl transactionUC)
        {
            int colIndex = 0;//setting the column index of the current cell
            // Always targets the last item and the first column, whatever the current cell is.
            object cellItem = dataGrid.Items[dataGrid.Items.Count - 1];
            DataGridColumn gridColumn = dataGrid.Columns[colIndex]; // Setting focus to the selected Cell

            int rowIndex = dataGrid.Items.IndexOf(cellItem);

            dataGrid.SelectedCells.Clear();
            dataGrid.SelectedCells.Add(new DataGridCellInfo(cellItem, gridColumn));

            // Focus is set at Background priority so the row and cell containers exist by the time
            // GetCell runs.
            transactionUC.Dispatcher.BeginInvoke(
                DispatcherPriority.Background, new DispatcherOperationCallback((param) =>
                {
                    GetCell(dataGrid, rowIndex, colIndex).Focus();
                    dataGrid.BeginEdit();
                    return null;
                }), null);
        }

        public static DataGridCell GetCell(DataGrid dataGrid, int row, int column)
        {
            DataGridRow rowContainer = GetRow(dataGrid, row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                if (presenter != null)
                {
                    // try to get the cell but it may possibly be virtualized
                    DataGridCell cell =
                             (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);

                    if (cell == null)
                    {
                        // If the cell is virtualized, bringing it into view makes the presenter
                        // create its container; a second lookup then picks it up.
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                    }

                    return cell;
                }
            }

            return null;
        }

        public static DataGridRow GetRow(DataGrid dataGrid, int index)
        {
            DataGridRow rowContainer = (DataGridRow)dataGrid.ItemContainerGenerator.
                                                            ContainerFromIndex(index);

            if (rowContainer == null && dataGrid.Items.Count > 0)
            {
                // Scrolling and then forcing layout creates the row container synchronously, so
                // the retry below can find it.
                dataGrid.ScrollIntoView(dataGrid.Items[index]);
                dataGrid.UpdateLayout();
                rowContainer = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            }

            return rowContainer;
        }

        public static DataGridCell GetCell(DataGrid dataGrid1, DataGridRow row, int column)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);

                if (presenter == null)
                {
                    dataGrid1.ScrollIntoView(row, dataGrid1.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }

                // If the presenter is still missing after scrolling, this line throws.
                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }

            return null;
        }

        /// <summary>
        /// Depth-first search that returns the first visual descendant of type T, or null if there
        /// is none.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;

                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }

                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        /// Walks up the visual tree and returns the nearest ancestor of type T, or null once the
        /// root is passed.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return TryFindParent<T>(parentObject);
            }
        }
        #endregion
    }
}
