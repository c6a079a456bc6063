/*
 * Lists the branches returned by the T138 call of EFRIS_Common_Helper in a body grid, matches each
 * one to a local master record, and lets the user link unmatched ones to a local branch. The
 * constructor builds the layout from EFRISGetAllBranchesDesign, and grid button clicks then arrive
 * through ButtonProcess. The header "Get" button fills the body rows. Each row's "Update" button
 * writes that row's branchId into dbo.Mst as the Code of the chosen branch. Rows carry a Status of
 * "Pending" or "Updated": GetAllBranchesProcess sets it from a database lookup, and
 * BranchUpdateProcess checks it before writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FI_TransDesigner.Rules;
using CalveRel.Constants;
using System.Collections.ObjectModel;
using CalroVio.Enums;
using FI_TransDesigner.CustomControls;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using System.Data;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;

namespace SyvoDex.Transactions.URAReports
{
    /// <summary>
    /// Screen for the EFRIS branch list. _configData must be filled by the design class before
    /// Design runs, because the header panel is built from it.
    /// </summary>
    public class EFRISGetAllBranchesUC : FusilBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        /// <summary>
        /// Not assigned in this class; BaseTransaction_Loaded calls it without a check, so it must
        /// be set before the screen loads.
        /// </summary>
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Not assigned here either; both branch methods read the body grid through it, so it must
        /// be set before any button is clicked.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Used for every user message in BranchUpdateProcess, so it must be set before a row's
        /// Update button is clicked.
        /// </summary>
        public MSGHelper _msgh;

        /// <summary>
        /// Order matters here: _configData is created and filled with the system columns before
        /// Design reads it to build the panel.
        /// </summary>
        public EFRISGetAllBranchesUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            this.mainGridPanel = new CustomGrid();
            this._viewModel = new FTransViewModel(FMData);
            this.mainGrid = new CustomGrid();
            this._dh = new FusilTransDesigner(this);
            this._configData = new FTransFeaturesData(0);
            // Adds the layout rows, the header button and the body columns to the object passed
            // in, and keeps the returned instance as the config.
            this._configData = new EFRISGetAllBranchesDesign(this).GetSystemDefinedColumns(this._configData);
            this.Design();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Passes the edit transaction id and viewClicked state held by the base, so loading
            // follows the same path as other transactions before the EFRIS buttons are disabled.
            this._oth.ScreenLoadingProcess(_configData, this._configData._editTransDetails._EditTransId, viewClicked, this.FMData, this);
            this._oth.DisableTransWindowButtonsForEFRIS();
        }

        void Design()
        {
            this.mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = this.mainGridPanel;
        }

        /// <summary>
        /// Always reports success; any failure inside the config helper is not turned into false
        /// here.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }

        /// <summary>
        /// Address holds FTabs.Header or FTabs.Body as text, set by the design class. The first
        /// letter tells a header click from a row click, and ColumnName picks the action. The base
        /// handler runs after either branch, and also for clicks that match nothing.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Get")
                {
                    GetAllBranchesProcess();
                }
            }
            else if (columnData.Address.StartsWith("B"))
            {
                if (columnData.ColumnName == "Update")
                {
                    BranchUpdateProcess(rowData);
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example A'B
        /// becomes A''B. Null stays null, which string concatenation then writes as nothing between
        /// the quotes.
        /// </summary>
        static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Replaces the body rows with the branches from the service and tags each row Updated or
        /// Pending by looking its branchId up among the local master codes.
        /// </summary>
        void GetAllBranchesProcess()
        {
            string _result = new EFRIS_Common_Helper().GetAllBranchesProcess_T138();
            // An empty service result or an empty list leaves the rows already in the grid
            // untouched.
            if (!string.IsNullOrEmpty(_result))
            {
                List<BranchesData> blist = JsonConvert.DeserializeObject<List<BranchesData>>(_result);
                if (blist != null && blist.Count > 0)
                {
                    BFD _BFD = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    ObservableCollection<FTransDynamicData> _bodySource = this._dexph.GetBodyDataSource(_BFD);
                    // Clearing first means pressing Get again rebuilds the list rather than
                    // appending duplicates.
                    if (_bodySource != null && _bodySource.Count > 0) { _bodySource.Clear(); }
                    for (int b = 0; b < blist.Count; b++)
                    {
                        // Each row starts from the body's default key set, so every grid column
                        // has a key, and then gets the values of the BranchesData item.
                        FTransDynamicData _fdd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(_BFD)));
                        _fdd = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(blist[b], _fdd);
                        // A row without branchId cannot be matched, so it is left Pending with no
                        // Branch selected.
                        if (!string.IsNullOrEmpty(_fdd.GetStringTValue("branchId")))
                        {
                            // Looks for a master record whose Code equals the EFRIS branchId,
                            // within the TypeId filter. A hit preselects that record in the Branch
                            // combo and marks the row Updated.
                            string _query = "Select MstId From dbo.Mst where Code = '" + SqlText(_fdd.GetStringTValue("branchId")) + "'  and TypeId = 1101";
                            string _mstId = new GetDataBaseResultHelper().GetResultFromDB(_query);
                            if (!string.IsNullOrEmpty(_mstId))
                            {
                                _fdd.AssignKeyValue("Branch", _mstId);
                                _fdd.AssignKeyValue("Status", "Updated");
                            }
                            else
                            {
                                _fdd.AssignKeyValue("Status", "Pending");
                            }
                        }
                        else
                        {
                            _fdd.AssignKeyValue("Status", "Pending");
                        }
                        _dexph.AddItemsToSource(_BFD, _fdd);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a commodity category list and inserts it into dbo.CommoditiesData. If
        /// CommodityCategoriest.json exists in the application folder, its text replaces the result
        /// argument.
        /// </summary>
        void CommidityCategoryProcess(string result)
        {
            string url = System.AppDomain.CurrentDomain.BaseDirectory + "CommodityCategoriest.json";
            if (System.IO.File.Exists(url)) { result = System.IO.File.OpenText(url).ReadToEnd(); }
            CommoditiesListData _data = JsonConvert.DeserializeObject<CommoditiesListData>(result);
            if (_data.Commodities != null && _data.Commodities.Count > 0)
            {
                List<CommoditiesData> _clist = _data.Commodities;
                int _count = 0;
                StringBuilder _strBuilder = new StringBuilder();
                for (int i = 0; i < _clist.Count; i++)
                {
                    // The 1-based list position is written as the first column of every row.
                    int _pos = i + 1;
                    _count = _count + 1;
                    if (_clist[i].commodityCategoryName.Contains("'"))
                    {
                        _clist[i].commodityCategoryName = new EFRIS_SavingHelper().AddSingleCoats(_clist[i].commodityCategoryName);
                    }
                    string _query = "Insert Into dbo.CommoditiesData Values (" + _pos.ToString() + ",'" + SqlText(_clist[i].commodityCategoryCode) + "' , '" + SqlText(_clist[i].commodityCategoryLevel) + "' , '" + _clist[i].commodityCategoryName + "' , '" + SqlText(_clist[i].enableStatusCode) + "' , '" + SqlText(_clist[i].exclusion) + "' , '" + SqlText(_clist[i].isExempt) + "' , '" + SqlText(_clist[i].isLeafNode) + "' , '" + SqlText(_clist[i].isZeroRate) + "' , '" + SqlText(_clist[i].nowTime) + "' , '" + SqlText(_clist[i].pageIndex) + "' , '" + SqlText(_clist[i].pageNo) + "' , '" + SqlText(_clist[i].pageSize) + "' , '" + SqlText(_clist[i].parentCode) + "' , '" + SqlText(_clist[i].rate) + "' , '" + SqlText(_clist[i].serviceMark) + "' , '" + SqlText(_clist[i].zeroRateStartDate) + "' )";
                    _strBuilder.AppendLine(_query);
                    // Inserts are sent in batches of 1000 statements. For example, 2500 items
                    // flush after item 1000 and after item 2000, and the remaining 500 are sent
                    // after the loop.
                    if (_count == 1000)
                    {
                        new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
                        _count = 0;
                        _strBuilder = new StringBuilder();
                    }
                }
                // Sends whatever is left after the last full batch; when the count is an exact
                // multiple of 1000 the builder is empty and nothing more runs.
                if (!string.IsNullOrEmpty(_strBuilder.ToString()))
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Does the same insert work as CommidityCategoryProcess, but reads the records list
        /// instead of Commodities, and its override file is CommodityCategoriestRecords.json.
        /// </summary>
        void CommidityCategoryRecoredsProcess(string result)
        {
            string url = System.AppDomain.CurrentDomain.BaseDirectory + "CommodityCategoriestRecords.json";
            if (System.IO.File.Exists(url)) { result = System.IO.File.OpenText(url).ReadToEnd(); }
            CommoditiesListData _data = JsonConvert.DeserializeObject<CommoditiesListData>(result);
            if (_data.records != null && _data.records.Count > 0)
            {
                List<CommoditiesData> _clist = _data.records;
                int _count = 0;
                StringBuilder _strBuilder = new StringBuilder();
                for (int i = 0; i < _clist.Count; i++)
                {
                    int _pos = i + 1;
                    _count = _count + 1;
                    if (_clist[i].commodityCategoryName.Contains("'"))
                    {
                        _clist[i].commodityCategoryName = new EFRIS_SavingHelper().AddSingleCoats(_clist[i].commodityCategoryName);
                    }
                    string _query = "Insert Into dbo.CommoditiesData Values (" + _pos.ToString() + ",'" + SqlText(_clist[i].commodityCategoryCode) + "' , '" + SqlText(_clist[i].commodityCategoryLevel) + "' , '" + _clist[i].commodityCategoryName + "' , '" + SqlText(_clist[i].enableStatusCode) + "' , '" + SqlText(_clist[i].exclusion) + "' , '" + SqlText(_clist[i].isExempt) + "' , '" + SqlText(_clist[i].isLeafNode) + "' , '" + SqlText(_clist[i].isZeroRate) + "' , '" + SqlText(_clist[i].nowTime) + "' , '" + SqlText(_clist[i].pageIndex) + "' , '" + SqlText(_clist[i].pageNo) + "' , '" + SqlText(_clist[i].pageSize) + "' , '" + SqlText(_clist[i].parentCode) + "' , '" + SqlText(_clist[i].rate) + "' , '" + SqlText(_clist[i].serviceMark) + "' , '" + SqlText(_clist[i].zeroRateStartDate) + "' )";
                    _strBuilder.AppendLine(_query);
                    if (_count == 1000)
                    {
                        new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
                        _count = 0;
                        _strBuilder = new StringBuilder();
                    }
                }
                if (!string.IsNullOrEmpty(_strBuilder.ToString()))
                {
                    new GetDataBaseResultHelper().ExecuteQueryFromDB(_strBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Links one EFRIS branch to the local branch picked in its row. Only a Pending row with a
        /// branch selected may proceed, and that branch must not already be picked for a different
        /// EFRIS branchId in the grid.
        /// </summary>
        void BranchUpdateProcess(FTransDynamicData rowData)
        {
            if (rowData.GetStringTValue("Status") == "Pending")
            {
                // An Id of 0 or less means nothing has been chosen in the Branch combo.
                if (rowData.GetCMDTValue("Branch").Id > 0)
                {
                    BFD _BFD = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    // Other rows count as a clash only if they have the same local branch and a
                    // different branchId. A row with the same branchId, including this one, does
                    // not block the update.
                    List<FTransDynamicData> _flist = this._dexph.GetBodyDataSource(_BFD).Where(x => x.GetCMDTValue("Branch").Id.Equals(rowData.GetCMDTValue("Branch").Id) && x.GetStringTValue("branchId") != rowData.GetStringTValue("branchId")).ToList();
                    if (_flist == null || _flist.Count == 0)
                    {
                        // Storing branchId as the master Code is what lets a later Get find the
                        // match and show the row as Updated.
                        string _query = "update dbo.Mst set Code = '" + SqlText(rowData.GetStringTValue("branchId")) + "' where MstId = " + rowData.GetCMDTValue("Branch").Id.ToString();
                        string _res = new GetDataBaseResultHelper().ExecuteQueryFromDB(_query);
                        // The helper's empty reply is taken as success. Any other reply returns
                        // quietly and leaves the row Pending.
                        if (string.IsNullOrEmpty(_res))
                        {
                            rowData.AssignKeyValue("Status", "Updated");
                            this._msgh.MessageBox(MessageType.Error, "Branch updated successfully.");
                        }
                        else { return; }
                    }
                    else
                    {
                        this._msgh.MessageBox(MessageType.Error, "Branch repeated, Please select not assigned branch.");
                        return;
                    }
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Error, "Please Select Branch.");
                    return;
                }
            }
            else { this._msgh.MessageBox(MessageType.Error, "Branch already updated."); }
        }
    }

    /// <summary>
    /// Builds the screen layout. The header holds one "Get" button, and the body has five columns
    /// whose ColumnName values are the keys the screen class reads and writes.
    /// </summary>
    public class EFRISGetAllBranchesDesign
    {
        IFContextMenu _icontextMenu;
        public EFRISGetAllBranchesDesign(object obj)
        {
            // Keeps the screen only if it implements IFContextMenu; otherwise the field stays
            // null.
            this._icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Two layout rows, 10 and 90 high: the first holds the header, the second the body
            // grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });
            configData.DefaultVS = "TP";

            //Header Tab
            HFD _headerTab = new HFD(0);
            _headerTab.RowDefinitions = 0;
            _headerTab.GBRequired = false;
            _headerTab.RequiredPopup = false;
            _headerTab.address = FTabs.Header.ToString();
            int _col = 0;
            // The pre-increment gives the Get button position 1.
            configData.HeaderColsList.Add(GetBtn(++_col, _headerTab.address));
            configData.HfdList.Add(_headerTab);

            //Body Tab
            BFD _bodyTab = new BFD(1);
            _bodyTab.TabName = "EFRIS Branch Data";
            _bodyTab.RowDefinitions = 1;
            _bodyTab.RequiredFooter = 1;
            _bodyTab.address = FTabs.Body.ToString();
            _bodyTab.RequiredDefaultRow = 0;
            // Each column's position is the count before it is added, so the five columns get
            // positions 0 to 4 in the order written.
            _bodyTab.bodyColsList.Add(EFRISBranchName(_bodyTab.bodyColsList.Count(), _bodyTab.address));
            _bodyTab.bodyColsList.Add(EFRISBranchId(_bodyTab.bodyColsList.Count(), _bodyTab.address));
            _bodyTab.bodyColsList.Add(GetBranch(_bodyTab.bodyColsList.Count(), _bodyTab.address));
            _bodyTab.bodyColsList.Add(GetStatus(_bodyTab.bodyColsList.Count(), _bodyTab.address));
            _bodyTab.bodyColsList.Add(GetEFRISUpdate(_bodyTab.bodyColsList.Count(), _bodyTab.address));
            configData.BfdList.Add(_bodyTab);
            return configData;
        }

        /// <summary>
        /// ButtonProcess acts on a header button only when its ColumnName is "Get".
        /// </summary>
        TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                ToolTip = "Get EFRIS Branches",
            };
        }

        TransColumnPropertiesData EFRISBranchName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "branchName",
                IsReadOnly = true,
                DataType = FDataTypes.AlphaNumeric.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "IFRIS Branch Name",
            };
        }

        TransColumnPropertiesData EFRISBranchId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "branchId",
                IsReadOnly = true,
                DataType = FDataTypes.AlphaNumeric.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "IFRIS BranchId",
            };
        }

        /// <summary>
        /// The combo draws its items from the Branches master group. BranchUpdateProcess reads the
        /// Id of the selected item, and that Id becomes the MstId in the update.
        /// </summary>
        TransColumnPropertiesData GetBranch(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Branch",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Branch",
            };
        }

        TransColumnPropertiesData GetStatus(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Status",
                DataType = FDataTypes.AlphaNumeric.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address,
                Caption = "Status",
            };
        }

        /// <summary>
        /// ButtonProcess acts on a body button only when its ColumnName is "Update".
        /// </summary>
        TransColumnPropertiesData GetEFRISUpdate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Update",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Update",
            };
        }
    }

    /// <summary>
    /// Shape for each branch in the service's JSON array. Both values default to empty text, so a
    /// missing key gives an empty string rather than null.
    /// </summary>
    public class BranchesData
    {
        string BranchId = string.Empty, BranchName = string.Empty;
        public string branchId
        {
            get { return this.BranchId; }
            set { this.BranchId = value; }
        }
        public string branchName
        {
            get { return this.BranchName; }
            set { this.BranchName = value; }
        }
    }

    /// <summary>
    /// Both lists start empty, and the JSON fills whichever one it carries. The Commodities loader
    /// reads the first list and the records loader reads the second.
    /// </summary>
    public class CommoditiesListData
    {
        public List<CommoditiesData> Commodities = new List<CommoditiesData>();
        public List<CommoditiesData> records = new List<CommoditiesData>();
    }
    
    /// <summary>
    /// Flat shape for one commodity category. Every value is kept as text with an empty default and
    /// is written to SQL as a quoted string.
    /// </summary>
    public class CommoditiesData
    {
        string CommodityCategoryCode = string.Empty, CommodityCategoryLevel = string.Empty, CommodityCategoryName = string.Empty, EnableStatusCode = string.Empty, Exclusion = string.Empty, IsExempt = string.Empty, IsLeafNode = string.Empty, IsZeroRate = string.Empty, NowTime = string.Empty, PageIndex = string.Empty, PageNo = string.Empty, PageSize = string.Empty, ParentCode = string.Empty, Rate = string.Empty, ServiceMark = string.Empty, ZeroRateStartDate = string.Empty;
        public string commodityCategoryCode
        {
            get { return this.CommodityCategoryCode; }
            set { this.CommodityCategoryCode = value; }
        }
        public string commodityCategoryLevel
        {
            get { return this.CommodityCategoryLevel; }
            set { this.CommodityCategoryLevel = value; }
        }
        public string commodityCategoryName
        {
            get { return this.CommodityCategoryName; }
            set { this.CommodityCategoryName = value; }
        }
        public string enableStatusCode
        {
            get { return this.EnableStatusCode; }
            set { this.EnableStatusCode = value; }
        }
        public string isLeafNode
        {
            get { return this.IsLeafNode; }
            set { this.IsLeafNode = value; }
        }
        public string nowTime
        {
            get { return this.NowTime; }
            set { this.NowTime = value; }
        }
        public string pageIndex
        {
            get { return this.PageIndex; }
            set { this.PageIndex = value; }
        }
        public string pageNo
        {
            get { return this.PageNo; }
            set { this.PageNo = value; }
        }
        public string pageSize
        {
            get { return this.PageSize; }
            set { this.PageSize = value; }
        }
        public string parentCode
        {
            get { return this.ParentCode; }
            set { this.ParentCode = value; }
        }
        public string exclusion
        {
            get { return this.Exclusion; }
            set { this.Exclusion = value; }
        }
        public string isExempt
        {
            get { return this.IsExempt; }
            set { this.IsExempt = value; }
        }
        public string isZeroRate
        {
            get { return this.IsZeroRate; }
            set { this.IsZeroRate = value; }
        }
        public string rate
        {
            get { return this.Rate; }
            set { this.Rate = value; }
        }
        public string serviceMark
        {
            get { return this.ServiceMark; }
            set { this.ServiceMark = value; }
        }
        public string zeroRateStartDate
        {
            get { return this.ZeroRateStartDate; }
            set { this.ZeroRateStartDate = value; }
        }
    }
}
