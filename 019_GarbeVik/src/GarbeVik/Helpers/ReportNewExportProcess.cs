/*
 * Exports a report grid to an .xlsx file in the ExportFiles folder under the application
 * directory. The grid is the supplied view, or a new view built around the given DataTable. A
 * custom sheet header is added: company name and address rows when company info is available, the
 * menu item name as a title, and one row of the visible report option captions and values. The
 * header rows are merged across columns 0 to 5. Each summary view defined in the report options is
 * grouped from the same table and written to the same file as an extra sheet. The user is then
 * offered to open the file, and its path is returned.
 */
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Export;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    public class ReportNewExportProcess
    {
        /// <summary>
        /// Returns the full path of the written file, or an empty string when neither a DataTable
        /// nor a view was given and nothing was exported.
        /// </summary>
        public string ExportReportProcess(DataTable dt, string menuitemname, TableView gctv, LandevelUserReportData reportData)
        {
            XElement compInfoXEle = new XElement("CompanyInfo");
            string fileFullName = string.Empty;
            TableView tv = null;
            // A null DataTable means the caller's existing view is exported as is. Otherwise a
            // fresh GridControl and TableView are bound to the table, so the caller's grid layout
            // is not used.
            if (dt == null)
            {
                if (gctv != null )                
                {
                    tv = gctv;
                }
            }
            else
            {
                GridControl grdControl = new GridControl();
                tv = new TableView();
                grdControl.ItemsSource = dt;
                grdControl.View = tv;
            }
            if (tv != null)
            {
                // Company info is fetched only when ModeValidation passes or a network is
                // available. Otherwise the empty CompanyInfo element yields no company rows in the
                // header.
                if (new ModeHelper().ModeValidation() || NetworkInterface.GetIsNetworkAvailable())
                {
                    compInfoXEle = new ReportListHelper().GetCompanyInfoDataXEle();
                }
                // Built before the export so each summary sheet can be appended after the main
                // sheet has been written.
                Dictionary<string, TableView> summaryViewDictionary = GetSummaryViewListToExportInTableView(reportData, dt);
                // DataAware export writes cell values with their data types. SingleFile mode puts
                // this view on one sheet, named "Report".
                XlsxExportOptionsEx options = new XlsxExportOptionsEx
                {
                    ExportType = ExportType.DataAware,
                    ExportMode = XlsxExportMode.SingleFile,
                    SheetName = "Report",
                };
                // The export folder sits next to the executable and is created on first use.
                string newDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExportFiles");
                var di = new DirectoryInfo(newDirPath);
                if (!di.Exists)
                {
                    di.Create();
                }

                // The file name is the menu item name followed by the date as day-month-year and
                // the time as hours.minutes.seconds. Dots replace colons, which are not allowed in
                // Windows file names. Exports made in different seconds therefore do not overwrite
                // each other.
                string fname = string.Format("{0}_{1:dd-MM-yyyy_HH.mm.ss}.xlsx", menuitemname, DateTime.Now);
                fileFullName = Path.Combine(newDirPath, fname);
                if (tv != null)
                {
                    //Add company name, address, report options, etc to excel sheet header
                    options.CustomizeSheetHeader += ( ContextEventArgs e) =>
                    {
                        IExportContext context = e.ExportContext;
                        // Counts the company rows added, four per CompanyInfoData element; the
                        // merge loop below uses it to limit how many header rows are merged.
                        int titleRow = 0;
                        foreach (XElement excel in compInfoXEle.Elements())
                        {
                            if (excel.Name.LocalName.Equals("CompanyInfoData"))
                            {
                                // Value is read directly, so each CompanyInfoData element must
                                // carry all four attributes.
                                string company = excel.Attribute("CompanyName").Value;
                                string address = excel.Attribute("Address1").Value;
                                string address2 = excel.Attribute("Address2").Value;
                                string city = excel.Attribute("City").Value;
                                // The company name is set in 14-point type and the address lines
                                // in 12-point, all bold, dark blue and centred through
                                // GetCellobject.
                                context.AddRow(GetCellobject(company, 14));
                                context.AddRow(GetCellobject(address, 12));
                                context.AddRow(GetCellobject(address2, 12));
                                context.AddRow(GetCellobject(city, 12));
                                titleRow += 4;
                            }
                        }
                        // The report title row always follows the company rows. With no company
                        // info it is row 0.
                        context.AddRow(GetCellobject(menuitemname, 16));
                        // Adds one row holding caption, value and a blank spacer cell for each
                        // visible report option, in option order.
                        var cellsList = SetReportHeaderData(reportData);
                        if (cellsList != null && cellsList.Count > 0)
                        {
                            context.AddRow(cellsList.ToArray());
                        }
                        // A blank row separates the header from the grid's own column headings.
                        context.AddRow(GetCellobject("", 12));//extra space
                        // The company, address and title rows, up to the first five header rows,
                        // are merged across columns 0 to 5.
                        int lastColumn = 5;
                        // With one company element, titleRow is 4 and rows 0 to 4 (company rows
                        // plus title) are merged. With none, titleRow is 0 and only row 0, the
                        // title, is merged. With two elements, titleRow is 8 but the cap of 4
                        // still stops at row 4.
                        for (int row = 0; row <= 4 && row <= titleRow; row++)
                        {
                            context.MergeCells(XlCellRange.FromLTRB(0, row, lastColumn, row));
                        }
                    };
                    // Writes the main sheet; the header handler runs during this call.
                    tv.ExportToXlsx(fileFullName, options);
                }
                foreach (var item in summaryViewDictionary)
                {
                    // The sheet name is the option's column name, so each summary view gets its
                    // own sheet.
                    string sheetname = item.Key;
                    var viewTable = item.Value;
                    XlsxExportOptionsEx opts = new XlsxExportOptionsEx
                    {
                        ExportType = ExportType.DataAware,
                        ExportMode = XlsxExportMode.SingleFile,
                        SheetName = sheetname,
                    };
                    // Each summary view is written to the same file path with its own sheet name,
                    // after the main sheet.
                    viewTable.ExportToXlsx(fileFullName, opts);
                }

                // Process.Start on the file path opens the workbook in the program associated with
                // .xlsx, if the user answers Yes.
                if (new MSGHelper().MessageBox(MessageType.Success, "Excel file generated successfully.\nDo you want open the file location ?", "Yes", "No"))
                {
                    Process.Start(fileFullName);
                }
            }
            return fileFullName;
        }

        /// <summary>
        /// Builds the header cells from the report's option list. Each visible option contributes
        /// three cells: caption (or column name when the caption is empty), its current value read
        /// from _reportOptData in the form matching its data type, and an empty spacer. Errors are
        /// shown in a message box and whatever was built so far is returned.
        /// </summary>
        private List<CellObject> SetReportHeaderData(LandevelUserReportData reportData)
        {
            List<CellObject> cellvalues = new List<CellObject>();
            try
            {
                List<string> reportvalues = new List<string>();
                foreach (LandevelReportColumnsData reportOptData in reportData.reportOptionsList)
                {
                    // Options with the Hidden data type or the IsHidden flag are left out of the
                    // header.
                    if (!reportOptData.DataType.Equals(FDataTypes.Hidden.ToString()) && (!reportOptData.IsHidden))
                    {
                        if (reportOptData.DataType.Equals(LandevelDataTypes.Text.ToString()))
                        {
                            reportvalues.Add(reportOptData.Caption == string.Empty ? reportOptData.ColumnName : reportOptData.Caption);
                            reportvalues.Add(reportData._reportOptData.GetStringResultOfMember(reportOptData.ColumnName).ToString());
                            reportvalues.Add(string.Empty);
                        }
                        else if (reportOptData.DataType.Equals(LandevelDataTypes.Date.ToString()))
                        {
                            reportvalues.Add(reportOptData.Caption == string.Empty ?
                                reportOptData.ColumnName : reportOptData.Caption);
                            // Dates are rendered with ToShortDateString, so the format follows the
                            // current culture.
                            reportvalues.Add(reportData._reportOptData.
                                GetDateTimeResultOfMember(reportOptData.ColumnName).ToShortDateString());
                            reportvalues.Add(string.Empty);
                        }
                        else if (reportOptData.DataType.Equals("Decimal") ||
                            reportOptData.DataType.Equals(LandevelDataTypes.Number.ToString()) ||
                            reportOptData.DataType.Equals(LandevelDataTypes.Percentage.ToString()) ||
                            reportOptData.DataType.Equals(LandevelDataTypes.Currency.ToString()) ||
                            reportOptData.DataType.Equals(LandevelDataTypes.Auto.ToString()))
                        {
                            reportvalues.Add(reportOptData.Caption == string.Empty ? reportOptData.ColumnName : reportOptData.Caption);
                            reportvalues.Add(reportData._reportOptData.GetDecimalResultOfMember(reportOptData.ColumnName).ToString());
                            reportvalues.Add(string.Empty);
                        }
                        else if (reportOptData.DataType.Equals(LandevelDataTypes.Select.ToString()) ||
                            reportOptData.DataType.Equals(LandevelDataTypes.UserRates.ToString()) ||
                            reportOptData.DataType.Equals(LandevelDataTypes.Glcc.ToString()))
                        {

                            // Select-type options whose column is UserRates add nothing, not even
                            // a caption.
                            if (!reportOptData.ColumnName.Equals(FCols.UserRates.ToString()))
                            {
                                // Single-selection options show the Name of the selected master
                                // record. Multi-selection options show their stored string value
                                // instead.
                                if (reportOptData.MultiSelection == (byte)FMultiSelection.No)
                                {
                                    reportvalues.Add(reportOptData.Caption == string.Empty ?
                                        reportOptData.ColumnName : reportOptData.Caption);
                                    reportvalues.Add(reportData._reportOptData.
                                        GetCommonMstDataResultOfMember(reportOptData.ColumnName).Name);
                                    reportvalues.Add(string.Empty);
                                }
                                else if (reportOptData.MultiSelection == (byte)FMultiSelection.Yes)
                                {
                                    reportvalues.Add(reportOptData.Caption == string.Empty ?
                                        reportOptData.ColumnName : reportOptData.Caption);
                                    string bankname = reportData._reportOptData.
                                        GetStringResultOfMember(reportOptData.ColumnName).ToString();
                                    // For the branch-wise column, an empty selection is shown as
                                    // the full comma-separated list of branches available to the
                                    // user.
                                    if (reportOptData.ColumnName.Equals(FCols.BranchWiseCasE.ToString()) && string.IsNullOrEmpty(bankname))
                                    {
                                        bankname = GetBranchesList();
                                    }
                                    reportvalues.Add(bankname);
                                    reportvalues.Add(string.Empty);
                                }
                            }
                        }
                        else
                        {
                            reportvalues.Add(reportOptData.Caption == string.Empty ? reportOptData.ColumnName : reportOptData.Caption);
                            reportvalues.Add(reportData._reportOptData.GetStringResultOfMember(reportOptData.ColumnName).ToString());
                            reportvalues.Add(string.Empty);
                        }

                    }

                }
                string[] reportHeader = reportvalues.ToArray();
                if (reportHeader != null && reportHeader.Length > 0)
                {
                    foreach (string value in reportHeader)
                    {
                        // Each header cell is bold, 11-point and centred; unlike GetCellobject, no
                        // font colour is set.
                        cellvalues.Add(new CellObject
                        {
                            Value = value,
                            Formatting = new XlFormattingObject
                            {
                                Font = new XlCellFont
                                {
                                    Bold = true,
                                    Size = 11,
                                },
                                Alignment = new XlCellAlignment
                                {
                                    HorizontalAlignment = XlHorizontalAlignment.Center,
                                },
                            }
                        });


                    }
                }
            }
            catch (Exception ex)
            {
                // On error the message is shown to the user and the partly filled list is still
                // returned, so the export continues.
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }
            return cellvalues;
        }

        /// <summary>
        /// Returns the names of the branches applicable to the logged-in user, joined with commas;
        /// STUFF strips the leading comma. ISNULL turns an empty result into an empty string, so
        /// with branches A and B the result is "A,B".
        /// </summary>
        private string GetBranchesList()
        {
            string result = "select ISNULL(STUFF((SELECT ',' + dbo.MstName(BranchId)\r\nfrom GetApplicableBranches(" + LoginUserSessionForDataLib._userId.ToString() + ")\r\nFOR XML PATH ('') ),1,1,''),'') as Branches";
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(result);
        }

        /// <summary>
        /// Builds one bold, dark blue, centred header cell at the given point size.
        /// </summary>
        private CellObject GetCellobject(string cellvalue, int fontsize)
        {
            CellObject cellobj = new CellObject
            {
                Value = cellvalue,
                Formatting = new XlFormattingObject
                {
                    Font = new XlCellFont
                    {
                        Bold = true,
                        Size = fontsize,
                        Color = System.Drawing.Color.DarkBlue
                    },
                    Alignment = new XlCellAlignment
                    {
                        HorizontalAlignment = XlHorizontalAlignment.Center,
                    },
                }
            };
            return cellobj;
        }

        /// <summary>
        /// Creates one grouped TableView per report option that defines both SummaryViewKeys and
        /// SummaryViewValues, keyed by the option's column name. Keys and values are
        /// semicolon-separated lists passed to ReportGroupByProcessByCondition over the body table.
        /// </summary>
        private Dictionary<string, TableView> GetSummaryViewListToExportInTableView(LandevelUserReportData reportData, DataTable bodySourcedt)
        {
            Dictionary<string, TableView> summaryViewDictionary = new Dictionary<string, TableView>();
            if (reportData.DynamicReportOptsList != null)
            {
                List<LandevelReportColumnsData> sumryViewList = reportData.DynamicReportOptsList.Where(x => !string.IsNullOrEmpty(x.SummaryViewKeys)
                && !string.IsNullOrEmpty(x.SummaryViewValues)).ToList();
                if (sumryViewList != null && sumryViewList.Count > 0)
                {
                    for (int i = 0; i < sumryViewList.Count; i++)
                    {
                        // When two options share a column name, only the first one produces a
                        // sheet, which keeps the dictionary keys and sheet names unique.
                        if (!summaryViewDictionary.ContainsKey(sumryViewList[i].ColumnName))
                        {
                            // Both strings are split on ';'. For example, "Branch;Region" and
                            // "Sum;Count" pass two keys and two values to the grouping helper.
                            string[] keysArray = sumryViewList[i].SummaryViewKeys.Split(';');
                            string[] valuesArray = sumryViewList[i].SummaryViewValues.Split(';');
                            DataTable viewSrc = new LandevelUserReportsHelper().
                                ReportGroupByProcessByCondition(bodySourcedt, keysArray.ToList(), valuesArray.ToList());
                            // Each view needs its own GridControl as its host so that it can be
                            // exported to Excel.
                            GridControl grdControl = new GridControl();
                            TableView tv = new TableView();
                            grdControl.ItemsSource = viewSrc;
                            grdControl.View = tv;
                            summaryViewDictionary.Add(sumryViewList[i].ColumnName, tv);
                        }
                    }
                }
            }
            return summaryViewDictionary;
        }
    }
}
