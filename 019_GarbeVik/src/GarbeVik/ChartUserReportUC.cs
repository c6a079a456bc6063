/*
 * Shows a user report's rows as charts. The constructor loads the report definition for the menu
 * item, lays the user role's saved configuration over it, and fills the options panel.
 * ViewReportProcess runs the query through the static DynamicUserReports.GetReportData, keeps the
 * rows in _bodyData, and replaces the chart area with a new ReportChartControlUC over them.
 * Export, mail, SMS and WhatsApp all read _bodyData, so they act on the rows of the last View.
 * ClearReport empties both _bodyData and the chart area.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// User report shown as charts (menu items with IsPivotReport 2): an options panel with one
    /// input per report option above the chart area. View runs the report's query as the user
    /// reports do (DynamicUserReports.GetReportData) and hands the rows to the chart control, where
    /// the user picks the argument and value columns, draws, saves and prints the charts.
    /// </summary>
    public class ChartUserReportUC : UserControl, IReportWithSMS, IReportConfig, IReportBtnClick
    {
        public int _menuItemId;
        public LandevelUserReportData reportData;
        public GetChartUserReportUCDesign _design;
        private MSGHelper _msgh = new MSGHelper();
        private LandevelMenuItemData _fmData;
        private DataTable _bodyData;

        public int ReportID { get; set; }

        public ChartUserReportUC(int menuItemId)
        {
            _menuItemId = menuItemId;
            ReportID = menuItemId;
            // _fmData stays null when the session has no menu list or no item matches, and
            // ExportReport then passes an empty menu name to the export.
            if (LoginUserSession._LandevelMenuItemDataList != null)
            {
                _fmData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId == menuItemId).FirstOrDefault();
            }
            LandevelUserReportsHelper helper = new LandevelUserReportsHelper();
            // GetDynamicUserReportData may give null, so an empty definition is used instead to
            // keep the code below and GetReportData working on an object.
            reportData = helper.GetDynamicUserReportData(menuItemId) ?? new LandevelUserReportData();
            // A failure while reading the role's configuration is swallowed, and the definition
            // read above is kept as it is.
            try
            {
                reportData = helper.GetConfigurationData(menuItemId, reportData, LoginUserSessionForDataLib._userRoleId);
            }
            catch
            {
            }

            _design = new GetChartUserReportUCDesign();
            Content = _design.Design();
            // Fills the options panel with one input per report option; the values entered there
            // are the ones GetReportData binds into the query.
            new ReportDesignerHelper().ReportOptionsDesignProcess(reportData, _design.spOptions, this, _fmData);
        }

        #region Button clicks

        public void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // Only the View header button does anything on this screen; the other header buttons,
            // the check boxes and the body buttons are ignored.
            if (columnData != null && columnData.ColumnName == "View")
            {
                ViewReportProcess();
            }
        }

        public void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
        }

        public void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
        }

        #endregion Button clicks

        #region View

        /// <summary>
        /// Runs the report's query with the option values and shows a new chart control over the
        /// rows.
        /// </summary>
        public void ViewReportProcess()
        {
            try
            {
                DataTable dt = DynamicUserReports.GetReportData(reportData);
                // Null means the report has no query, so the chart drawn before is left in place.
                if (dt == null)
                {
                    return;
                }
                _bodyData = dt;
                // The chart area is cleared before the row count is checked, so a run with no rows
                // leaves it blank even when EnableMsgBox is not 1 and no message is shown.
                _design.ChartGrid.Children.Clear();
                if (_bodyData.Rows.Count == 0)
                {
                    if (reportData.EnableMsgBox == 1)
                    {
                        _msgh.MessageBox(MessageType.Information, "There is no Data.");
                    }
                    return;
                }
                // The new chart control gets the rows, the report's columns and the menu item id.
                _design.ChartGrid.Children.Add(new ReportChartControlUC(_bodyData, reportData.reportColumnsList, _menuItemId));
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        #endregion View

        #region IReportWithSMS

        public int ReportOptions()
        {
            // Counts the option values, which is zero before the options panel is built.
            return DynamicUserReports.GetOptionValues(reportData).Count;
        }

        public bool ViewReport()
        {
            ViewReportProcess();
            return true;
        }

        public void PrintDesign()
        {
            DynamicUserReports.PrintDesign(_menuItemId, reportData);
        }

        /// <summary>
        /// Charts are printed from the chart control's own print button.
        /// </summary>
        public bool PrintReport()
        {
            return false;
        }

        public bool AdvPrintReport()
        {
            return false;
        }

        /// <summary>
        /// Exports and mails the rows drawn as the user reports export and mail theirs.
        /// </summary>
        public string ExportReport()
        {
            // No grid view is passed, so ExportRows exports the DataTable itself; before any View,
            // _bodyData is null, the user is told "There is no Data." and the path is empty.
            return DynamicUserReports.ExportRows(_bodyData, null, _fmData != null ? _fmData.MenuItemName : string.Empty, reportData);
        }

        public bool EmailReport(XElement xele)
        {
            // An empty path from ExportReport makes this return false without mailing anything.
            return DynamicUserReports.EmailExportedFile(ExportReport(), _menuItemId);
        }

        public bool SaveConfigSettings()
        {
            return false;
        }

        public void RefreshReport()
        {
            ViewReportProcess();
        }

        public void ClearReport()
        {
            _bodyData = null;
            _design.ChartGrid.Children.Clear();
        }

        public void SMSReport()
        {
            // Before any View, an empty table is used, so the SMS helper gets an empty row list.
            new SMSHelperForReports().SMSProcess(_menuItemId, _design.GetDataTableDictionaryList(_bodyData ?? new DataTable()), DynamicUserReports.GetOptionValues(reportData));
        }

        public void BulkEmailReport()
        {
            EmailReport(null);
        }

        /// <summary>
        /// The charts have no grid columns to fit.
        /// </summary>
        public void BestFitGridColumns()
        {
        }

        public void CopyQueryToClipboard()
        {
            // Copies the text with @Name parameters in place of the @@#Name@@# tokens, not the
            // bound values.
            Clipboard.SetText(DynamicUserReports.GetReportQuery(reportData).Text ?? string.Empty);
        }

        public void WhatsAppReport()
        {
            new FI_PrintHelpLib.Helpers.WhatsappHelper().SendWhatsappMessage(_bodyData, _menuItemId, new List<string>());
        }

        #endregion IReportWithSMS

        public object RestoreDefaultConfig()
        {
            // Reads the definition again, without the role's configuration that the constructor
            // lays over it.
            return new LandevelUserReportsHelper().GetDynamicUserReportData(_menuItemId);
        }
    }
}
