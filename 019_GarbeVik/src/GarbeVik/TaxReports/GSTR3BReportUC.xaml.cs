/*
 * Builds a GSTR3B tax report for the months, year and branches chosen on the form, then either
 * shows it in a spreadsheet control or exports it as an .xlsx file. A button handler runs one
 * shared process on a background task. That process copies an embedded Excel template to a temp
 * file, opens it through Excel interop, and returns to the UI thread to read the selections, query
 * the database and write rows into the template's "GSTR3B" sheet. The template's first two columns
 * set the row layout, and FillingData maps the database result onto those rows by position. The
 * writing helpers share the rowNo/columnNo cursor and the usedRange field, so their call order in
 * GenerateReportAsExcelFileNew matters, and Excel, the workbook and the temp file are released at
 * the end whether or not the work succeeded.
 */
using System.Linq;
using CalveRel.Constants;
using GSTR3BReportData = GalveFen.Transactions.Reports.GSTR3BReportData;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// Interaction logic for GSTR3BReportUC.xaml
    /// </summary>
    public partial class GSTR3BReportUC : System.Windows.Controls.UserControl, System.IDisposable
    {
        #region Members
        /// <summary>
        /// Set as the DataContext of wpHeader in the constructor, so the header controls write into
        /// it. Only its Year is read here, by ViewReportData and the two request builders.
        /// ViewReportData treats a null Year, or a Year with Id 0 or less, as no year chosen.
        /// </summary>
        private TaxReportData _headerData;
        private TellaDex.Helpers.MstReportListHelper _lh; 
        /// <summary>
        /// Items for comboBranches. GetSelectedBranchesList maps the ids in the combo's EditValue
        /// back to these entries, so an id not present here is dropped from the selection.
        /// </summary>
        private System.Collections.Generic.List<CommonMstData> branchesList;
        private System.Collections.Generic.List<CommonMstData> StatesList;
        /// <summary>
        /// Items for comboMonth and the lookup table for GetSelectedMonthsList. Each selected
        /// month's Id goes to the database as a MonthsData/MonthId pair, and its Name goes into the
        /// "Month" entry of the sheet's selection row.
        /// </summary>
        private System.Collections.Generic.List<CommonMstData> monthsList;
        /// <summary>
        /// Items for comboYear; the code reads the chosen year from _headerData.Year, not from this
        /// list.
        /// </summary>
        private System.Collections.Generic.List<CommonMstData> yearsList;
        /// <summary>
        /// Name of the template embedded under TaxReports/HelperFiles. GSTR1ViewButtonProcess
        /// appends it to a pack URI to read the resource stream. It is not the name of the exported
        /// file, which btnGenerate_Click builds separately.
        /// </summary>
        private string fileName;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// Carries every GetResultFromDataBase call made here: the company info lookup and both
        /// report requests pass an XML element, a procedure name and a transaction type through it
        /// and get a string back.
        /// </summary>
        private BelveLin.Helpers.DataConnHelper dch;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        private TaxReportsHelper _trh;
        /// <summary>
        /// Current 1-based worksheet row. GenerateReportAsExcelFileNew resets it to 1, and each
        /// writing step either writes at it or advances it. AddExcelRows always anchors at column A
        /// of this row, so a step that does not advance it leaves the next block to overwrite the
        /// same row.
        /// </summary>
        private int rowNo;
        /// <summary>
        /// Starting column for the title merge, company rows and column formats. It is set to 1 and
        /// not changed, so those ranges begin in column A.
        /// </summary>
        private int columnNo;
        /// <summary>
        /// Last range set by AddExcelRows or AutoFitColumns. SetHeaderStyle styles whatever range
        /// this holds, so it has to run right after the AddExcelRows call that wrote the column
        /// header row.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Range usedRange;
        private Microsoft.Office.Interop.Excel.Font _font;
        /// <summary>
        /// Passed as the second argument of worksheet.Range in AddExcelRows and AutoFitColumns, so
        /// the range is just the single anchor cell, which get_Resize then grows.
        /// </summary>
        private object _optionalValue = System.Reflection.Missing.Value;
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps the menu item data whose MenuItemId is later passed to RefreshReports after an
        /// export or a refresh click. The master lists are loaded once here, so entries added
        /// elsewhere later do not appear in the combos until the control is created again.
        /// </summary>
        public GSTR3BReportUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _fmData = fmData;
            //Created the object for header data
            _headerData = new TaxReportData();
            dch = new BelveLin.Helpers.DataConnHelper();
            // Assigned after _headerData exists so the header controls bind to this instance;
            // ViewReportData relies on that to see the chosen year.
            this.wpHeader.DataContext = _headerData;
            //Get the Branches List
            branchesList = _lh.GetMastersByTypeIds(System.Convert.ToInt32(CalroVio.Enums.MstTypeId.Branches), string.Empty);
            // Loaded with the States master type in the same way as the branches.
            StatesList = _lh.GetMastersByTypeIds(System.Convert.ToInt32(CalroVio.Enums.MstTypeId.States), string.Empty);
            yearsList = _trh.GetYerasList();
            this.comboBranches.ItemsSource = branchesList;
            monthsList = _trh.GetMonthsTypeList();
            this.comboMonth.ItemsSource = monthsList;
            this.comboYear.ItemsSource = yearsList;
            // Fixed template name; the report's row layout comes from the sheet in this resource,
            // not from code.
            fileName = "GSTR3B.xlsx";
        }
        #endregion

        #region Events
        /// <summary>
        /// View mode: an empty file name and path make GSTR1ViewButtonProcess fill the template and
        /// show it in ssctrl, then close the workbook without saving a copy anywhere else.
        /// </summary>
        private void btnView_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            GSTR1ViewButtonProcess(string.Empty, string.Empty);
        }

        /// <summary>
        /// Shared by view and export. With both arguments non-empty, the filled workbook is saved
        /// as defaultPath plus fileNameWithExtension and success is reported; with either one
        /// empty, it is only shown. Being async void, it returns to the caller at the first await
        /// while the work runs on a pool thread. Every UI access inside goes through
        /// Dispatcher.Invoke, because controls and SetPrograssbarValue may only be used on the UI
        /// thread.
        /// </summary>
        public async void GSTR1ViewButtonProcess(string fileNameWithExtension, string defaultPath)
        {
            //Show the Progress Bar
            spPrograssBar.Visibility = System.Windows.Visibility.Visible;

            // Set only after SaveAs returns, so a failed save or a view-only run leaves it false
            // and skips the success message, the folder opening and the refresh.
            bool isExported = false;

            // Exceptions thrown inside Task.Run resurface at the await and are absorbed here, so
            // the progress panel is still hidden afterwards.
            try
            {
                // Do the task in background thread
                await System.Threading.Tasks.Task.Run(() =>
                {
                    // Reads the template from the assembly resources through a pack URI. The
                    // stream is disposed when the task's work ends, after the temp copy has been
                    // made.
                    using (System.IO.Stream templateFilePath = System.Windows.Application.GetResourceStream(new System.Uri("pack://application:,,,/GarbeVik;component/TaxReports/HelperFiles/" + fileName)).Stream)
                    {
                        // Back to UI thread an process control.
                        this.Dispatcher.Invoke(() =>
                        {
                            // Progress goes 10, 20, 30, 60, 70, then 80 and 100 when exporting, or
                            // straight from 70 to 100 when only viewing.
                            SetPrograssbarValue(10);
                        });
                        //Create the Excel Interop object
                        Microsoft.Office.Interop.Excel.Application myExcelApp = _trh.GetExcelApplication();
                        // Declared outside the inner try and left null until Open succeeds, so the
                        // finally block can tell whether there is a workbook to close.
                        Microsoft.Office.Interop.Excel.Workbook excelWorkbook = null;
                        // Stays null if GetTempFileName throws. ReleaseExcel treats a null path as
                        // "nothing deleted yet" and still closes Excel.
                        string tempFilePath = null;
                        try
                        {
                        //Save as .xlsx temp file
                        tempFilePath = System.IO.Path.GetTempFileName();
                        // GetTempFileName has already created an empty file at this path.
                        // File.Create truncates it and the template bytes are copied in, so Excel
                        // works on a private copy and the embedded template stays unchanged.
                        using (System.IO.FileStream destination = System.IO.File.Create(tempFilePath))
                        {
                            // Rewinds the resource stream so the copy starts at its first byte.
                            templateFilePath.Seek(0, System.IO.SeekOrigin.Begin);
                            templateFilePath.CopyTo(destination);
                        }
                        //Back to UI thread an process control.
                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(20);
                        });
                        //Get thge Excel Work book from the Temp file path.
                        excelWorkbook = myExcelApp.Workbooks.Open(tempFilePath, System.Type.Missing,
                                                          System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                                                          System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                                                          System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                                                          System.Type.Missing);

                        //Back to UI thread an process control.
                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(30);
                        });

                        //Back to UI thread an process control.
                        this.Dispatcher.Invoke(() =>
                        {
                            // Runs on the UI thread because ViewReportData reads the combo
                            // selections and may show message boxes. The lambda captures the
                            // workbook variable, so the background code sees this reassignment
                            // after Invoke returns. ViewReportData returns the workbook whether or
                            // not it wrote report data, so the save and load steps below run in
                            // both cases.
                            excelWorkbook = this.ViewReportData(excelWorkbook, tempFilePath);
                            SetPrograssbarValue(60);
                        });

                        //Save the Workbook
                        excelWorkbook.Save();
                        //Back to UI thread an process control.
                        this.Dispatcher.Invoke(() =>
                        {
                            // Loads the file saved just above, so the control shows the filled
                            // sheet. It must come after excelWorkbook.Save, or the control would
                            // read the unfilled template.
                            this.ssctrl.LoadDocument(tempFilePath, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
                            SetPrograssbarValue(70);
                        });
                        //Checkimg the Exceptions.
                        try
                        {
                            //Bring the user path to the save as excel file dialog box
                            if (!string.IsNullOrEmpty(fileNameWithExtension) && !string.IsNullOrEmpty(defaultPath))
                            {
                                //Back to UI thread an process control.
                                this.Dispatcher.Invoke(() =>
                                {
                                    // Export mode: the workbook is saved under the export path
                                    // with exclusive access and closed with SaveChanges true. Then
                                    // Excel is quit and the temp file deleted, which tells
                                    // ReleaseExcel there is nothing left to do.
                                    SetPrograssbarValue(80);
                                });
                                //Save the Workbook as filename an path
                                excelWorkbook.SaveAs(System.IO.Path.Combine(defaultPath, fileNameWithExtension), System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                                Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                                isExported = true;
                                //Close the Excel Workbook
                                excelWorkbook.Close(true, System.Type.Missing, System.Type.Missing);
                                //Back to UI thread an process control.
                                this.Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(100);
                                });
                                //Close the Excel Interop Apllication Object
                                myExcelApp.Quit();
                                //Delete the temp file
                                System.IO.File.Delete(tempFilePath);
                            }
                            else // Just to open to view Report
                            {
                                //Back to UI thread an process control.
                                this.Dispatcher.Invoke(() =>
                                {
                                    // View mode: the filled workbook was already saved to the temp
                                    // file for the spreadsheet control, so it is closed without
                                    // saving. Then Excel is quit and the temp file deleted.
                                    SetPrograssbarValue(100);
                                });
                                //Close the Excel Workbook
                                excelWorkbook.Close(false, System.Type.Missing, System.Type.Missing);

                                //Close the Excel Interop Apllication Object
                                myExcelApp.Quit();
                                //Delete the temp file
                                System.IO.File.Delete(tempFilePath);
                            }
                        }
                        catch (System.Exception)
                        {
                            //Catching File Creation Exception
                        }
                        }
                        finally
                        {
                            // Runs on success and on failure. In the normal paths the temp file is
                            // already gone, so ReleaseExcel returns at once; after an earlier
                            // failure it closes the workbook, quits Excel and deletes the temp
                            // file.
                            this.ReleaseExcel(myExcelApp, excelWorkbook, tempFilePath);
                        }
                    }

                });

            }
            catch (System.Exception)
            {
                //Catching the Exception to avoid "The 'System.Threading.SynchronizationContext' on which this operation  was invoked is no longer available. This could be because the DispatcherSynchronizationContext's associated Dispatcher has shutdown." Exception in Porgrssbar
            }
            //Hide Prograssbar.
            spPrograssBar.Visibility = System.Windows.Visibility.Hidden;

            // Back on the UI thread, since the await resumes on the captured WPF context. In view
            // mode defaultPath is empty and isExported is false, so this block is skipped.
            if (isExported)
            {
                //Show the Information mmessage to The user
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Report Exported Successfully.");
                //Bring the shell path
                _trh.OpenFileSavedFolder(defaultPath);
                // Called with this control's menu item id, the same call the Refresh button makes.
                _trh.RefreshReports(_fmData.MenuItemId);
            }
        }

        #region Methods
        //Get the Selected Months List
        private System.Collections.Generic.List<CommonMstData> GetSelectedMonthsList()
        {
            // Returns an empty list, never null, when nothing is selected. Items are read from the
            // multi-select EditValue in its order, and each is turned into a long and looked up in
            // monthsList. An item that is not numeric parses to 0 and is kept only if some month
            // has Id 0. The same id appearing twice adds that month twice.
            System.Collections.Generic.List<CommonMstData> selectedMonthList = new System.Collections.Generic.List<CommonMstData>();
            if (this.comboMonth.EditValue != null)
            {
                // A single value that is not an IEnumerable<object> becomes null here and yields
                // an empty list.
                System.Collections.Generic.IEnumerable<object> monthIds = this.comboMonth.EditValue as System.Collections.Generic.IEnumerable<object>;

                if (monthIds != null && monthIds.Count() > 0)
                {
                    foreach (object item in monthIds)
                    {
                        if (item != null)
                        {
                            long id = 0;
                            // The return value is ignored: a failed parse leaves id at 0, and the
                            // lookup below decides whether anything is added.
                            long.TryParse(item.ToString(), out id);

                            // FirstOrDefault gives null when no month's Id equals the parsed long,
                            // and that item is skipped.
                            CommonMstData month = monthsList.Where(x => x.Id.Equals(id)).FirstOrDefault();

                            if (month != null)
                            {
                                selectedMonthList.Add(month);
                            }
                        }
                    }
                }
            }
            return selectedMonthList;
        }
        //Get Selected Branches
        private System.Collections.Generic.List<CommonMstData> GetSelectedBranchesList()
        {
            // Same mapping as GetSelectedMonthsList, applied to comboBranches and branchesList. An
            // empty result makes ViewReportData ask the user to select a branch.
            System.Collections.Generic.List<CommonMstData> selectedbranchList = new System.Collections.Generic.List<CommonMstData>();
            if (this.comboBranches.EditValue != null)
            {
                System.Collections.Generic.IEnumerable<object> expenseHeadIds = this.comboBranches.EditValue as System.Collections.Generic.IEnumerable<object>;

                if (expenseHeadIds != null && expenseHeadIds.Count() > 0)
                {
                    foreach (object item in expenseHeadIds)
                    {
                        if (item != null)
                        {
                            long id = 0;
                            long.TryParse(item.ToString(), out id);

                            // An id with no matching branch is dropped without a message.
                            CommonMstData branch = branchesList.Where(x => x.Id.Equals(id)).FirstOrDefault();

                            if (branch != null)
                            {
                                selectedbranchList.Add(branch);
                            }
                        }
                    }
                }
            }
            return selectedbranchList;
        }

        /// <summary>
        /// Checks the selections in the order month, year, branch; for the first one missing it
        /// shows a message and returns the workbook untouched. With all three set, it fetches the
        /// report string, reads the template rows from the "GSTR3B" sheet, maps the XML result onto
        /// them and writes the sheet. Any exception, such as malformed XML or a non-numeric amount,
        /// is shown as an error message, and the workbook is returned as it stands. Must run on the
        /// UI thread.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook ViewReportData(Microsoft.Office.Interop.Excel.Workbook excelworkbook, string tempFilePath)
        {

            try
            {
                System.Collections.Generic.List<CommonMstData> selMonthsList = this.GetSelectedMonthsList();
                if (selMonthsList != null && selMonthsList.Count > 0)
                {
                    // A year object whose Id is 0 or below counts as not chosen.
                    if (_headerData.Year != null && _headerData.Year.Id > 0)
                    {

                        System.Collections.Generic.List<CommonMstData> selBranchesList = this.GetSelectedBranchesList();
                        if (selBranchesList != null && selBranchesList.Count > 0)
                        {
                            // Filled by one of the request builders below. An empty or null result
                            // leads to the "No data for export file." message.
                            string reportDataStr = string.Empty;
                            //Get the data branch wise when branches are selected
                            if (selBranchesList != null && selBranchesList.Count > 0)
                            {
                                //Get the branch wise data from the data base
                                reportDataStr = this.GetBranchWiseDataFromDataBase(selMonthsList, selBranchesList);
                            }
                            else
                            {
                                reportDataStr = this.GetDataFromDataBase(selMonthsList);
                            }
                            // Template rows are read only when the database returned something.
                            if (!string.IsNullOrEmpty(reportDataStr))
                            {
                                //Get the Excel File Data, which is already formated in excel file as per columns, headers etc... to fill in the main data.
                                System.Collections.Generic.List<GSTR3BReportData> excelFileDatalist = this.GetExcelDefaultDataList(excelworkbook, "GSTR3B");
                                // If the template sheet has no rows below its first used row,
                                // nothing is written and no message is shown.
                                if (excelFileDatalist != null && excelFileDatalist.Count > 0)
                                {

                                    //Convery the String data that is coming from database to XML Format
                                    System.Xml.Linq.XElement reportxele = System.Xml.Linq.XElement.Parse(reportDataStr);
                                    // Parse throws on text that is not well-formed XML, and the
                                    // catch below reports it. A root with no child elements gets
                                    // the "No data for export file." message.
                                    if (reportxele != null && reportxele.HasElements)
                                    {
                                        // The root's direct children are the rows the database
                                        // returned; FillingData picks among them by their
                                        // TransactionType attribute.
                                        System.Collections.Generic.List<GSTR3BReportData> actualReportDataList = this.FillingData(reportxele.Elements().ToList(), excelFileDatalist);
                                        if (actualReportDataList != null && actualReportDataList.Count > 0)
                                        {
                                            TellaDex.Helpers.PrepareQueryHelper pq = new TellaDex.Helpers.PrepareQueryHelper();

                                            // Eight columns in the order of
                                            // GetColumnsWithBindingMembersList. WriteData fills
                                            // its values in the same order, so the two must change
                                            // together.
                                            System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> excelColumnHeaders = this.ColumnsHeaderDataList();
                                            //Print the Common Description above the Report Data Section
                                            System.Collections.Generic.List<string> headerList = new System.Collections.Generic.List<string>();
                                            headerList.Add("Month");
                                            // The month names are passed through pq.list and the
                                            // resulting string is placed in the cell after
                                            // "Month". The six entries form a single sheet row:
                                            // Month, months, Year, year name, Branch, branches.
                                            headerList.Add(pq.list<string>(selMonthsList.Select(x => x.Name).ToList()));
                                            headerList.Add("Year");
                                            headerList.Add(_headerData.Year.Name);
                                            headerList.Add("Branch");
                                            headerList.Add(pq.list<string>(selBranchesList.Select(x => x.Name).ToList()));
                                            //Main function called which all the datas to excel file
                                            excelworkbook = this.GenerateReportAsExcelFileNew(excelColumnHeaders, "GSTR3B", actualReportDataList, headerList, excelworkbook);
                                        }
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "No data for export file.");
                                    }
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "No data for export file.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select Branch.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select year.");
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select month.");
                }

            }
            catch (System.Exception e)
            {
                // Shown on the UI thread, because this method runs inside Dispatcher.Invoke.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, e.Message);
            }
            // The same workbook instance that was passed in; the caller saves it whether or not
            // rows were written.
            return excelworkbook;
        }

        /// <summary>
        /// Read Data from Excel & Pass Data B21S struction Report
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable GetExcelData(Microsoft.Office.Interop.Excel.Workbook excelWorkbook, string sheetName)
        {


            // Reads the sheet's used range cell by cell, with one interop call per cell. Indices
            // in Cells[i, j] are relative to the used range, so if the sheet's content does not
            // start at A1, the first DataTable row and column are still the range's top-left cell.
            Microsoft.Office.Interop.Excel.Range xlRange = excelWorkbook.Worksheets[sheetName].UsedRange;
            int rowCount = xlRange.Rows.Count;
            int colCount = xlRange.Columns.Count;
            System.Data.DataTable dt = new System.Data.DataTable();
            //create columns
            for (int c = 1; c <= colCount; c++)
            {
                // Columns are named Column1, Column2 and so on, which GetExcelDefaultDataList
                // looks up by name; every column is typed string.
                dt.Columns.Add("Column" + c, typeof(string));
            }
            //create rows &Fill Datat to Rows
            for (int i = 1; i <= rowCount; i++)
            {
                // One slot per column. Value2 is read without Excel's date and currency types, so
                // such cells come back as raw numbers.
                object[] rowObj = new object[colCount];
                for (int j = 1; j <= colCount; j++)
                {
                    Microsoft.Office.Interop.Excel.Range xlCell = xlRange.Cells[i, j];
                    // Excel's 1-based column j goes to array slot j - 1; for a three-column range,
                    // columns 1 to 3 fill slots 0 to 2.
                    rowObj[j - 1] = xlCell.Value2;
                }
                dt.Rows.Add(rowObj);
            }
            return dt;
        }

        /// <summary>
        /// Get the Company Information from the data base
        /// </summary>
        /// <returns></returns>
        public System.Xml.Linq.XElement GetCompanyInfoDataXEle()
        {
            // Starts as an empty element named CompanyInfo. It is both the request sent to
            // GetCompanyInfo and the value returned if the database gives back nothing.
            System.Xml.Linq.XElement cmpInfoXEle = new System.Xml.Linq.XElement("CompanyInfo");
            // The procedure and transaction type are passed as enum names through ToString, under
            // the Company transaction type.
            string resultStr = this.dch.GetResultFromDataBase(CalroVio.Enums.SPName.GetCompanyInfo.ToString(), cmpInfoXEle, CalroVio.Enums.TransType.Company.ToString());
            if (!string.IsNullOrEmpty(resultStr))
            {
                // A non-empty result replaces the request element; a result that is not
                // well-formed XML throws out of this method.
                cmpInfoXEle = System.Xml.Linq.XElement.Parse(resultStr);
            }
            return cmpInfoXEle;
        }

        /// <summary>
        /// Magic Method to Generate reports excel file using Excel Interop
        /// </summary>
        /// <param name="columnsDataMembersList"></param>
        /// <param name="reportName"></param>
        /// <param name="reportlist"></param>
        /// <param name="headerList"></param>
        public Microsoft.Office.Interop.Excel.Workbook GenerateReportAsExcelFileNew(System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> columnsDataMembersList, string reportName, System.Collections.Generic.List<GSTR3BReportData> reportlist, System.Collections.Generic.List<string> headerList, Microsoft.Office.Interop.Excel.Workbook excelWorkbook)
        {
            // Empty by default, so without company data getCompanyInfoData finds no
            // CompanyInfoData children and the report title lands in row 1.
            System.Xml.Linq.XElement cmpInfoXEle = new System.Xml.Linq.XElement("CompanyInfo");
            FI_SessionLib.Constants.ModeHelper mh = new FI_SessionLib.Constants.ModeHelper();
            // Company info is requested only when mh.ModeValidation() is true or a network
            // interface is up; otherwise the company rows are left out.
            if (mh.ModeValidation() || System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                cmpInfoXEle = this.GetCompanyInfoDataXEle();
            }
            // An empty report list shows "There is no Data." and leaves the sheet as the template
            // had it.
            if (reportlist != null && reportlist.Count() > 0)
            {
                try
                {
                    // The sheet name is fixed here, while reportName only sets the title text. A
                    // template without a "GSTR3B" sheet throws, and the catch below returns the
                    // workbook unchanged.
                    Microsoft.Office.Interop.Excel.Worksheet worksheet = excelWorkbook.Worksheets["GSTR3B"];
                    // ClearContents removes the template's values but keeps its formats. The
                    // template rows were already read by GetExcelDefaultDataList before this
                    // point.
                    usedRange = worksheet.UsedRange;
                    //Clear the previous contents present in the worksheet
                    usedRange.ClearContents();
                    //Intialize the Row No and Column No
                    rowNo = 1;
                    // Example with all four company attributes present: company rows 1 to 4, empty
                    // merged row 5, title row 6, selection row 7, column headers row 8, data from
                    // row 9. Without company info: title 1, selections 2, headers 3, data from 4.
                    columnNo = 1;
                    //----Printing Company Information
                    this.getCompanyInfoData(cmpInfoXEle, columnsDataMembersList.Count, worksheet);
                    //----Merge Cells across the columns----for Report Header
                    this.MergeCellsForReportNamePrintingInHeader(columnsDataMembersList.Count, reportName, worksheet);
                    //-----Explicitly Set the Datamembers type to the Column people wanted--------
                    this.SetTheDataTypeToColumns(columnsDataMembersList, worksheet);
                    //---Skiping one slot in row number
                    rowNo++;

                    // Writes the six selection entries across one row starting at column A.
                    // SetGSTR3bData does not move rowNo; the caller advances it next.
                    this.SetGSTR3bData(headerList, worksheet);
                    rowNo++;
                    //Create the Columns header, for which the Data will be placed
                    this.CreateColumnsHeader(columnsDataMembersList, worksheet);
                    // Moves past the column header row. AutoFitColumns later uses rowNo - 1 to
                    // find that header row again.
                    rowNo++;
                    //Filling the Rows
                    this.WriteData(columnsDataMembersList, reportlist, reportlist.Count(), worksheet);


                    // Exceptions from any writing step are absorbed by the catch below, and the
                    // partly written workbook is still returned.
                    return excelWorkbook;
                }
                catch
                {

                }
            }
            else
            {
                // Shown on the UI thread, as this method is reached from ViewReportData inside
                // Dispatcher.Invoke.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There is no Data.");
            }
            return excelWorkbook;
        }

        private void WriteData(System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> columnsDataMembersList, System.Collections.Generic.List<GSTR3BReportData> reportlist, int rowCount, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // Writes all report rows with one block assignment instead of one call per cell.
            // totalrow_count is rowCount + rowNo, so 25 rows starting at row 9 give a 34 by 8
            // array, of which the first 25 rows are filled and the other slots stay null. Rows
            // flagged IsBold are bolded before the values are written. rowNo is not advanced here.
            int totalrow_count = rowCount + rowNo;
            // The second dimension is the header column count. Adding a header column without a
            // matching assignment below leaves that column empty. Removing one makes k run past
            // the array; the loop then stops in the catch, and only the rows filled so far are
            // written.
            object[,] values = new object[totalrow_count, columnsDataMembersList.Count];
            int index = 0;

            try
            {
                foreach (GSTR3BReportData data in reportlist)
                {
                    int k = 0;
                    // k walks the eight columns in header order: table number, particulars,
                    // taxable value, integrated, central, state, cess and total tax. Each amount
                    // is the string form set by FillingData, and a null string leaves its cell
                    // blank.
                    values[index, k++] = data.TableNo;
                    values[index, k++] = data.Particulars;
                    values[index, k++] = data.TaxableValueAsString;
                    values[index, k++] = data.IntegratedTaxAmountAsString;
                    values[index, k++] = data.CentralTaxAmountAsString;
                    values[index, k++] = data.StateTaxAmountAsString;
                    values[index, k++] = data.CessAmountAsString;
                    values[index, k++] = data.TaxAmountAsString;
                    // Row rowNo + index is the sheet row this item will occupy once the block is
                    // written; with data starting at row 9, the seventh item (index 6) bolds row
                    // 15.
                    if (data.IsBold)
                    {
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Rows[rowNo + index, System.Type.Missing]).Font.Bold = true;
                    }
                    index++;
                }
            }
            catch
            {

            }
            // The block write happens even if the loop threw partway; rows already placed in the
            // array are written.
            this.AddExcelRows(totalrow_count, columnsDataMembersList.Count, values, worksheet);
            // Autofit covers the column header row and the data block together.
            this.AutoFitColumns(totalrow_count, columnsDataMembersList.Count, worksheet);
        }

        /// <summary>
        /// AutoFit columns
        /// </summary>
        /// <param name="rowCount"></param>
        /// <param name="colCount"></param>
        /// <param name="worksheet"></param>
        private void AutoFitColumns(int rowCount, int colCount, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // rowNo - 1 is the column header row, because the caller advanced rowNo past it and
            // WriteData did not move it; with data starting at row 9 the range starts at A8.
            string rowDimension = "A" + (rowNo - 1).ToString();

            usedRange = worksheet.Range[rowDimension, _optionalValue] as Microsoft.Office.Interop.Excel.Range;
            // Grows the anchor to rowCount rows by colCount columns; here rowCount is WriteData's
            // totalrow_count.
            usedRange = usedRange.get_Resize(rowCount, colCount);

            usedRange.Columns.AutoFit();
        }

        /// <summary>
        /// Header texts come from each entry's DesignName, so the row reads "Table No",
        /// "Particulars" and so on, in list order.
        /// </summary>
        private void CreateColumnsHeader(System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> columnsDataMembersList, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            System.Collections.Generic.List<string> designNamesList = new System.Collections.Generic.List<string>();
            foreach (GarbeVik.Helpers.ExportColumnsData exportColumnsData in columnsDataMembersList)
            {
                designNamesList.Add(exportColumnsData.DesignName);
            }
            string[] columnArray = designNamesList.ToArray();


            // Writes the header texts as a one-row block at the current row; the one-dimensional
            // array fills the cells left to right.
            AddExcelRows(1, columnArray.Length, columnArray, worksheet);
            //Set the Header Style
            SetHeaderStyle();
        }

        /// <summary>
        /// Sets the style to all the header.
        /// </summary>
        private void SetHeaderStyle()
        {
            //set the style to the header.
            _font = usedRange.Font;
            // The font comes from usedRange, so this styles whatever range was written last.
            // CreateColumnsHeader calls it right after writing the header row for that reason.
            _font.Bold = true;
            // ToOle converts the colour to the OLE colour value that Excel's Font.Color expects.
            _font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Blue);
        }

        private void SetGSTR3bData(System.Collections.Generic.List<string> headerList, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            try
            {
                // ToArray gives a new array, never null, so the check below only skips an empty
                // list.
                string[] headers = headerList.ToArray();
                if (headers != null && headers.Length > 0)
                {
                    // Writes all entries into one row from column A; six entries fill A to F of
                    // the current row.
                    AddExcelRows(1, headers.Length, headers, worksheet);
                }
            }
            catch (System.Exception e)
            {
                FI_MessageLib.Helper.MSGHelper helper = new FI_MessageLib.Helper.MSGHelper();
                helper.MessageBox(CalroVio.Enums.MessageType.Error, e.Message);
            }
        }

        /// <summary>
        /// Sets a number format on each sheet column from the matching entry's DataType, compared
        /// in lower case. Text and date become text format; qty, rate and amount use the user's
        /// preferred decimal places for each. ColumnsHeaderDataList gives every entry the DataType
        /// "string", which matches none of these, so with that list the columns keep their template
        /// formats. A null DataType throws inside ToLower, and the error is shown.
        /// </summary>
        private void SetTheDataTypeToColumns(System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> columnsDataMembersList, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            //-----Explicitly Set the Datamembers type to the Columns--------
            try
            {
                //Columns Start from A so no need to start with 1,,, 
                int j = columnNo - 1;
                FI_SessionLib.Helpers.VoucherDataHelper sh = new FI_SessionLib.Helpers.VoucherDataHelper();
                foreach (GarbeVik.Helpers.ExportColumnsData exportColumnsData in columnsDataMembersList)
                {
                    //Set the Text Format to the Columns
                    if (exportColumnsData.DataType.ToLower() == "text" || exportColumnsData.DataType.ToLower() == "date")
                    {
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Columns[j + 1, System.Type.Missing]).NumberFormat = "@";
                    }
                    else if (exportColumnsData.DataType.ToLower() == "qty")
                    {
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Columns[j + 1, System.Type.Missing]).NumberFormat = sh.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);
                    }
                    else if (exportColumnsData.DataType.ToLower() == "rate")
                    {
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Columns[j + 1, System.Type.Missing]).NumberFormat = sh.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);
                    }
                    else if (exportColumnsData.DataType.ToLower() == "amount")
                    {
                        ((Microsoft.Office.Interop.Excel.Range)worksheet.Columns[j + 1, System.Type.Missing]).NumberFormat = sh.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                    }
                    // j advances for every entry, matched or not, so list position i always maps
                    // to sheet column columnNo + i.
                    j++;
                }
            }
            catch (System.Exception e)
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, e.Message);
            }
        }

        private void MergeCellsForReportNamePrintingInHeader(int columnsCount, string reportName, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // The title spans columnNo through columnsCount on the current row; with eight columns
            // that is A through H.
            Microsoft.Office.Interop.Excel.Range firstCellCordinates = worksheet.Cells[rowNo, columnNo];
            Microsoft.Office.Interop.Excel.Range secondCellCordinates = worksheet.Cells[rowNo, columnsCount];
            Microsoft.Office.Interop.Excel.Range reportNametitleCell = worksheet.Range[firstCellCordinates, secondCellCordinates];
            // Merging first makes the value set below fill the single merged cell.
            reportNametitleCell.MergeCells = true;
            reportNametitleCell.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            reportNametitleCell.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            // rowNo is not advanced here; GenerateReportAsExcelFileNew moves past the title row
            // after setting the column formats.
            reportNametitleCell.Value = reportName;
            reportNametitleCell.Font.Bold = true;
            reportNametitleCell.Font.Size = 18;
        }

        private void getCompanyInfoData(System.Xml.Linq.XElement companyInfoXEle, int columnsCount, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // Only direct children named CompanyInfoData are written. Each one produces its own
            // block of company rows followed by an empty merged row.
            foreach (System.Xml.Linq.XElement xele in companyInfoXEle.Elements())
            {
                if (xele.Name.LocalName.Equals("CompanyInfoData"))
                {
                    // The name comes first and in bold, then the address lines and the city. Any
                    // attribute that is missing or empty is skipped without leaving a blank row.
                    SetCompanyInfoData(xele, "CompanyName", columnsCount, true, worksheet);
                    SetCompanyInfoData(xele, "Address1", columnsCount, false, worksheet);
                    SetCompanyInfoData(xele, "Address2", columnsCount, false, worksheet);
                    SetCompanyInfoData(xele, "City", columnsCount, false, worksheet);

                    //Printing Empty Row
                    Microsoft.Office.Interop.Excel.Range firstCellCordinates = worksheet.Cells[rowNo, 1];
                    Microsoft.Office.Interop.Excel.Range secondCellCordinates = worksheet.Cells[rowNo, columnsCount];
                    Microsoft.Office.Interop.Excel.Range reportcolRange = worksheet.Range[firstCellCordinates, secondCellCordinates];
                    reportcolRange.MergeCells = true;
                    reportcolRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    reportcolRange.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                    // Writes an empty string from column A of the spacer row, then moves past it,
                    // so the title starts on the following row.
                    this.AddExcelRows(rowNo, 1, string.Empty, worksheet);
                    rowNo++;
                }
            }

        }

        //Add Excel Rows and Columns .
        private void AddExcelRows(int rowCount, int colCount, object values, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // The write always starts in column A of the current row, regardless of columnNo.
            string rowDimension = "A" + rowNo.ToString();
            usedRange = worksheet.Range[rowDimension, _optionalValue] as Microsoft.Office.Interop.Excel.Range;
            // rowCount by colCount cells from the anchor; with rowCount 1 and colCount 8 at row 8,
            // that is A8:H8.
            usedRange = usedRange.get_Resize(rowCount, colCount);
            // A two-dimensional array fills the range cell for cell, a one-dimensional array fills
            // a single row, and a single value is copied into every cell of the range. The range
            // stays in usedRange for SetHeaderStyle and later steps.
            usedRange.Value = values;
        }

        /// <summary>
        /// Writes one company line as a merged, centred row from columnNo to columnsCount and moves
        /// rowNo down by one. When the attribute is absent or empty, nothing is written and rowNo
        /// stays put.
        /// </summary>
        private void SetCompanyInfoData(System.Xml.Linq.XElement xele, string attributeName, int columnsCount, bool isBold, Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            if (xele.Attribute(attributeName) != null && !string.IsNullOrEmpty(xele.Attribute(attributeName).Value))
            {
                string attributeValue = xele.Attribute(attributeName).Value;
                //Printing Company Information
                Microsoft.Office.Interop.Excel.Range firstCellCordinates = worksheet.Cells[rowNo, columnNo];
                Microsoft.Office.Interop.Excel.Range secondCellCordinates = worksheet.Cells[rowNo, columnsCount];
                Microsoft.Office.Interop.Excel.Range reportcolRange = worksheet.Range[firstCellCordinates, secondCellCordinates];
                reportcolRange.MergeCells = true;
                reportcolRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                reportcolRange.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                this.AddExcelRows(rowNo, 1, attributeValue, worksheet);
                if (isBold)
                {
                    reportcolRange.Font.Bold = true;
                }
                rowNo++;
            }
        }

        //--Method To Convert a Excel file data to report data list
        //Read Data from Excel & Pass Data B21S struction Report
        public System.Collections.Generic.List<GSTR3BReportData> GetExcelDefaultDataList(Microsoft.Office.Interop.Excel.Workbook excelWorkbook, string sheetName)
        {
            // Turns the template sheet into report rows. The first used row is skipped as the
            // header; every later row becomes one item with TableNo from the first column and
            // Particulars from the second. Blank template rows are kept, so an item's position in
            // this list matches its row in the template, which FillingData relies on through its
            // counter.
            System.Collections.Generic.List<GSTR3BReportData> dataList = new System.Collections.Generic.List<GSTR3BReportData>();
            System.Data.DataTable dt = this.GetExcelData(excelWorkbook, sheetName);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Row index 0 is the first row of the used range, taken as the header.
                    if (i != 0)
                    {
                        GSTR3BReportData gstr = new GSTR3BReportData();
                        // A sheet with a single used column has no Column2, and Particulars stays
                        // unset.
                        if (dt.Columns.Contains("Column1"))
                        {
                            gstr.TableNo = dt.Rows[i]["Column1"].ToString();
                        }
                        if (dt.Columns.Contains("Column2"))
                        {
                            gstr.Particulars = dt.Rows[i]["Column2"].ToString();
                        }
                        dataList.Add(gstr);
                    }
                }
            }
            return dataList;
        }
        //Get Columns With Binding Member Seperated With Comma
        private System.Collections.Generic.Dictionary<string, string> GetColumnsWithBindingMembersList()
        {

            // The key is the GSTR3BReportData property name and the value is the header text. Add
            // throws on a repeated key, so each property can appear only once.
            System.Collections.Generic.Dictionary<string, string> columnsWithBindingList = new System.Collections.Generic.Dictionary<string, string>();


            // The order of these entries is the column order of the header row and must match the
            // order in which WriteData fills its array.
            columnsWithBindingList.Add("TableNo", "Table No");
            columnsWithBindingList.Add("Particulars", "Particulars");
            columnsWithBindingList.Add("TaxableValueAsString", "Taxable Value");
            columnsWithBindingList.Add("IntegratedTaxAmountAsString", "Integrated Tax Amount");
            columnsWithBindingList.Add("CentralTaxAmountAsString", "Central Tax Amount");
            columnsWithBindingList.Add("StateTaxAmountAsString", "State Tax Amount");
            columnsWithBindingList.Add("CessAmountAsString", "Cess Amount");
            columnsWithBindingList.Add("TaxAmountAsString", "Tax Amount");
            return columnsWithBindingList;
        }

        /// <summary>
        /// Reverse lookup: returns the key of the first entry whose value equals valueToFind; for
        /// example, "Taxable Value" gives "TaxableValueAsString". If no value matches, the empty
        /// string is returned. The comparison is ordinal and case-sensitive.
        /// </summary>
        private string GetValueByKey(System.Collections.Generic.Dictionary<string, string> dic, string valueToFind)
        {
            string retVal = string.Empty;
            System.Collections.Generic.KeyValuePair<string, string>[] values = dic.ToArray();
            foreach (System.Collections.Generic.KeyValuePair<string, string> value in values)
            {
                if (value.Value == valueToFind)
                {
                    retVal = value.Key;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds the ReportData request for the GetGSTR3BReport procedure. It holds one MonthsData
        /// child per selected month, the year as a Year attribute on the root, a fixed set of menu
        /// item entries under the element names PurchaseData, PurchaseReturnData, SalesData and
        /// SalesReturnData, and a Branches element with the selected branch ids. The procedure's
        /// reply is returned as a string, which ViewReportData parses as XML.
        /// </summary>
        private string GetBranchWiseDataFromDataBase(System.Collections.Generic.List<CommonMstData> selMonthsList, System.Collections.Generic.List<CommonMstData> selBranchList)
        {
            string retString = string.Empty;
            System.Xml.Linq.XElement reportDataXEle = new System.Xml.Linq.XElement("ReportData");
            //Add MonthsData
            foreach (CommonMstData month in selMonthsList)
            {
                // One child per month, so selecting three months sends three MonthsData elements.
                reportDataXEle.Add(new System.Xml.Linq.XElement("MonthsData", new System.Xml.Linq.XAttribute("MonthId", month.Id)));
            }
            //Add Year 
            reportDataXEle.Add(new System.Xml.Linq.XAttribute("Year", _headerData.Year.Id));
            //For Atlassian Purchase MenuItemId:8090
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReportMenu))));
            //For Atlassian Purchase Return Without Link MenuItemId:8089
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnWithoutLinkReportMenu))));
            //For Atlassian Purchase Return MenuItemId:8096
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnReportMenu))));
            //For Atlassian Sales MenuItemId:8130
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesReportMenu))));
            //For Atlassian Sales Return/Debit Note Linked to Sales Invoice/Without Any Link MenuItemId:8129
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VelvorixSalesReturnDebitNoteLinkedToSalesInvoiceReport))));
            //For Atlassian Sales Return/Debit Note Without Link,MenuItemId: 8136
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VelvorixSalesReturnDebitNoteReport))));
            //For Adobe Purchase MenuItemId:8290
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReportMenu))));
            //For Adobe Purchase Return Without LInk MenuItemId:8289
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReturnWithoutLinkReportMenu))));
            //For Adobe Purchase Return MenuItemId:8296
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReturnReportMenu))));
            //For Adobe Sales MenuItemId:8330
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReportMenu))));
            //For Adobe Return/Debit Note Linked to Sales Invoice/Without Any Link MenuItemId:8329
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReturnDebitNoteLinkedToSalesInvoiceReport))));
            //For Adobe Sales Return/Debit Note Without Link MenuItemId:8336
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReturnDebitNoteReport))));
            //For Adobe-Sales-Credit-note-Challan-of-GST-item-against-Original-Debit-Note MenuItemId:8337
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesCreditNoteChallanofGSTItemAgainstOriginalDebitNote))));
            //For Atlassian NII-AMGOM-1301 MenuItemId: 8614
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseNIIAMGOM1301Report))));
            //For Atlassian Sales NLT-SOM-AMGOM-1301-T  MenuItemId: 8613
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnNLTSOMAMGOM1301TReport))));
            //For Atlassian Sales CN-NLT-SOM-AMGOM-1301-L MenuItemId: 8617
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesCNNLTSOMAMGOM1301LReport))));
            //For Adobe sales  Adobe | NLT-SOM-AMGOM-1301-T | 8625
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeNLTSOMAMGOM1301TReports))));
            //For Adobe Sales Return Adobe | CN-NLT-SOM-AMGOM-1301-L | 8624
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNLTSOMAMGOM1301LReports))));
            //For Atlassian Sales Return CN-NII-AMGOM-1301 MenuItemId:8628
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.CNNIIAMGOM1301Report))));
            //For Atlassian Sales Return CN-NII-AMGOM-1301-Link-New MenuItemId:8629
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.CNNIIAMGOM1301LinknewReport))));
            //For Adobe Purchase Without invoice Linked  RSYSINDZ/05269 MenuItemId:8375
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseInvoiceWithOutLinkingToRSYSINDZ05269REport))));
            //For Adobe Purchase PRTAX Link to NLT-SOM-AMGOM-1301-T  MenuItemId:8380
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePRTAXLinkNLTSOMAMGOM1301TReport))));
            //For Adobe CN-NII-AMGOM-1301 MenuItemId:8392
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNIIAMGOM1301Report))));
            //For Adobe Sales Return Adobe | CN-NII-AMGOM-1301-Link-New MenuItemId:8399
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNIIAMGOM1301LinknewReport))));
            //For Atlassian Invoice : RSYSIND2024-2025/00100 MenuItemId:9368
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianInvoiceRSYSIND202425001ReportMenu))));
            //For Atlassian PRTX : RSYSIND2024-2025/00100 MenuItemId:9374
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseReturnIndianReport))));
            //For Atlassian Sales RSYSIND2024-25 MenuItemId:9386
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesRSYSIND2024Report))));
            //For Atlassian Sales CN-No-Ref-NII-AMGOM-1301-T0 RSYSIND2024-25/00200 MenuItemId: 9393
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianCNNoRefNIIAMGOM1301T0Report))));
            //Purchase Atlassian SGST&CGST & UTGST MenuItemId:8014
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseSGSTCGSTUTGSTReportMenu))));
            //Purchase Atlassian SGST&CGST & UTGST MenuItemId: 8012
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseATLServicesSGCGReportMenu))));

            // BranchesXELement always returns an element; with no branches it simply has no
            // children.
            System.Xml.Linq.XElement branchesXEle = this.BranchesXELement(selBranchList);
            if (branchesXEle != null)
            {
                reportDataXEle.Add(branchesXEle);
            }
            // The procedure name and the GST transaction type are passed as enum names through
            // ToString.
            return this.dch.GetResultFromDataBase(CalroVio.Enums.OldSPNames.GetGSTR3BReport.ToString(), reportDataXEle, CalroVio.Enums.OldTransTypes.GST.ToString());
        }

        /// <summary>
        /// Builds the same request as GetBranchWiseDataFromDataBase, without the Branches element,
        /// and sends it to the GetTaxLiabilityStatementReport procedure instead.
        /// </summary>
        private string GetDataFromDataBase(System.Collections.Generic.List<CommonMstData> selMonthsList)
        {
            string retString = string.Empty;
            System.Xml.Linq.XElement reportDataXEle = new System.Xml.Linq.XElement("ReportData");
            //Add MonthsData
            foreach (CommonMstData month in selMonthsList)
            {
                reportDataXEle.Add(new System.Xml.Linq.XElement("MonthsData", new System.Xml.Linq.XAttribute("MonthId", month.Id)));
            }
            //Add Year 
            reportDataXEle.Add(new System.Xml.Linq.XAttribute("Year", _headerData.Year.Id));
            //For Atlassian Purchase MenuItemId:8090
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReportMenu))));
            //For Atlassian Purchase Return Without Link MenuItemId:8089
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnWithoutLinkReportMenu))));
            //For Atlassian Purchase Return MenuItemId:8096
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnReportMenu))));
            //For Atlassian Sales MenuItemId:8130
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesReportMenu))));
            //For Atlassian Sales Return/Debit Note Linked to Sales Invoice/Without Any Link MenuItemId:8129
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VelvorixSalesReturnDebitNoteLinkedToSalesInvoiceReport))));
            //For Atlassian Sales Return/Debit Note Without Link,MenuItemId: 8136
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VelvorixSalesReturnDebitNoteReport))));
            //For Adobe Purchase MenuItemId:8290
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReportMenu))));
            //For Adobe Purchase Return Without LInk MenuItemId:8289
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReturnWithoutLinkReportMenu))));
            //For Adobe Purchase Return MenuItemId:8296
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseReturnReportMenu))));
            //For Adobe Sales MenuItemId:8330
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReportMenu))));
            //For Adobe Return/Debit Note Linked to Sales Invoice/Without Any Link MenuItemId:8329
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReturnDebitNoteLinkedToSalesInvoiceReport))));
            //For Adobe Sales Return/Debit Note Without Link MenuItemId:8336
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesReturnDebitNoteReport))));
            //For Adobe-Sales-Credit-note-Challan-of-GST-item-against-Original-Debit-Note MenuItemId:8337
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeSalesCreditNoteChallanofGSTItemAgainstOriginalDebitNote))));
            //For Atlassian NII-AMGOM-1301 MenuItemId: 8614
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseNIIAMGOM1301Report))));
            //For Atlassian Sales NLT-SOM-AMGOM-1301-T  MenuItemId: 8613
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseReturnNLTSOMAMGOM1301TReport))));
            //For Atlassian Sales CN-NLT-SOM-AMGOM-1301-L MenuItemId: 8617
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesCNNLTSOMAMGOM1301LReport))));
            //For Adobe sales  Adobe | NLT-SOM-AMGOM-1301-T | 8625
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeNLTSOMAMGOM1301TReports))));
            //For Adobe Sales Return Adobe | CN-NLT-SOM-AMGOM-1301-L | 8624
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNLTSOMAMGOM1301LReports))));
            //For Atlassian Sales Return CN-NII-AMGOM-1301 MenuItemId:8628
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.CNNIIAMGOM1301Report))));
            //For Atlassian Sales Return CN-NII-AMGOM-1301-Link-New MenuItemId:8629
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.CNNIIAMGOM1301LinknewReport))));
            //For Adobe Purchase Without invoice Linked  RSYSINDZ/05269 MenuItemId:8375
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePurchaseInvoiceWithOutLinkingToRSYSINDZ05269REport))));
            //For Adobe Purchase PRTAX Link to NLT-SOM-AMGOM-1301-T  MenuItemId:8380
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobePRTAXLinkNLTSOMAMGOM1301TReport))));
            //For Adobe CN-NII-AMGOM-1301 MenuItemId:8392
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNIIAMGOM1301Report))));
            //For Adobe Sales Return Adobe | CN-NII-AMGOM-1301-Link-New MenuItemId:8399
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AdobeCNNIIAMGOM1301LinknewReport))));
            //For Atlassian Invoice : RSYSIND2024-2025/00100 MenuItemId:9368
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianInvoiceRSYSIND202425001ReportMenu))));
            //For Atlassian PRTX : RSYSIND2024-2025/00100 MenuItemId:9374
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseReturnIndianReport))));
            //For Atlassian Sales RSYSIND2024-25 MenuItemId:9386
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianSalesRSYSIND2024Report))));
            //For Atlassian Sales CN-No-Ref-NII-AMGOM-1301-T0 RSYSIND2024-25/00200 MenuItemId: 9393
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesReturnData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianCNNoRefNIIAMGOM1301T0Report))));
            //Purchase Atlassian SGST&CGST & UTGST MenuItemId:8014
            reportDataXEle.Add(new System.Xml.Linq.XElement("SalesData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseSGSTCGSTUTGSTReportMenu))));
            //Purchase Atlassian SGST&CGST & UTGST MenuItemId: 8012
            reportDataXEle.Add(new System.Xml.Linq.XElement("PurchaseData", new System.Xml.Linq.XAttribute("MenuItemId", System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AtlassianPurchaseATLServicesSGCGReportMenu))));

            return this.dch.GetResultFromDataBase(CalroVio.Enums.OldSPNames.GetTaxLiabilityStatementReport.ToString(), reportDataXEle, CalroVio.Enums.OldTransTypes.GST.ToString());
        }


        //---
        private System.Collections.Generic.List<GSTR3BReportData> FillingData(System.Collections.Generic.List<System.Xml.Linq.XElement> dataXEleList, System.Collections.Generic.List<GSTR3BReportData> dataList)
        {
            // Combines the template rows with the database rows. counter is the 1-based position
            // of the template row; only positions 1, 2, 3, 5, 11, 13, 15, 17, 21, 22 and 25
            // receive figures. Every other row keeps its table number and particulars with blank
            // amounts. Each figure comes from the first returned element whose TransactionType
            // matches, and later elements of the same type are ignored. Returns an empty list when
            // either input is null or empty.
            System.Collections.Generic.List<GSTR3BReportData> actualDataList = new System.Collections.Generic.List<GSTR3BReportData>();
            if (dataList != null && dataList.Count > 0 && dataXEleList != null && dataXEleList.Count > 0)
            {
                int counter = 0;
                foreach (GSTR3BReportData gstr3data in dataList)
                {
                    // Incremented before the checks, so the first template row is 1, not 0.
                    counter++;
                    GSTR3BReportData actualdata = new GSTR3BReportData();
                    // Labels are copied from the template, so the output has one row per template
                    // row, in the same order.
                    actualdata.TableNo = gstr3data.TableNo;
                    actualdata.Particulars = gstr3data.Particulars;
                    //For:"(a) Outward taxable supplies (other than zero rated, nil rated and exempted)"
                    if (counter == 1)
                    {
                        //Getting the Sales 

                        System.Collections.Generic.List<System.Xml.Linq.XElement> SalesXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();
                        // ToList never returns null, so only the count matters; with no Sales
                        // element, the amounts keep the defaults GSTR3BReportData gives them. An
                        // element without a TransactionType attribute makes the Where filter
                        // throw, and ViewReportData shows the error.
                        if (SalesXEleList != null && SalesXEleList.Count > 0)
                        {
                            // Each attribute is read only if present. Convert.ToDecimal parses its
                            // text with the current culture and throws on text that is not a
                            // number.
                            if (SalesXEleList[0].Attribute("TaxableValue") != null)
                            {
                                actualdata.TaxableValue = System.Convert.ToDecimal(SalesXEleList[0].Attribute("TaxableValue").Value);
                            }
                            if (SalesXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        // The total tax is the sum of the four tax parts; integrated 180, central
                        // 0, state 0 and cess 10 give 190. The taxable value is not part of it.
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        // The string forms are what WriteData puts in the sheet, so a figure
                        // without its string form shows as a blank cell.
                        actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    //For:"(b) Outward taxable supplies (zero rated)" 
                    else if (counter == 2)
                    {
                        //Getting the Sales

                        System.Collections.Generic.List<System.Xml.Linq.XElement> SalesXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();
                        // Row 2 reads the same first Sales element as row 1, so both rows show the
                        // same figures.
                        if (SalesXEleList != null && SalesXEleList.Count > 0)
                        {
                            if (SalesXEleList[0].Attribute("TaxableValue") != null)
                            {
                                actualdata.TaxableValue = System.Convert.ToDecimal(SalesXEleList[0].Attribute("TaxableValue").Value);
                            }
                            if (SalesXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (SalesXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(SalesXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    //FOr: "(d) Inward supplies (liable to reverse charge)" AND "(e) Non-GST outward supplies"
                    else if (counter == 5 || counter == 15)
                    {
                        //Getting the Purchase RCM

                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseRCMXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("PurchaseRCM")).ToList();
                        // Rows 5 and 15 share the first PurchaseRCM element; row 15 takes its tax
                        // figures but not its taxable value.
                        if (PurchaseRCMXEleList != null && PurchaseRCMXEleList.Count > 0)
                        {
                            if (counter != 15)
                            {
                                if (PurchaseRCMXEleList[0].Attribute("TaxableValue") != null)
                                {
                                    actualdata.TaxableValue = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("TaxableValue").Value);
                                }

                            }
                            if (PurchaseRCMXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        // Row 15 gets no taxable value string, so that cell stays blank even when
                        // the element has a taxable value.
                        if (counter != 15)
                        {
                            actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                        }
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    //FOr: "(f)Other Costs" 
                    else if (counter == 13)
                    {
                        //Getting the Other Costs

                        System.Collections.Generic.List<System.Xml.Linq.XElement> OtherCostsXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("OtherCosts")).ToList();
                        // Row 13 is filled from the first OtherCosts element, with all five
                        // figures and their total.
                        if (OtherCostsXEleList != null && OtherCostsXEleList.Count > 0)
                        {
                            if (OtherCostsXEleList[0].Attribute("TaxableValue") != null)
                            {
                                actualdata.TaxableValue = System.Convert.ToDecimal(OtherCostsXEleList[0].Attribute("TaxableValue").Value);
                            }
                            if (OtherCostsXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(OtherCostsXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (OtherCostsXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(OtherCostsXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (OtherCostsXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(OtherCostsXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (OtherCostsXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(OtherCostsXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    //For: "(c) Other outward supplies (nil rated, exempted)" 
                    else if (counter == 3)
                    {
                        //Getting the Sales

                        System.Collections.Generic.List<System.Xml.Linq.XElement> SalesXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Sales")).ToList();
                        if (SalesXEleList != null && SalesXEleList.Count > 0)
                        {
                            // Row 3 reads NilRateTaxableValue rather than TaxableValue from the
                            // Sales element and has no tax figures, so only its taxable value
                            // column is filled.
                            if (SalesXEleList[0].Attribute("NilRateTaxableValue") != null)
                            {
                                actualdata.TaxableValue = System.Convert.ToDecimal(SalesXEleList[0].Attribute("NilRateTaxableValue").Value);
                            }
                        }
                        actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                    }
                    //For: "(b) Inward supplies liable to reverse charge (other than 1 & 2 above)"
                    else if (counter == 11 || counter == 17)
                    {
                        //Getting the Purchase

                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Purchase")).ToList();
                        // Rows 11 and 17 take the four tax parts from the first Purchase element,
                        // with no taxable value.
                        if (PurchaseXEleList != null && PurchaseXEleList.Count > 0)
                        {
                            if (PurchaseXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    else if (counter == 21)
                    {
                        // Row 21 adds the Purchase and PurchaseRCM tax parts together. The locals
                        // start at 0, so a missing element or attribute adds nothing; integrated
                        // tax of 100 from Purchase and 50 from PurchaseRCM gives 150.
                        decimal PchsIntegratedTaxAmount = 0, PchsCentralTaxAmount = 0, PchsStateTaxAmount = 0, PchsCessAmount = 0,
                                PchsRCMIntegratedTaxAmount = 0, PchsRCMCentralTaxAmount = 0, PchsRCMStateTaxAmount = 0, PchsRCMCessAmount = 0;
                        //Getting the Purchase and Purchase RCM

                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Purchase")).ToList();
                        if (PurchaseXEleList != null && PurchaseXEleList.Count > 0)
                        {
                            if (PurchaseXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                PchsIntegratedTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                PchsCentralTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                PchsStateTaxAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (PurchaseXEleList[0].Attribute("CessAmount") != null)
                            {
                                PchsCessAmount = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseRCMXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("PurchaseRCM")).ToList();
                        if (PurchaseRCMXEleList != null && PurchaseRCMXEleList.Count > 0)
                        {
                            if (PurchaseRCMXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                PchsRCMIntegratedTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                PchsRCMCentralTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                PchsRCMStateTaxAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (PurchaseRCMXEleList[0].Attribute("CessAmount") != null)
                            {
                                PchsRCMCessAmount = System.Convert.ToDecimal(PurchaseRCMXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        // Each part is summed separately, and the total below is built from these
                        // sums; with only the integrated example above, the total is also 150.
                        actualdata.IntegratedTaxAmount = PchsIntegratedTaxAmount + PchsRCMIntegratedTaxAmount;
                        actualdata.CentralTaxAmount = PchsCentralTaxAmount + PchsRCMCentralTaxAmount;
                        actualdata.StateTaxAmount = PchsStateTaxAmount + PchsRCMStateTaxAmount;
                        actualdata.CessAmount = PchsCessAmount + PchsRCMCessAmount;
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    //For: Ineligible Purchases
                    else if (counter == 22)
                    {
                        //Getting the Purchase Ineligible
                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseIneligibleXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("PurchaseIneligible")).ToList();
                        // Row 22 is filled from the first PurchaseIneligible element, with tax
                        // parts only.
                        if (PurchaseIneligibleXEleList != null && PurchaseIneligibleXEleList.Count > 0)
                        {


                            if (PurchaseIneligibleXEleList[0].Attribute("IntegratedTaxAmount") != null)
                            {
                                actualdata.IntegratedTaxAmount = System.Convert.ToDecimal(PurchaseIneligibleXEleList[0].Attribute("IntegratedTaxAmount").Value);
                            }
                            if (PurchaseIneligibleXEleList[0].Attribute("CentralTaxAmount") != null)
                            {
                                actualdata.CentralTaxAmount = System.Convert.ToDecimal(PurchaseIneligibleXEleList[0].Attribute("CentralTaxAmount").Value);
                            }
                            if (PurchaseIneligibleXEleList[0].Attribute("StateTaxAmount") != null)
                            {
                                actualdata.StateTaxAmount = System.Convert.ToDecimal(PurchaseIneligibleXEleList[0].Attribute("StateTaxAmount").Value);
                            }
                            if (PurchaseIneligibleXEleList[0].Attribute("CessAmount") != null)
                            {
                                actualdata.CessAmount = System.Convert.ToDecimal(PurchaseIneligibleXEleList[0].Attribute("CessAmount").Value);
                            }
                        }
                        actualdata.TaxAmount = actualdata.IntegratedTaxAmount + actualdata.CentralTaxAmount + actualdata.StateTaxAmount + actualdata.CessAmount;
                        actualdata.IntegratedTaxAmountAsString = System.Convert.ToString(actualdata.IntegratedTaxAmount);
                        actualdata.CentralTaxAmountAsString = System.Convert.ToString(actualdata.CentralTaxAmount);
                        actualdata.StateTaxAmountAsString = System.Convert.ToString(actualdata.StateTaxAmount);
                        actualdata.TaxAmountAsString = System.Convert.ToString(actualdata.TaxAmount);
                        actualdata.CessAmountAsString = System.Convert.ToString(actualdata.CessAmount);
                    }
                    else if (counter == 25)
                    {
                        //Getting the Purchase 

                        System.Collections.Generic.List<System.Xml.Linq.XElement> PurchaseXEleList = dataXEleList.Where(x => x.Attribute("TransactionType").Value.Equals("Purchase")).ToList();
                        if (PurchaseXEleList != null && PurchaseXEleList.Count > 0)
                        {
                            // Row 25 takes NilRateTaxableValue from the same first Purchase
                            // element that rows 11, 17 and 21 use, and fills only the taxable
                            // value column.
                            if (PurchaseXEleList[0].Attribute("NilRateTaxableValue") != null)
                            {
                                actualdata.TaxableValue = System.Convert.ToDecimal(PurchaseXEleList[0].Attribute("NilRateTaxableValue").Value);
                            }
                        }
                        actualdata.TaxableValueAsString = System.Convert.ToString(actualdata.TaxableValue);
                    }

                    //Made Row  to Bold
                    switch (counter)
                    {
                        // Items at these template positions are flagged bold; WriteData bolds the
                        // matching sheet rows.
                        case 1:
                        case 7:
                        case 11:
                        case 15:
                        case 22:
                        case 25:
                            {
                                actualdata.IsBold = true;
                                break;
                            }
                    }
                    // Every template row is added, filled or not, so the output count equals the
                    // template row count.
                    actualDataList.Add(actualdata);
                }
            }
            return actualDataList;
        }

        /// <summary>
        /// Turns the header dictionary into export column entries in its enumeration order: the
        /// header text as DesignName, the property name as BindingPath, and "string" as DataType.
        /// </summary>
        private System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> ColumnsHeaderDataList()
        {
            System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData> exportDataList = new System.Collections.Generic.List<GarbeVik.Helpers.ExportColumnsData>();
            System.Collections.Generic.Dictionary<string, string> dic = this.GetColumnsWithBindingMembersList();
            foreach (System.Collections.Generic.KeyValuePair<string, string> keyvalue in dic)
            {
                GarbeVik.Helpers.ExportColumnsData exportColumnsData = new GarbeVik.Helpers.ExportColumnsData();
                exportColumnsData.DesignName = keyvalue.Value;
                // "string" matches none of the types SetTheDataTypeToColumns formats, so these
                // columns keep their template number formats.
                exportColumnsData.DataType = "string";
                exportColumnsData.BindingPath = keyvalue.Key;

                exportDataList.Add(exportColumnsData);
            }
            return exportDataList;
        }

        //Bweanches xml element of branches for purchase query
        private System.Xml.Linq.XElement BranchesXELement(System.Collections.Generic.List<CommonMstData> selBranchList)
        {
            // Holds one BranchesData/BranchId child per branch, in list order. A null or empty
            // list gives an element with no children rather than null.
            System.Xml.Linq.XElement xele = new System.Xml.Linq.XElement("Branches");
            if (selBranchList != null && selBranchList.Count > 0)
            {
                for (int i = 0; i < selBranchList.Count(); i++)
                {
                    xele.Add(new System.Xml.Linq.XElement("BranchesData", new System.Xml.Linq.XAttribute("BranchId", selBranchList[i].Id)));
                }
            }
            return xele;
        }

        /// <summary>
        /// Closes the workbook, quits Excel and deletes the temp file when the normal path has not
        /// already done so (the temp file still exists or was never created).
        /// </summary>
        private void ReleaseExcel(Microsoft.Office.Interop.Excel.Application excelApp, Microsoft.Office.Interop.Excel.Workbook excelWorkbook, string tempFilePath)
        {
            // A path with no file on disk means the normal path already closed the workbook, quit
            // Excel and deleted the file, so there is nothing left to release. A null path (temp
            // file never created) or a file still present goes on to the cleanup below.
            if (tempFilePath != null && !System.IO.File.Exists(tempFilePath))
            {
                return;
            }
            // Each step has its own catch, so a failure, such as closing a workbook that is
            // already closed, does not skip quitting Excel or deleting the file. The workbook is
            // closed without saving.
            try { if (excelWorkbook != null) excelWorkbook.Close(false, System.Type.Missing, System.Type.Missing); } catch (System.Exception) { }
            try { if (excelApp != null) excelApp.Quit(); } catch (System.Exception) { }
            try { if (tempFilePath != null) System.IO.File.Delete(tempFilePath); } catch (System.Exception) { }
        }

        /// <summary>
        /// Method to Set the Prograssbar value.
        /// </summary>
        /// <param name="value"></param>
        private void SetPrograssbarValue(double value)
        {
            // Must be called on the UI thread; the background code reaches it through
            // Dispatcher.Invoke. A value of 60 shows "60%" in both the text and the tooltip.
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value + "%";
            myProgressBar.ToolTip = string.Format("{0}%", myProgressBar.Value);

        }

        private void btnGenerate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Exports go to an ExportFiles folder under the application's base directory, which is
            // created on first use.
            string shellPath = System.AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(shellPath);
            string defaultPath = shellPath + @"\";
            // The name is "GSTR3B" followed by day-month-year and (hour.minute.second) from the
            // local clock, with no zero padding on the parts.
            string defaultFileNameWithExtension = "GSTR3B" + System.DateTime.Now.Date.Day.ToString() + "-" + System.DateTime.Now.Date.Month.ToString() + "-" + System.DateTime.Now.Date.Year.ToString() + "(" + System.DateTime.Now.Hour.ToString() + "." + System.DateTime.Now.Minute.ToString() + "." + System.DateTime.Now.Second.ToString() + ")";
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }

            //Save as excel
            string format = ".xlsx";
            // string.Format with no placeholders returns the text unchanged, so this is the name
            // plus ".xlsx".
            string fileNameWithExtension = string.Format(defaultFileNameWithExtension + format);

            if (!string.IsNullOrEmpty(fileNameWithExtension))
            {
                // Both arguments are non-empty, so the shared process saves a copy and reports
                // success.
                GSTR1ViewButtonProcess(fileNameWithExtension, defaultPath);
            }


        }
        private void btnRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The same refresh that a successful export runs, done here on demand.
            _trh.RefreshReports(_fmData.MenuItemId);
        }
        #endregion
        #endregion

        #region Dispose
        public void Dispose()
        {

        }
        #endregion
    }
}
