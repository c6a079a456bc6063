/*
 * Hosts an editable grid of buy-scheme rows bound to an observable collection, which is filled
 * from the constructor's list or given one blank row. When a row edit ends, every row is checked.
 * If all rows pass, a blank row is appended, and once the current edit has finished, focus moves
 * to that row's first cell in edit mode. Row headers show 1-based positions. The context delete
 * removes the current row after a yes/no prompt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for SchemeBuyUC.xaml
    /// </summary>
    public partial class SchemeBuyUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Backing collection for dgBody; rows are added and removed here, and the grid follows its
        /// change notifications.
        /// </summary>
        public ObservableCollection<SchemeBuyData> _bodySource;
        private MSGHelper _msgh;
        public SchemeBuyUC(List<SchemeBuyData> list)
        {
            InitializeComponent();
            _msgh = new MSGHelper();
            _bodySource = new ObservableCollection<SchemeBuyData>();

            // A null or empty list still produces one blank row, so the grid always has a row to
            // type into.
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                    _bodySource.Add(list[i]);
            }
            else
            {
                _bodySource.Add(new SchemeBuyData());
            }
            dgBody.ItemsSource = _bodySource;

            dgBody.LoadingRow += DgBody_LoadingRow;
            // Removing before adding keeps at most one subscription of this handler on the grid.
            dgBody.RowEditEnding -= DgBody_RowEditEnding;
            dgBody.RowEditEnding += DgBody_RowEditEnding;
        }





        private void DgBody_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {

            // Validation covers every row in the collection, not only the row being edited.
            var isValidate = RowValidate();
            if (isValidate)
            {
                _bodySource.Add(new SchemeBuyData());

                try
                {
                    // Deferred at Input priority so the ending edit completes before the grid
                    // commits and moves to the new row.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        DataGrid grid = sender as DataGrid;
                        // Count already includes the row just added, so rowindex - 1 points at it;
                        // with three rows plus the new one, Count is 4 and Items[3] is the blank
                        // row.
                        int rowindex = _bodySource.Count;

                        if (grid != null)
                        {
                            grid.CommitEdit(DataGridEditingUnit.Row, true);
                            grid.ScrollIntoView(grid.Items[rowindex - 1], grid.Columns[0]);
                            grid.CurrentCell = new DataGridCellInfo(grid.Items[rowindex - 1], grid.Columns[0]);
                            grid.BeginEdit();
                        }

                    }), System.Windows.Threading.DispatcherPriority.Input);

                }
                catch (Exception)
                {

                }

            }
        }

        /// <summary>
        /// Returns true only when every row has FromQty above zero and at least one of GetQty,
        /// DiscRate, Disc or FixedRate above zero. The first failing row ends the scan with false,
        /// and a null or empty collection also gives false.
        /// </summary>
        private bool RowValidate()
        {
            var result = false;

            if (_bodySource != null)
            {
                if (_bodySource.Count() > 0)
                {
                    foreach (var body in _bodySource)
                    {
                        if (body.FromQty > 0)
                        {
                            if (body.GetQty > 0 || body.DiscRate > 0 || body.Disc > 0 || body.FixedRate > 0)
                                result = true;
                            else
                                return false;
                        }
                        else
                            return false;

                    }
                }
            }

            return result;
        }

        private void DgBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {

            // GetIndex is zero-based, so the first row is labelled "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();

        }





        #region Data Grid



        private void miDelete_Click(object sender, RoutedEventArgs e)
        {
            var SelectedCell = dgBody.CurrentCell;
            if (_bodySource.Count >= 1)
            {
                // This is the current cell's item, or null if it is not a SchemeBuyData, in which
                // case Remove finds nothing to delete.
                var selecteddata = dgBody.CurrentCell.Item as SchemeBuyData;

                if (_msgh.MessageBox(MessageType.Question, "Are you sure, want to delete the Row?", "Yes", "No"))
                {
                    _bodySource.Remove(selecteddata);

                    // Called after Remove so the helper receives the reduced row count.
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(
                        dgBody,
                        _bodySource.Count
                        );

                    _msgh.MessageBox(MessageType.Question, "Row deleted successfully.");
                }
            }
        }

        #endregion

    }
}
