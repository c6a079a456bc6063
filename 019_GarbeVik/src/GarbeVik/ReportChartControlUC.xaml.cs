/*
 * Lets a user build a chart from a report's DataTable. The constructor splits the report columns
 * into argument and value choices and lists the chart names stored in dbo.ChartConfig for the menu
 * item. Closing the value combo's popup keeps the checked value columns as one comma-joined
 * string, and the bar, line and pie buttons pass the table, the selected argument and that string
 * to ChartsHelper, showing one host and hiding the other two. View reloads a saved setup by name
 * and redraws it as a bar chart, and Save inserts a new ChartConfig row or updates the loaded one
 * by ChartId, then closes the parent window.
 */
using DevExpress.Xpf.Editors;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik
{
    /// <summary>
    /// Interaction logic for ReportChartControlUC.xaml
    /// </summary>
    public partial class ReportChartControlUC : UserControl
    {
        /// <summary>
        /// Report rows passed in by the constructor; every chart is drawn from this table.
        /// </summary>
        DataTable _dt;
        /// <summary>
        /// Comma-joined value column names, e.g. "Qty,Amount", set by the popup-close handler or by
        /// View; empty means no value column is chosen, which stops the bar and line buttons.
        /// </summary>
        string selectedvaluesmembers;
        MSGHelper _msgh;
        /// <summary>
        /// Menu item whose stored charts are listed and under which new charts are inserted.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Last line chart built; printing uses it while the line host is visible.
        /// </summary>
        ReportDevExpChartNew linecharts;
        /// <summary>
        /// Last bar chart built, from the bar button or from View; printing uses it while the bar
        /// host is visible.
        /// </summary>
        ReportDevExpChartNew barcharts;
        public List<string> chartNameList;
        /// <summary>
        /// Value column names from GenerateColumnsList; View walks this list to re-check the stored
        /// Y-axis columns.
        /// </summary>
        List<string> _valuessList;
        /// <summary>
        /// ChartId of the setup loaded by View; it stays 0 until one is loaded, and Save only
        /// offers an update when it is above 0.
        /// </summary>
        int _existChartid;
        /// <summary>
        /// Pie data returned when the pie chart was built, handed to the A4 pie print.
        /// </summary>
        List<PieChartData> piechartlist;
        public ReportChartControlUC(DataTable dt, List<LandevelReportColumnsData> reportColumnsList, int menuItemId)
        {
            InitializeComponent();
            // Set before GetChartNameListByUserRoleId runs, because that query filters on this id.
            _menuItemId = menuItemId;
            selectedvaluesmembers = string.Empty;
            GenerateColumnsList(reportColumnsList);
            chartNameList = GetChartNameListByUserRoleId();
            comboChart.ItemsSource = chartNameList;
            _dt = dt;
            this.Loaded += ReportChartControlUC_Loaded;
        }

        #region Methods

        private void ReportChartControlUC_Loaded(object sender, RoutedEventArgs e)//Load Event Function
        {
            
        }

        /// <summary>
        /// Fills the argument and value combos from the report column metadata; the value list
        /// keeps the columns whose DataType string equals the NVARCHAR, TIME, DATETIME, DATE or
        /// VARCHAR name.
        /// </summary>
        private void GenerateColumnsList(List<LandevelReportColumnsData> reportColumnsList)
        {
            List<string> columnslist = reportColumnsList.Select(x => x.ColumnName).ToList();
            // With no report columns both combos are left without items and _valuessList stays
            // null.
            if (columnslist != null && columnslist.Count > 0)
            {
                List<string> argumentList = reportColumnsList.Where(y => !y.DataType.Equals(FDataTypes.NVARCHAR.ToString()) ||
                !y.DataType.Equals(FDataTypes.TIME.ToString()) ||
                !y.DataType.Equals(FDataTypes.DATETIME.ToString()) ||
                !y.DataType.Equals(FDataTypes.DATE.ToString()) ||
                !y.DataType.Equals(FDataTypes.VARCHAR.ToString())).Select(x => x.ColumnName).ToList();
                comboArgumentDataMember.ItemsSource = argumentList;

                List<string> valuesList = reportColumnsList.Where(y => y.DataType.Equals(FDataTypes.NVARCHAR.ToString()) ||
                 y.DataType.Equals(FDataTypes.TIME.ToString()) ||
                 y.DataType.Equals(FDataTypes.DATETIME.ToString()) ||
                 y.DataType.Equals(FDataTypes.DATE.ToString()) ||
                 y.DataType.Equals(FDataTypes.VARCHAR.ToString())).Select(x => x.ColumnName).ToList();
                _valuessList = valuesList;
                comboValueDataMember.ItemsSource = valuesList;
            }
        }

        /// <summary>
        /// Reads ChartName from every ChartConfig row of this menu item and keeps the non-empty
        /// names in table order; a null or empty table gives an empty list.
        /// </summary>
        private List<string> GetChartNameListByUserRoleId()
        {
            List<string> chartlist = new List<string>();
            string query = string.Format("select ChartName From dbo.ChartConfig where MenuItemId in ({0})",_menuItemId);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string _chartName = string.Empty;
                    // A DBNull name turns into an empty string here, so the next check skips it.
                    if (dt.Rows[i]["ChartName"].ToString() != null) { _chartName = dt.Rows[i]["ChartName"].ToString(); }
                    if (!string.IsNullOrEmpty(_chartName)) { chartlist.Add(_chartName); }
                }
            }
            return chartlist;
        }

        /// <summary>
        /// Rebuilds selectedvaluesmembers from the checked items each time the popup closes, e.g.
        /// checked Qty and Amount give "Qty,Amount"; no checked items or a null edit value reset it
        /// to empty.
        /// </summary>
        private void comboValueDataMember_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            selectedvaluesmembers = string.Empty;
            ComboBoxEdit combo = sender as ComboBoxEdit;
            if (combo!=null && combo.EditValue != null)
            {
                // A multi-select edit value is a collection of the checked items; any other value
                // gives null here and falls to the empty branch.
                var checkedItems = combo.EditValue as System.Collections.Generic.IEnumerable<object>;
                if (checkedItems != null && checkedItems.Count() > 0)
                {
                    int i = 0;
                    foreach (var res in checkedItems)
                    {
                        // The first item is written without a leading comma, each later one is
                        // appended after a comma.
                        if (i == 0)
                        {
                            selectedvaluesmembers = res.ToString();
                        }
                        else
                        {
                            selectedvaluesmembers = selectedvaluesmembers + "," + res.ToString(); ;
                        }
                        i++;
                    }
                }
                else
                {
                    selectedvaluesmembers = string.Empty;
                    return;
                }
            }
            else
            {
                selectedvaluesmembers = string.Empty;
            }
        }

        /// <summary>
        /// Draws a bar chart from _dt with the selected argument, or an empty string when none is
        /// selected, and the comma-joined value columns.
        /// </summary>
        private void btnbarchart_Click(object sender, RoutedEventArgs e)
        {
            string argument = string.Empty;
            if (comboArgumentDataMember.SelectedItem != null)
            {
                argument = comboArgumentDataMember.SelectedItem.ToString();
            }
            
            // The other hosts are hidden first so only one host is visible, which is what printing
            // tests.
            LineChart.Visibility = Visibility.Hidden;
            PieChartGrid.Visibility = Visibility.Hidden;
            // Only the value string is tested; an empty argument still goes to the helper.
            if (selectedvaluesmembers != null && !string.IsNullOrEmpty(selectedvaluesmembers))
            {
                // The old chart is removed so repeated clicks do not stack charts in the host.
                BarChart.Children.Clear();
                BarChart.Visibility = Visibility.Visible;
                barcharts = new ChartsHelper().ReturnBarChartControl(_dt, argument, selectedvaluesmembers);
                // A null chart from the helper leaves the host empty but visible.
                if (barcharts != null)
                {
                    BarChart.Children.Add(barcharts);
                }

            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select both X-Axis and Y-Axis");
            }
            
        }

        /// <summary>
        /// Same flow as the bar button, using the line host and the linecharts field.
        /// </summary>
        private void btnlineChart_Click(object sender, RoutedEventArgs e)
        {
            string argument = string.Empty;
            if (comboArgumentDataMember.SelectedItem != null)
            {
                argument = comboArgumentDataMember.SelectedItem.ToString();
            }
            PieChartGrid.Visibility = Visibility.Hidden;
            BarChart.Visibility = Visibility.Hidden;
            if (selectedvaluesmembers != null && !string.IsNullOrEmpty(selectedvaluesmembers))
            {
                LineChart.Children.Clear();
                LineChart.Visibility = Visibility.Visible;
                linecharts = new ChartsHelper().ReturnLineChart(_dt, argument, selectedvaluesmembers);
                if (linecharts != null)
                {
                    LineChart.Children.Add(linecharts);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select both X-Axis and Y-Axis");
            }
        }

        private void btnpieChart_Click(object sender, RoutedEventArgs e)
        {
            AddPieChartControl();
        }

        /// <summary>
        /// Unlike bar and line, shows the pie host with no test on the selections; the argument is
        /// null when nothing is selected.
        /// </summary>
        private void AddPieChartControl()
        {
            PieChartGrid.Visibility = Visibility.Visible;
            LineChart.Visibility = Visibility.Hidden;
            BarChart.Visibility = Visibility.Hidden;
            string argument = comboArgumentDataMember.SelectedItem?.ToString();
            // The sp panel is cleared before the helper fills it with the new pie chart.
            sp.Children.Clear();
            piechartlist = new ChartsHelper().GetPieChartControl(argument, selectedvaluesmembers, _dt, sp);
        }

        /// <summary>
        /// Prints the chart of whichever host is visible, testing line, then bar, then pie; an
        /// exception while printing is caught and nothing is shown.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LineChart.Visibility == Visibility.Visible)
                {
                    if (linecharts != null)
                    {
                        linecharts.PrintA4();
                    }
                }
                else if (BarChart.Visibility == Visibility.Visible)
                {
                    if (barcharts != null)
                    {
                        barcharts.PrintA4();
                    }
                }
                else if (PieChartGrid.Visibility == Visibility.Visible)
                {
                    if (piechartlist != null)
                    {
                        new ReportDevExpChartNew().PrintA4Chart(piechartlist);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the first ChartConfig row whose name matches the combo text by LIKE, restores its
        /// name, flags and axes into the controls, then redraws it as a bar chart.
        /// </summary>
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            if (comboChart != null && comboChart.SelectedItem != null && !string.IsNullOrEmpty(comboChart.Text))
            {
                string query = "Select * from dbo.ChartConfig where ChartName like ('" + EscapeSqlValue(comboChart.Text) + "')";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    txtName.Text = dt.Rows[0]["ChartName"].ToString();
                    // Check boxes are set from the stored flags of this setup.
                    if (dt.Rows[0]["AddChartToDirectReportMenu"].ToString() != null)
                    {
                        int chbxAddChartToDirectReportMenuintvalue = 0;
                        // A value that does not parse leaves 0, so the box is unchecked; only 1
                        // checks it.
                        int.TryParse(dt.Rows[0]["AddChartToDirectReportMenu"].ToString(), out chbxAddChartToDirectReportMenuintvalue);
                        chbxAddChartToDirectReportMenu.IsChecked = chbxAddChartToDirectReportMenuintvalue == 1;
                    }
                    if (dt.Rows[0]["ShowInDB"].ToString() != null)
                    {
                        int chbxShowInDbintvalue = 0;
                        int.TryParse(dt.Rows[0]["ShowInDB"].ToString(), out chbxShowInDbintvalue);
                        chbxShowInDB.IsChecked = chbxShowInDbintvalue == 1;
                    }
                    if (dt.Rows[0]["ApplyAll"].ToString() != null)
                    {
                        int chbxApplyAllintvalue = 0;
                        int.TryParse(dt.Rows[0]["ApplyAll"].ToString(), out chbxApplyAllintvalue);
                        chbxapplyall.IsChecked = chbxApplyAllintvalue == 1;
                    }
                    // Kept so Save can offer to update this row instead of inserting a new one.
                    _existChartid = Convert.ToInt32(dt.Rows[0]["ChartId"]);
                    if (dt.Rows[0]["XAxis"].ToString() != null)
                    {
                        comboArgumentDataMember.SelectedItem = dt.Rows[0]["XAxis"].ToString();
                    }
                    if (dt.Rows[0]["YAxis"].ToString() != null)
                    {
                        // YAxis is split on ';' and rejoined with ',', e.g. "Qty;Amount" becomes
                        // "Qty,Amount" in selectedvaluesmembers.
                        List<string> yvalueslist = dt.Rows[0]["YAxis"].ToString().Split(';').ToList();
                        int i = 0;
                        
                        foreach (var res in yvalueslist)
                        {
                            if (i == 0)
                            {
                                selectedvaluesmembers = res;
                            }
                            else
                            {
                                selectedvaluesmembers = selectedvaluesmembers + "," + res;
                            }
                            i++;
                        }
                        string[] strvaluesarray = dt.Rows[0]["YAxis"].ToString().Split(';');
                        comboValueDataMember.EditValue = dt.Rows[0]["YAxis"].ToString();                        
                        // The checks are rebuilt from scratch so none left from an earlier
                        // selection remain.
                        comboValueDataMember.SelectedItems.Clear();
                        // Re-checks each value column named in the stored list; stored names that
                        // are no longer among the columns get no check but stay in
                        // selectedvaluesmembers.
                        for (int k = 0; k < _valuessList.Count; k++)
                        {
                            if (strvaluesarray.Contains(_valuessList[k]))
                            {
                                comboValueDataMember.SelectedItems.Add(_valuessList[k]);
                            }
                        }
                        
                        // The redraw runs only when the report has rows and repeats the bar-button
                        // steps.
                        if (_dt != null && _dt.Rows.Count > 0)
                        {
                            string argument = string.Empty;
                            if (comboArgumentDataMember.SelectedItem != null)
                            {
                                argument = comboArgumentDataMember.SelectedItem.ToString();
                            }

                            LineChart.Visibility = Visibility.Hidden;
                            PieChartGrid.Visibility = Visibility.Hidden;
                            if (selectedvaluesmembers != null && !string.IsNullOrEmpty(selectedvaluesmembers))
                            {
                                BarChart.Children.Clear();
                                BarChart.Visibility = Visibility.Visible;
                                // As in btnbarchart_Click, the host is cleared first and the
                                // chart is kept in the barcharts field for printing.
                                barcharts = new ChartsHelper().ReturnBarChartControl(_dt, argument, selectedvaluesmembers);
                                if (barcharts != null)
                                {
                                    BarChart.Children.Add(barcharts);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Chart.");
            }
        }

        /// <summary>
        /// Needs a chart name and both axis texts. When a chart loaded by View is still selected,
        /// Yes updates that row and No inserts the setup as a new chart; otherwise the name is
        /// checked for duplicates before inserting. The window closes only after a write succeeds.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtName.Text))
            {
                if (!string.IsNullOrEmpty(comboArgumentDataMember.Text) && !string.IsNullOrEmpty(comboValueDataMember.Text))
                {
                    if (comboChart != null && comboChart.SelectedItem != null && !string.IsNullOrEmpty(comboChart.Text) && _existChartid > 0)
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Do you want to update the chart configuration?", "Yes", "No"))
                        {
                            if (UpdateChartProcess())
                            {
                                _msgh.MessageBox(MessageType.Information, "Chart Updated Sucessfully.");
                                windowClose(sender);
                            }
                        }
                        else
                        {
                            // Choosing No inserts without the duplicate-name check.
                            if (ChartSaveProcess())
                            {
                                _msgh.MessageBox(MessageType.Information, "Chart Saved Sucessfully.");
                                windowClose(sender);
                            }
                        }
                    }
                    else
                    {
                        bool status = CheckChartNameExists();
                        if (status)
                        {
                            if (ChartSaveProcess())
                            {
                                _msgh.MessageBox(MessageType.Information, "Chart Saved Sucessfully.");
                                windowClose(sender);
                            }
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Both X-axis and Y-axis are required.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Chart Name Required.");
            }
        }

        /// <summary>
        /// Builds the insert with a ChartId taken from PivotHelper, the check boxes as 0 or 1 and
        /// the text values passed through EscapeSqlValue; an empty result string from
        /// ExecuteQueryFromDB counts as success.
        /// </summary>
        private bool ChartSaveProcess()
        {

            int newchartid = new PivotHelper().GetChartId();
            string query = string.Format("Insert into dbo.ChartConfig(MenuItemId,ChartName,XAxis,YAxis,AddChartToDirectReportMenu,ShowInDB,ApplyAll,ChartId)\r\n" +
                    "Values ({0},'{1}','{2}','{3}',\r\n" +
                    "{4},{5},{6},{7})", _menuItemId, EscapeSqlValue(txtName.Text), EscapeSqlValue(comboArgumentDataMember.Text), EscapeSqlValue(comboValueDataMember.Text),
                    Convert.ToInt32(chbxAddChartToDirectReportMenu.IsChecked.Value),
                    Convert.ToInt32(chbxShowInDB.IsChecked.Value), Convert.ToInt32(chbxapplyall.IsChecked.Value), newchartid);
            string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the same columns as the insert into the row with _existChartid, with the same
        /// empty-result-means-success rule.
        /// </summary>
        private bool UpdateChartProcess()
        {
            string query = string.Format("update dbo.ChartConfig set ChartName = '{0}', XAxis = '{1}', YAxis = '{2}',\r\n" +
                    "AddChartToDirectReportMenu={3},ShowInDB={4},\r\n" +
                    "ApplyAll={5} where ChartId = {6}", EscapeSqlValue(txtName.Text), EscapeSqlValue(comboArgumentDataMember.Text), EscapeSqlValue(comboValueDataMember.Text),
                    Convert.ToInt32(chbxAddChartToDirectReportMenu.IsChecked.Value), Convert.ToInt32(chbxShowInDB.IsChecked.Value),
                    Convert.ToInt32(chbxapplyall.IsChecked.Value), _existChartid);
            string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the name is free; the SQL selects 1 when any ChartName matches by LIKE
        /// and 0 otherwise, and on 1 the user is told and false is returned.
        /// </summary>
        private bool CheckChartNameExists()
        {
            string query = "IF Exists (select ChartName from dbo.ChartConfig where ChartName like ('" + EscapeSqlValue(txtName.Text) + "'))\r\n" +
                "Begin\r\nselect 1\r\nend\r\nElse\r\nbegin\r\nselect 0\r\nend";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                _msgh.MessageBox(MessageType.Information, "The same name already exists please change the name");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside its SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Closes the Window that contains the clicked button.
        /// </summary>
        private void windowClose(object sender)
        {
            ReportDataGridHelper.TryFindParent<Window>(sender as Button).Close();
        }
        #endregion
    }
}
