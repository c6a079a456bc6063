/*
 * Shows a modal search dialog for picking one master record for a report column. The constructor
 * wraps the control in a CustomWindow, sizes that window, wires the key handlers and adds a count
 * summary to the grid. A search is started by Enter in the text box, Find, Find All or Ctrl+B, and
 * each one runs MasterSearchProcess. That method picks a data source from the column settings: a
 * custom option list, a name-and-alias query, a party-type stored-procedure fetch, a location or
 * bin query, or a plain name query. Every result table reaches the grid through AssignItemssource.
 * Choosing a row copies it into the public cmd field, sets OKClicked and closes the window, so
 * callers read cmd after the window returns.
 */
using BelveLin.Helpers;
using CalroVio;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_MessageLib.Default;
using GarbeVik.Models;
using System.Data;
using System.Linq;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Interaction logic for ReportAdvComboSearchUC.xaml
    /// </summary>
    public partial class ReportAdvComboSearchUC : UserControl
    {
        /// <summary>
        /// Text placed inside the queries' ParentId in (...) clause when it is non-empty. The
        /// constructor starts it empty, which selects the query branches with no parent filter.
        /// </summary>
        string _groupValue;
        /// <summary>
        /// Hosts this control. Its OKClicked flag and the cmd field together tell the caller
        /// whether a record was picked and which one.
        /// </summary>
        public CustomWindow _cwin;
        /// <summary>
        /// Selected result. It stays null until WindowOkClickProcess finds a usable focused row.
        /// </summary>
        public ReportCMD cmd;
        LandevelReportColumnsData _data;
        /// <summary>
        /// Supplies the currently chosen branch or location ids that GetMstDataByName uses to
        /// narrow the location and bin lists.
        /// </summary>
        private DynamicReportDataObject _hdata;
        private LandevelUserReportData _reportData;
        /// <summary>
        /// Set by KeyDown and cleared by KeyUp of either Ctrl key, so that PreviewKeyDown can treat
        /// D and B as Ctrl shortcuts.
        /// </summary>
        bool ctrlClicked;
        public ReportAdvComboSearchUC(LandevelReportColumnsData data, DynamicReportDataObject hdata, string typedText, LandevelUserReportData reportData)
        {
            InitializeComponent();
            _data = data;
            _hdata = hdata;
            _groupValue = string.Empty;
            _reportData = reportData;
            txtSearchText.KeyDown += new KeyEventHandler(TxtSearchText_KeyDown);
            mstgridControl.PreviewKeyDown += new KeyEventHandler(MstgridControl_PreviewKeyDown);

            // Falls back to the column name when the caption is empty, so a blank caption still
            // gives a named title such as "LocationId Masters Search".
            string caption = data.Caption == string.Empty ? data.ColumnName : data.Caption;
            _cwin = new CustomWindow(this, "Ok", "Cancel", caption + " Masters Search", false);
            // Keeps the dialog 200 units smaller than the primary screen in each dimension; for
            // example, it is at most 880 high on a 1080-high screen.
            _cwin.MaxHeight = (System.Windows.SystemParameters.PrimaryScreenHeight) - 200;
            _cwin.MaxWidth = (System.Windows.SystemParameters.PrimaryScreenWidth) - 200;
            // Product and tool types get the extra Alias column and a wider window (800 instead of
            // 700) only when product aliases are enabled. This is the same test
            // MasterSearchProcess uses to choose between the alias query and the plain query.
            if (Convert.ToBoolean(LoginUserOptions.EnableProductAlias))
            {
                if (data.MstType.Id.Equals(Convert.ToInt64(MstTypeGroups.Tool)) || data.MstType.Id.Equals(Convert.ToInt64(MstTypeGroups.Product)))
                {
                    dgtcAlias.Visible = true;
                    _cwin.Width = 800;
                }
                else
                {
                    _cwin.Width = 700;
                }
            }
            else
            {
                _cwin.Width = 700;
            }
            // Pre-fills the text the user had already typed. The Loaded handler then puts the
            // caret after it.
            this.txtSearchText.Text = typedText;
            _cwin.Height = 500;
            this.Loaded += new RoutedEventHandler(AdvComboSearchUC_Loaded);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(AdvComboSearchUC_KeyDown);
            this.KeyUp += new System.Windows.Input.KeyEventHandler(AdvComboSearchUC_KeyUp);
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(AdvComboSearchUC_PreviewKeyDown);
            // OK from the window and Enter in the grid both end in WindowOkClickProcess.
            _cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(_cwin__ButtonOkClickEvent);
            // Adds the summary once per instance; calling it again would add a second summary
            // item.
            this.ShowMastersCount();
        }

        private void _cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            this.WindowOkClickProcess();
        }
        /// <summary>
        /// Adds a Count total summary on the Name column, so the grid footer shows how many records
        /// the last search returned.
        /// </summary>
        private void ShowMastersCount()
        {
            DXReportGridSummaryItem totalCount = new DXReportGridSummaryItem();
            totalCount.SummaryType = DevExpress.Data.SummaryItemType.Count;
            totalCount.FieldName = "Name";
            totalCount.ShowInColumn = "Name";
            totalCount.Visible = true;
            this.mstgridControl.TotalSummary.Add(totalCount);
        }

        /// <summary>
        /// Acts only while ctrlClicked is set. Ctrl+D returns focus to the search box with its text
        /// selected. Ctrl+B clears the text and reruns the search with no name filter and no row
        /// limit.
        /// </summary>
        private void AdvComboSearchUC_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (ctrlClicked)
            {
                if (e.Key == Key.D)
                {
                    this.txtSearchText.Focus();
                    this.txtSearchText.SelectAll();
                }
                else if (e.Key == Key.B)
                {
                    this.FindAllMstDataWithoutName();
                }
            }
        }

        private void AdvComboSearchUC_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = false;
            }
        }

        /// <summary>
        /// Pairs with the KeyUp handler, so the flag is true from a Ctrl key's press until its
        /// release.
        /// </summary>
        private void AdvComboSearchUC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = true;
            }
        }

        /// <summary>
        /// Focuses the search box once it is loaded and moves the caret to the end of the
        /// pre-filled text, so further typing appends to it.
        /// </summary>
        private void AdvComboSearchUC_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtSearchText.Focus();
            if (txtSearchText.Text != null)
            {
                this.txtSearchText.CaretIndex = this.txtSearchText.Text.Length;
            }
        }
        /// <summary>
        /// Enter in the grid confirms the focused row, the same as the OK button.
        /// </summary>
        private void MstgridControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                WindowOkClickProcess();
            }
        }
        /// <summary>
        /// Handles both kinds of item the grid can hold: DataRowView rows from the DataTable
        /// queries and ReportCMD objects from the custom option list. For a row, MstId fills both
        /// MstId and Id, and Name, Code and Description are read as text, so the bound table must
        /// contain those columns. If neither kind matches, nothing happens and the window stays
        /// open.
        /// </summary>
        private void WindowOkClickProcess()
        {
            if (this.mstgridControlTableView.FocusedRow != null)
            {
                DataRowView rowView = (this.mstgridControlTableView.FocusedRow as DataRowView);
                if (rowView != null)
                {
                    DataRow row = rowView.Row;
                    if (row != null)
                    {
                        cmd = new ReportCMD();
                        cmd.Name = row["Name"].ToString();
                        // Going through ToString turns a DBNull MstId into an empty string, which
                        // Convert.ToInt64 rejects with a FormatException.
                        cmd.MstId = Convert.ToInt64(row["MstId"].ToString());
                        cmd.Id = Convert.ToInt64(row["MstId"].ToString());
                        cmd.Code = row["Code"].ToString();
                        cmd.Description = row["Description"].ToString();
                        // OKClicked is set before Close so the caller can tell a pick from a
                        // cancel once the window has closed.
                        _cwin.OKClicked = true;
                        _cwin.Close();
                        // Returning here keeps the ReportCMD check below from running once a row
                        // has been taken.
                        return;
                    }
                }
            }
            // The custom option path binds a list of ReportCMD items, so the focused row is the
            // object itself and is handed back as it is.
            if (this.mstgridControlTableView.FocusedRow != null)
            {
                ReportCMD cmdc = this.mstgridControlTableView.FocusedRow as ReportCMD;
                if (cmdc != null)
                {
                    cmd = cmdc;
                    _cwin.OKClicked = true;
                    _cwin.Close();
                }
            }
        }

        /// <summary>
        /// Enter in the search box runs a search capped at 150 rows; the fragment is placed
        /// straight after Select in the plain name queries.
        /// </summary>
        private void TxtSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                this.MasterSearchProcess(" top(150) ");
            }
        }

        /// <summary>
        /// topcount is an SQL fragment such as " top(150) ", or empty for no limit. A positive
        /// CustomReportOpt wins regardless of the typed text. Next come product or tool types when
        /// aliases are enabled. Everything else goes to GetMstDataByName, which branches again on
        /// the master type.
        /// </summary>
        public void MasterSearchProcess(string topcount)
        {
            string name = this.txtSearchText.Text;
            if (_data.CustomReportOpt > 0)
            {
                this.CustomReportOptionProcess();
                return;
            }
            if (Convert.ToBoolean(LoginUserOptions.EnableProductAlias))
            {
                if (_data.MstType.Id.Equals(Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Product)) || _data.MstType.Id.Equals(Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Tool)))
                {
                    GetMstDataByNameAndAlias(name, topcount);
                    return;
                }
            }
            GetMstDataByName(name, topcount);
        }

        /// <summary>
        /// Loads the ReportCMD list for the column's custom option. If the helper returns null, the
        /// grid keeps its previous items and focus stays where it was.
        /// </summary>
        private void CustomReportOptionProcess()
        {
            ReportListHelper helper = new ReportListHelper();
            var cmds = helper.GetCustomReportOptionsComboList(_data.CustomReportOpt, _reportData);
            if (cmds != null)
            {
                mstgridControl.ItemsSource = cmds;
                // Focusing the first row lets the user press Enter at once to accept it. An empty
                // result sends focus back to the search box so the user can retype.
                if (cmds.Count > 0)
                {
                    mstgridControlTableView.FocusedRowHandle = 0;
                    mstgridControl.Focus();
                }
                else
                {
                    this.txtSearchText.Focus();
                }
            }
        }

        /// <summary>
        /// Builds the same query as the plain name search but left-joins UniqueMstCode to add an
        /// Alias column, which is an empty string when no code exists. Only non-group (GroupId=0),
        /// active masters whose type belongs to the column's type group are returned, ordered by
        /// name.
        /// </summary>
        private void GetMstDataByNameAndAlias(string name,string topcount)
        {
            string namequery = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // Single quotes are doubled so the text stays inside the string literal. For
                // example, a'b becomes " and Name like '%a''b%'", which matches anywhere in the
                // name.
                namequery = " and Name like '%" + name.Replace("'", "''") + "%'";
            }

            // The two branches differ only in the ParentId in (...) filter.
            if (!string.IsNullOrEmpty(_groupValue))
            {
                string query = (" Select m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,"
                    + " m.Code,Description,ISNULL(mc.Code,'') as Alias " + Environment.NewLine
                    + " From Mst m  " + Environment.NewLine
                    + " left join dbo.UniqueMstCode mc on m.MstId = mc.MstId" + Environment.NewLine
                    + " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in("
                    + _data.MstType.Id.ToString() + "))" + Environment.NewLine + namequery
                    + " and ParentId in (" + _groupValue + ") and GroupId=0 and Inactive=0 " + Environment.NewLine + " Order By m.Name");
                GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
                var dt=helper.GetDataTableByQuery(query);
                if (dt != null)
                    this.AssignItemssource(dt);
            }
            else
            {
                string query1 = (" Select m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,"
                    + " m.Code,Description, ISNULL(mc.Code,'') as Alias " + Environment.NewLine
                    + " From Mst m  " + Environment.NewLine + "  left join dbo.UniqueMstCode mc on m.MstId = mc.MstId"
                     + "" + Environment.NewLine +
                    " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in("
                    + _data.MstType.Id.ToString() + "))" + Environment.NewLine + namequery
                    + " and GroupId=0 and Inactive=0 " + Environment.NewLine + " Order By m.Name");
                GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
                var dt1 = helper.GetDataTableByQuery(query1);
                if (dt1 != null)
                    this.AssignItemssource(dt1);
            }
        }

        /// <summary>
        /// The grid binds the DataTable directly, so the grid's field names must match the query's
        /// column aliases, such as Name, Code, GroupName and Alias.
        /// </summary>
        private void AssignItemssource(DataTable dt)
        {
            if (dt != null)
            {
                this.mstgridControl.ItemsSource = dt;
                if (dt.Rows.Count > 0)
                {
                    this.mstgridControlTableView.FocusedRowHandle = 0;
                    this.mstgridControl.Focus();
                }
                else
                {
                    this.txtSearchText.Focus();
                }
            }
        }

        /// <summary>
        /// The column name decides which member of _hdata supplies the branch id or the bin's
        /// location id; any other column leaves both at 0. Party types use a stored procedure and
        /// locations and bins use their own queries. Only the final branch filters by the typed
        /// name and uses topcount. When the party, location or bin fetch returns null, the method
        /// simply ends and the grid keeps its items.
        /// </summary>
        private void GetMstDataByName(string name,string topcount)
        {
            long locationId = 0;
            // For example, a LocationId column reads the id of the LocationId member, while a
            // Location column reads the Branch member.
            if (_data.ColumnName.Equals("LocationId"))
            {
                locationId = this._hdata.GetCommonMstDataResultOfMember(FCols.LocationId.ToString()).Id;
            }
            else if (_data.ColumnName.Equals("Location"))
            {
                locationId = this._hdata.GetCommonMstDataResultOfMember("Branch").Id;
            }
            else if (_data.ColumnName.Equals("ToLocationId"))
            {
                locationId = this._hdata.GetCommonMstDataResultOfMember("ToBranchId").Id;
            }

            // Bin columns read the location chosen in the matching location member: BinId uses
            // LocationId, StorageBin uses Location and ToBinId uses ToLocationId.
            long binId = 0;
            if (_data.ColumnName.Equals("BinId"))
            {
                binId = this._hdata.GetCommonMstDataResultOfMember("LocationId").Id;
            }
            else if (_data.ColumnName.Equals("StorageBin"))
            {
                binId = this._hdata.GetCommonMstDataResultOfMember("Location").Id;
            }
            else if (_data.ColumnName.Equals("ToBinId"))
            {
                binId = this._hdata.GetCommonMstDataResultOfMember("ToLocationId").Id;
            }
            if (_data.MstType.Id.Equals(Convert.ToInt64(CalroVio.Enums.MstTypeGroups.PartyType)))
            {
                // Builds the request <PartyMst><PartyMstData TypeId=".." UserId=".."/></PartyMst>
                // and passes it along with the data-fetcher procedure name and transaction type
                // name.
                XElement xelem = new XElement("PartyMst", 
                    new XElement("PartyMstData", new XAttribute("TypeId", Convert.ToInt32(MstTypeId.PartyType)),
                        new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)));
                DataConnHelper helper = new DataConnHelper();
                var dt = helper.GetDataTableFromDataBase(SPName.DataFetcherSP.ToString(), xelem, TransType.DataFetcher.ToString());
                if (dt != null)
                {
                    AssignItemssource(dt);
                    return;
                }
            }
            else if (_data.MstType.Id.Equals(Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Location)))
            {
                // Lists the masters linked to the branch in locationId, skipping inactive ones and
                // those with GroupId 1. With locationId 0 it filters on BranchId = 0. The typed
                // name and topcount are not applied here.
                string query = (" Select ml.MstId as MstId, dbo.MstName(ml.MstId) as Name,m.Code,m.Description,m.ParentId,dbo.MstName(m.ParentId) as GroupName"
                    +
                     " from dbo.MstLocationBranches ml "
                    +
                    " join dbo.Mst m on ml.MstId = m.MstId"
                    + " where BranchId = " + locationId.ToString())
                    + "And m.Inactive != 1 And m.GroupId !=1 ";
               GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
               var dt = helper.GetDataTableByQuery(query);
               if (dt != null)
               {
                   AssignItemssource(dt);
                   return;
               }
            }
            else if (_data.MstType.Id.Equals(Convert.ToInt64(CalroVio.Enums.MstTypeGroups.Bin)))
            {
                // In the light version, a bin search with no chosen location falls back to the
                // default location group id instead of 0.
                if (binId==0 && LoginUserSession._FVersion == Convert.ToInt32(FVersion.LightVersion))
                {
                    binId = Convert.ToInt64(MstIdsEnum.DefaultLocationGroupId);
                }
                // Looks up the id of the master named 'Transit Bin' and excludes bins of that
                // type, returning active, non-group bins stored at @LocationId.
                string query =
                    (
                   " Declare @TransitBinIdL bigint,@LocationId as bigint " + Environment.NewLine
                   + " set @LocationId= " +binId.ToString()
                   + " set @TransitBinIdL=(Select  a.MstId  From dbo.Mst a where a.Name='Transit Bin') "
                   + " Select m.MstId as MstId,dbo.MstName(m.MstId) as Name,mst.Code,mst.Description,mst.ParentId,dbo.MstName(mst.ParentId) as GroupName" + Environment.NewLine
                   + " from dbo.MstStorageBinProperties m  join dbo.Mst mst on mst.MstId = m.MstId " + Environment.NewLine
                   + "  where m.LocationId = @LocationId " 
                   + "  And m.BinTypeId != @TransitBinIdL  And mst.Inactive != 1 " + Environment.NewLine
                   + "  And mst.GroupId !=1 ");
                GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
                var dt = helper.GetDataTableByQuery(query);
                if (dt != null)
                {
                    AssignItemssource(dt);
                    return;
                }
            }
            else

            {
                // In this general case both the name filter and topcount apply. For example,
                // topcount " Top(150) " with the text ab yields "Select  Top(150)  m.MstId ... and
                // Name like '%ab%' ... Order By m.Name".
                string namequery = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    namequery = " and Name like '%" + name.Replace("'", "''") + "%'";
                }
                if (!string.IsNullOrEmpty(_groupValue))
                {
                    string query1 = (" Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,"
                    + "Code,Description "
                    + " From Mst m  " + Environment.NewLine
                    + " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in("
                    + _data.MstType.Id.ToString() + "))" + Environment.NewLine + namequery
                    + " and ParentId in (" + _groupValue + ") and GroupId=0 and Inactive=0 " + Environment.NewLine +
                    " Order By m.Name");
                    GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
                    var dt = helper.GetDataTableByQuery(query1);
                    if (dt != null)
                        AssignItemssource(dt);
                }
                else
                {
                    string query1 =
                        ( " Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,"
                        + "Code,Description "
                        + " From Mst m  " + Environment.NewLine
                        + " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in("
                        + _data.MstType.Id.ToString() + "))" + Environment.NewLine + namequery
                        + " and GroupId=0 and Inactive=0 " + Environment.NewLine +
                        " Order By m.Name");
                    GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
                    var dt = helper.GetDataTableByQuery(query1);
                    if (dt != null)
                        AssignItemssource(dt);
                }
            }
        }

        private void btnFindAll_Click(object sender, RoutedEventArgs e)
        {
            this.FindAllMstDataWithoutName();
        }

        /// <summary>
        /// Clearing the text first makes the name filter empty, and the empty topcount removes the
        /// row cap.
        /// </summary>
        private void FindAllMstDataWithoutName()
        {
            this.txtSearchText.Text = string.Empty;
            this.MasterSearchProcess(string.Empty);
        }

        /// <summary>
        /// The Find button uses the same 150-row cap as Enter in the search box.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            this.MasterSearchProcess(" Top(150) ");
        }
    }
}
