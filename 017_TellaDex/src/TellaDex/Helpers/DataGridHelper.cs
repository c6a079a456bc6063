using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Focus and navigation helpers for DataGrid editing that work around row and cell
    /// virtualisation.
    /// </summary>
    public static class DataGridHelper
    {
        #region [Setting Header Columns]

        /// <summary>
        /// This method validates & sets the headers for the DataGrid Rows
        /// </summary> 
        public static void RefreshingDataGridRowHeaderByRowDeletion(DataGrid dataGrid, int rowCount)
        {
            //This logic is to update the header after deleting the rows logic
            for (int indx = 0; indx < rowCount; indx++)
            {
                // ContainerFromIndex gives null for rows that are not realised, so only visible
                // rows get their numbers here.
                var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(indx);
                if (row != null)
                {
                    row.Header = (row.GetIndex() + 1).ToString();
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Commits the current row when Tab is pressed in the last column of the Data Grid
        /// </summary>
        /// <param name="dataGrid">Data Grid Object</param>
        public static void DataGridPreviewKeyDown_ProcessForLastCellTabKeyBehaviour(DataGrid dataGrid, KeyEventArgs e)
        {

            // This logic is to commit the current row once the tab 
            if (dataGrid.CurrentColumn != null && dataGrid.CurrentColumn.DisplayIndex == dataGrid.Columns.Count - 1 && e.Key == System.Windows.Input.Key.Tab)
            {
                // The row is committed and the Tab is marked handled, so focus does not leave the
                // grid.
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                e.Handled = true;
            }
        }
        #endregion

        #region
        /// <summary>
        /// To Set Focus to the Current Cell of the Data Grid
        /// </summary>
        /// <param name="dataGrid">Data Grid Object</param>
        /// <param name="e">DataGridRowEditEndingEventArgs Object</param>
        public static void DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(DataGrid dataGrid, DataGridRowEditEndingEventArgs e)
        {
            //This logic is to set the cursor on the next row starting index automatically after committing the current row
            try
            {
                dataGrid.Focus();
                int indexIncrement = 0;
                for (indexIncrement = 0; indexIncrement < dataGrid.Columns.Count; indexIncrement++)
                {
                    if (dataGrid.Columns[indexIncrement].Visibility == Visibility.Visible)
                    {
                        // Moves to the first visible column of the next row. When there is no next
                        // row, the index throws and the catch leaves the focus unchanged.
                        dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[e.Row.GetIndex() + 1], dataGrid.Columns[indexIncrement]);
                        break;
                    }
                }

                if (dataGrid.SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    // With full-row selection SelectedCells cannot hold a single cell, so the mode
                    // is switched before the cell is added.
                    dataGrid.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
                }

                dataGrid.SelectedCells.Clear();
                dataGrid.SelectedCells.Add(dataGrid.CurrentCell);
                dataGrid.BeginEdit();
            }
            catch
            {

            }

        }
        #endregion

        #region
        /// <summary>
        /// This method sets the DataGridColumn Cell as Read-Only
        /// </summary>
        /// <param name="dgColumn">Data Grid Column Object</param>
        public static void SetDataGridCellReadOnlyStyle(DataGridColumn dgColumn)
        {
            dgColumn.IsReadOnly = true;
        }
        #endregion

        #region

        public static void SettingFocusToTheCurrentCellOfTheDataGrid(DataGrid dataGrid, UserControl transactionUC)
        {
            int colIndex = 0;
            // Targets the first column of the last item, normally the new-item row. An empty grid
            // or a grid with no columns throws here.
            object val = dataGrid.Items[dataGrid.Items.Count - 1];
            DataGridColumn col = dataGrid.Columns[colIndex];

            int rowIndex = dataGrid.Items.IndexOf(val);

            dataGrid.SelectedCells.Clear();
            dataGrid.SelectedCells.Add(new DataGridCellInfo(val, col));


            //Forcely Focus with in Ui Thread
            transactionUC.Dispatcher.BeginInvoke(new DispatcherOperationCallback(delegate (Object param)
            {
                var cell = GetCell(dataGrid, rowIndex, colIndex);
                if (cell == null)
                {
                    return null;
                }
                cell.Focus();
                dataGrid.BeginEdit();
                return null;
            }), System.Windows.Threading.DispatcherPriority.Background, new object[] { null });

        }

        #endregion


        #region

        public static DataGridCell GetCell(DataGrid dataGrid, int row, int column)
        {
            var rowContainer = GetRow(dataGrid, row);
            //Probably using just notify570DataGridPre_JoinObject_Dg.ItemContainerGenerator.ContainerFromIndex for one column, you only
            //get as far as the  row containing a cell, but actually -THIS IS THE IMPORTANT PART  - not the cell itself.
            //This is because the DataGrid control does not actually keep a copy of all the display cells in memory, but
            //rather what happens is that the cell class is loaded only if required - for performance reasons with large
            //grids - then you won't get as far as the cell & therefore nothing much is doable at this point.

            // now try to bring into view and retry
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter != null)
                {
                    //  try to get the cell but it may not be rendered
                    var cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);

                    if (cell == null)
                    {
                        // now try bringing into view and retreiving the cell
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                    }
                    return cell;
                }
            }
            return null;
        }

        //Helper Method
        public static DataGridRow GetRow(DataGrid dataGrid, int index)
        {
            DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // may be virtualized, bring into view and try again
                if (dataGrid.Items.Count > 0)
                {
                    dataGrid.ScrollIntoView(dataGrid.Items[index]);
                    dataGrid.UpdateLayout();
                    row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                }
            }
            return row;
        }

        //Helper Method
        public static DataGridCell GetCell(DataGrid dataGrid1, DataGridRow row, int column)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);
                if (presenter == null)
                {
                    // now try bringing into view and retreiving the cell
                    dataGrid1.ScrollIntoView(row, dataGrid1.Columns[column]);
                    // If the presenter is still null after scrolling, the next line throws.
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);

                }

                return (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return null;
        }

        // Helper Method Always used to Get the Child Element of wpf Element
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(parent, i);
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
        #endregion



        /// <summary>
        /// Walks up the visual tree only, so elements that are reachable only through the logical
        /// tree are not found.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child)
                                    where T : DependencyObject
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
                //use recursion to proceed with next level
                return TryFindParent<T>(parentObject);
            }
        }
    }
}   
