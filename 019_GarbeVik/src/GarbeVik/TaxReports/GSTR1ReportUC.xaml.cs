/*
 * Fills an embedded GSTR1 Excel template with report rows and then shows it in the on-screen
 * spreadsheet control or saves a copy to the export folder. A second path serializes the same
 * kinds of rows into a JSON file. Both paths start from a button and check the selected months and
 * year first. They then do their work on a background task, sending progress updates, control
 * reads and the spreadsheet load back through the Dispatcher. Each section's rows come from a
 * stored procedure picked by an integer type and arrive as XML whose child-element attributes
 * become cells or JSON objects. The header options in _headerData choose procedure variants, skip
 * sections and decide whether voucher numbers carry voucherChar.
 */
using DevExpress.Xpf.Editors;
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using Microsoft.Office.Interop.Excel;
using MSGH = FI_MessageLib.Helper.MSGHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// Interaction logic for GSTR1ReportUC.xaml
    /// </summary>
    public partial class GSTR1ReportUC : UserControl, IDisposable
    {
        #region Private Variables
        /// <summary>
        /// Header options bound to the form. The report methods read Year, IsRS, IsZRR, WOB2BCDNR
        /// and HSNDesc from this object each time they run, so changing a checkbox affects the next
        /// View, Generate or JSON run without any reload.
        /// </summary>
        TaxReportData _headerData;
        MstReportListHelper _lh;
        /// <summary>
        /// Every branch master row, loaded once in the constructor. GetSelectedBranchesList returns
        /// this same list object when the branch combo has no selection, so any caller that changed
        /// it would change the fallback for later runs too.
        /// </summary>
        List<CommonMstData> branchesList;
        /// <summary>
        /// State master rows, loaded once. The sheet writers map a numeric State attribute to this
        /// list's Name, and the JSON writers map it to Code. Ids that are missing here are passed
        /// through as their raw text.
        /// </summary>
        List<CommonMstData> StatesList;
        List<CommonMstData> monthsList;
        List<CommonMstData> yearsList;
        /// <summary>
        /// Name of the template resource under TaxReports/HelperFiles. Both the View/Generate path
        /// and the JSON path build their pack URI from it.
        /// </summary>
        string fileName;
        MSGH _msgh;
        DataConnHelper dch;
        LandevelMenuItemData _fmData;
        TaxReportsHelper _trh;
        /// <summary>
        /// Separator placed between voucher series and number by GetVoucherSeriesNoWithCharacter.
        /// It starts as a single space and is replaced only if the database query in
        /// GetVoucherSeriesNo returns a non-empty string.
        /// </summary>
        string voucherChar = " ";
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because the combos and wpHeader below are the named
        /// XAML controls it creates. After it the header object is bound as the panel's
        /// DataContext, the combo item sources are set, the voucher separator is fetched, and the
        /// template file name is set last.
        /// </summary>
        public GSTR1ReportUC(LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _fmData = fmData;
            _headerData = new TaxReportData();
            dch = new DataConnHelper();
            wpHeader.DataContext = _headerData;
            // The branch and state lists are read from the masters helper with an empty filter
            // string. These lists live for the whole life of the control, so masters added later
            // are not seen until a new instance is built.
            branchesList = _lh.GetMastersByTypeIds((int)Enums.MstTypeId.Branches, string.Empty);
            StatesList = _lh.GetMastersByTypeIds((int)Enums.MstTypeId.IndianStates, string.Empty);
            yearsList = _trh.GetYerasList();
            comboBranches.ItemsSource = branchesList;
            monthsList =_trh.GetMonthsTypeList();
            comboMonth.ItemsSource = monthsList;
            comboYear.ItemsSource = yearsList;
            // This runs during construction, so voucherChar is settled before any report can be
            // produced. A failing query here surfaces while the control is being built, not when a
            // button is clicked.
            GetVoucherSeriesNo();
            fileName = "GSTR1.xlsx";
        }
        #endregion

        /// <summary>
        /// Runs a single-value query through GetDataBaseResultHelper and keeps the result as the
        /// voucher separator. ISNULL in the query turns a NULL column into an empty string, and the
        /// check below then leaves the default space in place.
        /// </summary>
        private void GetVoucherSeriesNo()
        {
            string query = "select ISNULL(MedicineDetails,'') voucehrChar From dbo.HospDoctorPrescribedMedicines";
            GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            string strResult = _gdh.GetResultFromDB(query);

            // An empty or null result keeps the default separator. For example, an empty result
            // leaves voucherChar as " ", so series "INV" with number 42 is later shown as "INV
            // 42".
            if (!string.IsNullOrEmpty(strResult))
            {
                voucherChar = strResult;
            }
        }

        /// <summary>
        /// Will call view button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            // Both arguments are empty, so GSTR1ViewButtonProcess only loads the filled workbook
            // into the spreadsheet control and saves nothing to the export folder.
            GSTR1ViewButtonProcess(string.Empty, string.Empty);
        }

        /// <summary>Gets the base directory path.</summary>
        public string GetBaseDirectoryPath()
        {
            // GetFileNameWithPath appends "ExportFiles\\GSTR1JSONFiles\\" straight onto this
            // value, so the folder is built by plain concatenation rather than by Path.Combine.
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Will set prograss bar value
        /// </summary>
        /// <param name="value"></param>
        private void SetPrograssbarValue(double value)
        {
            // Touches progress-bar controls, so it must run on the UI thread. That is why every
            // call from inside the background task is wrapped in Dispatcher.Invoke. The value is
            // shown both as text and as a tooltip, for example 60 gives "60%".
            this.myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            this.myProgressBar.ToolTip = string.Format("{0}%", this.myProgressBar.Value);
        }

        /// <summary>
        /// Gstr1s the view button process.
        /// </summary>
        /// <param name="fileNameWithExtension">The file name with extension.</param>
        /// <param name="defaultPath">The default path.</param>
        public async void GSTR1ViewButtonProcess(string fileNameWithExtension, string defaultPath)
        {


            // Validation runs on the UI thread before any work starts. If no month is picked, or
            // the year's Id is not above zero, a message appears and nothing else happens: no
            // progress bar, no Excel work. The method is async void, so callers cannot await it
            // and regain control at the first await.
            if (MonthandYearValidation())
            {
                // The progress panel is shown before the background task starts and is collapsed
                // after the await returns. It therefore stays visible for the whole export,
                // including when an exception ends it early.
                spPrograssBar.Visibility = Visibility.Visible;

                // Set to true only after SaveAs succeeds in the export branch. Viewing only, or a
                // failure before SaveAs, leaves it false, so the success message and folder
                // opening below are skipped.
                bool isExported = false;
                try
                {
                    // The Excel interop work runs on a thread-pool thread so the window stays
                    // responsive. Any exception thrown here and not caught inside comes back
                    // through the await and reaches the outer catch on the UI thread.
                    await Task.Run(() =>
                    {

                        // Loads the xlsx template embedded in the GarbeVik assembly. The using
                        // block below disposes this stream once the template has been copied and
                        // the workbook processed.
                        Stream resourceResult = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GarbeVik;component/TaxReports/HelperFiles/" + fileName)).Stream;
                        using (Stream excelStream = resourceResult)
                        {
                            // Progress checkpoints are 10, 20, 30, 60, 70, then 80 and 100 when
                            // exporting, or 100 directly when only viewing.
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(10);


                            });
                            // The Excel application object comes from the tax reports helper and
                            // is shut down with Quit in both branches below.
                            Microsoft.Office.Interop.Excel.Application excelApplication = _trh.GetExcelApplication();
                            // GetTempFileName creates an empty file with a unique name.
                            // File.Create then overwrites it with the template bytes, giving Excel
                            // a real file path to open and save.
                            string tempFilePath = Path.GetTempFileName();
                            using (var fileStream = File.Create(tempFilePath))
                            {
                                // Rewinds the resource stream so the full template is copied even
                                // if its position had moved.
                                excelStream.Seek(0, SeekOrigin.Begin);
                                excelStream.CopyTo(fileStream);
                            }
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(20);


                            });

                            // Opens the temporary copy, not the resource, so Save later writes the
                            // filled data back to that same temporary path.
                            Microsoft.Office.Interop.Excel.Workbook excelWorkbook1 = excelApplication.Workbooks.Open(tempFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(30);


                            });

                            // ViewReportData reads the month and branch combos and may show
                            // message boxes, so it runs on the UI thread. The workbook is passed
                            // in and returned, and the reassignment updates the captured variable
                            // that Save uses next.
                            this.Dispatcher.Invoke(() =>
                            {
                                excelWorkbook1 = ViewReportData(excelWorkbook1);
                                SetPrograssbarValue(60);

                            });
                            // Writes the filled workbook to the temporary file. LoadDocument below
                            // reads that file, so without this save the control would show the
                            // empty template.
                            excelWorkbook1.Save();
                            this.Dispatcher.Invoke(() =>
                            {
                                // Loads the saved temporary file into the on-screen spreadsheet
                                // control on the UI thread. This happens in both the view and the
                                // export case.
                                ssctrl.LoadDocument(tempFilePath, DevExpress.Spreadsheet.DocumentFormat.Xlsx);


                                SetPrograssbarValue(70);

                            });
                            try
                            {
                                // Both the file name and the folder must be non-empty to export.
                                // btnGenerate_Click supplies both, while btnView_Click passes
                                // empty strings and takes the else branch.
                                if (!string.IsNullOrEmpty(fileNameWithExtension) && !string.IsNullOrEmpty(defaultPath))
                                {
                                    // SaveAs receives the full path, so the file lands in the
                                    // export folder.
                                    this.Dispatcher.Invoke(() =>
                                    {

                                        SetPrograssbarValue(80);

                                    });
                                    excelWorkbook1.SaveAs(Path.Combine(defaultPath, fileNameWithExtension), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                               Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                    // The flag is raised right after SaveAs returns. A later
                                    // failure in Close or Quit still counts as exported, although
                                    // such an exception is caught below and shown.
                                    isExported = true;
                                    // Close(true) saves any pending changes to the file the
                                    // workbook now points at, which after SaveAs is the export
                                    // file.
                                    excelWorkbook1.Close(true);
                                    this.Dispatcher.Invoke(() =>
                                    {

                                        SetPrograssbarValue(100);

                                    });
                                    excelApplication.Quit();
                                    // The temporary copy is removed once Excel has quit. An
                                    // exception before this line leaves the temporary file on
                                    // disk.
                                    File.Delete(tempFilePath);
                                }
                                else
                                {
                                    this.Dispatcher.Invoke(() =>
                                    {

                                        SetPrograssbarValue(100);

                                    });

                                    // Close(false) discards changes. The data was already written
                                    // by Save above and loaded into the control, so nothing is
                                    // lost.
                                    excelWorkbook1.Close(false);
                                    excelApplication.Quit();
                                    System.IO.File.Delete(tempFilePath);
                                }

                            }
                            catch (Exception ex)
                            {
                      // Errors from saving, closing or quitting are shown here, still on the
                      // background thread. The outer task is then treated as finished normally.
                      _msgh.MessageBox(Enums.MessageType.Error,ex.Message);

                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Catches anything else thrown inside the task, such as a missing resource or
                    // Excel failing to open the file. Because the exception comes back through
                    // await, this message is shown on the UI thread.
                    _msgh.MessageBox(Enums.MessageType.Error, ex.Message);
                }

                // This runs after the await on the captured UI context, so it can touch the panel
                // directly.
                spPrograssBar.Visibility = Visibility.Collapsed;

                // Only a completed SaveAs reaches here. The folder passed to OpenFileSavedFolder
                // is the same export folder used for SaveAs.
                if (isExported)
                {
         _msgh.MessageBox(Enums.MessageType.Error,"Report Exported Successfully.");
                    _trh.OpenFileSavedFolder(defaultPath);
                    _trh.RefreshReports(_fmData.MenuItemId);
                }
            }

        }

        /// <summary>
        /// Gets the selected months list.
        /// </summary>
        /// <returns></returns>
        private List<CommonMstData> GetSelectedMonthsList()
        {
            // Turns the month combo's multi-selection into a list of CommonMstData with only Id
            // set. An empty list means no month was picked, and MonthandYearValidation rejects
            // that.
            List<CommonMstData> selMonthsList = new List<CommonMstData>();

            if (comboMonth.EditValue != null)
            {
                // A multi-select combo holds its selection as a sequence. A single non-sequence
                // value makes this cast null, so the list stays empty.
                IEnumerable<object> enuObj = comboMonth.EditValue as IEnumerable<object>;

                if (enuObj != null && enuObj.Count() > 0)
                {
                    long temp = 0;
                    foreach (object data in enuObj)
                    {
                        if (data != null)
                        {
                            CommonMstData data1 = new CommonMstData();
                            // TryParse sets temp to 0 when an item's text is not a number, so such
                            // an item is added with Id 0 and not skipped.
                            long.TryParse(data.ToString(), out temp);
                            data1.Id = temp;
                            selMonthsList.Add(data1);
                        }
                    }
                }
            }

            return selMonthsList;
        }

        /// <summary>
        /// Gets the selected Branches list.
        /// </summary>
        /// <returns></returns>
        private List<CommonMstData> GetSelectedBranchesList()
        {
            // Returns the selected branches as Id-only entries. When nothing is selected, it
            // returns the full branchesList field itself, so the report then covers every loaded
            // branch and the branch-wise procedures are still used.
            List<CommonMstData> selBranchList = new List<CommonMstData>();

            if (comboBranches.EditValue != null)
            {
                IEnumerable<object> enuObj = comboBranches.EditValue as IEnumerable<object>;
                if (enuObj != null && enuObj.Count() > 0)
                {
                    long temp = 0;
                    foreach (object data in enuObj)
                    {
                        if (data != null)
                        {
                            CommonMstData data1 = new CommonMstData();
                            long.TryParse(data.ToString(), out temp);
                            data1.Id = temp;
                            selBranchList.Add(data1);
                        }
                    }
                }
                else
                {
                    // An empty selection falls back to all branches, the same as having no
                    // selection at all.
                    selBranchList = branchesList;
                }
            }
            else
            {
                selBranchList = branchesList;
            }

            return selBranchList;
        }


        /// <summary>
        ///  Will Month and Year Validation
        /// </summary>
        /// <returns></returns>
        private bool MonthandYearValidation()
        {
            // Both report paths call this twice: once before the background task, and again on the
            // UI thread inside ViewReportData or FillReportForJSONReportData. Each failing call
            // shows its message again.
            List<CommonMstData> selMonthsList = GetSelectedMonthsList();
            if (selMonthsList != null && selMonthsList.Count > 0)
            {
                // The year must be chosen and have a positive Id. A Year object with Id 0 counts
                // as not selected.
                if (_headerData.Year != null && _headerData.Year.Id > 0)
                {
                    return true;
                }
                else
                {
                   _msgh.MessageBox(Enums.MessageType.Error,"Please select year.");
                }
            }
            else
            {
            _msgh.MessageBox(Enums.MessageType.Error,"Please select month.");
            }

            return false;
        }

        /// <summary>
        /// ViewReportData
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        private Microsoft.Office.Interop.Excel.Workbook ViewReportData(Microsoft.Office.Interop.Excel.Workbook workbook)
        {
            // Walks every sheet of the template and fills the ones whose lower-cased name matches
            // a section, each with its own query type, column count and writer. Sheets with other
            // names are left untouched. Any exception stops the loop, shows an Information
            // message, and the partly filled workbook is still returned and saved by the caller.
            List<CommonMstData> selMonthsList = GetSelectedMonthsList();
            if (selMonthsList != null && selMonthsList.Count > 0 && MonthandYearValidation())
            {
                try
                {
                    // The branch list and its XML are built once and reused for every sheet, so
                    // all sections use the same branch filter.
                    List<CommonMstData> selBranchList = GetSelectedBranchesList();
                    XElement branchesXEle = BranchesXELement(selBranchList);

                    // Sheet names are compared after ToLower, so "B2CL" or "b2cl" both match. The
                    // column count passed to each writer must equal the number of attributes that
                    // writer handles, or rows are cut short or padded.
                    foreach (Worksheet _sheet in workbook.Worksheets)
                    {
                        // When WOB2BCDNR is 1 the b2b and cdnr sheets are skipped, so they keep
                        // only the template's own content.
                        if (_sheet.Name.ToLower() == "b2b,sez,de")
                        {
                            if (_headerData.WOB2BCDNR != 1)
                            {
                                string result = string.Empty;
                                // The branch-wise procedure is used whenever the branch list has
                                // entries. Because GetSelectedBranchesList falls back to all
                                // branches, the all-branch query on the else side runs only when
                                // branchesList itself is empty or null.
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    result = GetBranchWiseDataFromDataBase(1, selMonthsList, branchesXEle);
                                }
                                else
                                {
                                    result = Getb2bDataFromDataBase(1, selMonthsList);
                                }

                                // 13 is the number of attributes WriteDataForb2b can place per
                                // row, GSTNo through CessAmount.
                                WriteDataForb2b(result, _sheet, 13);
                            }
                        }
                        else if (_sheet.Name.ToLower() == "b2cl")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(2, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(2, selMonthsList);
                            }
                            WriteDataForb2cl(result, _sheet, 9);
                        }
                        else if (_sheet.Name.ToLower() == "b2cs")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(3, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(3, selMonthsList);
                            }

                            WriteDataForb2cs(result, _sheet, 7);
                        }
                        else if (_sheet.Name.ToLower() == "cdnr")
                        {
                            if (_headerData.WOB2BCDNR != 1)
                            {
                                string result = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    result = GetBranchWiseDataFromDataBase(4, selMonthsList, branchesXEle);
                                }
                                else
                                {
                                    result = Getb2bDataFromDataBase(4, selMonthsList);
                                }

                                WriteDataForCDNR(result, _sheet, 13);
                            }
                        }
                        else if (_sheet.Name.ToLower() == "cdnur")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(5, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(5, selMonthsList);
                            }

                            WriteDataForCDUNR(result, _sheet, 10);
                        }
                        else if (_sheet.Name.ToLower() == "hsn")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(6, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(6, selMonthsList);
                            }
                            // The workbook is passed as well, because HSN rows beyond the sheet
                            // limit go to an extra sheet added to it.
                            WriteDataForHSN(result, _sheet, 11, workbook);
                        }
                        else if (_sheet.Name.ToLower() == "hsn(b2b)")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                // The branch-wise path uses type 9 for this sheet and type 10 for
                                // hsn(b2c).
                                result = GetBranchWiseDataFromDataBase(9, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                // Without a branch list, this sheet and hsn(b2c) both use type 6,
                                // the same all-branch HSN query as the hsn sheet.
                                result = Getb2bDataFromDataBase(6, selMonthsList);
                            }
                            WriteDataForHSN(result, _sheet, 11, workbook);
                        }
                        else if (_sheet.Name.ToLower() == "hsn(b2c)")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(10, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(6, selMonthsList);
                            }
                            WriteDataForHSN(result, _sheet, 11, workbook);
                        }
                        else if (_sheet.Name.ToLower() == "exemp")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(7, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(7, selMonthsList);
                            }
                            // The EXEMP writer fills one column starting at B5, one value per
                            // returned row.
                            WriteDataForEXEMP(result, _sheet, 1);
                        }
                        else if (_sheet.Name.ToLower() == "docs")
                        {
                            string result = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result = GetBranchWiseDataFromDataBase(8, selMonthsList, branchesXEle);
                            }
                            else
                            {
                                result = Getb2bDataFromDataBase(8, selMonthsList);
                            }
                            // 5 columns: document name, first number, last number, total count and
                            // cancelled count.
                            WriteDataForDocs(result, _sheet, 5);
                        }
                    }
                }
                catch (Exception ex)
                {
            // An exception here still lets the caller save and show the workbook with whatever
            // sheets were filled before the failure.
            _msgh.MessageBox(Enums.MessageType.Information,ex.Message);
                }
            }

            return workbook;
        }

        /// <summary>
        /// Returns selected Branches XElement
        /// </summary>
        /// <param name="selBranchList"></param>
        /// <returns></returns>
        private XElement BranchesXELement(List<CommonMstData> selBranchList)
        {
            // Builds the Branches element sent to the branch-wise procedures, with one
            // BranchesData child carrying BranchId per branch. An empty or null list gives an
            // empty Branches element.
            XElement branchesXEle = new XElement("Branches");
            if (selBranchList != null && selBranchList.Count > 0)
            {
                // Only the first entry is tested for the name "All". Entries built by
                // GetSelectedBranchesList set only Id, so this test turns on the names in the list
                // that was passed in.
                if (selBranchList[0].Name == "All")
                {
                    // When the first entry is "All", the list's own ids are ignored and every
                    // MstId this query returns is sent instead.
                    string qry = "Select MstId from dbo.Mst Where TypeId in (1101) and GroupId=0 and Inactive != 1";
                    GetDataBaseResultHelper _gd = new GetDataBaseResultHelper();
                    System.Data.DataTable dt = _gd.GetDataTableByQuery(qry);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            branchesXEle.Add(new XElement("BranchesData",
                                new XAttribute("BranchId", dt.Rows[i]["MstId"])
                                ));
                        }
                    }
                }
                else
                {
                    // Otherwise each entry's Id becomes one BranchesData element, so three
                    // selected branches give three children.
                    foreach (CommonMstData data1 in selBranchList)
                    {
                        branchesXEle.Add(new XElement("BranchesData",
                            new XAttribute("BranchId", data1.Id)
                            ));
                    }
                }
            }

            return branchesXEle;
        }

        /// <summary>
        /// Gets the branch wise data from data base.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="selMonthsList">The sel months list.</param>
        /// <param name="branchesXEle">The Branches XML.</param>
        /// <returns></returns>
        private string GetBranchWiseDataFromDataBase(int type, List<CommonMstData> selMonthsList, XElement branchesXEle)
        {
            // Builds the ReportData request XML (selected months, year, voucher character,
            // document menu items and branches) and runs the procedure that matches type. Types 1
            // to 10 are handled. Any other value, or type 7 when IsZRR is not 0, returns an empty
            // string, which the writers treat as no rows.
            string result = string.Empty;

            XElement xEle = new XElement("ReportData"
);
            foreach (CommonMstData data1 in selMonthsList)
            {
                xEle.Add(new XElement("MonthsData",
                    new XAttribute("MonthId", data1.Id)
                    ));
            }


            // Year is read without a null check. The earlier validation guarantees a year with a
            // positive Id before this is reached.
            xEle.Add(new XAttribute("Year", _headerData.Year.Id));

            // With IsRS set to 1 the procedure receives an empty VC. Otherwise it gets the
            // session's voucherChar, which is a different value from this control's voucherChar
            // field used when formatting numbers.
            if (_headerData.IsRS == 1)
            {
                xEle.Add(new XAttribute("VC", ""));
            }
            else
            {
                xEle.Add(new XAttribute("VC", LoginUserSession.voucherChar));
            }



            // Each menu item is listed as a SalesData or a SalesReturnData element. The procedure
            // receives this fixed set of sales-side and return-side document sources, in the same
            // order every time.
            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.Sales))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SalesReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetBilling))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetDelivery))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetBillingReturn))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetDeliveryReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.HospBill))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SurgeryBill))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.HospBillReturn))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SurgeryBillReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.LeadProInvoiceGeneration))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.LeadProInvoiceGenerationReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.ServiceBilling))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.ServiceBillingReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.RetailInvoice))));



            // The branch element is added last, after the month, year and menu item parts.
            if (branchesXEle != null)
            {
                xEle.Add(branchesXEle);
            }

            // The procedure name and the transaction type together pick the dataset. With IsZRR
            // set to 1, types 1, 3, 4 and 5 switch to the ZRR procedure and, except type 1, to
            // ZRR-specific transaction types.
            if (type == 1)
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2BCDNRData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2BData.ToString());

                }
            }
            else if (type == 2)
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2CLData.ToString());
            }
            else if (type == 3)
            {
                // The ZRR variant of type 3 asks for the HSN B2CS transaction type, not the B2CS
                // one.
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2CSData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2CSData.ToString());

                }
            }
            else if (type.Equals(4))
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1ZRRCDNRData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1CDNRData.ToString());

                }
            }
            else if (type.Equals(5))
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1ZRRCDNURData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1CDNURData.ToString());

                }
            }
            else if (type.Equals(6))
            {
                // HSNDesc set to 1 picks the dataset that includes descriptions. Both variants use
                // the HSN procedure with the branch-specific transaction types.
                if (_headerData.HSNDesc == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1BranchHSNWithDescriptionData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1BranchHSNData.ToString());

                }
            }
            else if (type.Equals(7))
            {
                // Type 7 runs only when IsZRR is 0. With any other value the result stays empty,
                // so the EXEMP sheet is not filled and the JSON nil section is not set.
                if (_headerData.IsZRR == 0)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1EXEMPData.ToString());
                }

            }
            else if (type.Equals(8))
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1DocsXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1BranchDocsData.ToString());
            }
            else if (type.Equals(9))
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2BData.ToString());
            }
            else if (type.Equals(10))
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2CData.ToString());
            }
            // The string is expected to be XML whose child elements are rows. Every writer checks
            // it with IsNullOrEmpty before parsing.
            return result;
        }

        /// <summary>
        /// Gets the b2b data from data base.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="selMonthsList">The sel months list.</param>
        /// <returns></returns>
        private string Getb2bDataFromDataBase(int type, List<CommonMstData> selMonthsList)
        {
            // Same request XML as GetBranchWiseDataFromDataBase but without a Branches element,
            // and types 1 to 7 go to the B2BCDNR-named procedures. It serves the Excel path only,
            // when no branch list is available.
            string result = string.Empty;

            XElement xEle = new XElement("ReportData"
);
            foreach (CommonMstData data1 in selMonthsList)
            {
                xEle.Add(new XElement("MonthsData",
                    new XAttribute("MonthId", data1.Id)
                    ));
            }



            xEle.Add(new XAttribute("Year", _headerData.Year.Id));

            if (_headerData.IsRS == 1)
            {
                xEle.Add(new XAttribute("VC", ""));
            }
            else
            {
                // The voucher character rule matches the branch-wise request: empty with IsRS set
                // to 1, otherwise the session value.
                xEle.Add(new XAttribute("VC", FI_SessionLib.Constants.LoginUserSession.voucherChar));
            }


            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.Sales))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SalesReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetBilling))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetDelivery))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetBillingReturn))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.JobSheetDeliveryReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.HospBill))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SurgeryBill))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.HospBillReturn))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.SurgeryBillReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.LeadProInvoiceGeneration))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.LeadProInvoiceGenerationReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.ServiceBilling))));

            xEle.Add(new XElement("SalesReturnData",
                        new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.ServiceBillingReturn))));

            xEle.Add(new XElement("SalesData",
                         new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.RetailInvoice))));


            // Types 8, 9 and 10 use the same procedures as the branch-wise version. Type 8 differs
            // in asking for the non-branch docs transaction type.
            if (type == 1)
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2BCDNRData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2BData.ToString());

                }
            }
            else if (type == 2)
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2CLData.ToString());
            }
            else if (type == 3)
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2CSData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1B2CSData.ToString());

                }
            }
            else if (type.Equals(4))
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1ZRRCDNRData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1CDNRData.ToString());

                }
            }
            else if (type.Equals(5))
            {
                if (_headerData.IsZRR == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1ZRRB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1ZRRCDNURData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1CDNURData.ToString());

                }
            }
            else if (type.Equals(6))
            {
                // Type 6 here uses the HSN B2BCDNR procedure with the non-branch HSN transaction
                // types, chosen by HSNDesc in the same way as the branch-wise version.
                if (_headerData.HSNDesc == 1)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNWithDescriptionData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNB2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNData.ToString());

                }
            }
            else if (type.Equals(7))
            {
                if (_headerData.IsZRR == 0)
                {
                    result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1B2BCDNRXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1EXEMPData.ToString());
                }

            }
            else if (type.Equals(8))
            {
                // The docs dataset is shaped differently: the docs writers read only its
                // InvoicesData children.
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1DocsXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1DocsData.ToString());
            }
            else if (type.Equals(9))
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2BData.ToString());
            }
            else if (type.Equals(10))
            {
                result = dch.GetResultFromDataBase(Enums.OldSPNames._FI_GSTR1HSNXml.ToString(), xEle, Enums.OldTransTypes._TaxReports_GSTR1HSNB2CData.ToString());
            }
            return result;
        }

        /// <summary>
        /// Writes the data for b2b.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The column count.</param>
        private void WriteDataForb2b(string result, Worksheet _sheet,int columnCount)
        {
            // Parses the b2b result and copies up to 13 attributes per row into a 2-D array, then
            // writes it from A5 in one Range assignment. An empty result or a root with no
            // children writes nothing, leaving the template rows as they are.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    // Rows equal the number of child elements of any name, so every child becomes
                    // one output row.
                    object[,] values = new object[rows, columnCount];


                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;


                        // j moves on only when an attribute exists. A missing attribute shifts
                        // every later value one column left, so the procedure must return all of
                        // them, even if empty.
                        if (xE.Attribute("GSTNo") != null)
                        {
                            values[i, j] = xE.Attribute("GSTNo").Value;
                            j += 1;
                        }

                        if (xE.Attribute("PartyName") != null)
                        {
                            values[i, j] = xE.Attribute("PartyName").Value;
                            j += 1;
                        }

                        // The voucher cell needs both VS and VN. VN must parse as Int32 or Convert
                        // throws and ends the whole sheet fill. IsRS set to 1 joins series and
                        // number directly; otherwise voucherChar goes between them.
                        if (xE.Attribute("VS") != null && xE.Attribute("VN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                values[i, j] = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));
                            }
                            else
                            {
                                values[i, j] = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));

                            }

                            j += 1;
                        }

                        if (xE.Attribute("InvoiceDate") != null)
                        {
                            // Convert.ToDateTime uses the current culture and throws on empty
                            // text. The cell gets a two-digit day, abbreviated month name and
                            // two-digit year.
                            DateTime dt = Convert.ToDateTime(xE.Attribute("InvoiceDate").Value);
                            values[i, j] = dt.ToString("dd-MMM-yy");
                            j += 1;
                        }

                        if (xE.Attribute("BillValue") != null)
                        {
                            values[i, j] = xE.Attribute("BillValue").Value;
                            j += 1;
                        }

                        // A numeric State above zero is replaced by the matching state's Name, or
                        // kept as text when not found. A non-numeric State is written as is. A
                        // numeric value of zero or less leaves the cell empty, but the column
                        // still advances.
                        if (xE.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        values[i, j] = lst[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = xE.Attribute("State").Value;
                            }
                            j += 1;
                        }

                        if (xE.Attribute("ReverseCharge") != null)
                        {
                            values[i, j] = xE.Attribute("ReverseCharge").Value;
                            j += 1;
                        }

                        if (xE.Attribute("Empty") != null)
                        {
                            values[i, j] = xE.Attribute("Empty").Value;
                            j += 1;
                        }

                        if (xE.Attribute("InvoiceType") != null)
                        {
                            values[i, j] = xE.Attribute("InvoiceType").Value;
                            j += 1;
                        }

                        if (xE.Attribute("ECommerce") != null)
                        {
                            values[i, j] = xE.Attribute("ECommerce").Value;
                            j += 1;
                        }

                        if (xE.Attribute("GST") != null)
                        {
                            values[i, j] = xE.Attribute("GST").Value;
                            j += 1;
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = xE.Attribute("TaxableValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            values[i, j] = xE.Attribute("CessAmount").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    // rows by 13 cells starting at A5, so for example 3 rows fill A5:M7.
                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for b2cl.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForb2cl(string result, Worksheet _sheet, int columnCount)
        {
            // Same pattern as WriteDataForb2b with 9 columns and no GSTIN, party or reverse-charge
            // fields. ECommerce is placed last here rather than in the middle.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    object[,] values = new object[rows, columnCount];


                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;

                        // Voucher formatting follows IsRS in the same way as the b2b sheet.
                        if (xE.Attribute("VS") != null && xE.Attribute("VN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                values[i, j] = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));
                            }
                            else
                            {
                                values[i, j] = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));

                            }
                            j += 1;
                        }

                        if (xE.Attribute("InvoiceDate") != null)
                        {
                            DateTime dt = Convert.ToDateTime(xE.Attribute("InvoiceDate").Value);
                            values[i, j] = dt.ToString("dd-MMM-yy");
                            j += 1;
                        }

                        if (xE.Attribute("BillValue") != null)
                        {
                            values[i, j] = xE.Attribute("BillValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        values[i, j] = lst[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = xE.Attribute("State").Value;
                            }
                            j += 1;
                        }

                        if (xE.Attribute("Empty") != null)
                        {
                            values[i, j] = xE.Attribute("Empty").Value;
                            j += 1;
                        }

                        if (xE.Attribute("GST") != null)
                        {
                            values[i, j] = xE.Attribute("GST").Value;
                            j += 1;
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = xE.Attribute("TaxableValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            values[i, j] = xE.Attribute("CessAmount").Value;
                            j += 1;
                        }

                        if (xE.Attribute("ECommerce") != null)
                        {
                            values[i, j] = xE.Attribute("ECommerce").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for b2cs.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForb2cs(string result, Worksheet _sheet, int columnCount)
        {
            // Writes 7 columns per row, from Type through ECommerce, starting at A5. State is
            // mapped to a name under the same rules as the other writers.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    object[,] values = new object[rows, columnCount];


                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;

                        if (xE.Attribute("Type") != null)
                        {
                            values[i, j] = xE.Attribute("Type").Value;
                            j += 1;
                        }

                        if (xE.Attribute("State") != null)
                        {

                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        values[i, j] = lst[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = xE.Attribute("State").Value;
                            }
                            j += 1;

                        }

                        if (xE.Attribute("Empty") != null)
                        {
                            values[i, j] = xE.Attribute("Empty").Value;
                            j += 1;
                        }

                        if (xE.Attribute("GST") != null)
                        {
                            values[i, j] = xE.Attribute("GST").Value;
                            j += 1;
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = xE.Attribute("TaxableValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            values[i, j] = xE.Attribute("CessAmount").Value;
                            j += 1;
                        }

                        if (xE.Attribute("ECommerce") != null)
                        {
                            values[i, j] = xE.Attribute("ECommerce").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for cdnr.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForCDNR(string result, Worksheet _sheet, int columnCount)
        {
            // Writes 13 columns per note from A5. Unlike the b2b writer, an empty InvoiceDate
            // gives an empty cell instead of a parse failure.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    object[,] values = new object[rows, columnCount];


                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;


                        if (xE.Attribute("GSTNo") != null)
                        {
                            values[i, j] = xE.Attribute("GSTNo").Value;
                            j += 1;
                        }

                        if (xE.Attribute("PartyName") != null)
                        {
                            values[i, j] = xE.Attribute("PartyName").Value;
                            j += 1;
                        }

                        if (xE.Attribute("VS") != null && xE.Attribute("VN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                values[i, j] = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));
                            }
                            else
                            {
                                values[i, j] = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("VN").Value));

                            }
                            j += 1;
                        }


                        if (xE.Attribute("InvoiceDate") != null)
                        {
                            // Empty text is allowed here, and the column still advances so later
                            // values stay aligned.
                            if (!string.IsNullOrEmpty(xE.Attribute("InvoiceDate").Value))
                            {
                                DateTime dt = Convert.ToDateTime(xE.Attribute("InvoiceDate").Value);
                                values[i, j] = dt.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[i, j] = string.Empty;
                            }
                            j += 1;
                        }

                        if (xE.Attribute("DocumentType") != null)
                        {
                            values[i, j] = xE.Attribute("DocumentType").Value;
                            j += 1;
                        }

                        if (xE.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        values[i, j] = lst[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = xE.Attribute("State").Value;
                            }

                            j += 1;

                        }

                        if (xE.Attribute("ReverseCharge") != null)
                        {
                            values[i, j] = xE.Attribute("ReverseCharge").Value;
                            j += 1;
                        }

                        if (xE.Attribute("NoteSupplyType") != null)
                        {
                            values[i, j] = xE.Attribute("NoteSupplyType").Value;
                            j += 1;
                        }

                        if (xE.Attribute("BillValue") != null)
                        {
                            values[i, j] = xE.Attribute("BillValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("Empty") != null)
                        {
                            values[i, j] = xE.Attribute("Empty").Value;
                            j += 1;
                        }

                        if (xE.Attribute("GST") != null)
                        {
                            values[i, j] = xE.Attribute("GST").Value;
                            j += 1;
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = xE.Attribute("TaxableValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            values[i, j] = xE.Attribute("CessAmount").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for cdunr.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForCDUNR(string result, Worksheet _sheet, int columnCount)
        {
            // Writes 10 columns per unregistered note. The invoice number is taken as returned in
            // InvoiceNo and not built from VS and VN.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    object[,] values = new object[rows, columnCount];

                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;

                        if (xE.Attribute("URType") != null)
                        {
                            values[i, j] = xE.Attribute("URType").Value;
                            j += 1;
                        }

                        // InvoiceNo is written unchanged, so IsRS and voucherChar have no effect
                        // on this sheet.
                        if (xE.Attribute("InvoiceNo") != null)
                        {
                            values[i, j] = xE.Attribute("InvoiceNo").Value;
                            j += 1;
                        }

                        if (xE.Attribute("InvoiceDate") != null)
                        {
                            if (!string.IsNullOrEmpty(xE.Attribute("InvoiceDate").Value))
                            {
                                DateTime dt = Convert.ToDateTime(xE.Attribute("InvoiceDate").Value);
                                values[i, j] = dt.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[i, j] = string.Empty;
                            }
                            j += 1;
                        }

                        if (xE.Attribute("DocumentType") != null)
                        {
                            values[i, j] = xE.Attribute("DocumentType").Value;
                            j += 1;
                        }

                        if (xE.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        values[i, j] = lst[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = xE.Attribute("State").Value;
                            }
                            j += 1;

                        }

                        if (xE.Attribute("BillValue") != null)
                        {
                            values[i, j] = xE.Attribute("BillValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("Empty") != null)
                        {
                            values[i, j] = xE.Attribute("Empty").Value;
                            j += 1;
                        }

                        if (xE.Attribute("GST") != null)
                        {
                            values[i, j] = xE.Attribute("GST").Value;
                            j += 1;
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = xE.Attribute("TaxableValue").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            values[i, j] = xE.Attribute("CessAmount").Value;
                            j += 1;
                        }

                        i += 1;
                    }
                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for exemp.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForEXEMP(string result, Worksheet _sheet, int columnCount)
        {
            // Only AssVal is read, so each returned row fills one cell, starting at B5 and going
            // down.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    Int32 rows = xele.Elements().Count();
                    object[,] values = new object[rows, columnCount];


                    int i = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        int j = 0;

                        if (xE.Attribute("AssVal") != null)
                        {
                            values[i, j] = xE.Attribute("AssVal").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    // Column B, not A, is the start, so column A of the template keeps its own
                    // labels. Four rows fill B5:B8.
                    AddExcelRows(rows, columnCount, values, _sheet, "B", 5);
                }
            }
        }

        /// <summary>
        /// Writes the data for docs.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForDocs(string result, Worksheet _sheet, int columnCount)
        {
            // Writes one row per InvoicesData element with 5 columns from A5. Other child element
            // names in the result are ignored.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    // The array is sized from InvoicesData elements only, which matches the loop
                    // below so the row index never runs past the array.
                    Int32 rows = xele.Elements("InvoicesData").Count();
                    object[,] values = new object[rows, columnCount];

                    int i = 0;
                    foreach (XElement xE in xele.Elements("InvoicesData"))
                    {
                        int j = 0;
                        if (xE.Attribute("MenuItemName") != null)
                        {
                            // The leading apostrophe makes Excel store the name as text and hides
                            // the apostrophe in the cell.
                            values[i, j] = "'" + xE.Attribute("MenuItemName").Value;
                            j += 1;
                        }

                        // The first and last numbers share the same VS. Each must parse as Int32,
                        // and both are formatted by IsRS the same way as invoice numbers.
                        if (xE.Attribute("VS") != null && xE.Attribute("StartVN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                values[i, j] = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("StartVN").Value));
                            }
                            else
                            {
                                values[i, j] = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("StartVN").Value));

                            }

                            j += 1;
                        }

                        if (xE.Attribute("VS") != null && xE.Attribute("EndVN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                values[i, j] = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("EndVN").Value));
                            }
                            else
                            {
                                values[i, j] = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("EndVN").Value));

                            }

                            j += 1;
                        }

                        if (xE.Attribute("InvCount") != null)
                        {
                            values[i, j] = xE.Attribute("InvCount").Value;
                            j += 1;
                        }

                        if (xE.Attribute("CancelInvCount") != null)
                        {
                            values[i, j] = xE.Attribute("CancelInvCount").Value;
                            j += 1;
                        }

                        i += 1;
                    }

                    AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
                }
            }
        }

      
        /// <summary>
        /// Writes the data for hsn.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForHSN(string result, Worksheet _sheet, int columnCount, Microsoft.Office.Interop.Excel.Workbook workbook)
        {
            // Splits the HSN rows so that at most _maxCount go on the given sheet and the rest go
            // to a new sheet. With 2,100 rows, 1,995 are written here and 105 go to the added
            // sheet.
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    List<XElement> lstXEle = new List<XElement>();
                    List<XElement> lstXEleForNewSheet = new List<XElement>();
                    int count = 0;
                    // Row cap for one HSN sheet. The first 1,995 children stay here and any child
                    // after that is moved to the overflow list.
                    int _maxCount = 1995;
                    foreach (XElement xE in xele.Elements())
                    {
                        count += 1;
                        if (count <= _maxCount)
                        {
                            lstXEle.Add(xE);
                        }
                        else
                        {
                            lstXEleForNewSheet.Add(xE);
                        }
                    }

                    // The capped part is written first, so the overflow sheet is added only after
                    // the original sheet is filled.
                    WriteDataForHSN(lstXEle, _sheet, columnCount);

                    if (lstXEleForNewSheet != null && lstXEleForNewSheet.Count > 0)
                    {
                        // The overflow sheet is always inserted after the sheet named "hsn",
                        // including when the rows came from hsn(b2b) or hsn(b2c).
                        NewHSNFileGenerationProcess(lstXEleForNewSheet, workbook);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the data for HSN.
        /// </summary>
        /// <param name="xeleList">The xele list.</param>
        /// <param name="_sheet">The _sheet.</param>
        /// <param name="columnCount">The _column count.</param>
        private void WriteDataForHSN(List<XElement> xeleList, Worksheet _sheet, int columnCount)
        {
            // Writes the given HSN rows as an 11-column block from A5. An empty list gives a
            // zero-row range assignment.
            Int32 rows = xeleList.Count();
            object[,] values = new object[rows, columnCount];

            int i = 0;
            foreach (XElement xE in xeleList)
            {
                int j = 0;
                if (xE.Attribute("HSN") != null)
                {
                    // The apostrophe keeps the HSN code as text, so leading zeros stay in place in
                    // the cell.
                    values[i, j] = "'" + xE.Attribute("HSN").Value;
                    j += 1;
                }

                if (xE.Attribute("Description") != null)
                {
                    values[i, j] = xE.Attribute("Description").Value;
                    j += 1;
                }

                if (xE.Attribute("Unit") != null)
                {
                    values[i, j] = xE.Attribute("Unit").Value;
                    j += 1;
                }

                if (xE.Attribute("TotalQty") != null)
                {
                    values[i, j] = xE.Attribute("TotalQty").Value;
                    j += 1;
                }

                if (xE.Attribute("TotalValue") != null)
                {
                    values[i, j] = xE.Attribute("TotalValue").Value;
                    j += 1;
                }

                if (xE.Attribute("GST") != null)
                {
                    values[i, j] = xE.Attribute("GST").Value;
                    j += 1;
                }

                if (xE.Attribute("TaxableValue") != null)
                {
                    values[i, j] = xE.Attribute("TaxableValue").Value;
                    j += 1;
                }

                if (xE.Attribute("IGST") != null)
                {
                    values[i, j] = xE.Attribute("IGST").Value;
                    j += 1;
                }

                if (xE.Attribute("CGST") != null)
                {
                    values[i, j] = xE.Attribute("CGST").Value;
                    j += 1;
                }

                if (xE.Attribute("SGST") != null)
                {
                    values[i, j] = xE.Attribute("SGST").Value;
                    j += 1;
                }

                if (xE.Attribute("CessAmount") != null)
                {
                    values[i, j] = xE.Attribute("CessAmount").Value;
                    j += 1;
                }

                i += 1;
            }

            AddExcelRows(rows, columnCount, values, _sheet, "A", 5);
        }

        /// <summary>
        /// Writes the remaining HSN rows to a new sheet added after the hsn sheet.
        /// </summary>
        /// <param name="xeleList">The xele list.</param>
        /// <param name="workbook">The workbook.</param>
        private void NewHSNFileGenerationProcess(List<XElement> xeleList, Microsoft.Office.Interop.Excel.Workbook workbook)
        {
            // Looks for the "hsn" sheet and adds the overflow sheet after it. If no such sheet
            // exists, nothing is added and the overflow rows are dropped without a message.
            try
            {
                foreach (Worksheet sheet in workbook.Worksheets)
                {
                    if (sheet.Name.ToLower() == "hsn")
                    {
                        // Overflow rows are written from A5 of a new sheet added after the "hsn"
                        // sheet, using the same 11 columns.
                        Worksheet newSheet = (Worksheet)workbook.Worksheets.Add(Type.Missing, sheet, Type.Missing, Type.Missing);
                        WriteDataForHSN(xeleList, newSheet, 11);
                        // The loop stops right after Add, so the sheet collection is not walked
                        // any further once it has changed.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
    // An error while adding or writing the overflow sheet is shown as Information and does not
    // stop the main sheet fill.
    _msgh.MessageBox(Enums.MessageType.Information,ex.Message);
            }
        }

        /// <summary>
        /// Add Excel Rows
        /// </summary>
        /// <param name="rowCount"></param>
        /// <param name="colCount"></param>
        /// <param name="values"></param>
        /// <param name="_sheet"></param>
        /// <param name="_startRowName"></param>
        /// <param name="_sartRowNo"></param>
        private void AddExcelRows(Int32 rowCount, int colCount, object values, Worksheet _sheet, string _startRowName, int _sartRowNo)
        {
            // The start cell is the column letter joined to the row number. For example "A" and 5
            // give "A5".
            string startRowName = _startRowName + _sartRowNo.ToString();
            // Resize stretches the single start cell to rowCount by colCount, and assigning the
            // 2-D array writes every cell in one interop call. null entries become empty cells.
            _sheet.get_Range(startRowName, Missing.Value).Resize[rowCount, colCount].Value = values;
        }

        /// <summary>
        /// Gets the voucher series no with out character.
        /// </summary>
        /// <param name="voucherSeries">The voucher series.</param>
        /// <param name="voucherNo">The voucher no.</param>
        /// <returns></returns>
        private string GetVoucherSeriesNoWithOutCharacter(string voucherSeries, Int32 voucherNo)
        {
            // Joins series and number with nothing between them. "INV" and 42 give "INV42", and a
            // null series gives just "42".
            return voucherSeries + voucherNo.ToString();
        }

        /// <summary>
        /// Gets the voucher series no with character.
        /// </summary>
        /// <param name="voucherSeries">The voucher series.</param>
        /// <param name="voucherNo">The voucher no.</param>
        /// <returns></returns>
        private string GetVoucherSeriesNoWithCharacter(string voucherSeries, Int32 voucherNo)
        {
            // Inserts voucherChar between series and number only when there is a series. "INV" and
            // 42 with the default space give "INV 42", while an empty series gives "42".
            string combinedVoucherNo = string.Empty;

            if ((!string.IsNullOrEmpty(voucherSeries)))
            {
                combinedVoucherNo = voucherSeries + voucherChar + voucherNo.ToString();
            }
            else
            {
                combinedVoucherNo = voucherNo.ToString();
            }

            return combinedVoucherNo;
        }


        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            // Builds the export folder under the application base directory and creates it if
            // missing before saving.
            string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
            DirectoryInfo di = new DirectoryInfo(path);
            string DefaultPath = path + "\\";
            // Day, month, year, hour, minute and second are added without zero padding, so two
            // exports in the same second get the same name.
            string fileNameWithExtension = "GSTR1" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";
            if (!di.Exists)
                di.Create();

            string extension = ".xlsx";
            fileNameWithExtension = string.Format(fileNameWithExtension + extension);
            if (!string.IsNullOrEmpty(fileNameWithExtension))
            {
                // Passing both values makes GSTR1ViewButtonProcess save a copy to the export
                // folder as well as showing it.
                GSTR1ViewButtonProcess(fileNameWithExtension, DefaultPath);
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Asks the tax reports helper to refresh using this form's menu item id.
            _trh.RefreshReports(_fmData.MenuItemId);
        }

        public void Dispose()
        {
            
        }

        private void btnGenerateJSON_Click(object sender, RoutedEventArgs e)
        {
            // Starts the JSON export. It runs on its own, separate from the spreadsheet view and
            // export.
            GSTR1JSONButtonProcess();
        }
        /// <summary>
        /// Generates the GSTR1 JSON file.
        /// </summary>
        public async void GSTR1JSONButtonProcess()
        {


            // Same validation and background-task layout as the spreadsheet path. The JSON is
            // built on the UI thread and written to a file, and success depends only on that file
            // write.
            if (MonthandYearValidation())
            {
                spPrograssBar.Visibility = Visibility.Visible;

                bool isExported = false;
                string r1JSONData = string.Empty;
                string path = string.Empty;
                try
                {
                    await Task.Run(() =>
                    {

                        Stream resourceResult = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GarbeVik;component/TaxReports/HelperFiles/" + fileName)).Stream;
                        using (Stream excelStream = resourceResult)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(10);


                            });
                            _trh.GetExcelApplication();
                            string tempFilePath = Path.GetTempFileName();
                            using (var fileStream = File.Create(tempFilePath))
                            {
                                excelStream.Seek(0, SeekOrigin.Begin);
                                excelStream.CopyTo(fileStream);
                            }
                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(20);


                            });

                            this.Dispatcher.Invoke(() =>
                            {
                                SetPrograssbarValue(30);


                            });

                            // FillReportForJSONReportData reads combos and shows messages, so it
                            // runs through the Dispatcher. Its string is kept in the captured
                            // r1JSONData for the file write that follows.
                            this.Dispatcher.Invoke(() =>
                            {
                                r1JSONData = FillReportForJSONReportData();
                                SetPrograssbarValue(60);

                            });
                            this.Dispatcher.Invoke(() =>
                            {
                                // path receives the folder through the out parameter, so the
                                // success branch can open it after the await.
                                string filePath=GetFileNameWithPath(out path);
                                // isExported reflects only whether the file was written. An empty
                                // JSON string is still written and still counts as exported.
                                isExported = CreateFileWithGivenString(filePath, r1JSONData);
                                SetPrograssbarValue(70);

                            });

                            try
                            {
                                
                                this.Dispatcher.Invoke(() =>
                                {

                                    SetPrograssbarValue(100);

                                });
                              

                            }
                            catch (Exception ex)
                            {
                                
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                }

                // Runs on the UI thread after the await. Exceptions inside the task are caught and
                // not shown on this path.
                spPrograssBar.Visibility = Visibility.Collapsed;

                // The folder opened is the GSTR1JSONFiles folder returned through path.
                if (isExported)
                {
                    _msgh.MessageBox(Enums.MessageType.Error, "JSON Exported Successfully.");
                    _trh.OpenFileSavedFolder(path);
                    _trh.RefreshReports(_fmData.MenuItemId);
                }
            }

        }
        /// <summary>
        /// Returns the full path of a new JSON file and gives back the folder through path,
        /// creating the folder first if it is missing.
        /// </summary>
        private string GetFileNameWithPath(out string path)
        {

            path = GetBaseDirectoryPath() + "ExportFiles\\GSTR1JSONFiles\\";
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
                di.Create();
            // Milliseconds are added to the time part, so two runs within the same second still
            // get different names. The name starts with "GSTR1JSON " and ends in ".json".
            string fileNameWithExtension = "GSTR1JSON " + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + "."+ DateTime.Now.Millisecond.ToString() + ").json";
            return path + fileNameWithExtension;
        }


        /// <summary>
        /// Writes the string to filePath, overwriting any existing file. It returns false after
        /// showing the error if the write fails.
        /// </summary>
        private bool CreateFileWithGivenString(string filePath, string strValue)
        {
            bool isSaved = false;
            try
            {


                StreamWriter sw = new StreamWriter(filePath, false);
                // WriteLine adds a line terminator after the JSON text.
                sw.WriteLine(strValue);
                sw.Close();
                isSaved = true;
            }
            catch (Exception ex)
            {
               // The failure is shown right away. It runs on the UI thread because the caller
               // invokes this method through the Dispatcher.
               MessageBox.Show(ex.Message);
            }

            return isSaved;
        }

        /// <summary>
        /// Builds the GSTR1Json object section by section from the branch-wise procedures and
        /// serializes it. It returns an empty string when validation fails, when there is no branch
        /// list, or when any exception is thrown.
        /// </summary>
        private string FillReportForJSONReportData()
        {
            string jsonDataString = string.Empty;

            GSTR1Json jsonData = new GSTR1Json();
            List<CommonMstData> selMonthsList = GetSelectedMonthsList();
            if (selMonthsList != null && selMonthsList.Count > 0 && MonthandYearValidation())
            {
                try
                {
                    List<CommonMstData> selBranchList = GetSelectedBranchesList();
                    // The JSON path needs a branch list and, unlike the spreadsheet path, has no
                    // all-branch query. Because of the fallback to all branches, the message below
                    // appears only when branchesList is empty.
                    if (selBranchList != null && selBranchList.Count > 0)
                    {
                        XElement branchesXEle = BranchesXELement(selBranchList);

                        string stateTinCode = string.Empty;
                        List<CommonMstData> compstatenamelist = new List<CommonMstData>();
                        string comGST = string.Empty;

                        #region CompanyDetails
                        // Only the first row of CompanyDetails is used. Its State gives the
                        // company's state code, which sorts taxes into CGST/SGST or IGST, and its
                        // GST becomes gstin.
                        string compDetailsQry = "select State,GST From dbo.CompanyDetails";
                        GetDataBaseResultHelper _gd = new GetDataBaseResultHelper();

                        System.Data.DataTable dtComp = _gd.GetDataTableByQuery(compDetailsQry);
                        if (dtComp != null && dtComp.Rows.Count > 0)
                        {
                            long stateId = 0;
                            if (dtComp.Rows[0]["State"] != null)
                            {
                                long.TryParse(dtComp.Rows[0]["State"].ToString(), out stateId);
                                // compstatenamelist stays empty when the company's state is not in
                                // StatesList. The section writers index its first entry, so they
                                // would throw, and the catch below would leave the JSON string
                                // empty.
                                compstatenamelist = StatesList.Where(x => x.Id.Equals(stateId)).ToList();
                            }
                            // The GST value is read as ToString without a null test, so a database
                            // NULL gives an empty gstin.
                            comGST = dtComp.Rows[0]["GST"].ToString();
                        }
                        #endregion

                        #region Json Header
                        jsonData.gstin = comGST;
                        // The filing period is the first selected month's id, zero-padded to two
                        // digits, followed by the year name. With month 4 and year 2024 this gives
                        // "042024", and only the first month counts.
                        jsonData.fp = selMonthsList[0].Id.ToString("00") + _headerData.Year.Name;
                        jsonData.version = "GST3.2.2";
                        jsonData.hash = "hash";
                        #endregion

                        #region b2b
                        // WOB2BCDNR set to 1 leaves b2b and cdnr unset, in the same way the
                        // spreadsheet path skips those sheets.
                        if (_headerData.WOB2BCDNR != 1)
                        {
                            string result1 = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result1 = GetBranchWiseDataFromDataBase(1, selMonthsList, branchesXEle);
                            }
                            if (!string.IsNullOrEmpty(result1))
                            {
                                jsonData.b2b = WriteDataForB2BJSON(result1, compstatenamelist);
                            }
                        }

                        #endregion

                        #region b2cl
                        string result2 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            result2 = GetBranchWiseDataFromDataBase(2, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result2))
                        {
                            jsonData.b2cl = WriteDataForB2CLJSON(result2, compstatenamelist);
                        }
                        #endregion

                        #region b2cs
                        string result3 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            result3 = GetBranchWiseDataFromDataBase(3, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result3))
                        {
                            jsonData.b2cs = WriteDataForb2csJSON(result3, compstatenamelist);
                        }
                        #endregion

                        #region cdnr
                        if (_headerData.WOB2BCDNR != 1)
                        {
                            string result4 = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                result4 = GetBranchWiseDataFromDataBase(4, selMonthsList, branchesXEle);
                            }
                            if (!string.IsNullOrEmpty(result4))
                            {
                                jsonData.cdnr = WriteDataForCDNRJSON(result4, compstatenamelist);
                            }
                        }
                        #endregion

                        #region cdnur
                        string result5 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            result5 = GetBranchWiseDataFromDataBase(5, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result5))
                        {
                            jsonData.cdnur = WriteDataForCDNURJSON(result5, compstatenamelist);
                        }
                        #endregion

                        #region hsn
                        jsonData.hsn = new MainHSN();
                        string result6 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            // JSON HSN uses types 9 and 10, which give the B2B and B2C HSN lists.
                            // There is no row cap here, unlike the Excel sheet.
                            result6 = GetBranchWiseDataFromDataBase(9, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result6))
                        {
                            jsonData.hsn.hsn_b2b = WriteDataForHSNJSON(result6);
                        }

                        string result7 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            result7 = GetBranchWiseDataFromDataBase(10, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result7))
                        {
                            jsonData.hsn.hsn_b2c = WriteDataForHSNJSON(result7);
                        }
                        #endregion

                        #region exemp
                        string result8 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            // Type 7 returns an empty string unless IsZRR is 0, and then nil is
                            // not set.
                            result8 = GetBranchWiseDataFromDataBase(7, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result8))
                        {
                            jsonData.nil = WriteDataForEXEMPJSON(result8);
                        }
                        #endregion

                        #region docs
                        string result9 = string.Empty;
                        if (selBranchList != null && selBranchList.Count > 0)
                        {
                            result9 = GetBranchWiseDataFromDataBase(8, selMonthsList, branchesXEle);
                        }
                        if (!string.IsNullOrEmpty(result9))
                        {
                            jsonData.doc_issue = WriteDataForDocsJSON(result9);
                        }
                        #endregion

                        // NullValueHandling.Ignore drops null properties, so a section this method
                        // never assigned is left out of the JSON if it is still null.
                        jsonDataString = JsonConvert.SerializeObject(jsonData,
                                          new JsonSerializerSettings
                                          {
                                              NullValueHandling = NullValueHandling.Ignore,

                                              DefaultValueHandling = DefaultValueHandling.Ignore
                                          });



                    }
                    else
                    {

                        // Reached only when the branch fallback is also empty. The returned JSON
                        // string stays empty.
                        _msgh.MessageBox(Enums.MessageType.Error, "Please select branch.");

                    }

                }
                catch (Exception ex)
                {
                    _msgh.MessageBox(Enums.MessageType.Information, ex.Message);
                }
            }

            return jsonDataString;
        }

        /// <summary>
        /// Builds one B2B per distinct GSTNo. Each holds one invoice per distinct VS/VN pair, and
        /// each invoice holds one item per returned row. Invoice-level fields come from the first
        /// row of the pair.
        /// </summary>
        private List<B2B> WriteDataForB2BJSON(string result, List<CommonMstData> compstatenamelist)
        {

            List<B2B> lstb2b = new List<B2B>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xEle = XElement.Parse(result);
                if (xEle != null && xEle.HasElements)
                {
                    // Only children named ReportData are read, and the other two lookups below use
                    // the same filtered list.
                    List<XElement> invoices1 = xEle.Elements("ReportData").ToList();
                    // Distinct keeps the first-seen order of GST numbers, and a row without GSTNo
                    // adds nothing to this list.
                    List<string> lstGST = invoices1.Attributes("GSTNo").Select(x => x.Value).Distinct().ToList();
                    if (lstGST != null && lstGST.Count > 0)
                    {
                        foreach (string gstno in lstGST)
                        {
                            B2B b2b = new B2B();

                            b2b.inv = new List<Invoice>();

                            b2b.ctin = gstno;
                            // Value is read on every row, so every ReportData row must carry
                            // GSTNo, VS and VN. A missing one throws, and the caller then returns
                            // no JSON.
                            List<XElement> invoices = invoices1.Where(x => x.Attribute("GSTNo").Value.Equals(gstno)).ToList();

                            if (invoices != null && invoices.Count > 0)
                            {

                                // Grouping by VS and VN and keeping the first of each group gives
                                // one representative row per invoice, in first-seen order.
                                var gstRows = invoices.GroupBy(x => new { VS = (string)x.Attribute("VS"), VN = (string)x.Attribute("VN") })
                                   .Select(group => group.First()).ToList();

                                if (gstRows != null && gstRows.Count > 0)
                                {
                                    for (int i = 0; i < gstRows.Count; i++)
                                    {
                                        // Collects every row of this invoice. Three rows for the
                                        // same VS and VN become three items of one invoice.
                                        List<XElement> _invoices = invoices.Where(x => x.Attribute("VS").Value.Equals(gstRows[i].Attribute("VS").Value)
                                        && x.Attribute("VN").Value.Equals(gstRows[i].Attribute("VN").Value)).ToList();

                                        if (_invoices != null && _invoices.Count > 0)
                                        {
                                            Invoice inv1 = new Invoice();

                                            inv1.itms = new List<Item>();

                                            // Invoice numbers in the JSON are always series plus
                                            // number with no separator, whatever IsRS is set to.
                                            inv1.inum = GetVoucherSeriesNoWithOutCharacter(_invoices[0].Attribute("VS").Value, Convert.ToInt32(_invoices[0].Attribute("VN").Value));

                                            DateTime dt = Convert.ToDateTime(_invoices[0].Attribute("InvoiceDate").Value);

                                            // The date is written as two-digit day, two-digit
                                            // month and four-digit year, separated by hyphens.
                                            inv1.idt = dt.ToString("dd-MM-yyyy");

                                            inv1.val = Convert.ToDouble(_invoices[0].Attribute("BillValue").Value);

                                            // pos takes the state Code when the numeric id is
                                            // found, and the raw text otherwise. A numeric id of
                                            // zero or less leaves pos unset.
                                            if (_invoices[0].Attribute("State") != null)
                                            {
                                                long id = 0;
                                                if (long.TryParse(_invoices[0].Attribute("State").Value, out id))
                                                {
                                                    if (id > 0)
                                                    {
                                                        List<CommonMstData> lst = new List<CommonMstData>();
                                                        lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                                        if (lst != null && lst.Count > 0)
                                                        {
                                                            inv1.pos = lst[0].Code;
                                                        }
                                                        else
                                                        {
                                                            inv1.pos = _invoices[0].Attribute("State").Value;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    inv1.pos = _invoices[0].Attribute("State").Value;
                                                }

                                            }
                                            // ReverseCharge and InvoiceType are read without a
                                            // null check, so each invoice's first row must have
                                            // them.
                                            inv1.rchrg = _invoices[0].Attribute("ReverseCharge").Value;

                                            inv1.inv_typ = _invoices[0].Attribute("InvoiceType").Value;


                                            // Each row becomes an item with its own taxable value,
                                            // rate and cess, and the tax split is decided by the
                                            // invoice's pos.
                                            for (int j = 0; j < _invoices.Count; j++)
                                            {
                                                Item item1 = new Item();
                                                item1.itm_det = new ItemDetails();

                                                ItemDetails itemDetails1 = new ItemDetails();

                                                itemDetails1.txval = Convert.ToDouble(_invoices[j].Attribute("TaxableValue").Value);

                                                itemDetails1.rt = Convert.ToDouble(_invoices[j].Attribute("GST").Value);

                                                itemDetails1.csamt = Convert.ToDouble(_invoices[j].Attribute("CessAmount").Value);
                                                // Tax is taxable value times rate over 100, worked
                                                // out in decimal. For 1000 at 18 it is 180.
                                                decimal gstValue = (Convert.ToDecimal(itemDetails1.txval) * Convert.ToDecimal(itemDetails1.rt)) / 100;
                                                // When pos matches the company's state code the tax
                                                // is split in half, 90 to camt and 90 to samt.
                                                // Otherwise the whole 180 goes to iamt.
                                                if (inv1.pos == compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.camt = Convert.ToDouble(gstValue / 2);
                                                    itemDetails1.samt = Convert.ToDouble(gstValue / 2);
                                                }
                                                else if (inv1.pos != compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.iamt = Convert.ToDouble(gstValue);
                                                }

                                                // The item number is the rate's text with "00"
                                                // appended, plus one. Rate 18 gives "1800", so 1801.
                                                // Rate 2.5 gives "2.500", which is not an integer,
                                                // so TryParse leaves 0 and num becomes 1.
                                                string _tempnum = itemDetails1.rt.ToString();// for ex:2.5
                                                string _tempnum1 = "00";
                                                string _tempnum2 = _tempnum + _tempnum1;
                                                int intVal = 0;
                                                int.TryParse(_tempnum2, out intVal);
                                                int intVal1 = 1;
                                                int addVal = intVal + intVal1;
                                                item1.num = addVal;
                                                item1.itm_det = itemDetails1;

                                                inv1.itms.Add(item1);
                                            }
                                            b2b.inv.Add(inv1);
                                        }


                                    }
                                }
                            }
                            // The B2B is added even if none of its invoices were built, so every
                            // distinct GSTIN appears once.
                            lstb2b.Add(b2b);
                        }
                    }
                }
            }


            return lstb2b;
        }

        /// <summary>
        /// Builds one B2CL per distinct raw State value. The invoices inside are grouped by VS/VN
        /// in the same way as WriteDataForB2BJSON, and every row of an invoice becomes one item.
        /// </summary>
        private List<B2CL> WriteDataForB2CLJSON(string result, List<CommonMstData> compstatenamelist)
        {
            List<B2CL> lstb2cl = new List<B2CL>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xEle = XElement.Parse(result);
                if (xEle != null && xEle.HasElements)
                {
                    List<XElement> invoices1 = xEle.Elements("ReportData").ToList();
                    // Grouping is on the raw State text, so values that differ as text form
                    // separate groups.
                    List<string> lstStates = invoices1.Attributes("State").Select(x => x.Value).Distinct().ToList();
                    if (lstStates != null && lstStates.Count > 0)
                    {
                        foreach (string state in lstStates)
                        {
                            B2CL b2cl = new B2CL();

                            b2cl.inv = new List<Invoice>();

                            // pos starts as the raw state and is replaced by the state's Code when
                            // the id is found. Numeric ids of zero or less keep the raw text.
                            b2cl.pos = state;

                            if (!string.IsNullOrEmpty(state))
                            {
                                long id = 0;
                                if (long.TryParse(state, out id))
                                {
                                    if (id > 0)
                                    {
                                        List<CommonMstData> lst = new List<CommonMstData>();
                                        lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                        if (lst != null && lst.Count > 0)
                                        {
                                            b2cl.pos = lst[0].Code;
                                        }
                                        else
                                        {
                                            b2cl.pos = state;
                                        }
                                    }
                                }
                                else
                                {
                                    b2cl.pos = state;
                                }
                            }
                            // Every ReportData row must carry State, VS and VN, because their
                            // Value is read without a null check.
                            List<XElement> invoices = invoices1.Where(x => x.Attribute("State").Value.Equals(state)).ToList();

                            if (invoices != null && invoices.Count > 0)
                            {

                                var gstRows = invoices.GroupBy(x => new { VS = (string)x.Attribute("VS"), VN = (string)x.Attribute("VN") })
                                   .Select(group => group.First()).ToList();

                                if (gstRows != null && gstRows.Count > 0)
                                {
                                    for (int i = 0; i < gstRows.Count; i++)
                                    {
                                        List<XElement> _invoices = invoices.Where(x => x.Attribute("VS").Value.Equals(gstRows[i].Attribute("VS").Value)
                                        && x.Attribute("VN").Value.Equals(gstRows[i].Attribute("VN").Value)).ToList();

                                        if (_invoices != null && _invoices.Count > 0)
                                        {
                                            Invoice inv1 = new Invoice();

                                            inv1.itms = new List<Item>();

                                            // Invoice number, date and value are read from the
                                            // invoice's first row with the same formats as the B2B
                                            // section.
                                            inv1.inum = GetVoucherSeriesNoWithOutCharacter(_invoices[0].Attribute("VS").Value, Convert.ToInt32(_invoices[0].Attribute("VN").Value));

                                            DateTime dt = Convert.ToDateTime(_invoices[0].Attribute("InvoiceDate").Value);

                                            inv1.idt = dt.ToString("dd-MM-yyyy");

                                            inv1.val = Convert.ToDouble(_invoices[0].Attribute("BillValue").Value);



                                            for (int j = 0; j < _invoices.Count; j++)
                                            {
                                                Item item1 = new Item();
                                                item1.itm_det = new ItemDetails();

                                                ItemDetails itemDetails1 = new ItemDetails();

                                                itemDetails1.txval = Convert.ToDouble(_invoices[j].Attribute("TaxableValue").Value);

                                                itemDetails1.rt = Convert.ToDouble(_invoices[j].Attribute("GST").Value);

                                                itemDetails1.csamt = Convert.ToDouble(_invoices[j].Attribute("CessAmount").Value);
                                                decimal gstValue = (Convert.ToDecimal(itemDetails1.txval) * Convert.ToDecimal(itemDetails1.rt)) / 100;
                                                if (inv1.pos == compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.camt = Convert.ToDouble(gstValue / 2);
                                                    itemDetails1.samt = Convert.ToDouble(gstValue / 2);
                                                }
                                                else if (inv1.pos != compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.iamt = Convert.ToDouble(gstValue);
                                                }




                                                string _tempnum = itemDetails1.rt.ToString();// for ex:2.5
                                                string _tempnum1 = "00";
                                                string _tempnum2 = _tempnum + _tempnum1;
                                                int intVal = 0;
                                                int.TryParse(_tempnum2, out intVal);
                                                int intVal1 = 1;
                                                int addVal = intVal + intVal1;
                                                item1.num = addVal;
                                                item1.itm_det = itemDetails1;

                                                inv1.itms.Add(item1);
                                            }
                                            b2cl.inv.Add(inv1);
                                        }


                                    }
                                }
                            }
                            lstb2cl.Add(b2cl);
                        }
                    }
                }
            }


            return lstb2cl;
        }

        /// <summary>
        /// Writes the data for b2cs json.
        /// </summary>
        /// <param name="result">The result.</param>
        private List<B2CS> WriteDataForb2csJSON(string result, List<CommonMstData> compstatenamelist)
        {
            // Makes one B2CS entry per returned row. Rows are not grouped, so two rows with the
            // same rate and state stay separate entries.
            List<B2CS> lstB2cs = new List<B2CS>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xEle = XElement.Parse(result);
                if (xEle != null && xEle.HasElements)
                {
                    foreach (XElement xE in xEle.Elements())
                    {
                        B2CS b2cs = new B2CS();

                        if (xE.Attribute("GST") != null)
                        {
                            b2cs.rt = Convert.ToDouble(xE.Attribute("GST").Value);
                        }

                        if (xE.Attribute("Type") != null)
                        {
                            b2cs.typ = xE.Attribute("Type").Value;
                        }

                        if (xE.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(xE.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> lst = new List<CommonMstData>();
                                    lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (lst != null && lst.Count > 0)
                                    {
                                        b2cs.pos = lst[0].Code;
                                    }
                                    else
                                    {
                                        b2cs.pos = xE.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                b2cs.pos = xE.Attribute("State").Value;
                            }
                        }

                        if (xE.Attribute("TaxableValue") != null)
                        {
                            b2cs.txval = Convert.ToDouble(xE.Attribute("TaxableValue").Value);
                        }

                        if (xE.Attribute("CessAmount") != null)
                        {
                            b2cs.csamt = Convert.ToDouble(xE.Attribute("CessAmount").Value);
                        }

                        // sply_ty is INTRA when pos equals the company's state code and INTER in
                        // every other case.
                        if (b2cs.pos == compstatenamelist[0].Code)
                        {
                            b2cs.sply_ty = "INTRA";

                        }
                        else if (b2cs.pos != compstatenamelist[0].Code)
                        {
                            b2cs.sply_ty = "INTER";
                        }
                        else
                        {
                            b2cs.sply_ty = "";
                        }
                        // Uses the same tax rule as the invoice items. Taxable value 500 at rate
                        // 12 gives 60: 30 to camt and 30 to samt within the state, or 60 to iamt
                        // otherwise.
                        decimal gstValue = (Convert.ToDecimal(b2cs.txval) * Convert.ToDecimal(b2cs.rt)) / 100;
                        if (b2cs.pos == compstatenamelist[0].Code)
                        {
                            b2cs.camt = Convert.ToDouble(gstValue / 2);
                            b2cs.samt = Convert.ToDouble(gstValue / 2);
                        }
                        else if (b2cs.pos != compstatenamelist[0].Code)
                        {
                            b2cs.iamt = Convert.ToDouble(gstValue);
                        }

                        lstB2cs.Add(b2cs);
                    }
                }
            }


            return lstB2cs;
        }

        /// <summary>
        /// Builds one CreditNote per distinct GSTNo, with one note per VS/VN pair and one item per
        /// row. The note's type, reverse charge and supply type come from the pair's first row.
        /// </summary>
        private List<CreditNote> WriteDataForCDNRJSON(string result, List<CommonMstData> compstatenamelist)
        {
            List<CreditNote> lstcdnr = new List<CreditNote>();

            if (!string.IsNullOrEmpty(result))
            {
                XElement xEle = XElement.Parse(result);
                if (xEle != null && xEle.HasElements)
                {
                    List<XElement> invoices1 = xEle.Elements("ReportData").ToList();
                    List<string> lstGST = invoices1.Attributes("GSTNo").Select(x => x.Value).Distinct().ToList();
                    if (lstGST != null && lstGST.Count > 0)
                    {
                        foreach (string gstno in lstGST)
                        {
                            CreditNote cdnr = new CreditNote();

                            cdnr.nt = new List<Note>();

                            cdnr.ctin = gstno;
                            List<XElement> invoices = invoices1.Where(x => x.Attribute("GSTNo").Value.Equals(gstno)).ToList();

                            if (invoices != null && invoices.Count > 0)
                            {

                                var gstRows = invoices.GroupBy(x => new { VS = (string)x.Attribute("VS"), VN = (string)x.Attribute("VN") })
                                   .Select(group => group.First()).ToList();

                                if (gstRows != null && gstRows.Count > 0)
                                {
                                    for (int i = 0; i < gstRows.Count; i++)
                                    {
                                        List<XElement> _invoices = invoices.Where(x => x.Attribute("VS").Value.Equals(gstRows[i].Attribute("VS").Value)
                                        && x.Attribute("VN").Value.Equals(gstRows[i].Attribute("VN").Value)).ToList();

                                        if (_invoices != null && _invoices.Count > 0)
                                        {
                                            Note nt1 = new Note();

                                            nt1.itms = new List<Item>();

                                            nt1.nt_num = GetVoucherSeriesNoWithOutCharacter(_invoices[0].Attribute("VS").Value, Convert.ToInt32(_invoices[0].Attribute("VN").Value));

                                            DateTime dt = Convert.ToDateTime(_invoices[0].Attribute("InvoiceDate").Value);

                                            nt1.nt_dt = dt.ToString("dd-MM-yyyy");

                                            // DocumentType, ReverseCharge and NoteSupplyType are
                                            // read without null checks, so the first row of each
                                            // note must carry them.
                                            nt1.ntty = _invoices[0].Attribute("DocumentType").Value;

                                            nt1.val = Convert.ToDouble(_invoices[0].Attribute("BillValue").Value);

                                            if (_invoices[0].Attribute("State") != null)
                                            {
                                                long id = 0;
                                                if (long.TryParse(_invoices[0].Attribute("State").Value, out id))
                                                {
                                                    if (id > 0)
                                                    {
                                                        List<CommonMstData> lst = new List<CommonMstData>();
                                                        lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                                        if (lst != null && lst.Count > 0)
                                                        {
                                                            nt1.pos = lst[0].Code;
                                                        }
                                                        else
                                                        {
                                                            nt1.pos = _invoices[0].Attribute("State").Value;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    nt1.pos = _invoices[0].Attribute("State").Value;
                                                }

                                            }

                                            nt1.rchrg = _invoices[0].Attribute("ReverseCharge").Value;

                                            // The note's inv_typ is filled from NoteSupplyType,
                                            // which is the same attribute the CDNR sheet writes in
                                            // its own column.
                                            nt1.inv_typ = _invoices[0].Attribute("NoteSupplyType").Value;

                                            for (int j = 0; j < _invoices.Count; j++)
                                            {
                                                Item item1 = new Item();
                                                item1.itm_det = new ItemDetails();

                                                ItemDetails itemDetails1 = new ItemDetails();

                                                itemDetails1.txval = Convert.ToDouble(_invoices[j].Attribute("TaxableValue").Value);

                                                itemDetails1.rt = Convert.ToDouble(_invoices[j].Attribute("GST").Value);

                                                itemDetails1.csamt = Convert.ToDouble(_invoices[j].Attribute("CessAmount").Value);
                                                decimal gstValue = (Convert.ToDecimal(itemDetails1.txval) * Convert.ToDecimal(itemDetails1.rt)) / 100;
                                                if (nt1.pos == compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.camt = Convert.ToDouble(gstValue / 2);
                                                    itemDetails1.samt = Convert.ToDouble(gstValue / 2);
                                                }
                                                else if (nt1.pos != compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.iamt = Convert.ToDouble(gstValue);
                                                }




                                                string _tempnum = itemDetails1.rt.ToString();// for ex:2.5
                                                string _tempnum1 = "00";
                                                string _tempnum2 = _tempnum + _tempnum1;
                                                int intVal = 0;
                                                int.TryParse(_tempnum2, out intVal);
                                                int intVal1 = 1;
                                                int addVal = intVal + intVal1;
                                                item1.num = addVal;
                                                item1.itm_det = itemDetails1;

                                                nt1.itms.Add(item1);
                                            }
                                            cdnr.nt.Add(nt1);
                                        }


                                    }
                                }
                            }
                            lstcdnr.Add(cdnr);
                        }
                    }
                }
            }


            return lstcdnr;
        }

        /// <summary>
        /// Builds CreditNote groups for unregistered recipients, keyed by distinct raw State
        /// instead of GSTIN. Inside each group the notes and items are built as in
        /// WriteDataForCDNRJSON.
        /// </summary>
        private List<CreditNote> WriteDataForCDNURJSON(string result, List<CommonMstData> compstatenamelist)
        {
            List<CreditNote> lstcdnr = new List<CreditNote>();

            if (!string.IsNullOrEmpty(result))
            {
                XElement xEle = XElement.Parse(result);
                if (xEle != null && xEle.HasElements)
                {
                    List<XElement> invoices1 = xEle.Elements("ReportData").ToList();
                    // The list holds State values despite its name, so each state forms one
                    // CreditNote group.
                    List<string> lstGST = invoices1.Attributes("State").Select(x => x.Value).Distinct().ToList();
                    if (lstGST != null && lstGST.Count > 0)
                    {
                        foreach (string gstno in lstGST)
                        {
                            CreditNote cdnr = new CreditNote();

                            cdnr.nt = new List<Note>();

                            // ctin is set to an empty string, not null. NullValueHandling.Ignore
                            // does not drop an empty string, so it is serialized.
                            cdnr.ctin = "";
                            List<XElement> invoices = invoices1.Where(x => x.Attribute("State").Value.Equals(gstno)).ToList();

                            if (invoices != null && invoices.Count > 0)
                            {

                                var gstRows = invoices.GroupBy(x => new { VS = (string)x.Attribute("VS"), VN = (string)x.Attribute("VN") })
                                   .Select(group => group.First()).ToList();

                                if (gstRows != null && gstRows.Count > 0)
                                {
                                    for (int i = 0; i < gstRows.Count; i++)
                                    {
                                        List<XElement> _invoices = invoices.Where(x => x.Attribute("VS").Value.Equals(gstRows[i].Attribute("VS").Value)
                                        && x.Attribute("VN").Value.Equals(gstRows[i].Attribute("VN").Value)).ToList();

                                        if (_invoices != null && _invoices.Count > 0)
                                        {
                                            Note nt1 = new Note();

                                            nt1.itms = new List<Item>();

                                            // The note number is InvoiceNo as returned, matching
                                            // the CDNUR sheet, and it is not built from VS and VN.
                                            nt1.nt_num = _invoices[0].Attribute("InvoiceNo").Value;

                                            DateTime dt = Convert.ToDateTime(_invoices[0].Attribute("InvoiceDate").Value);

                                            nt1.nt_dt = dt.ToString("dd-MM-yyyy");

                                            nt1.ntty = _invoices[0].Attribute("DocumentType").Value;

                                            nt1.val = Convert.ToDouble(_invoices[0].Attribute("BillValue").Value);

                                            if (_invoices[0].Attribute("State") != null)
                                            {
                                                long id = 0;
                                                if (long.TryParse(_invoices[0].Attribute("State").Value, out id))
                                                {
                                                    if (id > 0)
                                                    {
                                                        List<CommonMstData> lst = new List<CommonMstData>();
                                                        lst = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                                        if (lst != null && lst.Count > 0)
                                                        {
                                                            nt1.pos = lst[0].Code;
                                                        }
                                                        else
                                                        {
                                                            nt1.pos = _invoices[0].Attribute("State").Value;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    nt1.pos = _invoices[0].Attribute("State").Value;
                                                }

                                            }

                                            // inv_typ comes from URType, which the CDNUR sheet
                                            // writes in its first column.
                                            nt1.inv_typ = _invoices[0].Attribute("URType").Value;


                                            for (int j = 0; j < _invoices.Count; j++)
                                            {
                                                Item item1 = new Item();
                                                item1.itm_det = new ItemDetails();

                                                ItemDetails itemDetails1 = new ItemDetails();

                                                itemDetails1.txval = Convert.ToDouble(_invoices[j].Attribute("TaxableValue").Value);

                                                itemDetails1.rt = Convert.ToDouble(_invoices[j].Attribute("GST").Value);

                                                itemDetails1.csamt = Convert.ToDouble(_invoices[j].Attribute("CessAmount").Value);
                                                decimal gstValue = (Convert.ToDecimal(itemDetails1.txval) * Convert.ToDecimal(itemDetails1.rt)) / 100;
                                                if (nt1.pos == compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.camt = Convert.ToDouble(gstValue / 2);
                                                    itemDetails1.samt = Convert.ToDouble(gstValue / 2);
                                                }
                                                else if (nt1.pos != compstatenamelist[0].Code)
                                                {
                                                    itemDetails1.iamt = Convert.ToDouble(gstValue);
                                                }



                                                string _tempnum = itemDetails1.rt.ToString();// for ex:2.5
                                                string _tempnum1 = "00";
                                                string _tempnum2 = _tempnum + _tempnum1;
                                                int intVal = 0;
                                                int.TryParse(_tempnum2, out intVal);
                                                int intVal1 = 1;
                                                int addVal = intVal + intVal1;
                                                item1.num = addVal;
                                                item1.itm_det = itemDetails1;

                                                nt1.itms.Add(item1);
                                            }
                                            cdnr.nt.Add(nt1);
                                        }


                                    }
                                }
                            }
                            lstcdnr.Add(cdnr);
                        }
                    }
                }
            }


            return lstcdnr;
        }      

        /// <summary>
        /// Writes the data for HSN json.
        /// </summary>
        /// <param name="result">The result.</param>
        private List<HsnData> WriteDataForHSNJSON(string result)
        {
            // Parses the result and passes every child element to the list overload. An empty
            // result gives an empty list, so hsn_b2b or hsn_b2c is then an empty array rather than
            // missing.
            List<HsnData> lstHSNData = new List<HsnData>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    List<XElement> lstXEle = new List<XElement>();
                    foreach (XElement xE in xele.Elements())
                    {
                        lstXEle.Add(xE);
                    }

                    // All rows go into one list, because the JSON has no 1,995-row cap like the
                    // Excel sheet.
                    lstHSNData.AddRange(WriteDataForHSNJSON(lstXEle));
                }
            }
            return lstHSNData;
        }

        /// <summary>
        /// Writes the data for HSN json.
        /// </summary>
        /// <param name="xeleList">The xele list.</param>
        /// <returns></returns>
        private List<HsnData> WriteDataForHSNJSON(List<XElement> xeleList)
        {

            // Makes one HsnData per element. Numeric attributes must parse as double or Convert
            // throws and the caller returns no JSON.
            List<HsnData> hsnDataList = new List<HsnData>();
            int count = 0;
            foreach (XElement xE in xeleList)
            {
                HsnData hsnData = new HsnData();
                count += 1;
                // num counts from 1 within this list, so hsn_b2b and hsn_b2c each start their own
                // numbering at 1.
                hsnData.num = count;
                if (xE.Attribute("HSN") != null)
                {
                    // The HSN code is written as returned, without the apostrophe used in the
                    // Excel sheet.
                    hsnData.hsn_sc = xE.Attribute("HSN").Value;

                }

                if (xE.Attribute("Description") != null)
                {
                    hsnData.desc = xE.Attribute("Description").Value;

                }

                if (xE.Attribute("Unit") != null)
                {
                    hsnData.uqc = xE.Attribute("Unit").Value;

                }

                if (xE.Attribute("TotalQty") != null)
                {
                    hsnData.qty = Convert.ToDouble(xE.Attribute("TotalQty").Value);
                }




                if (xE.Attribute("GST") != null)
                {
                    hsnData.rt = Convert.ToDouble(xE.Attribute("GST").Value);
                }

                if (xE.Attribute("TaxableValue") != null)
                {
                    hsnData.txval = Convert.ToDouble(xE.Attribute("TaxableValue").Value);
                }

                if (xE.Attribute("IGST") != null)
                {
                    hsnData.iamt = Convert.ToDouble(xE.Attribute("IGST").Value);
                }

                if (xE.Attribute("CGST") != null)
                {
                    hsnData.camt = Convert.ToDouble(xE.Attribute("CGST").Value);
                }

                if (xE.Attribute("SGST") != null)
                {
                    hsnData.samt = Convert.ToDouble(xE.Attribute("SGST").Value);
                }

                if (xE.Attribute("CessAmount") != null)
                {
                    hsnData.csamt = Convert.ToDouble(xE.Attribute("CessAmount").Value);
                }
                hsnDataList.Add(hsnData);
            }
            return hsnDataList;
        }

        private Nil WriteDataForEXEMPJSON(string result)
        {
            // Maps the returned rows to nil-rated entries by position. The first four rows get the
            // supply types in the order shown below, and AssVal becomes nil_amt.
            Nil nil = new Nil();
            nil.inv = new List<NilInvoice>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    int count = 0;
                    foreach (XElement xE in xele.Elements())
                    {
                        NilInvoice nilInc = new NilInvoice();
                        count += 1;
                        // The row order from the procedure fixes the supply type: the first row is
                        // INTRB2B, the second INTRAB2B, the third INTRB2C and the fourth INTRAB2C.
                        // A fifth or later row gets no sply_ty.
                        if (count == 1)
                        {
                            nilInc.sply_ty = "INTRB2B";
                        }
                        if (count == 2)
                        {
                            nilInc.sply_ty = "INTRAB2B";
                        }
                        if (count == 3)
                        {
                            nilInc.sply_ty = "INTRB2C";
                        }
                        if (count == 4)
                        {
                            nilInc.sply_ty = "INTRAB2C";
                        }
                        if (xE.Attribute("AssVal") != null)
                        {
                            // AssVal must parse as double. A missing AssVal leaves nil_amt unset.
                            nilInc.nil_amt = Convert.ToDouble(xE.Attribute("AssVal").Value);
                        }
                        nilInc.ngsup_amt = 0;
                        nil.inv.Add(nilInc);
                    }
                }
            }
            return nil;
        }

        private DocIssue WriteDataForDocsJSON(string result)
        {
            // Makes one DocumentDetail per InvoicesData element, each holding exactly one Document
            // with its number range and counts.
            DocIssue docIssue = new DocIssue();

            docIssue.doc_det = new List<DocumentDetail>();

            if (!string.IsNullOrEmpty(result))
            {
                XElement xele = XElement.Parse(result);
                if (xele != null && xele.HasElements)
                {
                    int count = 0;
                    foreach (XElement xE in xele.Elements("InvoicesData"))
                    {
                        DocumentDetail documentDetail = new DocumentDetail();

                        documentDetail.docs = new List<Document>();
                        if (xE.Attribute("MenuItemName") != null)
                        {
                            // doc_num goes up only for rows that have MenuItemName, so a row
                            // without it keeps doc_num and doc_typ unset and does not shift later
                            // numbers.
                            count += 1;
                            documentDetail.doc_num = count;
                            documentDetail.doc_typ = xE.Attribute("MenuItemName").Value;                            
                        }

                        Document document = new Document();
                        // num is set to 1 only when VS, StartVN and EndVN are all present. from is
                        // formatted with or without voucherChar following IsRS, as on the Docs
                        // sheet.
                        if (xE.Attribute("VS") != null && xE.Attribute("StartVN") != null && xE.Attribute("EndVN") != null)
                        {
                            document.num = 1;
                            if (_headerData.IsRS == 1)
                            {
                                document.from = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("StartVN").Value));
                            }
                            else
                            {
                                document.from = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("StartVN").Value));

                            }

                           
                        }

                        // to needs only VS and EndVN, so it can be filled even when from was not.
                        if (xE.Attribute("VS") != null && xE.Attribute("EndVN") != null)
                        {
                            if (_headerData.IsRS == 1)
                            {
                                document.to = GetVoucherSeriesNoWithOutCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("EndVN").Value));
                            }
                            else
                            {
                                document.to = GetVoucherSeriesNoWithCharacter(xE.Attribute("VS").Value, Convert.ToInt32(xE.Attribute("EndVN").Value));

                            }

                           
                        }

                        if (xE.Attribute("InvCount") != null)
                        {
                            document.totnum = Convert.ToInt32(xE.Attribute("InvCount").Value);
                            
                        }

                        if (xE.Attribute("CancelInvCount") != null)
                        {
                            document.cancel = Convert.ToInt32(xE.Attribute("CancelInvCount").Value);                            
                        }
                        // Net issued is the total minus the cancelled count. For example 120
                        // issued with 3 cancelled gives 117, and a missing count counts as the
                        // field's default.
                        document.net_issue = document.totnum - document.cancel;
                        documentDetail.docs.Add(document);
                        docIssue.doc_det.Add(documentDetail);
                    }
                }
            }

            return docIssue;
        }
    }
}
