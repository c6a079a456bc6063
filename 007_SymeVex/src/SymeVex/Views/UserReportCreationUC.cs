/*
 * Builds a report-definition form in code, checks it on Save, packs the header, the query choice,
 * the options and the columns into one XML element, and inserts one row from that element with a
 * single SQL statement. The module combo drives the sub-module combo through its SelectionChanged
 * handler. The two grids edit the _options and _columns collections in place, and SaveProcess
 * reads those collections and the text fields directly. A successful save calls ClearProcess,
 * which resets every input except the module selection, so the next report starts from the same
 * module.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using JalveRio.Helpers;
using RalsaZa.ToolModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Creates a user report (a row of dbo.UserReports, listed by UserReportCreationReportUC and
    /// opened by the user reports): its name, reports sub-module and position, its query or
    /// procedure, its options and its columns. Create Procedure opens the procedure screen the
    /// caller hands in. A new report takes the next free menu item id, as the report wizard's do,
    /// and is saved in the wizard's form (the values reach the SQL as one XML parameter).
    /// </summary>
    public class UserReportCreationUC : UserControl
    {
        /// <summary>
        /// May be null; the Create Procedure button then does nothing.
        /// </summary>
        private readonly UserControl _createProcedureUC;
        private readonly NewReportGenerationData _data = new NewReportGenerationData();
        /// <summary>
        /// _options and _columns are the live ItemsSource of the two grids, so rows the user types
        /// land here directly, and clearing these collections empties the grids.
        /// </summary>
        private readonly ObservableCollection<NewReportGenerationColumnsData> _options = new ObservableCollection<NewReportGenerationColumnsData>();
        private readonly ObservableCollection<NewReportGenerationColumnsData> _columns = new ObservableCollection<NewReportGenerationColumnsData>();
        private readonly ComboBox comboModule;
        /// <summary>
        /// Its items are replaced every time the module selection changes.
        /// </summary>
        private readonly ComboBox comboSubModule = new ComboBox { DisplayMemberPath = "Name", MinWidth = 200 };
        private readonly TextBox txtName = new TextBox { MinWidth = 200 };
        /// <summary>
        /// Starts at "0"; SaveProcess parses it and uses 0 for any text that is not an integer.
        /// </summary>
        private readonly TextBox txtPosition = new TextBox { MinWidth = 60, Text = "0" };
        private readonly TextBox txtSPName = new TextBox { MinWidth = 200 };
        private readonly CheckBox chbxUseSP = new CheckBox { Content = "Use Procedure", VerticalAlignment = VerticalAlignment.Center };
        private readonly TextBox txtQuery = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, Height = 100, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        public UserReportCreationUC(UserControl createProcedureUC)
        {
            _createProcedureUC = createProcedureUC;
            ToolDesignerHelper tdh = new ToolDesignerHelper();
            // tdh is captured by the SelectionChanged lambda below, so the same helper loads the
            // sub-modules for the life of the control.
            comboModule = new ComboBox { DisplayMemberPath = "Name", MinWidth = 200, ItemsSource = tdh.GetModulesListByMenuItemParentId(3) };
            // When the selection is not an MstType, for example after it is cleared to null, the
            // sub-module list is set to null so it does not keep the previous module's entries.
            comboModule.SelectionChanged += (s, e) =>
                comboSubModule.ItemsSource = comboModule.SelectedItem is MstType module ? tdh.GetSubModulesList(module) : null;

            Button btnProcedure = new Button { Content = "Create Procedure", Margin = new Thickness(10, 0, 0, 0) };
            btnProcedure.Click += (s, e) =>
            {
                // The same control instance is put into a new CustomWindow on every click, and
                // ShowDialog blocks until that window closes.
                if (_createProcedureUC != null)
                    new CustomWindow(_createProcedureUC, string.Empty, "Close", "Create Procedure") { Width = 900, Height = 600 }.ShowDialog();
            };
            Button btnSave = new Button { Content = "Save", MinWidth = 80 };
            btnSave.Click += (s, e) => SaveProcess();
            Button btnClear = new Button { Content = "Clear", MinWidth = 80, Margin = new Thickness(10, 0, 0, 0) };
            btnClear.Click += (s, e) => ClearProcess();

            WrapPanel header = new WrapPanel();
            // Each tuple is a caption and its input; the caption TextBlock is added first so every
            // input follows its label in the wrap order.
            foreach (var field in new (string, UIElement)[] { ("Report Name", txtName), ("Module", comboModule), ("Sub Module", comboSubModule), ("Position", txtPosition), ("Procedure", txtSPName) })
            {
                header.Children.Add(new TextBlock { Text = field.Item1, Margin = new Thickness(10, 4, 4, 4), VerticalAlignment = VerticalAlignment.Center });
                header.Children.Add(field.Item2);
            }
            header.Children.Add(chbxUseSP);
            header.Children.Add(btnProcedure);

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 6, 0, 6) };
            buttons.Children.Add(btnSave);
            buttons.Children.Add(btnClear);

            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(header);
            panel.Children.Add(new TextBlock { Text = "Query", Margin = new Thickness(0, 6, 0, 2) });
            panel.Children.Add(txtQuery);
            panel.Children.Add(new TextBlock { Text = "Report Options", Margin = new Thickness(0, 6, 0, 2) });
            panel.Children.Add(Grid(_options, true));
            panel.Children.Add(new TextBlock { Text = "Report Columns", Margin = new Thickness(0, 6, 0, 2) });
            panel.Children.Add(Grid(_columns, false));
            panel.Children.Add(buttons);
            // The form sits in a ScrollViewer so it can scroll when the query box and the two
            // 150-high grids are taller than the window.
            Content = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>The rows of options (with their master type, selection and order) or columns (with width and hide).</summary>
        private static DataGrid Grid(ObservableCollection<NewReportGenerationColumnsData> rows, bool options)
        {
            // CanUserAddRows lets the user append rows through the grid's blank new-item row; at
            // save, rows left with an empty ColumnName are dropped.
            DataGrid grid = new DataGrid { ItemsSource = rows, AutoGenerateColumns = false, CanUserAddRows = true, Height = 150 };
            grid.Columns.Add(new DataGridTextColumn { Header = "Column Name", Binding = new Binding("ColumnName"), Width = 150 });
            grid.Columns.Add(new DataGridTextColumn { Header = "Caption", Binding = new Binding("Caption"), Width = 150 });
            grid.Columns.Add(new DataGridTextColumn { Header = "Data Type", Binding = new Binding("DataType"), Width = 100 });
            grid.Columns.Add(new DataGridTextColumn { Header = "Position", Binding = new Binding("Position") });
            if (options)
            {
                // The path runs through MstType, so this column edits the Id on the row's MstType
                // object; SaveProcess writes TypeId 0 when MstType is null.
                grid.Columns.Add(new DataGridTextColumn { Header = "Master Type Id", Binding = new Binding("MstType.Id") });
                grid.Columns.Add(new DataGridTextColumn { Header = "Multi Selection", Binding = new Binding("MultiSelection") });
                grid.Columns.Add(new DataGridTextColumn { Header = "Order By", Binding = new Binding("OrderBy") });
            }
            else
            {
                // SaveProcess stores 100 in place of any Width of 0 or less.
                grid.Columns.Add(new DataGridTextColumn { Header = "Width", Binding = new Binding("Width") });
                grid.Columns.Add(new DataGridTextColumn { Header = "Hide", Binding = new Binding("Hide") });
            }
            return grid;
        }

        private void SaveProcess()
        {
            MSGHelper msgh = new MSGHelper();
            int position = 0;
            // TryParse leaves position at 0 for empty or non-numeric text, e.g. "abc" gives 0.
            int.TryParse(txtPosition.Text, out position);
            // The checks run in order and only the first failure is shown: empty name, then no
            // sub-module, then no row with a ColumnName. All returns true on an empty collection,
            // so a columns grid with no rows also fails the third check.
            string message = string.IsNullOrWhiteSpace(txtName.Text) ? "Please enter Report Name."
                           : !(comboSubModule.SelectedItem is MstType) ? "Please select Sub Module."
                           : _columns.All(x => string.IsNullOrEmpty(x.ColumnName)) ? "Please enter the Report Columns."
                           : string.Empty;
            if (!string.IsNullOrEmpty(message))
            {
                msgh.MessageBox(MessageType.Information, message);
                return;
            }
            // The menu item id is fetched from GetMaxMenuItemId at save time, not when the form
            // opens; the name is trimmed here and goes into the XML trimmed.
            _data.MenuItem = new MstType(new TellaDex.Helpers.MstReportListHelper().GetMaxMenuItemId(), txtName.Text.Trim());
            _data.Position = position;

            // ReportQuery keeps either the query text or the trimmed procedure name, chosen by the
            // Use Procedure box, with the other left empty. A null Caption falls back to
            // ColumnName, and a null DataType or OrderBy becomes an empty string, because
            // XAttribute does not accept a null value.
            XElement input = new XElement("UserReports",
                new XElement("Header", new XAttribute("MenuItemId", _data.MenuItem.Id), new XAttribute("MenuItemName", _data.MenuItem.Name),
                    new XAttribute("SubModule", (comboSubModule.SelectedItem as MstType).Id), new XAttribute("Position", _data.Position)),
                new XElement("ReportQuery", new XAttribute("Query", chbxUseSP.IsChecked == true ? string.Empty : txtQuery.Text),
                    new XAttribute("UseSP", chbxUseSP.IsChecked == true ? 1 : 0), new XAttribute("SPName", chbxUseSP.IsChecked == true ? txtSPName.Text.Trim() : string.Empty)),
                new XElement("ReportOptions", _options.Where(x => !string.IsNullOrEmpty(x.ColumnName)).Select(x => new XElement("ReportOptionsData",
                    new XAttribute("ColumnName", x.ColumnName), new XAttribute("Caption", x.Caption ?? x.ColumnName), new XAttribute("DataType", x.DataType ?? string.Empty),
                    new XAttribute("Position", x.Position), new XAttribute("TypeId", x.MstType != null ? x.MstType.Id : 0),
                    new XAttribute("MultiSelection", x.MultiSelection), new XAttribute("OrderBy", x.OrderBy ?? string.Empty)))),
                new XElement("ReportColumns", _columns.Where(x => !string.IsNullOrEmpty(x.ColumnName)).Select(x => new XElement("ReportColumnsData",
                    new XAttribute("ColumnName", x.ColumnName), new XAttribute("Caption", x.Caption ?? x.ColumnName), new XAttribute("DataType", x.DataType ?? string.Empty),
                    new XAttribute("Position", x.Position), new XAttribute("Width", x.Width > 0 ? x.Width : 100), new XAttribute("Hide", x.Hide)))));

            // The Header scalars are read back from @input's attributes, and the three other
            // elements are stored whole through query('.'). The insert has no column list, so the
            // values are positional and must follow dbo.UserReports' column order; the trailing
            // constants fill its last four columns.
            string query = "Insert Into dbo.UserReports Select" +
                " (Select C.value('@MenuItemId','int') From @input.nodes('/UserReports/Header') T(C))," +
                " (Select C.value('@MenuItemName','nvarchar(250)') From @input.nodes('/UserReports/Header') T(C))," +
                " (Select C.value('@SubModule','int') From @input.nodes('/UserReports/Header') T(C))," +
                " (Select T.c.query('.') From @input.nodes('/UserReports/ReportQuery') T(c))," +
                " (Select T.c.query('.') From @input.nodes('/UserReports/ReportOptions') T(c))," +
                " (Select T.c.query('.') From @input.nodes('/UserReports/ReportColumns') T(c))," +
                " (Select C.value('@Position','int') From @input.nodes('/UserReports/Header') T(C)), 0, '0', 0";
            // Success means ExecuteQueryWithXML returned null or empty; any other result leaves
            // the form unchanged and shows no message here.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query)))
            {
                msgh.MessageBox(MessageType.Information, "User Report Saved Successfully.");
                // Because the form is cleared, a second Save click fails the empty-name check
                // instead of inserting the same report again.
                ClearProcess();
            }
        }

        /// <summary>
        /// comboModule keeps its selection, so comboSubModule still lists that module's sub-modules
        /// after its selection is set to null.
        /// </summary>
        private void ClearProcess()
        {
            txtName.Text = string.Empty;
            txtPosition.Text = "0";
            txtQuery.Text = string.Empty;
            txtSPName.Text = string.Empty;
            chbxUseSP.IsChecked = false;
            comboSubModule.SelectedItem = null;
            _options.Clear();
            _columns.Clear();
        }
    }
}
