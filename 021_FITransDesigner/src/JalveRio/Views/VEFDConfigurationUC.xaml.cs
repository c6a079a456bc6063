/*
 * Hosts a transaction screen for managing VEFD connection settings as rows of a body grid, which
 * it saves as a whole to the dbo.VEFDConfiguration table. On construction it builds the layout
 * from system-defined columns and loads the stored rows, unpacking each row's JSON Configuration
 * column into separate grid fields. Header buttons add a row from the header fields, clear the
 * screen, reload from the database or save. A status checkbox marks the active row, and saving
 * requires exactly one checked row. Saving rewrites the table inside one SQL transaction: every
 * stored row is deleted, then every grid row is re-inserted with its fields packed back into JSON.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using BelveLin.Helpers;
using System.Collections.ObjectModel;
using DevExpress.Data.Filtering;
using Newtonsoft.Json;

namespace JalveRio.Views
{
    /// <summary>
    /// Screen class built on FusilBaseTrans; it overrides the base hooks for loading, menu clicks,
    /// checkbox clicks and button clicks, and routes each to the private processes below.
    /// </summary>
    public class VEFDConfigurationUC : FusilBaseTrans
    {
        /// <summary>
        /// Runs the header validation that must pass before a header entry can become a body row.
        /// </summary>
        private FusilTransValidationHelper _valHel;
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        /// <summary>
        /// Screen-loading helper; BaseTransaction_Loaded hands it the configuration data and the
        /// edit id.
        /// </summary>
        public FusilTransProcess _oth;
        /// <summary>
        /// Designer helper bound to this screen; it builds the header panel and handles row
        /// deletion.
        /// </summary>
        private FusilTransDesigner _dh;
        #region===== 请求行为控制 ==========
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Reads the body grid's row collection and its default field dictionary for a given BFD.
        /// </summary>
        internal FIDevExpHelper _dexph;

        #endregion

        #region === Controls Stack=====
        /// <summary>
        /// Shows the user-facing messages for duplicates, validation failures and save results.
        /// </summary>
        private MSGHelper _msgh;

        #endregion
        public VEFDConfigurationUC(FusilMenuItemData fmData) : base(fmData)
        {
            // The steps follow their data dependencies: _configData receives the system-defined
            // columns before Design builds the panel from it, and the stored rows are loaded last.
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new FusilTransDesigner(this);
            // The placeholder features object is replaced on the next line by the copy returned
            // from GetSystemDefinedColumns.
            _configData = new FTransFeaturesData(0);
            #region==== System Defined Data ======
            _configData = new VEFDConfigDesign(this).GetSystemDefinedColumns(_configData);
            #endregion
            Design();
            GetExistsData();
        }
        /// <summary>
        /// this is UC Loaded Event of this transaction Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Hands loading to the shared process, passing the edit transaction id stored in
            // _configData and the current viewClicked flag.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        /// <summary>
        /// this Method is used to Design the Transaction Form
        /// </summary>
        private void Design()
        {
            // The panel built from _configData becomes the whole visible content of this control.
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }
        /// <summary>
        /// Process for Context Menu Item Click
        /// </summary>
        /// <param name="sender"></param>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // Only a CustomMenuItem whose header is exactly "Delete" is handled; a null sender or
            // any other item returns null.
            if (sender != null)
            {
                CustomMenuItem clickItem = sender as CustomMenuItem;
                if (clickItem != null && clickItem.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(clickItem, _configData, this, false);
                }
            }
            return null;
        }

        // === 获取并展示已经存在的数据
        private void GetExistsData()
        {
            try
            {
                // Every load goes into the B1 body tab, so the rows shown are the B1 grid's data
                // source.
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                // === 读取数据库中的数据
                string _gettingSql = "select * from dbo.VEFDConfiguration";
                // Reads every stored row, because the table holds the whole configuration set and
                // the save rewrites it in full.
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(_gettingSql);
                // Rows are appended to the live grid collection, so callers clear the body first
                // to avoid duplicates, as the VEFDGet button does.
                ObservableCollection<FTransDynamicData> existsData = _dexph.GetBodyDataSource(_bfd);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each row starts from the body's default dictionary, so a field missing
                        // from the stored JSON keeps its default value.
                        FTransDynamicData fData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                        string config = dt.Rows[i]["Configuration"].ToString();

                        fData.AssignKeyValue(FCols.VEFDId.ToString(), dt.Rows[i]["VEFDId"].ToString());
                        fData.AssignKeyValue("VEFDStatus", dt.Rows[i]["Status"].ToString());
                        // The Configuration column holds one JSON object, and each key found in it
                        // is copied into the field of the same name; these are the same keys
                        // RowWisePrepareQuery writes on save.
                        JObject jObject = new JSONHelper().GetJObjectByString(config.ToString());
                        if (jObject["VEFDBaseURL"] != null) { fData.AssignKeyValue("VEFDBaseURL", (string)jObject["VEFDBaseURL"]); }
                        if (jObject["VEFDAdditionalURL"] != null) { fData.AssignKeyValue("VEFDAdditionalURL", (string)jObject["VEFDAdditionalURL"]); }
                        if (jObject["Email"] != null) { fData.AssignKeyValue("Email", (string)jObject["Email"]); }
                        if (jObject["Password"] != null) { fData.AssignKeyValue("Password", (string)jObject["Password"]); }
                        if (jObject["X_Api_Key"] != null) { fData.AssignKeyValue("X_Api_Key", (string)jObject["X_Api_Key"]); }
                        if (jObject["Terminal_Id"] != null) { fData.AssignKeyValue("Terminal_Id", (string)jObject["Terminal_Id"]); }
                        if (jObject["PosSerial_Number"] != null) { fData.AssignKeyValue("PosSerial_Number", (string)jObject["PosSerial_Number"]); }
                        if (jObject["PosVendor"] != null) { fData.AssignKeyValue("PosVendor", (string)jObject["PosVendor"]); }
                        if (jObject["Content_Type"] != null) { fData.AssignKeyValue("Content_Type", (string)jObject["Content_Type"]); }

                        existsData.Add(fData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as unreadable JSON, is shown as a message box; rows added
                // before the failing row stay in the grid.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// this Methoid is used to handle the CheckBox Process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only body columns, whose address starts with "B", get extra handling; the base
            // handler always runs afterwards and supplies the return value.
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                #region ====== Body CheckBoxProcess ==========
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "VEFDStatus":
                        // Unchecks the other rows when a status checkbox is clicked, so that the
                        // rule TransactionValidation checks (exactly one active row) can hold.
                        CheckBoxCheckProcess(rowData);
                        break;
                    default:
                        break;
                }
                #endregion
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// 针对表格中的某一行内的一个内容进行表格更新。
        /// </summary>
        /// <param name="rowData"></param>
        private void CheckBoxCheckProcess(FTransDynamicData rowData)
        {
            // Walks the whole B1 body, comparing each row's base URL with the clicked row's.
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // === Clearing Process
            ObservableCollection<FTransDynamicData> existProducts = _dexph.GetBodyDataSource(_bfd);
            if (existProducts != null && existProducts.Count() > 0)
            {
                for (int i = 0; existProducts.Count() > i; i++)
                {
                    // Rows are matched by VEFDBaseURL instead of by reference, so the clicked row
                    // and any row sharing its URL keep their status while all others are set to 0.
                    if (existProducts[i].GetStringTValue("VEFDBaseURL") != rowData.GetStringTValue("VEFDBaseURL"))
                    {
                        existProducts[i].AssignKeyValue("VEFDStatus", 0);
                    }
                }
            }
        }
        /// <summary>
        /// this Methoid is used to handle the ButtonClick Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header buttons, whose address starts with "H", are dispatched; the base handler
            // always runs and supplies the return value.
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Add":
                        AddProductsButtonProcess();
                        break;
                    case "VEFDSave":
                        SaveTransaction();
                        break;
                    case "VEFDClear":
                        ClearProcess();
                        break;
                    case "VEFDGet":
                        // The body is cleared before reloading because GetExistsData appends to
                        // the grid instead of replacing it.
                        ClearProcess();
                        GetExistsData();
                        break;
                    default:
                        break;
                }
                // After any header button the cursor goes back to the base URL box, ready for the
                // next entry.
                HVEFDBaseURLFocus();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Add Button Process
        /// 1. Header Validation Process Execution
        ///     1.1. If I Success - AddbuttonTransaction 
        /// 2. Body Validation (Checking on existing Product)
        /// 3. Add the New Row in the Body Grid
        /// 4. Clear the Products related Fields from Header Grid
        /// </summary>
        private void AddProductsButtonProcess()
        {
            // Nothing is added unless the header passes validation; on failure the header fields
            // are also left as they are.
            if (_valHel.HeaderValidation(_configData, _configData._headerData))
            {
                #region =========== 商品项 ===========
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> _addedProductList = new List<FTransDynamicData>();
                #region Fetching the Added Products
                ObservableCollection<FTransDynamicData> _addedProducts = _dexph.GetBodyDataSource(_bfd);
                if (_addedProducts != null && _addedProducts.Count() > 0)
                {
                    // 清空已有的状态设置成未启用
                    _addedProductList = _addedProducts.Where(x => x.GetStringTValue("VEFDBaseURL").Equals(_configData._headerData.GetStringTValue("HVEFDBaseURL"))).ToList();
                    // Every existing row is set inactive before the duplicate check, so this reset
                    // happens whether or not a row is added.
                    for (int i = 0; _addedProducts.Count() > i; i++)
                    {
                        _addedProducts[i].AssignKeyValue("VEFDStatus", 0);
                    }
                }
                #endregion
                //Body Validation
                if (_addedProductList == null || _addedProductList.Count == 0)
                {
                    // Builds the new row from the body defaults, then copies each header field
                    // (prefixed "H") into the body field of the same name without the prefix.
                    FTransDynamicData _updatingDetails = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                    #region ==== 获取数据 ======
                    _updatingDetails.AssignKeyValue("VEFDBaseURL", _configData._headerData.GetStringTValue("HVEFDBaseURL"));
                    _updatingDetails.AssignKeyValue("VEFDAdditionalURL", _configData._headerData.GetStringTValue("HVEFDAdditionalURL"));
                    _updatingDetails.AssignKeyValue("Email", _configData._headerData.GetStringTValue("HEmail"));
                    _updatingDetails.AssignKeyValue("Password", _configData._headerData.GetStringTValue("HPassword"));
                    _updatingDetails.AssignKeyValue("X_Api_Key", _configData._headerData.GetStringTValue("HX_Api_Key"));
                    _updatingDetails.AssignKeyValue("Terminal_Id", _configData._headerData.GetStringTValue("HTerminal_Id"));
                    _updatingDetails.AssignKeyValue("PosSerial_Number", _configData._headerData.GetStringTValue("HPosSerial_Number"));
                    _updatingDetails.AssignKeyValue("PosVendor", _configData._headerData.GetStringTValue("HPosVendor"));
                    _updatingDetails.AssignKeyValue("Content_Type", _configData._headerData.GetStringTValue("HContent_Type"));
                    // The newly added row becomes the only active one, because all other rows were
                    // just set to 0.
                    _updatingDetails.AssignKeyValue("VEFDStatus", 1);
                    #endregion
                    _addedProducts.Add(_updatingDetails);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "VEFD Base URL already added.");
                }

                // 1. 设置产品的设置 let's handle the header
                ClearProductsFieldsInHeader();
                #endregion
            }
        }
        /// <summary>
        /// This Method is used to clear the products related fields only
        /// </summary>
        private void ClearProductsFieldsInHeader()
        {
            // Clears only the fields on the Header tab; body rows are untouched.
            new FusilDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.Header.ToString());
        }

        /// <summary>
        /// combine all clear process, including the header clear process.
        /// </summary>
        private void ClearProcess()
        {
            new FusilDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.Header.ToString());
            // Also empties the body grid, so after this the screen holds no rows until a reload or
            // add.
            new FusilDesignerHelper().BodyClearProcess(_configData);
            HVEFDBaseURLFocus();
        }
        /// <summary>
        /// This Method is used to Enable and Focus the Focus Control
        /// </summary>
        private void HVEFDBaseURLFocus()
        {
            TransColumnPropertiesData _controlData = _fdh.GetColumnDataByNameAndList(_configData.HeaderColsList, "HVEFDBaseURL");
            // Focus is attempted only when the HVEFDBaseURL column exists, is visible and its
            // element is a TextBox; otherwise nothing happens.
            if (_controlData != null && !(_controlData.IsHidden))
            {
                FTransValuesData _comValue = _configData._headerData.GetValue("HVEFDBaseURL");
                if (_comValue != null)
                {
                    if (_comValue.Element != null && _comValue.Element is TextBox)
                    {
                        (_comValue.Element as TextBox).Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Transaction Save  with Validateion
        /// </summary>
        public void SaveTransaction()
        {
            // The screen is refreshed only after a successful save, so a failed save leaves the
            // user's entries in place.
            if (SaveProcess())
            {
                RefreshTransaction();
            }
        }
        /// <summary>
        /// This Method is used to Save the Transaction
        /// </summary>
        public bool SaveProcess()
        {
            if (TransactionValidation())
            {
                // SavingTransaction returns the database helper's result string; a null or empty
                // result is treated as success, and any text as failure.
                if (string.IsNullOrEmpty(SavingTransaction()))
                {
                    _msgh.MessageBox(MessageType.Message, "Data saved successfully.");
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please check the entered values.");
                    return false;
                }
            }
            else { return false; }
        }
        /// <summary>
        /// Transaction Validation
        /// </summary>
        /// <returns></returns>
        private bool TransactionValidation()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _bItemsList = _dexph.GetBodyDataSource(_bfd);
            if (_bItemsList != null && _bItemsList.Count > 0)
            {
                // Exactly one checked row is accepted: with three rows and two checked, the count
                // is 2 and the "check one status" message appears.
                List<FTransDynamicData> _checkStaus = _bItemsList.Where(x => x.GetBooleanTValue("VEFDStatus").Equals(true)).ToList();
                if (_checkStaus != null && _checkStaus.Count == 1)
                {

                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please check one status.");
                }
            }
            else
            {
                // An empty or missing body fails validation, so a save cannot run with an empty
                // grid.
                _msgh.MessageBox(MessageType.Message, "Please enter body.");
            }
            return false;
        }

        // 执行保存数据。
        public string SavingTransaction()
        {
            // === 构建 Script
            StringBuilder _sb = new StringBuilder();

            string deleteStatement = DeleteTableData();
            // XACT_ABORT ON makes SQL Server roll back the whole transaction on any error, so the
            // delete and the inserts either all apply or none do.
            _sb.AppendLine("SET XACT_ABORT ON; BEGIN TRANSACTION;");
            // The delete comes before the inserts because the grid is written back as the complete
            // set, replacing every stored row.
            _sb.AppendLine(deleteStatement);

            _sb.AppendLine(BodyQueryPreparation());
            _sb.AppendLine("COMMIT TRANSACTION;");

            // === 执行保存
            return new GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString());
        }
        /// <summary>
        /// This Method is used to Delete the Sales Table Data
        /// </summary>
        /// <returns></returns>
        private string DeleteTableData()
        {
            // Removes every row with no filter; the caller runs it in the same transaction as the
            // inserts.
            return "Delete from dbo.VEFDConfiguration";
        }
        /// <summary>
        /// This Method is used to Prepare the Query for Body Items
        /// </summary>
        /// <returns></returns>
        private string BodyQueryPreparation()
        {
            StringBuilder _sb = new StringBuilder();
            // Loops over every body definition in BfdList, but every insert goes to the single
            // VEFDConfiguration table.
            foreach (var _bfd in _configData.BfdList)
            {
                #region ===  Getting the Body Items ===
                List<FTransDynamicData> _bItemsList = new FIDevExpHelper().GetBodyDataSource(_bfd).ToList();
                #endregion =================================
                #region =============== Getting the Body Items  ==============
                if (_bItemsList != null && _bItemsList.Count > 0)
                {
                    string[] _tables = new string[] { "VEFDConfiguration" };
                    // The table list is a fixed one-element array, so this loop builds exactly one
                    // insert per body with rows.
                    if (_tables != null)
                    {
                        for (int i = 0; i < _tables.Count(); i++)
                        {
                            #region ===== Rows and Data Preparation =====
                            List<Dictionary<string, object>> _list = new List<Dictionary<string, object>>();
                            for (var j = 0; j < _bItemsList.Count; j++)
                            {
                                var _rowData = _bItemsList[j];
                                // Row numbers are 1-based positions in the grid: the third row
                                // gets RNo 3.
                                _list.Add(RowWisePrepareQuery(_bfd.bodyColsList, j + 1, _rowData));
                            }
                            #endregion
                            #region  ==== Insert Query for _tables[i] =====
                            if (_list.Count() > 0)
                            {
                                // Builds one insert statement covering all rows of this body from
                                // the prepared column-to-value dictionaries.
                                _sb.AppendLine(new PrepareQueryHelper().PrepareInsertQueryForCollection(_tables[i], _list));
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            return _sb.ToString();
        }
        /// <summary>
        /// This Method is used to Prepare the Row wise Dictionary
        /// </summary>
        /// <param name="colsList"></param>
        /// <param name="rno"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private Dictionary<string, object> RowWisePrepareQuery(List<TransColumnPropertiesData> colsList, int rno, FTransDynamicData rowData)
        {
            #region ===  Getting the Body Items ===
            // The base for new ids always comes from the B1 body, whichever body's row is being
            // prepared.
            var _bfdBody = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _bItemsList = _dexph.GetBodyDataSource(_bfdBody);
            #endregion =================================
            Dictionary<string, object> _returnVal = new Dictionary<string, object>();
            // An empty column list gives an empty dictionary, which is still added to the insert
            // list by the caller.
            if (colsList.Count > 0)
            {
                _returnVal.Add("RNo", rno);
                #region ====== Generating the ID =====
                // Rows loaded from the database already carry a VEFDId and keep it; only rows
                // added in this session get a new one.
                if (string.IsNullOrEmpty(rowData.GetStringTValue("VEFDId")))
                {
                    Int64 id = 0;
                    if (_bItemsList != null && _bItemsList.Count > 0)
                    {
                        // Takes the largest VEFDId value as a string and parses it; a result of 0,
                        // from missing or unparsable ids, falls back to 10000.
                        Int64.TryParse(_bItemsList.Max(x => x.GetStringTValue("VEFDId")).ToString(), out id);
                        if (id == 0)
                        {
                            id = 10000;
                        }
                    }
                    else
                    {
                        id = 10000;
                    }
                    // The new id is written back into the grid row before the next row is
                    // prepared, so ids keep increasing: with a largest id of 10003, two new rows
                    // get 10004 and then 10005, and with no parsable ids the first gets 10001.
                    rowData.AssignKeyValue("VEFDId", ++id);
                }
                #endregion
                //2. updated json
                #region ===== 保存数据 =====
                var updatedJSon = JsonConvert.SerializeObject(new
                {
                    VEFDBaseURL = rowData.GetStringTValue("VEFDBaseURL"),
                    VEFDAdditionalURL = rowData.GetStringTValue("VEFDAdditionalURL"),
                    Email = rowData.GetStringTValue("Email"),
                    Password = rowData.GetStringTValue("Password"),
                    X_Api_Key = rowData.GetStringTValue("X_Api_Key"),
                    Terminal_Id = rowData.GetStringTValue("Terminal_Id"),
                    PosSerial_Number = rowData.GetStringTValue("PosSerial_Number"),
                    PosVendor = rowData.GetStringTValue("PosVendor"),
                    Content_Type = rowData.GetStringTValue("Content_Type"),
                });
                #endregion
                // String values are wrapped in single quotes with embedded quotes doubled so they
                // form valid SQL literals, so a'b is written as 'a''b'.
                _returnVal.Add("VEFDId", "'" + (rowData.GetStringTValue("VEFDId") ?? string.Empty).Replace("'", "''") + "'");
                // The JSON holds the same nine keys that GetExistsData reads back.
                _returnVal.Add("Configuration", "'" + updatedJSon.Replace("'", "''") + "'");
                // The checkbox value is stored as an integer, 1 for checked and 0 otherwise.
                _returnVal.Add("Status", Convert.ToInt32(rowData.GetBooleanTValue("VEFDStatus")));
            }
            return _returnVal;
        }
    }
}
