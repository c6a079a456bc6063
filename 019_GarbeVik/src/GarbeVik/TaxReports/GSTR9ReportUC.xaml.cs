/*
 * A WPF control that fills an embedded .xlsm template with report data and shows it in an
 * on-screen spreadsheet control. GSTR9ViewButtonProcess copies the template to a temp file, opens
 * it through Excel interop, and fills five named worksheets. It fills them from XML that one
 * stored procedure returns for each sheet, then saves the file and loads it into the control. The
 * View button stops there, while the Generate button also saves a timestamped copy under
 * ExportFiles, then opens that folder and refreshes the report list. Excel work runs on a
 * background task, and progress updates and the worksheet fill are marshalled to the UI thread
 * through the Dispatcher.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// Interaction logic for GSTR9ReportUC.xaml
    /// </summary>
    public partial class GSTR9ReportUC : UserControl, IDisposable
    {
        /// <summary>
        /// Bound as the DataContext of wpHeader, so the date range the user edits is read when each
        /// query is built.
        /// </summary>
        private readonly TaxReportData _headerData;
        /// <summary>
        /// Shows the error and information messages raised by the export flow.
        /// </summary>
        private readonly MSGHelper _msgh;
        private readonly DataConnHelper dch;
        /// <summary>
        /// Supplies the MenuItemId passed to RefreshReports after an export and on the Refresh
        /// button.
        /// </summary>
        private readonly LandevelMenuItemData _fmData;
        /// <summary>
        /// Supplies the Excel application instance, opens the export folder and refreshes the
        /// report list.
        /// </summary>
        private readonly TaxReportsHelper _trh;

        /// <summary>
        /// The header object must be assigned to wpHeader before the user can enter dates, because
        /// every query reads its FromDateAsString and ToDateAsString.
        /// </summary>
        public GSTR9ReportUC(LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _fmData = fmData;
            _headerData = new TaxReportData();
            dch = new DataConnHelper();
            this.wpHeader.DataContext = _headerData;
        }

        /// <summary>
        /// Empty name and path select the branch that shows the report without saving a copy.
        /// </summary>
        private void BtnView_Click(object sender, RoutedEventArgs e)
        { 
            GSTR9ViewButtonProcess(string.Empty, string.Empty);
        }

        /// <summary>
        /// Touches UI controls, so every call from the background task goes through
        /// Dispatcher.Invoke; for example, 30 sets the bar to 30 and the text to "30%".
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            myProgressBar.ToolTip = string.Format("{0}%", myProgressBar.Value);
        }

        /// <summary>
        /// Being async void, callers cannot await it. An exception thrown inside Task.Run
        /// resurfaces at the await and is caught below, on the UI thread. The report is exported
        /// only when both arguments are non-empty; otherwise it is only viewed.
        /// </summary>
        public async void GSTR9ViewButtonProcess(string fileNameWithExtension, string defaultPath)
        {
            // The template is shipped as a WPF resource inside GarbeVik, so its build action
            // must keep it reachable through this pack URI. Renaming it means changing this string
            // too.
            string resourceFileName = "GSTR9.xlsm";
            // Shown before the await so the bar stays visible while the background task runs.
            spPrograssBar.Visibility = Visibility.Visible;

            bool isExported = false;
            try
            {
                await Task.Run(() =>
                {
                    // The resource stream stays open for the whole Excel sequence and is disposed
                    // only when the task body ends.
                    using (Stream stream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GarbeVik;component/TaxReports/HelperFiles/" + resourceFileName)).Stream)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(10);
                        });

                        Microsoft.Office.Interop.Excel.Application excelApp = _trh.GetExcelApplication();

                        //Create Temporary File
                        string tempFilePath = Path.GetTempFileName();
                        using (FileStream streamFile = File.Create(tempFilePath))
                        {
                            // Rewinds the resource stream so CopyTo writes the whole template into
                            // the temp file.
                            stream.Seek(0, SeekOrigin.Begin);
                            stream.CopyTo(streamFile);
                        }

                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(20);
                        });

                        // Missing.Value leaves every optional Open parameter at Excel's default.
                        Workbook excelWorkbook = excelApp.Workbooks.Open(tempFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(30);
                        });

                        // The fill runs inside Dispatcher.Invoke, so the UI thread is held while
                        // all sheet queries and writes run.
                        this.Dispatcher.Invoke(() =>
                        {
                            excelWorkbook = ViewReportData(excelWorkbook);
                            SetPrograssbarValue(60);
                        });

                        // Writes the filled values into the temp file; without this the control
                        // would load the blank template.
                        excelWorkbook.Save();

                        this.Dispatcher.Invoke(() =>
                        {
                            // The format is passed explicitly because the path from
                            // Path.GetTempFileName ends in .tmp, not .xlsm.
                            ssctrl.LoadDocument(tempFilePath, DevExpress.Spreadsheet.DocumentFormat.Xlsm);
                            SetPrograssbarValue(70);
                        });

                            if (!string.IsNullOrEmpty(fileNameWithExtension) && !string.IsNullOrEmpty(defaultPath))
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(80);
                                });
                                // Saves a copy under the chosen folder with exclusive access;
                                // after SaveAs the open workbook refers to this new file.
                                excelWorkbook.SaveAs(Path.Combine(defaultPath, fileNameWithExtension), Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value,Missing.Value,
                                XlSaveAsAccessMode.xlExclusive, Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                                // isExported is set before Close and Quit, so a failure after
                                // SaveAs shows the error and still reports success.
                                isExported = true;
                              
                                // Close(true) saves any pending changes to the exported file,
                                // which is the workbook's path after SaveAs.
                                excelWorkbook.Close(true, Missing.Value, Missing.Value);
                                this.Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(100);
                                });
                                excelApp.Quit();
                                // Deleted only after Close and Quit, once Excel no longer has the
                                // temp file open.
                                File.Delete(tempFilePath);
                            }
                            else
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(100);
                                });
                                // Closes without saving because the fill was already saved to the
                                // temp file above.
                                excelWorkbook.Close(false, Missing.Value, Missing.Value);
                                excelApp.Quit();
                                File.Delete(tempFilePath);
                            }
                    }
                });
            }
            catch (Exception ex)
            {
                // Runs after the await on the UI thread, so the message box can be shown directly.
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            // Any failure is reported as an error message and the progress bar is hidden.
            spPrograssBar.Visibility = Visibility.Collapsed;
            // Set only in the export branch, so viewing never opens the folder or refreshes the
            // list.
            if (isExported)
            {
                _msgh.MessageBox(MessageType.Information, "Report Exported Successfully.");
                _trh.OpenFileSavedFolder(defaultPath);
                _trh.RefreshReports(_fmData.MenuItemId);
            }
        }

      

        /// <summary>
        /// Matches each worksheet name case-insensitively and exactly, and sheets with other names
        /// are left as they are. Each match runs one query and passes a column count of 7, 1, 4 or
        /// 14 to its writer. The catch sits outside the loop, so a failed query or write stops the
        /// remaining sheets, and the partly filled workbook is still returned and saved.
        /// </summary>
        private Workbook ViewReportData(Workbook workbook)
        {
            var fromDate = _headerData.FromDate;
            var toDate = _headerData.ToDate;
            try
            {
                
                foreach (Worksheet item in workbook.Worksheets)
                {
                    //4
                    if (item.Name.ToLower() == "4 outward")
                    {
                        string purchaseResult = GetPurchaseDataFromDataBase(1);
                        WriteDataFor4Outword(purchaseResult, item, 7);
                    }
                    //5
                    else if (item.Name.ToLower() == "5 outward")
                    {
                        string purchaseResult = GetPurchaseDataFromDataBase(2);
                        WriteDataFor5Outword(purchaseResult, item, 1);
                    }
                    //6
                    else if (item.Name.ToLower() == "6 itc availed")
                    {
                        string purchaseResult = GetPurchaseDataFromDataBase(3);
                        WriteDataFor6ITCAvailed(purchaseResult, item, 4);
                    }
                    //17
                    else if (item.Name.ToLower() == "17 hsn outward")
                    {
                        // Sheets 17 and 18 share one writer and layout; only the query type
                        // differs.
                        string hsnResult = GetPurchaseDataFromDataBase(5);
                        WriteDataForHSN(hsnResult, item, 14);
                    }
                    //18
                    else if (item.Name.ToLower() == "18 hsn inward")
                    {
                        string hsnResult = GetPurchaseDataFromDataBase(6);
                        WriteDataForHSN(hsnResult, item, 14);
                    }
                }
            }
            catch (System.Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }

            return workbook;
        }
        //Get Data from Data Base
        private string GetPurchaseDataFromDataBase(int type)
        {
            string xml = string.Empty;
            XElement xmlReportData = new XElement("ReportData");
            xmlReportData.Add(new XAttribute("FromDate", _headerData.FromDateAsString));
            xmlReportData.Add(new XAttribute("ToDate", _headerData.ToDateAsString));

            // The ids come in sets: plain registers, then the CompositionScheme, UT,
            // imports/exports and advance variants, each placed under the element name for its
            // direction.
            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegister))));
            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegisterReverse))));
            xmlReportData.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturn))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegister))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegisterReverse))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesReturn))));

            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegisterReverseCompositionScheme))));
            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegisterCompositionScheme))));
            xmlReportData.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturnCompositionScheme))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegisterReverseCompositionScheme))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegisterCompositionScheme))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesReturnCompositionScheme))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesReturnReverseCompositionScheme))));

            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegisterReverseUT))));
            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseRegisterUT))));
            xmlReportData.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturnUT))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegisterReverseUT))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesRegisterUT))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesReturnUT))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesReturnReverseUT))));

            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ImportsInvoice))));
            xmlReportData.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ImportsInvoiceReturn))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ExportsInvoice))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ExportsInvoiceReturn))));

            xmlReportData.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AdvanceAdjustment))));
            xmlReportData.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.AdvanceAdjustmentReturn))));
            xmlReportData.Add(new XElement("SalesData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesAdvanceReversal))));
            xmlReportData.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.SalesAdvanceReversalReturn))));


            if (type == 1)
            {
                xml = dch.GetResultFromDataBase(OldSPNames.GSTR9SP.ToString(), xmlReportData, "Get4OutwardData");

            }
            else if (type == 2)
            {
                xml = dch.GetResultFromDataBase(OldSPNames.GSTR9SP.ToString(), xmlReportData, "Get5OutwardData");

            }
            else if (type == 3)
            {
                xml = dch.GetResultFromDataBase(OldSPNames.GSTR9SP.ToString(), xmlReportData, "Get6ITCAvailedData");

            }
            else if (type == 5)
            {
                xml = dch.GetResultFromDataBase(OldSPNames.GSTR9SP.ToString(), xmlReportData, OldTransTypes.HSN_Summary_Outward.ToString());

            }
            else if (type == 6)
            {
                xml = dch.GetResultFromDataBase(OldSPNames.GSTR9SP.ToString(), xmlReportData, OldTransTypes.HSN_Summary_Inward.ToString());

            }
            return xml;
        }

        //write Data for 4 Outword
        private void WriteDataFor4Outword(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement reader = XElement.Parse(result);
                if (reader != null && reader.HasElements)
                {

                    int rowCount = 2; //Currently we fiexd only two rows
                    // Two rows by columnCount (7 here), matching the fixed block size.
                    object[,] values = new object[rowCount, columnCount];

                    int slNo = 0;
                    foreach (XElement item in reader.Elements())
                    {
                        int count = 0;
                        //write data for each 2 rows
                        if (slNo == 2)
                        {
                            AddExcelRows(rowCount, columnCount, values, _sheet, "F", 7);
                            values = new object[rowCount, columnCount];
                            slNo = 0;
                        }

                        if (item.Attribute("TaxableValue") != null)
                        {
                            values[slNo, count] = item.Attribute("TaxableValue").Value;
                            count++;
                        }
                        if (item.Attribute("CGST") != null)
                        {
                            values[slNo, count] = item.Attribute("CGST").Value;
                            count++;
                        }
                        if (item.Attribute("SGST") != null)
                        {
                            values[slNo, count] = item.Attribute("SGST").Value;
                            count++;
                        }
                        if (item.Attribute("IGST") != null)
                        {
                            values[slNo, count] = item.Attribute("IGST").Value;
                            count++;
                        }
                        if (item.Attribute("CessAmount") != null)
                        {
                            values[slNo, count] = item.Attribute("CessAmount").Value;
                            count++;
                        }
                        slNo++;
                    }
                    //write the last row
                    AddExcelRows(rowCount, columnCount, values, _sheet, "F", 15);
                }
            }
        }

        //write Data for 5 Outword
        private void WriteDataFor5Outword(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement reader = XElement.Parse(result);
                if (reader != null && reader.HasElements)
                {
                    // The array is sized to the element count, so every row fits and one write
                    // covers them all.
                    int rowCount = reader.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];

                    int slNo = 0;
                    foreach (XElement item in reader.Elements())
                    {
                        int count = 0;
                        // Only TaxableValue is read, so each element fills one cell down from D11,
                        // for example 3 elements fill D11:D13.
                        if (item.Attribute("TaxableValue") != null)
                        {
                            values[slNo, count] = item.Attribute("TaxableValue").Value;
                            count++;
                        }
                        slNo++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "D", 11);
                }
            }
        }

        //write Data for 6 ITC Available
        private void WriteDataFor6ITCAvailed(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement reader = XElement.Parse(result);
                if (reader != null && reader.HasElements)
                {
                    int rowCount = reader.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];

                    int slNo = 0;
                    foreach (XElement item in reader.Elements())
                    {
                        int count = 0;
                        // Read in the order CGST, SGST, IGST and Cess into four columns starting
                        // at E26; this sheet uses the attribute name Cess, not CessAmount.
                        if (item.Attribute("CGST") != null)
                        {
                            values[slNo, count] = item.Attribute("CGST").Value;
                            count++;
                        }
                        if (item.Attribute("SGST") != null)
                        {
                            values[slNo, count] = item.Attribute("SGST").Value;
                            count++;
                        }
                        if (item.Attribute("IGST") != null)
                        {
                            values[slNo, count] = item.Attribute("IGST").Value;
                            count++;
                        }
                        if (item.Attribute("Cess") != null)
                        {
                            values[slNo, count] = item.Attribute("Cess").Value;
                            count++;
                        }
                        slNo++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "E", 26);
                }
            }
        }

        //write Data for HSN 17&18
        private void WriteDataForHSN(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement reader = XElement.Parse(result);
                if (reader != null && reader.HasElements)
                {
                    int rowCount = reader.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];

                    int slNo = 0;
                    foreach (XElement item in reader.Elements())
                    {
                        int count = 0;
                        if (item.Attribute("HSN") != null)
                        {
                            values[slNo, count] = item.Attribute("HSN").Value;
                            count++;
                        }

                        if (item.Attribute("Description") != null)
                        {
                            values[slNo, count] = item.Attribute("Description").Value;
                            count++;
                        }
                        if (item.Attribute("Unit") != null)
                        {
                            values[slNo, count] = item.Attribute("Unit").Value;
                            count++;
                        }
                        if (item.Attribute("TotalQty") != null)
                        {
                            values[slNo, count] = item.Attribute("TotalQty").Value;
                            count++;
                        }
                        if (item.Attribute("TaxableValue") != null)
                        {
                            values[slNo, count] = item.Attribute("TaxableValue").Value;
                            count++;
                        }
                        if (item.Attribute("ConcessionalRate") != null)
                        {
                            values[slNo, count] = item.Attribute("ConcessionalRate").Value;
                            count++;
                        }
                        if (item.Attribute("GST") != null)
                        {
                            values[slNo, count] = item.Attribute("GST").Value;
                            count++;
                        }

                        if (item.Attribute("IGST") != null)
                        {
                            values[slNo, count] = item.Attribute("IGST").Value;
                            count++;
                        }
                        if (item.Attribute("CGST") != null)
                        {
                            values[slNo, count] = item.Attribute("CGST").Value;
                            count++;
                        }
                        if (item.Attribute("SGST") != null)
                        {
                            values[slNo, count] = item.Attribute("SGST").Value;
                            count++;
                        }
                        if (item.Attribute("CessAmount") != null)
                        {
                            values[slNo, count] = item.Attribute("CessAmount").Value;
                            count++;
                        }
                        if (item.Attribute("Action") != null)
                        {
                            values[slNo, count] = item.Attribute("Action").Value;
                            count++;
                        }
                        slNo++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "B", 6);
                }
            }
        }

        //method for fill data to cell
        private void AddExcelRows(int rowCount, int colCount, object values, Microsoft.Office.Interop.Excel._Worksheet _sheet, string _startRowName, int _sartRowNo)
        {
            // Joins the column letter and row number, for example "F" and 7 give "F7". Resize then
            // grows the range to rowCount by colCount, so "E", 26 with 3 rows and 4 columns
            // becomes E26:H28. Assigning the 2-D array fills the whole block in one call, with
            // null entries written as empty cells.
            string rowNumber = string.Concat(_startRowName, _sartRowNo.ToString());

            // fill v_values to this range
            _sheet.Range[rowNumber, System.Reflection.Missing.Value].Resize[rowCount, colCount].Value = values;
        }

        private void BtnGenerate_Click(object sender, RoutedEventArgs e)
        {

            // The export folder sits under the application base directory and is created on first
            // use.
            string path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
            DirectoryInfo di = new DirectoryInfo(path);
			string fnfp = path + "\\";
			string fileName = "";
			// Date and time parts are not zero-padded, so hour 9, minute 7 and second 3 become
			// "(9.7.3)", and a new second gives a new name on each click.
			fileName = "GSTR9" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-"
				+ DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";
			if (!di.Exists)
			{
				di.Create();
			}
			string extension = ".xlsm";
			string fileNameWithExtension = string.Format(fileName + extension);
			if (!string.IsNullOrEmpty(fileNameWithExtension))
            {
                GSTR9ViewButtonProcess(fileNameWithExtension, fnfp);
            }
        }

      

        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refreshes the report list for this menu item without rebuilding the workbook.
            _trh.RefreshReports(_fmData.MenuItemId);
        }

        public void Dispose()
        {
        }
    }
}
