/*
 * Builds a dialog for creating or editing an account group. The constructor copies the given
 * record into a bound PartyMstData, fills the Type and Group combos, then opens a modal
 * CustomWindow; once the window is confirmed, it validates and saves. Because ShowDialog blocks,
 * the whole create or edit cycle, database call included, finishes before the constructor returns,
 * and callers can read the outcome from isSaveOrUpdate. Choosing a type rebuilds the shared
 * _groupList from the tree items. Save and update send the record as XML to one stored procedure
 * and differ in the transaction name and in how the result is read.
 */
using TeltaZa.ControlFactory;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
using System.Xml.Linq;
using BelveLin.Helpers;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// Interaction logic for GroupUCForAccountsMaster.xaml
    /// </summary>
    public partial class GroupUCForAccountsMaster : UserControl
    {
        #region -- Variable Declarations --                
        /// <summary>
        /// Modal host created in CustomWindowCallingProcess; the key handlers close it with
        /// OKClicked set, which that method checks after ShowDialog returns.
        /// </summary>
        public CustomWindow win;
        /// <summary>
        /// Becomes true only after the database reports success for a save or update; nothing here
        /// resets it.
        /// </summary>
        public bool isSaveOrUpdate;

        /// <summary>
        /// The record being created or edited; bound to wpMaster, so the form fields read and write
        /// it. Its BaseData.Group is replaced by entries taken from _groupList.
        /// </summary>
        public PartyMstData _partyMstData = new PartyMstData();
        /// <summary>
        /// Tree items supplied by the caller; selectionChangedHittingProcess filters them to build
        /// the group choices.
        /// </summary>
        List<AccountMstTreeViewItem> accountMstTreeViewItemList = new List<AccountMstTreeViewItem>();

        List<MstTypeAccountsData> _typeList;
        /// <summary>
        /// Backing list of comboGroup, cleared and refilled in place on each type change, so the
        /// same instance is kept for the control's lifetime.
        /// </summary>
        List<MstType> _groupList = new List<MstType>();

        /// <summary>
        /// When true, fields are copied from the given record, the Type and Group combos are
        /// locked, and the Update transaction is used.
        /// </summary>
        bool _editMode = false;
        /// <summary>
        /// Set by a Ctrl press and cleared on the next key release, so Ctrl+S confirms only if S is
        /// released while the flag is still set.
        /// </summary>
        bool IsCtrlKeyDown = false;

        ConfigurationHelper ch = new ConfigurationHelper();
        DataConnHelper dch = new DataConnHelper();
        MSGHelper msh = new MSGHelper();
        #endregion

        /// <summary>
        /// CustomWindowCallingProcess runs last because ShowDialog blocks; the whole dialog,
        /// including saving, completes inside this constructor.
        /// </summary>
        public GroupUCForAccountsMaster(List<AccountMstTreeViewItem> accountMasterList, List<MstTypeAccountsData> typeList, MstTypeAccountsData type, bool editMode, PartyMstData partyData, AccountMstTreeViewItem selectedParentItem)
        {
            InitializeComponent();

            // Hit [TreeViewItem] collection list to global Collection Variable.
            accountMstTreeViewItemList = accountMasterList;

            // Assigning [Type] List from View Model.
            _typeList = typeList;

            _editMode = editMode;

            // Bind PartyMstData to wpMaster DataContext Property.
            comboType.ItemsSource = _typeList;
            // Bound before any type is chosen so the combo holds the list instance that later type
            // changes refill.
            comboGroup.ItemsSource = _groupList;
            wpMaster.DataContext = _partyMstData;

            comboType.SelectionChanged += comboType_SelectionChanged;
            Loaded += GroupUCForAccountsMaster_Loaded;
            KeyDown += GroupUCForAccountsMaster_KeyDown;
            KeyUp += GroupUCForAccountsMaster_KeyUp;

            // Common Method to Load Master Data From Existing to MainGridPanel for Editting
            CommonMstDataAddingProcess(type, partyData, accountMstTreeViewItemList, selectedParentItem);

            // Load Logic and Call Custom Window.
            CustomWindowCallingProcess();
        }

        #region -- UserControl OnLoaded Event --     
        /// <summary>
        /// Puts the caret in the name box when the control first appears in the dialog.
        /// </summary>
        private void GroupUCForAccountsMaster_Loaded(object sender, RoutedEventArgs e)
        {
            txtName.Focus();
        }
        #endregion

        #region -- Common Master Data Adding Process --
        /// <summary>
        /// Prepares _partyMstData before the dialog opens. GroupId is set to 1, the same value the
        /// group filter in selectionChangedHittingProcess looks for. In edit mode the fields are
        /// copied from partyMstData1; in create mode only the type is taken, plus the selected tree
        /// node's record as the default group when one is given.
        /// </summary>
        private void CommonMstDataAddingProcess(MstTypeAccountsData type, PartyMstData partyMstData1, List<AccountMstTreeViewItem> _treeList, AccountMstTreeViewItem selectedParentItem)
        {
            _partyMstData.BaseData.GroupId = 1;

            if (_editMode)
            {
                _partyMstData.BaseData.Id = partyMstData1.BaseData.Id;
                _partyMstData.BaseData.Name = partyMstData1.BaseData.Name;
                _partyMstData.BaseData.TypeId = partyMstData1.Type.Id;
                _partyMstData.BaseData.TypeName = partyMstData1.Type.Name;
                _partyMstData.BaseData.Group.Id = partyMstData1.BaseData.Group.Id;
                _partyMstData.BaseData.Group.Name = partyMstData1.BaseData.Group.Name;
                _partyMstData.BaseData.Code = partyMstData1.BaseData.Code;
                _partyMstData.BaseData.Description = partyMstData1.BaseData.Description;
                _partyMstData.BaseData.Inactive = partyMstData1.BaseData.Inactive;

                // The type is looked up in _typeList rather than taken from partyMstData1.Type, so
                // Type gets an instance from the combo's own ItemsSource; with no match no group
                // list is built here.
                var typedata = _typeList.Where(x => x.Id.Equals(partyMstData1.Type.Id)).ToList();
                if (typedata != null && typedata.Count > 0)
                {
                    _partyMstData.Type = typedata[0]; selectionChangedHittingProcess();
                }

                // Runs after the group list is rebuilt so the saved group id resolves against the
                // combo's current entries.
                _partyMstData.BaseData.Group = new MastersHelper().GetMstTypeDataByGivenList(partyMstData1.BaseData.Group.Id, _groupList);
            }
            else
            {
                var typedata = _typeList.Where(x => x.Id.Equals(type.Id)).ToList();
                if (typedata != null && typedata.Count > 0)
                {
                    _partyMstData.Type = typedata[0]; selectionChangedHittingProcess();
                }

                if (selectedParentItem != null)
                {
                    // The selected tree node becomes the default parent group, matched by its
                    // record Id among the entries built for the chosen type.
                    _partyMstData.BaseData.Group = new MastersHelper().GetMstTypeDataByGivenList(selectedParentItem.PartyMstData.BaseData.Id, _groupList);
                }
            }
        }
        #endregion

        #region -- Custom Window Calling Process --
        private void CustomWindowCallingProcess()
        {
            if (_editMode)
            {
                // Edit mode locks Type and Group so an existing group cannot be moved to another
                // type or parent here.
                win = new CustomWindow(this, "Update", "Cancel", "Edit Group");
                comboGroup.IsEnabled = false;
                comboType.IsEnabled = false;
            }
            else
            {
                win = new CustomWindow(this, "Save", "Cancel", "Create Group");
            }

            win.Height = 320;
            win.Width = 100;
            // ShowDialog blocks until the window closes, whether by its buttons or by the F1 and
            // Ctrl+S handlers below.
            win.ShowDialog();

            if (win.OKClicked)
            {
                // Validation and the database call run only after the window has closed and only
                // when it was confirmed.
                SaveOrUpdateGroup();
            }
        }
        #endregion

        #region -- Key Up & Down Methods --
        /// <summary>
        /// Completes the Ctrl+S shortcut: confirms only when S is released while the flag from
        /// KeyDown is still set; any key release clears the flag.
        /// </summary>
        private void GroupUCForAccountsMaster_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.S)
                {
                    win.OKClicked = true;
                    win.Close();
                }
                IsCtrlKeyDown = false;
            }
        }

        /// <summary>
        /// F1 confirms at once, as if OK were clicked; Ctrl only arms the flag read by KeyUp.
        /// </summary>
        private void GroupUCForAccountsMaster_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                win.OKClicked = true;
                win.Close();
            }
            else if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
        }
        #endregion

        #region -- SaveOrUpdateGroup --
        /// <summary>
        /// Dispatches to SaveProcess or UpdateProcess only after validation passes; success is
        /// signalled through isSaveOrUpdate.
        /// </summary>
        public bool SaveOrUpdateGroup()
        {
            if (EnteredValidGroupData())
            {
                if (!_editMode)
                {
                    // Save Process
                    SaveProcess();
                }
                else
                {
                    // Update Process
                    UpdateProcess();
                }
            }

            return false;
        }
        #endregion

        #region -- SaveProcess --
        public void SaveProcess()
        {
            // Choosing the type's own entry, which selectionChangedHittingProcess puts first with
            // Id equal to Type.Id, makes a top-level group with ParentId 0. For Type.Id 5, picking
            // entry 5 gives ParentId 0; picking group 12 gives ParentId 12.
            if(_partyMstData.BaseData.Group.Id == _partyMstData.Type.Id)
            {
                _partyMstData.BaseData.ParentId = 0;
            }
            else
            {
                _partyMstData.BaseData.ParentId = _partyMstData.BaseData.Group.Id;
            }
            // A fresh id comes from ConfigurationHelper, and TypeId is synced from the chosen type
            // before serialising.
            _partyMstData.BaseData.Id = ch.GetMasterId();
            _partyMstData.BaseData.TypeId = _partyMstData.Type.Id;

            // The stored procedure takes a Mst root wrapping the single record element.
            XElement mstXml = new XElement("Mst");
            XElement eleMst = new MastersHelper().GetMasterDataXElement(_partyMstData.BaseData);
            mstXml.Add(eleMst);

            string result = dch.GetResultFromDataBase(OldSPNames.BFI_MstParty.ToString(), mstXml, OldTransTypes.Save.ToString());

            // Save counts only a positive numeric result as success; an empty, non-numeric or zero
            // result counts as failure.
            if (long.TryParse(result, out long masterId) && masterId > 0)
            {
                if (!string.IsNullOrEmpty(result) && _partyMstData.BaseData.ParentId == 0)
                {
                    // After saving, a top-level group's ParentId is set in memory to the type id
                    // so the record points at the type node; the value sent to the database was 0.
                    _partyMstData.BaseData.ParentId = _partyMstData.Type.Id;
                }

                isSaveOrUpdate = true;
                msh.MessageBox(MessageType.Information, "Group Created Successfully.");
                win.Close();
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Group Can't Created Successfully.");
            }
        }
        #endregion

        #region -- UpdateProcess --
        private void UpdateProcess()
        {
            // Same parent rule as SaveProcess, but the existing Id is kept.
            if (_partyMstData.BaseData.Group.Id == _partyMstData.Type.Id)
            {
                _partyMstData.BaseData.ParentId = 0;
            }
            else
            {
                _partyMstData.BaseData.ParentId = _partyMstData.BaseData.Group.Id;
            }

            XElement mstXml = new XElement("Mst");
            XElement eleMst = new MastersHelper().GetMasterDataXElement(_partyMstData.BaseData);
            mstXml.Add(eleMst);

            string resultStatus = dch.GetResultFromDataBase(OldSPNames.BFI_MstParty.ToString(), mstXml, OldTransTypes.Update.ToString());

            // Unlike save, update treats an empty or null result as success and any returned text
            // as failure.
            if (string.IsNullOrEmpty(resultStatus))
            {
                if (_partyMstData.BaseData.ParentId == 0)
                {
                    _partyMstData.BaseData.ParentId = _partyMstData.Type.Id;
                }

                isSaveOrUpdate = true;
                msh.MessageBox(MessageType.Information, "Group Updated Successfully.");
                win.Close();
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Group Can't Updated Properly.");
            }
        }
        #endregion

        #region -- EnteredValidGroupData --
        /// <summary>
        /// Returns true only when name, type and group are set and MastersHelper finds no duplicate
        /// for that name and type; in edit mode the record's own Id is passed too. Otherwise it
        /// shows one message for the first missing part and focuses that control.
        /// </summary>
        private bool EnteredValidGroupData()
        {
            try
            {
                // A null Name or Type makes this line throw; the catch then shows the exception
                // text and the method returns false.
                if (!string.IsNullOrEmpty(_partyMstData.BaseData.Name.Trim()) && _partyMstData.Type.Id > 0 && _partyMstData.BaseData.Group.Id > 0)
                {
                    if (new MastersHelper().DuplicateMasterExists(_partyMstData.BaseData.Name, _partyMstData.Type.Id, _editMode, _partyMstData.BaseData.Id))
                    {
                        // No message is raised here for a duplicate; only the name box is
                        // refocused.
                        txtName.Focus();
                        return false;
                    }
                    return true;
                }
                else if (string.IsNullOrEmpty(_partyMstData.BaseData.Name.Trim()) && _partyMstData.Type.Id <= 0)
                {
                    msh.MessageBox(MessageType.Information, "Name and Type Should not be Empty.");
                    txtName.Focus();
                }
                else if (string.IsNullOrEmpty(_partyMstData.BaseData.Name.Trim()))
                {
                    msh.MessageBox(MessageType.Information, "Name Should not be Empty.");
                    txtName.Focus();
                }
                else if (_partyMstData.Type.Id <= 0)
                {
                    msh.MessageBox(MessageType.Information, "Type Should not be Empty.");
                    comboType.Focus();
                }
                else
                {
                    // Reached when name and type are present, so the missing part is a group Id of
                    // 0 or less.
                    msh.MessageBox(MessageType.Information, "Group Should not be Empty.");
                    comboGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }

            return false;
        }
        #endregion

        #region -- comboType_SelectionChanged --
        private void comboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectionChangedHittingProcess();
        }

        /// <summary>
        /// Rebuilds the group choices for the current type. Kept items are either active records
        /// with GroupId 1 and the same TypeId, or tree nodes whose own or parent type matches and
        /// whose TreeTypeId differs from TreeId. With no type, or a type Id of 0 or less, the list
        /// stays empty.
        /// </summary>
        private void selectionChangedHittingProcess()
        {
            _groupList.Clear();
            if (_partyMstData != null && _partyMstData.Type != null && _partyMstData.Type.Id > 0)
            {
                List<AccountMstTreeViewItem> tempItems = accountMstTreeViewItemList.Where(x => (x.PartyMstData.BaseData.GroupId == 1 && x.PartyMstData.BaseData.Inactive == 0 && x.PartyMstData.BaseData.TypeId == _partyMstData.Type.Id) || ((x.TreeTypeId == _partyMstData.Type.Id || x.TreeParentTypeId == _partyMstData.Type.Id) && (x.TreeTypeId != x.TreeId))).ToList();

                // Types other than DepartmentMst get themselves as the first choice, which
                // SaveProcess and UpdateProcess read as no parent.
                if (_partyMstData.Type.Id != Convert.ToInt32(MstTypeId.DepartmentMst))
                {
                    MstType miniMst = new MstType();
                    miniMst.Id = _partyMstData.Type.Id;
                    miniMst.Name = _partyMstData.Type.Name;
                    _groupList.Add(miniMst);
                }

                foreach (AccountMstTreeViewItem mstItem in tempItems)
                {
                    MstType miniMst = new MstType();
                    miniMst.Id = mstItem.PartyMstData.BaseData.Id;
                    miniMst.Name = mstItem.PartyMstData.BaseData.Name;
                    _groupList.Add(miniMst);
                }
            }
            // Nulling first forces the combo to reread the list, since a plain List raises no
            // change notice and reassigning the same instance would not refresh it.
            comboGroup.ItemsSource = null;
            comboGroup.ItemsSource = _groupList;

            if (_partyMstData != null && _partyMstData.BaseData.Group.Id > 0)
            {
                // Swaps the current group for the matching entry of the rebuilt list, so the
                // chosen group is taken from the combo's items after the type changes.
                _partyMstData.BaseData.Group = new MastersHelper().GetMstTypeDataByGivenList(_partyMstData.BaseData.Group.Id, _groupList);
            }
        }
        #endregion        
    }
}
