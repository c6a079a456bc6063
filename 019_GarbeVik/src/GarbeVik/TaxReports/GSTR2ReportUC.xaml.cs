/*
 * Fills a bundled GSTR2 Excel template with purchase data for the chosen months and year, shows
 * the result in a DevExpress spreadsheet control, and can also save a copy to an ExportFiles
 * folder. The View and Generate buttons both call GSTR2ViewButtonProcess, which copies the
 * template to a temp file and opens it through Excel interop on a background task, passing
 * progress updates and the sheet filling back to the dispatcher. ViewReportData goes through the
 * workbook's sheets and, for each known sheet name, gets an XML result from
 * GetPurchaseDataFromDataBase and passes it to that sheet's writer. Each writer packs the result
 * rows into a two-dimensional array, and AddExcelRows writes that array as one block starting at
 * A5. The month selection comes from comboMonth, and the year and HSN choice come from
 * _headerData, which is the header panel's DataContext.
 */
using DevExpress.Spreadsheet;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using BelveLin.Helpers;
using XL = Microsoft.Office.Interop.Excel;

namespace GarbeVik.TaxReports
{
    public partial class GSTR2ReportUC : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Bound to the header panel, so its Year and HSNDesc hold what the user picked when the
        /// report is built.
        /// </summary>
        TaxReportData _headerData;
        MstReportListHelper _lh;
        /// <summary>
        /// State master records used to turn numeric State ids in the b2b and b2bur results into
        /// state names.
        /// </summary>
        List<CommonMstData> StatesList;
        List<CommonMstData> monthsList;
        List<CommonMstData> yearsList;
        /// <summary>
        /// Resource file name of the template, appended to the pack URI in GSTR2ViewButtonProcess.
        /// </summary>
        string fileName;
        MSGHelper _msgh;
        DataConnHelper dch;
        LandevelMenuItemData _fmData;
        TaxReportsHelper _trh;
        /// <summary>
        /// Binds the header panel to a fresh TaxReportData, loads the state, year and month lists,
        /// and gives the year and month lists to the combo boxes before any report can be
        /// requested.
        /// </summary>
        public GSTR2ReportUC(LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _fmData = fmData;
            _headerData = new TaxReportData();
            dch = new DataConnHelper();
            // The binding must be in place before GetPurchaseDataFromDataBase reads
            // _headerData.Year and HSNDesc, because they are only filled through this DataContext.
            this.wpHeader.DataContext = _headerData;
            StatesList = _lh.GetMastersByTypeIds(Convert.ToInt32(MstTypeId.StateMap), string.Empty);
            yearsList = _trh.GetYerasList();
            monthsList = _trh.GetMonthsTypeList();
            comboMonth.ItemsSource = monthsList;
            comboYear.ItemsSource = yearsList;
            fileName = "GSTR2.xlsx";
        }
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            GSTR2ViewButtonProcess(string.Empty, string.Empty);
        }
        /// <summary>
        /// Updates the bar, its percentage text and its tooltip together. These are UI elements, so
        /// calls from the background task in GSTR2ViewButtonProcess are wrapped in
        /// Dispatcher.Invoke. For example, 30 shows "30%" as both text and tooltip.
        /// </summary>
        private void SetPrograssbarValue(Double value)
        {
            myProgressBar.Value = value;
            txtPrograssbarText.Text = value.ToString() + "%";
            this.myProgressBar.ToolTip = string.Format("{0}%", this.myProgressBar.Value);
        }
        /// <summary>
        /// Empty arguments mean view only. A file name and a folder from btnGenerate_Click also
        /// save the filled workbook there. Progress goes 10, 20, 30, 60, 70, then 80 and 100 when
        /// saving, or straight to 100 when only viewing.
        /// </summary>
        public async void GSTR2ViewButtonProcess(string fileNameWithExtension, string defaultPath)
        {
            spPrograssBar.Visibility = Visibility.Visible;
            // Set only once SaveAs has finished, and read after the await to decide whether to
            // show the success message and open the folder.
            bool isExported = false;
            try
            {
                // The Excel work runs on a thread-pool thread. Each step that touches controls is
                // sent back through this.Dispatcher.
                await Task.Run(() =>
                {
                    // The template is bundled as a WPF resource inside GarbeVik, so it is
                    // copied to a temp file because Excel can only open a workbook from a path.
                    using (Stream stream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/GarbeVik;component/TaxReports/HelperFiles/" + fileName)).Stream)
                    {
                        this.Dispatcher.Invoke((Action)(() => {
                            SetPrograssbarValue(10);
                        }));
                        // Gets the Excel application instance that opens, saves and is finally
                        // quit on both branches below.
                        XL.Application excelObj = _trh.GetExcelApplication();
                        var tempFilePath = System.IO.Path.GetTempFileName();
                        using (var fileStream = System.IO.File.Create(tempFilePath))
                        {
                            // Rewinds the resource stream so the whole template is copied into the
                            // temp file.
                            stream.Seek(0, System.IO.SeekOrigin.Begin);
                            stream.CopyTo(fileStream);
                        }
                        this.Dispatcher.Invoke((Action)(() => {
                            SetPrograssbarValue(20);
                        }));
                        // Opens the temp copy, not the bundled resource, and leaves every optional
                        // Open argument at its default through Type.Missing.
                        var excelWorkbook = excelObj.Workbooks.Open(tempFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        this.Dispatcher.Invoke((Action)(() => {
                            SetPrograssbarValue(30);
                        }));
                        // ViewReportData runs on the UI thread because it reads
                        // comboMonth.EditValue and may show message boxes. The background thread
                        // waits here until the sheets are filled.
                        this.Dispatcher.Invoke((Action)(() => {
                            excelWorkbook = ViewReportData(excelWorkbook);
                            SetPrograssbarValue(60);
                        }));
                        // Writes the filled sheets back to the temp file. This must happen before
                        // LoadDocument, which reads that file from disk to show the report.
                        excelWorkbook.Save();
                        this.Dispatcher.Invoke((Action)(() => {
                            // The DevExpress control loads its own copy of the temp file. This is
                            // why the temp file can be deleted later without clearing the view.
                            ssctrl.LoadDocument(tempFilePath, DevExpress.Spreadsheet.DocumentFormat.Xlsx);
                            SetPrograssbarValue(70);
                        }));
                        try
                        {
                            // Both values are non-empty only when the call comes from
                            // btnGenerate_Click. The View button passes empty strings and takes
                            // the else branch.
                            if (!string.IsNullOrEmpty(fileNameWithExtension) && !string.IsNullOrEmpty(defaultPath))
                            {
                                // Save file works
                                this.Dispatcher.Invoke((Action)(() => {
                                    SetPrograssbarValue(80);
                                }));
                                // Saves the filled workbook under the timestamped name in the
                                // export folder. After SaveAs, the open workbook refers to the
                                // exported file, so Close(true) on the next lines affects that
                                // file and not the temp copy.
                                excelWorkbook.SaveAs(System.IO.Path.Combine(defaultPath, fileNameWithExtension), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XL.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                isExported = true;
                                excelWorkbook.Close(true, Type.Missing, Type.Missing);
                                this.Dispatcher.Invoke((Action)(() => {
                                    SetPrograssbarValue(100);
                                }));
                                excelObj.Quit();
                                // The temp copy is deleted only after the workbook is closed and
                                // Excel has quit.
                                System.IO.File.Delete(tempFilePath);
                            }
                            else
                            {
                                this.Dispatcher.Invoke((Action)(() => {
                                    SetPrograssbarValue(100);
                                }));
                                // Closes without saving again, because the data was already saved
                                // at the Save call above and loaded into the viewer.
                                excelWorkbook.Close(false, Type.Missing, Type.Missing);
                                excelObj.Quit();
                                System.IO.File.Delete(tempFilePath);
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure while saving or cleaning up ends the task here.
                            // isExported keeps the value it had reached, so the success message
                            // depends only on whether SaveAs finished.
                            return;
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
            // After the await this runs on the UI thread again, so the progress panel is hidden
            // whether the task finished or threw.
            spPrograssBar.Visibility = Visibility.Hidden;
            if (isExported == true)
            {
                // Shown only for an export. The saved folder is then opened and the report list
                // for this menu item is refreshed.
                _msgh.MessageBox(MessageType.Message, "Report Exported Successfully.");
                _trh.OpenFileSavedFolder(defaultPath);
                _trh.RefreshReports(_fmData.MenuItemId);
            }
        }

        /// <summary>
        /// Turns the multi-select month combo value into CommonMstData entries that carry only an
        /// Id. Each non-null item is parsed as a long, and an item that does not parse gives Id 0
        /// because TryParse sets its out value to 0. For example, items "4" and "5" give Ids 4 and
        /// 5.
        /// </summary>
        private List<CommonMstData> GetSelectedMonthsList()
        {
            List<CommonMstData> SelMonthsList = new List<CommonMstData>();
            if (comboMonth.EditValue != null)
            {
                // If EditValue is not a sequence of objects, the cast gives null and the list
                // stays empty. ViewReportData then treats this as no month selected.
                var selectedMonths = comboMonth.EditValue as IEnumerable<object>;
                if (selectedMonths != null && selectedMonths.Count() > 0)
                {
                    foreach (var item in selectedMonths)
                    {
                        if (item != null)
                        {
                            var selectedMonth = new CommonMstData();
                            long id = 0;
                            long.TryParse(item.ToString(), out id);
                            selectedMonth.Id = id;
                            SelMonthsList.Add(selectedMonth);
                        }
                    }
                }
            }
            return SelMonthsList;
        }

        /// <summary>
        /// Checks for at least one month first, then for a year with a positive Id, and only then
        /// fills any sheets. It returns the same workbook in every case, so the caller still saves
        /// and shows the template unchanged when the selection is incomplete.
        /// </summary>
        private XL.Workbook ViewReportData(XL.Workbook workbook)
        {
            List<CommonMstData> selMonthsList = GetSelectedMonthsList();
            if (selMonthsList != null && selMonthsList.Count > 0)
            {
                if (_headerData.Year != null && _headerData.Year.Id > 0)
                {
                    try
                    {
                        // Sheets are matched by lower-cased name. Sheets with other names are left
                        // as in the template. Each case passes its type code (1 to 6) to the query
                        // and a fixed column count to the writer: b2b 18, b2bur 17, cdnr 21, cdnur
                        // 16, exemp 5, hsnsum 10.
                        foreach (XL._Worksheet _sheet in workbook.Worksheets)
                        {
                            if (_sheet.Name.ToLower() == "b2b")
                            {
                                string resultJsonB2B = GetPurchaseDataFromDataBase(1, selMonthsList);
                                // The b2b writer fills at most 13 columns of each row. The rest of
                                // the 18-column block is written from array slots that stay null.
                                WriteDataForb2b(resultJsonB2B, _sheet, 18);
                            }
                            else if (_sheet.Name.ToLower() == "b2bur")
                            {
                                string resultJsonB2BUR = GetPurchaseDataFromDataBase(2, selMonthsList);
                                WriteDataForb2bur(resultJsonB2BUR, _sheet, 17);
                            }
                            else if (_sheet.Name.ToLower() == "cdnr")
                            {
                                string resultJsonCDN = GetPurchaseDataFromDataBase(3, selMonthsList);
                                // Credit/debit notes for registered and unregistered suppliers
                                // share one writer. Only the query type and the width of the block
                                // written differ.
                                WriteDataForCDN(resultJsonCDN, _sheet, 21);
                            }
                            else if (_sheet.Name.ToLower() == "cdnur")
                            {
                                string resultJsonCDNUR = GetPurchaseDataFromDataBase(4, selMonthsList);
                                WriteDataForCDN(resultJsonCDNUR, _sheet, 16);
                            }
                            else if (_sheet.Name.ToLower() == "exemp")
                            {
                                string resultJsonNilRate = GetPurchaseDataFromDataBase(5, selMonthsList);
                                WriteDataForNilRateData(resultJsonNilRate, _sheet, 5);
                            }
                            else if (_sheet.Name.ToLower() == "hsnsum")
                            {
                                string resultJsonHSN = GetPurchaseDataFromDataBase(6, selMonthsList);
                                WriteDataForHSN(resultJsonHSN, _sheet, 10);
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        // An exception from any sheet's query, XML parsing or writer stops the
                        // loop. Sheets not yet reached keep their template content, and the
                        // workbook is still returned and saved.
                        _msgh.MessageBox(MessageType.Error, e1.Message);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please select year.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "Please select month.");
            }
            return workbook;
        }

        /// <summary>
        /// Builds one request XML and sends it to the same stored procedure for every report. The
        /// type code only selects the transaction-type string, and unknown codes return an empty
        /// string, which the writers treat as no data. For month Ids 4 and 5, the root looks like
        /// ReportData Year="…" with two MonthsData children (MonthId 4 and 5), followed by 8
        /// PurchaseData and 5 PurchaseReturnData children carrying menu item ids.
        /// </summary>
        private string GetPurchaseDataFromDataBase(int type, List<CommonMstData> selMonthsList)
        {
            string result = string.Empty;
            // create full xml
            XElement rootElement = new XElement("ReportData");
            // create months xml
            foreach (CommonMstData month in selMonthsList)
            {
                rootElement.Add(new XElement("MonthsData", new XAttribute("MonthId", month.Id)));
            }
            // _headerData.Year is known to be non-null here because ViewReportData checks it
            // before calling. Adding the attribute after the children does not change the XML,
            // since attributes and child elements are kept separately.
            rootElement.Add(new XAttribute("Year", _headerData.Year.Id));
            // The purchase entry screens whose vouchers count as purchases. The return screens
            // further down go in as PurchaseReturnData.
            rootElement.Add(new XElement(
                               "PurchaseData",
                               new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseInvoice))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseInvoiceWith_2_Qty))));
            rootElement.Add(new XElement(
                            "PurchaseReturnData",
                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturn))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseInvoiceWithAddItem))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseInvoiceWithAddItem_2_Qty))));
            rootElement.Add(new XElement(
                            "PurchaseReturnData",
                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturnWithAddItem))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ImportPurchaseWithAddTax))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ImportPurchaseInvoiceWithAddItem))));
            rootElement.Add(new XElement(
                            "PurchaseReturnData",
                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ImportPurchaseReturn))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.InambPurchaseWithAddTax))));
            rootElement.Add(new XElement(
                            "PurchaseReturnData",
                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.InambPurchaseReturnWithAddTax))));
            rootElement.Add(new XElement(
                              "PurchaseData",
                              new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseInvoiceThroughExcel))));
            rootElement.Add(new XElement(
                            "PurchaseReturnData",
                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.PurchaseReturnInvoiceThroughExcel))));

            if (type == 1)
            {
                result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_B2B.ToString());
            }
            else if (type == 2)
            {
                result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_B2BUR.ToString());
            }
            else if (type == 3)
            {
                result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_CDN.ToString());
            }
            else if (type == 4)
            {
                result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_CDNUR.ToString());
            }
            else if (type.Equals(5))
            {
                result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_NILRATE.ToString());
            }
            else if (type.Equals(6))
            {
                // For the HSN summary, HSNDesc equal to 1 asks for the detailed description
                // result. Any other value, including an unset default, asks for the simple one.
                if (_headerData.HSNDesc == 1)
                {
                    result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_HSNDescriptionDetailed.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(OldSPNames.LandevelApiDataProcess.ToString(), rootElement, OldTransTypes.GST_HSNDescriptionSimple.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Each child of the result's root becomes one worksheet row. Its attributes go into the
        /// row left to right in the order checked below.
        /// </summary>
        private void WriteDataForb2b(string result, XL._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement rootElement = XElement.Parse(result);
                // HasElements ensures rowCount is at least 1 before the array and the Excel range
                // are sized. A malformed result makes XElement.Parse throw, and the catch in
                // ViewReportData handles it.
                if (rootElement != null && rootElement.HasElements)
                {
                    int rowCount = rootElement.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];
                    int i = 0;
                    foreach (XElement node in rootElement.Elements())
                    {
                        int j = 0;
                        // The column index j moves on only when an attribute is present. So
                        // columns are packed in order, and a missing attribute moves every later
                        // value one column to the left in that row.
                        if (node.Attribute("GSTNo") != null)
                        {
                            values[i, j] = node.Attribute("GSTNo").Value;
                            j++;
                        }
                        if (node.Attribute("VoucherNo") != null)
                        {
                            values[i, j] = node.Attribute("VoucherNo").Value;
                            j++;
                        }
                        if (node.Attribute("InvoiceDate") != null)
                        {
                            // Stored as a DateTime rather than text, so Excel gets a date value
                            // for this cell.
                            values[i, j] = Convert.ToDateTime(node.Attribute("InvoiceDate").Value);
                            j++;
                        }
                        if (node.Attribute("BillValue") != null)
                        {
                            values[i, j] = node.Attribute("BillValue").Value;
                            j++;
                        }
                        // A positive numeric State is replaced by the matching state name from
                        // StatesList, and the raw value is kept when no state matches. A
                        // non-numeric value is written as it is. A numeric value of zero or less
                        // leaves the cell null, but j still moves on. For example, "27" becomes
                        // the Name of the state with Id 27.
                        if (node.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(node.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> stateList = new List<CommonMstData>();
                                    stateList = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (stateList != null && stateList.Count > 0)
                                    {
                                        values[i, j] = stateList[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = node.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = node.Attribute("State").Value;
                            }
                            
                            j++;
                        }
                        if (node.Attribute("ReverseCharge") != null)
                        {
                            values[i, j] = node.Attribute("ReverseCharge").Value;
                            j++;
                        }
                        if (node.Attribute("InvoiceType") != null)
                        {
                            values[i, j] = node.Attribute("InvoiceType").Value;
                            j++;
                        }
                        if (node.Attribute("GST") != null)
                        {
                            values[i, j] = node.Attribute("GST").Value;
                            j++;
                        }
                        if (node.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = node.Attribute("TaxableValue").Value;
                            j++;
                        }
                        if (node.Attribute("IntegratedTax") != null)
                        {
                            values[i, j] = node.Attribute("IntegratedTax").Value;
                            j++;
                        }
                        if (node.Attribute("CentralTax") != null)
                        {
                            values[i, j] = node.Attribute("CentralTax").Value;
                            j++;
                        }
                        if (node.Attribute("StateTax") != null)
                        {
                            values[i, j] = node.Attribute("StateTax").Value;
                            j++;
                        }
                        if (node.Attribute("CessAmount") != null)
                        {
                            values[i, j] = node.Attribute("CessAmount").Value;
                            j++;
                        }
                        i++;
                    }
                    // Writes all rows in one range assignment instead of cell by cell, starting at
                    // A5 below the template's header rows.
                    AddExcelRows(rowCount, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Same row packing and State lookup as WriteDataForb2b, but it starts with the supplier
        /// name instead of a GST number, and SupplyType takes the place of ReverseCharge and
        /// InvoiceType.
        /// </summary>
        private void WriteDataForb2bur(string result, XL._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement rootElement = XElement.Parse(result);
                if (rootElement != null && rootElement.HasElements)
                {
                    int rowCount = rootElement.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];
                    int i = 0;
                    foreach (XElement node in rootElement.Elements())
                    {
                        int j = 0;
                        if (node.Attribute("SupplierName") != null)
                        {
                            values[i, j] = node.Attribute("SupplierName").Value;
                            j++;
                        }
                        if (node.Attribute("VoucherNo") != null)
                        {
                            values[i, j] = node.Attribute("VoucherNo").Value;
                            j++;
                        }
                        if (node.Attribute("InvoiceDate") != null)
                        {
                            // Like the b2b sheet, the invoice date is written as a DateTime value
                            // and not as formatted text.
                            values[i, j] = Convert.ToDateTime(node.Attribute("InvoiceDate").Value);
                            j++;
                        }
                        if (node.Attribute("BillValue") != null)
                        {
                            values[i, j] = node.Attribute("BillValue").Value;
                            j++;
                        }
                        // A positive numeric id becomes a state name when StatesList has that id,
                        // and otherwise the raw value is kept. Non-numeric text is copied as is.
                        // Zero or a negative id leaves the cell null, but the column still counts.
                        if (node.Attribute("State") != null)
                        {
                            long id = 0;
                            if (long.TryParse(node.Attribute("State").Value, out id))
                            {
                                if (id > 0)
                                {
                                    List<CommonMstData> stateList = new List<CommonMstData>();
                                    stateList = StatesList.Where(x => x.Id.Equals(id)).ToList();
                                    if (stateList != null && stateList.Count > 0)
                                    {
                                        values[i, j] = stateList[0].Name;
                                    }
                                    else
                                    {
                                        values[i, j] = node.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[i, j] = node.Attribute("State").Value;
                            }

                            j++;
                        }
                        if (node.Attribute("SupplyType") != null)
                        {
                            values[i, j] = node.Attribute("SupplyType").Value;
                            j++;
                        }
                        if (node.Attribute("GST") != null)
                        {
                            values[i, j] = node.Attribute("GST").Value;
                            j++;
                        }
                        if (node.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = node.Attribute("TaxableValue").Value;
                            j++;
                        }
                        if (node.Attribute("IntegratedTax") != null)
                        {
                            values[i, j] = node.Attribute("IntegratedTax").Value;
                            j++;
                        }
                        if (node.Attribute("CentralTax") != null)
                        {
                            values[i, j] = node.Attribute("CentralTax").Value;
                            j++;
                        }
                        if (node.Attribute("StateTax") != null)
                        {
                            values[i, j] = node.Attribute("StateTax").Value;
                            j++;
                        }
                        if (node.Attribute("CessAmount") != null)
                        {
                            values[i, j] = node.Attribute("CessAmount").Value;
                            j++;
                        }
                        i++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Writes both the cdnr and cdnur sheets. It packs up to 17 attributes per row, and the
        /// caller's column count only sets the width of the block written.
        /// </summary>
        private void WriteDataForCDN(string result, XL._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement rootElement = XElement.Parse(result);
                if (rootElement != null && rootElement.HasElements)
                {
                    int rowCount = rootElement.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];
                    int i = 0;
                    foreach (XElement node in rootElement.Elements())
                    {
                        int j = 0;
                        if (node.Attribute("GSTNo") != null)
                        {
                            values[i, j] = node.Attribute("GSTNo").Value;
                            j++;
                        }
                        if (node.Attribute("ReturnVoucherNo") != null)
                        {
                            values[i, j] = node.Attribute("ReturnVoucherNo").Value;
                            j++;
                        }
                        // Unlike the b2b sheets, dates here are written as text in dd-MMM-yy form.
                        // An empty attribute gives an empty string so the column stays in place,
                        // and the column is skipped entirely only when the attribute is absent.
                        if (node.Attribute("ReturnVoucherDate") != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attribute("ReturnVoucherDate").Value))
                            {
                                DateTime dateTime = Convert.ToDateTime(node.Attribute("ReturnVoucherDate").Value);
                                values[i, j] = dateTime.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[i, j] = string.Empty;
                            }
                            j++;
                        }
                        if (node.Attribute("VoucherNo") != null)
                        {
                            values[i, j] = node.Attribute("VoucherNo").Value;
                            j++;
                        }
                        // The original invoice date follows the same rule: text in dd-MMM-yy form,
                        // an empty string when the attribute is blank, and no column when it is
                        // missing.
                        if (node.Attribute("InvoiceDate") != null)
                        {
                            if (!string.IsNullOrEmpty(node.Attribute("InvoiceDate").Value))
                            {
                                DateTime dateTime = Convert.ToDateTime(node.Attribute("InvoiceDate").Value);
                                values[i, j] = dateTime.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[i, j] = string.Empty;
                            }
                            j++;
                        }
                        if (node.Attribute("PreGST") != null)
                        {
                            values[i, j] = node.Attribute("PreGST").Value;
                            j++;
                        }
                        if (node.Attribute("DocumentType") != null)
                        {
                            values[i, j] = node.Attribute("DocumentType").Value;
                            j++;
                        }
                        if (node.Attribute("ReasonForReturn") != null)
                        {
                            values[i, j] = node.Attribute("ReasonForReturn").Value;
                            j++;
                        }
                        if (node.Attribute("SupplyType") != null)
                        {
                            values[i, j] = node.Attribute("SupplyType").Value;
                            j++;
                        }
                        if (node.Attribute("InvoiceType") != null)
                        {
                            values[i, j] = node.Attribute("InvoiceType").Value;
                            j++;
                        }
                        // The note's own value comes before the tax breakdown. Tax columns follow
                        // in the order GST, taxable, integrated, central, state and cess.
                        if (node.Attribute("ReturnVoucherValue") != null)
                        {
                            values[i, j] = node.Attribute("ReturnVoucherValue").Value;
                            j++;
                        }
                        if (node.Attribute("GST") != null)
                        {
                            values[i, j] = node.Attribute("GST").Value;
                            j++;
                        }
                        if (node.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = node.Attribute("TaxableValue").Value;
                            j++;
                        }
                        if (node.Attribute("IntegratedTax") != null)
                        {
                            values[i, j] = node.Attribute("IntegratedTax").Value;
                            j++;
                        }
                        if (node.Attribute("CentralTax") != null)
                        {
                            values[i, j] = node.Attribute("CentralTax").Value;
                            j++;
                        }
                        if (node.Attribute("StateTax") != null)
                        {
                            values[i, j] = node.Attribute("StateTax").Value;
                            j++;
                        }
                        if (node.Attribute("CessAmount") != null)
                        {
                            values[i, j] = node.Attribute("CessAmount").Value;
                            j++;
                        }
                        i++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "A", 5);
                }
            }
        }
        /// <summary>
        /// Writes the exemp sheet. Each row holds at most the supply type, dealer supplies and
        /// taxable value, inside a block five columns wide.
        /// </summary>
        private void WriteDataForNilRateData(string result, XL._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement rootElement = XElement.Parse(result);
                if (rootElement != null && rootElement.HasElements)
                {
                    int rowCount = rootElement.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];
                    int i = 0;
                    foreach (XElement node in rootElement.Elements())
                    {
                        int j = 0;
                        if (node.Attribute("SupplyType") != null)
                        {
                            values[i, j] = node.Attribute("SupplyType").Value;
                            j++;
                        }
                        if (node.Attribute("DealerSupplies") != null)
                        {
                            values[i, j] = node.Attribute("DealerSupplies").Value;
                            j++;
                        }
                        if (node.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = node.Attribute("TaxableValue").Value;
                            j++;
                        }
                        i++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "A", 5);
                }
            }
        }
        /// <summary>
        /// Writes the hsnsum sheet with up to 10 attributes per row. Whether descriptions are
        /// detailed or simple was already decided by the query from HSNDesc.
        /// </summary>
        private void WriteDataForHSN(string result, XL._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement rootElement = XElement.Parse(result);
                if (rootElement != null && rootElement.HasElements)
                {
                    int rowCount = rootElement.Elements().Count();
                    object[,] values = new object[rowCount, columnCount];
                    int i = 0;
                    foreach (XElement node in rootElement.Elements())
                    {
                        int j = 0;
                        // HSN code, description and unit come first, then quantity, total value,
                        // taxable value and the IGST, CGST, SGST and cess amounts.
                        if (node.Attribute("HSN") != null)
                        {
                            values[i, j] = node.Attribute("HSN").Value;
                            j++;
                        }
                        if (node.Attribute("Description") != null)
                        {
                            values[i, j] = node.Attribute("Description").Value;
                            j++;
                        }
                        if (node.Attribute("Unit") != null)
                        {
                            values[i, j] = node.Attribute("Unit").Value;
                            j++;
                        }
                        if (node.Attribute("TotalQty") != null)
                        {
                            values[i, j] = node.Attribute("TotalQty").Value;
                            j++;
                        }
                        if (node.Attribute("TotalValue") != null)
                        {
                            values[i, j] = node.Attribute("TotalValue").Value;
                            j++;
                        }
                        if (node.Attribute("TaxableValue") != null)
                        {
                            values[i, j] = node.Attribute("TaxableValue").Value;
                            j++;
                        }
                        if (node.Attribute("IGST") != null)
                        {
                            values[i, j] = node.Attribute("IGST").Value;
                            j++;
                        }
                        if (node.Attribute("CGST") != null)
                        {
                            values[i, j] = node.Attribute("CGST").Value;
                            j++;
                        }
                        if (node.Attribute("SGST") != null)
                        {
                            values[i, j] = node.Attribute("SGST").Value;
                            j++;
                        }
                        if (node.Attribute("CessAmount") != null)
                        {
                            values[i, j] = node.Attribute("CessAmount").Value;
                            j++;
                        }
                        i++;
                    }
                    AddExcelRows(rowCount, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Sizes the target range from the start cell to exactly rowCount by colCount and assigns
        /// the object array in one COM call. The array's dimensions must match. For example, "A"
        /// and 5 with 3 rows and 18 columns gives A5:R7.
        /// </summary>
        private void AddExcelRows(int rowCount, int colCount, object values, XL._Worksheet _sheet, string _startRowName, int _sartRowNo)
        {
            string strStartCell = _startRowName + _sartRowNo;
            _sheet.Range[strStartCell].Resize[rowCount, colCount].Value = values;
        }

        /// <summary>
        /// Builds a folder path under the application's base directory and a timestamped file name,
        /// then runs the same process as View with saving turned on.
        /// </summary>
        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            string Export_Folder_Path = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
            DirectoryInfo dirInfo = new DirectoryInfo(Export_Folder_Path);
            string defaultPath = Export_Folder_Path + "\\";

            // The name is GSTR2 followed by day-month-year and (hour.minute.second). Parts are not
            // zero-padded, so one-digit values take one character. The seconds keep names from
            // repeated exports apart.
            string file_Name = "GSTR2" + DateTime.Now.Date.Day.ToString() +
                               "-" + DateTime.Now.Date.Month.ToString() +
                               "-" + DateTime.Now.Date.Year.ToString() +
                               "(" + DateTime.Now.Hour.ToString() +
                               "." + DateTime.Now.Minute.ToString() +
                               "." + DateTime.Now.Second.ToString() + ")";
            // Creates the export folder before any save, because SaveAs needs the folder to exist.
            if (!dirInfo.Exists) { dirInfo.Create(); }
            string ext = ".xlsx";
            // The composed name has no braces, so formatting with no arguments returns it
            // unchanged.
            string fileNameWithExtension = string.Format(file_Name + ext, Array.Empty<object>());
            if (!string.IsNullOrEmpty(fileNameWithExtension))
            {
                GSTR2ViewButtonProcess(fileNameWithExtension, defaultPath);
            }
        }

        /// <summary>
        /// Only refreshes the report list for this menu item. It does not rebuild the spreadsheet.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            _trh.RefreshReports(_fmData.MenuItemId);
        }

        /// <summary>
        /// Nothing is held open between calls. The Excel workbook and application are closed and
        /// quit inside GSTR2ViewButtonProcess.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
