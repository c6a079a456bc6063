/*
 * Hosts an editable grid of value-based scheme rows bound to an observable collection, which is
 * filled from the constructor's list or given one blank row. Each finished row edit re-checks
 * every row. When all rows pass, a blank row is appended and a shared helper moves focus to the
 * new row's first cell. Otherwise the first failing row raises a message naming its 1-based
 * position, and nothing is added. Headers show 1-based positions, the context delete removes the
 * current row after confirmation, and the grid starts editing when it gains keyboard focus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for SchemeValueBasedUC.xaml
    /// </summary>
    public partial class SchemeValueBasedUC : System.Windows.Controls.UserControl
    {
        public ObservableCollection<SchemeBuyData> _bodySource;
        private MSGHelper _msgh;
        public SchemeValueBasedUC(List<SchemeBuyData> list)
        {
            InitializeComponent();
            _msgh = new MSGHelper();
            _bodySource = new ObservableCollection<SchemeBuyData>();
            // A null or empty list still produces one blank row, so there is always a row to edit.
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
            dgBody.RowEditEnding += DgBody_RowEditEnding;
        }



        private void DgBody_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {

            var isValidate = RowValidate();
            if (isValidate)
            {
                // Added before the focus helper runs so the new row already exists for it to
                // target.
                _bodySource.Add(new SchemeBuyData());
                // Skips the focus step when no event data is passed.
                if (e != null)
                {
                    DataGridHelper.DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(sender as DataGrid, e);
                }
            }


        }
        /// <summary>
        /// Returns true only if every row has FromValue and ToValue above zero plus DiscRate or
        /// Disc above zero. At the first failing row it shows that row's message and returns false.
        /// A null or empty collection returns false without any message.
        /// </summary>
        private bool RowValidate()
        {
            var result = false;

            if (_bodySource != null)
            {
                if (_bodySource.Count() > 0)
                {
                    // Zero-based position of the row being checked, used to number the messages;
                    // row + 1 makes it 1-based, so a missing From Value on the second row reads
                    // "Row : 2 Please enter From Value."
                    int row = 0;
                    foreach (var body in _bodySource)
                    {
                        if (row <= _bodySource.Count() - 1)
                        {
                            // The checks are nested, so a row reports only its first missing
                            // field: From Value, then To Value, then the discount.
                            if (body.FromValue > 0)
                            {
                                if (body.ToValue > 0)
                                {
                                    if (body.DiscRate > 0 || body.Disc > 0)
                                        result = true;
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Question, "Row : " + (row + 1).ToString() + " Please enter any one: Disc Rate/ Disc.");
                                        return false;
                                    }

                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Question, "Row : " + (row + 1).ToString() + " Please enter From To Value.");
                                    return false;
                                }

                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Question, "Row : " + (row + 1).ToString() + " Please enter From Value.");
                                return false;
                            }
                        }

                        row++;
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
        private void dgBody_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Puts the current cell into edit mode as soon as the grid takes keyboard focus.
            dgBody.BeginEdit();
        }

    }
}
