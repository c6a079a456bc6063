/*
 * A WPF control that fetches a list of table names from the database and then rebuilds each
 * table's indexes, adding one status row per table to a grid. The button click runs the table-list
 * query on the UI thread and fills tableList. It then starts a BackgroundWorker whose loop only
 * paces the work and queues one call per table to the dispatcher. Each rebuild and its grid row
 * therefore run on the UI thread. The completion handler restores the cursor and re-enables the
 * button.
 */
using BelveLin.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for IndexRebuildUC.xaml
    /// </summary>
    public partial class IndexRebuildUC : UserControl
    {
        DataConnHelper dch;
        /// <summary>
        /// Its signature matches UpdateMyDelegateLabel so that method can be queued through
        /// Dispatcher.BeginInvoke with the table name as the single argument.
        /// </summary>
        private delegate void UpdateMyDelegatedelegate(string tablename);
        ObservableCollection<TableNamesData> _tableDataSource;
        /// <summary>
        /// Filled by the click handler before RunWorkerAsync and then only read by the worker loop.
        /// </summary>
        List<string> tableList = new List<string>();
        BackgroundWorker MyWorker = new BackgroundWorker();
        public IndexRebuildUC()
        {
            InitializeComponent();
            dch = new DataConnHelper();
            _tableDataSource = new ObservableCollection<TableNamesData>();
            dgTable.ItemsSource = _tableDataSource;
            dgTable.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgTable_LoadingRow);
            MyWorker.DoWork += new DoWorkEventHandler(MyWorker_DoWork);
            MyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MyWorker_RunWorkerCompleted);
            // The grid stays hidden until the first rebuild starts.
            dgTable.Visibility = Visibility.Hidden;
            Loaded += IndexRebuildUC_Loaded;
        }

        private void IndexRebuildUC_Loaded(object sender, RoutedEventArgs e)
        {
          
        }

        private void dgTable_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Gives each row a 1-based header, so the item at index 0 shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void btnIndexRebuild_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both lists are cleared so a repeated run shows only the new results.
                _tableDataSource.Clear();
                tableList.Clear();
                // Disabling the button keeps a second click from calling RunWorkerAsync while the
                // worker is still busy.
                btnIndexRebuild.IsEnabled = false;
                XElement datait = new XElement("Data");
                // The "GetTablesData" mode returns XML. Every child element with a TableName
                // attribute adds its trimmed value, and other children are skipped. For example,
                // an attribute value " Orders " is added as "Orders".
                string tabdata = dch.GetResultFromDataBase("USP_ReIndexDatabase_UpdateStats", datait, "GetTablesData");
                if (!string.IsNullOrEmpty(tabdata))
                {
                    XElement tabdat = XElement.Parse(tabdata);
                    if (tabdat.HasElements)
                    {
                        foreach (XElement xel in tabdat.Elements())
                        {
                            if (xel.Attribute("TableName") != null)
                            {
                                string tab = xel.Attribute("TableName").Value;
                                tableList.Add(tab.Trim());
                            }
                        }
                    }
                }
                dgTable.Visibility = Visibility.Visible;
                StartCursor();
                // If no names were found, the loop has nothing to do, and the completion handler
                // re-enables the button almost at once.
                MyWorker.RunWorkerAsync();
               
            }
            catch (Exception ex)
            {
                btnIndexRebuild.IsEnabled = true;
                new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }
         /// <summary>
         /// Runs on the UI thread once per table. An empty or null result from the
         /// "RebuildIndexData" call counts as success, and any returned text counts as failure.
         /// </summary>
         private void UpdateMyDelegateLabel(string tablename)
        {
            TableNamesData gi = new TableNamesData();
            try
            {
                string status = string.Empty;
                XElement datait = new XElement("TableData", new XAttribute("TableName", tablename));
                var rebuildData = dch.GetResultFromDataBase("USP_ReIndexDatabase_UpdateStats", datait, "RebuildIndexData");
                if (string.IsNullOrEmpty(rebuildData))
                {
                    status = "ReIndex Successfull";
                }
                else
                {
                    status = "ReIndex Failed";
                }
                gi.TableName = tablename;
                gi.Status = status;
                _tableDataSource.Add(gi);
                Focus(gi);
            }
            catch
            {
                // The exception may come from Focus after the row was already added, so the
                // Contains check prevents a duplicate row.
                if (!_tableDataSource.Contains(gi))
                {
                    gi.TableName = tablename;
                    gi.Status = "ReIndex Failed";
                    _tableDataSource.Add(gi);
                }
            }
        }
        void MyWorker_RunWorkerCompleted(object Sender, RunWorkerCompletedEventArgs e)
        {
            // When the work is cancelled, the cursor and button are left as they are.
            if (!e.Cancelled)
            {
                StopCursor();
                btnIndexRebuild.IsEnabled = true;
            }
        }
        void MyWorker_DoWork(object Sender, System.ComponentModel.DoWorkEventArgs e)
        {
            foreach (var d in tableList)
            {
                // Sleeping here spaces out the queued rebuilds by half a second each. The rebuild
                // itself does not run on this thread.
                Thread.Sleep(500);
                if (MyWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {                 
                    UpdateMyDelegatedelegate update = new UpdateMyDelegatedelegate(UpdateMyDelegateLabel);                
                    // BeginInvoke returns without waiting, so this loop can finish before the
                    // queued rebuilds have run.
                    this.dgtcTable.Dispatcher.BeginInvoke(DispatcherPriority.Normal, update, d);
                }
            }
        }
        /// <summary>
        /// The row container is null when the grid has not generated that row. In that case the
        /// method forces a layout, scrolls the row into view and looks up the container again. It
        /// then enables the cell in the dgtcTable column.
        /// </summary>
        private void Focus(TableNamesData data)
        {
            var rowIndex = _tableDataSource.IndexOf(data);
            var row = (DataGridRow)dgTable.ItemContainerGenerator.ContainerFromIndex(rowIndex);
            if (row == null)
            {
                dgTable.UpdateLayout();
                dgTable.ScrollIntoView(dgTable.Items[rowIndex]);
                row = (DataGridRow)dgTable.ItemContainerGenerator.ContainerFromIndex(rowIndex);
            }
            if (row != null)
            {
                var cellsPresenter = GetVisualChild<DataGridCellsPresenter>(row);
                if (cellsPresenter == null)
                {
                    dgTable.ScrollIntoView(rowIndex, this.dgTable.Columns[0]);
                    cellsPresenter = GetVisualChild<DataGridCellsPresenter>(row);
                }
                if (cellsPresenter != null && cellsPresenter.Items != null)
                {
                    int colIndex = dgTable.Columns.IndexOf(dgtcTable);
                    DataGridCell cell = (DataGridCell)cellsPresenter.ItemContainerGenerator.ContainerFromIndex(colIndex);
                    if (cell != null)
                    {
                        cell.IsEnabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Searches depth-first and returns the first descendant of type T. Each child is tested
        /// before its own subtree is searched, and the result is null if no descendant matches.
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
        void StartCursor()
        {
            // The override applies to the whole application until StopCursor replaces it with
            // Arrow.
            Mouse.OverrideCursor = Cursors.AppStarting;
        }
        void StopCursor()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }       
    }
}
