using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Pivot;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace GarbeVik
{
    /// <summary>
    /// User report shown as a pivot grid (menu items with IsPivotReport 1): an options panel with
    /// one input per report option above a pivot grid with one field per report column. View runs
    /// the report's query as the user reports do (DynamicUserReports.GetReportData); the saved
    /// pivot layouts of the report are managed in the pivot configuration window.
    /// </summary>
    public class PivotUserReportUC : UserControl, IReportWithSMS, IReportConfig, IReportBtnClick
    {
        public int _menuItemId;
        public string _menuItemName = string.Empty;
        public LandevelUserReportData reportData;
        public GetPivotUserReportUCDesign _design;
        private DevExpPivotData _pivotData = new DevExpPivotData();
        private MSGHelper _msgh = new MSGHelper();
        private LandevelMenuItemData _fmData;

        public int ReportID { get; set; }

        /// <summary>
        /// A pivot report of the menu: its definition is read from the database by menu item id.
        /// </summary>
        public PivotUserReportUC(int menuItemId)
            : this(menuItemId, new LandevelUserReportsHelper().GetDynamicUserReportData(menuItemId))
        {
        }

        /// <summary>
        /// The saved configuration of the user's role is laid over the given definition before the
        /// options panel and the pivot grid are built.
        /// </summary>
        public PivotUserReportUC(int menuItemId, LandevelUserReportData reportData)
        {
            _menuItemId = menuItemId;
            ReportID = menuItemId;
            if (LoginUserSession._LandevelMenuItemDataList != null)
            {
                _fmData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId == menuItemId).FirstOrDefault();
            }
            if (_fmData != null)
            {
                _menuItemName = string.IsNullOrEmpty(_fmData.MenuItemCaption) ? _fmData.MenuItemName : _fmData.MenuItemCaption;
            }

            this.reportData = reportData ?? new LandevelUserReportData();
            try
            {
                this.reportData = new LandevelUserReportsHelper().GetConfigurationData(menuItemId, this.reportData, LoginUserSessionForDataLib._userRoleId);
            }
            catch
            {
            }

            _design = new GetPivotUserReportUCDesign();
            _design.PivotGridControlFieldsGeneration(this.reportData.reportColumnsList ?? new List<LandevelReportColumnsData>(), _pivotData);
            Content = _design.Design();
            new ReportDesignerHelper().ReportOptionsDesignProcess(this.reportData, _design.spOptions, this, _fmData);
        }

        #region Button clicks

        public void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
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
        /// Runs the report's query with the option values and puts the rows into the pivot grid.
        /// </summary>
        public void ViewReportProcess()
        {
            try
            {
                DataTable dt = DynamicUserReports.GetReportData(reportData);
                if (dt == null)
                {
                    return;
                }
                _design.SetBodyDataSource(dt);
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

        private DataTable GetBodyDataSource()
        {
            return _design._pivotgridControl != null && _design._pivotgridControl._viewModel != null ? _design._pivotgridControl._viewModel.Source as DataTable : null;
        }

        #endregion View

        #region IReportWithSMS

        public int ReportOptions()
        {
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

        public bool PrintReport()
        {
            if (_design._pivotgridControl == null)
            {
                return false;
            }
            _design._pivotgridControl.ShowPrintPreview(this);
            return true;
        }

        public bool AdvPrintReport()
        {
            return PrintReport();
        }

        /// <summary>
        /// Exports the pivot grid as shown to PivotExportFiles under the program's folder and gives
        /// the file's path (empty when there is no data).
        /// </summary>
        public string ExportReport()
        {
            DataTable dt = GetBodyDataSource();
            if (dt == null || dt.Rows.Count == 0)
            {
                _msgh.MessageBox(MessageType.Information, "There is no Data.");
                return string.Empty;
            }
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PivotExportFiles");
            Directory.CreateDirectory(folder);
            string filePath = Path.Combine(folder, _menuItemName + DateTime.Now.ToString("d-M-yyyy(H.m.s)") + ".xls");
            _design._pivotgridControl.ExportToXls(filePath, new DevExpress.XtraPrinting.XlsExportOptions() { TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text });
            return filePath;
        }

        public bool EmailReport(XElement xele)
        {
            string filePath = ExportReport();
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            return new LandevelUserReportsHelper().SendingtheExportedFile(filePath, _menuItemId);
        }

        /// <summary>
        /// Opens the pivot configuration window over the rows shown, where layouts are saved,
        /// viewed, exported and printed.
        /// </summary>
        public bool SaveConfigSettings()
        {
            DXPivotGridControl pivotConfig = new DXPivotGridControl(_menuItemId, _menuItemName, GetBodyDataSource() ?? new DataTable(), _pivotData.ApplyAll, reportData);
            CustomWindow win = new CustomWindow(pivotConfig, string.Empty, "Close", _menuItemName);
            win.ShowDialog();
            return true;
        }

        public void RefreshReport()
        {
            ViewReportProcess();
        }

        public void ClearReport()
        {
            _design.SetBodyDataSource(new DataTable());
        }

        public void SMSReport()
        {
            new SMSHelperForReports().SMSProcess(_menuItemId, _design.GetDataTableDictionaryList(GetBodyDataSource() ?? new DataTable()), DynamicUserReports.GetOptionValues(reportData));
        }

        public void BulkEmailReport()
        {
            EmailReport(null);
        }

        public void BestFitGridColumns()
        {
            _design._pivotgridControl.BestFit();
        }

        public void CopyQueryToClipboard()
        {
            Clipboard.SetText(DynamicUserReports.GetReportQuery(reportData).Text ?? string.Empty);
        }

        public void WhatsAppReport()
        {
            new FI_PrintHelpLib.Helpers.WhatsappHelper().SendWhatsappMessage(GetBodyDataSource(), _menuItemId, new List<string>());
        }

        #endregion IReportWithSMS

        public object RestoreDefaultConfig()
        {
            return new LandevelUserReportsHelper().GetDynamicUserReportData(_menuItemId);
        }
    }
}
