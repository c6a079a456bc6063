/*
 * A WPF user control for two tasks: creating dashboard block names in dbo.FusilDBBlocks, and
 * linking a menu item id to an existing block in dbo.FusilDBBlockMenu. Both header panels bind to
 * one UserAssigningColumnsData instance. The block combo is filled from the blocks table at
 * construction and reloaded after a new block is saved. Each insert runs only after an existence
 * query returns the expected flag, and the helper's empty-string result counts as success. A
 * dialog report, FusilDashboardBlocksReportUC, lists existing links using columns and a query from
 * FusilDashboardBlocksReportDesign, and deletes a link when its Delete cell is clicked.
 */
using System;
using System.Data;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using JalveRio.Helpers;
using JalveRio.Models;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for CreateDashboardBlocksUC.xaml
    /// </summary>
    public partial class CreateDashboardBlocksUC : UserControl
    {
        /// <summary>
        /// Shared by both header panels: MenuItemId and the selected BlockName feed the link
        /// insert, and Block holds the text for a new block name.
        /// </summary>
        private UserAssigningColumnsData _headerData;
        MSGHelper _msgh;
        /// <summary>
        /// Source list of comboBlockName; every item has MstId 0 because the query selects a
        /// constant, so items differ only by Name.
        /// </summary>
        public List<CommonMstData> _blockNameList;

        public CreateDashboardBlocksUC()
        {
            InitializeComponent();
            _headerData = new UserAssigningColumnsData();
            wpBheader.DataContext = _headerData;
            wpheader.DataContext = _headerData;
            GetBlockNameList();
        }
        private void GetBlockNameList()
        {
            List<CommonMstData> blockNameList = new List<CommonMstData>();
            // The aliases Name and MstId match the column names GetCMD reads from each row.
            string query = "select BlockName as Name,0 as MstId From dbo.FusilDBBlocks";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // If the table is null, the combo gets an empty list instead of keeping the old items.
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData commonMst = GetCMD(dt.Rows[i]);
                    blockNameList.Add(commonMst);
                }
            }
            _blockNameList = blockNameList;
            // A new list instance is assigned each time, so calling this again after a block
            // insert replaces the combo items.
            comboBlockName.ItemsSource = _blockNameList;
        }
        private CommonMstData GetCMD(DataRow dr)
        {
            return new CommonMstData(Convert.ToInt64(dr["MstId"]), dr["Name"].ToString());
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Resets the bound header fields, including the new-block text, and then puts the cursor
        /// back in the menu item id box.
        /// </summary>
        private void Clear()
        {
            _headerData.MenuItemId = 0;
            _headerData.BlockName = null;
            _headerData.Block = string.Empty;
            txtMenuItemId.SelectAll();
            txtMenuItemId.Focus();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                // This runs only after FieldsValidation, so BlockName is non-null here. Single
                // quotes in the name are doubled for the T-SQL literal, and the numeric MenuItemId
                // is appended as is.
                string query = "Insert Into dbo.FusilDBBlockMenu(BlockName,MenuItemId) values ('" + _headerData.BlockName.Name.Replace("'", "''") + "'," + _headerData.MenuItemId.ToString() + ")";
                string inserted = new GetDataBaseResultHelper().GetResultFromDB(query);
                // An empty helper result is treated as success; any returned text is shown as a
                // failure and keeps the entered values.
                if (string.IsNullOrEmpty(inserted))
                {
                    _msgh.MessageBox(MessageType.Information, "Menu Added Succesfully.");
                    Clear();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check details.");
                    txtMenuItemId.SelectAll();
                    txtMenuItemId.Focus();
                }
            }
        }

        /// <summary>
        /// Checks run in order: a positive MenuItemId, then a selected block with a name, then a
        /// database check that the pair is not already linked.
        /// </summary>
        private bool FieldsValidation()
        {
            if (_headerData.MenuItemId > 0)
            {
                if (_headerData.BlockName != null && !string.IsNullOrEmpty(_headerData.BlockName.Name))
                {
                    string query = string.Empty,
                    result = string.Empty;
                    // The query returns 1 when a row with this MenuItemId and a BlockName matching
                    // the name through LIKE exists, otherwise 0.
                    query = string.Format(@"if exists(select BlockName From dbo.FusilDBBlockMenu where MenuItemId in ({0}) and BlockName like ('{1}'))
Begin
select 1
end
else
begin
select 0
end", _headerData.MenuItemId, _headerData.BlockName.Name.Replace("'", "''"));
                    result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    // Only a result of exactly "0" passes. An empty result from a failed query
                    // falls through to the "already added" message.
                    if (!string.IsNullOrEmpty(result) && result.Equals("0"))
                    {
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Information, "MenuItemId already added.");
                    txtMenuItemId.SelectAll();
                    txtMenuItemId.Focus();
                    return false;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select block name.");
                    comboBlockName.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter MenuItemId.");
                txtMenuItemId.SelectAll();
                txtMenuItemId.Focus();
            }
            return false;
        }

        private void btnBSave_Click(object sender, RoutedEventArgs e)
        {
            if (_headerData != null && !string.IsNullOrEmpty(_headerData.Block))
            {
                // Returns true when no block with this name was found, so the insert runs only in
                // that case.
                if (CheckBlockExists())
                {
                    string query = "Insert Into dbo.FusilDBBlocks(BlockName) Values ('" + _headerData.Block.Replace("'", "''") + "')";
                    // The block insert goes through ExecuteQueryFromDB, while the link insert uses
                    // GetResultFromDB; both treat an empty string as success.
                    string inserted = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    if (string.IsNullOrEmpty(inserted))
                    {
                        _msgh.MessageBox(MessageType.Information, "New Dashboard Block Created Succesfully.");
                        _headerData.Block = string.Empty;
                        txtBlock.Focus();
                        // Reloads the combo so the new block can be picked for a link right away.
                        GetBlockNameList();
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter Block Name.");
            }
        }

        /// <summary>
        /// Shows the message and returns false only when the database returns "1". An empty or
        /// failed result returns true, so the insert is still attempted.
        /// </summary>
        private bool CheckBlockExists()
        {
            string query = @"if exists(select BlockName From dbo.FusilDBBlocks where BlockName like ('" + _headerData.Block.Replace("'", "''") + @"'))
Begin
select 1
end
else
begin
select 0
end", result = string.Empty;
            result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                _msgh.MessageBox(MessageType.Information, "Dashboard Block Already Exist. \n Please Create Not Exist Block Name.");
                return false;
            }
            return true;
        }

        private void btnAssignedMenu_Click(object sender, RoutedEventArgs e)
        {
            // The id 0 goes both to the report base and to the design; GetQuery does not filter on
            // it, so the report lists every block-menu link.
            int MenuId = 0;
            FusilDashboardBlocksReportDesign dashboardBlocksReportDesign = new FusilDashboardBlocksReportDesign();
            FusilDashboardBlocksReportUC reportUC = new FusilDashboardBlocksReportUC(MenuId, dashboardBlocksReportDesign.ReportDesign(MenuId), false);
            CustomWindow win = new CustomWindow(reportUC, "", "Close", "Dashboard Blocks Report");
            win.Width = 700;
            win.Height = 550;
            // Gives the report a reference to the window that hosts it before the modal dialog
            // opens.
            reportUC.win = win;
            win.ShowDialog();
        }
    }

    public class FusilDashboardBlocksReportUC : DynamicUserReports
    {
        private FusilUserReportData _reportData;

        private CustomContextMenu _contextMenu;
        public DataRow _modifyRow;
        public FI_MessageLib.Default.CustomWindow win;

        /// <summary>
        /// The base class receives the menu id and the design (columns plus query).
        /// ViewReportProcess then loads the report during construction.
        /// </summary>
        public FusilDashboardBlocksReportUC(int menuItemId, FusilUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData)
        {
            this._reportData = reportData;
            this._contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Only clicks in the Delete image column act; clicks in other body columns are ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Delete")
                {
                    DeleteProcess(rowData);
                }
            }
        }

        /// <summary>
        /// A delete needs a positive MenuItemId and a non-empty BlockName, plus user confirmation.
        /// On an empty result, the row is removed from the local data source without running the
        /// query again.
        /// </summary>
        private void DeleteProcess(DataRow rowData)
        {
            int menuItemId = Convert.ToInt32(rowData["MenuItemId"]);
            string blockname = rowData["BlockName"].ToString();
            if (menuItemId > 0 && !string.IsNullOrEmpty(blockname))
            {
                if (_msgh.MessageBox(MessageType.Information, "Are you Sure want to Delete the row?", "Delete", "Cancel"))
                {
                    // The delete matches BlockName with exact equality, while the existence checks
                    // use LIKE.
                    string query = string.Format("Delete from dbo.FusilDBBlockMenu where MenuItemId = {0} and BlockName = '{1}'", menuItemId, blockname.Replace("'", "''"));
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (string.IsNullOrEmpty(result))
                    {
                        _msgh.ToastMessage(MessageType.Information, " Deleted Successfully.");
                        RemoveDataFromBodyDataSource(rowData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Describes the report that FusilDashboardBlocksReportUC shows: no options, four columns, and
    /// the data query.
    /// </summary>
    public struct FusilDashboardBlocksReportDesign
    {
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId),
            };
        }

        private string GetQuery(int menuItemId)
        {
            // The aliases BlockName, MenuName and MenuItemId match the ColumnName values in
            // GetReportColumnsList. MenuName comes from DBO.MenuItemName applied to each id.
            return "select BlockName as BlockName,DBO.MenuItemName(MenuItemId) as MenuName,MenuItemId as MenuItemId From dbo.FusilDBBlockMenu";
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new List<FusilReportColumnsData>();
        }

        /// <summary>
        /// Each Position is read from Count before its Add, so the columns get positions 0 to 3 in
        /// the order added, with Delete first at 0.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Delete",
                Width = 30,
                Caption = "Del",
                ImageName = "Delete",
                DataType = FusilDataTypes.IMAGE.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "BlockName",
                Caption = "Block Name",
                Width = 200,
                DataType = FusilDataTypes.TEXT.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "MenuName",
                Caption = "Menu Name",
                Width = 240,
                DataType = FusilDataTypes.TEXT.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "MenuItemId",
                Caption = "Menu Id",
                Width = 80,
                DataType = FusilDataTypes.TEXT.ToString(),
                Position = reportColumnsList.Count
            });
            return reportColumnsList;
        }
    }
}
