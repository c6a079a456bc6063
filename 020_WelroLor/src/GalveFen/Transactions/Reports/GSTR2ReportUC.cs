/*
 * Exports purchase data into a copy of an Excel template. The constructor builds a header form
 * from system-defined columns and loads the month and state lookup lists. The Generate button on
 * that header starts the export. GenerateClickProcess opens GSTR2.xlsx from HelperFiles, and for
 * each sheet whose name matches one of six known names it asks GetPurchaseDataFromDataBase for an
 * XML result of that report type, then hands it to a writer that turns each child element into one
 * row. Writers fill a 2-D array that AddExcelRows pastes in one call from A2, and the workbook is
 * saved under ExportFiles with a time-stamped name.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace GalveFen.Transactions.Reports
{
    public class GSTR2ReportUC : FusilBaseTrans
    {
        #region Global Varibales

        public FI_TransDesigner.CustomControls.CustomGrid mainGrid;

        /// <summary>
        /// Panel that Design replaces with the header layout built from _configData; it becomes the
        /// control's Content.
        /// </summary>
        public FI_TransDesigner.CustomControls.CustomGrid mainGridPanel;

        public FusilTransProcess _oth;

        private FusilTransDesigner _dh = null;

        internal FTransViewModel _viewModel;

        public FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Runs the stored-procedure calls in GetPurchaseDataFromDataBase; created in the
        /// constructor before any export can start.
        /// </summary>
        DataConnHelper dch;

        /// <summary>
        /// State master rows loaded once at construction; the b2b and b2bur writers use them to
        /// turn a numeric State id into its name, so states added later are not seen until the
        /// control is rebuilt.
        /// </summary>
        public List<CommonMstData> StatesList;

        /// <summary>
        /// One entry per EnumMonths value, used to expand an "All" month selection into every month
        /// id.
        /// </summary>
        public List<CommonMstData> MonthsList;

        string voucherChar = " ";

        #endregion Global Varibales

        #region Methods

        /// <summary>
        /// The order of steps matters. _configData must exist and be filled with system-defined
        /// columns before Design builds the header from it, and the lookup lists are loaded last,
        /// after the form is in place.
        /// </summary>
        public GSTR2ReportUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new FI_TransDesigner.CustomControls.CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new FI_TransDesigner.CustomControls.CustomGrid();
            dch = new DataConnHelper();
            _dh = new FusilTransDesigner(this);
            voucherChar = LoginUserSession.voucherChar;
            // Starts from an empty feature set (argument 0); the next two lines add the report's
            // own columns to it.
            _configData = new FTransFeaturesData(0);
            GSTR2Design _objReportDesign = new GSTR2Design(this);
            _configData = _objReportDesign.GetSystemDefinedColumns(_configData);
            Design();
            // If the State query returns nothing, StatesList is an empty list rather than null, so
            // the writers' Where lookups still run and fall back to raw text.
            MonthsList = GetMonthsList();
            StatesList = GetStatesList();
        }

        /// <summary>
        /// Each month's Id is the enum's integer value and its Name is the member name, in the
        /// order Enum.GetValues returns them, which is sorted by underlying value.
        /// </summary>
        private List<CommonMstData> GetMonthsList()
        {
            List<CommonMstData> commonMstDatas = new List<CommonMstData>();
            foreach (EnumMonths month in Enum.GetValues(typeof(EnumMonths)))
            {
                int Id = Convert.ToInt32(month);
                string Name = Convert.ToString(month);
                CommonMstData data = new CommonMstData(Id, Name);
                commonMstDatas.Add(data);
            }
            return commonMstDatas;
        }

        /// <summary>
        /// Static because it needs no instance state; it reads every master row whose TypeId is the
        /// State type id and copies four columns into CommonMstData objects.
        /// </summary>
        private static List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> commonMstDatas = new List<CommonMstData>();
            string query = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(MstTypeId.State).ToString();
            System.Data.DataTable dtState = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null or empty table leaves the list empty instead of throwing.
            if (dtState != null && dtState.Rows.Count > 0)
            {
                for (int i = 0; i < dtState.Rows.Count; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();
                    long id = 0;
                    // A MstId that does not parse leaves id at 0, so such a row can never match a
                    // State attribute, because the writers only look up ids greater than 0.
                    long.TryParse(dtState.Rows[i]["MstId"].ToString(), out id);
                    commonMstData.Id = id;
                    // A database NULL turns into an empty string through ToString, so Name, Code
                    // and Description are never null here.
                    commonMstData.Name = dtState.Rows[i]["Name"].ToString();
                    commonMstData.Code = dtState.Rows[i]["Code"].ToString();
                    commonMstData.Description = dtState.Rows[i]["Description"].ToString();
                    commonMstDatas.Add(commonMstData);
                }
            }
            return commonMstDatas;
        }

        /// <summary>
        /// Screen loading is passed to _oth together with the config data, the id of any
        /// transaction being edited, and the viewClicked state.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this); 
        }

        /// <summary>
        /// Content is cleared first so the old panel is detached before its children are removed
        /// and a freshly built header panel takes its place.
        /// </summary>
        void Design()
        {
            base.Content = null;
            mainGridPanel.Children.Clear();
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            base.Content = mainGridPanel;
        }

        /// <summary>
        /// Only a header cell (address starting with "H") whose column is named Generate starts the
        /// export. Every click, this one included, still goes on to the base handler, and its
        /// return value is passed back.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H") && columnData.ColumnName == "Generate")
            {
                GenerateClickProcess();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Plain string concatenation under the application's base directory, so fileName is used
        /// as given, with no extension or path checks.
        /// </summary>
        public string GetBaseDirectoryPathWithFileNameForAuto(string fileName)
        {
            return AppDomain.CurrentDomain.BaseDirectory + "HelperFiles\\" + fileName;
        }

        /// <summary>
        /// The list read from the Month header field holds the selected months. Both it and a Year
        /// with Id above 0 are required; otherwise a message names the first missing input, with
        /// month checked before year.
        /// </summary>
        void GenerateClickProcess()
        {
            List<CommonMstData> selSupplierList = new List<CommonMstData>();
            selSupplierList = (_configData._headerData.GetTValue("Month") as List<CommonMstData>);
            if (selSupplierList != null && selSupplierList.Count > 0 && _configData._headerData.GetCMDTValue("Year") != null && _configData._headerData.GetCMDTValue("Year").Id > 0)
            {
                Microsoft.Office.Interop.Excel.Application xlApp = null;
                Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
                string templateName = "GSTR2.xlsx";
                string path1 = GetBaseDirectoryPathWithFileNameForAuto(templateName);
                if (!string.IsNullOrEmpty(path1))
                {
                    try
                    {
                        xlApp = new Microsoft.Office.Interop.Excel.Application();
                        xlWorkBook = xlApp.Workbooks.Open(path1, Missing.Value, Missing.Value, Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                Missing.Value, Missing.Value, Missing.Value);
                        // Sheets are matched by lower-cased name, so "B2B" and "b2b" both match.
                        // Sheets with any other name are left as the template had them. The last
                        // argument to each writer is the number of columns it fills, which equals
                        // the number of attributes that writer reads.
                        foreach (Microsoft.Office.Interop.Excel.Worksheet _sheet in xlWorkBook.Worksheets)
                        {
                            if (_sheet.Name.ToLower() == "b2b")
                            {
                                string result = GetPurchaseDataFromDataBase(1, selSupplierList);
                                WriteDataForb2b(result, _sheet, 13);
                            }
                            else if (_sheet.Name.ToLower() == "b2bur")
                            {
                                string result = GetPurchaseDataFromDataBase(2, selSupplierList);
                                WriteDataForb2bur(result, _sheet, 12);
                            }
                            else if (_sheet.Name.ToLower() == "cdn")
                            {
                                string result = GetPurchaseDataFromDataBase(3, selSupplierList);
                                WriteDataForCDN(result, _sheet, 16);
                            }
                            else if (_sheet.Name.ToLower() == "cdnur")
                            {
                                // cdnur uses the same writer and column layout as cdn and differs
                                // only in the report type sent to the database.
                                string result = GetPurchaseDataFromDataBase(4, selSupplierList);
                                WriteDataForCDN(result, _sheet, 16);
                            }
                            else if (_sheet.Name.ToLower() == "nil")
                            {
                                string result = GetPurchaseDataFromDataBase(5, selSupplierList);
                                WriteDataForNilRateData(result, _sheet, 3);
                            }
                            else if (_sheet.Name.ToLower() == "hsnsum")
                            {
                                string result = GetPurchaseDataFromDataBase(6, selSupplierList);
                                WriteDataForHSN(result, _sheet, 11);
                            }
                        }
                        string bPath = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
                        System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(@bPath);
                        string excelPath = bPath + @"\";
                        // Hour, minute and second are not zero-padded: for example 9 h 5 min 7 s
                        // gives "(9.5.7)". Two exports in the same second therefore get the same
                        // file name.
                        string name1 = @"GSTR2" + DateTime.Now.Date.Day + @"-" + DateTime.Now.Date.Month + @"-" + DateTime.Now.Date.Year + @"(" + DateTime.Now.Hour + @"." + DateTime.Now.Minute + @"." + DateTime.Now.Second + @")";
                        // ExportFiles is created on first use so SaveAs has a folder to write
                        // into.
                        if (!di.Exists)
                        {
                            di.Create();
                        }
                        var name = @".xlsx";
                        string savePath = string.Format(name1 + name);
                        if (!string.IsNullOrEmpty(savePath))
                        {
                            // Saved in exclusive access mode under the time-stamped name; the
                            // success message appears only after SaveAs returns without throwing.
                            xlWorkBook.SaveAs(excelPath + savePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlExclusive, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                            _msgh.MessageBox(MessageType.Information, "Report Exported Successfully.");
                        }
                        xlWorkBook.Close(true, Missing.Value, Missing.Value);
                        xlApp.Quit();
                    }
                    catch (Exception ex)
                    {
                        _msgh.MessageBox(MessageType.Error, ex.Message);
                    }
                    finally
                    {
                        ReleaseObject(xlWorkBook);
                        ReleaseObject(xlApp);
                    }
                }
            }
            else
            {
                if (selSupplierList == null || selSupplierList.Count == 0)
                {
                    _msgh.MessageBox(MessageType.Information, "Please select month.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select year.");
                }
            }
        }

        #region Excel Exports

        /// <summary>
        /// Each child element of the XML result becomes one row. Attributes go left to right in a
        /// fixed order, and a column index advances only when an attribute is present, so a missing
        /// attribute shifts every later value one column left. InvoiceDate is stored as a DateTime
        /// so Excel receives a real date.
        /// </summary>
        void WriteDataForb2b(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xData = XElement.Parse(result);
                if (_xData != null && _xData.HasElements)
                {
                    // The array is sized from the element count so the whole block can be pasted
                    // in a single range write instead of cell by cell.
                    int rowCount = _xData.Elements().Count();
                    object[,] objVal = new object[rowCount, columnCount];

                    int i = 0;
                    foreach (XElement xele in _xData.Elements())
                    {
                        int _rowCount = 0;

                        if (xele.Attribute("GSTNo") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("GSTNo").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("VoucherNo") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("VoucherNo").Value;
                            _rowCount = _rowCount + 1;
                        }

                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            objVal[i, _rowCount] = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("BillValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("InvoiceType") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("InvoiceType").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("SerialNumber") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SerialNumber").Value;
                            _rowCount = _rowCount + 1;
                        }

                        if (xele.Attribute("GST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("GST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TaxableValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("IntegratedTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("IntegratedTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CentralTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CentralTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("StateTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("StateTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CessAmount").Value;
                            _rowCount = _rowCount + 1;
                        }
                        // State resolution: a positive numeric id found in StatesList writes the
                        // state name, and a positive id not found writes the raw text. Non-numeric
                        // text is written as is. A numeric value of 0 or below leaves the cell
                        // empty but still uses up its column.
                        if (xele.Attribute("State") != null)
                        {
                            long stateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out stateId))
                            {
                                if (stateId > 0)
                                {
                                    List<CommonMstData> masterData = new List<CommonMstData>();
                                    masterData = StatesList.Where(x => x.Id.Equals(stateId)).ToList();
                                    if (masterData != null && masterData.Count > 0)
                                    {
                                        objVal[i, _rowCount] = masterData[0].Name;
                                    }
                                    else
                                    {
                                        objVal[i, _rowCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                objVal[i, _rowCount] = xele.Attribute("State").Value;
                            }
                            _rowCount = _rowCount + 1;
                        }
                        i = i + 1;

                    }
                    // Rows start at A2, leaving the template's first row untouched; for example 5
                    // elements across 13 columns fill A2:M6.
                    AddExcelRows(rowCount, columnCount, objVal, _sheet, "A", 2);
                }
            }
        }

        /// <summary>
        /// Same row-building rules as the b2b writer, but the row starts with SupplyType and has no
        /// GSTNo or InvoiceType, giving 12 columns that end with the resolved State.
        /// </summary>
        void WriteDataForb2bur(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xData = XElement.Parse(result);
                if (_xData != null && _xData.HasElements)
                {
                    int rowCount = _xData.Elements().Count();
                    object[,] objVal = new object[rowCount, columnCount];

                    int i = 0;
                    foreach (XElement xele in _xData.Elements())
                    {
                        int _rowCount = 0;

                        if (xele.Attribute("SupplyType") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SupplyType").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("VoucherNo") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("VoucherNo").Value;
                            _rowCount = _rowCount + 1;
                        }

                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            objVal[i, _rowCount] = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("BillValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("SerialNumber") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SerialNumber").Value;
                            _rowCount = _rowCount + 1;
                        }

                        if (xele.Attribute("GST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("GST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TaxableValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("IntegratedTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("IntegratedTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CentralTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CentralTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("StateTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("StateTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CessAmount").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("State") != null)
                        {
                            long stateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out stateId))
                            {
                                if (stateId > 0)
                                {
                                    List<CommonMstData> masterData = new List<CommonMstData>();
                                    masterData = StatesList.Where(x => x.Id.Equals(stateId)).ToList();
                                    if (masterData != null && masterData.Count > 0)
                                    {
                                        objVal[i, _rowCount] = masterData[0].Name;
                                    }
                                    else
                                    {
                                        objVal[i, _rowCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                objVal[i, _rowCount] = xele.Attribute("State").Value;
                            }
                            _rowCount = _rowCount + 1;
                        }
                        i = i + 1;

                    }
                    AddExcelRows(rowCount, columnCount, objVal, _sheet, "A", 2);
                }
            }
        }

        /// <summary>
        /// Builds 16 columns per element with no State column. InvoiceDate is written as text in
        /// "dd-MMM-yy" form, or as an empty string when blank, while NoteDate is written as a
        /// DateTime.
        /// </summary>
        void WriteDataForCDN(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xData = XElement.Parse(result);
                if (_xData != null && _xData.HasElements)
                {
                    int rowCount = _xData.Elements().Count();
                    object[,] objVal = new object[rowCount, columnCount];

                    int i = 0;
                    foreach (XElement xele in _xData.Elements())
                    {
                        int _rowCount = 0;

                        if (xele.Attribute("GSTNo") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("GSTNo").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("VoucherNo") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("VoucherNo").Value;
                            _rowCount = _rowCount + 1;
                        }

                        // An attribute that is present but empty still takes its column, as an
                        // empty string, so later values stay aligned.
                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            if (!string.IsNullOrEmpty(xele.Attribute("InvoiceDate").Value))
                            {
                                DateTime _dtValue = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                                objVal[i, _rowCount] = _dtValue.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                objVal[i, _rowCount] = string.Empty;
                            }
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("NoteType") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("NoteType").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("NoteNumber") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("NoteNumber").Value;
                            _rowCount = _rowCount + 1;
                        }
                        // No empty check here: an empty or malformed NoteDate makes
                        // Convert.ToDateTime throw, which aborts the export through the catch in
                        // GenerateClickProcess.
                        if (xele.Attribute("NoteDate") != null)
                        {
                            objVal[i, _rowCount] = Convert.ToDateTime(xele.Attribute("NoteDate").Value);
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("NoteValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("NoteValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("Reason") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("Reason").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("PreGST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("PreGST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("SerialNumber") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SerialNumber").Value;
                            _rowCount = _rowCount + 1;
                        }

                        if (xele.Attribute("GST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("GST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TaxableValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("IntegratedTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("IntegratedTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CentralTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CentralTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("StateTax") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("StateTax").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CessAmount").Value;
                            _rowCount = _rowCount + 1;
                        }
                        i = i + 1;

                    }
                    AddExcelRows(rowCount, columnCount, objVal, _sheet, "A", 2);
                }
            }
        }

        /// <summary>
        /// Three columns per element: SupplyType, DealerSupplies and TaxableValue, pasted from A2
        /// like the other sheets.
        /// </summary>
        void WriteDataForNilRateData(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xData = XElement.Parse(result);
                if (_xData != null && _xData.HasElements)
                {
                    int rowCount = _xData.Elements().Count();
                    object[,] objVal = new object[rowCount, columnCount];

                    int i = 0;
                    foreach (XElement xele in _xData.Elements())
                    {
                        int _rowCount = 0;
                        if (xele.Attribute("SupplyType") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SupplyType").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("DealerSupplies") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("DealerSupplies").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TaxableValue").Value;
                            _rowCount = _rowCount + 1;
                        }                     
                        i = i + 1;

                    }
                    AddExcelRows(rowCount, columnCount, objVal, _sheet, "A", 2);
                }
            }
        }

        /// <summary>
        /// Eleven columns per element, from SerialNumber through CessAmount. Values are copied as
        /// attribute text, so quantities and amounts arrive in Excel as strings.
        /// </summary>
        void WriteDataForHSN(string result, Microsoft.Office.Interop.Excel._Worksheet _sheet, int columnCount )
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement _xData = XElement.Parse(result);
                if (_xData != null && _xData.HasElements)
                {
                    int rowCount = _xData.Elements().Count();
                    object[,] objVal = new object[rowCount, columnCount];

                    int i = 0;
                    foreach (XElement xele in _xData.Elements())
                    {
                        int _rowCount = 0;
                        if (xele.Attribute("SerialNumber") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SerialNumber").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("HSN") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("HSN").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("Description") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("Description").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("Unit") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("Unit").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TotalQty") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TotalQty").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TotalValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TotalValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("TaxableValue").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("IGST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("IGST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CGST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CGST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("SGST") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("SGST").Value;
                            _rowCount = _rowCount + 1;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            objVal[i, _rowCount] = xele.Attribute("CessAmount").Value;
                            _rowCount = _rowCount + 1;
                        }
                        i = i + 1;

                    }
                    AddExcelRows(rowCount, columnCount, objVal, _sheet, "A", 2);
                }
            }
        }

        /// <summary>
        /// Write methodto Write Data into Excel
        /// </summary>
        void AddExcelRows(int rowCount, int colCount, object values, Microsoft.Office.Interop.Excel._Worksheet _sheet, string _startRowName, int _sartRowNo)
        {
            string rowname = _startRowName + _sartRowNo.ToString();
            _sheet.get_Range(rowname, Missing.Value).get_Resize(rowCount, colCount).set_Value(Missing.Value, values);
        }

        #endregion Excel Exports

        #region GetDatabase_Methods

        /// <summary>
        /// Method to get the result from database according to GST report type
        /// </summary>
        string GetPurchaseDataFromDataBase(int type, List<CommonMstData> selMonthsList)
        {
            string result = string.Empty;
            // For months 4 and 5 with a Year id of 7, the input becomes a ReportData root with
            // Year="7", two MonthsData children (MonthId 4 and 5), then the PurchaseData and
            // PurchaseReturnData menu-item entries below.
            XElement _xInput = new XElement("ReportData");

            // Selecting "All" expands to every month in MonthsList, and any other months selected
            // with it are ignored.
            if (selMonthsList[0].Name == "All")
            {
                foreach (var x in MonthsList)
                {
                    _xInput.Add(new XElement("MonthsData", new XAttribute("MonthId", x.Id)));
                }
            }
            else
            {
                foreach (var x in selMonthsList)
                {
                    _xInput.Add(new XElement("MonthsData", new XAttribute("MonthId", x.Id)));
                }
            }

            // The Year header's Id is sent, not its display name.
            _xInput.Add(new XAttribute("Year", _configData._headerData.GetCMDTValue("Year").Id));
            // Each PurchaseData or PurchaseReturnData element names one menu item by its integer
            // id, in the order added here.
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PurchaseInvoiceUC))));
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PurchaseInvoiceAreaBasedUC))));
            _xInput.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PurchaseReturnInvoiceUC))));
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.FabricPurchaseUC))));
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.FabricPurchaseAreaBasedUC))));
            _xInput.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.FabricPurchaseReturnUC))));
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PurchaseOrderUC))));
            _xInput.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PurchaseReturnInvoiceUC))));
            _xInput.Add(new XElement("PurchaseData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PaintPurchaseUC))));
            _xInput.Add(new XElement("PurchaseReturnData", new XAttribute("MenuItemId", Convert.ToInt32(Enums.MenuItemId.PaintPurchaseReturnUC))));


            // Types 1 to 6 map one-to-one to the six sheet names handled in GenerateClickProcess.
            // Any other type leaves result empty, which the writers treat as nothing to write.
            if (type == 1)//b2b
            {
                result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2B2BReport.ToString());
            }
            else if (type == 2)//b2bur
            {
                result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2B2BURReport.ToString());
            }
            else if (type == 3)//cdn
            {
                result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2CDNReport.ToString());
            }
            else if (type == 4)//cdnur
            {
                result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2CDNURReport.ToString());
            }
            else if (type.Equals(5))//nil
            {
                result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2NILReport.ToString());
            }
            else if (type.Equals(6))//hsnsum
            {
                // The HSNDesc header checkbox selects which HSN report variant the database
                // returns.
                if(_configData._headerData.GetBooleanTValue("HSNDesc"))
                {
                    result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2HSNDescReport.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(OldSPNames.FI_SP_FIN_Calculations.ToString(), _xInput, OldTransTypes.GSTR2HSNReport.ToString());
                }
            }
            return result;

        }
        #endregion GetDatabase_Methods

        /// <summary>
        /// Releases one COM reference and then forces a garbage collection in finally, whether or
        /// not the release succeeded. A failure is shown as a message and not rethrown, so cleanup
        /// of the next object still runs. A null argument does nothing.
        /// </summary>
        void ReleaseObject(object obj)
        {
            if (obj != null)
            {
                try
                {
                    Marshal.ReleaseComObject(obj);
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

        #endregion Methods

    }
}
