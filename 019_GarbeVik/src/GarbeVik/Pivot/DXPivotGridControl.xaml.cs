/*
 * Shows a DataTable in a DevExpress pivot grid hosted in this user control, and lets the user
 * view, save or update named pivot configurations for one menu item, export the grid to an xls
 * file, and preview or print it. The constructor binds the header panels to one shared
 * DevExpPivotData, loads the saved pivot names through DataConnHelper with XML requests, and then
 * builds the grid. That shared headerData carries the selected pivot, the name and the ClassicView
 * and HideSubTotals flags into the grid build, save, view, export and print handlers. Viewing a
 * saved pivot reads its column configuration and rebuilds the grid, which replaces
 * pivotGridControl1. Saving or updating closes the enclosing CustomWindow when the helper reports
 * success.
 */
namespace GarbeVik.Pivot
{
    #region References
    using DevExpress.Xpf.PivotGrid;
    using DevExpress.Xpf.Printing;
    using BelveLin.Helpers;
    using CalroVio;
    using CalroVio.Enums;
    using CalroVio.Helpers;
    using TellaDex.Helpers;
    using FI_MessageLib.Default;
    using FI_MessageLib.Helper;
    using CalveRel.Constants;
    using FI_PrintHelpLib.Helpers;
    using GarbeVik.Helpers;
    using GarbeVik.Models;
    using IxneTor;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Xml.Linq;
    #endregion

    /// <summary>
    /// This Class allows you to Create DXPivotGridControl object.
    /// It shows the report data in a pivot grid and lets the user save, view, export and print pivot configurations.
    /// </summary>
    public partial class DXPivotGridControl : UserControl
    {
        #region static and Constants Section
        /// <summary>
        /// Identifies the report whose pivots are listed, saved and printed; every database request
        /// built here carries it as MenuItemId.
        /// </summary>
        private int _menuItemId;
        DataConnHelper dch = new DataConnHelper();
        MSGHelper msh = new MSGHelper();
        /// <summary>
        /// Shared state: it is the DataContext of both wpHeader and wpPivotDetails, and the grid
        /// build, save, view, export and print code all read it.
        /// </summary>
        private DevExpPivotData headerData = new DevExpPivotData();
        public List<ReportCMD> headerUserslist;
        public List<CommonMstData> pivotNameList;
        int applyAll;
        private List<string> pivotList = new List<string>();
        /// <summary>
        /// Maps a field name to an element whose children each carry Value1, Value2 and Color
        /// attributes; CustomCellAppearance uses these as value ranges for cell background colors.
        /// </summary>
        private Dictionary<string, XElement> ColumnAndColorXeleList=new Dictionary<string, XElement>();
        FusilUserReportsHelper _urh = new FusilUserReportsHelper();
        /// <summary>
        /// Replaced by a new instance on every call to PivotGridControlFieldsGeneration, so
        /// handlers always act on the most recently built grid.
        /// </summary>
        private DevExpPivotGridControl pivotGridControl1;
        /// <summary>
        /// Kept so that btnView_Click can rebuild the grid over the same rows with a different
        /// column configuration.
        /// </summary>
        private DataTable _localList;
        /// <summary>
        /// Reassigned when a saved pivot is viewed, so later saves use the column list of that
        /// pivot.
        /// </summary>
        private FusilUserReportData _reportData;
        #endregion static and Constants Section

        #region Constructor Region
        /// <summary>
        /// Initializes a new instance of the DXPivotGridControl class.
        /// </summary>
        /// <param name="menuItemId"></param>
        /// <param name="menuItemName"></param>
        /// <param name="localList"></param>
        /// <param name="_applyAll"></param>
        public DXPivotGridControl(int menuItemId, string menuItemName, DataTable localList, int _applyAll, FusilUserReportData reportData)
        {
            InitializeComponent();
            this._menuItemId = menuItemId;
            this._localList = localList;
            this._reportData = reportData;
            this.applyAll = _applyAll;
            // The DataContext is set before the grid is built because
            // PivotGridControlFieldsGeneration reads headerData.ClassicView and HideSubTotals,
            // which still hold the defaults of a fresh DevExpPivotData at this point.
            wpHeader.DataContext = headerData;
            wpPivotDetails.DataContext = headerData;
            // The names are fetched before they are assigned as ItemsSource; an empty or missing
            // response leaves the combo with an empty list.
            this.pivotNameList = GetPivotNameListByUserRoleId();
            comboPivot.ItemsSource = this.pivotNameList;
            PivotGridControlFieldsGeneration(localList, reportData.reportColumnsList);            
        }
        #endregion Constructor Region

        #region Private Methods

        /// <summary>
        /// Removes the previous grid from dgpivotGrid and builds a new one, so calling this again
        /// replaces the grid and its fields rather than adding to them.
        /// </summary>
        private void PivotGridControlFieldsGeneration(DataTable localList,List<FusilReportColumnsData> reportColumnsList)
        {
            dgpivotGrid.Children.Clear();
            pivotGridControl1 = new DevExpPivotGridControl();
            ResourceDictionary FieldGeneratorTemplateDic = new ResourceDictionary();
            // The pack URI loads ReportGridStyles.xaml from the GarbeVik assembly; if the
            // ColumnTemplateSelector key does not resolve to a DataTemplateSelector, the as-cast
            // leaves the selector null.
            FieldGeneratorTemplateDic.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);

            pivotGridControl1.FieldGeneratorTemplateSelector = FieldGeneratorTemplateDic["ColumnTemplateSelector"] as DataTemplateSelector;

            // The view model builds its Columns from reportColumnsList; those Columns then become
            // the FieldsSource that the template selector turns into pivot fields.
            pivotGridControl1._viewModel = new FIReportGridControlViewModel(reportColumnsList, new Dictionary<string, object>());

            pivotGridControl1.DataContext = pivotGridControl1._viewModel;
            pivotGridControl1.FieldsSource = pivotGridControl1._viewModel.Columns;

            // The table is set on the view model first and passed to the grid from there, so both
            // refer to the same Source.
            pivotGridControl1._viewModel.Source = localList;
            pivotGridControl1.DataSource = pivotGridControl1._viewModel.Source;
            // ClassicView 1 places row totals at the far end; any other value, including the
            // default 0, uses the tree layout. HideSubTotals works the same way, with 1 hiding the
            // row totals.
            if (headerData.ClassicView == 1)
            {
                pivotGridControl1.RowTotalsLocation = FieldRowTotalsLocation.Far;
            }
            else
            {
                pivotGridControl1.RowTotalsLocation = FieldRowTotalsLocation.Tree;
            }
            if (headerData.HideSubTotals == 1)
            {
                pivotGridControl1.ShowRowTotals = false;
            }
            else
            {
                pivotGridControl1.ShowRowTotals = true;
            }

            // The grid is added to the panel only after it is fully configured.
            dgpivotGrid.Children.Add(pivotGridControl1);
        }

        /// <summary>
        /// Colors a cell when its value parses as a decimal that falls in a half-open range
        /// [Value1, Value2) of a rule stored under the cell's data field. With rules 0–50 red and
        /// 50–100 green, a value of 50 turns green and 100 gets no color. The loop does not stop at
        /// the first match, so when ranges overlap the last matching rule wins. Nothing is colored
        /// while the dictionary is empty.
        /// </summary>
        private void pivotGridControl1_CustomCellAppearance(object sender, PivotCustomCellAppearanceEventArgs e)
        {
            if (e.Value != null && e.DataField != null && ColumnAndColorXeleList != null && ColumnAndColorXeleList.Count > 0)
            {
                decimal ValueAsInteger = new decimal();

                if (decimal.TryParse(e.Value.ToString(), out ValueAsInteger))
                {
                    // Dictionary keys are unique, so this list holds at most one element.
                    List<XElement> XeleList = ColumnAndColorXeleList.Where(x => x.Key.Equals(e.DataField.FieldName)).Select(x => x.Value).ToList();
                    if (XeleList != null && XeleList.Count > 0)
                    {
                        if (XeleList[0].HasElements)
                        {
                            foreach (XElement ColumnAndColorXele in XeleList[0].Elements())
                            {
                                // Rules missing any of the three attributes, or whose bounds do
                                // not parse as decimals, are skipped.
                                if (ColumnAndColorXele.Attribute("Value1") != null && ColumnAndColorXele.Attribute("Value2") != null && ColumnAndColorXele.Attribute("Color") != null)
                                {
                                    decimal val1 = new decimal();
                                    decimal val2 = new decimal();

                                    if (decimal.TryParse(ColumnAndColorXele.Attribute("Value1").Value, out val1) && decimal.TryParse(ColumnAndColorXele.Attribute("Value2").Value, out val2))
                                    {
                                        if (val1 <= ValueAsInteger && ValueAsInteger < val2)
                                        {
                                            // BrushConverter accepts color names or hex strings
                                            // such as "#FF0000".
                                            e.Background = (SolidColorBrush)(new BrushConverter().ConvertFromString(ColumnAndColorXele.Attribute("Color").Value));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void pivotGridControl1_CustomValueAppearance(object sender, PivotCustomValueAppearanceEventArgs e)
        {

        }
        #region GenerateControlData
        #region Get Values Methods

        /// <summary>
        /// Gets the pivot name list by user role id.
        /// </summary>
        /// <returns></returns>
        private List<CommonMstData> GetPivotNameListByUserRoleId()
        {
            // Sends <Pivot><PivotData MenuItemId="…"/></Pivot> and turns each child of the
            // response into one CommonMstData. A missing attribute leaves that property at its
            // default, and a PivotId that is not numeric makes Convert.ToInt64 throw a
            // FormatException.
            List<CommonMstData> result = new List<CommonMstData>();
            XElement reqDoc = new XElement("Pivot", new XElement("PivotData", new XAttribute("MenuItemId", _menuItemId)));
            string responceDoc = dch.GetResultFromDataBase(OldSPNames.UsersManagementSp.ToString(), reqDoc, OldTransTypes.GetPivotName.ToString());

            if (!string.IsNullOrEmpty(responceDoc))
            {
                XElement resDoc = XElement.Parse(responceDoc);
                if (resDoc != null && resDoc.HasElements)
                {
                    foreach (XElement XEle in resDoc.Elements())
                    {
                        CommonMstData commonData = new CommonMstData();

                        if (XEle.Attribute("PivotName") != null)
                        {
                            commonData.Name = XEle.Attribute("PivotName").Value;
                        }
                        if (XEle.Attribute("PivotId") != null)
                        {
                            commonData.Id = Convert.ToInt64(XEle.Attribute("PivotId").Value);
                        }
                        result.Add(commonData);
                    }
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // With a saved pivot selected (Id > 0), the user is asked whether to update it.
            // Answering No saves a new pivot instead. On update, a new non-empty name is kept only
            // if the user confirms the rename; otherwise the existing name is restored. The window
            // is closed and the header cleared only when the helper returns true.
            if (headerData.Pivot != null && headerData.Pivot.Id > 0)
            {
                if (msh.MessageBox(MessageType.Message, "Do you want to update the pivot configuration?", "Yes", "No"))
                {
                    string existingName = headerData.Pivot.Name;
                    if (!string.IsNullOrEmpty(headerData.Name))
                    {
                        if (!msh.MessageBox(MessageType.Message, "Are you sure want to update the Name '" + existingName + "' to '" + headerData.Name + "'", "Yes", "No"))
                        {
                            headerData.Name = existingName;
                        }
                    }
                    else
                    {
                        headerData.Name = existingName;
                    }

                    if (new PivotHelper().PivotUpdateProcess(headerData, _menuItemId, _reportData.reportColumnsList, pivotGridControl1))
                    {
                        // The window is closed before the header is cleared; the fields are reset
                        // even though the control is leaving the screen.
                        ClosePivoteWindow(sender);
                        this.ClearHeaderFields();
                    }
                }
                else if (new PivotHelper().PivotSaveProcess(headerData, _menuItemId, _reportData.reportColumnsList, pivotGridControl1))
                {
                    ClosePivoteWindow(sender);
                    this.ClearHeaderFields();
                }
            }
            else if (new PivotHelper().PivotSaveProcess(headerData, _menuItemId, _reportData.reportColumnsList, pivotGridControl1))
            {
                ClosePivoteWindow(sender);
                this.ClearHeaderFields();
            }
        }

        /// <summary>
        /// Closes the pivote window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void ClosePivoteWindow(object sender)
        {
            // The sender must be the clicked Button, because the enclosing CustomWindow is found
            // by starting from it.
            System.Windows.Controls.Button objBtn = sender as System.Windows.Controls.Button;
            CustomWindow cwin = ReportDataGridHelper.TryFindParent<CustomWindow>(objBtn);
            cwin.Close();
        }

        /// <summary>
        /// Clears the header fields.
        /// </summary>
        private void ClearHeaderFields()
        {
            // After this, export and view need a pivot to be selected again.
            headerData.Pivot = null;
            headerData.Name = string.Empty;
        }

        /// <summary>
        /// Deletes the process.
        /// </summary>
        private void DeleteProcess(object sender)
        {
            // Deletion counts as successful only when the response is empty. Any other response
            // shows no message and keeps the window open.
            XElement reqXml = new XElement("PivotConfiguration", new XAttribute("MenuItemId", _menuItemId), new XAttribute("Pivot", headerData.Pivot));

            string resXml = dch.GetResultFromDataBase(OldSPNames.UsersManagementSp.ToString(), reqXml, OldTransTypes.DeletePivot.ToString());
            if (string.IsNullOrEmpty(resXml))
            {
                msh.MessageBox(CalroVio.Enums.MessageType.Message, "Pivot configuration deleted successfully.");
                this.ClosePivoteWindow(sender);
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Exports only when a saved pivot is selected, naming the file after it.
            // TextExportMode.Text writes the cells as their displayed text.
            if(headerData.Pivot != null && headerData.Pivot.Id>0)
            { 
                string FirstLevelFolderName = FilePath(headerData.Pivot.Name);
                pivotGridControl1.ExportToXls(FirstLevelFolderName, new DevExpress.XtraPrinting.XlsExportOptions() { TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text});

                msh.MessageBox(MessageType.Message, "Exported Sucessfully");
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Get CompanyInfoData XEle
                // The company info is fetched before the print formats because every selected
                // format's header template is built from it.
                XElement _companyInfoXEle = new XElement("CompanyInfo");

                ReportListHelper _rh = new ReportListHelper();
                _companyInfoXEle = _rh.GetCompanyInfoDataXEle();
                #endregion

                XElement printFormatDataReq_XEle = new XElement("PrintData");
                string printFormatDataRes_XEle = string.Empty;
                ObservableCollection<PrintOptionsData> printOptionsDataList = new ObservableCollection<PrintOptionsData>();

                // The print formats are requested per menu item and per logged-in user.
                XElement printFormatData_XEle = new XElement("PrintFormatData",
                                                     new XElement("PrintFormat", new XAttribute("MenuItemId", _menuItemId),
                                                                                 new XAttribute("UserId", LoginUserSessionForDataLib._userId)));

                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    printFormatDataRes_XEle = dch.GetResultFromDataBase(OldSPNames.PrintMasterSp.ToString(), printFormatData_XEle, OldTransTypes.GetPrintFormatData.ToString());
                }
                else
                {
                    printFormatDataRes_XEle = dch.GetResultFromDataBase(OldSPNames.PrintMasterSp.ToString(), printFormatData_XEle, OldTransTypes.GetPrintFormatData.ToString());
                }

                // The helper fills printOptionsDataList from the response. The options dialog is
                // shown unless every format has DoNotShowPromptWhilePrinting set to 1; in that
                // case all formats are selected automatically. For example, with 2 of 3 formats
                // flagged the dialog appears, while with 3 of 3 it is skipped.
                if (!string.IsNullOrEmpty(printFormatDataRes_XEle))
                {
                    printFormatDataReq_XEle = XElement.Parse(printFormatDataRes_XEle);
                    // With no pivot selected, headerData.Pivot is null and this line throws, so
                    // the catch block falls back to a plain print preview.
                    PrintProcessHelper printProcessHelper = new PrintProcessHelper(_menuItemId, headerData.Pivot.Name);
                    printProcessHelper.GetPrintFormatsData(printFormatDataReq_XEle, printOptionsDataList);// To Generate Dynamic UI with Print formats

                    PrintOptionsWindow printOptionsWindow = new PrintOptionsWindow(printOptionsDataList);// To Generate Dynamic UI with Print formats

                    if (printOptionsDataList.Count > 0)
                    {
                        if (printOptionsDataList.Where(x => x.DoNotShowPromptWhilePrinting.Equals(1)).ToList().Count != printOptionsDataList.Count)
                        {
                            printOptionsWindow.cwin.ShowDialog();
                        }
                        else
                        {
                            // ToList forces the lambda to run, so Select is set to true on every
                            // item in the list.
                            printOptionsDataList.Select(x => { x.Select = true; return x; }).ToList();
                        }
                    }
                }

                // Each selected format opens its own preview dialog, one after another. If there
                // are no formats, the grid's default preview is shown.
                if (printOptionsDataList != null && printOptionsDataList.Count > 0)
                {
                    foreach (PrintOptionsData _printOptData in printOptionsDataList)
                    {
                        if (_printOptData.Select)
                        {
                            // The header template combines the format's XML, the company info and
                            // the report options, and ReportHeaderData supplies the template's
                            // bound values.
                            DataTemplate headerTemplate = new ReportPivotProcess().CreateDataTemplate(_printOptData.PrintFormatDataXEle, _companyInfoXEle, _reportData._reportOptData);

                            var link = new PrintableControlLink(pivotGridControl1)
                            {
                                ReportHeaderTemplate = headerTemplate,
                                ReportHeaderData = _reportData._reportOptData,
                            };
                            // CreateDocument runs before the preview, and the preview is owned by
                            // the application's main window.
                            link.CreateDocument();//Generates pages in advance
                            Window currentWindow = Application.Current.MainWindow;
                            link.ShowPrintPreviewDialog(currentWindow);
                        }
                    }
                }
                else
                {
                    pivotGridControl1.ShowPrintPreview(this);
                }
            }
            catch
            {
                // Any failure while loading formats or building the previews falls back to the
                // grid's plain preview.
                pivotGridControl1.ShowPrintPreview(this);
            }
        }

        private void btnDirectPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // To Open Print Mode Selection Window
                PrintModeWindow printModeWindow = new PrintModeWindow("OK", "Cancel", "Print Format");
                // ShowDialog blocks until the user closes the mode window, so OKClicked and the
                // Landscape choice are available afterwards.
                printModeWindow.cwin.ShowDialog();

                // Printing runs only when OK was clicked; the Landscape choice then selects the
                // page layout.
                if (printModeWindow != null && printModeWindow.cwin.OKClicked)
                {
                    if (printModeWindow._data.Landscape == 1)
                    {
                        // Landscape printing goes through a link set to A4 and landscape
                        // orientation; portrait uses the grid's own PrintDirect with its default
                        // page settings.
                        PrintableControlLink link = new PrintableControlLink(pivotGridControl1);

                        link.Landscape = true;
                        link.PaperKind = System.Drawing.Printing.PaperKind.A4;
                        link.CreateDocument();//Generates pages in advance
                        link.PrintDirect();
                    }
                    else
                    {
                        pivotGridControl1.PrintDirect();
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Gets the Export File Path.
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns></returns>
        public string FilePath(string reportName)
        {
            // Builds the path under the application's base directory in a PivotExportFiles folder,
            // and creates that folder if it is missing.
            string pathDir = AppDomain.CurrentDomain.BaseDirectory + "PivotExportFiles";
            DirectoryInfo di = new DirectoryInfo(pathDir);
            string path = pathDir + "\\";
            // The name is reportName followed by day-month-year(hour.minute.second).xls with no
            // zero padding, so a time of 9:07:03 appears as (9.7.3). Two exports in the same
            // second get the same path.
            string fileName = reportName + DateTime.Now.Date.Day + "-" + DateTime.Now.Date.Month + "-" + DateTime.Now.Date.Year + "(" + DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second + ").xls";

            string appPath = path + fileName;
            if (!di.Exists)
            {
                di.Create();
            }

            return appPath;
        }

        /// <summary>
        /// Handles the Checked event of the chbxClassicView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chbxClassicView_Checked(object sender, RoutedEventArgs e)
        {
            // Turning classic view on resets HideSubTotals to 0, shows its option panel and moves
            // the row totals to the far end.
            headerData.HideSubTotals = 0;
            spHideSubTotals.Visibility = Visibility.Visible;
            pivotGridControl1.RowTotalsLocation = FieldRowTotalsLocation.Far;
        }

        /// <summary>
        /// Handles the Unchecked event of the chbxClassicView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chbxClassicView_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning classic view off hides the option panel, resets HideSubTotals to 0 and
            // returns the row totals to the tree layout.
            spHideSubTotals.Visibility = Visibility.Collapsed;
            headerData.HideSubTotals = 0;
            pivotGridControl1.RowTotalsLocation = FieldRowTotalsLocation.Tree;
        }

        /// <summary>
        /// Handles the Checked event of the chbxHideSubTotals control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chbxHideSubTotals_Checked(object sender, RoutedEventArgs e)
        {
            // Hides the row totals on the current grid only; a rebuilt grid takes this setting
            // from headerData.HideSubTotals instead.
            pivotGridControl1.ShowRowTotals = false;
        }

        /// <summary>
        /// Handles the Unchecked event of the chbxHideSubTotals control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chbxHideSubTotals_Unchecked(object sender, RoutedEventArgs e)
        {
            pivotGridControl1.ShowRowTotals = true;
        }
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            // The fields are cleared before the selection is checked, so even the "Please Select
            // Pivot." path leaves the grid without fields.
            pivotGridControl1.Fields.Clear();
            if (headerData.Pivot != null && headerData.Pivot.Id > 0)
            {
                // Requests the saved configuration by PivotId. The root attributes are copied into
                // headerData before the grid is rebuilt, so the rebuild applies the loaded
                // ClassicView and HideSubTotals values. Attribute values that are not numeric make
                // Convert.ToInt32 throw.
                XElement reqDoc = new XElement("Pivot", new XElement("PivotData", new XAttribute("PivotId", headerData.Pivot.Id)));
                
                string responceString = dch.GetResultFromDataBase(OldSPNames.UsersManagementSp.ToString(), reqDoc, OldTransTypes.GetPivotCongigData.ToString());
                if (!string.IsNullOrEmpty(responceString))
                {
                    XElement resDoc = XElement.Parse(responceString);
                    if (resDoc.Attribute("ClassicView") != null)
                    {
                        headerData.ClassicView = Convert.ToInt32(resDoc.Attribute("ClassicView").Value);
                    }
                    if (resDoc.Attribute("HideSubTotals") != null)
                    {
                        headerData.HideSubTotals = Convert.ToInt32(resDoc.Attribute("HideSubTotals").Value);
                    }
                    if (resDoc.Attribute("AddPivotToDirectReportMenu") != null)
                    {
                        headerData.AddPivotToDirectReportMenu = Convert.ToInt32(resDoc.Attribute("AddPivotToDirectReportMenu").Value);
                    }
                    if (resDoc.Attribute("PivotId") != null)
                    {
                        headerData.PivotId = Convert.ToInt32(resDoc.Attribute("PivotId").Value);
                    }
                    // Each child named StandardColumns triggers a rebuild, and each rebuild reads
                    // the first such element.
                    foreach(XElement XEle in resDoc.Elements())
                    {
                        if(XEle.Name.ToString().Equals("StandardColumns"))
                        {
                            XElement StandardColumnXele = resDoc.Element("StandardColumns");
                            if (StandardColumnXele != null && StandardColumnXele.HasElements)
                            {
                                // Refills _reportData's column list from the saved columns; the
                                // grid is rebuilt only when that list is not empty.
                                _reportData = _urh.FillingReportColumnsList(StandardColumnXele, _reportData, true);
                                if (_reportData.reportColumnsList != null && _reportData.reportColumnsList.Count() > 0)
                                {
                                    PivotGridControlFieldsGeneration( _localList, _reportData.reportColumnsList.ToList());
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                msh.MessageBox(MessageType.Message, "Please Select Pivot.");
            }
        }
        #endregion
        #endregion Private Methods
    }
}
