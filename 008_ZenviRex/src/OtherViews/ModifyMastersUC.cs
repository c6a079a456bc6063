using BelveLin.Helpers;
using BranoVo.Classes.CommonHelpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MasterConfiguration;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using ZenviRex.Views;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// Base of every master screen. The screen first shows the list of its masters (name search,
    /// Find, All and Clear above a grid whose rows can be edited or made inactive from their
    /// context menu); creating or editing a master shows the master's own form (baseMstUC) in its
    /// place. The master window calls it through IFMst and IFMstImport; screens override the
    /// steps they change.
    /// </summary>
    public class ModifyMastersUC : FBaseMaster, IFMst, IFMstImport, IMstConfig
    {
        /// <summary>
        /// Prefixes of the header (H...) and body (B...) section addresses.
        /// </summary>
        public enum HDTabs
        {
            H,
            B
        }

        /// <summary>
        /// The create/edit form of the screen's master type.
        /// </summary>
        public FIBaseMstUC baseMstUC;
        public LandevelMstDesigner _dh;
        public LandevelMstDesignerHelper _fdh = new LandevelMstDesignerHelper();
        public FIMstDevExpHelper _dexph = new FIMstDevExpHelper();
        public MSGHelper _msgh = new MSGHelper();
        public FMstViewModel _viewModel = new FMstViewModel();
        public FMstValidationHelper _valHel = new FMstValidationHelper();
        /// <summary>
        /// The order of the masters list (SQL over the alias m of dbo.Mst); a screen may set its
        /// own, e.g. by the number in the name.
        /// </summary>
        public string OrderBy { get; set; } = "m.Name";
        private readonly LandevelMenuItemData _fmData;
        private DataTable _mastersList;

        public ModifyMastersUC(LandevelMenuItemData fmData, bool systemDesign = true)
        {
            _fmData = fmData ?? new LandevelMenuItemData();
            MenuItemId = _fmData.MenuItemId;
            // The masters' menu items carry their master type's id.
            MasterTypeId = _fmData.MenuItemId;
            MasterName = _fmData.MenuItemName;
            _dh = new LandevelMstDesigner(this);
            this.Loaded += ModifyMastersUC_Loaded1;
        }

        #region Properties
        public LandevelMenuItemData FMData
        {
            get { return _fmData; }
        }

        public int MenuItemId { get; set; }
        public int MasterTypeId { get; set; }
        public string MasterName { get; set; }

        /// <summary>
        /// The configuration of the form shown in a header popup: the master's form.
        /// </summary>
        public FMstFeaturesData headerpropConfigData
        {
            get { return baseMstUC != null ? baseMstUC._configData : null; }
        }
        #endregion

        #region Events
        /// <summary>
        /// When the list is shown, focus goes to its first control and the masters are listed.
        /// </summary>
        public virtual void ModifyMastersUC_Loaded1(object sender, RoutedEventArgs e)
        {
            if (IsListShown)
            {
                LoadMastersList();
                _fdh.FirstControlFocus(_configData.HeaderColsList.ToArray());
            }
        }

        /// <summary>
        /// Called when the master's form has been laid out and shown: focus goes to its first
        /// control.
        /// </summary>
        public virtual void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            _fdh.FirstControlFocus(configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// Called after a master was picked in a header popup of the form.
        /// </summary>
        public virtual void HeaderPopupOtherFunctionality(long mstId, string address)
        {
        }

        /// <summary>
        /// The list's Find, All and Clear buttons.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && IsListShown && configData == _configData)
            {
                if (columnData.ColumnName == FMstCols.All.ToString())
                {
                    _configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), string.Empty);
                    LoadMastersList();
                }
                else if (columnData.ColumnName == FMstCols.Find.ToString())
                {
                    LoadMastersList();
                }
                else if (columnData.ColumnName == FMstCols.Clear.ToString())
                {
                    _configData._headerData.AssignKeyValue(FMstCols.Name.ToString(), string.Empty);
                    ShowMastersList(null);
                }
            }
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// The list's context menu: Edit opens the master's form filled with its values,
        /// Inactive makes the master inactive after a confirmation.
        /// </summary>
        public override object MenuItemClick(object sender, object gridControl)
        {
            CustomBarButtonItem barItem = sender as CustomBarButtonItem;
            string navOption = barItem == null ? null : barItem.Content as string;
            DataRow row = _dexph.GetCurrentItemOfGridControl(gridControl);
            long mstId = 0;
            if (row != null && row.Table.Columns.Contains("MstId"))
            {
                long.TryParse(row["MstId"].ToString(), out mstId);
            }
            if (mstId > 0)
            {
                switch (navOption)
                {
                    case "Edit":
                        EditMaster(mstId);
                        break;
                    case "Inactive":
                        if (_msgh.MessageBox(MessageType.Message, "Are you sure Inactive the Master?", true) && InactiveMaster(mstId))
                        {
                            row.Table.Rows.Remove(row);
                        }
                        break;
                }
            }
            return null;
        }
        #endregion

        #region IFMst
        /// <summary>
        /// Validates the form, takes a new master id and runs the insert script of the form's
        /// values; 1 when the master was saved.
        /// </summary>
        public virtual int SaveMaster()
        {
            if (baseMstUC == null || !ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
            {
                return 0;
            }
            long mstId = new MstListHelper().GetMasterId();
            if (mstId <= 0)
            {
                return 0;
            }
            string query = _viewModel.GetMstSaveQuery(mstId, baseMstUC._configData, MasterTypeId);
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Information, "Master Created Successfully.");
                ClearMasterProcess();
                return 1;
            }
            _msgh.MessageBox(MessageType.Information, "Master creation failed.");
            return 0;
        }

        /// <summary>
        /// Fills the form with the values of the master and shows it for editing.
        /// </summary>
        public virtual int EditMaster(long mstId)
        {
            if (baseMstUC == null || mstId <= 0)
            {
                return 0;
            }
            this.Content = baseMstUC.Design();
            baseMstUC.createlabel.Text = "Edit Master";
            _fdh.HeaderClearProcess(baseMstUC._configData);
            _fdh.BodyClearProcess(baseMstUC._configData);
            new MstEditProcessHelper().MstEditProcess(mstId, baseMstUC._configData, this);
            baseMstUC._configData._editMstDetails._EditMstId = mstId;
            return 1;
        }

        /// <summary>
        /// Validates the form and runs the update script of the master being edited; 1 when it was
        /// updated.
        /// </summary>
        public virtual int UpdateMaster()
        {
            if (baseMstUC == null)
            {
                return 0;
            }
            long mstId = baseMstUC._configData._editMstDetails._EditMstId;
            if (mstId <= 0 || !ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
            {
                return 0;
            }
            string query = _viewModel.GetMstUpdateQuery(mstId, baseMstUC._configData, MasterTypeId);
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Information, "Master Updated Successfully.");
                ClearMasterProcess();
                return 1;
            }
            _msgh.MessageBox(MessageType.Information, "Master updation failed.");
            return 0;
        }

        /// <summary>
        /// The form's required header fields and its body rows.
        /// </summary>
        public virtual bool ValidateMaster(FMstFeaturesData configData, FMstDynamicData headerData)
        {
            FMstValidationHelper vh = new FMstValidationHelper();
            return vh.HeaderValidation(configData, headerData) && vh.BodyValidation(configData);
        }

        /// <summary>
        /// Opens the configuration screen of the master's form, which saves its layout for the
        /// user's role; false when the screen has no form.
        /// </summary>
        public virtual bool SaveConfiguration()
        {
            if (baseMstUC == null)
            {
                return false;
            }
            new FIMstConfigHelper().ConfigurationProcess(_fmData, MasterTypeId, baseMstUC._configData, this);
            return true;
        }

        public virtual void Refresh()
        {
            ClearAllControls();
            if (IsListShown)
            {
                LoadMastersList();
            }
        }

        public void ClearAllControls()
        {
            ClearMasterProcess();
        }

        /// <summary>
        /// Empties the form for the next master.
        /// </summary>
        public void ClearMasterProcess()
        {
            if (baseMstUC != null)
            {
                _fdh.HeaderClearProcess(baseMstUC._configData);
                _fdh.BodyClearProcess(baseMstUC._configData);
                baseMstUC.createlabel.Text = "Create Master";
                _fdh.FirstControlFocus(baseMstUC._configData.HeaderColsList.ToArray());
            }
        }

        public void ShowInactiveMasters()
        {
            new InactiveMasterHelper().ShowInactiveProcess(MasterTypeId);
        }

        /// <summary>
        /// The Create Group form of the type (GroupMasterCreationDesign) in a window; a group that
        /// was saved is added to the Group combo of the master's form.
        /// </summary>
        public void CreateGroup()
        {
            FMstFeaturesData groupConfig = new GroupMasterCreationDesign().GetSystemDefinedColumns(new FMstFeaturesData(0), MasterTypeId);
            IMstInterfaces groupForm = new IMstInterfaces();
            groupForm.Content = new LandevelMstDesigner(groupForm).MstDesignProcess(groupConfig);
            GroupCreationHelper groupHelper = new GroupCreationHelper();
            CustomWindow win = new CustomWindow(groupForm, "Save", "Cancel", "Create Group");
            win.SizeToContent = SizeToContent.WidthAndHeight;
            win._ButtonOkClickEvent += (sender, e) =>
            {
                if (groupHelper.SaveGroupProcess(groupConfig, MasterTypeId))
                {
                    win.OKClicked = true;
                    win.Close();
                }
            };
            win.ShowDialog();
            if (win.OKClicked && baseMstUC != null)
            {
                groupHelper.AssignDataToCombo(baseMstUC._configData, groupHelper._createdGroup);
            }
        }

        /// <summary>
        /// Shows the empty form for a new master.
        /// </summary>
        public virtual void CreateMaster()
        {
            if (baseMstUC != null)
            {
                if (IsListShown)
                {
                    this.Content = baseMstUC.Design();
                }
                ClearMasterProcess();
            }
        }

        /// <summary>
        /// Shows the list of masters again.
        /// </summary>
        public void ModifyMaster()
        {
            this.Content = _dh.MstDesignProcess(_configData);
            LoadMastersList();
        }

        /// <summary>
        /// The groups of the type, to edit, rename, move or make inactive.
        /// </summary>
        public void ModifyGroup()
        {
            using (new ModifyGroupsUC(MasterTypeId, _fmData)) { }
        }

        /// <summary>
        /// The masters of the type as a tree.
        /// </summary>
        public void TreeViewMaster()
        {
            new MastersTreeViewProcess().TreeViewProcess(MasterTypeId);
        }

        /// <summary>
        /// Shows the save button only to a user who may save on this menu item.
        /// </summary>
        public void SaveButtonVisibilityProcess(LandevelMenuItemData fmData)
        {
            if (fmData != null && baseMstUC != null)
            {
                object saveControl = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), FMstCols.Save.ToString());
                UIElement element = saveControl as UIElement;
                if (element != null)
                {
                    element.Visibility = fmData.CanSave > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region IMstConfig
        public virtual FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return baseMstUC != null ? baseMstUC._configData : new FMstFeaturesData(0);
        }

        public virtual FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return GetMstConfigBtnClick(sender);
        }

        public virtual FMstFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new FMstFeaturesData(0);
        }
        #endregion

        #region IFMstImport
        /// <summary>
        /// The window of the import buttons, which call back this screen's import steps.
        /// </summary>
        public virtual int ImportMaster()
        {
            using (new LandevelMstImportWindowUC(this)) { }
            return 1;
        }

        /// <summary>
        /// The sample file of the form's first section: one sheet named after it, headed by the
        /// names of its columns, which the import (BrowseAndImport) matches by sheet and name.
        /// </summary>
        public virtual int GSF()
        {
            if (baseMstUC == null || baseMstUC._configData.HfdList.Count == 0)
            {
                return 0;
            }
            MstHFD hfd = baseMstUC._configData.HfdList[0];
            string sheetName = string.IsNullOrEmpty(hfd.TabItemName) ? hfd.address : hfd.TabItemName;
            System.Collections.Generic.List<string> columnNames = baseMstUC._configData.HeaderColsList.Where(x => x.Address == hfd.address).Select(x => x.ColumnName).Distinct().ToList();
            new MstGenerateSampleFileHelper().GenerateSampleFileByColumnNamesList(columnNames, sheetName, sheetName);
            return 1;
        }

        /// <summary>
        /// Imports the sheets of a chosen workbook into the tables the form's columns map to.
        /// </summary>
        public virtual int BrowseAndImport(Window win)
        {
            if (baseMstUC == null)
            {
                return 0;
            }
            new NewImportProcess().ImportExcelToDataBase(baseMstUC._configData);
            return 1;
        }

        /// <summary>
        /// Reads the sheet of a chosen workbook that is named after the form's groups tab ("A")
        /// into that tab's grid, whose groups ImportGroupsSaveTransaction then saves.
        /// </summary>
        public virtual int BrowseAndGroupsImport(Window win)
        {
            MstBFD bfd = baseMstUC == null ? new MstBFD() : baseMstUC._configData.BfdList.FirstOrDefault(x => x.address == FTabs.A.ToString());
            if (bfd.address != FTabs.A.ToString())
            {
                return 0;
            }
            FMstBrowseAndImportProcessHelper excel = new FMstBrowseAndImportProcessHelper();
            string fileName = excel.OpenDialogBox();
            if (string.IsNullOrEmpty(fileName))
            {
                return 0;
            }
            _dexph.AssignMstDataTableGridControl(bfd, excel.ReadExcelFile(GetSheetName(bfd), fileName));
            return 1;
        }

        /// <summary>
        /// Saves the masters of the form's import section.
        /// </summary>
        public virtual int ImportSaveTransaction()
        {
            if (baseMstUC != null && new LandevelMstImportQueryHelper().ImportSaveProcess(this, 0, baseMstUC._configData, MasterTypeId))
            {
                return 1;
            }
            return 0;
        }

        public virtual int ImportGroupsSaveTransaction()
        {
            if (baseMstUC != null && new LandevelMstImportQueryHelper().MstImportGroupsSaveProcess(this, 1, baseMstUC._configData, MasterTypeId))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The sample file of the advanced import: one sheet for each tab of the form (the groups
        /// tab "A", the header tabs "H..." and the body tabs "B..."), named after the tab and
        /// headed by the names of its columns, as AdvMastersImportProcess reads them.
        /// </summary>
        public virtual int AdvGSF()
        {
            if (baseMstUC == null || baseMstUC._configData.BfdList.Count == 0)
            {
                return 0;
            }
            List<MstBFD> tabs = baseMstUC._configData.BfdList;
            new GenerateSampleFile().GenerateSampleFileBySheets(MasterName, tabs.Select(x => GetSheetName(x)).ToList(), tabs.Select(x => x.bodyColsList.Select(y => y.ColumnName).ToList()).ToList());
            return 1;
        }

        public virtual int AdvMastersImportProcess(Window win)
        {
            if (baseMstUC != null && new LandevelMstImportQueryHelper().AdvanceImportSaveProcess(baseMstUC._configData, MasterTypeId))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The active masters of the type in a workbook laid out as the masters import file
        /// (sheet "Masters": Name, Type, Group, Code, Description).
        /// </summary>
        public virtual int ExportMaster()
        {
            DataTable list = GetMastersList();
            if (list == null || list.Rows.Count == 0)
            {
                return 0;
            }
            MstTypeWithGroupListData type = new MstTypeWithGroupListData { Id = MasterTypeId, Name = MasterName };
            List<ImportMastersData> masters = list.Rows.Cast<DataRow>().Select(x => new ImportMastersData
            {
                Name = x["Name"].ToString(),
                Type = type,
                Group = new CommonMstData(Convert.ToInt64(x["ParentId"]), x["GroupName"].ToString()),
                Code = x["Code"].ToString(),
                Description = x["Description"].ToString()
            }).ToList();
            new GenerateSampleFile().GenerateMastersFile(masters, MasterName);
            return 1;
        }

        private static string GetSheetName(MstBFD bfd)
        {
            return string.IsNullOrEmpty(bfd.TabName) ? bfd.address : bfd.TabName;
        }
        #endregion

        #region Masters list
        private bool IsListShown
        {
            get { return _configData.BfdList.Count > 0 && (this.Content == null || !(baseMstUC != null && this.Content is CustomGrid && ((CustomGrid)this.Content).Children.Contains(baseMstUC.createlabel))); }
        }

        /// <summary>
        /// Reads the active masters of the type and shows those whose name holds the searched
        /// text.
        /// </summary>
        private void LoadMastersList()
        {
            if (_configData.BfdList.Count == 0)
            {
                return;
            }
            DataTable list = GetMastersList();
            if (list != null)
            {
                _mastersList = list;
            }
            ShowMastersList(_mastersList);
        }

        /// <summary>
        /// The active masters of the type, in the list's order; null, after showing the error,
        /// when they can't be read.
        /// </summary>
        private DataTable GetMastersList()
        {
            string query = " Select m.MstId as MstId, m.Name as Name, m.ParentId as ParentId, dbo.MstName(m.ParentId) as GroupName, m.Code as Code, m.Description as Description " +
                " From dbo.Mst m Where m.TypeId = @TypeId and m.GroupId = 0 and m.Inactive = 0 Order By " + OrderBy;
            DataTable list = new DataTable();
            return MstParameterQueryHelper.Run(query, command =>
            {
                command.Parameters.Add("@TypeId", SqlDbType.Int).Value = MasterTypeId;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(list);
                }
            }) ? list : null;
        }

        private void ShowMastersList(DataTable list)
        {
            MstBFD bfd = _configData.BfdList[0];
            string search = _configData._headerData.GetStringTValue(FMstCols.Name.ToString());
            DataTable shown = list;
            if (list != null && !string.IsNullOrEmpty(search))
            {
                shown = list.Clone();
                foreach (DataRow dr in list.Rows.Cast<DataRow>().Where(x => x["Name"].ToString().IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    shown.ImportRow(dr);
                }
            }
            _dexph.AssignMstDataTableGridControl(bfd, shown ?? new DataTable());
        }

        /// <summary>
        /// Marks the master inactive and records it among the updated masters.
        /// </summary>
        private bool InactiveMaster(long mstId)
        {
            string query = "Update dbo.Mst Set Inactive=1 where MstId = @MstId" +
                " delete from dbo." + FMstTables.UpdatedMst.ToString() + " where MstId = @MstId" +
                " Insert into dbo." + FMstTables.UpdatedMst.ToString() + " Values(@MstId) ";
            return MstParameterQueryHelper.Run(query, command =>
            {
                command.Parameters.Add("@MstId", SqlDbType.BigInt).Value = mstId;
                command.ExecuteNonQuery();
            });
        }

        #endregion
    }
}
