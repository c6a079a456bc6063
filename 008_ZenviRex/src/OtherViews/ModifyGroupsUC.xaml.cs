/*
 * Shows a modal grid of the active group records of one type and lets the user edit, rename, move
 * or deactivate the selected group. The constructor fills the column setup in _configData, builds
 * the grid as this control's content and loads rows with GetMastersList. It opens the window only
 * when at least one row came back. Grid menu clicks come in through MenuItemClick and are routed
 * by button caption to a handler that reads MstId, Name and related fields from the current row.
 * Each handler writes to the database with a SQL batch that also records the MstId in UpdatedMst,
 * then patches the in-memory row so the grid shows the change without a reload.
 */
using CalroVio;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ZenviRex.Views;

namespace ZenviRex.OtherViews
{
    public class ModifyGroupsUC : IMstInterfaces
    {
        /// <summary>
        /// Column and header setup shared by the designer, the Loaded focus step and every GetBFD
        /// lookup for the MstGroups tab.
        /// </summary>
        public FMstFeaturesData _configData;
        LandevelMstDesigner _dh;
        /// <summary>
        /// Type of the masters being managed; it scopes the loading query, the duplicate-name check
        /// and the child count.
        /// </summary>
        private int _typeId;
        private CustomWindow win;
        private FIMstDevExpHelper _dexph;
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        public ModifyGroupsUC(int typeId, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            this._fmData = fmData;
            // Order matters here: the system columns must be in _configData before Design builds
            // the grid from them, and the grid must exist before GetMastersList assigns its data.
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            _typeId = typeId;
            new ModifyGroupDesign(this).GetSystemDefinedColumns(_configData);
            Design();
            // Subscribed before ShowDialog below, so the handler is in place when the window first
            // shows this content.
            this.Loaded += ModifyMastersUC_Loaded;
            // The type id goes in as the menuItemId argument, which the query uses as the TypeId
            // filter.
            if (GetMastersList(typeId, _configData))
            {
                win = new CustomWindow(this, "", "Close", "Modify Groups");
                // Caps the dialog at 200 units less than the usable screen height, while
                // SizeToContent lets it shrink to fit the grid.
                win.MaxHeight = System.Windows.SystemParameters.WorkArea.Height - 200;
                win.SizeToContent = SizeToContent.WidthAndHeight;
                // ShowDialog blocks, so the constructor does not return until the user closes the
                // window, and every menu action runs inside that call.
                win.ShowDialog();
            }
            else
            {
                FI_MessageLib.Helper.MSGHelper msg = new MSGHelper();
                msg.MessageBox(MessageType.Message, "There is no Groups!");
            }
        }
        public override object MenuItemClick(object sender, object gridControl)
        {
            return MenuItemClicksProcess(sender, gridControl);
        }
        private object MenuItemClicksProcess(object sender, object gridControl)
        {
            if (sender != null)
            {
                CustomBarButtonItem barItem = sender as CustomBarButtonItem;
                if (barItem != null)
                {
                    string navOption = barItem.Content as string;
                    if (navOption != null)
                    {
                        // Captions are matched exactly and case-sensitively; any other caption
                        // falls through and nothing happens. Every path returns null.
                        switch (navOption)
                        {
                            case "Edit":
                                EditGroupProcess(sender, gridControl);
                                break;
                            case "Rename":
                                MstRenameProcess(sender, gridControl);
                                break;
                            case "Move":
                                MstMoveProcess(sender, gridControl);
                                break;
                            case "Inactive":
                                MstInactiveProcess(sender, gridControl);
                                break;
                        }
                    }
                }
            }
            return null;
        }
        private void EditGroupProcess(object sender, object gridControl)
        {
            var row = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (row != null && row.ItemArray != null)
            {
                string name = string.Empty;
                string code = string.Empty;
                string description = string.Empty;
                long mstId = 0;
                long parentId = 0;
                // Each field is read only when its column exists, otherwise it keeps its default.
                // A DBNull value gives an empty string from ToString, and TryParse then leaves the
                // id at 0.
                if (row.Table.Columns.Contains(FMstCols.Name.ToString()))
                {
                    name = row[FMstCols.Name.ToString()].ToString();
                }
                if (row.Table.Columns.Contains("MstId"))
                {
                    long.TryParse(row["MstId"].ToString(), out mstId);
                }
                if (row.Table.Columns.Contains("ParentId"))
                {
                    long.TryParse(row["ParentId"].ToString(), out parentId);
                }
                if (row.Table.Columns.Contains(FMstCols.Code.ToString()))
                {
                    code = row[FMstCols.Code.ToString()].ToString();
                }
                if (row.Table.Columns.Contains(FMstCols.Description.ToString()))
                {
                    description = row[FMstCols.Description.ToString()].ToString();
                }
                // OKClicked is read right after the editor is constructed, and the editor is
                // disposed when the using block ends, whatever the user chose.
                using (GroupMasterUpdationUC gu = new GroupMasterUpdationUC(_typeId, mstId, name, parentId, code, description, _fmData))
                {
                    if (gu._win.OKClicked)
                    {
                        // The edited values are copied straight back into the grid row. Unlike
                        // rename and move, no RefreshBodyDataSource call follows.
                        row[FMstCols.Name.ToString()] = gu._configData._headerData.GetStringTValue(FMstCols.Name.ToString());
                        CommonMstData gCMDT = gu._configData._headerData.GetCMDTValue(FMstCols.Group.ToString());
                        row["ParentId"] = gCMDT.Id;
                        row["GroupName"] = gCMDT.Name;
                        row[FMstCols.Code.ToString()] = gu._configData._headerData.GetStringTValue(FMstCols.Code.ToString());
                        row[FMstCols.Description.ToString()] = gu._configData._headerData.GetStringTValue(FMstCols.Description.ToString());
                    }
                }
            }
        }
        private void MstRenameProcess(object sender, object gridControl)
        {
            var row = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (row != null && row.ItemArray != null)
            {
                string name = string.Empty;
                long mstId = 0;
                if (row.Table.Columns.Contains(FMstCols.Name.ToString()))
                {
                    name = row[FMstCols.Name.ToString()].ToString();
                }
                if (row.Table.Columns.Contains("MstId"))
                {
                    long.TryParse(row["MstId"].ToString(), out mstId);
                }
                // RenameProcess returns an empty string on every failure or cancel, so the row
                // changes only when a real new name comes back.
                string newName = RenameProcess(mstId, name);
                if (!string.IsNullOrEmpty(newName))
                {
                    // The body data source is fetched first, then the row is changed, then the
                    // grid is refreshed from that data source.
                    MstBFD fbfd = _dexph.GetBFD(Convert.ToString(FTabs.MstGroups), _configData);
                    row[FMstCols.Name.ToString()] = newName;
                    _dexph.RefreshBodyDataSource(fbfd);
                }
            }
        }
        private string RenameProcess(long mstId, string name)
        {
            // A zero id means MstId was missing or not a number, so no dialog opens and the empty
            // result leaves the row alone.
            if (mstId > 0)
            {
                RenameMastersUC rnm = new RenameMastersUC(name);
                if (rnm._win.OKClicked)
                {
                    FIMstCommonHelper mch = new FIMstCommonHelper();
                    // If another master of this type already has the new name, nothing is updated
                    // and the empty result tells the caller to leave the row as it is.
                    if (!mch.DuplicateMasterExists(rnm._configData._headerData.GetStringTValue("NewName"), this._typeId))
                    {
                        if (MasterRename(mstId, rnm._configData._headerData.GetStringTValue("NewName")))
                        {
                            return rnm._configData._headerData.GetStringTValue("NewName");
                        }
                    }
                }
            }
            return string.Empty;
        }
        public bool MasterRename(long mstId, string newName)
        {
            // Single quotes are doubled so the name stays inside the SQL literal, for example
            // O'Neil becomes O''Neil; a null name is stored as empty.
            string query = "Update dbo.Mst Set Name='" + (newName ?? string.Empty).Replace("'", "''") + "' Where MstId= " + mstId.ToString();
            // Deleting and then inserting the id means this batch leaves exactly one UpdatedMst
            // row for the master, whether or not one was there before.
            query = query + " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = " + mstId.ToString() + " Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values(" + mstId.ToString() + ") ";

            BelveLin.Helpers.GetDataBaseResultHelper daResultHelper = new BelveLin.Helpers.GetDataBaseResultHelper();
            // A null or empty result from ExecuteQueryFromDB counts as success; any returned text
            // counts as failure.
            if (String.IsNullOrEmpty(daResultHelper.ExecuteQueryFromDB(query)))
            {
                return true;
            }
            return false;
        }
        private void MstMoveProcess(object sender, object gridControl)
        {
            var row = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (row != null && row.ItemArray != null)
            {
                string name = string.Empty;
                long mstId = 0;
                long parentId = 0;
                if (row.Table.Columns.Contains(FMstCols.Name.ToString()))
                {
                    name = row[FMstCols.Name.ToString()].ToString();
                }
                if (row.Table.Columns.Contains("MstId"))
                {
                    long.TryParse(row["MstId"].ToString(), out mstId);
                }
                if (row.Table.Columns.Contains("ParentId"))
                {
                    long.TryParse(row["ParentId"].ToString(), out parentId);
                }
                MoveProcess(mstId, name, parentId, row);
            }
        }
        private void MoveProcess(long mstId, string name, long parentId, DataRow dr)
        {
            if (mstId > 0)
            {
                MoveMastersUC moveUC = new MoveMastersUC(mstId, parentId, this._typeId, name, 1);
                if (moveUC._win.OKClicked)
                {
                    // The new parent is the Id of the Group value chosen in the move dialog, and
                    // the row is touched only if the database update succeeds.
                    if (MoveMasters(mstId, moveUC._configData._headerData.GetCMDTValue(FMstCols.Group.ToString()).Id))
                    {
                        CommonMstData pcmdt = moveUC._configData._headerData.GetCMDTValue(FMstCols.Group.ToString());
                        // A positive parent id updates the group columns and refreshes the grid.
                        // An id of zero or less clears GroupName and sets ParentId to 0 with no
                        // refresh.
                        if (pcmdt.Id > 0)
                        {
                            dr["GroupName"] = pcmdt.Name;
                            dr["ParentId"] = pcmdt.Id;
                            MstBFD fbfd = _dexph.GetBFD(Convert.ToString(FTabs.MstGroups), _configData);
                            _dexph.RefreshBodyDataSource(fbfd);
                        }
                        else
                        {
                            dr["GroupName"] = string.Empty;
                            dr["ParentId"] = 0;
                        }
                    }
                }
            }
        }
        public bool MoveMasters(long mstId, long newParentId)
        {
            // The parent id is written inside quotes as text, and the same UpdatedMst
            // delete-then-insert follows as in MasterRename.
            string query = "Update dbo.Mst Set ParentId='" + newParentId.ToString() + "' Where MstId= " + mstId.ToString();
            query = query + " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = " + mstId.ToString() + " Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values(" + mstId.ToString() + ") ";

            BelveLin.Helpers.GetDataBaseResultHelper daResultHelper = new BelveLin.Helpers.GetDataBaseResultHelper();
            if (String.IsNullOrEmpty(daResultHelper.ExecuteQueryFromDB(query)))
            {
                return true;
            }
            return false;
        }
        private void MstInactiveProcess(object sender, object gridControl)
        {
            var row = _dexph.GetCurrentItemOfGridControl(gridControl);
            if (row != null && row.ItemArray != null)
            {
                string name = string.Empty;
                long mstId = 0;
                if (row.Table.Columns.Contains(FMstCols.Name.ToString()))
                {
                    name = row[FMstCols.Name.ToString()].ToString();
                }
                if (row.Table.Columns.Contains("MstId"))
                {
                    long.TryParse(row["MstId"].ToString(), out mstId);
                }
                if (InactiveProcess(mstId, name))
                {
                    MstBFD fbfd = _dexph.GetBFD(Convert.ToString(FTabs.MstGroups), _configData);
                    // The deactivated group is dropped from the grid's table, because the loading
                    // query only lists rows with Inactive=0.
                    row.Table.Rows.Remove(row);
                    _dexph.RefreshBodyDataSource(fbfd);
                }
            }
        }
        private bool InactiveProcess(long mstId, string name)
        {
            if (mstId > 0)
            {
                // The child check comes first, and the confirmation question is asked only when
                // the group has no children. Declining the question returns false and leaves the
                // row.
                if (CheckGroupChildrenCount(mstId))
                {
                    FI_MessageLib.Helper.MSGHelper msg = new MSGHelper();
                    if (msg.MessageBox(MessageType.Message, "Are you sure Inactive the Group?", true))
                    {
                        string query = "Update dbo.mst Set Inactive=1 where Mstid in (" + mstId.ToString() + ")";
                        query = query + " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = " + mstId.ToString() + " Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values(" + mstId.ToString() + ") ";

                        BelveLin.Helpers.GetDataBaseResultHelper daResultHelper = new BelveLin.Helpers.GetDataBaseResultHelper();
                        if (String.IsNullOrEmpty(daResultHelper.ExecuteQueryFromDB(query)))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        private bool CheckGroupChildrenCount(long id)
        {
            // Counts child masters of this type under the given parent, including inactive ones,
            // since the query has no Inactive filter. ISNULL makes sure a number comes back.
            string query = "Select ISNULL(Count(MstId),0) as ChildCount from dbo.Mst Where TypeId=" + this._typeId.ToString() + " and ParentId =" + id.ToString();
            BelveLin.Helpers.GetDataBaseResultHelper daResultHelper = new BelveLin.Helpers.GetDataBaseResultHelper();
            string result = daResultHelper.GetResultFromDB(query);
            // Only the exact text "0" allows deactivation. A result of "3", or a null or empty
            // result, shows the warning and returns false.
            if (!String.IsNullOrEmpty(result) && result.Equals("0"))
            {
                return true;
            }
            else
            {
                FI_MessageLib.Helper.MSGHelper msg = new MSGHelper();
                msg.MessageBox(MessageType.Message, "Do not Inactive the Group, Because Child Masters are there");
            }
            return false;
        }
        private void ModifyMastersUC_Loaded(object sender, RoutedEventArgs e)
        {
            LandevelMstDesignerHelper dh = new LandevelMstDesignerHelper();
            // Once the control is loaded, focus goes to the first control listed in the header
            // column setup.
            dh.FirstControlFocus(this._configData.HeaderColsList.ToArray());
        }
        private void Design()
        {
            var gridControl = _dh.MstDesignProcess(this._configData);
            // The 15-unit top margin separates the grid from the top of the window.
            gridControl.Margin = new Thickness(0, 15, 0, 0);
            this.Content = gridControl;
        }
        private bool GetMastersList(int menuItemId, FMstFeaturesData configData)
        {
            // Loads only rows with GroupId=1 and Inactive=0 for the type, ordered by parent group
            // name and then by name. dbo.MstName supplies the parent's name as GroupName, and the
            // aliases match the column names the menu handlers read and write.
            string query = " Select " +
              " m.MstId as MstId,m.Name as Name,m.ParentId as ParentId, dbo.MstName(m.ParentId) as GroupName,Code,Description   " +
              " From Mst m  " + Environment.NewLine +
              " Where m.TypeId In(" + menuItemId.ToString() + ")  " + Environment.NewLine +
               " and GroupId=1 and Inactive=0 " + Environment.NewLine +
              " Order By dbo.MstName(m.ParentId), m.Name";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null table or one with no rows returns false, so the constructor shows its message
            // instead of opening the window.
            if (dt != null && dt.Rows.Count > 0)
            {
                MstBFD fbfd = _dexph.GetBFD(Convert.ToString(FTabs.MstGroups), configData);
                _dexph.AssignMstDataTableGridControl(fbfd, dt);
                return true;
            }
            return false;
        }
    }
}
