/*
 * Shows a searchable, checkable list of master records inside a CustomWindow and collects the rows
 * the user ticks into cmdList. The constructor builds and sizes the window, wires the keyboard
 * handlers and adds a count summary to the grid, but it runs no search. A search starts from Enter
 * in the text box, the Find buttons or Ctrl+B. Each one goes through MasterSearchProcess, which
 * picks a custom option list, an alias query or a name query from the column's data and the login
 * options. Query results pass through AssignItemssource before the grid shows them. Enter in the
 * grid or the Ok button runs WindowOkClickProcess, which fills cmdList and closes the window with
 * OKClicked set, so callers read cmdList after the window closes.
 */
using DevExpress.Data;
using DevExpress.Printing.Core;
using BelveLin.Helpers;
using CalroVio;
using FI_MessageLib.Default;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

using Constants = FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Interaction logic for ReportAdvComboCheckBoxSearchUC.xaml
    /// </summary>
    public partial class ReportAdvComboCheckBoxSearchUC : UserControl
    {
        /// <summary>
        /// The MstType.Id, ColumnName and CustomReportOpt of this column decide which query
        /// MasterSearchProcess and GetMstDataByName run.
        /// </summary>
        private FusilReportColumnsData _data;
        /// <summary>
        /// The window hosting this control is created in the constructor; callers show it, then
        /// check OKClicked and cmdList.
        /// </summary>
        public CustomWindow _cwin;
        /// <summary>
        /// Only WindowOkClickProcess fills this list. On the DataTable path it appends rows; on the
        /// list path it replaces the whole list.
        /// </summary>
        public List<ReportSelectionCMD> cmdList;
        /// <summary>
        /// Supplies the branch and location ids already chosen in other header fields, which
        /// GetMstDataByName uses as parent filters.
        /// </summary>
        private DynamicReportDataObject _hdata;
        /// <summary>
        /// This value is pasted straight into a "ParentId in (...)" list, so when it is not empty
        /// it must hold comma-separated ids. When it is empty, no parent filter is applied.
        /// </summary>
        private string _groupValue;
        /// <summary>
        /// True while a Ctrl key is held: KeyDown sets it, KeyUp clears it, and PreviewKeyDown
        /// reads it for the Ctrl+D and Ctrl+B shortcuts.
        /// </summary>
        private bool ctrlClicked;
        /// <summary>
        /// Used only by the custom report option lookup.
        /// </summary>
        private FusilUserReportData _reportData;
        /// <summary>
        /// typedText only fills the search box; the grid stays empty until the user starts a
        /// search.
        /// </summary>
        public ReportAdvComboCheckBoxSearchUC(FusilReportColumnsData data, DynamicReportDataObject hdata, string typedText, FusilUserReportData reportData)
        {
            InitializeComponent();
            _hdata = hdata;
            _data = data;
            _reportData = reportData;
            _groupValue = string.Empty;
            txtSearchText.KeyDown += TxtSearchText_KeyDown;
            mstgridControl.PreviewKeyDown += MstgridControl_PreviewKeyDown;
            cmdList = new List<ReportSelectionCMD>();
            // The window title falls back to ColumnName only when Caption is exactly an empty
            // string.
            string cwinTitle = data.Caption == string.Empty ? data.ColumnName : data.Caption;
            _cwin = new CustomWindow(this, "Ok", "Cancel", cwinTitle + " Masters Search", false);
            // Limits the window to the primary screen size minus 200 pixels; for example, a
            // 1080-pixel-high screen gives a MaxHeight of 880.
            _cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            _cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            // The Alias column and the wider 850-pixel window are used only for Products or
            // ServiceList when product alias is enabled. MasterSearchProcess makes the same test,
            // so a visible Alias column always goes with the alias query.
            if (Constants.LoginUserOptions.EnableProductAlias)
            {
                if (data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Products)) ||
                    data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.ServiceList)))
                {
                    dgtcAlias.Visible = true;
                    _cwin.Width = 850;
                }
                else
                {
                    _cwin.Width = 750;
                }
            }
            else
            {
                _cwin.Width = 750;
            }
            txtSearchText.Text = typedText;
            _cwin.Height = 500;
            Loaded += AdvComboSearchUC_Loaded;
            KeyDown += AdvComboSearchUC_KeyDown;
            KeyUp += AdvComboSearchUC_KeyUp;
            PreviewKeyDown += AdvComboSearchUC_PreviewKeyDown;
            // The Ok button and Enter in the grid both finish through WindowOkClickProcess.
            _cwin._ButtonOkClickEvent += _cwin__ButtonOkClickEvent;
            ShowMastersCount();



        }

        private void _cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            WindowOkClickProcess();
        }
        /// <summary>
        /// Counts the bound rows under the Name column. The count includes the "All" row that
        /// AssignItemssource inserts.
        /// </summary>
        private void ShowMastersCount()
        {
            DXReportGridSummaryItem dxReportGridSummaryItemForNames = new DXReportGridSummaryItem();
            dxReportGridSummaryItemForNames.SummaryType = SummaryItemType.Count;
            dxReportGridSummaryItemForNames.FieldName = "Name";
            dxReportGridSummaryItemForNames.ShowInColumn = "Name";
            dxReportGridSummaryItemForNames.Visible = true;
            mstgridControl.TotalSummary.Add(dxReportGridSummaryItemForNames);
        }
        /// <summary>
        /// Handled at the preview stage, so Return accepts the ticked rows before the grid
        /// processes the key.
        /// </summary>
        private void MstgridControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                WindowOkClickProcess();
            }
        }

        /// <summary>
        /// With Ctrl held, D moves focus to the search box and selects its text, and B clears the
        /// text and lists every matching master with no row limit.
        /// </summary>
        private void AdvComboSearchUC_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (ctrlClicked)
            {
                if (e.Key == Key.D)
                {
                    txtSearchText.Focus();
                    txtSearchText.SelectAll();
                }
                else if (e.Key == Key.B)
                {
                    FindAllMstDataWithoutName();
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
        /// Only the Ctrl keys change the flag, so other keys pressed while Ctrl is held keep it
        /// true.
        /// </summary>
        private void AdvComboSearchUC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                ctrlClicked = true;
            }

        }

        /// <summary>
        /// Puts the caret after any prefilled text so the user's typing continues it.
        /// </summary>
        private void AdvComboSearchUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearchText.Focus();
            if (txtSearchText.Text != null)
            {
                txtSearchText.CaretIndex = txtSearchText.Text.Length;
            }
        }

        /// <summary>
        /// The grid holds either a DataTable from the query paths or a
        /// List&lt;ReportSelectionCMD&gt; from the custom option path. If ItemsSource is null, or
        /// is neither of these, nothing happens and the window stays open.
        /// </summary>
        private void WindowOkClickProcess()
        {
            if (mstgridControl.ItemsSource != null)
            {
                DataTable dt = mstgridControl.ItemsSource as DataTable;
                if (dt != null)
                {
                    // Selected is compared as text, so a bool true ("True") matches. DBNull gives
                    // an empty string and counts as not ticked, which covers the inserted "All"
                    // row until the user ticks it.
                    List<DataRow> lstAll = dt.AsEnumerable().Where(x => x["Selected"].ToString().Equals(true.ToString())).ToList();
                    // ToList never returns null, so on this path the window always closes, with no
                    // rows added when nothing is ticked.
                    if (lstAll != null)
                    {
                        for (int i = 0; i < lstAll.Count; i++)
                        {
                            ReportSelectionCMD rsCMD = new ReportSelectionCMD();
                            rsCMD.Name = lstAll[i]["Name"].ToString();
                            // MstId and Id both take the row's MstId. The "All" row contributes
                            // MstId 1, and a non-numeric value would make Convert throw.
                            rsCMD.MstId = Convert.ToInt64(lstAll[i]["MstId"].ToString());
                            rsCMD.Id = Convert.ToInt64(lstAll[i]["MstId"].ToString());
                            rsCMD.Code = lstAll[i]["Code"].ToString();
                            rsCMD.Description = lstAll[i]["Description"].ToString();
                            rsCMD.Selected = true;
                            cmdList.Add(rsCMD);

                        }
                        _cwin.OKClicked = true;
                        _cwin.Close();
                    }
                }
                else
                {
                    List<ReportSelectionCMD> lstAll = mstgridControl.ItemsSource as List<ReportSelectionCMD>;
                    if (lstAll != null)
                    {
                        // On the custom option path, cmdList is replaced by the ticked items.
                        List<ReportSelectionCMD> lstSelected = lstAll.Where(x => x.Selected.Equals(true)).ToList();
                        cmdList = lstSelected;

                        _cwin.OKClicked = true;
                        _cwin.Close();
                    }



                }
            }
        }
        /// <summary>
        /// Enter searches with a limit of 150 rows.
        /// </summary>
        private void TxtSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                MasterSearchProcess(" top(150) ");
            }
        }
        /// <summary>
        /// topcount is inserted unchanged right after Select, so it must be a TOP clause or empty;
        /// empty means no row limit. A custom report option takes precedence and ignores both the
        /// search text and topcount.
        /// </summary>
        public void MasterSearchProcess(string topcount)
        {
            string name = txtSearchText.Text;
            if (_data.CustomReportOpt > 0)
            {
                CustomReportOptionProcess();
                return;
            }

            // Same alias test as in the constructor, so the query's Alias column lines up with the
            // grid's Alias column.
            if (Constants.LoginUserOptions.EnableProductAlias)
            {
                if (_data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Products)) ||
                    _data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.ServiceList)))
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
        /// Builds grid items from the custom option list, copying only MstId, Name and Code. A null
        /// result leaves the grid as it was. Focus moves to the first row when there are rows,
        /// otherwise back to the search box.
        /// </summary>
        private void CustomReportOptionProcess()
        {
            List<ReportCMD> result;
            ReportListHelper _rh = new ReportListHelper();
            result = _rh.GetCustomReportOptionsComboList(_data.CustomReportOpt, _reportData);

            if (result != null)
            {
                List<ReportSelectionCMD> lst = new List<ReportSelectionCMD>();
                for (int i = 0; i < result.Count; i++)
                {
                    ReportSelectionCMD rsCMD = new ReportSelectionCMD();
                    rsCMD.MstId = result[i].MstId;
                    rsCMD.Name = result[i].Name;
                    rsCMD.Code = result[i].Code;
                    lst.Add(rsCMD);
                }
                mstgridControl.ItemsSource = lst;
                if (result.Count > 0)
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
        /// Both query forms return the same columns, Alias included, so the grid's bindings work
        /// either way. When product alias is on, Alias comes from UniqueMstCode through a left
        /// join, and ISNULL turns a missing code into ''.
        /// </summary>
        private void GetMstDataByNameAndAlias(string name, string topcount)
        {
            string strcondition = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // Single quotes are doubled, so a search for 5' pipe becomes '%5'' pipe%'. Percent
                // and underscore in the text still act as LIKE wildcards.
                strcondition = " and Name like '%" + name.Replace("'", "''") + "%'";
            }


            // get the masters with respecting to groupvalue
            // if the data comes from _groupValue we insert into MstIds respectively
            if (!string.IsNullOrEmpty(_groupValue))
            {
                string query = string.Empty;
                if (Constants.LoginUserOptions.EnableProductAlias)
                {
                    // Keeps masters whose type belongs to this column's type group and whose
                    // parent is in _groupValue, with GroupId 0 and Inactive 0, ordered by name.
                    query = @"Select  " + topcount + @" CAST(0 AS BIT) AS Selected, m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,
m.Code,Description,ISNULL(mc.Code,'') as Alias 
From Mst m  
left join dbo.UniqueMstCode mc on m.MstId = mc.MstId
Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))
" + strcondition + @" and ParentId in (" + _groupValue + @") and GroupId=0 and Inactive=0 
Order By m.Name";
                }
                else
                {
                    query = @"Select  " + topcount + @" CAST(0 AS BIT) AS Selected, m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,
m.Code,Description,'' as Alias 
From Mst m
Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))
" + strcondition + @" and ParentId in (" + _groupValue + @") and GroupId=0 and Inactive=0 
Order By m.Name";
                }

                // A null result leaves the previous grid contents unchanged.
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }


            }
            else
            {
                string query = string.Empty;
                if (Constants.LoginUserOptions.EnableProductAlias)
                {
                    query = @" Select " + topcount + @" CAST(0 AS BIT) AS Selected,m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,
 m.Code,Description, ISNULL(mc.Code,'') as Alias 
 From Mst m  
  left join dbo.UniqueMstCode mc on m.MstId = mc.MstId
 Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))
 " + strcondition + @" and GroupId=0 and Inactive=0 
 Order By m.Name";
                }
                else
                {
                    query = @" Select " + topcount + @" CAST(0 AS BIT) AS Selected,m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,
 m.Code,Description,'' as Alias 
 From Mst m  
 Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))
 " + strcondition + @" and GroupId=0 and Inactive=0 
 Order By m.Name";
                }
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }



        }

        /// <summary>
        /// Adds a Selected column when the source lacks one, as a stored procedure result may. Then
        /// it puts an "All" row with MstId 1 at the top. If any of the named columns is missing or
        /// rejects its value, the exception is swallowed and the table is bound without that row.
        /// </summary>
        private void AssignItemssource(DataTable dt)
        {
            if (dt != null)
            {
                if (!dt.Columns.Contains("Selected"))
                {
                    dt.Columns.Add("Selected", typeof(bool));
                }
                try
                {
                    DataRow dr = dt.NewRow();
                    dr["Name"] = "All";
                    dr["MstId"] = 1;
                    dr["Code"] = "";
                    dr["Description"] = "";
                    dr["ParentId"] = 0;
                    dt.Rows.InsertAt(dr, 0);
                }
                catch (Exception)
                {
                }
                mstgridControl.ItemsSource = dt;

                // The count includes the "All" row when it was inserted, so the grid usually
                // receives focus.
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
        /// locationId and binId take their parent ids from the header. For example, for a BinId
        /// column, binId is the Id of the header's LocationId member. Columns with other names keep
        /// 0.
        /// </summary>
        private void GetMstDataByName(string name, string topcount)
        {
            long locationId = 0;
            if (_data.ColumnName.Equals("LocationId"))
            {
                locationId = _hdata.GetCommonMstDataResultOfMember(Enums.FCols.Branch.ToString()).Id;
            }
            else if (_data.ColumnName.Equals("Location"))
            {
                locationId = _hdata.GetCommonMstDataResultOfMember("Branch").Id;
            }
            else if (_data.ColumnName.Equals("ToLocationId"))
            {
                locationId = _hdata.GetCommonMstDataResultOfMember("ToBranchId").Id;
            }
            long binId = 0;
            if (_data.ColumnName.Equals("BinId"))
            {
                binId = _hdata.GetCommonMstDataResultOfMember("LocationId").Id;
            }
            else if (_data.ColumnName.Equals("StorageBin"))
            {
                binId = _hdata.GetCommonMstDataResultOfMember("Location").Id;
            }
            else if (_data.ColumnName.Equals("ToBinId"))
            {
                binId = _hdata.GetCommonMstDataResultOfMember("ToLocationId").Id;
            }
            // condition for only party left panel 1101
            if (_data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.MemberType)))
            {
                var cols = new XElement("PartyMst",
                               new XElement("PartyMstData",
                                   new XAttribute("TypeId", Convert.ToInt32(Enums.MstTypeId.MemberType)),
                                   new XAttribute("UserId", Enums.LoginUserSessionForDataLib._userId)));
                DataTable dt = new DataConnHelper().GetDataTableFromDataBase(Enums.SPName.GetMasterTableInfo.ToString(), cols, Enums.TransType.MemberInfo.ToString());
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            // for location left panel
            else if (_data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Locations)))
            {
                // Lists the locations linked to branch locationId, leaving out inactive records
                // and records whose GroupId is 1. There is no name filter and no row limit. When
                // no branch was found, locationId stays 0.
                string query = @" Select CAST(0 AS BIT) AS Selected,ml.MstId as MstId, dbo.MstName(ml.MstId) as Name,m.Code,m.Description,m.ParentId,dbo.MstName(m.ParentId) as GroupName from dbo.MstLocationBranches ml  join dbo.Mst m on ml.MstId = m.MstId where BranchId = " + locationId
                             + "And m.Inactive != 1 And m.GroupId !=1 ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            // for bin properties left panel
            else if (_data.MstType.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.BinProperties)))
            {
                // In the store version, when the header gives no location, the StoreCounterBin id
                // is used as the location.
                if (binId == 0 && Constants.LoginUserSession._FVersion == Convert.ToInt32(Enums.FVersion.StoreVersion))
                {
                    binId = Convert.ToInt64(Enums.MstIdsEnum.StoreCounterBin);
                }
                // @LocationId holds binId. @TransitBinIdL holds the MstId of the master named
                // 'Transit Bin', and bins of that type are excluded.
                string query = " Declare @TransitBinIdL bigint,@LocationId as bigint  set @LocationId= " + binId.ToString() + @" set @TransitBinIdL=(Select  a.MstId  From dbo.Mst a where a.Name='Transit Bin') "
                             + @" Select CAST(0 AS BIT) AS Selected,m.MstId as MstId,dbo.MstName(m.MstId) as Name,mst.Code,mst.Description,mst.ParentId,dbo.MstName(mst.ParentId) as GroupName from dbo.MstStorageBinProperties m "
                             + @" join dbo.Mst mst on mst.MstId = m.MstId  "
                             + @" where m.LocationId = @LocationId "
                             + @" And m.BinTypeId != @TransitBinIdL "
                             + @" And mst.Inactive != 1  "
                             + @" And mst.GroupId !=1 ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    AssignItemssource(dt);
                }
            }
            else
            {
                // Same filter and ordering as the alias method, but without the Alias column; the
                // group filter again applies only when _groupValue is not empty.
                string strcondition = string.Empty;
                if (!string.IsNullOrEmpty(name))
                {
                    strcondition = " and Name like '%" + name.Replace("'", "''") + "%'";
                }


                // get the masters with respecting to groupvalue
                // if the data comes from _groupValue we insert into MstIds respectively
                if (!string.IsNullOrEmpty(_groupValue))
                {
                    string query = @" Select " + topcount + @" CAST(0 AS BIT) AS Selected, m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,Code,Description From Mst m  " + Environment.NewLine +
                        @" Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))" + Environment.NewLine + strcondition +
                            @" and ParentId in (" + _groupValue + @") and GroupId=0 and Inactive=0 " + Environment.NewLine + @" Order By m.Name";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null)
                    {
                        AssignItemssource(dt);
                    }

                }
                else
                {
                    string query = @" Select " + topcount + @" CAST(0 AS BIT) AS Selected, m.MstId as MstId, m.Name as Name, m.ParentId as ParentId,dbo.MstName(m.ParentId) as GroupName,Code,Description From Mst m  " + Environment.NewLine +
                            @" Where m.TypeId In ( select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + _data.MstType.Id.ToString() + @"))" + Environment.NewLine + strcondition +
                            @" and GroupId=0 and Inactive=0 " + Environment.NewLine + @" Order By m.Name";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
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
        /// Clears the text so no Name condition is added, and passes an empty topcount so the query
        /// has no TOP limit.
        /// </summary>
        private void FindAllMstDataWithoutName()
        {
            txtSearchText.Text = string.Empty;
            MasterSearchProcess(string.Empty);
        }

        /// <summary>
        /// Uses the same 150-row limit as pressing Enter in the search box.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs  e)
        {
            MasterSearchProcess(" Top(150) ");
        }

    }
}
