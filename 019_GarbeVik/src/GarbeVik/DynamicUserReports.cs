using CalroVio.Enums;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// Report screen built from a report definition (LandevelUserReportData): an options panel
    /// with one input per report option and a grid with one column per report column. View runs
    /// the report's query with the option values bound as parameters in place of its @@#Name@@#
    /// tokens and shows the result. The user reports of the menu are shown by this class itself; the system reports
    /// derive from it, give their default definition through RestoreDefaultConfig and handle their
    /// own buttons in HeaderButtonProcess / BodyButtonProcess before handing on to the base.
    /// </summary>
    public class DynamicUserReports : UserControl, IReportWithSMS, IReportConfig, IReportBtnClick, IDisposable
    {
        public int _menuItemId;
        public string _menuItemName = string.Empty;
        public LandevelUserReportData reportData;
        public GetDynamicUserReportDesign _design;
        public MSGHelper _msgh;
        protected LandevelMenuItemData _fmData;
        protected bool _isPivot;

        public int ReportID { get; set; }

        /// <summary>
        /// A user report of the menu: its definition is read from the database by menu item id.
        /// </summary>
        public DynamicUserReports(int menuItemId, LandevelMenuItemData fmData)
            : this(menuItemId, new LandevelUserReportsHelper().GetDynamicUserReportData(menuItemId), false, fmData)
        {
        }

        public DynamicUserReports(int menuItemId, bool isPivot, LandevelMenuItemData fmData)
            : this(menuItemId, new LandevelUserReportsHelper().GetDynamicUserReportData(menuItemId), isPivot, fmData)
        {
        }

        public DynamicUserReports(int menuItemId, LandevelUserReportData reportData)
            : this(menuItemId, reportData, false, null)
        {
        }

        public DynamicUserReports(int menuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData)
            : this(menuItemId, reportData, false, fmData)
        {
        }

        /// <summary>
        /// The saved configuration of the user's role is laid over the given definition before the
        /// options panel and the grid are built.
        /// </summary>
        public DynamicUserReports(int menuItemId, LandevelUserReportData reportData, bool isPivot, LandevelMenuItemData fmData = null)
        {
            _menuItemId = menuItemId;
            ReportID = menuItemId;
            _isPivot = isPivot;
            _msgh = new MSGHelper();
            _fmData = fmData;
            if (_fmData == null && LoginUserSession._LandevelMenuItemDataList != null)
            {
                _fmData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId == menuItemId).FirstOrDefault();
            }
            if (_fmData != null)
            {
                _menuItemName = string.IsNullOrEmpty(_fmData.MenuItemCaption) ? _fmData.MenuItemName : _fmData.MenuItemCaption;
            }

            LandevelUserReportsHelper helper = new LandevelUserReportsHelper();
            this.reportData = reportData ?? new LandevelUserReportData();
            try
            {
                this.reportData = helper.GetConfigurationData(menuItemId, this.reportData, LoginUserSessionForDataLib._userRoleId);
                List<LandevelReportColumnsData> dynamicOptions = helper.GetDynamicReportOptionsList(menuItemId, _fmData, this.reportData);
                dynamicOptions.AddRange(helper.AddSummaryViewButtons(this.reportData));
                this.reportData.DynamicReportOptsList = dynamicOptions;
            }
            catch
            {
            }

            _design = new GetDynamicUserReportDesign(this, this.reportData);
            Content = _design.Design();
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(this.reportData, _design.reportOptionsUC, this, menuItemId, _fmData);
            AddDynamicOptions();
        }

        /// <summary>
        /// The buttons that come from the menu (custom actions, transaction buttons, summary
        /// views) are added to the options panel after the report's own options.
        /// </summary>
        private void AddDynamicOptions()
        {
            if (reportData.DynamicReportOptsList == null || reportData._reportOptData == null)
            {
                return;
            }
            foreach (LandevelReportColumnsData data in reportData.DynamicReportOptsList)
            {
                if (data.IsHidden || reportData._reportOptData._MyDict.ContainsKey(data.ColumnName))
                {
                    continue;
                }
                StackPanel sp = new StackPanel() { Margin = new Thickness(1), Orientation = Orientation.Horizontal };
                sp = new ReportDesignerHelper().HeaderColumnAddingProcess(data, sp, reportData._reportOptData._MyDict, this, reportData);
                _design.reportOptionsUC.spOptions.Children.Add(sp);
            }
        }

        #region Button clicks

        /// <summary>
        /// "View" runs the report; a transaction button hands the selected rows on to its
        /// transaction, a summary-view button shows the rows grouped by its keys, and a button with
        /// a function runs that function over the option values and the rows.
        /// </summary>
        public virtual void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData == null)
            {
                return;
            }
            try
            {
                if (columnData.ColumnName == "View")
                {
                    ViewReport();
                }
                else if (columnData.Tag is LandevelTransactionButtonToReportData)
                {
                    new DynamicUserReportsHeaderButtonClickHelper().HeaderButtonClickProcess(columnData, reportData, _design);
                }
                else if (!string.IsNullOrEmpty(columnData.SummaryViewKeys) && !string.IsNullOrEmpty(columnData.SummaryViewValues))
                {
                    ShowSummaryView(columnData);
                }
                else if (columnData.FunctionId > 0)
                {
                    DataTable dt = _design.GetBodyDataSource();
                    new ReportCustomButtonProcessHelper().ReportButtonProcess(columnData, GetOptionValues(), _design.GetDataTableDictionaryList(dt), null);
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// A check box or multi-selection among the options; the screens that derive from this
        /// one fill or react to their own lists.
        /// </summary>
        public virtual void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
        }

        /// <summary>
        /// A button in a grid row runs the column's function over the option values, the rows and
        /// the clicked row.
        /// </summary>
        public virtual void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData == null || columnData.FunctionId <= 0)
            {
                return;
            }
            try
            {
                DataTable dt = _design.GetBodyDataSource();
                Dictionary<string, object> row = rowData != null ? _design.GetDataRowAsDict(rowData) : null;
                new ReportCustomButtonProcessHelper().ReportButtonProcess(columnData, GetOptionValues(), _design.GetDataTableDictionaryList(dt), row);
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void ShowSummaryView(LandevelReportColumnsData columnData)
        {
            DataTable body = _design.GetBodyDataSource();
            if (body == null || body.Rows.Count == 0)
            {
                _msgh.MessageBox(MessageType.Information, "There is no Data.");
                return;
            }
            List<string> keys = columnData.SummaryViewKeys.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<string> values = columnData.SummaryViewValues.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            DataTable grouped = new LandevelUserReportsHelper().ReportGroupByProcess(body, keys, values);
            GridControl grid = new GridControl() { AutoGenerateColumns = AutoGenerateColumnsMode.AddNew, ItemsSource = grouped, View = new TableView() };
            CustomWindow win = new CustomWindow(grid, string.Empty, "Close", string.IsNullOrEmpty(columnData.Caption) ? columnData.ColumnName : columnData.Caption);
            win.ShowDialog();
        }

        #endregion Button clicks

        #region View

        /// <summary>
        /// Runs the report and shows its rows.
        /// </summary>
        public virtual bool ViewReport()
        {
            ViewReportProcess();
            return true;
        }

        /// <summary>
        /// Runs the report's query with the option values and the report's QueryParameters bound
        /// (GetReportQuery) and binds the result to the grid.
        /// </summary>
        public void ViewReportProcess()
        {
            try
            {
                DataTable dt = GetReportData(reportData);
                if (dt == null)
                {
                    return;
                }
                _design.SetBodyDataSource(dt);
                _design.UpdateSummary();
                if (dt.Rows.Count == 0 && reportData.EnableMsgBox == 1)
                {
                    _msgh.MessageBox(MessageType.Information, "There is no Data.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// The rows of the report's query (GetReportQuery); null when the report has no query.
        /// The chart and pivot views read their rows here too.
        /// </summary>
        public static DataTable GetReportData(LandevelUserReportData reportData)
        {
            CalveRel.Constants.ParameterizedQuery query = GetReportQuery(reportData);
            if (string.IsNullOrWhiteSpace(query.Text))
            {
                return null;
            }
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query) ?? new DataTable();
        }

        /// <summary>
        /// The report's query (or, without one, the call of its stored procedure when UseSP is 1,
        /// or else the query built from the column mappings) with each @@#Name@@# token as the
        /// parameter @Name holding the value of option Name (ParameterizeQueryTokens), and the
        /// report's QueryParameters beside them. The procedure is given each of its parameters
        /// that an option of the same name holds, as a quoted token (a list as its ids joined by
        /// commas); the others keep their defaults.
        /// </summary>
        public static CalveRel.Constants.ParameterizedQuery GetReportQuery(LandevelUserReportData reportData)
        {
            string query = reportData.Query;
            if (string.IsNullOrWhiteSpace(query) && reportData.UseSP == 1 && !string.IsNullOrWhiteSpace(reportData.SPName))
            {
                Dictionary<string, object> values = GetOptionValues(reportData);
                DataTable parameters = new TellaDex.Helpers.TransToolHelper().GetInputsFromSPNameQuery(reportData.SPName) ?? new DataTable();
                query = "exec " + reportData.SPName + " " + string.Join(", ", parameters.Rows.Cast<DataRow>().Select(x => x["Parameter_name"].ToString().TrimStart('@'))
                    .Where(values.ContainsKey).Select(x => "@" + x + " = '@@#" + x + "@@#'"));
            }
            else if (string.IsNullOrWhiteSpace(query))
            {
                query = new PrepareSystemQuery().GetQuery(reportData);
            }
            CalveRel.Constants.ParameterizedQuery parameterized = ParameterizeQueryTokens(query, GetOptionValues(reportData));
            foreach (KeyValuePair<string, object> parameter in reportData.QueryParameters)
            {
                parameterized.Parameters[parameter.Key] = parameter.Value;
            }
            return parameterized;
        }

        /// <summary>
        /// Puts the parameter @Name in place of every @@#Name@@# token and binds the value of Name
        /// to it: a date as its day, a master as its id, a selection list as the ids selected, a
        /// flag as 1 or 0, text as it is; a token without a value binds null. Standing alone, a
        /// list binds one parameter per id (@Name, @Name_1, ...), for "in (@@#Name@@#)". A quoted
        /// token ('@@#Name@@#') stands for the value, so its quotes go; inside other quoted text
        /// the value, as text (ids joined by commas), is joined to that text.
        /// </summary>
        public static CalveRel.Constants.ParameterizedQuery ParameterizeQueryTokens(string query, Dictionary<string, object> values)
        {
            CalveRel.Constants.ParameterizedQuery parameterized = new CalveRel.Constants.ParameterizedQuery(query);
            if (string.IsNullOrEmpty(query) || !query.Contains("@@#"))
            {
                return parameterized;
            }
            string[] parts = query.Split(new[] { "@@#" }, StringSplitOptions.None);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(parts[0]);
            for (int i = 1; i < parts.Length; i++)
            {
                // Odd parts are token names when a closing marker follows them.
                if (i % 2 == 1 && i + 1 < parts.Length)
                {
                    object value = null;
                    if (values != null)
                    {
                        values.TryGetValue(parts[i], out value);
                    }
                    string name = "@" + parts[i];
                    List<object> items = GetQueryValues(value);
                    string text = string.Join(",", items.Where(x => x != DBNull.Value).Select(x => x is DateTime date ? date.ToString("yyyy-MM-dd") : Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture)));
                    bool inText = sb.ToString().Count(x => x == '\'') % 2 == 1;
                    if (inText && sb[sb.Length - 1] == '\'' && parts[i + 1].StartsWith("'"))
                    {
                        sb.Length--;
                        parts[i + 1] = parts[i + 1].Substring(1);
                        sb.Append(name);
                        parameterized.Parameters[name] = value is IEnumerable && !(value is string) ? text : items[0];
                    }
                    else if (inText)
                    {
                        sb.Append("' + ").Append(name).Append(" + '");
                        parameterized.Parameters[name] = text;
                    }
                    else
                    {
                        for (int j = 0; j < items.Count; j++)
                        {
                            string itemName = j == 0 ? name : name + "_" + j;
                            sb.Append(j == 0 ? string.Empty : ",").Append(itemName);
                            parameterized.Parameters[itemName] = items[j];
                        }
                    }
                }
                else if (i % 2 == 1)
                {
                    sb.Append("@@#").Append(parts[i]);
                }
                else
                {
                    sb.Append(parts[i]);
                }
            }
            parameterized.Text = sb.ToString();
            return parameterized;
        }

        /// <summary>
        /// The value of an option as the query takes it; a list gives the ids of its selected
        /// items (or its items' values), and nothing gives null.
        /// </summary>
        private static List<object> GetQueryValues(object value)
        {
            List<object> items = new List<object>();
            if (value is IEnumerable list && !(value is string))
            {
                foreach (object item in list)
                {
                    if (item is ReportSelectionCMD sel)
                    {
                        if (sel.Selected)
                        {
                            items.Add(sel.Id);
                        }
                    }
                    else if (item != null)
                    {
                        items.Add(GetQueryValue(item));
                    }
                }
            }
            else if (value != null)
            {
                items.Add(GetQueryValue(value));
            }
            if (items.Count == 0)
            {
                items.Add(DBNull.Value);
            }
            return items;
        }

        private static object GetQueryValue(object value)
        {
            if (value is DateTime date)
            {
                return date.Date;
            }
            if (value is bool flag)
            {
                return flag ? 1 : 0;
            }
            if (value is ReportCMD cmd)
            {
                return cmd.Id;
            }
            if (value is CalveRel.Constants.CommonMstData mst)
            {
                return mst.Id;
            }
            return value;
        }

        /// <summary>
        /// The values of the report's options (empty before its options panel is built).
        /// </summary>
        public static Dictionary<string, object> GetOptionValues(LandevelUserReportData reportData)
        {
            if (reportData._reportOptData != null && reportData._reportOptData._MyDict != null)
            {
                return reportData._reportOptData._MyDict;
            }
            return new Dictionary<string, object>();
        }

        private Dictionary<string, object> GetOptionValues()
        {
            return GetOptionValues(reportData);
        }

        /// <summary>
        /// Takes one row off the grid (after the screen has deleted what it stands for).
        /// </summary>
        public void RemoveDataFromBodyDataSource(DataRow rowData)
        {
            if (rowData == null)
            {
                return;
            }
            DataTable dt = rowData.Table;
            if (dt != null && rowData.RowState != DataRowState.Detached && rowData.RowState != DataRowState.Deleted)
            {
                dt.Rows.Remove(rowData);
                dt.AcceptChanges();
                _design.UpdateSummary();
            }
        }

        /// <summary>
        /// Limits the height of the grid, for reports shown inside another window.
        /// </summary>
        public void SetMaxHeightOfGrid(int maxHeight)
        {
            if (_design != null && _design._gridControl != null)
            {
                _design._gridControl.MaxHeight = maxHeight;
            }
        }

        /// <summary>
        /// Saves each listed transaction again: it is opened in edit mode on its own screen and
        /// updated, which posts it anew. A row's own MenuItemId is used when the list has that
        /// column, else the given one.
        /// </summary>
        public void RepostData(DataTable dt, int menuItemId)
        {
            if (dt == null || dt.Rows.Count == 0 || LoginUserSession._LandevelMenuItemDataList == null)
            {
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                int rowMenuId = menuItemId;
                if (dt.Columns.Contains("MenuItemId") && row["MenuItemId"] != DBNull.Value)
                {
                    rowMenuId = Convert.ToInt32(row["MenuItemId"]);
                }
                LandevelMenuItemData itemData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId == rowMenuId).FirstOrDefault();
                if (itemData == null)
                {
                    continue;
                }
                string controlName;
                object control = new MenuHelper().GetScreenUserControl(itemData, out controlName);
                LandevelBaseTrans trans = control as LandevelBaseTrans;
                if (trans == null)
                {
                    continue;
                }
                FReportToTransData data = new FReportToTransData();
                data.MenuItemId = rowMenuId;
                data.TransId = Convert.ToInt64(row["TransId"]);
                data.VSNo = dt.Columns.Contains("VoucherNo") ? Convert.ToString(row["VoucherNo"]) : string.Empty;
                data.DoNotShowMsgWhileDelete = true;
                itemData.Tag = data;
                try
                {
                    trans.EditTransaction(false);
                    trans.UpdateTransaction();
                }
                finally
                {
                    itemData.Tag = null;
                    trans.Dispose();
                }
            }
        }

        #endregion View

        #region IReportWithSMS

        public int ReportOptions()
        {
            return GetOptionValues().Count;
        }

        public virtual void PrintDesign()
        {
            PrintDesign(_menuItemId, reportData);
        }

        /// <summary>
        /// Opens the print designer of the report's menu item as the two-body reports do
        /// (ReportPrintMultiBodyPrinting): the option values for the header, the report's columns
        /// for the fields of the body (Body1).
        /// </summary>
        public static void PrintDesign(int menuItemId, LandevelUserReportData reportData)
        {
            Dictionary<string, object> body = new Dictionary<string, object>();
            foreach (LandevelReportColumnsData column in reportData.reportColumnsList ?? new List<LandevelReportColumnsData>())
            {
                body[column.ColumnName] = new object();
            }
            FI_PrintHelpLib.Helpers.PrintDesignHelper printHelp = new FI_PrintHelpLib.Helpers.PrintDesignHelper(menuItemId);
            printHelp.selectedPrintMode = LandevelPrintMode.ReportFI.ToString();
            printHelp.PrintDesignProcess(GetOptionValues(reportData), new List<PrintingDataObjects>() { new PrintingDataObjects() { Name = "Body1", Obj = body } }, new Dictionary<string, object>());
        }

        public virtual bool PrintReport()
        {
            if (_design._gridControl.View is TableView view)
            {
                new PrintableControlLink(view).ShowPrintPreviewDialog(Window.GetWindow(this));
                return true;
            }
            return false;
        }

        public virtual bool AdvPrintReport()
        {
            return PrintReport();
        }

        public virtual string ExportReport()
        {
            return ExportRows(_design.GetBodyDataSource(), _design._gridControl.View, _menuItemName, reportData);
        }

        public virtual bool EmailReport(XElement xele)
        {
            return EmailExportedFile(ExportReport(), _menuItemId);
        }

        /// <summary>
        /// Exports the rows shown to a file through the grid's table view, or the rows themselves
        /// where there is no grid (the chart reports), and gives its path (empty when there is no data).
        /// </summary>
        public static string ExportRows(DataTable dt, DataViewBase view, string menuItemName, LandevelUserReportData reportData)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "There is no Data.");
                return string.Empty;
            }
            return new ReportNewExportProcess().ExportReportProcess(view == null ? dt : null, menuItemName, view as TableView, reportData);
        }

        public static bool EmailExportedFile(string filePath, int menuItemId)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            return new LandevelUserReportsHelper().SendingtheExportedFile(filePath, menuItemId);
        }

        /// <summary>
        /// Opens the report configuration for this report's grid.
        /// </summary>
        public virtual bool SaveConfigSettings()
        {
            new LandevelUserReportsHelper().ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
            return true;
        }

        public virtual void RefreshReport()
        {
            ViewReport();
        }

        public virtual void ClearReport()
        {
            _design.BodyClearProcess();
        }

        public virtual void SMSReport()
        {
            DataTable dt = _design.GetBodyDataSource();
            new SMSHelperForReports().SMSProcess(_menuItemId, _design.GetDataTableDictionaryList(dt), GetOptionValues());
        }

        public virtual void BulkEmailReport()
        {
            EmailReport(null);
        }

        public virtual void BestFitGridColumns()
        {
            if (_design._gridControl.View is TableView view)
            {
                view.BestFitColumns();
            }
        }

        public virtual void CopyQueryToClipboard()
        {
            Clipboard.SetText(GetReportQuery(reportData).Text ?? string.Empty);
        }

        /// <summary>
        /// Sends the WhatsApp message of the report's menu item for each row shown.
        /// </summary>
        public virtual void WhatsAppReport()
        {
            new FI_PrintHelpLib.Helpers.WhatsappHelper().SendWhatsappMessage(_design.GetBodyDataSource(), _menuItemId, new List<string>());
        }

        #endregion IReportWithSMS

        /// <summary>
        /// The report's definition as first made; the system reports give their own.
        /// </summary>
        public virtual object RestoreDefaultConfig()
        {
            return new LandevelUserReportsHelper().GetDynamicUserReportData(_menuItemId);
        }

        public void Dispose()
        {
            if (_design != null && _design._gridControl != null && _design._gridControl._viewModel != null)
            {
                _design._gridControl._viewModel.DisposeBodyDataSource();
            }
        }
    }
}
