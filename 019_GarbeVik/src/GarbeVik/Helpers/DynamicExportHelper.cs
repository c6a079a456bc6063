/*
 * Builds Excel workbooks through COM interop from report rows held as lists of string-keyed
 * dictionaries, saves each as an .xlsx file in an ExportFiles folder beside the application, and
 * then opens that folder. ExportProcess111 fills a first sheet from top to bottom: company
 * details, a merged report title, a filter line, an optional band row, column captions, data rows
 * and a totals row. It then adds one sheet for each non-empty summary view.
 * ExportDataProcessForCommon adds one sheet per keyed row list and writes only captions, data and
 * totals. The struct's fields hold the live COM objects and a row and column cursor that every
 * writer reads and most writers advance, so the private helpers depend on being called in order on
 * the same instance. Both export methods release the COM objects in a finally block, in the
 * reverse order of their creation.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_SessionLib.Helpers;
using GarbeVik.TaxReports;
using GarbeVik.Models;
using System.Xml.Linq;
using System.Net.NetworkInformation;
using CalroVio;
using DevExpress.Xpf.Grid;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;

namespace GarbeVik.Helpers
{
    public struct DynamicExportHelper
    {
        /// <summary>
        /// Excel COM objects for the current export. They stay null until an export method creates
        /// them, so ReleaseObject skips any that were never created.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application _excelApp;
        Workbooks _books;
        _Workbook _book;
        Sheets _sheets;
        Excel.Worksheet _sheet;
        Excel.Range _range;
        Excel.Font _font;
        /// <summary>
        /// Holds Missing.Value and is passed wherever an optional COM argument should take Excel's
        /// default.
        /// </summary>
        object _optionalValue;
        /// <summary>
        /// One-based sheet row where the next write starts. The export methods set it to 1 on each
        /// new sheet, and the callers or the company-info writers advance it after each block.
        /// </summary>
        int rowNo;
        /// <summary>
        /// One-based column where merged header ranges and column formats start. The band-header
        /// writers overwrite it with the last band column.
        /// </summary>
        int columnNo;
        /// <summary>
        /// Holds the last company-info value written by SetCompanyInfoData.
        /// </summary>
        String name;
        /// <summary>
        /// Compared with the statement-report menu id in WriteData to choose where the totals row
        /// gets its sums.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Used as the merged report title on the first sheet and as the start of the saved file
        /// name.
        /// </summary>
        string _menuItemName;
        /// <summary>
        /// Shows every error and information message that this helper raises.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh;

        #region Constructors
        /// <summary>
        /// Creates a helper for one report menu item. It sets every COM reference to null and the
        /// cursor to zero; the export methods move the cursor to row 1, column 1 before writing.
        /// </summary>
        public DynamicExportHelper(int menuItemId, string menuItemName)
        {
            _excelApp = null;
            _books = null;
            _book = null;
            _sheets = null;
            _sheet = null;
            _range = null;
            _font = null;
            // Missing.Value tells COM interop to treat an argument as omitted, so Excel uses its
            // own default for it.
            _optionalValue = System.Reflection.Missing.Value;
            rowNo = 0;
            columnNo = 0;
            name = string.Empty;

            _menuItemId = menuItemId;
            _menuItemName = menuItemName;
        }
        #endregion Constructors

        /// <summary>
        /// Exports one report: the main sheet named Invoice, then one sheet per summary view. It
        /// returns the saved file's full path, or an empty string when there was no data, Excel
        /// could not be started, or an exception was caught before the path was set.
        /// </summary>
        public string ExportProcess111(FusilUserReportData reportData, List<FusilReportColumnsData> reportColumnsList, List<Dictionary<string, object>> list, GridControl dgReport, Dictionary<string, List<Dictionary<string, object>>> summaryViewDictList)
        {
            XElement companyInfoXEle = new XElement("CompanyInfo");

            // Company details are loaded only when the mode check passes or a network is
            // available. Otherwise the element stays empty, getCompanyInfoData writes nothing, and
            // the title lands on row 1.
            if ((new FI_SessionLib.Constants.ModeHelper()).ModeValidation() || NetworkInterface.GetIsNetworkAvailable())
            {
                companyInfoXEle = new ReportListHelper().GetCompanyInfoDataXEle();
            }

            string str = string.Empty;

            // A null or empty row list shows "There is no Data." and returns an empty string
            // without starting Excel.
            if (list != null && list.Count() > 0)
            {
                try
                {
                    string desFilePath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(desFilePath);
                    string filename = desFilePath + "\\";

                    // Builds the file name from the menu name, the day, month and year, and the
                    // time in brackets. The parts are not zero-padded, so a time of 9:07:03
                    // appears as "(9.7.3)".
                    string _timeString = _menuItemName + " " + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";

                    if (!di.Exists)
                    {
                        di.Create();
                    }

                    bool exelFileCreated = false;

                    // If any step of starting Excel fails, a message is shown and an empty string
                    // is returned. The outer finally still runs and releases whichever COM objects
                    // were created before the failure.
                    try
                    {
                        _excelApp = new Microsoft.Office.Interop.Excel.Application();
                        _books = _excelApp.Workbooks;
                        _book = _books.Add(_optionalValue);
                        // The application's Worksheets property refers to the active workbook,
                        // which is the one just added, so item 1 is its first sheet.
                        _sheets = _excelApp.Worksheets;
                        _sheet = (Excel.Worksheet)_sheets.get_Item(1);
                        exelFileCreated = true;
                    }
                    catch
                    {
                        _msgh.MessageBox(MessageType.Error, "Excel File Could not be Created");
                        return str;
                    }


                    if (exelFileCreated)
                    {
                        _sheet.Name = "Invoice";

                        // Every writer below starts from row 1, column 1 and moves down the sheet
                        // through rowNo.
                        rowNo = 1;
                        columnNo = 1;

                        List<FusilReportColumnsData> reportColumnsClassList = new List<FusilReportColumnsData>();

                        // Without an advanced grouping key, the visible report columns are used as
                        // they are. With one, the columns come from the grid's bands, and band
                        // totals can be added.
                        if (reportData.reportAdvGroupKeyData == null)
                        {
                            reportColumnsClassList = this.GetReportColumnsList(reportColumnsList);
                        }
                        else
                        {
                            reportColumnsClassList = this.GetReportColumnsList(reportData, reportColumnsList, list, dgReport);
                        }

                        // Company rows are written first, and each one advances rowNo. The title
                        // is then merged across as many columns as will be exported.
                        this.getCompanyInfoData(companyInfoXEle, reportColumnsClassList.Count());
                        this.MergeCellsForReportNamePrintingInHeader(reportColumnsClassList.Count(), _menuItemName);
                        // Column number formats are applied before any values are written, so
                        // columns set to the text format "@" keep the written strings as text.
                        this.SetTheDataTypeToColumns(reportColumnsClassList);

                        // The filter line goes on the row below the title.
                        rowNo++;
                        this.SetReportHeaderData(reportData);

                        rowNo++;
                        // With grouping, a row of merged band captions is placed above the column
                        // captions.
                        if (reportData.reportAdvGroupKeyData != null)
                        {
                            this.GetReportGroupColumnsList(reportData, list, dgReport);
                            rowNo++;
                        }

                        // Column captions take one row, and data starts on the row below them.
                        this.CreateColumnsHeader(reportColumnsClassList);
                        rowNo++;

                        // The grid is passed in so that formula columns can take their values from
                        // the grid cells.
                        this.WriteData(reportColumnsClassList, list, dgReport);

                        if (summaryViewDictList != null && summaryViewDictList.Count > 0)
                        {
                            int sheetIndex = 0;

                            for (int svIndex = 0; svIndex < summaryViewDictList.Count; svIndex++)
                            {
                                // Summary views are visited in the dictionary's enumeration order.
                                // A view with no rows gets no sheet.
                                var pair = summaryViewDictList.ElementAt(svIndex);

                                if (pair.Value != null && pair.Value.Count > 0)
                                {
                                    // Finds the report option whose ColumnName is the summary-view
                                    // key. Only the first match supplies the sheet name and the
                                    // column lists.
                                    List<FusilReportColumnsData> svColsDataCMDList = reportData.DynamicReportOptsList.Where(x => x.ColumnName.Equals(pair.Key)).ToList();

                                    if (svColsDataCMDList != null && svColsDataCMDList.Count > 0)
                                    {
                                        // The After argument is the sheet at one-based position
                                        // sheetIndex+1. The first summary sheet goes after
                                        // Invoice, and because sheetIndex counts the sheets added,
                                        // each later sheet goes after the previous one.
                                        _sheet = (Excel.Worksheet)_sheets.Add(Type.Missing, _sheets[sheetIndex + 1], Type.Missing, Type.Missing);
                                        // Removes every character except letters, digits, space,
                                        // underscore and hyphen; for example, "Sales/Region (Net)"
                                        // becomes "SalesRegion Net". An empty caption falls back
                                        // to the column name.
                                        string sheetName = Regex.Replace(svColsDataCMDList[0].Caption == string.Empty ? svColsDataCMDList[0].ColumnName : svColsDataCMDList[0].Caption, "[^0-9A-Za-z _-]", "");
                                        _sheet.Name = sheetName;

                                        // Each summary sheet restarts the cursor at the top. It
                                        // has no company rows, title or filter line.
                                        rowNo = 1;
                                        columnNo = 1;

                                        // SummaryViewKeys and SummaryViewValues are
                                        // semicolon-separated column names. The keys become plain
                                        // columns, and the values become summed columns.
                                        string[] svkeyArr = svColsDataCMDList[0].SummaryViewKeys.Split(';');
                                        string[] svvalueArr = svColsDataCMDList[0].SummaryViewValues.Split(';');

                                        List<string> svColDataList = new List<string>();
                                        svColDataList.AddRange(svkeyArr.ToList());
                                        svColDataList.AddRange(svvalueArr.ToList());

                                        List<FusilReportColumnsData> svReportCols = new List<FusilReportColumnsData>();

                                        foreach (string key in svkeyArr)
                                        {
                                            // A key is kept only if a report column has exactly
                                            // that ColumnName. Keys with no match are dropped from
                                            // the sheet.
                                            List<FusilReportColumnsData> repoClsList = reportColumnsList.Where(x => x.ColumnName.Equals(key)).ToList();

                                            if (repoClsList != null && repoClsList.Count > 0)
                                            {
                                                FusilReportColumnsData fclmdata = new FusilReportColumnsData();

                                                fclmdata.ColumnName = repoClsList[0].ColumnName;
                                                fclmdata.DataType = repoClsList[0].DataType;
                                                fclmdata.Caption = repoClsList[0].Caption;
                                                fclmdata.Width = repoClsList[0].Width;
                                                fclmdata.ReadOnly = repoClsList[0].ReadOnly;
                                                fclmdata.Position = repoClsList[0].Position;
                                                fclmdata.IsHidden = false;

                                                svReportCols.Add(fclmdata);
                                            }
                                        }

                                        // Each value name is reduced to the part before its first
                                        // underscore to find its source column; for example,
                                        // "Net_Amt_Sum" looks up "Net". The column keeps the full
                                        // name, so the summary rows must use "Net_Amt_Sum" as the
                                        // key.
                                        foreach (string valStr in svvalueArr)
                                        {
                                            string str0 = valStr;

                                            if (valStr.Contains('_'))
                                            {
                                                int underscorIndex = valStr.IndexOf('_');

                                                if (underscorIndex != -1)
                                                {
                                                    str0 = valStr.Substring(0, underscorIndex);
                                                }
                                            }

                                            List<FusilReportColumnsData> repoClsList = reportColumnsList.Where(x => x.ColumnName.Equals(str0)).ToList();

                                            if (repoClsList != null && repoClsList.Count > 0)
                                            {
                                                FusilReportColumnsData fclmdata = new FusilReportColumnsData();

                                                fclmdata.ColumnName = valStr;
                                                fclmdata.DataType = repoClsList[0].DataType;
                                                fclmdata.Width = repoClsList[0].Width;
                                                fclmdata.Position = repoClsList[0].Position;
                                                fclmdata.ReadOnly = repoClsList[0].ReadOnly;
                                                fclmdata.IsHidden = false;
                                                // Marks the value column as a total. Its type and
                                                // width come from the base column.
                                                fclmdata.TotalSum = true;

                                                svReportCols.Add(fclmdata);
                                            }
                                        }

                                        this.CreateColumnsHeader(svReportCols);
                                        rowNo++;
                                        // No grid is passed for summary sheets, so formula columns
                                        // here take their values from the dictionaries.
                                        this.WriteData(svReportCols, pair.Value, null);
                                        sheetIndex++;
                                    }
                                }
                            }
                        }

                        string extnsn = ".xlsx";
                        string excelfilename = string.Format(_timeString + "" + extnsn);

                        // Builds the full path from the export folder, the time-stamped name and
                        // the .xlsx extension.
                        str = filename + excelfilename;

                        // Saves with exclusive access. The optional arguments left as Type.Missing
                        // keep Excel's defaults.
                        _book.SaveAs(str, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        // Closes the workbook with changes saved, and then quits the Excel process
                        // that this export started.
                        _book.Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                        _excelApp.Quit();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the export shows a general error. The return value is
                    // whatever path had been assigned before the failure.
                    _msgh.MessageBox(MessageType.Error, "Error while generating Excel report");
                }
                finally
                {
                    // Releases the COM references in the reverse order of creation, so Excel can
                    // exit once no references remain.
                    this.ReleaseObject(_sheet);
                    this.ReleaseObject(_sheets);
                    this.ReleaseObject(_book);
                    this.ReleaseObject(_books);
                    this.ReleaseObject(_excelApp);
                }

                // A non-empty path opens its folder. An empty path shows "No Data Found to
                // Export."
                if (str != null && !string.IsNullOrEmpty(str))
                {
                    TaxReportsHelper folderhelper = new TaxReportsHelper();
                    folderhelper.OpenFileSavedFolder(str);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No Data Found to Export.");
                }

                return str;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "There is no Data.");
                return str;
            }
        }
        /// <summary>
        /// Writes one merged caption per grid band on the current row. For example, bands of 2 and
        /// 3 columns merge columns 1–2 and then 3–5, leaving columnNo at 5. It then styles columns
        /// 1 through columnNo of that row as a header. With no bands, columnNo keeps its earlier
        /// value.
        /// </summary>
        private void GetReportGroupColumnsList(List<FusilReportColumnsData> bandColumnsList, GridControl dgReport)
        {
            int startCellNo = 1;

            if (dgReport.Bands.Count > 0)
            {
                for (int i = 0; i < dgReport.Bands.Count; i++)
                {
                    string bandHeader = dgReport.Bands[i].Header.ToString();

                    int bandColumsCount = dgReport.Bands[i].Columns.Count;

                    // Last column of this band: its first column plus its column count, minus one.
                    this.columnNo = startCellNo + bandColumsCount - 1;

                    this.MergeCellsForBodyHeader(startCellNo, columnNo, bandHeader);

                    startCellNo = startCellNo + bandColumsCount;
                }
            }

            Excel.Range firstCol = _sheet.Cells[this.rowNo, 1];

            Excel.Range lastCol = _sheet.Cells[this.rowNo, this.columnNo];

            Excel.Range columnsRange = _sheet.get_Range(firstCol, lastCol);

            this.SetHeaderStyle(columnsRange);
        }
        /// <summary>
        /// Writes the band caption row for a grouped export, the same way as the other overload. It
        /// leaves columnNo on the last band column; later rows on the sheet still start at column A
        /// because AddExcelRows anchors there.
        /// </summary>
        private void GetReportGroupColumnsList(FusilUserReportData reportData, List<Dictionary<string, object>> bodyDataSource, GridControl dgReport)
        {
            int startCellNo = 1;
            List<string> totalSumList = new List<string>();

            if (dgReport.Bands.Count > 0)
            {
                List<FusilReportColumnsData> reportColsList = reportData.reportColumnsList.Where(y => reportData.reportAdvGroupValueList.Any(z => z.ColumnName == y.ColumnName)).ToList();

                for (int i = 0; i < dgReport.Bands.Count; i++)
                {
                    string bandHeader = dgReport.Bands[i].Header.ToString();

                    int bandColumsCount = dgReport.Bands[i].Columns.Count;

                    this.columnNo = startCellNo + bandColumsCount - 1;

                    this.MergeCellsForBodyHeader(startCellNo, columnNo, bandHeader);

                    totalSumList.Add(bandHeader);

                    startCellNo = startCellNo + bandColumsCount;
                }
            }

            Excel.Range firstCol = _sheet.Cells[this.rowNo, 1];

            Excel.Range lastCol = _sheet.Cells[this.rowNo, this.columnNo];

            Excel.Range columnsRange = _sheet.get_Range(firstCol, lastCol);

            this.SetHeaderStyle(columnsRange);
        }
        /// <summary>
        /// Copies only the name, caption and type of each visible report column, in list order. An
        /// empty caption is replaced by the column name.
        /// </summary>
        private List<FusilReportColumnsData> GetReportColumnsList(List<FusilReportColumnsData> reportColumnsList)
        {
            List<FusilReportColumnsData> reportColumnsClassList = new List<FusilReportColumnsData>();

            foreach (FusilReportColumnsData reportData in reportColumnsList)
            {
                if (!reportData.IsHidden)
                {
                    FusilReportColumnsData reportColumnsData = new FusilReportColumnsData();

                    reportColumnsData.ColumnName = reportData.ColumnName;
                    reportColumnsData.Caption = reportData.Caption == string.Empty ? reportData.ColumnName : reportData.Caption;
                    reportColumnsData.DataType = reportData.DataType;

                    reportColumnsClassList.Add(reportColumnsData);
                }
            }

            return reportColumnsClassList;
        }
        /// <summary>
        /// Builds the exported columns for a grouped report. Grid field names are the band caption
        /// followed by a report column name; for example, band "North" and column "Qty" give field
        /// "NorthQty". Each exported column is named after the grid field, so the row dictionaries
        /// must use those keys. Without bands, the list is empty.
        /// </summary>
        private List<FusilReportColumnsData> GetReportColumnsList(FusilUserReportData reportData, List<FusilReportColumnsData> reportColumnsList, List<Dictionary<string, object>> bodyDataSource, GridControl dgReport)
        {
            List<FusilReportColumnsData> reportColumnsClassList = new List<FusilReportColumnsData>();

            if (dgReport.Bands.Count > 0)
            {
                List<FusilReportColumnsData> reportColsList = reportColumnsList.Where(y => reportData.reportAdvGroupValueList.Any(z => z.ColumnName == y.ColumnName)).ToList();
                List<FusilReportColumnsData> repcolsleft = reportColumnsList.Where(y => !reportData.reportAdvGroupValueList.Any(z => z.ColumnName == y.ColumnName)
                 && y.ColumnName != reportData.reportAdvGroupKeyData.ColumnName).ToList();

                for (int i = 0; i < dgReport.Bands.Count; i++)
                {
                    string headerCaption = dgReport.Bands[i].Header.ToString();

                    int bandColumsCount = dgReport.Bands[i].Columns.Count;

                    for (int j = 0; j < dgReport.Bands[i].Columns.Count; j++)
                    {
                        // Matches the grid column to a report column by rebuilding the field name
                        // from the band caption. Grid columns that match nothing are not exported.
                        List<FusilReportColumnsData> reportCDataList = reportColumnsList.Where(y => (headerCaption + y.ColumnName) == dgReport.Bands[i].Columns[j].FieldName).ToList();

                        if (reportCDataList != null && reportCDataList.Count > 0)
                        {
                            FusilReportColumnsData fclmdata = new FusilReportColumnsData();

                            fclmdata.ColumnName = dgReport.Bands[i].Columns[j].FieldName;
                            fclmdata.Caption = reportCDataList[0].Caption == string.Empty ? reportCDataList[0].ColumnName : reportCDataList[0].Caption;
                            fclmdata.DataType = reportCDataList[0].DataType;

                            reportColumnsClassList.Add(fclmdata);
                        }
                    }
                }

                // When the grouping key's TotalSum equals 1, a "Total"+name column is added after
                // all band columns for each grouped value column. Columns of type String, "data"
                // or Date get no total column.
                if (reportData.reportAdvGroupKeyData.TotalSum.Equals(1))
                {
                    foreach (FusilReportColumnsData rptColums in reportColsList)
                    {
                        if (rptColums.DataType != "String" && rptColums.DataType != "data" && rptColums.DataType != "Date")
                        {
                            FusilReportColumnsData fclmdata = new FusilReportColumnsData();

                            fclmdata.ColumnName = "Total" + rptColums.ColumnName;
                            // The total's caption is "Total " followed by the caption, or by the
                            // column name when the caption is empty.
                            fclmdata.Caption = rptColums.Caption == string.Empty ? "Total " + rptColums.ColumnName : "Total " + rptColums.Caption;
                            fclmdata.DataType = rptColums.DataType;

                            reportColumnsClassList.Add(fclmdata);
                        }
                    }
                }
            }

            return reportColumnsClassList;
        }
        /// <summary>
        /// Turns one report filter's current value into a list of strings, by the filter's data
        /// type. Only the first option with the given name is used, and a name or type that matches
        /// nothing gives an empty list.
        /// </summary>
        private List<string> GetListByType(FusilUserReportData reportData, string str)
        {
            List<FusilReportColumnsData> reportColumnsList = reportData.reportOptionsList.Where(x => x.ColumnName.Equals(str)).ToList();

            List<string> cellVals = new List<string>();

            if (reportColumnsList != null && reportColumnsList.Count() > 0)
            {
                // Dates are written as yyyy-MM-dd, whatever the user's culture.
                if (reportColumnsList[0].DataType.Equals(FusilDataTypes.date.ToString()))
                {
                    DateTime cellDateTime = reportData._reportOptData.GetDateTimeResultOfMember(str);
                    cellVals.Add(cellDateTime.ToString("yyyy-MM-dd"));
                }
                else if (reportColumnsList[0].DataType.Equals(FusilDataTypes.String.ToString()))
                {
                    cellVals.Add(reportData._reportOptData.GetStringResultOfMember(str));
                }
                else if (reportColumnsList[0].DataType.Equals(FusilDataTypes.commonMstData.ToString()))
                {
                    string cellVal = string.Empty;

                    // A single-selection master filter gives the selected item's Id, not its name.
                    if (reportColumnsList[0].MultiSelection == 0)
                    {
                        cellVals.Add(reportData._reportOptData.GetCommonMstDataResultOfMember(str).Id.ToString());
                    }
                    else if (reportColumnsList[0].MultiSelection == 1)
                    {
                        // When the first checkbox entry is "All" and it is selected, every name of
                        // the master type is loaded, in the option's sort order. Otherwise only
                        // the names of the checked entries are returned.
                        if (reportColumnsList[0].combocheckBoxList.Count() > 0 && reportColumnsList[0].combocheckBoxList[0].Selected && reportColumnsList[0].combocheckBoxList[0].Name.Equals("All"))
                        {
                            cellVals = GetAllMstNameList(Convert.ToInt32(reportColumnsList[0].MstType.Id), reportColumnsList[0].Orderby);
                        }
                        else
                        {
                            cellVals = reportColumnsList[0].combocheckBoxList.Where(x => x.Selected).Select(x => x.Name).ToList();
                            return cellVals;
                        }
                    }

                }
                else if (reportColumnsList[0].DataType.Equals(FusilDataTypes.Int.ToString()) || reportColumnsList[0].DataType.Equals(FusilDataTypes.BigInt.ToString()) || reportColumnsList[0].DataType.Equals(FusilDataTypes.Float.ToString()) || reportColumnsList[0].DataType.Equals(FusilDataTypes.Double.ToString()))
                {
                    decimal cellVal = reportData._reportOptData.GetDecimalResultOfMember(str);
                    cellVals.Add(cellVal.ToString());
                }
                else if (reportColumnsList[0].DataType.Equals("Decimal"))
                {
                    decimal cellVal = reportData._reportOptData.GetDecimalResultOfMember(str);
                    cellVals.Add(cellVal.ToString());
                }
            }

            return cellVals;
        }

        /// <summary>
        /// Looks up the master type's id list first, then gets all names for that list in the given
        /// order.
        /// </summary>
        private List<string> GetAllMstNameList(int mstTypeId, string orderby)
        {
            return new ReportListHelper().GetAllMstNameByTypeId(new ReportListHelper().GetMstTypeIdListData(mstTypeId), orderby);
        }

        /// <summary>
        /// Writes the data rows and a totals row to the sheet in a single block, starting at rowNo.
        /// The caller must already have moved rowNo past the caption row. The array has the data
        /// row count plus rowNo rows. For example, 3 rows at rowNo 2 give 5 rows: data on sheet
        /// rows 2–4, an empty row 5, and totals on row 6. Any extra rows are written as empty
        /// cells.
        /// </summary>
        private void WriteData(List<FusilReportColumnsData> reportColumnsList, List<Dictionary<string, object>> reportcollection,
            GridControl dgReport)
        {
            int rowCount = reportcollection.Count() + this.rowNo;
            object[,] reportArray = new object[rowCount, reportColumnsList.Count()];

            int i = 0;
            try
            {
                // If an exception occurs, this loop stops at the current row, and the rows filled
                // before it are still written.
                foreach (Dictionary<string, object> resCusList in reportcollection)
                {
                    int j = 0;

                    foreach (FusilReportColumnsData reportData in reportColumnsList)
                    {
                        if (resCusList != null)
                        {
                            string cellVal = string.Empty;

                            // When a row lacks the column key, the cell value stays empty.
                            if (resCusList.ContainsKey(reportData.ColumnName))
                            {
                                // A key that is present but holds null gives an empty string.
                                cellVal = Convert.ToString(resCusList[reportData.ColumnName]);
                            }
                            if (reportData.DataType.Equals(FusilDataTypes.String.ToString()))
                            {
                                reportArray[i, j] = cellVal;

                            }
                            else if (reportData.DataType.Equals(FusilDataTypes.date.ToString()))
                            {
                                // TryParse sets dtval to DateTime.MinValue when the text does not
                                // parse, so an empty or invalid date prints as that value's short
                                // date. Short dates follow the current culture.
                                DateTime dtval = DateTime.Now;
                                DateTime.TryParse(cellVal.ToString(), out dtval);
                                reportArray[i, j] = dtval.ToShortDateString();
                            }
                            else if (reportData.DataType.Equals("Decimal") || reportData.DataType.Equals(FusilDataTypes.Int.ToString())
                                || reportData.DataType.Equals(FusilDataTypes.BigInt.ToString())
                                || reportData.DataType.Equals(FusilDataTypes.Double.ToString()) || reportData.DataType.Equals(FusilDataTypes.Float.ToString()))
                            {
                                // Numeric values are placed as strings, and the column's number
                                // format from SetTheDataTypeToColumns applies to them on the
                                // sheet.
                                reportArray[i, j] = cellVal.ToString();
                            }
                            else if (reportData.DataType.Equals(FusilDataTypes.commonMstData.ToString()))
                            {
                                reportArray[i, j] = cellVal;
                            }
                            else if (reportData.DataType.Equals(FusilDataTypes.StringFormula.ToString())
                                || reportData.DataType.Equals(FusilDataTypes.QtyFormula.ToString())
                                || reportData.DataType.Equals(FusilDataTypes.RateFormula.ToString())
                                || reportData.DataType.Equals(FusilDataTypes.AmountFormula.ToString()))
                            {
                                // With a grid, formula cells are read from the grid using the
                                // row's position in the list, which relies on the grid rows being
                                // in the same order as the list. A null or "#Err" value leaves the
                                // cell empty. Without a grid, the dictionary value is used.
                                if (dgReport != null)
                                {
                                    object cellValObj = dgReport.GetCellValue(i, reportData.ColumnName);

                                    if (cellValObj != null && !cellValObj.ToString().Equals("#Err"))
                                    {
                                        reportArray[i, j] = cellValObj.ToString();
                                    }
                                }
                                else
                                {
                                    reportArray[i, j] = cellVal.ToString();
                                }
                            }
                            else
                            {
                                reportArray[i, j] = cellVal.ToString();
                            }
                        }

                        j++;

                        // j has already been incremented, so it is the one-based Excel column of
                        // the cell just filled, and rowNo+i is its sheet row.
                        this.BoldStatementReportColumns(reportData.ColumnName, this.rowNo + i, j, resCusList);
                    }

                    string isbld = string.Empty;

                    // An IsBold value other than "", "0" or "False" (for example "1" or "True")
                    // bolds the whole sheet row.
                    if (resCusList.ContainsKey("IsBold") && resCusList["IsBold"] != null)
                    {
                        isbld = resCusList["IsBold"].ToString();

                        if (isbld != "" && isbld != "0" && isbld != "False")
                        {
                            _sheet.Rows[this.rowNo + i, Type.Missing].Font.Bold = true;
                        }
                    }

                    i++;
                }
            }
            catch
            {

            }

            try
            {
                // For the statement report, totals come from the grid's total-summary items. For
                // any other report, they are summed from the row dictionaries.
                if (this._menuItemId.Equals(Convert.ToInt32(MenuItemId.SEL_LD_Statement_Report)))
                {
                    if (reportColumnsList != null && reportColumnsList.Count() > 0)
                    {
                        int j = 0;
                        // Skipping one index leaves an empty row between the data and the totals.
                        i++;

                        foreach (FusilReportColumnsData reportData in reportColumnsList)
                        {
                            // Only BigInt, Float and Int columns get a total. Every other type,
                            // including Decimal and Double, leaves its total cell empty.
                            if (!reportData.DataType.Equals(FusilDataTypes.BigInt.ToString())
                                && !reportData.DataType.Equals(FusilDataTypes.Float.ToString()) && !reportData.DataType.Equals(FusilDataTypes.Int.ToString()))
                            {
                                j++;
                                continue;
                            }

                            if (dgReport != null)
                            {
                                // Each summary item whose field matches the column writes into the
                                // same cell, so the last matching item's value is kept.
                                foreach (GridSummaryItem sumItem in dgReport.TotalSummary)
                                {
                                    if (sumItem.FieldName.Equals(reportData.ColumnName))
                                    {
                                        decimal sumNumber = 0;

                                        object cellValObj = dgReport.GetTotalSummaryValue(sumItem);

                                        if (cellValObj != null)
                                        {
                                            // A null summary value leaves the total at 0.
                                            sumNumber = new FooterValue().SumDecimalValue(cellValObj.ToString());
                                        }

                                        reportArray[i, j] = sumNumber;
                                    }
                                }
                            }

                            j++;
                        }

                        _sheet.Rows[this.rowNo + i, Type.Missing].Font.Bold = true;
                    }
                }
                else
                {
                    if (reportColumnsList != null && reportColumnsList.Count() > 0)
                    {
                        int j = 0;
                        i++;

                        foreach (FusilReportColumnsData reportData in reportColumnsList)
                        {
                            if (!reportData.DataType.Equals(FusilDataTypes.BigInt.ToString())
                                && !reportData.DataType.Equals(FusilDataTypes.Float.ToString()) && !reportData.DataType.Equals(FusilDataTypes.Int.ToString()))
                            {
                                j++;
                                continue;
                            }

                            // Sums the column across all row dictionaries.
                            decimal sumNumber = new FooterValue().ReturnSumValue(reportcollection, reportData.ColumnName);

                            reportArray[i, j] = sumNumber;

                            j++;
                        }

                        _sheet.Rows[this.rowNo + i, Type.Missing].Font.Bold = true;
                    }
                }
            }
            catch
            {

            }

            // The whole array goes to the sheet in one write, starting at column A of rowNo.
            this.AddExcelRows(rowCount, reportColumnsList.Count(), reportArray);

            this.AutoFitColumns(rowCount, reportColumnsList.Count());
        }

        /// <summary>
        /// Bolds one cell of a statement row. When the row's IsBoldRow value is "1", the ledger,
        /// document, date and balance columns are bolded. When IsBoldSinkRow is "1", the currency,
        /// message, reference, narration and cheque columns are bolded. The two checks run
        /// separately, so an exception in the first does not skip the second.
        /// </summary>
        private void BoldStatementReportColumns(string colName, int rowno, int colNo, Dictionary<string, object> obj)
        {
            try
            {
                if (obj.ContainsKey(StatementCols.IsBoldRow.ToString()))
                {
                    if (obj[StatementCols.IsBoldRow.ToString()] != null)
                    {
                        StatementCols repCols;

                        if (obj[StatementCols.IsBoldRow.ToString()].ToString().Equals("1"))
                        {
                            // The column name must exactly match a StatementCols member name. Any
                            // other column is left as it is.
                            if (StatementCols.TryParse(colName, out repCols))
                            {
                                if (StatementCols.LedgerName.Equals(repCols) || StatementCols.DocBranch.Equals(repCols)
                                       || StatementCols.DocumentType.Equals(repCols) || StatementCols.DocNo.Equals(repCols) || StatementCols.DocDate.Equals(repCols) || StatementCols.Balance.Equals(repCols) || StatementCols.BalanceSide.Equals(repCols))
                                {
                                    _sheet.Cells[rowno, colNo].Font.Bold = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
             
            try
            {
                if (obj.ContainsKey(StatementCols.IsBoldSinkRow.ToString()))
                {
                    if (obj[StatementCols.IsBoldSinkRow.ToString()] != null)
                    {
                        StatementCols repCols;

                        if (obj[StatementCols.IsBoldSinkRow.ToString()].ToString().Equals("1"))
                        {
                            if (StatementCols.TryParse(colName, out repCols))
                            {
                                if (StatementCols.Currency.Equals(repCols) || StatementCols.DispMessage.Equals(repCols)
                                     || StatementCols.Refno.Equals(repCols) || StatementCols.Narration.Equals(repCols) || StatementCols.DispMessage.Equals(repCols) || StatementCols.ChequeNo.Equals(repCols) || StatementCols.ChequeDate.Equals(repCols))
                                {
                                    _sheet.Cells[rowno, colNo].Font.Bold = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
               
            }
        }
        /// <summary>
        /// Auto-fits the column widths over a block that starts one row above rowNo (the caption
        /// row) and spans rowCount rows by colCount columns. For example, rowNo 2 gives a block
        /// starting at A1.
        /// </summary>
        private void AutoFitColumns(int rowCount, int colCount)
        {
            string cellAddress = "A" + (rowNo - 1).ToString();
            _range = _sheet.get_Range(cellAddress, _optionalValue);
            _range = _range.get_Resize(rowCount, colCount);
            _range.Columns.AutoFit();

        }
        /// <summary>
        /// Merges the current row from columnNo to columnsCount and writes the report name there in
        /// 18-point bold, centred.
        /// </summary>
        private void MergeCellsForReportNamePrintingInHeader(int columnsCount, string reportName)
        {
            Excel.Range firstCol = _sheet.Cells[this.rowNo, this.columnNo];

            Excel.Range lastCol = _sheet.Cells[this.rowNo, columnsCount];

            Excel.Range columnsRange = _sheet.get_Range(firstCol, lastCol);

            columnsRange.MergeCells = true;

            columnsRange.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;

            columnsRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            columnsRange.Value2 = reportName;
            columnsRange.Font.Bold = true;
            columnsRange.Font.Size = 18;
        }
        /// <summary>
        /// Merges the current row from startNo to endNo and writes the band caption there, centred.
        /// The style is applied afterwards by the caller.
        /// </summary>
        private void MergeCellsForBodyHeader(int startNo, int endNo, string cellValue)
        {
            Excel.Range firstCol = _sheet.Cells[this.rowNo, startNo];

            Excel.Range lastCol = _sheet.Cells[this.rowNo, endNo];

            Excel.Range columnsRange = _sheet.get_Range(firstCol, lastCol);

            columnsRange.MergeCells = true;

            columnsRange.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;

            columnsRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

            columnsRange.Value2 = cellValue;
        }
        /// <summary>
        /// ReleaseComObject drops this runtime's reference to the COM object, and the GC.Collect
        /// call after each release frees wrappers that are no longer reachable. A failure shows its
        /// message and does not stop the remaining releases.
        /// </summary>
        private void ReleaseObject(Object obj)
        {
            if (obj != null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);

                    obj = null;
                }
                catch (Exception ex)
                {
                    obj = null;
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                finally
                {
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// Sets a number format on each whole sheet column, one per exported column in list order,
        /// starting at columnNo. Types are compared in lower case. Text, date, string and
        /// stringformula use "@", and any unlisted type such as int or decimal also falls to "@".
        /// Qty, rate and amount types, with or without "formula", use the user's decimal places
        /// stored in the session.
        /// </summary>
        private void SetTheDataTypeToColumns(List<FusilReportColumnsData> columnsDataMembersList)
        {
            try
            {
                // Despite its name, this is a column index. It starts one before columnNo, so the
                // first entry formats column columnNo.
                int rowIndex = this.columnNo - 1;

                VoucherDataHelper vdataHelper = new VoucherDataHelper();

                foreach (FusilReportColumnsData columnsDataMember in columnsDataMembersList)
                {
                    if (columnsDataMember.DataType.ToLower() == "text" || columnsDataMember.DataType.ToLower() == "date")
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormat = "@";
                    }
                    else if (columnsDataMember.DataType.ToLower() == "string" || columnsDataMember.DataType.ToLower() == "stringformula")
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormatLocal = "@";
                    }
                    else if (columnsDataMember.DataType.ToLower() == "qty" || columnsDataMember.DataType.ToLower() == "qtyformula")
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormat = vdataHelper.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces);
                    }
                    else if (columnsDataMember.DataType.ToLower() == "rate" || columnsDataMember.DataType.ToLower() == "rateformula")
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormat = vdataHelper.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces);
                    }
                    else if (columnsDataMember.DataType.ToLower() == "amount" || columnsDataMember.DataType.ToLower() == "amountformula")
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormat = vdataHelper.GetUserPreferedNumericFormatString(CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces);
                    }
                    else
                    {
                        _sheet.Columns[rowIndex + 1, Type.Missing].NumberFormatLocal = "@";
                    }

                    rowIndex++;
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }
        /// <summary>
        /// Writes the report's filter values across one row. Each visible option that is not a
        /// custom control adds three cells: its caption (or name when the caption is empty), its
        /// value, and a blank spacer. For example, two filters give six cells. The header style
        /// then covers columnNo through the report's column count, which can differ from the number
        /// of cells written.
        /// </summary>
        private void SetReportHeaderData(FusilUserReportData reportData)
        {
            try
            {
                List<string> rValues = new List<string>();

                foreach (FusilReportColumnsData rOptions in reportData.reportOptionsList)
                {
                    if (!rOptions.DataType.Equals(FDataTypes.CustomControl.ToString()) && !rOptions.IsHidden)
                    {
                        if (rOptions.DataType.Equals(FusilDataTypes.String.ToString()))
                        {
                            rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                            rValues.Add(reportData._reportOptData.GetStringResultOfMember(rOptions.ColumnName).ToString());
                            rValues.Add(string.Empty);
                        }
                        else if (rOptions.DataType.Equals(FusilDataTypes.date.ToString()))
                        {
                            rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                            rValues.Add(reportData._reportOptData.GetDateTimeResultOfMember(rOptions.ColumnName).ToShortDateString());
                            rValues.Add(string.Empty);
                        }
                        else if (rOptions.DataType.Equals("Decimal") || rOptions.DataType.Equals(FusilDataTypes.Int.ToString())
                            || rOptions.DataType.Equals(FusilDataTypes.BigInt.ToString())
                            || rOptions.DataType.Equals(FusilDataTypes.Double.ToString()) || rOptions.DataType.Equals(FusilDataTypes.Float.ToString()))
                        {
                            rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                            rValues.Add(reportData._reportOptData.GetDecimalResultOfMember(rOptions.ColumnName).ToString());
                            rValues.Add(string.Empty);
                        }
                        else if (rOptions.DataType.Equals(FusilDataTypes.commonMstData.ToString()) || rOptions.DataType.Equals(FusilDataTypes.organisationData.ToString())
                            || rOptions.DataType.Equals(FusilDataTypes.chartOfAccountData.ToString()))
                        {
                            // The BranchName filter is left out of the line.
                            if (rOptions.ColumnName.Equals(FCols.BranchName.ToString()))
                            {
                                continue;
                            }

                            if (rOptions.MultiSelection == 0)
                            {
                                rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                                rValues.Add(reportData._reportOptData.GetCommonMstDataResultOfMember(rOptions.ColumnName).Name);
                                rValues.Add(string.Empty);
                            }
                            else if (rOptions.MultiSelection == 1)
                            {
                                rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                                string selVal = reportData._reportOptData.GetStringResultOfMember(rOptions.ColumnName).ToString();

                                // When a multi-select BranchId filter has nothing selected, the
                                // line shows the branches that apply to the logged-in user.
                                if (rOptions.ColumnName.Equals(FCols.BranchId.ToString()) && string.IsNullOrEmpty(selVal))
                                {
                                    selVal = this.GetBranchesList();
                                }

                                rValues.Add(selVal);

                                rValues.Add(string.Empty);
                            }
                        }
                        else
                        {
                            rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
                            rValues.Add(reportData._reportOptData.GetStringResultOfMember(rOptions.ColumnName).ToString());
                            rValues.Add(string.Empty);
                        }
                    }
                }

                string[] stringArray = rValues.ToArray();

                if (stringArray != null && stringArray.Count() != 0)
                {
                    this.AddExcelRows(1, stringArray.Count(), stringArray);
                    this.SetHeaderStyle(reportData.reportColumnsList.Count());
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Returns the names of the user's applicable branches, joined with commas. STUFF removes
        /// the leading comma, and ISNULL gives an empty string when there are none.
        /// </summary>
        private string GetBranchesList()
        {
            string _query = @"select ISNULL(STUFF((SELECT ',' + dbo.MstName(BranchId)
from GetApplicableBranches(" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString() + @")
FOR XML PATH ('') ),1,1,''),'') as Branches";

            return new GetDataBaseResultHelper().GetResultFromDB(_query);
        }

        /// <summary>
        /// Centres and bolds the current row from columnNo to columnsCount.
        /// </summary>
        private void SetHeaderStyle(int columnsCount)
        {
            Excel.Range firstCol = _sheet.Cells[this.rowNo, this.columnNo];

            Excel.Range lastCol = _sheet.Cells[this.rowNo, columnsCount];

            Excel.Range columnNamesRange = _sheet.get_Range(firstCol, lastCol);

            columnNamesRange.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;

            columnNamesRange.Font.Bold = true;
            columnNamesRange.Font.Color = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Writes the captions in one row from column A (an empty caption falls back to the column
        /// name) and then styles that row. SetHeaderStyle uses _range, so it depends on
        /// AddExcelRows having just pointed _range at this row.
        /// </summary>
        private void CreateColumnsHeader(List<FusilReportColumnsData> reportColumnsList)
        {
            List<string> rValues = new List<string>();

            foreach (FusilReportColumnsData rOptions in reportColumnsList)
            {
                rValues.Add(rOptions.Caption == string.Empty ? rOptions.ColumnName : rOptions.Caption);
            }

            string[] stringArray = rValues.ToArray();

            this.AddExcelRows(1, stringArray.Count(), stringArray);
            this.SetHeaderStyle(_range);
        }
        /// <summary>
        /// Styles a range as a column header: bold blue text, thin borders and a light-blue fill.
        /// ToOle converts each colour to the OLE value that Excel expects.
        /// </summary>
        private void SetHeaderStyle(Excel.Range range)
        {
            _font = range.Font;
            _font.Bold = true;
            _font.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Blue);
            range.Borders.Weight = XlBorderWeight.xlThin;
            range.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightBlue);
        }
        /// <summary>
        /// For each CompanyInfoData child, writes the company name in bold, then the two address
        /// lines and the city, each on its own row only when present. It then merges the next row
        /// and leaves rowNo one row past it as a spacer.
        /// </summary>
        private void getCompanyInfoData(XElement companyInfoXEle, int columnsCount)
        {
            foreach (XElement f in companyInfoXEle.Elements())
            {
                if (f.Name.LocalName.Equals("CompanyInfoData"))
                {
                    this.SetCompanyInfoData(f, "CompanyName", columnsCount, true);
                    this.SetCompanyInfoData(f, "Address1", columnsCount, false);
                    this.SetCompanyInfoData(f, "Address2", columnsCount, false);
                    this.SetCompanyInfoData(f, "City", columnsCount, false);

                    Excel.Range firstCol = _sheet.Cells[this.rowNo, 1];

                    Excel.Range lastCol = _sheet.Cells[this.rowNo, columnsCount];

                    Excel.Range columnNamesRange = _sheet.get_Range(firstCol, lastCol);

                    columnNamesRange.MergeCells = true;

                    // The row count here is rowNo itself, so with rowNo 5 an empty string goes
                    // into A5 through A9. Later writes at those rows replace it.
                    this.AddExcelRows(rowNo, 1, string.Empty);
                    this.rowNo++;
                }
            }
        }
        /// <summary>
        /// Writes one company attribute on a merged, centred row from columnNo to columnsCount,
        /// then moves down one row. A missing or empty attribute writes nothing and does not use up
        /// a row.
        /// </summary>
        private void SetCompanyInfoData(XElement xele, string attributeName, int columnsCount, bool isBold)
        {
            if (xele.Attribute(attributeName) != null && !string.IsNullOrEmpty(xele.Attribute(attributeName).Value))
            {
                name = xele.Attribute(attributeName).Value;

                Excel.Range firstCol = _sheet.Cells[rowNo, columnNo];

                Excel.Range lastCol = _sheet.Cells[rowNo, columnsCount];

                Excel.Range columnNamesRange = _sheet.get_Range(firstCol, lastCol);

                columnNamesRange.MergeCells = true;
                columnNamesRange.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
                columnNamesRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;

                // With rowNo as the row count, the value fills rowNo cells of column A. For
                // example, at row 2 it fills A2 and A3, and the next row's write replaces A3.
                this.AddExcelRows(rowNo, 1, name);

                if (isBold)
                {
                    columnNamesRange.Font.Bold = true;
                }

                rowNo++;
            }
        }
        /// <summary>
        /// Writes values into a block anchored at column A of rowNo, resized to rowCount rows by
        /// colCount columns. A one-row string array fills across, a two-dimensional array fills
        /// cell by cell, and a single value fills every cell. rowNo is not changed here; the caller
        /// advances it.
        /// </summary>
        private void AddExcelRows(int rowCount, int colCount, object values)
        {
            string cellAddress = "A" + rowNo.ToString();
            _range = _sheet.get_Range(cellAddress, _optionalValue);
            _range = _range.get_Resize(rowCount, colCount);
            _range.set_Value(_optionalValue, values);
        }

        /// <summary>
        /// Exports several row lists, one sheet per list, to a single workbook, and returns the
        /// saved path or an empty string. Each list is paired with the column list that has the
        /// same key. Empty lists and keys with no column list get no sheet.
        /// </summary>
        public string ExportDataProcessForCommon(Dictionary<string, object> headerdict, Dictionary<string, List<FusilReportColumnsData>> reportColumnsList,
            Dictionary<string, List<Dictionary<string, object>>> reportBodySource)
        {
            string str = string.Empty;

            if (reportColumnsList != null && reportColumnsList.Count() > 0 && reportBodySource != null && reportBodySource.Count > 0)
            {
                try
                {
                    string desFilePath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(desFilePath);
                    string filename = desFilePath + "\\";

                    string _timeString = _menuItemName + " " + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";

                    if (!di.Exists)
                    {
                        di.Create();
                    }

                    bool exelFileCreated = false;

                    try
                    {
                        _excelApp = new Microsoft.Office.Interop.Excel.Application();
                        _books = _excelApp.Workbooks;
                        _book = _books.Add(_optionalValue);
                        // Unlike the main export, no sheet is chosen here. The workbook's default
                        // sheets stay in the file, and new sheets are placed after the first one.
                        _sheets = _excelApp.Worksheets;
                        exelFileCreated = true;
                    }
                    catch
                    {
                        _msgh.MessageBox(MessageType.Error, "Excel File Could not be Created");
                        return str;
                    }


                    if (exelFileCreated)
                    {
                        if (reportBodySource != null && reportBodySource.Count > 0)
                        {
                            int sheetIndex = 0;

                            for (int svIndex = 0; svIndex < reportBodySource.Count; svIndex++)
                            {
                                var pair = reportBodySource.ElementAt(svIndex);

                                if (pair.Value != null && pair.Value.Count > 0)
                                {
                                    // FirstOrDefault on a KeyValuePair gives a default pair with a
                                    // null Value when no key matches, and the following null check
                                    // skips it.
                                    KeyValuePair<string, List<FusilReportColumnsData>> clmdatalist = reportColumnsList.Where(x => x.Key.Equals(pair.Key)).FirstOrDefault();

                                    if (clmdatalist.Value != null)
                                    {
                                        List<FusilReportColumnsData> svColsDataCMDList = clmdatalist.Value;

                                        if (svColsDataCMDList != null)
                                        {
                                            _sheet = (Excel.Worksheet)_sheets.Add(Type.Missing, _sheets[sheetIndex + 1], Type.Missing, Type.Missing);

                                            // The sheet is named after the dictionary key, keeping
                                            // only letters, digits, space, underscore and hyphen.
                                            string sheetName = Regex.Replace(clmdatalist.Key, "[^0-9A-Za-z _-]", "");
                                            _sheet.Name = sheetName;

                                            // Each sheet starts at row 1 and has only captions,
                                            // data and totals, without company or title rows.
                                            rowNo = 1;
                                            columnNo = 1;

                                            this.CreateColumnsHeader(svColsDataCMDList);
                                            rowNo++;
                                            // No grid is passed, so formula columns use the
                                            // dictionary values, and totals are summed from the
                                            // dictionaries unless the menu is the statement
                                            // report.
                                            this.WriteData(svColsDataCMDList, pair.Value, null);
                                            sheetIndex++;
                                        }
                                    }
                                }
                            }
                        }

                        string extnsn = ".xlsx";
                        string excelfilename = string.Format(_timeString + "" + extnsn);

                        str = filename + excelfilename;

                        // Saves with exclusive access, closes with changes saved and quits Excel,
                        // as in the main export.
                        _book.SaveAs(str, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        _book.Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                        _excelApp.Quit();
                    }
                }
                catch (Exception ex)
                {
                    _msgh.MessageBox(MessageType.Error, "Error while generating Excel report");
                }
                finally
                {
                    // Releases the COM references in the reverse order of creation, whether the
                    // export succeeded or not.
                    this.ReleaseObject(_sheet);
                    this.ReleaseObject(_sheets);
                    this.ReleaseObject(_book);
                    this.ReleaseObject(_books);
                    this.ReleaseObject(_excelApp);
                }

                // The folder opens when a path was set. Otherwise "No Data Found to Export." is
                // shown.
                if (str != null && !string.IsNullOrEmpty(str))
                {
                    TaxReportsHelper folderhelper = new TaxReportsHelper();
                    folderhelper.OpenFileSavedFolder(str);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No Data Found to Export.");
                }

                return str;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "There is no Data.");
                return str;
            }
        }

        /// <summary>
        /// Writes header key/value pairs across one row as caption, value and a blank spacer; a
        /// null value becomes an empty cell. The row is then styled from columnNo to repcolsCount.
        /// </summary>
        private void SetExcelexportHeaderData(Dictionary<string, object> headerdict, int repcolsCount)
        {
            try
            {
                List<string> rValues = new List<string>();

                foreach (KeyValuePair<string, object> rOptions in headerdict)
                {
                    rValues.Add(rOptions.Key);
                    if (rOptions.Value != null)
                    {
                        rValues.Add(rOptions.Value.ToString());
                    }
                    else
                    {
                        rValues.Add(string.Empty);
                    }

                    rValues.Add(string.Empty);
                }

                string[] stringArray = rValues.ToArray();

                if (stringArray != null && stringArray.Count() != 0)
                {
                    this.AddExcelRows(1, stringArray.Count(), stringArray);
                    this.SetHeaderStyle(repcolsCount);
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

    }
}
