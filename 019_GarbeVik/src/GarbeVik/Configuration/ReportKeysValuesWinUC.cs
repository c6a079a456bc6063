/*
 * Builds its whole layout in code: two multi-select lists of the report's columns for keys and
 * values, name and caption boxes with an Add button, and a read-only grid of the views. Add checks
 * the selection and the name, then appends a view whose keys and values are the chosen column
 * names. Delete in the grid's context menu removes the selected view. The grid is bound to
 * _bodySource, so both changes show at once.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// The summary views of a report: each is a button that groups the report rows by the key
    /// columns and totals the value columns. Keys and values are the report's column names, joined
    /// with ';'. A column may not be both a key and a value of one view, and button names are
    /// unique. The caller reads the result from _bodySource.
    /// </summary>
    public class ReportKeysValuesWinUC : UserControl
    {
        /// <summary>
        /// Holds the incoming views plus those added, minus those deleted. It is the grid's
        /// ItemsSource.
        /// </summary>
        public ObservableCollection<ReportKeyValuesColumnsData> _bodySource;

        /// <summary>
        /// A null list becomes empty, which leaves both column lists empty.
        /// </summary>
        private readonly List<LandevelReportColumnsData> _columnsList;
        private readonly ListBox lbKeys;
        private readonly ListBox lbValues;
        private readonly TextBox txtButtonName;
        private readonly TextBox txtCaption;
        private readonly DataGrid dgBody;
        private MSGHelper _msgh;

        public ReportKeysValuesWinUC(List<LandevelReportColumnsData> columnsList, List<ReportKeyValuesColumnsData> summaryViewDataList)
        {
            _columnsList = columnsList ?? new List<LandevelReportColumnsData>();
            _bodySource = new ObservableCollection<ReportKeyValuesColumnsData>();
            // Copies, so edits here leave the caller's rows as they were until OK.
            if (summaryViewDataList != null)
            {
                foreach (ReportKeyValuesColumnsData data in summaryViewDataList)
                {
                    // Address and Width are carried over even though the grid does not show them.
                    _bodySource.Add(new ReportKeyValuesColumnsData { ButtonName = data.ButtonName, Caption = data.Caption, Keys = data.Keys, Values = data.Values, Address = data.Address, Width = data.Width });
                }
            }

            // Two separate lists over the same columns, so one column can be picked in both;
            // btnAddValues_Click rejects that.
            lbKeys = NewColumnsList();
            lbValues = NewColumnsList();
            txtButtonName = new TextBox { Width = 200, Margin = new Thickness(2) };
            txtCaption = new TextBox { Width = 200, Margin = new Thickness(2) };
            Button btnAdd = new Button { Content = "Add", Margin = new Thickness(2), Padding = new Thickness(10, 2, 10, 2) };
            btnAdd.Click += btnAddValues_Click;

            Grid header = new Grid();
            header.ColumnDefinitions.Add(new ColumnDefinition());
            header.ColumnDefinitions.Add(new ColumnDefinition());
            StackPanel keysPanel = new StackPanel { Margin = new Thickness(2) };
            keysPanel.Children.Add(new TextBlock { Text = "Keys" });
            keysPanel.Children.Add(lbKeys);
            StackPanel valuesPanel = new StackPanel { Margin = new Thickness(2) };
            valuesPanel.Children.Add(new TextBlock { Text = "Values" });
            valuesPanel.Children.Add(lbValues);
            // The values panel goes in the second column; the keys panel stays in the first by
            // default.
            Grid.SetColumn(valuesPanel, 1);
            header.Children.Add(keysPanel);
            header.Children.Add(valuesPanel);

            StackPanel namePanel = new StackPanel { Orientation = Orientation.Horizontal };
            namePanel.Children.Add(new TextBlock { Text = "Button Name", Width = 80, VerticalAlignment = VerticalAlignment.Center });
            namePanel.Children.Add(txtButtonName);
            namePanel.Children.Add(new TextBlock { Text = "Caption", Width = 60, Margin = new Thickness(10, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center });
            namePanel.Children.Add(txtCaption);
            namePanel.Children.Add(btnAdd);

            dgBody = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, CanUserAddRows = false, ItemsSource = _bodySource, Margin = new Thickness(2) };
            dgBody.Columns.Add(new DataGridTextColumn { Header = "Button Name", Binding = new Binding("ButtonName"), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
            dgBody.Columns.Add(new DataGridTextColumn { Header = "Caption", Binding = new Binding("Caption"), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
            dgBody.Columns.Add(new DataGridTextColumn { Header = "Keys", Binding = new Binding("Keys"), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
            dgBody.Columns.Add(new DataGridTextColumn { Header = "Values", Binding = new Binding("Values"), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
            MenuItem miDelete = new MenuItem { Header = "Delete" };
            miDelete.Click += miDelete_Click;
            dgBody.ContextMenu = new ContextMenu();
            dgBody.ContextMenu.Items.Add(miDelete);

            // The header and name panel dock to the top in the order they are added. The grid,
            // added last, fills the remaining space.
            DockPanel root = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            DockPanel.SetDock(namePanel, Dock.Top);
            root.Children.Add(header);
            root.Children.Add(namePanel);
            root.Children.Add(dgBody);
            Content = root;
        }

        /// <summary>
        /// Columns with a null or empty ColumnName are left out, since views store column names.
        /// Each call makes its own list, so the two list boxes keep separate selections.
        /// </summary>
        private ListBox NewColumnsList()
        {
            ListBox listBox = new ListBox { SelectionMode = SelectionMode.Multiple, Height = 150, DisplayMemberPath = "Caption" };
            listBox.ItemsSource = _columnsList.Where(x => !string.IsNullOrEmpty(x.ColumnName)).ToList();
            return listBox;
        }

        /// <summary>
        /// Checks run in order: at least one key and one value, a non-empty name, a name not
        /// already used (exact, case-sensitive match), and no column in both lists. Only the first
        /// failing check is shown, and nothing changes.
        /// </summary>
        private void btnAddValues_Click(object sender, RoutedEventArgs e)
        {
            List<string> keys = lbKeys.SelectedItems.Cast<LandevelReportColumnsData>().Select(x => x.ColumnName).ToList();
            List<string> values = lbValues.SelectedItems.Cast<LandevelReportColumnsData>().Select(x => x.ColumnName).ToList();
            string buttonName = txtButtonName.Text;

            if (keys.Count == 0 || values.Count == 0)
            {
                _msgh.MessageBox(MessageType.Hint, "Please select atleast one key and one value.");
                return;
            }
            if (string.IsNullOrEmpty(buttonName))
            {
                _msgh.MessageBox(MessageType.Hint, "Button Name should not be empty.");
                return;
            }
            if (_bodySource.Any(x => x.ButtonName == buttonName))
            {
                _msgh.MessageBox(MessageType.Hint, "Button Name alreay exists.");
                return;
            }
            if (keys.Any(values.Contains))
            {
                _msgh.MessageBox(MessageType.Hint, "Keys Values should not be same.");
                return;
            }

            // Names are joined in the order SelectedItems gives. For example, keys MemberNo and
            // Date become "MemberNo;Date". An empty caption falls back to the button name, and
            // Address is left unset.
            _bodySource.Add(new ReportKeyValuesColumnsData
            {
                ButtonName = buttonName,
                Caption = string.IsNullOrEmpty(txtCaption.Text) ? buttonName : txtCaption.Text,
                Keys = string.Join(";", keys),
                Values = string.Join(";", values),
                Width = 100
            });
            // The inputs are cleared so the next view starts empty.
            txtButtonName.Text = string.Empty;
            txtCaption.Text = string.Empty;
            lbKeys.UnselectAll();
            lbValues.UnselectAll();
        }

        private void miDelete_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no grid row is selected.
            ReportKeyValuesColumnsData data = dgBody.SelectedItem as ReportKeyValuesColumnsData;
            if (data != null)
            {
                _bodySource.Remove(data);
            }
        }
    }
}
