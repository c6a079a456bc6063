/*
 * A WPF screen for designing a popup view. The user picks a button name, builds header and body
 * column rows in two grids, and saves them as one JSON document stored under that button name.
 * Rows come from two sources: the manual form bound to _headerData, which HeaderDataValidation
 * checks, and the preset buttons, which build a column object at the next hpos or bpos position.
 * Choosing a saved button name reloads its JSON into the same collections through GetExistingData.
 * On save, posting rows with no table binding are given a newly numbered table, and its CREATE
 * TABLE script runs in the same batch as the JSON delete-and-insert.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelPopupDesignUC.xaml
    /// </summary>
    public partial class LandevelPopupDesignUC : UserControl
    {
        /// <summary>
        /// Backing collection of dgHeaderBody. A row lands here when its Address starts with "H",
        /// which covers the H0, H1 and H2 tabs, whether it was added by the form, by a preset
        /// button or by a reload. Because it is an ObservableCollection, adding or removing rows
        /// updates the grid with no explicit refresh.
        /// </summary>
        ObservableCollection<TransColumnPropertiesData> _hbodyDataSource;
        /// <summary>
        /// Backing collection of dgBodyBody. It receives the rows whose Address starts with "B",
        /// which is the Body tab in baddress. Its items are the same objects that
        /// PrepareTableNameAndTableColumnNameBeforeSave changes in place during a save.
        /// </summary>
        ObservableCollection<TransColumnPropertiesData> _bbodyDataSource;
        /// <summary>
        /// Model of the manual entry form, set as the DataContext of wpHeaderDesign and wpInputs.
        /// HeaderAddButtonClickProcess copies its values into a new TransColumnPropertiesData.
        /// Later edits to the form therefore never change rows already in a grid.
        /// </summary>
        TransColumnPropertiesData _headerData;
        /// <summary>
        /// Holds the system-table selection and the other-tab id. It is bound to spsystemTablename
        /// and spOtherTabId, and HeaderAddButtonClickProcess reads both values when it builds a
        /// row.
        /// </summary>
        LandevelPopViewDataUC _viewData;
        /// <summary>
        /// Position counter for the header preset buttons. Each click pre-increments it before
        /// building the row, even when the row is then rejected as a duplicate. ClearProcess never
        /// resets it, so positions keep climbing across designs until btnAutoIncrementHProp_Click
        /// renumbers them.
        /// </summary>
        private int hpos = 0;
        /// <summary>
        /// The constructor sets this to "H1". It is the default tab for header preset rows; the H0
        /// and H2 presets use h0tab and h2tab instead.
        /// </summary>
        string haddress;
        /// <summary>
        /// Position counter for the body preset buttons. It follows the same pre-increment rule as
        /// hpos, is never reset, and is renumbered only by btnAutoIncrementBProp_Click.
        /// </summary>
        private int bpos = 0;
        /// <summary>
        /// The constructor sets this to "Body". Every body preset row gets this address, so
        /// RowAddValidations compares those rows with the body grid.
        /// </summary>
        string baddress;
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Names of every FTabs member, in enum order, used as the items of comboHeaderTabName.
        /// </summary>
        List<string> headerTabNamesList;
        /// <summary>
        /// Entries of FOtherTabs with their numeric value as Id and their description as Name. They
        /// fill comboOtherTabId.
        /// </summary>
        List<CommonMstData> othertabsList;
        List<string> editcategoryList;
        ToolDesignerHelper _tth = new ToolDesignerHelper();
        /// <summary>
        /// Table names used to number new tables. btnSave_Click reloads it at the start of each
        /// save. PrepareTableNameAndTableColumnNameBeforeSave and CheckTableNameInDatabase append
        /// each name they claim. That is why the header table and the body table of one save get
        /// different numbers.
        /// </summary>
        string[] tablesList;
        /// <summary>
        /// Column names of the table chosen in comboTables. They are reloaded when the
        /// existing-table box is checked or the table selection changes, and set to null when the
        /// box is unchecked.
        /// </summary>
        List<string> tablesColsList;
        List<string> systablesColsList;
        /// <summary>
        /// Master type groups from the tool designer helper, shown in comboMstType. Combo and
        /// ComboString rows must select one with an Id above zero.
        /// </summary>
        List<CalveRel.Constants.MstType> mstTypeGroupList;
        /// <summary>
        /// "H0" and "H2". Charges, adjustments, creation, pay and attachment presets go to H0;
        /// product, quantity, rate, add and barcode presets go to H2.
        /// </summary>
        string h0tab;
        string h2tab;

        /// <summary>
        /// Body, header and design property lists that travel in the saved JSON. The dialogs and
        /// GetExistingData replace each list with a new instance rather than editing it in place,
        /// and ClearProcess empties all three.
        /// </summary>
        List<LandevelPopViewPropetiesDataUC> _bodyPropbodyDataSource = new List<LandevelPopViewPropetiesDataUC>();
        List<LandevelHeaderpopupViewPropDataUC> _headerpropDataSource = new List<LandevelHeaderpopupViewPropDataUC>();
        List<TransConfigDesignData> _viewdesignpropDataSource = new List<TransConfigDesignData>();
        /// <summary>
        /// Saved popup button names loaded once in the constructor. It is not reloaded after a
        /// save, so a name saved for the first time only appears after the control is rebuilt.
        /// </summary>
        List<CommonMstData> buttonlist;

        /// <summary>
        /// Sets up bindings, grid sources and combo lists, and runs three database reads: the saved
        /// button names, the master type groups and nothing else. Form and grid changes then flow
        /// through data binding and the handlers wired here.
        /// </summary>
        public LandevelPopupDesignUC()
        {
            InitializeComponent();
            // Converting these enum members to strings yields their names, "H0" and "H2", which
            // become the Address of the preset rows for those tabs.
            h0tab = FTabs.H0.ToString();
            h2tab = FTabs.H2.ToString();
            _hbodyDataSource = new ObservableCollection<TransColumnPropertiesData>();
            _bbodyDataSource = new ObservableCollection<TransColumnPropertiesData>();
            _headerData = new TransColumnPropertiesData();
            _viewData = new LandevelPopViewDataUC();
            // Both input panels share one _headerData instance. Clearing it in
            // HeaderDesignHeaderClearProcess therefore resets every bound field at once.
            wpHeaderDesign.DataContext = _headerData;
            wpInputs.DataContext = _headerData;
            spsystemTablename.DataContext = _viewData;
            spOtherTabId.DataContext = _viewData;
            // Assigning the observable collections once is enough; later Add, Remove and Clear
            // calls show in the grids directly.
            dgHeaderBody.ItemsSource = _hbodyDataSource;
            dgBodyBody.ItemsSource = _bbodyDataSource;
            // Row headers show a 1-based row number, so the first row reads "1".
            dgHeaderBody.LoadingRow += DgHeaderBody_LoadingRow;
            dgBodyBody.LoadingRow += DgBodyBody_LoadingRow;
            // "H1" and "Body" are the addresses given to preset rows. Their first letters decide
            // which grid and which duplicate check each row falls under.
            haddress = FTabs.H1.ToString();
            baddress = FTabs.Body.ToString();
            headerTabNamesList = GetHeaderTabNamesList();
            comboHeaderTabName.ItemsSource = headerTabNamesList;
            // The existing-table and system-table check boxes hide each other when checked, so at
            // most one binding source is offered at a time.
            chbxExistingTable.Checked += new RoutedEventHandler(chbxExistingTable_Checked);
            chbxExistingTable.Unchecked += new RoutedEventHandler(chbxExistingTable_Unchecked);
            chbxsystable.Checked += new RoutedEventHandler(Chbxsystable_Checked);
            chbxsystable.Unchecked += new RoutedEventHandler(Chbxsystable_Unchecked);
            // A new form starts as non-posting. The user must clear this value for the column to
            // be included in a generated table on save.
            _headerData.NonPostingColumn = 1;
            buttonlist = GetPopupButtonName();
            combopopUpBtnName.ItemsSource = buttonlist;
            mstTypeGroupList = _tth.GetMstTypeGroupList();
            comboMstType.ItemsSource = mstTypeGroupList;
            othertabsList = GetOtherTabsList();
            comboOtherTabId.ItemsSource = othertabsList;
            editcategoryList = GetEditCategoryList();
            comboHeaderEditCatogery.ItemsSource = editcategoryList;
            // The inventory preset buttons are shown only when the Inventory module's description
            // is in the session's configured module list.
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Inventory)))
            {
                btnLocation.Visibility = Visibility.Visible;
                btnBin.Visibility = Visibility.Visible;
                btnAccPriceList.Visibility = Visibility.Visible;
            }
            // The CYRAREL location, bin and price list buttons follow the same module check
            // against the CYRAREL description.
            if (LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.CYRAREL)))
            {
                btnCYRARELLocation.Visibility = Visibility.Visible;
                btnCYRARELBin.Visibility = Visibility.Visible;
                btnCYRARELPriceList.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Undoes Chbxsystable_Checked. It shows the existing-table option again, hides both system
        /// combos and drops the table list. _viewData.SysTableName is left as it is.
        /// </summary>
        private void Chbxsystable_Unchecked(object sender, RoutedEventArgs e)
        {
            chbxExistingTable.Visibility = Visibility.Visible;
            combosysTable.Visibility = Visibility.Collapsed;
            combosysTableColumn.Visibility = Visibility.Collapsed;
            combosysTable.ItemsSource = null;
        }
        /// <summary>
        /// Switches the form to system-table binding. It hides the existing-table option and loads
        /// the table list and the column list for whatever SysTableName already holds.
        /// </summary>
        private void Chbxsystable_Checked(object sender, RoutedEventArgs e)
        {
            chbxExistingTable.Visibility = Visibility.Collapsed;
            combosysTable.Visibility = Visibility.Visible;
            combosysTableColumn.Visibility = Visibility.Visible;
            // Each call runs a fresh INFORMATION_SCHEMA query, so tables created since the last
            // check appear.
            combosysTable.ItemsSource = GetFToolMstList();
            // Loads columns for the current SysTableName. Right after checking the box this may be
            // empty; combosysTable_SelectionChanged reloads the list once a table is chosen.
            systablesColsList = _tth.GetTableColNamesList(_viewData.SysTableName);
            combosysTableColumn.ItemsSource = systablesColsList;
        }
        /// <summary>
        /// Returns the names of base tables from INFORMATION_SCHEMA that do not match the FS_T%
        /// pattern, which keeps out the tables this screen generates. It returns an empty list when
        /// the query yields null or no rows.
        /// </summary>
        public List<string> GetFToolMstList()
        {
            List<string> list = new List<string>();
            string query = "select table_name from INFORMATION_SCHEMA.TABLES where TABLE_TYPE ='Base Table' and table_name not Like ('FS_T%') ";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    list.Add(dt.Rows[i]["table_name"].ToString());
                }
            }
            return list;
        }
        /// <summary>
        /// Reads LandevelToolMst rows whose TypeId equals the numeric value of
        /// FToolMstTypes.FPopupButtonName, mapping Id and Name into CommonMstData. It returns an
        /// empty list on a null or empty result.
        /// </summary>
        public List<CommonMstData> GetButtonList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            string query = "  select* from dbo.LandevelToolMst where TypeId = " + Convert.ToInt32(FToolMstTypes.FPopupButtonName) + "";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData obj = new CommonMstData();
                    obj.Id = Convert.ToInt32(dt.Rows[i]["Id"]);
                    obj.Name = dt.Rows[i]["Name"].ToString();
                    list.Add(obj);
                }
            }
            return list;
        }
        /// <summary>
        /// Lists every saved popup view by ButtonName in sort order, one CommonMstData per row.
        /// Only Name is filled and Id stays at its default.
        /// </summary>
        private List<CommonMstData> GetPopupButtonName()
        {
            List<CommonMstData> commonMstDatas = new List<CommonMstData>();
            string query = "select * from dbo." + FTables.LandevelPopupViewData.ToString() + " Order by ButtonName";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData obj = new CommonMstData();
                    // This guards only against a missing object. A database NULL reaches ToString
                    // as DBNull and becomes an empty name.
                    if (dt.Rows[i]["ButtonName"] != null)
                    {
                        obj.Name = dt.Rows[i]["ButtonName"].ToString();
                    }
                    commonMstDatas.Add(obj);
                }
            }
            return commonMstDatas;
        }
        /// <summary>
        /// Hides the existing-table combos and sets both lists to null so stale names are not
        /// offered. It also shows the system-table option again.
        /// </summary>
        private void chbxExistingTable_Unchecked(object sender, RoutedEventArgs e)
        {
            chbxsystable.Visibility = Visibility.Visible;
            comboTables.Visibility = Visibility.Collapsed;
            comboTableColNames.Visibility = Visibility.Collapsed;
            tablesList = null;
            tablesColsList = null;
            comboTables.ItemsSource = tablesList;
            comboTableColNames.ItemsSource = tablesColsList;
        }
        /// <summary>
        /// Loads the existing table list and the columns of the table already in
        /// _headerData.TableName, then makes the two combos visible.
        /// </summary>
        private void chbxExistingTable_Checked(object sender, RoutedEventArgs e)
        {
            chbxsystable.Visibility = Visibility.Collapsed;
            comboTables.Visibility = Visibility.Visible;
            comboTableColNames.Visibility = Visibility.Visible;
            // Uses the same helper as btnSave_Click, so the names offered here match those that
            // GetTableName numbers from.
            tablesList = _tth.GetExistingTablesList();
            tablesColsList = _tth.GetTableColNamesList(_headerData.TableName);
            comboTables.ItemsSource = tablesList;
            comboTableColNames.ItemsSource = tablesColsList;
        }
        /// <summary>
        /// Converts every FTabs member to its name in enum order. The first letter of a name, H or
        /// B, later decides which grid a row joins.
        /// </summary>
        internal List<string> GetHeaderTabNamesList()
        {
            List<string> headerTabNamesList = new List<string>();
            foreach (var e in Enum.GetValues(typeof(FTabs)))
                headerTabNamesList.Add(e.ToString());

            return headerTabNamesList;
        }
        /// <summary>
        /// Body grid row header; GetIndex is zero-based, so the first row shows "1".
        /// </summary>
        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void DgHeaderBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void btnHeaderAdd_Click(object sender, RoutedEventArgs e)
        {
            HeaderAddButtonClickProcess();
        }

        private void btnHeaderClear_Click(object sender, RoutedEventArgs e)
        {
            HeaderDesignHeaderClearProcess();
        }

        /// <summary>
        /// Resets the form to its starting state: empty name and caption, height 25, non-posting 1,
        /// and no table, system table, other tab or edit category. It runs after every successful
        /// add and from ClearProcess.
        /// </summary>
        private void HeaderDesignHeaderClearProcess()
        {
            _headerData.ColumnName = string.Empty;
            _headerData.DataType = null;
            _headerData.Position = 0;
            _headerData.Width = 0;
            // Height 25 is the form default, matching the value a new design starts with.
            _headerData.Height = 25;
            _headerData.IsReadOnly = false;
            _headerData.IsHidden = false;
            _headerData.IsReadOnly = false;
            _headerData.IsRequired = false;
            _headerData.Caption = string.Empty;
            _headerData.MstTypeGroup = null;
            _headerData.Address = null;
            _headerData.TableName = string.Empty;
            _headerData.TableColumnName = string.Empty;
            // Non-posting goes back to 1, as in the constructor, so the next row is excluded from
            // generated tables unless the user changes it.
            _headerData.NonPostingColumn = 1;
            _viewData.SysTableName = string.Empty;
            _viewData.SysTableColumnName = string.Empty;
            _viewData.HeaderOtherTabId = 0;
            _headerData.EditCatogery = null;
            // The other-tab combo is cleared directly because HeaderOtherTabId is written from its
            // selection event rather than through binding.
            comboOtherTabId.SelectedItem = null;
        }

        /// <summary>
        /// Copies the form into a new row, applies the table-binding overrides, sends the row to
        /// the header or body grid by its address, then clears the form. Nothing happens if
        /// HeaderDataValidation fails.
        /// </summary>
        private void HeaderAddButtonClickProcess()
        {
            if (HeaderDataValidation())
            {
                TransColumnPropertiesData rowData = new TransColumnPropertiesData();
                rowData.ColumnName = _headerData.ColumnName;
                rowData.Caption = _headerData.Caption;
                rowData.DataType = _headerData.DataType;
                rowData.Position = _headerData.Position;
                rowData.Height = _headerData.Height;
                rowData.Width = _headerData.Width;
                rowData.IsReadOnly = _headerData.IsReadOnly;
                rowData.IsRequired = _headerData.IsRequired;
                rowData.IsHidden = _headerData.IsHidden;
                rowData.MstTypeGroup = _headerData.MstTypeGroup;
                rowData.OtherTabId = _viewData.HeaderOtherTabId;
                rowData.EditCatogery = _headerData.EditCatogery;
                rowData.Address = _headerData.Address;
                rowData.NonPostingColumn = _headerData.NonPostingColumn;
                // Existing-table binding is copied first and system-table binding second. If both
                // flags are 1, the system table wins because it overwrites the same two fields.
                if (_headerData.ExistingTable == 1)
                {
                    rowData.TableName = _headerData.TableName;
                    rowData.TableColumnName = _headerData.TableColumnName;
                }
                // SystemTable comes from _viewData, not _headerData, and it sets TableName and
                // TableColumnName from SysTableName and SysTableColumnName.
                if (_viewData.SystemTable == 1)
                {
                    rowData.TableName = _viewData.SysTableName;
                    rowData.TableColumnName = _viewData.SysTableColumnName;
                }
                // A column named exactly "TransId" never gets a table binding and is always
                // non-posting. This keeps it out of the generated table, which already defines
                // TransId in CreateTableQuery.
                if (rowData.ColumnName == "TransId")
                {
                    rowData.TableName = string.Empty;
                    rowData.TableColumnName = string.Empty;
                    rowData.NonPostingColumn = 1;
                }
                // Routing uses only the first letter of Address: "H1" goes to the header grid and
                // "Body" to the body grid. An address starting with neither letter adds nothing,
                // yet the form is still cleared below.
                if (rowData.Address != null && rowData.Address.StartsWith("H"))
                {
                    _hbodyDataSource.Add(rowData);
                }
                else if (rowData.Address != null && rowData.Address.StartsWith("B"))
                {
                    _bbodyDataSource.Add(rowData);
                }
                // The form is cleared only after a row passes validation. A rejected entry keeps
                // its values so the user can correct them.
                HeaderDesignHeaderClearProcess();
            }
        }
        /// <summary>
        /// Runs the checks in order and stops at the first failure: name present, not a reserved
        /// name, data type present, not a duplicate, type rules, table rules, then tab present. The
        /// duplicate, type and table checks show their own messages, so this method adds none for
        /// them.
        /// </summary>
        private bool HeaderDataValidation()
        {
            if (!string.IsNullOrEmpty(_headerData.ColumnName))
            {
                if (ColNameShouldNotBeEqualsToSysCols(_headerData.ColumnName))
                {
                    if (!string.IsNullOrEmpty(_headerData.DataType))
                    {
                        if (ColumnNameValidationForHeaderDesign())
                        {
                            if (DataTypeValidation())
                            {
                                if (TableNameValidation())
                                {
                                    // The address is checked last. A form with no tab still passes
                                    // through the duplicate check first, which then compares it
                                    // with the body rows.
                                    if (!string.IsNullOrEmpty(_headerData.Address))
                                    {
                                        return true;
                                    }
                                    else
                                        _msgh.MessageBox(MessageType.Critical, "Please Enter Tab Name.");
                                }
                            }
                            else
                                return false;
                        }
                    }
                    else
                        _msgh.MessageBox(MessageType.Critical, "Please Enter Data Type.");
                }
                else
                    _msgh.MessageBox(MessageType.Critical, "Column Name is System Col. Please enter another name.");
            }
            else
                _msgh.MessageBox(MessageType.Critical, "Please Enter Column Name.");
            // Every failing branch ends here with false after its message, if it shows one.
            return false;
        }

        /// <summary>
        /// Rejects the reserved names "VoucherNo", "Select" and "RNo" with an exact, case-sensitive
        /// match, so "rno" passes. RNo is also a column of every generated table and a key of each
        /// saved JSON row.
        /// </summary>
        private bool ColNameShouldNotBeEqualsToSysCols(string colName)
        {
            List<string> syscols = new List<string>() { "VoucherNo", "Select", "RNo" };
            if (syscols.Contains(colName))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Applies only when ExistingTable is 1. A chosen table must have a column chosen as well.
        /// An empty table name with the flag set still passes, and the row then keeps empty binding
        /// fields.
        /// </summary>
        private bool TableNameValidation()
        {
            if (_headerData.ExistingTable == 1)
            {
                if (!string.IsNullOrEmpty(_headerData.TableName))
                {
                    if (!string.IsNullOrEmpty(_headerData.TableColumnName))
                    {
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Critical, "Please Enter Table Column Name.");
                    return false;
                }
                // An existing-table row with no table name passes, and
                // PrepareTableNameAndTableColumnNameBeforeSave may later give it a generated table
                // if it is a posting row.
                return true;
            }
            return true;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; Cust's becomes
        /// Cust''s. Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Resolves the selected master type by name. The first Mst element's TypeId attribute from
        /// the FOR XML RAW result is stored as MstTypeGroup.Id and the method returns true. When
        /// the query returns nothing, it falls back to CheckMstInMstTypeGroup.
        /// </summary>
        private bool ValidateMstType()
        {
            // FOR XML RAW('Mst') with ROOT('MstType') returns one XML string shaped as a MstType
            // root with a Mst element per row, each column as an attribute. That is why the result
            // is parsed with XElement and not as a table.
            string strquery = "select * from dbo.MstType Where TypeName = '" + EscapeSqlValue(_headerData.MstTypeGroup.Name) + "' for xml raw('Mst'),Root('MstType')";
            string resXML = new GetDataBaseResultHelper().GetResultFromDB(strquery);
            if (!string.IsNullOrEmpty(resXML))
            {
                // Only the first element is read; the loop returns on its first pass. A non-empty
                // result with no child elements falls through to false.
                foreach (var item in System.Xml.Linq.XElement.Parse(resXML).Elements())
                {
                    _headerData.MstTypeGroup.Id = Convert.ToInt64(item.Attribute("TypeId").Value);
                    return true;
                }
            }
            else
            {
                // Reached only when the MstType query gives an empty or null string.
                return CheckMstInMstTypeGroup();
            }
            return false;
        }
        /// <summary>
        /// Looks the name up in MstTypeGroups instead and stores the first MstTypeGroupId found as
        /// MstTypeGroup.Id. It returns false when the result is empty or no element carries that
        /// attribute.
        /// </summary>
        private bool CheckMstInMstTypeGroup()
        {
            string strquery = "Select distinct MstTypeGroupId as MstTypeGroupId from dbo.MstTypeGroups where MstTypeGroupName = '" + EscapeSqlValue(_headerData.MstTypeGroup.Name) + "' for xml raw('Mst'),Root('MstType')";
            string resXML = new GetDataBaseResultHelper().GetResultFromDB(strquery);
            if (!string.IsNullOrEmpty(resXML))
            {
                foreach (var item in System.Xml.Linq.XElement.Parse(resXML).Elements())
                {
                    // Elements without the attribute are skipped, so the first one that has it
                    // decides the Id.
                    if (item.Attribute("MstTypeGroupId") != null)
                    {
                        _headerData.MstTypeGroup.Id = Convert.ToInt64(item.Attribute("MstTypeGroupId").Value);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Duplicate check for the manual form. A header address compares the name with every
        /// header-grid row, whichever H tab they belong to; any other address compares it with the
        /// body rows. The comparison is exact and case-sensitive, so "Qty" and "qty" both pass.
        /// </summary>
        private bool ColumnNameValidationForHeaderDesign()
        {
            bool flag = false;
            if (_headerData.Address != null && _headerData.Address.StartsWith("H"))
            {
                if (_hbodyDataSource != null && _hbodyDataSource.Count() > 0)
                {
                    List<TransColumnPropertiesData> dataFiltered = _hbodyDataSource.Where(x => x.ColumnName.Equals(_headerData.ColumnName)).ToList();
                    if (dataFiltered != null && dataFiltered.Count() == 0)
                        flag = true;
                }
                else
                    flag = true;
            }
            else if (_bbodyDataSource != null && _bbodyDataSource.Count() > 0)
            {
                // Any address not starting with "H", including an empty one, is checked against
                // the body rows.
                List<TransColumnPropertiesData> bodyDataFiltered = _bbodyDataSource.Where(x => x.ColumnName.Equals(_headerData.ColumnName)).ToList();
                if (bodyDataFiltered != null && bodyDataFiltered.Count() == 0)
                    flag = true;
            }
            else
                flag = true;
            if (!flag)
                _msgh.MessageBox(MessageType.Critical, "Column Name Already Exists.");
            return flag;
        }

        /// <summary>
        /// Same duplicate rule as ColumnNameValidationForHeaderDesign, used by the preset buttons
        /// with their own address. For example, a second click on btnDate_Click finds the existing
        /// Date row among the header rows and shows "Column Name Already Exists.".
        /// </summary>
        private bool RowAddValidations(string colName, string address)
        {
            bool flag = false;
            if (address.StartsWith("H"))
            {
                if (_hbodyDataSource != null && _hbodyDataSource.Count() > 0)
                {
                    List<TransColumnPropertiesData> dataFiltered = _hbodyDataSource.Where(x => x.ColumnName.Equals(colName)).ToList();
                    if (dataFiltered != null && dataFiltered.Count() == 0)
                        flag = true;
                }
                else
                    flag = true;
            }
            else if (_bbodyDataSource != null && _bbodyDataSource.Count() > 0)
            {
                List<TransColumnPropertiesData> bodyDataFiltered = _bbodyDataSource.Where(x => x.ColumnName.Equals(colName)).ToList();
                if (bodyDataFiltered != null && bodyDataFiltered.Count() == 0)
                    flag = true;
            }
            else
                flag = true;
            if (!flag)
                _msgh.MessageBox(MessageType.Critical, "Column Name Already Exists.");
            return flag;
        }
        #region Design button click events
        /// <summary>
        /// Pattern shared by every preset button. It builds the preset column for the next
        /// position, rejects duplicate names, and marks the column non-posting when it has no table
        /// so the save skips it. Because hpos is pre-incremented first, a rejected click still uses
        /// up a number: with hpos at 3, a duplicate sets it to 4 and the next accepted row gets 5.
        /// </summary>
        private void btnDate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIDate(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Branch preset on tab H1, with the same non-posting rule when the preset has no table.
        /// </summary>
        private void btnBranch_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIBranch(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Inventory location preset. Its button is visible only when the Inventory module is
        /// configured.
        /// </summary>
        private void btnLocation_Click(object sender, RoutedEventArgs e)
        {
            var data = new AccLocation(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Inventory storage bin preset, also shown only for the Inventory module.
        /// </summary>
        private void btnBin_Click(object sender, RoutedEventArgs e)
        {
            var data = new AccStorageBin(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Tax class preset on the H1 tab.
        /// </summary>
        private void btnTaxClass_Click(object sender, RoutedEventArgs e)
        {
            var data = new FITaxClass(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Price list preset. Its button is among those the constructor shows for the Inventory
        /// module.
        /// </summary>
        private void btnPriceList_Click(object sender, RoutedEventArgs e)
        {
            var data = new AccPriceList(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Voucher type preset on the H1 tab.
        /// </summary>
        private void btnVoucherType_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIVoucherType(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Executive preset on the H1 tab.
        /// </summary>
        private void btnExecutive_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIExecutive(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Reference bill number preset on the H1 tab.
        /// </summary>
        private void btnRefBillNo_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRefBillNo(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Reference bill date preset on the H1 tab.
        /// </summary>
        private void btnRefBillDate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRefBillDate(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Remarks preset on the H1 tab.
        /// </summary>
        private void btnRemarks_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRemarks(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// CGST input account preset on the H1 tab.
        /// </summary>
        private void btnCGSTInAcc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FICGSTInAccount(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// SGST input account preset on the H1 tab.
        /// </summary>
        private void btnSGSTInAcc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FISGSTInAccount(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Cess input account preset on the H1 tab.
        /// </summary>
        private void btnCessInAcc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FICessInAccount(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// IGST input account preset on the H1 tab.
        /// </summary>
        private void btnIGSTInAcc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIIGSTInAccount(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }

        }

        /// <summary>
        /// Round-off account preset on the H1 tab.
        /// </summary>
        private void btnRoungoffAcc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRoundoffAccount(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Round-off type preset on the H1 tab.
        /// </summary>
        private void btnRoundoffType_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRoundoffType(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Round-off amount preset on the H1 tab.
        /// </summary>
        private void btnRoundoff_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRoundoff(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }
        #endregion

        #region Body button click events
        /// <summary>
        /// Body presets follow the header pattern but use bpos and "Body", so positions and
        /// duplicate checks are counted separately from the header.
        /// </summary>
        private void btnbProduct_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIProduct(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Quantity preset for the body grid.
        /// </summary>
        private void btnbQty_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIQty(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Unlike most presets, this one leaves NonPostingColumn as the preset sets it. If that is
        /// 0 and there is no table, the save puts this column into the generated body table.
        /// </summary>
        private void btnbRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIRate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Gross preset for the body grid.
        /// </summary>
        private void btnbGross_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIGross(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Discount rate preset for the body grid.
        /// </summary>
        private void btnbDiscRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIDiscRate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Discount amount preset for the body grid.
        /// </summary>
        private void btnbDisc_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIDisc(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Body preset with the same non-posting rule as the others.
        /// </summary>
        private void btnbGMD_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIGMD(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Like btnbRate_Click, this keeps the preset's own NonPostingColumn value instead of
        /// forcing 1 when there is no table.
        /// </summary>
        private void btnbAV_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIAV(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// CGST rate preset for the body grid.
        /// </summary>
        private void btnbCGSTRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FICGSTRate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// CGST amount preset for the body grid.
        /// </summary>
        private void btnbCGST_Click(object sender, RoutedEventArgs e)
        {
            var data = new FICGST(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// SGST rate preset for the body grid.
        /// </summary>
        private void btnbSGSTRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FISGSTRate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// SGST amount preset for the body grid.
        /// </summary>
        private void btnbSGST_Click(object sender, RoutedEventArgs e)
        {
            var data = new FISGST(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// IGST rate preset for the body grid.
        /// </summary>
        private void btnbIGSTRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIIGSTRate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// IGST amount preset for the body grid.
        /// </summary>
        private void btnbIGST_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIIGST(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Net amount preset for the body grid.
        /// </summary>
        private void btnbNet_Click(object sender, RoutedEventArgs e)
        {
            var data = new FINet(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }

        }

        /// <summary>
        /// Narration preset for the body grid.
        /// </summary>
        private void btnbNarration_Click(object sender, RoutedEventArgs e)
        {
            var data = new FINarration(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// MRP preset for the body grid.
        /// </summary>
        private void btnbMRP_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIMRP(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// MRP amount preset for the body grid.
        /// </summary>
        private void btnbMRPAmount_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIMRPAmount(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }
        #endregion

        private void mihbodyDelete_Click(object sender, RoutedEventArgs e)
        {
            HeaderDesignRowDeleteProcess();
        }

        /// <summary>
        /// Removes the row under the header grid's current cell and renumbers the remaining row
        /// headers. It does nothing when no current cell holds a row, and hpos is not decreased.
        /// </summary>
        private void HeaderDesignRowDeleteProcess()
        {
            DataGrid datagrid = dgHeaderBody;
            var selectedRow = datagrid.CurrentCell;
            // CurrentCell.Item is null or a placeholder when no cell is current; the cast then
            // yields null and the delete is skipped.
            TransColumnPropertiesData dataToBeDeleted = datagrid.CurrentCell.Item as TransColumnPropertiesData;
            if (dataToBeDeleted != null)
            {
                _hbodyDataSource.Remove(dataToBeDeleted);
                // LoadingRow numbers only the rows being loaded, so the helper is called to
                // rewrite the headers once the collection shrinks.
                DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgHeaderBody, _hbodyDataSource.Count);
                _msgh.MessageBox(MessageType.Critical, "Row deleted successfully.");
            }
            // Selection is set back to cell-or-row-header after every attempt, whether or not a
            // row was removed.
            datagrid.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        private void mibbodyDelete_Click(object sender, RoutedEventArgs e)
        {
            BodyDesignRowDeleteProcess();
        }

        /// <summary>
        /// Body-grid version of the delete, acting on dgBodyBody and _bbodyDataSource with the same
        /// rules.
        /// </summary>
        private void BodyDesignRowDeleteProcess()
        {
            DataGrid datagrid = dgBodyBody;
            var selectedRow = datagrid.CurrentCell;
            TransColumnPropertiesData dataToBeDeleted = datagrid.CurrentCell.Item as TransColumnPropertiesData;
            if (dataToBeDeleted != null)
            {
                _bbodyDataSource.Remove(dataToBeDeleted);
                DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgBodyBody, _bbodyDataSource.Count);
                _msgh.MessageBox(MessageType.Critical, "Row deleted successfully.");
            }
            datagrid.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }
        private void btnHeaderClearScreen_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }
        /// <summary>
        /// Resets the whole design: the form, both grids, the three property lists and the selected
        /// button. It runs after a successful save and from the clear-screen button. The position
        /// counters are not reset.
        /// </summary>
        private void ClearProcess()
        {
            HeaderDesignHeaderClearProcess();
            _hbodyDataSource.Clear();
            _bbodyDataSource.Clear();
            if (_bodyPropbodyDataSource != null)
                _bodyPropbodyDataSource.Clear();
            if (_headerpropDataSource != null)
                _headerpropDataSource.Clear();
            if (_viewdesignpropDataSource != null)
                _viewdesignpropDataSource.Clear();
            // Nulling the button leaves GetUCDesignData and SaveProcess with no name until one is
            // picked again.
            _headerData.Button = null;
        }
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            _tth.TableColumnsList(_headerData.TableName);
        }
        /// <summary>
        /// Marking a column non-posting hides every table-binding control, since such columns are
        /// never written to a generated table.
        /// </summary>
        private void chbxNonPostingColumns_Checked(object sender, RoutedEventArgs e)
        {
            chbxExistingTable.Visibility = Visibility.Collapsed;
            comboTables.Visibility = Visibility.Collapsed;
            comboTableColNames.Visibility = Visibility.Collapsed;
            chbxsystable.Visibility = Visibility.Collapsed;
            combosysTable.Visibility = Visibility.Collapsed;
            combosysTableColumn.Visibility = Visibility.Collapsed;
            // Only while the save button is visible, any data type other than Label is cleared and
            // the type list reloaded, so the user picks again.
            if (btnSave.Visibility == Visibility.Visible)
            {
                if (!(LandevelTransDataTypes.Label.ToString().Equals(_headerData.DataType)))
                {
                    _headerData.DataType = null;
                    List<string> items = new List<string>();
                    foreach (var e1 in Enum.GetValues(typeof(LandevelTransDataTypes)))
                        items.Add(e1.ToString());
                    comboDataType.ItemsSource = items;
                }
            }
        }
        /// <summary>
        /// Restores both binding check boxes and reloads the full data type list.
        /// </summary>
        private void chbxNonPostingColumns_Unchecked(object sender, RoutedEventArgs e)
        {
            chbxExistingTable.Visibility = Visibility.Visible;
            // Setting IsChecked to false on a checked box raises its Unchecked handler, which
            // collapses its combos and drops their item sources.
            chbxExistingTable.IsChecked = false;
            chbxsystable.Visibility = Visibility.Visible;
            chbxsystable.IsChecked = false;
            List<string> items = new List<string>();
            foreach (var e1 in Enum.GetValues(typeof(LandevelTransDataTypes)))
                items.Add(e1.ToString());
            comboDataType.ItemsSource = items;
        }

        /// <summary>
        /// Blocks any typed text containing a character that is not a letter or digit.
        /// Char.IsLetterOrDigit accepts Unicode letters too, so "é" is allowed.
        /// </summary>
        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        /// <summary>
        /// True for an empty string, because the loop has no character to reject.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (char c in text)
            {
                if (!Char.IsLetterOrDigit(c))
                    return false;
            }
            return true;
        }

        private void txtColumnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Save from space. space is not allow this event
            if (e.Key == System.Windows.Input.Key.Space)
                e.Handled = true;
        }

        /// <summary>
        /// Builds the generated-table scripts for the header grid, then for the body grid, and
        /// passes them to SaveProcess. Any exception along the way, such as a missing button or
        /// data type, is shown as a critical message and the save stops.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The table list is refreshed before numbering so that names taken since the
                // screen opened are counted.
                tablesList = _tth.GetExistingTablesList();
                if (FieldsValidation())
                {
                    StringBuilder UCDataBuilder = new StringBuilder();
                    string hcreateTableQuery = string.Empty;
                    string htable = string.Empty;
                    // Header rows are prepared first. The table they claim is added to tablesList,
                    // so the body table gets the next number; for example FS_T5 for the header and
                    // FS_T6 for the body.
                    PrepareTableNameAndTableColumnNameBeforeSave(_hbodyDataSource, out hcreateTableQuery, out htable);
                    UCDataBuilder.AppendLine(hcreateTableQuery);
                    UCDataBuilder.AppendLine(htable);
                    string bcreateTableQuery = string.Empty;
                    string btable = string.Empty;
                    // Body tables are numbered after the header, and each call stores its table
                    // name in the rows before the JSON is built.
                    PrepareTableNameAndTableColumnNameBeforeSave(_bbodyDataSource, out bcreateTableQuery, out btable);
                    UCDataBuilder.AppendLine(bcreateTableQuery);
                    UCDataBuilder.AppendLine(btable);
                    // The combined script holds up to two CREATE TABLE statements and two
                    // LandevelTransTables inserts, with blank lines where a grid had no qualifying
                    // rows.
                    SaveProcess(UCDataBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Critical, ex.Message);
            }
        }
        /// <summary>
        /// Builds the CREATE TABLE script and the LandevelTransTables insert for one grid. Only
        /// posting rows go into the new table, meaning rows with NonPostingColumn 0 that are not
        /// Buttons and are not already bound to a table or column. Both out strings stay empty when
        /// no row qualifies.
        /// </summary>
        private void PrepareTableNameAndTableColumnNameBeforeSave(ObservableCollection<TransColumnPropertiesData> bodyColsList, out string createTableQuery, out string landevelTransTables)
        {
            // Both outputs start empty, so a grid with no qualifying rows adds nothing but blank
            // lines to the save script.
            landevelTransTables = string.Empty;
            createTableQuery = string.Empty;
            if (bodyColsList != null && bodyColsList.Count > 0)
            {
                // The DataType of every row is dereferenced here, so a row with a null DataType
                // throws. btnSave_Click's catch then ends the save and shows the error.
                List<TransColumnPropertiesData> items = bodyColsList.Where(x => x.NonPostingColumn.Equals(0) && !x.DataType.Equals("Button") && (string.IsNullOrEmpty(x.TableName) && string.IsNullOrEmpty(x.TableColumnName))).ToList();
                // With no qualifying rows, no table name is claimed and no number is used up.
                if (items != null && items.Count > 0)
                {
                    string tableName = string.Empty;
                    for (int i = 0; i < items.Count; i++)
                    {
                        // The name, the CREATE TABLE start and the LandevelTransTables insert are
                        // produced once, on the first qualifying row.
                        if (i == 0)
                        {
                            // GetTableName checks the database and skips numbers that already
                            // exist, so the name returned is free at the time of the check.
                            GetTableName(out tableName);
                            // The claimed name is appended so that the body pass picks the next
                            // number rather than the same one.
                            if (tablesList != null)
                            {
                                if (tablesList.Where(x => x.Equals(tableName)).ToList().Count == 0)
                                {
                                    tablesList = tablesList.Concat(new string[] { tableName }).ToArray();
                                }
                            }
                            createTableQuery = CreateTableQuery(tableName);
                            // Registers the new table in LandevelTransTables with fixed values 0
                            // and 0 around the name.
                            landevelTransTables = "Insert into dbo." + FTables.LandevelTransTables.ToString() + "  Values(" + 0 + ",'" + tableName + "', 0)";
                        }
                        // These rows are the grid's own objects. Setting their table and column
                        // here changes what GetUCDesignData serialises, and it also stops a later
                        // save from creating a table for them again.
                        items[i].TableName = tableName;
                        items[i].TableColumnName = items[i].ColumnName;
                        // Each column is added as ",Name type". For example, Amount with the
                        // Decimal type adds ",Amount Decimal(12,6) Default(0) NOT NULL" after the
                        // RNo column.
                        string type = ReturnDefaultVar(items[i].DataType);
                        createTableQuery += "," + items[i].ColumnName + " " + type + "";
                        // The closing parenthesis is added only after the last row, which
                        // completes a statement such as "Create table dbo.FS_T5 (..., RNo int
                        // default(0) not null,Amount Decimal(12,6) Default(0) NOT NULL)".
                        if (i == items.Count - 1 && !string.IsNullOrEmpty(createTableQuery))
                        {
                            createTableQuery += ")";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens every generated table with the identity EntityId, TransId and RNo columns, and
        /// leaves the column list open for the rows appended after it.
        /// </summary>
        private string CreateTableQuery(string tableName)
        {
            return "Create table dbo." + tableName + " ([EntityId] [int] IDENTITY(1,1) NOT NULL,TransId bigint default(0) not null, RNo int default(0) not null";
        }
        /// <summary>
        /// Maps a LandevelTransDataTypes name to a SQL column definition. Every type is NOT NULL
        /// with a default, and CheckBox is stored as int. Any other name, such as Label or Button,
        /// returns an empty string.
        /// </summary>
        private string ReturnDefaultVar(string dataType)
        {
            string type = string.Empty;
            if (dataType == LandevelTransDataTypes.String.ToString())
            {
                type = "nvarchar(250) Default ('') NOT NULL";
            }
            else if (dataType == LandevelTransDataTypes.Int.ToString() || dataType == LandevelTransDataTypes.CheckBox.ToString())
            {
                type = "int Default(0) NOT NULL";
            }
            else if (dataType == LandevelTransDataTypes.Decimal.ToString())
            {
                type = "Decimal(12,6) Default(0) NOT NULL";
            }
            else if (dataType == LandevelTransDataTypes.Date.ToString())
            {
                type = "DateTime default(getdate()) NOT NULL";
            }
            else if (dataType == LandevelTransDataTypes.Combo.ToString())
            {
                // Combo columns store a bigint, matching the 64-bit Id kept in MstTypeGroup.Id.
                type = "bigInt default(0) NOT NULL";
            }
            else if (dataType == LandevelTransDataTypes.CustomCombo.ToString() || dataType == LandevelTransDataTypes.ComboString.ToString())
            {
                type = "bigInt default(0) NOT NULL";
            }
            return type;
        }

        /// <summary>
        /// Method to saving the data
        /// </summary>
        /// <param name="createTableQuery">queries creating the tables of the new columns</param>
        private void SaveProcess(string createTableQuery)
        {
            // GetUCDesignData reads _headerData.Button.Name first, so saving with no button
            // selected throws, and btnSave_Click reports the exception.
            var value = GetUCDesignData();
            if (!string.IsNullOrEmpty(value))
            {
                // The escaped name is used in both the delete and the insert, so they target the
                // same row.
                string buttonName = EscapeSqlValue(_headerData.Button.Name);
                StringBuilder uCDataBuilder = new StringBuilder();
                // Deleting before inserting means each save replaces any earlier view stored under
                // the same button name rather than adding a second one.
                uCDataBuilder.AppendLine("delete from dbo." + FTables.LandevelPopupViewData.ToString() + " where ButtonName ='" + buttonName + "' \r\n" +
                    "Insert into dbo." + FTables.LandevelPopupViewData.ToString() + "  (ButtonName,UCData) Values('" + buttonName + "','" + EscapeSqlValue(value) + "')");
                // The table scripts go into the same batch, after the view row, so the view JSON
                // and its generated tables are written by one call.
                uCDataBuilder.AppendLine(createTableQuery);
                // The helper returns an empty string on success; any other text is treated as
                // failure.
                string msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(uCDataBuilder.ToString());
                // On failure no message is shown and the design is kept, so the user can try
                // again.
                if (string.IsNullOrEmpty(msg))
                {
                    _msgh.MessageBox(MessageType.Critical, "View Saved Successfully.");
                    ClearProcess();
                }
            }
        }

        /// <summary>
        /// Loads the stored JSON for the selected button name and rebuilds the two grids and three
        /// property lists from it. It does nothing when no row exists, which keeps a new name's
        /// unsaved design intact.
        /// </summary>
        private void GetExistingData()
        {
            string getExistingDatastr = " Select ButtonName as Button, UCData  from dbo." + FTables.LandevelPopupViewData.ToString() + " Where ButtonName ='" + EscapeSqlValue(_headerData.Button.Name) + "'";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(getExistingDatastr);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Clearing happens only when a saved view exists, so picking a new name keeps the
                // current rows.
                _hbodyDataSource.Clear();
                _bbodyDataSource.Clear();
                if (_bodyPropbodyDataSource != null)
                    _bodyPropbodyDataSource.Clear();
                if (_headerpropDataSource != null)
                    _headerpropDataSource.Clear();
                if (_viewdesignpropDataSource != null)
                    _viewdesignpropDataSource.Clear();
                // The JSON query repeats the DataTable query and runs once per row of dt.
                // SaveProcess deletes before inserting, so a name saved from this screen has one
                // row and the loop runs once.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string jsontranssaveQuery = new DBHelper().GetJSONResult(getExistingDatastr);
                    if (!string.IsNullOrEmpty(jsontranssaveQuery))
                    {
                        var jsondata = JArray.Parse(jsontranssaveQuery);
                        foreach (var item in jsondata)
                        {
                            // Only the UCData property is read; the Button alias column returned
                            // with it is ignored.
                            foreach (var i1 in ((JObject)item).Properties())
                            {
                                var prop = (JProperty)i1;
                                if (prop.Name.Equals("UCData"))
                                {
                                    // UCData is the string that GetUCDesignData produced, so its
                                    // section names match the anonymous types serialised there.
                                    var transDataObj = new JSONHelper().GetJObjectByString(prop.Value.ToString());
                                    //H
                                    var header = transDataObj["Header"];
                                    // The Header section is read only when it is present and is an
                                    // object; reloaded rows keep their saved positions and
                                    // addresses.
                                    if (header != null && header.Type == JTokenType.Object)
                                    {
                                        var headerDataToken = transDataObj.SelectToken("Header.HeaderData");
                                        if (headerDataToken != null)
                                            GetConfigColsList(headerDataToken, _hbodyDataSource);
                                    }
                                    //B
                                    if (transDataObj["Body"].Type == JTokenType.Object)
                                    {
                                        // Body rows go into the body grid in their saved order,
                                        // and the ColumnName, Address, Position, DataType,
                                        // IsReadOnly and IsRequired fields must be present on
                                        // each.
                                        var bodyDataToken = transDataObj.SelectToken("Body.BodyData");
                                        if (bodyDataToken != null)
                                            GetConfigColsList(bodyDataToken, _bbodyDataSource);
                                    }
                                    //BodyProp
                                    var bodyProperties = transDataObj["BodyProperties"];
                                    if (bodyProperties != null && bodyProperties.Type == JTokenType.Object)
                                    {
                                        // The property sections replace the fields with new lists,
                                        // so the instance passed to the dialog later is the
                                        // reloaded one.
                                        var bodyPropDataToken = transDataObj.SelectToken("BodyProperties.BodyPropertiesData");
                                        if (bodyPropDataToken != null)
                                            GetBodyPropColist(bodyPropDataToken);
                                    }
                                    //HeaderProp
                                    var headerProperties = transDataObj["HeaderProperties"];
                                    if (headerProperties != null && headerProperties.Type == JTokenType.Object)
                                    {
                                        var headerPropDataToken = transDataObj.SelectToken("HeaderProperties.HeaderPropertiesData");
                                        if (headerPropDataToken != null)
                                            GetHeaderPropColist(headerPropDataToken);
                                    }
                                    //DesignProp
                                    var designProperties = transDataObj["DesignProperties"];
                                    if (designProperties != null && designProperties.Type == JTokenType.Object)
                                    {
                                        var viewDesignPropDataToken = transDataObj.SelectToken("DesignProperties.DesignPropertiesData");
                                        if (viewDesignPropDataToken != null)
                                            GetViewDesignPropColist(viewDesignPropDataToken);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns each saved column object into a grid row. The fields read without a presence check
        /// must exist in the JSON; the others keep their defaults when absent.
        /// </summary>
        private void GetConfigColsList(JToken jsonData, ObservableCollection<TransColumnPropertiesData> headerColsList)
        {
            GetMstListHelper mstListHelper = new GetMstListHelper();
            foreach (JObject headerData in jsonData.Children())
            {
                TransColumnPropertiesData _colProp = new TransColumnPropertiesData();
                _colProp.ColumnName = (string)headerData["ColumnName"];
                _colProp.Address = (string)headerData["Address"];
                // Saved positions come back as they were. They are not renumbered, and hpos and
                // bpos are not advanced to match them.
                _colProp.Position = (int)headerData["Position"];
                if (headerData["NonPostingColumn"] != null)
                    _colProp.NonPostingColumn = (int)headerData["NonPostingColumn"];
                _colProp.DataType = (string)headerData["DataType"];
                // Button columns are forced to non-posting on reload whatever was stored, so they
                // never enter a generated table.
                if (_colProp.DataType.Equals("Button"))
                    _colProp.NonPostingColumn = 1;
                _colProp.TableName = (string)headerData["TableName"];
                _colProp.TableColumnName = (string)headerData["TableColumnName"];
                _colProp.Caption = (string)headerData["Caption"];
                // IsReadOnly and IsRequired are cast without a presence check, so every saved row
                // must carry them.
                _colProp.IsReadOnly = (bool)headerData["IsReadOnly"];
                _colProp.IsRequired = (bool)headerData["IsRequired"];
                if (headerData["IsHidden"] != null)
                    _colProp.IsHidden = (bool)headerData["IsHidden"];
                if (headerData["Height"] != null)
                    _colProp.Height = (double)(double)headerData["Height"];
                if (headerData["Width"] != null)
                    _colProp.Width = (double)(double)headerData["Width"];
                // Only the master type Id is saved; the name is looked up again through
                // GetTypeName, so the combo shows the current name for that Id.
                if (headerData["MstTypeGroup"] != null)
                {
                    _colProp.MstTypeGroup.Id = (int)headerData["MstTypeGroup"];
                    _colProp.MstTypeGroup.Name = mstListHelper.GetTypeName(_colProp.MstTypeGroup.Id);
                }
                // OtherTabId and EditCatogery are optional and keep their defaults when the key is
                // missing.
                if (headerData["OtherTabId"] != null)
                    _colProp.OtherTabId = (int)headerData["OtherTabId"];
                if (headerData["EditCatogery"] != null)
                    _colProp.EditCatogery = (string)headerData["EditCatogery"];
                headerColsList.Add(_colProp);
            }
        }
        /// <summary>
        /// Rebuilds the body property list from JSON. RequiredDefaultRow, RequiredFooter,
        /// ShowFilterRow and the string fields are read without a presence check; the layout fields
        /// are optional.
        /// </summary>
        private void GetBodyPropColist(JToken jsonData)
        {
            // A new list replaces the old one, so any list handed to a dialog earlier is not
            // changed.
            _bodyPropbodyDataSource = new List<LandevelPopViewPropetiesDataUC>();
            foreach (JObject bodyPropData in jsonData.Children())
            {
                LandevelPopViewPropetiesDataUC _colBodyPropData = new LandevelPopViewPropetiesDataUC();
                _colBodyPropData.Address = (string)bodyPropData["Address"];
                _colBodyPropData.Condition = (string)bodyPropData["Condition"];
                _colBodyPropData.RequiredDefaultRow = (int)bodyPropData["RequiredDefaultRow"];
                _colBodyPropData.RequiredFooter = (int)bodyPropData["RequiredFooter"];
                _colBodyPropData.ShowFilterRow = (int)bodyPropData["ShowFilterRow"];
                _colBodyPropData.Key = (string)bodyPropData["Key"];
                _colBodyPropData.ConditionValue = (string)bodyPropData["ConditionValue"];
                if (bodyPropData["TabName"] != null)
                    _colBodyPropData.TabName = (string)bodyPropData["TabName"];
                if (bodyPropData["RowDefinition"] != null)
                    _colBodyPropData.RowDefinition = (int)bodyPropData["RowDefinition"];
                if (bodyPropData["ColumnDefinition"] != null)
                    _colBodyPropData.ColumnDefinition = (int)bodyPropData["ColumnDefinition"];
                if (bodyPropData["ColSpan"] != null)
                    _colBodyPropData.ColSpan = (int)bodyPropData["ColSpan"];
                if (bodyPropData["RowSpan"] != null)
                    _colBodyPropData.RowSpan = (int)bodyPropData["RowSpan"];
                if (bodyPropData["IsHeaderDesign"] != null)
                    _colBodyPropData.IsHeaderDesign = (int)bodyPropData["IsHeaderDesign"];
                if (bodyPropData["TabItem"] != null)
                    _colBodyPropData.TabItem = (String)bodyPropData["TabItem"];
                _bodyPropbodyDataSource.Add(_colBodyPropData);
            }
        }
        /// <summary>
        /// Rebuilds the header property list. RowDefinition and ColumnDefinition are required;
        /// RequiredValidation, ColSpan and RowSpan are optional.
        /// </summary>
        private void GetHeaderPropColist(JToken jsonhData)
        {
            _headerpropDataSource = new List<LandevelHeaderpopupViewPropDataUC>();
            foreach (JObject headerPropData in jsonhData.Children())
            {
                LandevelHeaderpopupViewPropDataUC _colHeaderPropData = new LandevelHeaderpopupViewPropDataUC();
                _colHeaderPropData.Address = (string)headerPropData["Address"];
                _colHeaderPropData.GBName = (string)headerPropData["GBName"];
                _colHeaderPropData.RowDefinition = (int)headerPropData["RowDefinition"];
                _colHeaderPropData.ColumnDefinition = (int)headerPropData["ColumnDefinition"];
                if (headerPropData["RequiredValidation"] != null)
                    _colHeaderPropData.RequiredValidation = (bool)headerPropData["RequiredValidation"];
                if (headerPropData["ColSpan"] != null)
                    _colHeaderPropData.ColSpan = (int)headerPropData["ColSpan"];
                if (headerPropData["RowSpan"] != null)
                    _colHeaderPropData.RowSpan = (int)headerPropData["RowSpan"];
                _headerpropDataSource.Add(_colHeaderPropData);
            }
        }
        /// <summary>
        /// Rebuilds the design grid sizes. Row, RowHeight, Col and ColWidth must all be present as
        /// integers.
        /// </summary>
        private void GetViewDesignPropColist(JToken jsondesignData)
        {
            _viewdesignpropDataSource = new List<TransConfigDesignData>();
            foreach (JObject designPropData in jsondesignData.Children())
            {
                TransConfigDesignData _colDesignPropData = new TransConfigDesignData();
                _colDesignPropData.Row = (int)designPropData["Row"];
                _colDesignPropData.RowHeight = (int)designPropData["RowHeight"];
                //Col
                _colDesignPropData.Col = (int)designPropData["Col"];
                _colDesignPropData.ColWidth = (int)designPropData["ColWidth"];
                _viewdesignpropDataSource.Add(_colDesignPropData);
            }
        }

        /// <summary>
        /// Builds the JSON design data of the view
        /// </summary>
        /// <returns></returns>
        private string GetUCDesignData()
        {
            // The name is read without a null check, so this is the first place a save fails when
            // no button is selected.
            Dictionary<string, object> dicButton = new Dictionary<string, object>();
            dicButton.Add("ButtonName", _headerData.Button.Name);
            

            List<Dictionary<string, object>> headerDatalist = new List<Dictionary<string, object>>();
            // Header rows are written in grid order with RNo counting from 1, so RNo reflects the
            // current order, not Position.
            if (_hbodyDataSource != null && _hbodyDataSource.Count > 0)
            {
                for (int x = 0; x < _hbodyDataSource.Count; x++)
                {
                    string mstTypeName = string.Empty;
                    // DefaultValue depends on the master type. With a group Id above 0 it is the
                    // CommonMst Id as text, for example "7", or empty when that Id is 0. Without a
                    // group it is the CommonMst Name, for example "Cash".
                    string defValue = _hbodyDataSource[x].CommonMst.Id.ToString();
                    string defValName = _hbodyDataSource[x].CommonMst.Name;
                    if (_hbodyDataSource[x].MstTypeGroup.Id > 0)
                    {
                        if (!defValue.Equals("0"))
                            mstTypeName = defValue;
                    }
                    else
                        mstTypeName = defValName;


                        // Header rows also carry IsPopupColumn and DefaultValue, which body rows
                        // do not. MstTypeGroup is written as its Id only.
                        var data = new Dictionary<string, object>
                    {

                        { "RNo",x+1 },
                        { "ColumnName", _hbodyDataSource[x].ColumnName },
                        { "Address", _hbodyDataSource[x].Address},
                        { "DataType", _hbodyDataSource[x].DataType},
                        { "Caption", _hbodyDataSource[x].Caption },
                        { "Height", _hbodyDataSource[x].Height},
                        { "Width", _hbodyDataSource[x].Width},
                        { "IsHidden", _hbodyDataSource[x].IsHidden},
                        { "IsReadOnly", _hbodyDataSource[x].IsReadOnly},
                        { "IsRequired", _hbodyDataSource[x].IsRequired},
                        { "Position", _hbodyDataSource[x].Position},
                        { "NonPostingColumn", _hbodyDataSource[x].NonPostingColumn},
                        { "MstTypeGroup", _hbodyDataSource[x].MstTypeGroup.Id},
                        { "OtherTabId", _hbodyDataSource[x].OtherTabId},
                        { "IsPopupColumn", _hbodyDataSource[x].IsPopupColumn},
                        { "TableName", _hbodyDataSource[x].TableName},
                        { "TableColumnName", _hbodyDataSource[x].TableColumnName},
                        { "EditCatogery", _hbodyDataSource[x].EditCatogery},
                        { "DefaultValue",mstTypeName }
                    };
                    headerDatalist.Add(data);
                }
            }

            // Body rows use the same keys as header rows, minus IsPopupColumn and DefaultValue;
            // GetConfigColsList reads both shapes.
            List<Dictionary<string, object>> bodyDatalist = new List<Dictionary<string, object>>();
            if (_bbodyDataSource != null && _bbodyDataSource.Count > 0)
            {
                for (int k = 0; k < _bbodyDataSource.Count; k++)
                {
                    var _bData = new Dictionary<string, object>
                    {
                        { "RNo",k+1 },
                        { "ColumnName", _bbodyDataSource[k].ColumnName },
                        { "Address", _bbodyDataSource[k].Address},
                        { "DataType", _bbodyDataSource[k].DataType},
                        { "Caption", _bbodyDataSource[k].Caption },
                        { "Height", _bbodyDataSource[k].Height},
                        { "Width", _bbodyDataSource[k].Width},
                        { "IsHidden", _bbodyDataSource[k].IsHidden},
                        { "IsReadOnly", _bbodyDataSource[k].IsReadOnly},
                        { "IsRequired", _bbodyDataSource[k].IsRequired},
                        { "NonPostingColumn", _bbodyDataSource[k].NonPostingColumn},
                        { "Position", _bbodyDataSource[k].Position},
                        { "MstTypeGroup", _bbodyDataSource[k].MstTypeGroup.Id},
                        { "TableName", _bbodyDataSource[k].TableName},
                        { "TableColumnName", _bbodyDataSource[k].TableColumnName},
                        { "OtherTabId", _bbodyDataSource[k].OtherTabId},
                        { "EditCatogery", _bbodyDataSource[k].EditCatogery}
                    };
                    bodyDatalist.Add(_bData);
                }
            }

            // Despite its name, this list holds the body properties. It goes under
            // BodyProperties.BodyPropertiesData, the path GetExistingData reads back.
            List<Dictionary<string, object>> headerPropDatalist = new List<Dictionary<string, object>>();
            if (_bodyPropbodyDataSource != null && _bodyPropbodyDataSource.Count > 0)
            {

                for (int k = 0; k < _bodyPropbodyDataSource.Count; k++)
                {
                    var bodyPropData = new Dictionary<string, object>
                    {

                        { "RNo",k+1 },
                        { "Address",  _bodyPropbodyDataSource[k].Address},
                        { "RequiredDefaultRow",  _bodyPropbodyDataSource[k].RequiredDefaultRow},
                        { "RequiredFooter",  _bodyPropbodyDataSource[k].RequiredFooter},
                        { "ShowFilterRow",  _bodyPropbodyDataSource[k].ShowFilterRow},
                        { "Key",  _bodyPropbodyDataSource[k].Key},
                        { "Condition",  _bodyPropbodyDataSource[k].Condition},
                        { "ConditionValue",  _bodyPropbodyDataSource[k].ConditionValue},
                        { "TabName",  _bodyPropbodyDataSource[k].TabName},
                        { "ColumnDefinition",  _bodyPropbodyDataSource[k].ColumnDefinition},
                        { "RowDefinition",  _bodyPropbodyDataSource[k].RowDefinition},
                        { "IsHeaderDesign",  _bodyPropbodyDataSource[k].IsHeaderDesign},
                        { "TabItem",  _bodyPropbodyDataSource[k].TabItem},
                        { "ColSpan",  _bodyPropbodyDataSource[k].ColSpan},
                        { "RowSpan",  _bodyPropbodyDataSource[k].RowSpan}
                    };
                    headerPropDatalist.Add(bodyPropData);
                }
            }
            

            // Despite its name, this list holds the header properties and is written under
            // HeaderProperties.HeaderPropertiesData.
            List<Dictionary<string, object>> TransPropDatalist = new List<Dictionary<string, object>>();
            if (_headerpropDataSource != null && _headerpropDataSource.Count > 0)
            {

                for (int p = 0; p < _headerpropDataSource.Count; p++)
                {
                    var headerPropData = new Dictionary<string, object>
                    {

                        { "RNo",p+1 },
                        { "Address",  _headerpropDataSource[p].Address},
                        { "GBName",  _headerpropDataSource[p].GBName},
                        { "ColumnDefinition",  _headerpropDataSource[p].ColumnDefinition},
                        { "RowDefinition",  _headerpropDataSource[p].RowDefinition},
                        { "RequiredValidation",  _headerpropDataSource[p].RequiredValidation},
                        { "ColSpan",  _headerpropDataSource[p].ColSpan},
                        { "RowSpan",  _headerpropDataSource[p].RowSpan}
                    };
                    TransPropDatalist.Add(headerPropData);
                }
            }
            
            // Design sizes are written under DesignProperties.DesignPropertiesData with a 1-based
            // RNo.
            List<Dictionary<string, object>> designPropDatalist = new List<Dictionary<string, object>>();
            if (_viewdesignpropDataSource != null && _viewdesignpropDataSource.Count > 0)
            {

                for (int g = 0; g < _viewdesignpropDataSource.Count; g++)
                {
                    var desginPropData = new Dictionary<string, object>

                    {
                        { "RNo",g+1 },
                        { "Row",  _viewdesignpropDataSource[g].Row},
                        { "RowHeight",  _viewdesignpropDataSource[g].RowHeight},
                        { "Col",  _viewdesignpropDataSource[g].Col},
                        { "ColWidth",  _viewdesignpropDataSource[g].ColWidth}
                    };
                    designPropDatalist.Add(desginPropData);
                }
            }
            


            // Empty lists still serialise as empty arrays, so the Header and Body sections are
            // always present in the saved JSON.
            var addHeaderDatalist = new { HeaderData = headerDatalist };
            var addBodyDatalist = new { BodyData = bodyDatalist };
            var addDatalist = new { Header = addHeaderDatalist, Body = addBodyDatalist };
            string headerSerializedData = JsonConvert.SerializeObject(addDatalist);
            // Each section group is built as its own JObject and merged below. The result has
            // top-level Header, Body, BodyProperties, HeaderProperties, DesignProperties and
            // ButtonName properties.
            JObject joheaderWithProperty = JObject.Parse(headerSerializedData);


            var addbodyPropDatalist = new { BodyPropertiesData = headerPropDatalist };
            var addheaderPropDatalist = new { HeaderPropertiesData = TransPropDatalist };
            var adddesignPropDatalist = new { DesignPropertiesData = designPropDatalist };

            var addPropDatalist = new
            {
                BodyProperties = addbodyPropDatalist,
                HeaderProperties = addheaderPropDatalist,
                DesignProperties = adddesignPropDatalist
            };
            string jobodyWithPropertySerializedData = JsonConvert.SerializeObject(addPropDatalist);
            JObject jobodyWithProperty = JObject.Parse(jobodyWithPropertySerializedData);

            string btnserializedData = JsonConvert.SerializeObject(dicButton);
            // The section keys do not overlap, so the Concat setting never has to combine arrays;
            // the merges only add properties.
            JObject btnwithproperty = JObject.Parse(btnserializedData);
            ((JContainer)joheaderWithProperty).Merge(jobodyWithProperty, new JsonMergeSettings
            {
                MergeArrayHandling = MergeArrayHandling.Concat
            });
            ((JContainer)joheaderWithProperty).Merge(btnwithproperty, new JsonMergeSettings
            {
                MergeArrayHandling = MergeArrayHandling.Concat
            });
            // The indented JSON text is escaped and stored as UCData by SaveProcess.
            return joheaderWithProperty.ToString();
        }



        /// <summary>
        /// Chooses the next free generated table name. It takes the number after the first four
        /// characters of each known name, adds one to the highest, then has
        /// CheckTableNameInDatabase skip any number already in use. For example, FS_T2 and FS_T7
        /// give FS_T8.
        /// </summary>
        private void GetTableName(out string retTableName)
        {
            string tableName = string.Empty;
            if (tablesList != null && tablesList.Count() > 0)
            {
                // Every entry must hold an integer after its first four characters. Otherwise
                // Convert.ToInt32 throws, and btnSave_Click shows the error.
                int[] arr = tablesList.Select(x => Convert.ToInt32(x.Remove(0, 4))).ToArray();
                if (arr != null && arr.Count() > 0)
                {
                    // Only the highest number counts, so gaps are not reused: FS_T2 and FS_T7 give
                    // FS_T8 even though FS_T3 is free.
                    int max = arr.Max() + 1;
                    tableName = DynamicTables.FS_T.ToString() + max.ToString();
                }
            }
            else
            {
                // A null or empty list starts numbering at 1.
                tableName = DynamicTables.FS_T.ToString() + (1).ToString();
            }
            // The final name always comes from the database check, which may pick a higher number.
            CheckTableNameInDatabase(tableName, out retTableName);
        }
        /// <summary>
        /// If the name already exists in the database, it is added to tablesList and GetTableName
        /// runs again. Each pass raises the highest number by one until a free name is found, and
        /// that name is returned through retTableName.
        /// </summary>
        private void CheckTableNameInDatabase(string tableName, out string retTableName)
        {
            // The query returns "1" or "0" depending on whether INFORMATION_SCHEMA lists a table
            // with that name.
            string resultQuery = "if exists(select * from INFORMATION_SCHEMA.TABLES where TABLE_NAME='" + tableName + "')select 1 as res Else select 0 as res;";
            string result = new GetDataBaseResultHelper().GetResultFromDB(resultQuery);
            if (!string.IsNullOrEmpty(result) && result == "1")
            {
                // The taken name must join tablesList before the retry, or GetTableName would
                // compute the same number again.
                if (tablesList != null)
                {
                    if (tablesList.Where(x => x.Equals(tableName)).ToList().Count == 0)
                    {
                        tablesList = tablesList.Concat(new string[] { tableName }).ToArray();
                    }
                }
                else
                {
                    tablesList = new string[] { tableName };
                }
                // The recursive call replaces tableName with the name found further along, and
                // that name is returned below.
                GetTableName(out tableName);
            }
            retTableName = tableName;
        }
        /// <summary>
        /// Combo and ComboString rows must have a master type with an Id above 0, or the add is
        /// refused with a message. Any other non-empty type passes, and an empty type shows its own
        /// message.
        /// </summary>
        private bool DataTypeValidation()
        {
            bool returnFlag = false;
            if (!string.IsNullOrEmpty(_headerData.DataType))
            {
                // Only these two types need a master type; comboDataType_SelectionChanged shows
                // the master type panel for exactly the same pair.
                if (_headerData.DataType.Equals(LandevelTransDataTypes.Combo.ToString()) || _headerData.DataType.Equals(LandevelTransDataTypes.ComboString.ToString()))
                {
                    if (_headerData.MstTypeGroup.Id > 0)
                    {
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Critical, "Please Select Mst Type.");
                    return false;
                }
                returnFlag = true;
            }
            else
                _msgh.MessageBox(MessageType.Critical, "Please Select DataType.");
            return returnFlag;
        }

        /// <summary>
        /// Requires at least one row in either grid; a header-only or body-only design is accepted.
        /// </summary>
        private bool FieldsValidation()
        {
            if (_bbodyDataSource.Count > 0 || _hbodyDataSource.Count > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Critical, "Header or Body should have atleast one row.");
            return false;
        }

        /// <summary>
        /// Reloads the column list whenever the selection changes and the bound table name is not
        /// null.
        /// </summary>
        private void comboTables_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_headerData.TableName != null)
            {
                tablesColsList = _tth.GetTableColNamesList(_headerData.TableName);
                comboTableColNames.ItemsSource = tablesColsList;
            }
        }

        /// <summary>
        /// Selecting a saved button name loads its design. The handler reads _headerData.Button
        /// rather than the event arguments.
        /// </summary>
        private void combopopUpBtnName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Button != null)
            {
                if (!string.IsNullOrEmpty(_headerData.Button.Name))
                {
                    GetExistingData();
                }
            }
        }

        /// <summary>
        /// Adjusts the form to the chosen data type. Combo types show the master type panel. Label
        /// is forced non-posting and locks the check box. CheckBox locks the check box and shows
        /// the other-tab panel. Any other type clears the master type.
        /// </summary>
        private void comboDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.DataType != null)
            {
                // Combo and ComboString keep their master type and hide the other-tab panel.
                if (_headerData.DataType.Equals(LandevelTransDataTypes.Combo.ToString()) || _headerData.DataType.Equals(LandevelTransDataTypes.ComboString.ToString()))
                {
                    spMstType.Visibility = Visibility.Visible;
                    spOtherTabId.Visibility = Visibility.Collapsed;
                    chbxNonPostingColumns.IsEnabled = true;
                }
                else
                {
                    spMstType.Visibility = Visibility.Collapsed;
                    _headerData.MstTypeGroup = null;
                    // Label columns hold no data, so they are forced non-posting and the user
                    // cannot change that.
                    if (_headerData.DataType.Equals(LandevelTransDataTypes.Label.ToString()))
                    {
                        _headerData.NonPostingColumn = 1;
                        chbxNonPostingColumns.IsEnabled = false;
                    }
                    else if (_headerData.DataType.Equals(LandevelTransDataTypes.CheckBox.ToString()))
                    {
                        // For CheckBox, the non-posting box is locked at its current value and the
                        // other-tab selector appears.
                        chbxNonPostingColumns.IsEnabled = false;
                        spOtherTabId.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        chbxNonPostingColumns.IsEnabled = true;
                        spOtherTabId.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        #region Design button click events

        /// <summary>
        /// CYRAREL location preset on H1. Its button is visible only when the CYRAREL module is
        /// configured.
        /// </summary>
        private void btnCYRARELLocation_Click(object sender, RoutedEventArgs e)
        {
            var data = new CYRARELLocation(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// CYRAREL storage bin preset, shown under the same module condition.
        /// </summary>
        private void btnCYRARELBin_Click(object sender, RoutedEventArgs e)
        {
            var data = new CYRARELStorageBin(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// H0 presets use h0tab as their address. It still starts with "H", so they join the header
        /// grid and are checked against all header rows.
        /// </summary>
        private void btnPurCD_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIChargesDeductions(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName,h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Bills adjustment preset on the H0 tab.
        /// </summary>
        private void btnPayBA_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIBillsAdjustment(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName, h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Customer creation preset on the H0 tab.
        /// </summary>
        private void btnCC_Click(object sender, RoutedEventArgs e)
        {
            var data = new FICustomerCreation(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName, h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Party creation preset on the H0 tab.
        /// </summary>
        private void btnPC_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIPartyCreation(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName, h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pay preset on the H0 tab.
        /// </summary>
        private void btnSalPay_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIPay(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName, h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Document attachment preset on the H0 tab.
        /// </summary>
        private void btnDA_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIDocumentAttachment(++hpos, h0tab).colData;
            if (RowAddValidations(data.ColumnName, h0tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// H2 presets use h2tab and share hpos with the other header presets, so their positions
        /// follow on from H1 and H0 rows.
        /// </summary>
        private void btnHProduct_Click(object sender, RoutedEventArgs e)
        {
            var data = new FHeaderProduct(++hpos, h2tab).colData;
            if (RowAddValidations(data.ColumnName, h2tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Quantity preset on the H2 tab.
        /// </summary>
        private void btnHQty_Click(object sender, RoutedEventArgs e)
        {
            var data = new FHQty(++hpos, h2tab).colData;
            if (RowAddValidations(data.ColumnName, h2tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Rate preset on the H2 tab.
        /// </summary>
        private void btnHRate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FHeaderRate(++hpos, h2tab).colData;
            if (RowAddValidations(data.ColumnName, h2tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Add preset on the H2 tab.
        /// </summary>
        private void btnHAdd_Click(object sender, RoutedEventArgs e)
        {
            var data = new AccERPAdd(++hpos, h2tab).colData;
            if (RowAddValidations(data.ColumnName, h2tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Product barcode preset on the H2 tab.
        /// </summary>
        private void btnHProductCode_Click(object sender, RoutedEventArgs e)
        {
            var data = new FProductBarcode(++hpos, h2tab).colData;
            if (RowAddValidations(data.ColumnName, h2tab))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// CYRAREL price list preset on H1, shown only for the CYRAREL module.
        /// </summary>
        private void btnCYRARELPriceList_Click(object sender, RoutedEventArgs e)
        {
            var data = new CYRARELPriceList(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// Reloads the system column list for the newly chosen _viewData.SysTableName.
        /// </summary>
        private void combosysTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.TableName != null)
            {
                systablesColsList = _tth.GetTableColNamesList(_viewData.SysTableName);
                combosysTableColumn.ItemsSource = systablesColsList;
            }
        }

        /// <summary>
        /// Opens the body property editor in a 900 by 550 modal window on the current list. The
        /// list is replaced only when OK was clicked; Close leaves it unchanged.
        /// </summary>
        private void btnAddBodyProp_Click(object sender, RoutedEventArgs e)
        {
            LandevelPopUpProperties properties = new LandevelPopUpProperties(_bodyPropbodyDataSource);
            CustomWindow win = new CustomWindow(properties, "Ok", "Close", "Body Properties");
            win.Height = 550;
            win.Width = 900;
            properties.win = win;
            // The handler is empty; the result is read from OKClicked after ShowDialog returns.
            win._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            win.ShowDialog();
            if (win.OKClicked)
            {
                // ToList copies the dialog's collection, so later edits in the dialog do not reach
                // this field.
                _bodyPropbodyDataSource = properties._bbodyDataSource.ToList();
            }
        }
        /// <summary>
        /// Empty on purpose of nothing shown; the OK outcome is checked through win.OKClicked after
        /// the dialog closes.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Header property editor. It follows the same modal flow and replaces the list only on OK.
        /// </summary>
        private void btnAddHeaderProp_Click(object sender, RoutedEventArgs e)
        {
            LandevelHeaderViewProperties properties = new LandevelHeaderViewProperties(_headerpropDataSource);
            CustomWindow win = new CustomWindow(properties, "Ok", "Close", "Header Properties");
            win.Height = 550;
            win.Width = 900;
            properties.win = win;
            win.ShowDialog();
            if (win.OKClicked)
            {
                _headerpropDataSource = properties._hheaderDataSource.ToList();
            }
        }

        /// <summary>
        /// Design property editor. It replaces the row and column size list only on OK.
        /// </summary>
        private void btnAddDesignProp_Click(object sender, RoutedEventArgs e)
        {
            LandevelViewDesignProp properties = new LandevelViewDesignProp(_viewdesignpropDataSource);
            CustomWindow win = new CustomWindow(properties, "Ok", "Close", "Design Properties");
            win.Height = 550;
            win.Width = 900;
            properties.win = win;
            win.ShowDialog();
            if (win.OKClicked)
            {
                _viewdesignpropDataSource = properties._viewDesignProperties.ToList();
            }
        }

        /// <summary>
        /// Pending voucher number preset for the body grid, numbered by bpos.
        /// </summary>
        private void btnPendingVNo_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingVNo(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pending voucher date preset for the body grid.
        /// </summary>
        private void btnPendingVNoDate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingVNoDate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pending reference bill number preset for the body grid.
        /// </summary>
        private void btnPendingRefBillNo_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingRefBillNo(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pending reference bill date preset for the body grid.
        /// </summary>
        private void btnPendingRefBillNoDate_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingRefBillDate(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pending quantity preset for the body grid.
        /// </summary>
        private void btnPendingQty_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingQty(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }

        /// <summary>
        /// Pending balance quantity preset for the body grid.
        /// </summary>
        private void btnPendingBalQty_Click(object sender, RoutedEventArgs e)
        {
            var data = new FPendingBalanceQty(++bpos, baddress).colData;
            if (RowAddValidations(data.ColumnName, baddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _bbodyDataSource.Add(data);
            }
        }
        /// <summary>
        /// Inclusive preset on H1, numbered by hpos.
        /// </summary>
        private void btnInclusive_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIInclusive(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        } 

        /// <summary>
        /// Renumbers the header rows 1 to n in grid order, across all H tabs together. The check
        /// requires a row in either grid, so it passes even when only the body has rows.
        /// </summary>
        private void btnAutoIncrementHProp_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                int h1pos = 0;
                if (_hbodyDataSource != null)
                {
                    // Select is lazy; ToList forces the lambda to run for each row, and the
                    // assignments made inside it are the whole effect.
                    _hbodyDataSource.Select(x =>
                    {
                        x.Position = ++h1pos;
                        return x;
                    }).ToList();
                }
            }
        }

        /// <summary>
        /// Renumbers the body rows 1 to n in grid order, using the same forced Select.
        /// </summary>
        private void btnAutoIncrementBProp_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                int bodypos = 0;
                if (_bbodyDataSource != null)
                {
                    _bbodyDataSource.Select(x =>
                    {
                        x.Position = ++bodypos;
                        return x;
                    }).ToList();
                }
            }
        }

        /// <summary>
        /// Adjusted preset on H1, with the same duplicate and non-posting rules.
        /// </summary>
        private void btnBAAdjustment_Click(object sender, RoutedEventArgs e)
        {
            var data = new FIAdjusted(++hpos, haddress).colData;
            if (RowAddValidations(data.ColumnName, haddress))
            {
                if (string.IsNullOrEmpty(data.TableName))
                    data.NonPostingColumn = 1;
                _hbodyDataSource.Add(data);
            }
        }

        #endregion

        /// <summary>
        /// Builds one entry per FOtherTabs member, with Id set to the member's numeric value and
        /// Name to its description; comboOtherTabId_SelectionChanged reads that Id back.
        /// </summary>
        internal List<CommonMstData> GetOtherTabsList()
        {
            List<CommonMstData> retList = new List<CommonMstData>();
            foreach (var item in Enum.GetValues(typeof(FOtherTabs)))
            {
                CommonMstData commonMst = new CommonMstData();
                // Convert.ToInt32 takes the enum's underlying value, which becomes the OtherTabId
                // saved for a row.
                commonMst.Id = Convert.ToInt32(item);
                commonMst.Name = LoginUserSession.GetEnumDescription((Enum)item);
                retList.Add(commonMst);
            }
            return retList;
        }
        /// <summary>
        /// Names of all EditCatogery members, shown in comboHeaderEditCatogery.
        /// </summary>
        internal List<string> GetEditCategoryList()
        {
            List<string> retList = new List<string>();
            foreach (var item in Enum.GetValues(typeof(EditCatogery)))
                retList.Add(item.ToString());
            return retList;
        }
        /// <summary>
        /// Stores the Id of the chosen other tab in _viewData, which HeaderAddButtonClickProcess
        /// copies into the next row. Any exception here is swallowed and the previous Id stays.
        /// </summary>
        private void comboOtherTabId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null selection, as set by HeaderDesignHeaderClearProcess, is ignored; the
                // clear resets HeaderOtherTabId to 0 directly.
                if (comboOtherTabId.SelectedValue != null && comboOtherTabId.SelectedValue is CommonMstData)
                {
                    CommonMstData commonMst = comboOtherTabId.SelectedValue as CommonMstData;
                    _viewData.HeaderOtherTabId = Convert.ToInt32(commonMst.Id);
                }
            }
            catch
            {

            }
        }

        private void comboEditCatogery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
