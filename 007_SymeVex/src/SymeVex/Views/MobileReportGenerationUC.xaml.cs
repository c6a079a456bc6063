/*
 * Drives a WPF screen for defining a mobile report: a header (menu item name and id, query, number
 * of list columns), a grid of report columns kept with a trailing blank entry row, and a list of
 * report options added one at a time through an entry form. Saving serializes both collections
 * into one nested JSON document with Newtonsoft.Json. It writes that JSON, the menu name and the
 * SQL text through statements run by GetDataBaseResultHelper, and editing reads the JSON back to
 * rebuild both collections. The Save path first assigns a new MenuItemId, then validates, then
 * inserts, while the Update path reuses the id loaded by the edit dialog. The header objects, both
 * collections and the properties-dialog fields are shared state that the event handlers read and
 * replace, and ClearProcess returns everything to the new-report state.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for MobileReportGenerationUC.xaml
    /// </summary>
    public partial class MobileReportGenerationUC : UserControl
    {
        /// <summary>
        /// Wires the bound data objects before the grids and combos use them. The collections
        /// created here replace the ones from the field initializers, so the ItemsSource
        /// assignments must come after these lines or the grids would show instances the rest of
        /// the class no longer touches. GetListofColumns has to run before comboListofColumns gets
        /// its source, since listOfColumnsList is null until then. The column grid starts with one
        /// blank row so the user has an entry row to type in.
        /// </summary>
        public MobileReportGenerationUC()
        {
            this.InitializeComponent();
            _headerData = new MobileReportDetailsData();
            wpheader.DataContext = _headerData;

            _mobileAppColors = new LandevelMobileAppColors();
            _mobileReportPropData = new MobileReportGenerationData();
            _mobileReportColData = new MobileReportGenerationColumnsData();
            repOptionsData = new MobileReportGenerationColumnsData();
            wpReportOptions.DataContext = repOptionsData;
            ComboItemSources();
            comboDataType.SelectionChanged += comboDataType_SelectionChanged;

            mobileReportColDataList = new ObservableCollection<MobileReportGenerationColumnsData>();
            repOptionsDataList = new ObservableCollection<MobileReportGenerationColumnsData>();
            mobileReportColDataList.Add(new MobileReportGenerationColumnsData());

            dgReportOpt.ItemsSource = repOptionsDataList;
            dgReportOpt.LoadingRow += dgReportOpt_LoadingRow;
            dgReportCol.LoadingRow += dgReportCol_LoadingRow;
            dgReportCol.RowEditEnding += dgReportCol_RowEditEnding;
            dgReportCol.ItemsSource = mobileReportColDataList;
            GetListofColumns();
            comboListofColumns.ItemsSource = listOfColumnsList;
            // Selects 2 as the default number of list columns; if listOfColumnsList holds no 2,
            // ListOfColumns keeps whatever value it already had. ClearProcess resets to the same
            // value.
            var result = listOfColumnsList.Where(x => x.Equals(2)).ToList();
            if (result.Count > 0)
                _headerData.ListOfColumns = result[0];
        }
        /// <summary>
        /// Header bound to wpheader: MenuItem id and name, ListOfColumns, Query, ApplyAll and
        /// Position; Save, Update, Edit and Clear all read or overwrite it.
        /// </summary>
        private MobileReportDetailsData _headerData;
        private MobileReportGenerationData _mobileReportPropData;
        /// <summary>
        /// Entry form for one report option, bound to wpReportOptions;
        /// ReportOptionsAddButtonClickProcess copies it into repOptionsDataList and then clears it.
        /// </summary>
        private MobileReportGenerationColumnsData repOptionsData = new MobileReportGenerationColumnsData();

        private MobileReportGenerationColumnsData _mobileReportColData = new MobileReportGenerationColumnsData();
        /// <summary>
        /// Saved report options shown in dgReportOpt; unlike the column grid it holds no blank
        /// entry row.
        /// </summary>
        ObservableCollection<MobileReportGenerationColumnsData> repOptionsDataList = new ObservableCollection<MobileReportGenerationColumnsData>();
        /// <summary>
        /// Report columns shown in dgReportCol; the last row serves as the blank entry row, which
        /// is why ReportColumnsDataValidation skips it.
        /// </summary>
        private ObservableCollection<MobileReportGenerationColumnsData> mobileReportColDataList = new ObservableCollection<MobileReportGenerationColumnsData>();
        private LandevelMobileAppColors _mobileAppColors;
        /// <summary>
        /// Selection target of the edit dialog; recreated each time the dialog opens and read by
        /// btneOk_Click.
        /// </summary>
        private EditUserReportData _editUserReportData;

        /// <summary>
        /// Menu items offered in the edit dialog, built from id and name only; if the lookup
        /// returns nothing it keeps its earlier value.
        /// </summary>
        private List<MstType> MobileReportsList;
        private List<int> listOfColumnsList;
        /// <summary>
        /// Builds INSERT and UPDATE statement text from column-to-value dictionaries. Values are
        /// joined exactly as their ToString gives them, so string values must already be quoted,
        /// for example with GetStringValueForPosting.
        /// </summary>
        public struct PrepareQueryHelper
        {
            public string PrepareInsertQuery(string tableName, Dictionary<string, object> dict)
            {
                // Keys and Values of the same Dictionary enumerate in matching order, so column k
                // pairs with value k. Example: keys A and B with values 1 and 'x' on table T give
                // Insert into dbo.T(A,B) Values(1,'x'). An empty table name or an empty dictionary
                // yields an empty string.
                if (!string.IsNullOrEmpty(tableName) && dict.Count() > 0)
                    return string.Format("Insert into dbo." + tableName + "({0}) Values({1})",
                        list(dict.Keys), list(dict.Values));
                return string.Empty;
            }
            /// <summary>
            /// Builds one multi-row INSERT. Column names come from the first dictionary only, so
            /// every dictionary must hold the same keys in the same order. Example: two
            /// dictionaries A=1,B=2 and A=3,B=4 give Insert into dbo.T(A,B) Values(1,2),(3,4).
            /// </summary>
            public string PrepareInsertQueryForCollection(string tableName, List<Dictionary<string, object>> dictList)
            {
                if (!string.IsNullOrEmpty(tableName) && dictList.Count() > 0)
                {
                    string strForValues = string.Empty;
                    for (int index = 0; index < dictList.Count(); index++)
                    {
                        var str = list(dictList[index].Values);
                        // The first tuple gets no leading comma; each later one is prefixed with
                        // one.
                        if (!string.IsNullOrEmpty(strForValues)) strForValues = strForValues + ",(" + str + ")";
                        else strForValues = strForValues + "(" + str + ")";
                    }
                    return "Insert into dbo." + tableName + "(" + list(dictList[0].Keys) + ") Values" + strForValues;
                }
                return string.Empty;
            }
            /// <summary>
            /// Joins items with commas and no spaces; null input gives an empty string.
            /// </summary>
            public string list<T>(IEnumerable<T> enumerable)
            {
                if (enumerable != null)
                {
                    var list = new List<T>(enumerable);
                    return string.Join<T>(",", list.ToArray());
                }
                return string.Empty;
            }
            /// <summary>
            /// Produces Update dbo.T Set A=1,B=2 followed by condition exactly as passed, so the
            /// caller supplies the whole where clause including its keyword. An empty dictionary
            /// yields an empty string; the table name is not checked here.
            /// </summary>
            public string PrepareUpdateQuery(string tableName, Dictionary<string, object> dict, string condition)
            {
                if (dict.Count > 0)
                {
                    List<string> strings = new List<string>();
                    for (int index = 0; index < dict.Count; index++)
                    {
                        KeyValuePair<string, object> keyValuePair = dict.ElementAt(index);
                        strings.Add(keyValuePair.Key + "=" + keyValuePair.Value);
                    }
                    string str = list(strings);
                    return " Update dbo." + tableName + " Set " + str + " " + condition;
                }
                return string.Empty;
            }
            /// <summary>
            /// Wraps the value in single quotes as given so it can serve as a string literal value
            /// in the builders above.
            /// </summary>
            internal string GetStringValueForPosting(string value)
            {
                return "'" + value + "'";
            }
        }
        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null stays null, which concatenates as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Both lists hold the LandevelMobileDataTypes names in enum declaration order; the grid
        /// column and the entry combo each get their own list instance.
        /// </summary>
        private void ComboItemSources()
        {
            List<string> optionsDataTypes = new List<string>();
            foreach (LandevelMobileDataTypes optDataType in Enum.GetValues(typeof(LandevelMobileDataTypes)))
            {
                optionsDataTypes.Add(optDataType.ToString());
            }
            dgtReportColumnsDatatype.ItemsSource = optionsDataTypes;

            List<string> colsDataTypes = new List<string>();
            foreach (LandevelMobileDataTypes colDataType in Enum.GetValues(typeof(LandevelMobileDataTypes)))
            {
                colsDataTypes.Add(colDataType.ToString());
            }
            comboDataType.ItemsSource = colsDataTypes;
        }
        /// <summary>
        /// Shows a 1-based row number in the header, since GetIndex is 0-based.
        /// </summary>
        private void dgReportOpt_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Same numbering for the columns grid; after a deletion DataGridHelper refreshes these
        /// headers.
        /// </summary>
        private void dgReportCol_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Grows the grid only when every row, including the one just edited, has both ColumnName
        /// and DataType, so after an edit the new row is the only blank one. Focus then moves to
        /// the first cell of that new row.
        /// </summary>
        private void dgReportCol_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (ReportColumnsRowEditEndingValidation())
            {
                mobileReportColDataList.Add(new MobileReportGenerationColumnsData());

                if (e != null)
                    DataGridHelper.DataGridRowEditEnding_SettingFocusToTheFirstCellOfTheNewRow(dgReportCol, e);
            }
        }
        /// <summary>
        /// Shows or hides the option entry panels for the selected data type, reading the bound
        /// repOptionsData.DataType rather than the combo itself. ComboBox shows MstType, OrderBy
        /// and Wrap. Text only makes Wrap visible and leaves the other two panels and their values
        /// as they were. Any other type, or none, clears MstType, OrderBy and MultiSelection and
        /// collapses all three panels.
        /// </summary>
        private void comboDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (repOptionsData.DataType != null)
            {
                if (repOptionsData.DataType.Equals(LandevelDataTypes.ComboBox.ToString()))
                {
                    spMstType.Visibility = Visibility.Visible;
                    spOrderBy.Visibility = Visibility.Visible;
                    spWrap.Visibility = Visibility.Visible;

                    return;
                }
            }
            // The ComboBox case has already returned above, so only Text reaches the body of this
            // branch.
            if (repOptionsData.DataType != null)
            {
                if (repOptionsData.DataType.Equals(LandevelDataTypes.ComboBox.ToString()) ||
                    repOptionsData.DataType.Equals(LandevelMobileDataTypes.Text.ToString()))
                {
                    spWrap.Visibility = Visibility.Visible;

                    return;
                }
            }
            // Clearing these keeps an option of another type from carrying a master type, sort
            // order or multi-selection into the saved entry.
            repOptionsData.MstType = null;
            repOptionsData.OrderBy = string.Empty;
            repOptionsData.MultiSelection = 0;

            spMstType.Visibility = Visibility.Collapsed;
            spOrderBy.Visibility = Visibility.Collapsed;
            spWrap.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Fixed choices 1, 2 and 3; each call replaces the list, so a bound combo must be given
        /// the new instance.
        /// </summary>
        public void GetListofColumns()
        {
            listOfColumnsList = new List<int>();
            listOfColumnsList.Add(1);
            listOfColumnsList.Add(2);
            listOfColumnsList.Add(3);
        }
        /// <summary>
        /// Returns true only when the list is non-empty and every row has both ColumnName and
        /// DataType; the first incomplete row returns false. The index check always holds here,
        /// since i runs from 0 to Count-1, so no row is skipped, unlike
        /// ReportColumnsDataValidation.
        /// </summary>
        private bool ReportColumnsRowEditEndingValidation()
        {
            bool bRet = false;
            if (mobileReportColDataList != null && mobileReportColDataList.Count() > 0)
            {
                int i = 0;
                foreach (MobileReportGenerationColumnsData item in mobileReportColDataList)
                {
                    if (i <= mobileReportColDataList.Count() - 1)
                    {
                        if (!string.IsNullOrEmpty(item.ColumnName) && !string.IsNullOrEmpty(item.DataType))
                        {
                            bRet = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    i++;
                }
            }
            return bRet;
        }

        #region Button Event Handlers

        #region Save Button

        /// <summary>
        /// Shows every validation and result message on this screen; its Yes/No form gates both row
        /// deletions.
        /// </summary>
        private MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Assigns the next MenuItemId before validating, because ReportDetailsValidation rejects
        /// an Id of 0 and SaveProcess writes that id into both tables.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            GetMaxMenuItemId();

            if (ReportDetailsValidation())
            {
                SaveProcess();
            }
        }

        /// <summary>
        /// Builds the JSON configuration and inserts it; the helper's result counts as success when
        /// empty and as failure otherwise. Only on success is the form reset, so a failed save
        /// keeps the user's input.
        /// </summary>
        private void SaveProcess()
        {
            var configData = GetXElementForMobileReportsConfigurationData();
            if (!string.IsNullOrEmpty(configData))
            {
                if (string.IsNullOrEmpty(SaveConfigInMobileReportsConfiguration(configData)))
                {
                    _msgh.MessageBox(MessageType.Information, "Mobile Report Saved Successfully.");
                    ClearProcess();
                }
                else _msgh.MessageBox(MessageType.Information, "Please Check Details.");
            }
        }

        /// <summary>
        /// Serializes the header and both grids into one JSON document shaped ReportConfiguration
        /// holding MenuItemId, UserRoleId, ApplyAll, ListColumns, OptionsList with an Option array
        /// and StandardColumns with a Column array. Most values are stored as strings from
        /// ToString; ListColumns stays a number. GetTransConfigurationValues reads this same shape
        /// back, so key names here and there must change together.
        /// </summary>
        private string GetXElementForMobileReportsConfigurationData()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("MenuItemId", _headerData.MenuItem.Id.ToString());
            // UserRoleId comes from the logged-in session, not from the form.
            dict.Add("UserRoleId", LoginUserSessionForDataLib._userRoleId.ToString());
            dict.Add("ApplyAll", _headerData.ApplyAll.ToString());
            dict.Add("ListColumns", _headerData.ListOfColumns);

            List<Dictionary<string, object>> optionsList = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> standardColsList = new List<Dictionary<string, object>>();

            if (repOptionsDataList != null && repOptionsDataList.Count > 0)
            {
                // Rows missing ColumnName or DataType are skipped. RNo is the row's position in
                // the whole list, so skipped rows leave gaps: a blank second row makes the next
                // saved row RNo 3.
                for (int index = 0; index < repOptionsDataList.Count; index++)
                {
                    if (!string.IsNullOrEmpty(repOptionsDataList[index].ColumnName) && !string.IsNullOrEmpty(repOptionsDataList[index].DataType))
                    {
                        var dict1 = new Dictionary<string, object>();
                        dict1.Add("RNo", (index + 1).ToString());
                        dict1.Add("Binding", repOptionsDataList[index].ColumnName);
                        dict1.Add("ColumnName", repOptionsDataList[index].ColumnName);
                        dict1.Add("Caption", repOptionsDataList[index].Caption);
                        dict1.Add("DataType", repOptionsDataList[index].DataType);
                        // Options also carry TypeId, MultiSelection, OrderBy and Position, which
                        // standard columns lack; GetConfigOptionsList reads the first three only
                        // when present.
                        dict1.Add("TypeId", repOptionsDataList[index].MstType.Id.ToString());
                        dict1.Add("MultiSelection", repOptionsDataList[index].MultiSelection.ToString());
                        dict1.Add("OrderBy", repOptionsDataList[index].OrderBy.ToString());
                        dict1.Add("Width", repOptionsDataList[index].Width.ToString());
                        dict1.Add("Position", repOptionsDataList[index].Position.ToString());
                        dict1.Add("IsHidden", repOptionsDataList[index].IsHidden.ToString());
                        dict1.Add("Total", repOptionsDataList[index].IsTotal.ToString());
                        dict1.Add("IsBold", repOptionsDataList[index].proprtiesdata.IsBold.ToString());
                        dict1.Add("Wrap", repOptionsDataList[index].Wrap.ToString());
                        dict1.Add("IsCaptionBold", repOptionsDataList[index].proprtiesdata.IsCaptionBold.ToString());
                        dict1.Add("CapFontSize", repOptionsDataList[index].proprtiesdata.CaptionFontSize);
                        dict1.Add("CapFontStyle", repOptionsDataList[index].proprtiesdata.CaptionFontStyle);
                        // Colors are stored by code only; loading looks the name back up in the
                        // helper's color list.
                        dict1.Add("CapColor", repOptionsDataList[index].proprtiesdata.CaptionColor.ColorCode);
                        dict1.Add("ValFontSize", repOptionsDataList[index].proprtiesdata.ValueFontSize);
                        dict1.Add("ValFontStyle", repOptionsDataList[index].proprtiesdata.ValueFontStyle);
                        dict1.Add("ValColor", repOptionsDataList[index].proprtiesdata.ValueColor.ColorCode);

                        var checkSpecialChars = dict1.Where(x => x.Value.ToString().Contains(@"'")).ToList();

                        optionsList.Add(dict1);
                    }
                }
            }

            // Same row filter for the columns grid, which drops its trailing blank entry row from
            // the saved JSON.
            if (mobileReportColDataList != null && mobileReportColDataList.Count() > 0)
            {
                for (int index = 0; index < mobileReportColDataList.Count(); index++)
                {
                    if (!string.IsNullOrEmpty(mobileReportColDataList[index].ColumnName) && !string.IsNullOrEmpty(mobileReportColDataList[index].DataType))
                    {
                        var dict1 = new Dictionary<string, object>();
                        dict1.Add("RNo", (index + 1).ToString());
                        dict1.Add("Binding", mobileReportColDataList[index].ColumnName);
                        dict1.Add("ColumnName", mobileReportColDataList[index].ColumnName);
                        dict1.Add("Caption", mobileReportColDataList[index].Caption);
                        dict1.Add("DataType", mobileReportColDataList[index].DataType);
                        dict1.Add("Width", mobileReportColDataList[index].Width.ToString());
                        dict1.Add("IsHidden", mobileReportColDataList[index].IsHidden.ToString());
                        dict1.Add("Total", mobileReportColDataList[index].IsTotal.ToString());
                        dict1.Add("IsBold", mobileReportColDataList[index].proprtiesdata.IsBold.ToString());
                        dict1.Add("Wrap", mobileReportColDataList[index].Wrap.ToString());
                        dict1.Add("IsCaptionBold", mobileReportColDataList[index].proprtiesdata.IsCaptionBold.ToString());
                        dict1.Add("CapFontSize", mobileReportColDataList[index].proprtiesdata.CaptionFontSize);
                        dict1.Add("CapFontStyle", mobileReportColDataList[index].proprtiesdata.CaptionFontStyle);
                        dict1.Add("CapColor", mobileReportColDataList[index].proprtiesdata.CaptionColor.ColorCode);
                        dict1.Add("ValFontSize", mobileReportColDataList[index].proprtiesdata.ValueFontSize);
                        dict1.Add("ValFontStyle", mobileReportColDataList[index].proprtiesdata.ValueFontStyle);
                        dict1.Add("ValColor", mobileReportColDataList[index].proprtiesdata.ValueColor.ColorCode);

                        var checkSpecialChars = dict1.Where(x => x.Value.ToString().Contains(@"'")).ToList();

                        standardColsList.Add(dict1);
                    }
                }
            }

            // Serializing each list and parsing it into a JObject makes it nest as a JSON object
            // inside the dictionary; adding the string itself would store it as an escaped string
            // value.
            var OptionsList = JsonConvert.SerializeObject(new { Option = optionsList });
            var StandardColumns = JsonConvert.SerializeObject(new { Column = standardColsList });

            var jobjOptionLi = JObject.Parse(OptionsList);
            var jobjColumnsLi = JObject.Parse(StandardColumns);

            dict.Add("OptionsList", jobjOptionLi);
            dict.Add("StandardColumns", jobjColumnsLi);
            // JObject.ToString writes indented JSON, which is the text stored as the column
            // configuration.
            return JObject.Parse(JsonConvert.SerializeObject(new { ReportConfiguration = dict })).ToString();
        }
        /// <summary>
        /// Sends two INSERT statements in one batch: a menu row with the id, the escaped name and
        /// the literal 3, then a config row with the id, the escaped JSON and the query text.
        /// Single quotes in the query are doubled the same way EscapeSqlText does. The helper's
        /// result is passed through for SaveProcess, which treats an empty string as success.
        /// </summary>
        private string SaveConfigInMobileReportsConfiguration(string inputstr)
        {
            string queryData = _headerData.Query.Replace("'", "''");
            string query = "Insert into dbo.MA_ReportsMenu values (" + _headerData.MenuItem.Id.ToString() + ",'" + EscapeSqlText(_headerData.MenuItem.Name) + "',3)" +
                "Insert into dbo.MA_ReportsConfig values (" + _headerData.MenuItem.Id.ToString() + ",'" + EscapeSqlText(inputstr) + "','" + queryData + "')";
            var helper = new GetDataBaseResultHelper();
            return helper.ExecuteQueryFromDB(query);
        }

        /// <summary>
        /// Takes the highest stored MenuItemId, with ISNULL turning an empty table into 0. A result
        /// of 0 or an empty string sets the id to 7001001; otherwise the id is the maximum plus
        /// one, so a stored maximum of 7001005 gives 7001006. Text that does not parse as an int
        /// leaves the id unchanged.
        /// </summary>
        private void GetMaxMenuItemId()
        {
            var query = "select ISNULL(MAX(MenuItemId),0) MenuItemId from dbo.MA_ReportsConfig";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(strValue))
            {
                int intValue = 0;
                if (int.TryParse(strValue, out intValue))
                {
                    if (intValue == 0)
                    {
                        _headerData.MenuItem.Id = 7001001;
                    }
                    else _headerData.MenuItem.Id = intValue + 1;
                }
            }
            else
            {
                _headerData.MenuItem.Id = 7001001;
            }
        }
        /// <summary>
        /// Returns true only when no menu row already has this name, an empty helper result
        /// standing for no rows. On a match it shows the message itself, so callers only need the
        /// bool.
        /// </summary>
        private bool MenuItemNameValidation()
        {
            var query = "select * from dbo.MA_ReportsMenu where MenuName ='" + EscapeSqlText(_headerData.MenuItem.Name) + "'";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (string.IsNullOrEmpty(strValue))
                return true;
            else _msgh.MessageBox(MessageType.Information, "Report Name Already Exist.");
            return false;
        }

        /// <summary>
        /// Checks run in this order and stop at the first failure with its own message: unique
        /// name, non-empty name, number of list columns, query, then column rows. The uniqueness
        /// query runs before the empty-name check, and an Id of 0 fails with no message.
        /// </summary>
        private bool ReportDetailsValidation()
        {
            if (MenuItemNameValidation() && _headerData.MenuItem.Id > 0)
            {
                if (!string.IsNullOrEmpty(_headerData.MenuItem.Name))
                {
                    if (_headerData.ListOfColumns > 0)
                    {
                        if (!string.IsNullOrEmpty(_headerData.Query))
                        {
                            if (ReportColumnsDataValidation())
                            {
                                return true;
                            }
                            else _msgh.MessageBox(MessageType.Information, "Please Enter Details In Report Columns.");
                        }
                        else _msgh.MessageBox(MessageType.Information, "Please Enter Query.");
                    }
                    else _msgh.MessageBox(MessageType.Information, "Please Select No of Columns.");
                }
                else _msgh.MessageBox(MessageType.Information, "Please Enter Report Name.");
            }
            return false;
        }
        /// <summary>
        /// i is incremented before the check, so it runs from 1 to Count and the last row, the
        /// blank entry row, is never tested. Returns true only when there are at least two rows and
        /// every row but the last has ColumnName and DataType. Example: rows filled, filled, blank
        /// give true; a single row always gives false.
        /// </summary>
        private bool ReportColumnsDataValidation()
        {
            bool bRet = false;
            if (mobileReportColDataList != null && mobileReportColDataList.Count() > 0)
            {
                int i = 0;
                foreach (MobileReportGenerationColumnsData item in mobileReportColDataList)
                {
                    i++;
                    if (i <= mobileReportColDataList.Count() - 1)
                    {
                        if (!string.IsNullOrEmpty(item.ColumnName) && !string.IsNullOrEmpty(item.DataType))
                        {
                            bRet = true;
                        }
                        else return false;
                    }
                }
            }
            return bRet;
        }
        #endregion

        #region Update Button
        /// <summary>
        /// Saves an edited report with the same checks as ReportDetailsValidation, except that the
        /// name must be unique among other ids and the number of list columns is not checked. The
        /// id comes from the edit dialog rather than GetMaxMenuItemId. On an empty helper result
        /// the form is cleared and the screen returns to Save mode.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (MenuItemNameValidationForUpdate() && _headerData.MenuItem.Id > 0)
            {
                if (!string.IsNullOrEmpty(_headerData.MenuItem.Name))
                {
                    if (!string.IsNullOrEmpty(_headerData.Query))
                    {
                        if (ReportColumnsDataValidation())
                        {
                            var configData = GetXElementForMobileReportsConfigurationData();
                            if (string.IsNullOrEmpty(UpdateQuery(configData)))
                            {
                                _msgh.MessageBox(MessageType.Information, " Mobile Report Updated Successfully.");
                                ClearProcess();
                            }
                            else _msgh.MessageBox(MessageType.Information, " Please Check the Details.");
                        }
                        else _msgh.MessageBox(MessageType.Information, "Please Enter Details In Report Columns.");
                    }
                    else _msgh.MessageBox(MessageType.Information, "Please Enter Query.");
                }
                else _msgh.MessageBox(MessageType.Information, "Please Enter Report Name.");
            }
        }
        /// <summary>
        /// Like MenuItemNameValidation but ignores the report's own row, so keeping the current
        /// name passes.
        /// </summary>
        private bool MenuItemNameValidationForUpdate()
        {
            var query = "select * from dbo.MA_ReportsMenu where MenuName ='" + EscapeSqlText(_headerData.MenuItem.Name) + "' and MenuItemId != " + _headerData.MenuItem.Id.ToString() + " ";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (string.IsNullOrEmpty(strValue))
                return true;
            else _msgh.MessageBox(MessageType.Information, "Report Name Already Exist.");
            return false;
        }

        /// <summary>
        /// Two UPDATE statements in one batch, both keyed on MenuItemId: the menu name, then the
        /// JSON configuration and query text. Quotes are doubled in all three text values. An empty
        /// result means success to btnUpdate_Click.
        /// </summary>
        private string UpdateQuery(string inputstr)
        {
            var queryData = _headerData.Query.Replace("'", "''");
            string query = " Update dbo.MA_ReportsMenu set " +
                " MenuName= '" + EscapeSqlText(_headerData.MenuItem.Name) + "' where MenuItemId = " + _headerData.MenuItem.Id.ToString() + "" +
                " Update dbo.MA_ReportsConfig set " +
                " ColumnConfiguration = '" + EscapeSqlText(inputstr) + "', " +
                " SqlQuery = '" + queryData + "' where MenuItemId = " + _headerData.MenuItem.Id.ToString() + " ";
            return new GetDataBaseResultHelper().ExecuteQueryFromDB(query);

        }
        #endregion

        #region Edit Button
        /// <summary>
        /// Loads the saved menu items as MstType pairs of id and name for the dialog's combo, then
        /// opens the dialog even when none were found.
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            var result = new MobileReportGenerationHelper().GetMobileReportsMenu();
            if (result != null && result.Count > 0)
            {
                MobileReportsList = new List<MstType>();
                foreach (var item in result)
                {
                    MobileReportsList.Add(new MstType(item.MenuItem.Id, item.MenuItem.Name));
                }
            }
            EditUserReportProcess();
        }
        /// <summary>
        /// Builds the edit dialog in code: a label and a combo whose SelectedItem binds two-way to
        /// a fresh EditUserReportData. nameof(_headerData.MenuItem.Name) evaluates to Name, so each
        /// MstType item is shown by its Name. ShowDialog blocks until the window closes, and
        /// btneOk_Click runs from its Ok button.
        /// </summary>
        private void EditUserReportProcess()
        {
            _editUserReportData = new EditUserReportData();
            CustomGrid mainGrid = new CustomGrid();

            HorizontalStackPanel wrapPanel = new HorizontalStackPanel();
            CustomLabel stackName = new CustomLabel() { Text = "Report Name" };

            CustomComboBox stackComboBox = new CustomComboBox() { ItemsSource = MobileReportsList };
            var reportListBinding = new Binding
            {
                Mode = BindingMode.TwoWay,
                Path = new PropertyPath(nameof(EditUserReportData.UserReport)),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            stackComboBox.DisplayMemberPath = nameof(_headerData.MenuItem.Name);
            stackComboBox.Width = 250;
            stackComboBox.SetBinding(Selector.SelectedItemProperty, reportListBinding);
            wrapPanel.Children.Add(stackName);
            wrapPanel.Children.Add(stackComboBox);
            mainGrid.Children.Add(wrapPanel);
            wrapPanel.DataContext = _editUserReportData;

            CustomWindow window = new CustomWindow(mainGrid, "Ok", "Close", "Edit Mobile Report") { Height = 200, Width = 500 };
            window.btnOk.Click += btneOk_Click;
            window.ShowDialog();
        }
        /// <summary>
        /// Switches the screen to update mode, then loads the picked report when one with a
        /// positive id is selected. The query joins config and menu rows on MenuItemId; if several
        /// rows come back, each overwrites the header in turn and the last one wins.
        /// GetTransConfigurationValues replaces the column grid and, when present, the options
        /// list.
        /// </summary>
        private void btneOk_Click(object sender, RoutedEventArgs e)
        {
            // The mode switches before the selection check, so Ok with no selection still hides
            // Save; ClearProcess switches back.
            btnSave.Visibility = Visibility.Collapsed;
            btnUpdate.Visibility = Visibility.Visible;
            if (_editUserReportData != null && _editUserReportData.UserReport != null && _editUserReportData.UserReport.Id > 0)
            {
                var query = " select  a.MenuItemId as MenuItemId,b.MenuName as MenuName, " +
                    " ColumnConfiguration as ColumnConfiguration, a.SqlQuery as SqlQuery " +
                    " from dbo.MA_ReportsConfig a join dbo.MA_ReportsMenu b on a.MenuItemId = b.MenuItemId where a.MenuItemId =  '" + _editUserReportData.UserReport.Id.ToString() + "'";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        _headerData.MenuItem.Name = dt.Rows[index]["MenuName"].ToString();
                        _headerData.MenuItem.Id = Convert.ToInt32(dt.Rows[index]["MenuItemId"]);
                        GetTransConfigurationValues(dt.Rows[index]["ColumnConfiguration"].ToString());
                        // SqlQuery is selected by the query above, so this check only matters for
                        // a result without that column.
                        if (dt.Columns.Contains("SqlQuery"))
                        {
                            _headerData.Query = dt.Rows[index]["SqlQuery"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parses the stored configuration and restores ListOfColumns and both grids. Each nested
        /// list is turned back into text and parsed again to reach its Option or Column array. A
        /// missing OptionsList or StandardColumns key leaves that collection as it was.
        /// </summary>
        public void GetTransConfigurationValues(string columnConfiguration)
        {
            var jsonObject = new JSONHelper().GetJObjectByString(columnConfiguration);
            if (jsonObject != null)
            {
                var jObject = jsonObject.GetValue("ReportConfiguration");

                if (jObject.Type == JTokenType.Object)
                {
                    if (jObject["ListColumns"] != null)
                    {
                        _headerData.ListOfColumns = Convert.ToInt32((int)jObject["ListColumns"]);
                    }
                    if (jObject["OptionsList"] != null)
                    {
                        var optionsData = jObject["OptionsList"].ToString();
                        if (!string.IsNullOrEmpty(optionsData))
                        {
                            var jsonresult = new JSONHelper().GetJObjectByString(optionsData);
                            if (jsonresult != null)
                            {
                                var jobjOpts = jsonresult.GetValue("Option");
                                if (jobjOpts.Type == JTokenType.Array)
                                {
                                    GetConfigOptionsList(jobjOpts);
                                }
                            }
                        }
                    }
                    if (jObject["StandardColumns"] != null)
                    {
                        var columnsData = jObject["StandardColumns"].ToString();
                        if (!string.IsNullOrEmpty(columnsData))
                        {
                            var jsonresult = new JSONHelper().GetJObjectByString(columnsData);
                            if (jsonresult != null)
                            {
                                var jobjColumns = jsonresult.GetValue("Column");
                                if (jobjColumns.Type == JTokenType.Array)
                                {
                                    GetConfigColsList(jobjColumns);
                                }

                            }
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Rebuilds repOptionsDataList from the saved Option array. Values saved as strings, such
        /// as the text 150 for Width, are read back through Json.NET's explicit int conversion,
        /// which parses numeric strings. TypeId, MultiSelection and OrderBy are optional; Width,
        /// Position, Wrap, IsHidden, Total, IsBold and IsCaptionBold are read unconditionally, so
        /// every saved entry must contain them.
        /// </summary>
        public void GetConfigOptionsList(JToken jsonData)
        {
            // Clearing first keeps options from a previously loaded report from surviving the
            // reload.
            repOptionsDataList.Clear();
            var jsonArr = jsonData;
            foreach (JObject jobj in jsonArr.Children())
            {
                MobileReportGenerationColumnsData mobileReportGenerationColumnsData = new MobileReportGenerationColumnsData();
                mobileReportGenerationColumnsData.ColumnName = (string)jobj["ColumnName"];
                mobileReportGenerationColumnsData.Caption = (string)jobj["Caption"];
                mobileReportGenerationColumnsData.DataType = (string)jobj["DataType"];

                if (jobj["TypeId"] != null)
                {
                    // The stored id may belong to a MstType row or a MstTypeGroups row, matching
                    // how ValidateMstType resolves a name, so the name lookup tries both tables.
                    mobileReportGenerationColumnsData.MstType.Id = (int)jobj["TypeId"];
                    mobileReportGenerationColumnsData.MstType.Name = GetMstTypeNameById(mobileReportGenerationColumnsData.MstType.Id);
                }
                if (jobj["MultiSelection"] != null)
                {
                    mobileReportGenerationColumnsData.MultiSelection = (int)jobj["MultiSelection"];
                }
                if ((string)jobj["OrderBy"] != null)
                {
                    mobileReportGenerationColumnsData.OrderBy = (string)jobj["OrderBy"];
                }
                mobileReportGenerationColumnsData.Width = (int)jobj["Width"];
                mobileReportGenerationColumnsData.Position = (int)jobj["Position"];

                mobileReportGenerationColumnsData.Wrap = (int)jobj["Wrap"];
                mobileReportGenerationColumnsData.IsHidden = (int)jobj["IsHidden"];
                mobileReportGenerationColumnsData.IsTotal = (int)jobj["Total"];

                mobileReportGenerationColumnsData.proprtiesdata.IsBold = (int)jobj["IsBold"];
                mobileReportGenerationColumnsData.proprtiesdata.IsCaptionBold = (int)jobj["IsCaptionBold"];
                mobileReportGenerationColumnsData.proprtiesdata.CaptionFontSize = (string)jobj["CapFontSize"];
                mobileReportGenerationColumnsData.proprtiesdata.CaptionFontStyle = (string)jobj["CapFontStyle"];

                // Matches the stored code against the full color list; the first match supplies
                // code and name, and no match leaves the default caption color. The list is
                // fetched again for every lookup.
                List<LandevelMobileAppColors> captionColorList = new MobileReportGenerationHelper().GetColorList().Where(x => x.ColorCode.Equals((string)jobj["CapColor"])).ToList();
                if (captionColorList != null && captionColorList.Count() > 0)
                {
                    mobileReportGenerationColumnsData.proprtiesdata.CaptionColor.ColorCode = captionColorList[0].ColorCode;
                    mobileReportGenerationColumnsData.proprtiesdata.CaptionColor.ColorName = captionColorList[0].ColorName;
                }
                mobileReportGenerationColumnsData.proprtiesdata.ValueFontSize = (string)jobj["ValFontSize"];
                mobileReportGenerationColumnsData.proprtiesdata.ValueFontStyle = (string)jobj["ValFontStyle"];

                // Same match for the value color.
                List<LandevelMobileAppColors> valueColorList = new MobileReportGenerationHelper().GetColorList().Where(x => x.ColorCode.Equals((string)jobj["ValColor"])).ToList();
                if (valueColorList != null && valueColorList.Count() > 0)
                {
                    mobileReportGenerationColumnsData.proprtiesdata.ValueColor.ColorCode = valueColorList[0].ColorCode;
                    mobileReportGenerationColumnsData.proprtiesdata.ValueColor.ColorName = valueColorList[0].ColorName;
                }
                repOptionsDataList.Add(mobileReportGenerationColumnsData);
            }
        }
        /// <summary>
        /// FOR XML RAW returns the rows as one XML string with root Menu and one MenuData element
        /// per row, each column as an attribute. The first element's TypeName is returned. An empty
        /// result means no MstType row and falls through to the group table; XML without elements
        /// gives an empty string.
        /// </summary>
        private string GetMstTypeNameById(long typeId)
        {
            var query = "select * from dbo.MstType where TypeId = " + typeId.ToString() + "  For xml Raw('MenuData'),Root('Menu')";

            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(strValue))
            {
                XElement xElement = XElement.Parse(strValue);
                foreach (XElement item in xElement.Elements())
                {
                    return item.Attribute("TypeName").Value;
                }
            }
            else
            {
                return GetMstGroupTypeNameById(typeId);
            }
            return "";
        }

        /// <summary>
        /// Same pattern against MstTypeGroups; returns the first element carrying MstTypeGroupName,
        /// or an empty string.
        /// </summary>
        private string GetMstGroupTypeNameById(long typeId)
        {
            var query = "Select * from dbo.MstTypeGroups where MstTypeGroupId = " + typeId.ToString() + " for xml raw('Mst'),Root('MstType')";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(strValue))
            {
                XElement xElement = XElement.Parse(strValue);
                foreach (XElement item in xElement.Elements())
                {
                    if (item.Attribute("MstTypeGroupName") != null)
                    {
                        return item.Attribute("MstTypeGroupName").Value;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Rebuilds the column grid from the saved Column array, reading the same keys as
        /// GetConfigOptionsList minus TypeId, MultiSelection, OrderBy and Position; Width, Wrap,
        /// IsHidden, Total, IsBold and IsCaptionBold must be present in each entry.
        /// </summary>
        public void GetConfigColsList(JToken jsonData)
        {
            mobileReportColDataList.Clear();
            var jsonArr = jsonData;
            foreach (JObject jobj in jsonArr.Children())
            {
                MobileReportGenerationColumnsData mobileReportGenerationColumnsData = new MobileReportGenerationColumnsData();
                mobileReportGenerationColumnsData.ColumnName = (string)jobj["ColumnName"];
                mobileReportGenerationColumnsData.Caption = (string)jobj["Caption"];
                mobileReportGenerationColumnsData.DataType = (string)jobj["DataType"];

                mobileReportGenerationColumnsData.Width = (int)jobj["Width"];

                mobileReportGenerationColumnsData.Wrap = (int)jobj["Wrap"];
                mobileReportGenerationColumnsData.IsHidden = (int)jobj["IsHidden"];
                mobileReportGenerationColumnsData.IsTotal = (int)jobj["Total"];

                mobileReportGenerationColumnsData.proprtiesdata.IsBold = (int)jobj["IsBold"];
                mobileReportGenerationColumnsData.proprtiesdata.IsCaptionBold = (int)jobj["IsCaptionBold"];
                mobileReportGenerationColumnsData.proprtiesdata.CaptionFontSize = (string)jobj["CapFontSize"];
                mobileReportGenerationColumnsData.proprtiesdata.CaptionFontStyle = (string)jobj["CapFontStyle"];

                List<LandevelMobileAppColors> captionColorList = new MobileReportGenerationHelper().GetColorList().Where(x => x.ColorCode.Equals((string)jobj["CapColor"])).ToList();
                if (captionColorList != null && captionColorList.Count() > 0)
                {
                    mobileReportGenerationColumnsData.proprtiesdata.CaptionColor.ColorCode = captionColorList[0].ColorCode;
                    mobileReportGenerationColumnsData.proprtiesdata.CaptionColor.ColorName = captionColorList[0].ColorName;
                }
                mobileReportGenerationColumnsData.proprtiesdata.ValueFontSize = (string)jobj["ValFontSize"];
                mobileReportGenerationColumnsData.proprtiesdata.ValueFontStyle = (string)jobj["ValFontStyle"];

                List<LandevelMobileAppColors> valueColorList = new MobileReportGenerationHelper().GetColorList().Where(x => x.ColorCode.Equals((string)jobj["ValColor"])).ToList();
                if (valueColorList != null && valueColorList.Count() > 0)
                {
                    mobileReportGenerationColumnsData.proprtiesdata.ValueColor.ColorCode = valueColorList[0].ColorCode;
                    mobileReportGenerationColumnsData.proprtiesdata.ValueColor.ColorName = valueColorList[0].ColorName;
                }
                mobileReportColDataList.Add(mobileReportGenerationColumnsData);
            }
            // Restores the trailing blank entry row that ReportColumnsDataValidation skips and the
            // grid uses for new input.
            mobileReportColDataList.Add(new MobileReportGenerationColumnsData());
        }
        #endregion

        #region Clear Button

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Returns to the new-report state: fresh MenuItem, 2 list columns, empty query, one blank
        /// column row, no options, and Save shown instead of Update. ApplyAll and the option entry
        /// form are not reset here; btnReportOptClear_Click clears the form.
        /// </summary>
        public void ClearProcess()
        {
            _headerData.MenuItem = new CommonMstData();
            _headerData.ListOfColumns = 2;
            _headerData.Query = string.Empty;
            _headerData.Position = 0;
            mobileReportColDataList.Clear();
            mobileReportColDataList.Add(new MobileReportGenerationColumnsData());
            repOptionsDataList.Clear();
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Copy Button
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region Formatted Reports Button
        private void btnFormattedReports_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        private void btnSample_Click(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        #region DataGrid Event Handlers

        #region Context Menu Items MouseDown Event
        private void miRepColDelete_Click(object sender, RoutedEventArgs e)
        {
            RepColsRowDeleteProcess();
        }
        /// <summary>
        /// Deletes the row under the current cell after confirmation, but only while the grid has
        /// more than one row, so it is never emptied. Headers are renumbered from the new count.
        /// SelectionUnit is set on every path, whether or not a row was removed.
        /// </summary>
        private void RepColsRowDeleteProcess()
        {
            if (mobileReportColDataList.Count > 1)
            {
                MobileReportGenerationColumnsData item = dgReportCol.CurrentCell.Item as MobileReportGenerationColumnsData;
                if (item != null)
                {
                    if (_msgh.MessageBox(MessageType.Information, "Are you sure, want to delete the Row?", "Yes", "No"))
                    {
                        mobileReportColDataList.Remove(item);
                        DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgReportCol, mobileReportColDataList.Count());
                        _msgh.MessageBox(MessageType.Information, "Row deleted successfully.");

                    }
                }
            }
            dgReportCol.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }
        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects the whole typed text if any character is not a letter or digit;
            // char.IsLetterOrDigit also accepts non-ASCII letters such as é.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }
        /// <summary>
        /// Empty text returns true.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (char item in text)
            {
                if (!char.IsLetterOrDigit(item))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Space is blocked here because a WPF TextBox does not pass it through PreviewTextInput.
        /// </summary>
        private void txtColumnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
                e.Handled = true;
        }
        /// <summary>
        /// Row whose properties dialog is open; set by btnProperties_Click and written back by
        /// btnOk_Click.
        /// </summary>
        MobileReportGenerationColumnsData rowdata;
        /// <summary>
        /// Opens the properties dialog for the clicked row's DataContext, copying its fonts and
        /// bold flags into the dialog's data. Colors are matched by code against the dialog's
        /// captionColorList, used for both caption and value, so the dialog gets an instance from
        /// its own list; no match leaves the dialog's default. The window is kept in cwin with the
        /// dialog in Tag so btnOk_Click can read it back.
        /// </summary>
        private void btnProperties_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                rowdata = btn.DataContext as MobileReportGenerationColumnsData;
                if (rowdata != null)
                {
                    MobileReportPropertiesWindowUC reportPropWindow = new MobileReportPropertiesWindowUC();
                    reportPropWindow._mobileReportPropData.IsBold = rowdata.proprtiesdata.IsBold;
                    reportPropWindow._mobileReportPropData.IsCaptionBold = rowdata.proprtiesdata.IsCaptionBold;
                    reportPropWindow._mobileReportPropData.CaptionFontStyle = rowdata.proprtiesdata.CaptionFontStyle;
                    reportPropWindow._mobileReportPropData.CaptionFontSize = rowdata.proprtiesdata.CaptionFontSize;
                    List<LandevelMobileAppColors> captionColorList = reportPropWindow.captionColorList.Where(x => x.ColorCode.Equals(rowdata.proprtiesdata.CaptionColor.ColorCode)).ToList();
                    if (captionColorList != null && captionColorList.Count() > 0)
                    {
                        reportPropWindow._mobileReportPropData.CaptionColor = captionColorList[0];
                    }
                    reportPropWindow._mobileReportPropData.ValueFontStyle = rowdata.proprtiesdata.ValueFontStyle;
                    reportPropWindow._mobileReportPropData.ValueFontSize = rowdata.proprtiesdata.ValueFontSize;
                    List<LandevelMobileAppColors> valueColorList = reportPropWindow.captionColorList.Where(x => x.ColorCode.Equals(rowdata.proprtiesdata.ValueColor.ColorCode)).ToList();
                    if (valueColorList != null && valueColorList.Count() > 0)
                    {
                        reportPropWindow._mobileReportPropData.ValueColor = valueColorList[0];
                    }
                    cwin = new CustomWindow(reportPropWindow, "Ok", "Cancel", "Report Properties Window", false) { Width = 400, Height = 500 };
                    cwin.btnOk.Click += btnOk_Click;
                    cwin.Tag = reportPropWindow;
                    cwin.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Properties window currently open; null until the first properties dialog is shown.
        /// </summary>
        CustomWindow cwin;
        /// <summary>
        /// Copies the dialog's values back onto rowdata and closes the window; Cancel leaves the
        /// row untouched. Colors are assigned as the dialog's objects, not copied field by field.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (cwin != null && cwin.Tag != null && rowdata != null)
            {
                MobileReportPropertiesWindowUC mobileReportPropertiesWindowUC = cwin.Tag as MobileReportPropertiesWindowUC;
                if (mobileReportPropertiesWindowUC != null)
                {
                    rowdata.proprtiesdata.IsBold = mobileReportPropertiesWindowUC._mobileReportPropData.IsBold;
                    rowdata.proprtiesdata.IsCaptionBold = mobileReportPropertiesWindowUC._mobileReportPropData.IsCaptionBold;
                    rowdata.proprtiesdata.CaptionFontStyle = mobileReportPropertiesWindowUC._mobileReportPropData.CaptionFontStyle;
                    rowdata.proprtiesdata.CaptionFontSize = mobileReportPropertiesWindowUC._mobileReportPropData.CaptionFontSize;
                    rowdata.proprtiesdata.CaptionColor = mobileReportPropertiesWindowUC._mobileReportPropData.CaptionColor;
                    rowdata.proprtiesdata.ValueFontStyle = mobileReportPropertiesWindowUC._mobileReportPropData.ValueFontStyle;
                    rowdata.proprtiesdata.ValueFontSize = mobileReportPropertiesWindowUC._mobileReportPropData.ValueFontSize;
                    rowdata.proprtiesdata.ValueColor = mobileReportPropertiesWindowUC._mobileReportPropData.ValueColor;
                    cwin.Close();
                }
            }
        }
        #endregion
        private void btnProperties_Loaded(object sender, RoutedEventArgs e)
        {

        }


        private void chbxIsTotal_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxIsTotal_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxWrap_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxWrap_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxIsHidden_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxIsHidden_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        #endregion
        #region ReportOptions DataGrid Events and Clear Button
        private void btnReportOptAdd_Click(object sender, RoutedEventArgs e)
        {
            ReportOptionsAddButtonClickProcess();
        }

        /// <summary>
        /// Appends a copy of the entry form as a new option once it validates, then clears the
        /// form. ColumnName through Wrap are copied; IsHidden, IsTotal and the font and color
        /// properties keep the new item's defaults. MstType is shared by reference, and the clear
        /// step then sets the form's MstType to null rather than changing the shared object.
        /// </summary>
        private void ReportOptionsAddButtonClickProcess()
        {
            if (ReportOptionsDataValidation())
            {
                MobileReportGenerationColumnsData item = new MobileReportGenerationColumnsData();
                item.ColumnName = repOptionsData.ColumnName;
                item.Caption = repOptionsData.Caption;
                item.DataType = repOptionsData.DataType;
                item.Position = repOptionsData.Position;
                item.MstType = repOptionsData.MstType;
                item.MultiSelection = repOptionsData.MultiSelection;
                item.OrderBy = repOptionsData.OrderBy;
                item.Width = repOptionsData.Width;
                item.Wrap = repOptionsData.Wrap;
                repOptionsDataList.Add(item);
                ReportOptionsHeaderClearProcess();
            }
        }

        /// <summary>
        /// Stops at the first failing check with its message: column name, data type, unique column
        /// name, and for ComboBox a master type that resolves in the database.
        /// </summary>
        private bool ReportOptionsDataValidation()
        {
            if (!string.IsNullOrEmpty(repOptionsData.ColumnName))
            {
                if (!string.IsNullOrEmpty(repOptionsData.DataType))
                {
                    if (ColumnNameValidationForReportOptions())
                    {
                        if (repOptionsData.DataType.Equals(LandevelDataTypes.ComboBox.ToString()))
                        {
                            if (ValidateMstType()) return true;
                            else _msgh.MessageBox(MessageType.Information, "Please Enter Mst Type.");
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else _msgh.MessageBox(MessageType.Information, "Column Name Already Exists.");
                }
                else _msgh.MessageBox(MessageType.Information, "Please Enter Data Type.");
            }
            else _msgh.MessageBox(MessageType.Information, "Please Enter Column Name.");
            return false;
        }
        /// <summary>
        /// Looks up the typed master type name in MstType and stores the first match's TypeId on
        /// repOptionsData.MstType.Id. An empty result falls back to MstTypeGroups, so a group name
        /// resolves to its group id instead; XML with no elements gives false.
        /// </summary>
        private bool ValidateMstType()
        {
            var query = "select * from dbo.MstType Where TypeName = '" + EscapeSqlText(repOptionsData.MstType.Name) + "' for xml raw('Mst'),Root('MstType')";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(strValue))
            {
                XElement xElement = XElement.Parse(strValue);
                foreach (XElement item in xElement.Elements())
                {
                    repOptionsData.MstType.Id = Convert.ToInt64(item.Attribute("TypeId").Value);
                    return true;
                }
            }
            else
            {
                return CheckMstInMstTypeGroup();
            }
            return false;
        }
        /// <summary>
        /// DISTINCT returns one row per matching group id; the first element carrying the attribute
        /// supplies the id.
        /// </summary>
        private bool CheckMstInMstTypeGroup()
        {
            var query = "Select distinct MstTypeGroupId as MstTypeGroupId from dbo.MstTypeGroups where MstTypeGroupName = '" + EscapeSqlText(repOptionsData.MstType.Name) + "' for xml raw('Mst'),Root('MstType')";
            var strValue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(strValue))
            {
                XElement xElement = XElement.Parse(strValue);
                foreach (XElement item in xElement.Elements())
                {
                    if (item.Attribute("MstTypeGroupId") != null)
                    {
                        repOptionsData.MstType.Id = Convert.ToInt64(item.Attribute("MstTypeGroupId").Value);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// True when the list is empty or no saved option has the same ColumnName. string.Equals is
        /// case-sensitive, so Amount and amount count as different names.
        /// </summary>
        private bool ColumnNameValidationForReportOptions()
        {
            if (repOptionsDataList != null && repOptionsDataList.Count() > 0)
            {
                var colname = repOptionsDataList.Where(x => x.ColumnName.Equals(repOptionsData.ColumnName)).ToList();
                if (colname != null && colname.Count() == 0)
                    return true;
            }
            else return true;
            return false;
        }

        /// <summary>
        /// Resets the entry form; Width returns to 150 rather than 0.
        /// </summary>
        private void ReportOptionsHeaderClearProcess()
        {
            repOptionsData.ColumnName = string.Empty;
            repOptionsData.DataType = null;
            repOptionsData.Position = 0;
            repOptionsData.Caption = string.Empty;
            repOptionsData.MstType = null;
            repOptionsData.MultiSelection = 0;
            repOptionsData.OrderBy = string.Empty;
            repOptionsData.Width = 150;
            repOptionsData.Wrap = 0;
        }

        private void btnReportOptClear_Click(object sender, RoutedEventArgs e)
        {
            ReportOptionsHeaderClearProcess();
        }

        private void miRepOptDelete_Click(object sender, RoutedEventArgs e)
        {
            RepOptionsRowDeleteProcess();
        }
        /// <summary>
        /// Deletes the current option row after confirmation. There is no minimum count because
        /// this grid has no blank entry row, options being added through the form. SelectionUnit is
        /// reset on every path.
        /// </summary>
        private void RepOptionsRowDeleteProcess()
        {
            MobileReportGenerationColumnsData item = dgReportOpt.CurrentCell.Item as MobileReportGenerationColumnsData;
            if (item != null)
            {
                if (_msgh.MessageBox(MessageType.Information, "Are you sure, want to delete the Row?", "Yes", "No"))
                {
                    repOptionsDataList.Remove(item);
                    DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgReportOpt, repOptionsDataList.Count());
                    _msgh.MessageBox(MessageType.Information, "Row deleted successfully.");
                }
            }
            dgReportOpt.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        private void txtposition_KeyDown(object sender, KeyEventArgs e)
        {

        }
        #endregion
    }
}
