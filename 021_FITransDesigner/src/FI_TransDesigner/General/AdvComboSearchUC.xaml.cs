/*
 * Runs a search dialog, hosted in a CustomWindow, that finds master records by typed name, lists
 * them in a grid and returns the chosen row through the public cmd field. Enter in the search box
 * or the Find button runs MasterSearchProcess capped at 150 rows. Find All or Ctrl+B clears the
 * text and runs it with no cap. MasterSearchProcess picks the alias-aware query or
 * GetMstDataByName, and both pass their table to AssignItemssource, which binds the grid and moves
 * focus. Enter in the grid or the window's Ok button copies the focused row into cmd, sets
 * OKClicked and closes the window.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for AdvComboSearchUC.xaml
    /// </summary>
    public partial class AdvComboSearchUC : UserControl
    {
        /// <summary>
        /// _mstTypeId is compared against both MstTypeGroups and MstTypeId values, and it is also
        /// written straight into the MstTypeGroupId filter of the SQL queries.
        /// </summary>
        int _mstTypeId;
        /// <summary>
        /// When not empty, _groupValue is placed verbatim inside an "in (...)" list to limit
        /// results to those ParentIds, so it must be a comma-separated list of ids.
        /// </summary>
        string _groupValue = string.Empty;
        public CustomWindow _cwin = null;
        /// <summary>
        /// cmd is assigned only in WindowOkClickProcess, so it is still null after the window
        /// closes if no row was confirmed.
        /// </summary>
        public CommonMstData cmd = null;
        /// <summary>
        /// _hdata supplies the header values GetMstDataByName reads to find a parent branch or
        /// location, and _colName decides which of those values it reads.
        /// </summary>
        FTransDynamicData _hdata = null; string _colName = string.Empty;
        /// <summary>
        /// The typed text is shown in the box, but no query runs until the user presses Enter or a
        /// find button.
        /// </summary>
        public AdvComboSearchUC(int mstTypeId, string groupValue,string colName,string caption, FTransDynamicData hdata,string typedText)
        {
            InitializeComponent();
            _hdata = hdata;_colName = colName;
            _mstTypeId = mstTypeId;_groupValue = groupValue;
            txtSearchText.KeyDown += TxtSearchText_KeyDown;
            mstgridControl.PreviewKeyDown += MstgridControl_PreviewKeyDown;
            _cwin = new CustomWindow(this, "Ok", "Cancel", caption + " Masters Search", false);
            // Keeps the window 200 pixels short of the primary screen in each direction, so a
            // screen 1080 pixels tall allows a window at most 880 pixels tall.
            _cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;_cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;

            // The Alias column and the wider 800 width are used only when aliases are enabled and
            // the type is the Product or Service group. Every other case gets 700.
            if (LoginUserOptions.EnableProductAlias)
            {
                if (_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Product)) || _mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Service)))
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
            // The text is set before Loaded fires, so the Loaded handler can place the caret after
            // it.
            txtSearchText.Text = typedText;
            _cwin.Height = 500;
            Loaded += AdvComboSearchUC_Loaded;
            KeyDown += AdvComboSearchUC_KeyDown;
            KeyUp += AdvComboSearchUC_KeyUp;
            PreviewKeyDown += AdvComboSearchUC_PreviewKeyDown;
            _cwin._ButtonOkClickEvent += _cwin__ButtonOkClickEvent;
            // Adds a count summary on the Name column so the grid footer shows how many rows each
            // search returned.
            ShowMastersCount();
        }

        private void _cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            WindowOkClickProcess();
        }

        private void ShowMastersCount()
        {
            DevExpGridSummaryItem itm = new DevExpGridSummaryItem();
            itm.SummaryType = DevExpress.Data.SummaryItemType.Count;
            itm.FieldName = "Name";
            itm.ShowInColumn = "Name";
            itm.Visible = true;
            mstgridControl.TotalSummary.Add(itm);
        }
        /// <summary>
        /// ctrlClicked is set when either Ctrl key goes down and cleared when either one is
        /// released. PreviewKeyDown reads it to treat D, B and N as Ctrl shortcuts.
        /// </summary>
        bool ctrlClicked = false;
        private void AdvComboSearchUC_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(ctrlClicked)
            {
                // Ctrl+D sends focus back to the search box with its text selected, so typing
                // replaces it.
                if(e.Key == Key.D)
                {
                    txtSearchText.Focus();
                    txtSearchText.SelectAll();
                }
                else if (e.Key == Key.B)
                {
                    FindAllMstDataWithoutName();
                }
                else if (e.Key == Key.N)
                {
                    // Ctrl+N creates a new master named after the search text, but never while the
                    // session database mode is "Offline".
                    if (!LoginUserSession._dataBaseMode.Equals("Offline"))
                    {
                        // Creation is allowed only for type ids of 1000 or more. It also excludes
                        // the Product, Person, Party and Machine types and the Asset and Service
                        // groups.
                        if (_mstTypeId >= 1000 && !_mstTypeId.Equals(Convert.ToInt32(MstTypeId.Product)) && !_mstTypeId.Equals(Convert.ToInt32(MstTypeId.Person)) && !_mstTypeId.Equals(Convert.ToInt32(MstTypeId.Party)) && !_mstTypeId.Equals(Convert.ToInt32(MstTypeId.Machine)) && !_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Asset)) && !_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Service)))
                        {
                            CommonHelper ch = new CommonHelper();
                            long MstId = ch.MasterCreation(_mstTypeId, txtSearchText.Text);
                            // A positive id means the master was created. The 150-row search then
                            // runs again with the same text, so the grid is refreshed from the
                            // database.
                            if (MstId > 0)
                            {
                                MasterSearchProcess(" top(150) ");                                
                            }
                        }
                    }                    
                }
                
            }
        }

        private void AdvComboSearchUC_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key==Key.RightCtrl)
            {
                ctrlClicked = false;
            }
        }

        private void AdvComboSearchUC_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = true;
            }
        }

        /// <summary>
        /// Puts the caret after any passed-in text, so further typing adds to it instead of
        /// replacing it.
        /// </summary>
        private void AdvComboSearchUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearchText.Focus();
            txtSearchText.CaretIndex = txtSearchText.Text.Length;
        }

        private void MstgridControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on a grid row confirms that row through the same path as the Ok button.
            if (e.Key == Key.Enter)
            {
                WindowOkClickProcess();
            }
        }

        /// <summary>
        /// If no row is focused, or the focused row is not a DataRowView, nothing happens and the
        /// window stays open.
        /// </summary>
        private void WindowOkClickProcess()
        {
            if (mstgridControlTableView.FocusedRow != null)
            {
                DataRowView drv = mstgridControlTableView.FocusedRow as DataRowView;
                if (drv != null)
                {
                    DataRow dr = drv.Row;
                    if (dr != null)
                    {
                        cmd = new CommonMstData();
                        cmd.Name = dr["Name"].ToString();
                        // MstId and Id both take the row's MstId. Convert.ToInt64 throws if that
                        // text is empty or not a number.
                        cmd.MstId = Convert.ToInt64(dr["MstId"].ToString());
                        cmd.Id= Convert.ToInt64(dr["MstId"].ToString());
                        cmd.Code = dr["Code"].ToString();
                        cmd.Description = dr["Description"].ToString();
                        cmd.TypeId = _mstTypeId;
                        // Each SQL query in this control returns the ParentId and GroupName
                        // columns, so these lookups find them in those results.
                        cmd.Group.Id = Convert.ToInt64(dr["ParentId"].ToString());
                        cmd.Group.Name = dr["GroupName"].ToString();
                        // OKClicked is set before Close, so code that checks the window after it
                        // closes sees the row as confirmed.
                        _cwin.OKClicked = true;
                        _cwin.Close();
                    }
                }
            }
        }

        private void TxtSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                MasterSearchProcess(" top(150) ");
            }
        }
        /// <summary>
        /// topcount is pasted directly after "Select", so " top(150) " caps the rows and an empty
        /// string returns every match.
        /// </summary>
        public void MasterSearchProcess(string topcount)
        {
            string name = txtSearchText.Text;
            // Aliases are searched only when the option is on and the type is the Product or
            // Service group. Everything else goes to GetMstDataByName.
            if (LoginUserOptions.EnableProductAlias)
            {
                if (_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Product)) || _mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Service)))
                {
                    GetMstDataByNameAndAlias(name, topcount);
                }
                else
                {
                    GetMstDataByName(name, topcount);
                }
            }
            else
            {
                GetMstDataByName(name, topcount);
            }
        }
        /// <summary>
        /// Builds an optional name filter and an optional parent filter, then queries Mst for the
        /// type's group, with or without a join to alias codes.
        /// </summary>
        private void GetMstDataByNameAndAlias(string name,string topcount)
        {
            string qry = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // Single quotes are doubled to stay inside the SQL literal, so Tom's becomes like
                // '%Tom''s%'. An empty name adds no filter and matches all rows.
                qry = " and Name like '%" + name.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(_groupValue))
            {
                string selQry = string.Empty;
                // When aliases are off, Alias is still returned as an empty string, so the result
                // has the same columns either way.
                if (LoginUserOptions.EnableProductAlias)
                {
                    // The left join keeps masters that have no alias code, and ISNULL turns their
                    // missing alias into an empty string. Only rows with GroupId=0 and Inactive=0
                    // are returned, sorted by name.
                    selQry = "Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,\r\nm.Code,Description,ISNULL(mc.Code,'') as Alias \r\nFrom Mst m  \r\nleft join dbo.UniqueMstCode mc on m.MstId = mc.MstId\r\nWhere m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))\r\n" + qry + " and ParentId in (" + _groupValue + ") and GroupId=0 and Inactive=0 \r\nOrder By m.Name";
                }
                else
                {
                    selQry = "Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,\r\nm.Code,Description,'' as Alias \r\nFrom Mst m   \r\nWhere m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))\r\n" + qry + " and ParentId in (" + _groupValue + ") and GroupId=0 and Inactive=0 \r\nOrder By m.Name";
                }


                // A null table skips AssignItemssource, so the grid keeps whatever rows it showed
                // before.
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            else
            {
                string selQry = string.Empty;
                if (LoginUserOptions.EnableProductAlias)
                {
                    selQry = " Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,\r\n m.Code,Description, ISNULL(mc.Code,'') as Alias \r\n From Mst m  \r\n  left join dbo.UniqueMstCode mc on m.MstId = mc.MstId\r\n Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))\r\n " + qry + " and GroupId=0 and Inactive=0 \r\n Order By m.Name";

                }
                else
                {
                    selQry = " Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,\r\n m.Code,Description,'' as Alias \r\n From Mst m\r\n Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))\r\n " + qry + " and GroupId=0 and Inactive=0 \r\n Order By m.Name";

                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
        }

        
        /// <summary>
        /// With rows, the first row is focused and keyboard focus moves into the grid, so Enter
        /// confirms it at once. With no rows, focus goes back to the search box for a new try.
        /// </summary>
        private void AssignItemssource(DataTable dt)
        {
            if (dt != null)
            {
                mstgridControl.ItemsSource = dt;
                if (dt.Rows.Count > 0)
                {
                    mstgridControlTableView.FocusedRowHandle = 0;
                    mstgridControl.Focus();
                }
                else
                {
                    txtSearchText.Focus();
                }
            }
        }
        /// <summary>
        /// Finds a parent branch (locationId) or location (binId) from the header, then runs a
        /// type-specific query. The name filter and row cap apply only in the final general case.
        /// </summary>
        private void GetMstDataByName(string name,string topcount)
        {
            long locationId = 0;
            // locationId stays 0 unless _colName is LocationId, Location or ToLocationId, and each
            // of these reads its matching branch value from the header.
            if (_colName.Equals("LocationId"))
            {
                locationId = _hdata.GetCMDTValue(FCols.LocationId.ToString()).Id;
            }
            else if (_colName.Equals("Location"))
            {
                locationId = _hdata.GetCMDTValue("Branch").Id;
            }
            else if (_colName.Equals("ToLocationId"))
            {
                locationId = _hdata.GetCMDTValue("ToBranchId").Id;
            }

            long binId = 0;
            // For the bin columns the parent is the matching location: BinId reads LocationId,
            // StorageBin reads Location and ToBinId reads ToLocationId.
            if (_colName.Equals("BinId"))
            {
                binId = _hdata.GetCMDTValue("LocationId").Id;
            }
            else if (_colName.Equals("StorageBin"))
            {
                binId = _hdata.GetCMDTValue("Location").Id;
            }
            else if (_colName.Equals("ToBinId"))
            {
                binId = _hdata.GetCMDTValue("ToLocationId").Id;
            }

            // For the Person group, the list comes from the GeneralMstData stored procedure. It
            // receives XML carrying the Person type id and the current user id, and the search
            // text is ignored.
            if (_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Person)))
            {
                var root = new System.Xml.Linq.XElement("PartyMst",
                         new System.Xml.Linq.XElement("PartyMstData", new System.Xml.Linq.XAttribute("TypeId", Convert.ToInt32(MstTypeId.Person)),
                       new System.Xml.Linq.XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId)));

                DataTable dt = new BelveLin.Helpers.DataConnHelper().GetDataTableFromDataBase(SPName.GeneralMstData.ToString(), root, TransType.ZoomAppToMobileUserMstFormulas.ToString());
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            else if (_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Branch)))
            {
                // Lists masters linked to locationId in MstLocationBranches, leaving out rows with
                // Inactive=1 or GroupId=1. If no branch was resolved, it filters on BranchId = 0.
                string selQry = " Select ml.MstId as MstId, dbo.MstName(ml.MstId) as Name,m.Code,m.Description,m.ParentId,dbo.MstName(m.ParentId) as GroupName from dbo.MstLocationBranches ml " +
                    " join dbo.Mst m on ml.MstId = m.MstId" + 
                    " where BranchId = " + locationId.ToString() + "And m.Inactive != 1 And m.GroupId !=1 ";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            else if (_mstTypeId.Equals(Convert.ToInt32(MstTypeGroups.Location)))
            {
                // If no parent location was resolved and the session runs FVersion.One, the Store
                // master id is used as the location.
                if (binId == 0 && LoginUserSession._FVersion == Convert.ToInt32(FVersion.One)) {
                    binId = Convert.ToInt64(MstIdsEnum.Store);
                }

                    // The script finds the master named 'Transit Bin' and leaves out bins of that
                    // type. It lists the other bins of @LocationId that are not inactive and whose
                    // GroupId is not 1.
                    string selQry = " Declare @TransitBinIdL bigint,@LocationId as bigint " + 
                        " set @LocationId= " + binId.ToString() + "" +
                        " set @TransitBinIdL=(Select  a.MstId " +
                        " From dbo.Mst a where a.Name='Transit Bin') " +
                        " Select m.MstId as MstId,dbo.MstName(m.MstId) as Name,mst.Code,mst.Description,mst.ParentId,dbo.MstName(mst.ParentId)" +
                        " as GroupName from dbo.MstStorageBinProperties m  join dbo.Mst mst on mst.MstId = m.MstId  " +
                        " where m.LocationId = @LocationId  And m.BinTypeId != @TransitBinIdL  And mst.Inactive != 1   And mst.GroupId !=1 ";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                    if (dt != null)
                    {
                        AssignItemssource(dt);
                    }
            }
            else
            {
                string qry = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    qry = " and Name like '%" + name.Replace("'", "''") + "%'";
                }
                if (!string.IsNullOrEmpty(_groupValue))
                {
                    // Same shape as the alias query but with no Alias column, and the lines are
                    // joined with Environment.NewLine.
                    string selQry = " Select " + topcount + " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,Code,Description From Mst m  " +
                    Environment.NewLine + " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))"
                    + Environment.NewLine +qry+ " and ParentId in (" + _groupValue + ") and GroupId=0 and Inactive=0 " +
                    Environment.NewLine +" Order By m.Name";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                    if (dt != null)
                    {
                        AssignItemssource(dt);
                    }
                }
                else
                {
                    string selQry = " Select " + topcount+ " m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,Code,Description From Mst m  " +
                    Environment.NewLine + " Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _mstTypeId.ToString() + "))"
                    + Environment.NewLine+ qry+ " and GroupId=0 and Inactive=0 " + 
                    Environment.NewLine + " Order By m.Name";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(selQry);
                    if (dt != null)
                    {
                        AssignItemssource(dt);
                    }
                }
            }
        }

        private void btnFindAll_Click(object sender, RoutedEventArgs e)
        {
            FindAllMstDataWithoutName();
        }
        /// <summary>
        /// Clearing the text drops the name filter, and the empty topcount removes the row cap.
        /// Only the general and alias queries use either of them.
        /// </summary>
        private void FindAllMstDataWithoutName()
        {
            txtSearchText.Text = string.Empty;
            MasterSearchProcess("");
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            // Same 150-row capped search as pressing Enter in the search box.
            MasterSearchProcess(" top(150) ");
        }
    }
}
