/*
 * Builds a GSTR1 Excel export screen. The constructor builds the header form from `_configData`
 * and caches the month and state lists. A click on the header's Generate button opens a template
 * workbook through COM Excel and fills each recognised sheet: a numbered type picks a stored
 * procedure call, through a branch-wise or a plain request builder depending on whether branches
 * are selected, and the returned XML is turned into a 2D object array written from row 5 in a
 * single range assignment. HSN rows beyond the first 1995 go into a second copy of the template
 * saved with a "Part1" suffix. The filled workbook is saved under a timestamped name in
 * ExportFiles, and the COM objects are released in finally blocks.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using DataTable = System.Data.DataTable;
using MenuItemId = CalroVio.Enums.MenuItemId;
using MessageBox = FI_MessageLib.Helper.MSGHelper;
using OldSPNames = CalroVio.Enums.OldSPNames;
using Window = System.Windows.Window;

namespace GalveFen.Transactions.Reports
{
    /// <summary>
    /// Screen built on LandevelBaseTrans. Its header values in `_configData._headerData` (Month,
    /// Year, Branches and the IsRS, IsZRR and HSNDesc flags) are read at click time and drive every
    /// query and formatting choice below, so the export always reflects the header as it stands
    /// when Generate is pressed.
    /// </summary>
    public class GSTR1ReportUC : LandevelBaseTrans
    {
        #region "Declarations"

        /// <summary>
        /// Created in the constructor. Design builds its own local outer grid for Content rather
        /// than using this one.
        /// </summary>
        public FI_TransDesigner.CustomControls.CustomGrid mainGrid;
        /// <summary>
        /// Holds the header panel. Design replaces this reference with the grid returned by the
        /// header designer and places it in row 0 of the outer grid.
        /// </summary>
        public FI_TransDesigner.CustomControls.CustomGrid mainGridPanel;
        /// <summary>
        /// Receives the screen loading call in BaseTransaction_Loaded together with the config, the
        /// edit transaction id and this screen.
        /// </summary>
        public LandevelTransProcess _oth;
        /// <summary>
        /// Header designer bound to this screen in the constructor. Design asks it to build the
        /// header panel from `_configData`.
        /// </summary>
        LandevelTransDesigner _dh;

        /// <summary>
        /// View model built from the menu item data in the constructor.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Every user message in this class goes through this helper, including the prompts for
        /// missing month or year and the errors caught around the COM and database work.
        /// </summary>
        public MessageBox _msgh;
        /// <summary>
        /// Runs the stored procedure requests in both request builders. Each call returns the
        /// result as an XML string, which the WriteDataFor methods parse.
        /// </summary>
        private DataConnHelper dch;

        /// <summary>
        /// Loaded once in the constructor. The writers match a numeric State attribute against Id
        /// to print the state's Name, so master rows added after the screen opens are not seen
        /// until a new screen is created.
        /// </summary>
        public List<CommonMstData> StatesList;
        /// <summary>
        /// One entry per EnumMonths value. Used to expand a month selection whose first entry is
        /// named "All" into every month id.
        /// </summary>
        public List<CommonMstData> MonthsList;
        /// <summary>
        /// Separator placed between voucher series and number by GetVoucherSeriesNoWithCharacter.
        /// The initial single space is replaced by the session value in the constructor.
        /// </summary>
        private string voucherChar = " ";
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here: `_configData` must exist and carry the system columns from
        /// GSTR1Design before Design runs, because Design builds the header from it. The month and
        /// state lists are filled after the UI is built. GetStatesList queries the database, so a
        /// database failure surfaces while the screen is being constructed.
        /// </summary>
        public GSTR1ReportUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
          : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new FI_TransDesigner.CustomControls.CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new FI_TransDesigner.CustomControls.CustomGrid();
            dch = new DataConnHelper();
            _dh = new LandevelTransDesigner(this);
            // Copied once. A later change to the session value does not reach this screen's cell
            // formatting, while the VC attribute in the request builders reads the session value
            // each time a request is built.
            voucherChar = FI_SessionLib.Constants.LoginUserSession.voucherChar;
            // `_configData` is replaced by the object returned from GetSystemDefinedColumns, so
            // that returned object is what Design and the export read.
            _configData = new FTransFeaturesData(0);
            GSTR1Design _uc = new GSTR1Design(this);
            _configData = _uc.GetSystemDefinedColumns(_configData);
            Design();

            // Both lists stay fixed for the screen's lifetime; the writers and request builders
            // only read them.
            MonthsList = GetMonthsList();
            StatesList = GetStatesList();
        }

        /// <summary>
        /// Turns each EnumMonths value into a CommonMstData whose Id is the numeric value and whose
        /// text is the member name. The order is the one Enum.GetValues returns, sorted by
        /// underlying value. These Ids become MonthId attributes when the month selection starts
        /// with "All".
        /// </summary>
        List<CommonMstData> GetMonthsList()
        {
            List<CommonMstData> monthsDataList = new List<CommonMstData>();
            var Months = Enum.GetValues(typeof(CalroVio.Enums.EnumMonths));
            foreach (EnumMonths value in Months)
            {
                int ID = Convert.ToInt32(value);
                string text = Convert.ToString(value);
                CommonMstData mstData = new CommonMstData(ID, text);
                monthsDataList.Add(mstData);
            }
            return monthsDataList;
        }

        /// <summary>
        /// Reads every Mst row whose TypeId equals the numeric value of MstTypeId.States and maps
        /// MstId, Name, Code and Description into CommonMstData. A null or empty table gives an
        /// empty list; the writers then print state ids exactly as the database returns them.
        /// </summary>
        static List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> stateList = new List<CommonMstData>();

            // The Name, Code and Description columns are read by name below, so renaming them in
            // this query breaks the mapping.
            string qry = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(MstTypeId.States);

            BelveLin.Helpers.GetDataBaseResultHelper _getSQLDT = new BelveLin.Helpers.GetDataBaseResultHelper();
            DataTable dtable = _getSQLDT.GetDataTableByQuery(qry);
            if (dtable != null && dtable.Rows.Count > 0)
            {
                for (int i = 0; i < dtable.Rows.Count; i++)
                {
                    CommonMstData mdata = new CommonMstData();
                    long MstId = 0;
                    // TryParse leaves MstId at 0 when the value cannot be parsed; a DBNull cell
                    // turns into an empty string and ends up as Id 0. No writer looks up id 0,
                    // because a State value of 0 never reaches the lookup.
                    long.TryParse(dtable.Rows[i]["MstId"].ToString(), out MstId);
                    mdata.Id = MstId;
                    mdata.Name = dtable.Rows[i]["Name"].ToString();
                    mdata.Code = dtable.Rows[i]["Code"].ToString();
                    mdata.Description = dtable.Rows[i]["Description"].ToString();
                    stateList.Add(mdata);
                }
            }
            return stateList;
        }

        /// <summary>
        /// Hands screen setup to the loading handler once the control is loaded. It passes the edit
        /// transaction id from `_configData` and the viewClicked state along with the menu data.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }

        /// <summary>
        /// Rebuilds the screen content. It detaches the old content, clears the old header panel,
        /// gets a new header panel from the designer, and wraps it in a two-row grid whose first
        /// row sizes to the header.
        /// </summary>
        private void Design()
        {
            // Clearing Content first detaches the previous layout before the old panel's children
            // are cleared and the panel reference is replaced.
            Content = null;
            mainGridPanel.Children.Clear();

            //Header Design Process
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);

            //Main Grid
            FI_TransDesigner.CustomControls.CustomGrid mainGrid1 = new FI_TransDesigner.CustomControls.CustomGrid();
            System.Windows.Controls.RowDefinition rd = new System.Windows.Controls.RowDefinition();
            // With GridUnitType.Auto, WPF ignores the numeric value, so this row takes the
            // header's desired height.
            rd.Height = new System.Windows.GridLength(12, System.Windows.GridUnitType.Auto);
            mainGrid1.RowDefinitions.Add(rd);
            System.Windows.Controls.RowDefinition rd11 = new System.Windows.Controls.RowDefinition();
            // The star row takes all remaining height. Nothing is placed in it here, so it only
            // keeps the header pinned to the top.
            rd11.Height = new System.Windows.GridLength(88, System.Windows.GridUnitType.Star);
            mainGrid1.RowDefinitions.Add(rd11);
            // Places the header in the Auto row of the outer grid.
            mainGridPanel.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            mainGrid1.Children.Add(mainGridPanel);

            Content = mainGrid1;
        }
        #endregion

        #region ButtonProcess
        /// <summary>
        /// Reacts only to a header button, one whose Address starts with "H", named "Generate". The
        /// export runs before this method returns, so the screen waits while Excel fills and saves
        /// the workbook. Every click, matched or not, is still passed to the base ButtonProcess
        /// afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Generate")
                {
                    GenerateClickProcess(false);
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        #endregion

        #region Excel Related

        /// <summary>
        /// Template path built by concatenation: "GSTR1.xlsx" becomes the base directory followed
        /// by HelperFiles\GSTR1.xlsx. No separator is inserted before HelperFiles because
        /// AppDomain.BaseDirectory normally ends with one.
        /// </summary>
        public string GetBaseDirectoryPathWithFileNameForAuto(string fileName)
        {
            return AppDomain.CurrentDomain.BaseDirectory + @"HelperFiles\" + fileName;
        }

        /// <summary>
        /// Export entry point. Month must be a non-empty list and Year a value whose Id is above
        /// zero; otherwise one of two prompts shows and Excel is never started. When the check
        /// passes, one Excel instance opens the template and each recognised sheet gets a type
        /// number from 1 to 8. The branch-wise builder is used when branches are selected, the
        /// plain one otherwise. The workbook is saved as a new file, so the template is not
        /// overwritten.
        /// </summary>
        private void GenerateClickProcess(bool typeOfData)
        {
            List<CommonMstData> monthsDataList = new List<CommonMstData>();
            // GetTValue returns an object. The as-cast gives null when the Month value is absent
            // or not a List of CommonMstData, and the guard below treats that like no selection.
            monthsDataList = _configData._headerData.GetTValue(FCols.Month.ToString()) as List<CommonMstData>;
            // The null check on the Year value must come before .Id is read; && short-circuits, so
            // a missing Year never dereferences null.
            if (monthsDataList != null && monthsDataList.Count > 0 && _configData._headerData.GetCMDTValue(FCols.Year.ToString()) != null && _configData._headerData.GetCMDTValue(FCols.Year.ToString()).Id > 0)
            {
                Microsoft.Office.Interop.Excel.Application excel = null;
                Workbook workbook = null;
                // The same template name is used by NewHSNFileGenerationProcess for the HSN
                // overflow file.
                string fileName = "GSTR1.xlsx";
                string path = GetBaseDirectoryPathWithFileNameForAuto(fileName);
                if (!string.IsNullOrEmpty(path))
                {
                    try
                    {
                        // Creates the COM server from a fixed class id and casts it to the Excel
                        // Application interface. If that server is not registered, this throws and
                        // the catch below shows the message.
                        excel = (Microsoft.Office.Interop.Excel.Application)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                        // Opens the template from HelperFiles. Later it is only saved under a new
                        // name, so the template remains reusable for the next export.
                        workbook = excel.Workbooks.Open(path);
                        // Read once per export. A null or empty selection sends every sheet to the
                        // plain builder, which adds no Branches element to the request.
                        List<CommonMstData> selBranchList = _configData._headerData.GetTValue(FCols.Branches.ToString()) as List<CommonMstData>;
                        // Always built, even as an empty Branches element for no selection. It is
                        // only used by the branch-wise builder, which is called only when the list
                        // has entries.
                        XElement branchesXEle = BranchesXELement(selBranchList);

                        // Each sheet name is lowercased and compared with a fixed name; sheets
                        // with other names keep the template contents. The type number ties a
                        // sheet to its procedure choice in the builders. The writer's last
                        // argument equals the number of attributes that writer can place in a row.
                        foreach (Worksheet _sheet in workbook.Worksheets)
                        {
                            // The b2b writer can place up to 13 values per row, matching the 13
                            // passed to it. A row with every attribute present fills columns A to
                            // M.
                            if (_sheet.Name.ToLower() == "b2b,sez,de")
                            {
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(1, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(1, monthsDataList);
                                }
                                // An empty result string leaves this sheet as it is in the
                                // template.
                                WriteDataForb2b(resultData, _sheet, 13);
                            }
                            else if (_sheet.Name.ToLower() == "b2cl")
                            {
                                // b2cl uses type 2 and a 9-column block.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(2, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(2, monthsDataList);
                                }
                                WriteDataForb2cl(resultData, _sheet, 9);
                            }
                            else if (_sheet.Name.ToLower() == "b2cs")
                            {
                                // b2cs uses type 3 and a 7-column block.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(3, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(3, monthsDataList);
                                }
                                WriteDataForb2cs(resultData, _sheet, 7);
                            }
                            else if (_sheet.Name.ToLower() == "cdnr")
                            {
                                // cdnr uses type 4. It shares the 13-column width with b2b but
                                // reads a different attribute set.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(4, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(4, monthsDataList);
                                }
                                WriteDataForCDNR(resultData, _sheet, 13);
                            }
                            else if (_sheet.Name.ToLower() == "cdnur")
                            {
                                // cdnur uses type 5. Its writer, WriteDataForCDUNR, fills 10
                                // columns.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(5, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(5, monthsDataList);
                                }
                                WriteDataForCDUNR(resultData, _sheet, 10);
                            }
                            else if (_sheet.Name.ToLower() == "hsn")
                            {
                                // hsn uses type 6. The HSNDesc flag, not IsZRR, changes its
                                // request.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(6, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(6, monthsDataList);
                                }
                                // This writer may start a second Excel instance for overflow rows
                                // and save that file before this workbook is saved.
                                WriteDataForHSN(resultData, (_Worksheet)_sheet, 11);
                            }
                            else if (_sheet.Name.ToLower() == "exemp")
                            {
                                // exemp uses type 7. When IsZRR is set, both builders return an
                                // empty string for it.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(7, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(7, monthsDataList);
                                }
                                // One value per row, written by its writer into column B.
                                WriteDataForEXEMP(resultData, _sheet, 1);
                            }
                            else if (_sheet.Name.ToLower() == "docs")
                            {
                                // docs uses type 8. Its writer reads only InvoicesData children of
                                // the result.
                                string resultData = string.Empty;
                                if (selBranchList != null && selBranchList.Count > 0)
                                {
                                    resultData = GetBranchWiseDataFromDataBase(8, monthsDataList, branchesXEle);
                                }
                                else
                                {
                                    resultData = Getb2bDataFromDataBase(8, monthsDataList);
                                }
                                WriteDataForDocs(resultData, _sheet, 5);
                            }
                        }
                        // Output folder beside the application; it is created below when missing.
                        string filePath = AppDomain.CurrentDomain.BaseDirectory + @"ExportFiles";
                        DirectoryInfo dInfo = new DirectoryInfo(filePath);
                        var paths2 = filePath + "\\";
                        // Name built from the current day, month, year, hour, minute and second
                        // with no zero padding; for example, hour 9, minute 7 and second 3 give
                        // "(9.7.3)". Two exports in the same second produce the same name.
                        var fileName1 = "GSTR1" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";
                        if (!dInfo.Exists)
                        {
                            dInfo.Create();
                        }
                        string extn = ".xlsx";
                        // string.Format with a single argument treats it as a format string. The
                        // built name holds only letters, digits, dots, hyphens and parentheses, so
                        // it passes through unchanged.
                        string _fileName = string.Format(fileName1 + extn);
                        if (!string.IsNullOrEmpty(_fileName))
                        {
                            // Saves in exclusive access mode to the export folder. After SaveAs,
                            // the workbook object refers to the new file, not the template.
                            workbook.SaveAs(paths2 + _fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            // Shown only when the save call returns; a failed save goes to the
                            // catch instead.
                            _msgh.MessageBox(MessageType.Information, "Report Exported Successfully.");
                        }
                        // Because SaveAs moved the workbook to the export file, saving on close
                        // writes to that file and leaves the template untouched.
                        workbook.Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                        // Quits the Excel instance started above. References are still released in
                        // finally.
                        excel.Quit();
                    }
                    catch (Exception ex)
                    {
                        // Failures from COM, the database calls, XML parsing, or date and integer
                        // conversion in any writer land here. An error in one sheet therefore ends
                        // the whole export without saving.
                        _msgh.MessageBox(MessageType.Error, ex.Message);
                    }
                    finally
                    {
                        // The workbook is released before the application. Each release also
                        // forces a garbage collection.
                        ReleaseObject(workbook);
                        ReleaseObject(excel);
                    }
                    // Runs after a successful export and after a caught error alike, once the COM
                    // references are released.
                    this.RefreshTransaction();
                }
            }
            else
            {
                // The month prompt appears only when Month is an empty list. A null Month, or a
                // missing or zero Year, falls through to the year prompt.
                if (monthsDataList != null && monthsDataList.Count == 0)
                {
                    _msgh.MessageBox(MessageType.Information, "Please select month.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select year.");
                }
            }
        }
        /// <summary>
        /// Fills an already opened workbook the same way as GenerateClickProcess but never opens,
        /// saves or closes it; the workbook and its Excel instance stay with the caller. Errors are
        /// shown, and the workbook is returned in whatever state it reached. When the month or year
        /// check fails, it is returned untouched.
        /// </summary>
        private Workbook GenerateClickProcess1(Workbook workbook)
        {
            List<CommonMstData> monthsDataList = new List<CommonMstData>();
            // Same month and year check as the export, with the same two prompts on failure.
            monthsDataList = _configData._headerData.GetTValue(FCols.Month.ToString()) as List<CommonMstData>;
            if (monthsDataList != null && monthsDataList.Count > 0 && _configData._headerData.GetCMDTValue(FCols.Year.ToString()) != null && _configData._headerData.GetCMDTValue(FCols.Year.ToString()).Id > 0)
            {
                try
                {
                    List<CommonMstData> selBranchList = _configData._headerData.GetTValue(FCols.Branches.ToString()) as List<CommonMstData>;
                    XElement branchesXEle = BranchesXELement(selBranchList);
                    // Uses the same sheet names, type numbers and column counts as
                    // GenerateClickProcess, so a change to any sheet mapping must be made in both
                    // loops.
                    foreach (Worksheet _sheet in workbook.Worksheets)
                    {
                        if (_sheet.Name.ToLower() == "b2b,sez,de")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(1, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(1, monthsDataList);
                            }
                            WriteDataForb2b(resultData, _sheet, 13);
                        }
                        else if (_sheet.Name.ToLower() == "b2cl")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(2, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(2, monthsDataList);
                            }
                            WriteDataForb2cl(resultData, _sheet, 9);
                        }
                        else if (_sheet.Name.ToLower() == "b2cs")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(3, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(3, monthsDataList);
                            }
                            WriteDataForb2cs(resultData, _sheet, 7);
                        }
                        else if (_sheet.Name.ToLower() == "cdnr")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(4, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(4, monthsDataList);
                            }
                            WriteDataForCDNR(resultData, _sheet, 13);
                        }
                        else if (_sheet.Name.ToLower() == "cdnur")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(5, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(5, monthsDataList);
                            }
                            WriteDataForCDUNR(resultData, _sheet, 10);
                        }
                        else if (_sheet.Name.ToLower() == "hsn")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(6, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(6, monthsDataList);
                            }
                            WriteDataForHSN(resultData, (_Worksheet)_sheet, 11);
                        }
                        else if (_sheet.Name.ToLower() == "exemp")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(7, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(7, monthsDataList);
                            }
                            WriteDataForEXEMP(resultData, _sheet, 1);
                        }
                        else if (_sheet.Name.ToLower() == "docs")
                        {
                            string resultData = string.Empty;
                            if (selBranchList != null && selBranchList.Count > 0)
                            {
                                resultData = GetBranchWiseDataFromDataBase(8, monthsDataList, branchesXEle);
                            }
                            else
                            {
                                resultData = Getb2bDataFromDataBase(8, monthsDataList);
                            }
                            WriteDataForDocs(resultData, _sheet, 5);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure part way through leaves earlier sheets filled and later ones
                    // untouched in the returned workbook.
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            else
            {
                if (monthsDataList != null && monthsDataList.Count == 0)
                {
                    _msgh.MessageBox(MessageType.Information, "Please select month.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select year.");
                }
            }
            // The same workbook reference that was passed in.
            return workbook;
        }

        /// <summary>
        /// Builds a Branches element with one BranchesData child carrying a BranchId attribute per
        /// branch; for example, a selection with Ids 4 and 9 gives two children with BranchId 4 and
        /// 9. When the first selected entry is named "All", the ids come from a Mst query instead,
        /// and any entries after "All" are ignored. A null or empty selection returns an empty
        /// Branches element.
        /// </summary>
        XElement BranchesXELement(List<CommonMstData> selBranchList)
        {
            XElement branchesXEle = new XElement("Branches");
            if (selBranchList != null && selBranchList.Count > 0)
            {
                if (selBranchList[0].Name == "All")
                {
                    // Takes only rows of the queried type with GroupId 0 whose Inactive value is
                    // not 1. The filter values are fixed in the query text.
                    string qry = "Select MstId from dbo.Mst Where TypeId in (1101) and GroupId=0 and Inactive != 1";
                    BelveLin.Helpers.GetDataBaseResultHelper _getSQLDT = new BelveLin.Helpers.GetDataBaseResultHelper();
                    // If the query returns no rows, the Branches element stays empty even though
                    // "All" was chosen.
                    DataTable dtable = _getSQLDT.GetDataTableByQuery(qry);
                    if (dtable != null && dtable.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtable.Rows.Count; i++)
                        {
                            branchesXEle.Add(new XElement("BranchesData",
                                              new XAttribute("BranchId", dtable.Rows[i]["MstId"])));
                        }
                    }
                }
                else
                {
                    // Uses each selected entry's Id; the names are not checked past the first
                    // entry.
                    foreach (CommonMstData item in selBranchList)
                    {
                        branchesXEle.Add(new XElement("BranchesData",
                                              new XAttribute("BranchId", item.Id)));
                    }
                }
            }
            return branchesXEle;
        }

        /// <summary>
        /// Builds the ReportData request and calls one stored procedure, returning its XML string,
        /// or an empty string when the type switch runs no call. selMonthsList must hold at least
        /// one entry, which the caller's guard ensures. The request carries month ids, Year, VC,
        /// the sales and sales-return menu item ids, and the Branches element. For example, two
        /// selected months with Ids 4 and 5 give two MonthsData children.
        /// </summary>
        string GetBranchWiseDataFromDataBase(int type, List<CommonMstData> selMonthsList, XElement branchesXEle)
        {
            string resultData = string.Empty;
            XElement reportDataXele = new XElement("ReportData");
            // Only the first entry is checked for "All". When it matches, every EnumMonths id is
            // sent and the rest of the selection is ignored.
            if (selMonthsList[0].Name == "All")
            {
                foreach (CommonMstData item in MonthsList)
                {
                    reportDataXele.Add(new XElement("MonthsData",
                                          new XAttribute("MonthId", item.Id)));
                }
            }
            else
            {
                foreach (CommonMstData item in selMonthsList)
                {
                    reportDataXele.Add(new XElement("MonthsData",
                                          new XAttribute("MonthId", item.Id)));
                }
            }
            // The Year attribute is the Id of the selected Year value, not its text.
            reportDataXele.Add(new XAttribute("Year", _configData._headerData.GetCMDTValue(FCols.Year.ToString()).Id));
            // With IsRS set, VC is sent empty, and the writers format voucher numbers through
            // GetVoucherSeriesNoWithOutCharacter, so the request and the sheet both drop the
            // separator.
            if (_configData._headerData.GetBooleanTValue("IsRS"))
            {
                reportDataXele.Add(new XAttribute("VC", ""));
            }
            else
            {
                reportDataXele.Add(new XAttribute("VC", FI_SessionLib.Constants.LoginUserSession.voucherChar));
            }
            // Each menu item id is tagged either SalesData or SalesReturnData, and several
            // elements share a tag. Getb2bDataFromDataBase builds the same list with the same
            // tags, so a change to which menu items count as sales or returns must be made in both
            // builders.
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.SalesTransaction)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.SalesReturnTransaction)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryReceiptIssue)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryInvoiceIssue)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryReceiptReceive)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.POSQuickCashReceipt)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.RetailOutlet)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.RetailSalesReturnInvoice)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.ProjectSalesTransaction)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.ProjectSalesReturnTransaction)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.BrokerageInvoiceClaim)));
            // Appended as given. The caller uses this builder only for a non-empty selection, so
            // the element holds at least one BranchesData unless the "All" query found no rows.
            if (branchesXEle != null)
            {
                reportDataXele.Add(branchesXEle);
            }

            // The types follow the sheet loop: 1 b2b, 2 b2cl, 3 b2cs, 4 cdnr, 5 cdnur, 6 hsn, 7
            // exemp, 8 docs. Procedure and transaction-type names come from casting integers to
            // enums and calling ToString. An integer with no matching enum member would be sent as
            // its digits rather than a name.
            if (type == 1)
            {
                // For types 1, 3, 4 and 5, the IsZRR flag switches both the procedure and the
                // transaction type.
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)142).ToString(), reportDataXele,((OldTransTypes)2077).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2076).ToString());
                }
            }
            else if (type == 2)
            {
                // b2cl ignores IsZRR and always uses the same procedure as the non-IsZRR cases.
                resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2078).ToString());
            }
            else if (type == 3)
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)142).ToString(), reportDataXele, ((OldTransTypes)2080).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2079).ToString());
                }
            }
            else if (type.Equals(4))
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)142).ToString(), reportDataXele, ((OldTransTypes)2082).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2081).ToString());
                }
            }
            else if (type.Equals(5))
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)142).ToString(), reportDataXele, ((OldTransTypes)2084).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2083).ToString());
                }
            }
            else if (type.Equals(6))
            {
                // For HSN, the HSNDesc flag changes only the transaction type; the procedure is
                // the same in both cases.
                if (_configData._headerData.GetBooleanTValue("HSNDesc"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)138).ToString(), reportDataXele, ((OldTransTypes)2092).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)138).ToString(), reportDataXele, ((OldTransTypes)2089).ToString());
                }
            }
            else if (type.Equals(7))
            {
                // With IsZRR set, type 7 runs no query and returns the empty string, so
                // WriteDataForEXEMP writes nothing and the exemp sheet keeps its template content.
                if (!_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)141).ToString(), reportDataXele, ((OldTransTypes)2093).ToString());
                }
            }
            else if (type.Equals(8))
            {
                // Docs ignores both flags. The branch-wise and plain builders pass different
                // transaction types here.
                resultData = dch.GetResultFromDataBase(((OldSPNames)139).ToString(), reportDataXele, ((OldTransTypes)2101).ToString());
            }
            return resultData;
        }

        /// <summary>
        /// Builds the same request as the branch-wise builder minus the Branches element and sends
        /// it to a different set of procedures. For a given type and flag, the transaction type
        /// matches the branch-wise choice except for hsn (6) and docs (8), which use their own
        /// values.
        /// </summary>
        string Getb2bDataFromDataBase(int type, List<CommonMstData> selMonthsList)
        {
            string resultData = string.Empty;
            XElement reportDataXele = new XElement("ReportData");
            // Same first-entry "All" rule as the branch-wise builder, with the same requirement
            // that the list is not empty.
            if (selMonthsList[0].Name == "All")
            {
                foreach (CommonMstData item in MonthsList)
                {
                    reportDataXele.Add(new XElement("MonthsData",
                                          new XAttribute("MonthId", item.Id)));
                }
            }
            else
            {
                foreach (CommonMstData item in selMonthsList)
                {
                    reportDataXele.Add(new XElement("MonthsData",
                                          new XAttribute("MonthId", item.Id)));
                }
            }
            // The Year and VC attributes follow the same rules as in the branch-wise builder.
            reportDataXele.Add(new XAttribute("Year", _configData._headerData.GetCMDTValue(FCols.Year.ToString()).Id));
            if (_configData._headerData.GetBooleanTValue("IsRS"))
            {
                reportDataXele.Add(new XAttribute("VC", ""));
            }
            else
            {
                reportDataXele.Add(new XAttribute("VC", FI_SessionLib.Constants.LoginUserSession.voucherChar));
            }
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.SalesTransaction)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.SalesReturnTransaction)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryReceiptIssue)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryInvoiceIssue)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.DeliveryReceiptReceive)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.POSQuickCashReceipt)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.RetailOutlet)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.RetailSalesReturnInvoice)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.ProjectSalesTransaction)));
            reportDataXele.Add(new XElement("SalesReturnData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.ProjectSalesReturnTransaction)));
            reportDataXele.Add(new XElement("SalesData", new XAttribute("MenuItemId", (int)Enums.MenuItemId.BrokerageInvoiceClaim)));

            // The procedures chosen here differ from the branch-wise builder's, but the flag rules
            // per type are the same: IsZRR for 1, 3, 4, 5 and 7, and HSNDesc for 6.
            if (type == 1)
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)140).ToString(), reportDataXele, ((OldTransTypes)2077).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2076).ToString());
                }
            }
            else if (type == 2)
            {
                resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2078).ToString());
            }
            else if (type == 3)
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)140).ToString(), reportDataXele, ((OldTransTypes)2080).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2079).ToString());
                }
            }
            else if (type.Equals(4))
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)140).ToString(), reportDataXele, ((OldTransTypes)2082).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2081).ToString());
                }
            }
            else if (type.Equals(5))
            {
                if (_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)140).ToString(), reportDataXele, ((OldTransTypes)2084).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2083).ToString());
                }
            }
            else if (type.Equals(6))
            {
                if (_configData._headerData.GetBooleanTValue("HSNDesc"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)137).ToString(), reportDataXele, ((OldTransTypes)2088).ToString());
                }
                else
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)137).ToString(), reportDataXele, ((OldTransTypes)2087).ToString());
                }
            }
            else if (type.Equals(7))
            {
                if (!_configData._headerData.GetBooleanTValue("IsZRR"))
                {
                    resultData = dch.GetResultFromDataBase(((OldSPNames)136).ToString(), reportDataXele, ((OldTransTypes)2093).ToString());
                }
            }
            else if (type.Equals(8))
            {
                resultData = dch.GetResultFromDataBase(((OldSPNames)139).ToString(), reportDataXele, ((OldTransTypes)2100).ToString());
            }
            return resultData;
        }

        /// <summary>
        /// Parses the result and sizes the array with one row per child element and columnCount
        /// columns. Each row is filled left to right with the attributes in a fixed order, then the
        /// block is written from A5. An absent attribute leaves no gap; later values shift one
        /// column left, so column meaning relies on the procedure returning every attribute.
        /// Unfilled cells stay null and show as blank.
        /// </summary>
        private void WriteDataForb2b(string result, _Worksheet _sheet, int columnCount)
        {
            // An empty result, whether no query ran or nothing came back, leaves the sheet
            // untouched. XElement.Parse throws on malformed text, which ends the export in the
            // caller's catch.
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                // Guarantees at least one row, so the range resize below never gets a zero row
                // count.
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        // The column index restarts for each record and advances only when an
                        // attribute is present.
                        int colCount = 0;
                        if (xele.Attribute("GSTNo") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GSTNo").Value;
                            colCount++;
                        }
                        if (xele.Attribute("PartyName") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("PartyName").Value;
                            colCount++;
                        }
                        // The voucher number needs both VS and VN; if either is missing, no column
                        // is used. VN must be an integer string, or Convert.ToInt32 throws.
                        if (xele.Attribute("VS") != null && xele.Attribute("VN") != null)
                        {
                            if (_configData._headerData.GetBooleanTValue("IsRS"))
                            {
                                // With IsRS set, series and number are joined directly, for
                                // example "AB" and 12 give "AB12"; otherwise the session separator
                                // goes between them.
                                values[recRow, colCount] = GetVoucherSeriesNoWithOutCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            else
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            // Convert.ToDateTime parses with the current culture. The cell
                            // receives text with a two-digit day, an abbreviated month name and a
                            // two-digit year, not an Excel date value. An empty InvoiceDate throws
                            // here, unlike the cdnr and cdnur writers, which write an empty cell.
                            DateTime invDate = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                            values[recRow, colCount] = invDate.ToString("dd-MMM-yy");
                            colCount++;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("BillValue").Value;
                            colCount++;
                        }
                        // A positive numeric id found in StatesList prints that entry's Name. A
                        // positive id not found, or a non-numeric value, prints the raw text. Zero
                        // or negative leaves the cell null but still uses the column, so later
                        // values keep their places. For example, "12" with Id 12 in the list
                        // prints its Name, and "12" not in the list prints "12".
                        if (xele.Attribute("State") != null)
                        {
                            long StateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out StateId))
                            {
                                if (StateId > 0)
                                {
                                    List<CommonMstData> CMDataList = new List<CommonMstData>();
                                    // Scans the whole list for each row; if ids repeat, only the
                                    // first match is used.
                                    CMDataList = StatesList.Where(x => x.Id.Equals(StateId)).ToList();
                                    if (CMDataList != null && CMDataList.Count > 0)
                                    {
                                        values[recRow, colCount] = CMDataList[0].Name;
                                    }
                                    else
                                    {
                                        values[recRow, colCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[recRow, colCount] = xele.Attribute("State").Value;
                            }

                            colCount++;
                        }
                        if (xele.Attribute("ReverseCharge") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("ReverseCharge").Value;
                            colCount++;
                        }
                        // An attribute named Empty is copied like any other and takes its own
                        // column.
                        if (xele.Attribute("Empty") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Empty").Value;
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceType") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("InvoiceType").Value;
                            colCount++;
                        }
                        if (xele.Attribute("ECommerce") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("ECommerce").Value;
                            colCount++;
                        }
                        if (xele.Attribute("GST") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GST").Value;
                            colCount++;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("TaxableValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                            colCount++;
                        }
                        // Advances to the next array row whether or not any attribute was found,
                        // so every element yields exactly one sheet row.
                        recRow++;
                    }
                    // Writes the whole array in one range assignment from A5, one COM write per
                    // sheet instead of one per cell.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Same pattern as the b2b writer, with up to 9 attributes starting from the voucher
        /// number. There are no GSTNo, PartyName or ReverseCharge columns, and ECommerce comes
        /// last.
        /// </summary>
        private void WriteDataForb2cl(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("VS") != null && xele.Attribute("VN") != null)
                        {
                            if (_configData._headerData.GetBooleanTValue("IsRS"))
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithOutCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            else
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            // Same parsing rule as b2b: an empty or unparseable InvoiceDate throws
                            // and ends the export.
                            DateTime invDate = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                            values[recRow, colCount] = invDate.ToString("dd-MMM-yy");
                            colCount++;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("BillValue").Value;
                            colCount++;
                        }
                        // Same state rules as the b2b writer: a non-positive numeric id leaves a
                        // blank cell that still uses its column.
                        if (xele.Attribute("State") != null)
                        {
                            long StateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out StateId))
                            {
                                if (StateId > 0)
                                {
                                    List<CommonMstData> CMDataList = new List<CommonMstData>();
                                    CMDataList = StatesList.Where(x => x.Id.Equals(StateId)).ToList();
                                    if (CMDataList != null && CMDataList.Count > 0)
                                    {
                                        values[recRow, colCount] = CMDataList[0].Name;
                                    }
                                    else
                                    {
                                        values[recRow, colCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[recRow, colCount] = xele.Attribute("State").Value;
                            }

                            colCount++;
                        }
                        if (xele.Attribute("Empty") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Empty").Value;
                            colCount++;
                        }
                        if (xele.Attribute("GST") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GST").Value;
                            colCount++;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("TaxableValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                            colCount++;
                        }
                        if (xele.Attribute("ECommerce") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("ECommerce").Value;
                            colCount++;
                        }
                        recRow++;
                    }
                    // The block starts at A5 and spans 9 columns, A to I.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Up to 7 attributes per row, starting with Type. There is no voucher number or date, so
        /// no per-row conversion here can throw; only the XML parse can.
        /// </summary>
        private void WriteDataForb2cs(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("Type") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Type").Value;
                            colCount++;
                        }
                        if (xele.Attribute("State") != null)
                        {
                            long StateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out StateId))
                            {
                                if (StateId > 0)
                                {
                                    List<CommonMstData> CMDataList = new List<CommonMstData>();
                                    CMDataList = StatesList.Where(x => x.Id.Equals(StateId)).ToList();
                                    if (CMDataList != null && CMDataList.Count > 0)
                                    {
                                        values[recRow, colCount] = CMDataList[0].Name;
                                    }
                                    else
                                    {
                                        values[recRow, colCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[recRow, colCount] = xele.Attribute("State").Value;
                            }

                            colCount++;
                        }
                        if (xele.Attribute("Empty") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Empty").Value;
                            colCount++;
                        }
                        if (xele.Attribute("GST") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GST").Value;
                            colCount++;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("TaxableValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                            colCount++;
                        }
                        if (xele.Attribute("ECommerce") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("ECommerce").Value;
                            colCount++;
                        }
                        recRow++;
                    }
                    // A full row covers columns A to G from row 5.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Reads up to 13 attributes, like the b2b writer, but with DocumentType and NoteSupplyType
        /// and without InvoiceType and ECommerce. BillValue comes after the note fields rather than
        /// after the date.
        /// </summary>
        private void WriteDataForCDNR(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("GSTNo") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GSTNo").Value;
                            colCount++;
                        }
                        if (xele.Attribute("PartyName") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("PartyName").Value;
                            colCount++;
                        }
                        if (xele.Attribute("VS") != null && xele.Attribute("VN") != null)
                        {
                            if (_configData._headerData.GetBooleanTValue("IsRS"))
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithOutCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            else
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("VN").Value));
                            }
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            // An empty date gives an empty string cell instead of a
                            // FormatException, and the column is still used so later values stay
                            // aligned.
                            if (!string.IsNullOrEmpty(xele.Attribute("InvoiceDate").Value))
                            {
                                DateTime invDate = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                                values[recRow, colCount] = invDate.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[recRow, colCount] = string.Empty;
                            }
                            colCount++;
                        }
                        if (xele.Attribute("DocumentType") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("DocumentType").Value;
                            colCount++;
                        }
                        if (xele.Attribute("State") != null)
                        {
                            long StateId = 0;
                            if (long.TryParse(xele.Attribute("State").Value, out StateId))
                            {
                                if (StateId > 0)
                                {
                                    List<CommonMstData> CMDataList = new List<CommonMstData>();
                                    CMDataList = StatesList.Where(x => x.Id.Equals(StateId)).ToList();
                                    if (CMDataList != null && CMDataList.Count > 0)
                                    {
                                        values[recRow, colCount] = CMDataList[0].Name;
                                    }
                                    else
                                    {
                                        values[recRow, colCount] = xele.Attribute("State").Value;
                                    }
                                }
                            }
                            else
                            {
                                values[recRow, colCount] = xele.Attribute("State").Value;
                            }

                            colCount++;
                        }
                        if (xele.Attribute("ReverseCharge") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("ReverseCharge").Value;
                            colCount++;
                        }
                        if (xele.Attribute("NoteSupplyType") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("NoteSupplyType").Value;
                            colCount++;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("BillValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("Empty") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Empty").Value;
                            colCount++;
                        }
                        if (xele.Attribute("GST") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GST").Value;
                            colCount++;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("TaxableValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                            colCount++;
                        }
                        recRow++;
                    }
                    // Block of up to 13 columns, A to M, from row 5.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }

        }

        /// <summary>
        /// Reads up to 10 attributes starting with URType and a plain InvoiceNo string. That number
        /// gets no series formatting, so IsRS has no effect on this sheet. The state handling
        /// differs from the other writers.
        /// </summary>
        private void WriteDataForCDUNR(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("URType") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("URType").Value;
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceNo") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("InvoiceNo").Value;
                            colCount++;
                        }
                        if (xele.Attribute("InvoiceDate") != null)
                        {
                            if (!string.IsNullOrEmpty(xele.Attribute("InvoiceDate").Value))
                            {
                                DateTime invDate = Convert.ToDateTime(xele.Attribute("InvoiceDate").Value);
                                values[recRow, colCount] = invDate.ToString("dd-MMM-yy");
                            }
                            else
                            {
                                values[recRow, colCount] = string.Empty;
                            }
                            colCount++;
                        }
                        if (xele.Attribute("DocumentType") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("DocumentType").Value;
                            colCount++;
                        }
                        if (xele.Attribute("State") != null)
                        {
                            List<CommonMstData> CMDataList = new List<CommonMstData>();
                            // An empty State writes an empty string. A numeric 0 also writes an
                            // empty string, while negative ids go through the lookup like positive
                            // ones.
                            if (!string.IsNullOrEmpty(xele.Attribute("State").Value))
                            {
                                // A non-numeric state, or an id not in StatesList, is written as is.
                                long StateId = 0;
                                if (!long.TryParse(xele.Attribute("State").Value, out StateId))
                                {
                                    values[recRow, colCount] = xele.Attribute("State").Value;
                                }
                                else if (StateId != 0)
                                {
                                    CMDataList = StatesList.Where(x => x.Id.Equals(StateId)).ToList();
                                    // Keeps the raw text when the lookup finds nothing.
                                    values[recRow, colCount] = CMDataList.Count > 0 ? CMDataList[0].Name : xele.Attribute("State").Value;
                                }
                                else
                                {
                                    values[recRow, colCount] = string.Empty;
                                }
                            }
                            else
                            {
                                values[recRow, colCount] = string.Empty;
                            }
                            colCount++;
                        }
                        if (xele.Attribute("BillValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("BillValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("Empty") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("Empty").Value;
                            colCount++;
                        }
                        if (xele.Attribute("GST") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("GST").Value;
                            colCount++;
                        }
                        if (xele.Attribute("TaxableValue") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("TaxableValue").Value;
                            colCount++;
                        }
                        if (xele.Attribute("CessAmount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                            colCount++;
                        }
                        recRow++;
                    }
                    // Block of up to 10 columns, A to J, from row 5.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }

        }

        /// <summary>
        /// Each result element supplies at most one value, AssVal. The block starts at B5 and is
        /// one column wide; for example, three elements fill B5 to B7. An element without AssVal
        /// leaves a blank cell in its row.
        /// </summary>
        private void WriteDataForEXEMP(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    int TRow = resultXE.Elements().Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements())//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("AssVal") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("AssVal").Value;
                            colCount++;
                        }
                        recRow++;
                    }
                    // Anchored at column B rather than A; the other writers all start at A.
                    AddExcelRows(TRow, columnCount, values, _sheet, "B", 5);
                }
            }
        }

        /// <summary>
        /// Counts and reads only children named InvoicesData; other children of the result are
        /// skipped. Each row holds the menu item name, the formatted first and last voucher numbers
        /// of a series, the invoice count and the cancelled count.
        /// </summary>
        private void WriteDataForDocs(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    // Counted with the same filter as the loop, so the array's rows match the rows
                    // filled.
                    int TRow = resultXE.Elements("InvoicesData").Count();
                    object[,] values = new object[TRow, columnCount];
                    int recRow = 0;
                    foreach (XElement xele in resultXE.Elements("InvoicesData"))//(Result)
                    {
                        int colCount = 0;
                        if (xele.Attribute("MenuItemName") != null)
                        {
                            // The leading apostrophe makes Excel store the cell as text.
                            values[recRow, colCount] = "'" + xele.Attribute("MenuItemName").Value; //Nature of Invoice
                            colCount++;
                        }
                        // StartVN and EndVN each also need VS, and both use the same IsRS rule.
                        // For example, VS "AB", StartVN 1 and EndVN 40 with separator "/" give
                        // "AB/1" and "AB/40".
                        if (xele.Attribute("VS") != null && xele.Attribute("StartVN") != null)//SrNoFrom
                        {
                            if (_configData._headerData.GetBooleanTValue("IsRS"))
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithOutCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("StartVN").Value));
                            }
                            else
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("StartVN").Value));
                            }
                            colCount++;
                        }
                        if (xele.Attribute("VS") != null && xele.Attribute("EndVN") != null)//SrNoTo
                        {
                            if (_configData._headerData.GetBooleanTValue("IsRS"))
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithOutCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("EndVN").Value));
                            }
                            else
                            {
                                values[recRow, colCount] = GetVoucherSeriesNoWithCharacter(xele.Attribute("VS").Value, Convert.ToInt32(xele.Attribute("EndVN").Value));
                            }
                            colCount++;
                        }
                        if (xele.Attribute("InvCount") != null)
                        {
                            // Copied as the returned text; no count is computed here.
                            values[recRow, colCount] = xele.Attribute("InvCount").Value; //TotalNumber
                            colCount++;
                        }
                        if (xele.Attribute("CancelInvCount") != null)
                        {
                            values[recRow, colCount] = xele.Attribute("CancelInvCount").Value; //Cancelled
                            colCount++;
                        }
                        recRow++;
                    }
                    // Up to five columns, A to E, from row 5.
                    AddExcelRows(TRow, columnCount, values, _sheet, "A", 5);
                }
            }
        }

        /// <summary>
        /// Splits the HSN result. The first 1995 elements go to this sheet and any beyond go to a
        /// separate workbook; for example, 2500 elements put 1995 rows at A5 to K1999 and 505 rows
        /// in the second file. Exactly 1995 elements produce no second file.
        /// </summary>
        private void WriteDataForHSN(string result, _Worksheet _sheet, int columnCount)
        {
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXE = XElement.Parse(result);
                if (resultXE != null && resultXE.HasElements)
                {
                    List<XElement> xeleList = new List<XElement>();
                    List<XElement> newxeleList = new List<XElement>();
                    // Here TRow is a cap, not a row count. All elements past it, however many, go
                    // into one second file with no further split.
                    int TRow = 1995;
                    int count = 0;
                    foreach (XElement xele in resultXE.Elements()) //(Result)
                    {
                        count++;
                        // The count is taken before the comparison, so the 1995th element still
                        // lands in the first list.
                        if (count <= TRow)
                        {
                            xeleList.Add(xele);
                        }
                        else
                        {
                            newxeleList.Add(xele);
                        }
                    }
                    // Runs before the overflow file is made, so the main sheet is filled even if
                    // the second file fails. That failure is caught inside
                    // NewHSNFileGenerationProcess and does not stop the main export.
                    WriteDataForHSN(xeleList, _sheet, columnCount);
                    if (newxeleList != null && newxeleList.Count > 0)
                    {
                        // Opens its own Excel instance while the main workbook is still open and
                        // unsaved.
                        NewHSNFileGenerationProcess(newxeleList);
                    }
                }
            }
        }

        /// <summary>
        /// List overload that writes one row per element from A5. The array size comes from the
        /// list count. Both callers pass only non-empty lists, so the resize never gets zero rows.
        /// </summary>
        private void WriteDataForHSN(List<XElement> xeleList, _Worksheet _sheet, int columnCount)
        {
            // The list count, not the 1995 cap, sizes the array, so the second file gets exactly
            // the overflow rows.
            int TRows = xeleList.Count();
            object[,] values = new object[TRows, columnCount];
            int recRow = 0;
            foreach (XElement xele in xeleList) //(Result)
            {
                int colCount = 0;
                if (xele.Attribute("HSN") != null)
                {
                    // The apostrophe stores the code as text, which keeps any leading zeros.
                    values[recRow, colCount] = "'" + xele.Attribute("HSN").Value; //HSN
                    colCount++;
                }
                if (xele.Attribute("Description") != null)
                {
                    values[recRow, colCount] = xele.Attribute("Description").Value; //Description
                    colCount++;
                }
                if (xele.Attribute("Unit") != null)
                {
                    values[recRow, colCount] = xele.Attribute("Unit").Value; //UOM
                    colCount++;
                }
                if (xele.Attribute("TotalQty") != null)
                {
                    values[recRow, colCount] = xele.Attribute("TotalQty").Value; //TotalQuantity
                    colCount++;
                }
                if (xele.Attribute("TotalValue") != null)
                {
                    values[recRow, colCount] = xele.Attribute("TotalValue").Value; //Total Value
                    colCount++;
                }
                if (xele.Attribute("GST") != null)
                {
                    values[recRow, colCount] = xele.Attribute("GST").Value; //Rate
                    colCount++;
                }
                if (xele.Attribute("TaxableValue") != null)
                {
                    values[recRow, colCount] = xele.Attribute("TaxableValue").Value; //Taxable Value
                    colCount++;
                }
                if (xele.Attribute("IGST") != null)
                {
                    values[recRow, colCount] = xele.Attribute("IGST").Value; //IGSTAmount
                    colCount++;
                }
                if (xele.Attribute("CGST") != null)
                {
                    values[recRow, colCount] = xele.Attribute("CGST").Value; //CGSTAmount
                    colCount++;
                }
                if (xele.Attribute("SGST") != null)
                {
                    values[recRow, colCount] = xele.Attribute("SGST").Value; //SGSTAmount
                    colCount++;
                }
                if (xele.Attribute("CessAmount") != null)
                {
                    values[recRow, colCount] = xele.Attribute("CessAmount").Value;
                    colCount++;
                }
                // One array row per element, even if none of its attributes were present.
                recRow++;
            }
            AddExcelRows(TRows, columnCount, values, _sheet, "A", 5);
        }

        /// <summary>
        /// Opens a second Excel instance on the same template and fills only its hsn sheet with the
        /// overflow rows. It saves the result in ExportFiles with "Part1" appended to the
        /// timestamped name and reports success or error in its own message box. The Part1 file is
        /// written before the main file, so the user sees two success messages. The template's
        /// other sheets stay as they are in this file.
        /// </summary>
        private void NewHSNFileGenerationProcess(List<XElement> xeleList)
        {
            Microsoft.Office.Interop.Excel.Application excel = null;
            Workbook workbook = null;
            string fileName = "GSTR1.xlsx";
            string path = GetBaseDirectoryPathWithFileNameForAuto(fileName);
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // A separate COM server from the main export's, released in this method's own
                    // finally.
                    excel = (Microsoft.Office.Interop.Excel.Application)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    workbook = excel.Workbooks.Open(path);
                    foreach (Worksheet _sheet in workbook.Worksheets)
                    {
                        if (_sheet.Name.ToLower() == "hsn")
                        {
                            // This call passes 11 columns, the same as the main sheet, so every
                            // value in each row is written in the spill file.
                            WriteDataForHSN(xeleList, (_Worksheet)_sheet, 11);
                        }
                    }
                    string filePath = AppDomain.CurrentDomain.BaseDirectory + @"ExportFiles";
                    DirectoryInfo dInfo = new DirectoryInfo(filePath);
                    var paths2 = filePath + "\\";
                    // The timestamp is taken when this runs, so it can differ from the main file's
                    // name, which is built after all sheets are filled.
                    var fileName1 = "GSTR1" + DateTime.Now.Date.Day.ToString() + "-" + DateTime.Now.Date.Month.ToString() + "-" + DateTime.Now.Date.Year.ToString() + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")" + "Part1";
                    if (!dInfo.Exists)
                    {
                        dInfo.Create();
                    }
                    string extn = ".xlsx";
                    string _fileName = string.Format(fileName1 + extn);
                    if (!string.IsNullOrEmpty(_fileName))
                    {
                        // Same exclusive-mode SaveAs as the main export; afterwards the workbook
                        // refers to the Part1 file.
                        workbook.SaveAs(paths2 + _fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        _msgh.MessageBox(MessageType.Information, "Report Exported Successfully.");
                    }
                    // Saving on close writes to the Part1 file, not the template.
                    workbook.Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                    excel.Quit();
                }
                catch (Exception ex)
                {
                    // Errors are shown here and not rethrown, so the main export continues with
                    // its remaining sheets.
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                finally
                {
                    // Released in the same order as the main export: workbook first, then the
                    // application.
                    ReleaseObject(workbook);
                    ReleaseObject(excel);
                }
            }
        }

        /// <summary>
        /// Writes a 2D array into a block whose top-left cell is built from the letter argument and
        /// row number. For example, "A" and 5 with 3 rows and 13 columns set A5 to M7. Every caller
        /// passes the dimensions it used to allocate values, so the block and the array are the
        /// same size.
        /// </summary>
        private void AddExcelRows(int rowCount, int colCount, object values, _Worksheet _sheet, string _startRowName, int _sartRowNo)
        {
            // Top-left address, for example "A" and 5 give "A5".
            string EndAddress = _startRowName + _sartRowNo.ToString();
            // Resize grows the single cell into the full block, and one Value assignment sends the
            // whole array through COM.
            _sheet.Range[EndAddress].Resize[rowCount, colCount].Value = values;
        }

        /// <summary>
        /// Joins series and number directly. For example, "AB" and 12 give "AB12", and an empty
        /// series gives "12".
        /// </summary>
        private string GetVoucherSeriesNoWithOutCharacter(string voucherSeries, int voucherNo)
        {
            return voucherSeries + voucherNo.ToString();
        }

        /// <summary>
        /// For example, "AB", 12 and separator "/" give "AB/12". With a null or empty series, the
        /// separator is dropped and only "12" is returned.
        /// </summary>
        private string GetVoucherSeriesNoWithCharacter(string voucherSeries, int voucherNo)
        {
            string id = string.Empty;
            if (!string.IsNullOrEmpty(voucherSeries))
            {
                // voucherChar is the session value copied in the constructor.
                id = voucherSeries + voucherChar + voucherNo.ToString();
            }
            else
            {
                id = voucherNo.ToString();
            }
            return id;
        }

        /// <summary>
        /// Releases a COM reference. A failure is shown to the user instead of thrown, so the
        /// callers' second release in their finally blocks still runs.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            if (obj != null)
            {
                try
                {
                    // Marshal.ReleaseComObject decrements the runtime wrapper's reference count on
                    // the COM object.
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
                    // Forces a collection after each release attempt, whether it succeeded or
                    // threw.
                    GC.Collect();
                }
            }
        }
        #endregion
    }
}
