/*
 * Runs a WPF screen for user-role records. The default constructor loads this type's rows from the
 * database as XML and turns each row into a UserRoleMstTreeViewItem. It then builds the group list
 * and the tree from those items and binds the form and combo boxes. Two lists back the view:
 * userRoleMstTreeViewItemList keeps every loaded or created item, inactive ones included, while
 * _treeList keeps the items placed in the tree, which search walks. Saving, moving, renaming,
 * inactivating and reactivating each send an XML request through DataConnHelper and then patch the
 * items, lists and group combo in place instead of reloading. editMode, set by EditMasterProcess,
 * decides whether a save inserts or updates.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using SyveNix.Helpers;
using SyveNix.ViewModels;
using FI_MasterConfigLib.Helper;
using FI_MessageLib.Helper;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace SyveNix.General
{
    /// <summary>
    /// Interaction logic for UserRoleMstUC.xaml
    /// </summary>
    public partial class UserRoleMstUC : UserControl, CalroVio.Enums.IMaster, CalroVio.Helpers.IFMstConfig
    {
        /// <summary>
        /// Set to the UserRole type value by the default constructor and sent as TypeId in the load
        /// and inactive-list requests; the bool constructor never assigns it, so it stays 0 there.
        /// </summary>
        int masterTypeId;
        public int MasterTypeId
        {
            get { return masterTypeId; }
            set { masterTypeId = value; }
        }

        UserRoleMstViewModel _viewModel;
        /// <summary>
        /// Holds every item from the load plus those created in this session. Inactivated items
        /// stay here with Inactive set to One, which is how reactivation and later reloads can
        /// still find them by id. It stays empty when server validation is off.
        /// </summary>
        List<UserRoleMstTreeViewItem> userRoleMstTreeViewItemList = new List<UserRoleMstTreeViewItem>();
        /// <summary>
        /// Items actually placed in the tree by the last load, plus items added by new saves. It is
        /// cleared on each reload. Search and ancestor expansion read only this list, so an item
        /// missing here cannot be found by search.
        /// </summary>
        List<UserRoleMstTreeViewItem> _treeList = new List<UserRoleMstTreeViewItem>();
        /// <summary>
        /// True between EditMasterProcess and a successful update, refresh or new-master command;
        /// SaveMechanism picks update over insert while it is set.
        /// </summary>
        bool editMode = false;
        ConfigurationHelper ch;
        MstConfigHelper mch = new MstConfigHelper();
        DataConnHelper dch = null;
        /// <summary>
        /// searchCount and searchText let repeated searches for the same text step through the
        /// matches one by one.
        /// </summary>
        int searchCount = 0;
        string searchText = string.Empty;
        MSGHelper msh = new MSGHelper();
        MastersHelper tch = new MastersHelper();
        /// <summary>
        /// Screen configuration for this type and the session's user role, fetched once in the
        /// constructor; null or element-less means no configuration is applied.
        /// </summary>
        XElement dataXEle = null;
        /// <summary>
        /// Ids of the configured default groups, filled from dataXEle during the load. When it is
        /// non-empty it changes both the database transaction and which items become tree roots.
        /// </summary>
        List<long> gorupconfigList = null;
        Dictionary<ComboBox, IEnumerable<object>> comboBoxeslist = null;

        public UserRoleMstUC()
        {
            InitializeComponent();
            ch = new ConfigurationHelper();
            mch.ValidationForInactiveMaster(inactiveMenuItem);
            masterTypeId = Convert.ToInt32(CalroVio.Enums.MstTypeId.UserRole);
            _viewModel = new UserRoleMstViewModel();
            userRoleMstTreeViewItemList = new List<UserRoleMstTreeViewItem>();
            _treeList = new List<UserRoleMstTreeViewItem>();
            dch = new DataConnHelper();
            msh = new MSGHelper();
            // Must be fetched before GetUserRoleMstTreeViewItemList runs, because the load reads
            // the configured default groups out of dataXEle.
            dataXEle = mch.GetScreenConfigurationData(masterTypeId, LoginUserSessionForDataLib._userRoleId);

            ModeHelper md = new ModeHelper();

            // When server validation is off the item list stays empty, so both the tree and the
            // group list come up empty.
            if (md.GetServerValidation())
            {
                userRoleMstTreeViewItemList = GetUserRoleMstTreeViewItemList();
            }
            // Built after the load because the group list is derived from the loaded items whose
            // GroupId is One.
            _viewModel.GroupList = GetGroupList();

            LoadingMstTreeViewByMstTreeViewItemListMechanism(masterTreeView, userRoleMstTreeViewItemList);
            // The form panel binds to the view model's data object, so what the user types lands
            // in _userRoleMstData, which validation and save then read.
            wpMaster.DataContext = _viewModel._userRoleMstData;
            comboBoxeslist = GetMasterComboBoxAndRelativeLists();
            // Combo sources are assigned here, before ApplyingScreenConfiguration, which may
            // replace the view model lists through ReassignComboBoxItemsSource.
            tch.AssignItemsSourceToComboBoxes(comboBoxeslist);
            ApplyCreateNewMasterData();
            SettingMstTypeIdsToCustomComboBoxForConfiguration();
            ApplyingScreenConfiguration(masterTypeId);
            this.Loaded += UserRoleUC_Loaded;

        }

        /// <summary>
        /// Pairs each combo box with the list object that feeds it at this moment; a later
        /// replacement of a view model list is not reflected in this dictionary.
        /// </summary>
        private Dictionary<ComboBox, IEnumerable<object>> GetMasterComboBoxAndRelativeLists()
        {
            return new Dictionary<ComboBox, IEnumerable<object>>()
            {
                { comboGroup, _viewModel.GroupList },
                {comboRoleType, _viewModel.RoleTypeList },
            };
        }

        /// <summary>
        /// Puts the caret in the name box once the control is shown, since focus cannot be set
        /// reliably before Loaded.
        /// </summary>
        private void UserRoleUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtName.Focus();
        }

        /// <summary>
        /// Builds a bare instance for the configuration screen: no view model, helpers, data or
        /// tree are created. Tag receives a List&lt;object&gt; whose only entry is a
        /// List&lt;WrapPanel&gt; holding wpMaster, so the configuration code can reach the form
        /// fields.
        /// </summary>
        public UserRoleMstUC(bool forConfiguration)
        {
            InitializeComponent();
            List<object> uielements = new List<object>();
            List<WrapPanel> itemsTagList = new List<WrapPanel>();

            SettingMstTypeIdsToCustomLabelForConfiguration();
            itemsTagList.Add(wpMaster);

            uielements.Add(itemsTagList);
            this.Tag = uielements;
        }

        /// <summary>
        /// Used only by the configuration constructor; the label carries the same UserRole type id
        /// that the combo gets in the normal constructor.
        /// </summary>
        private void SettingMstTypeIdsToCustomLabelForConfiguration()
        {
            lblGroup.TypeId = Convert.ToInt32(MstTypeId.UserRole);
        }

        /// <summary>
        /// Gives comboGroup the UserRole type id, the same value lblGroup gets on the configuration
        /// path.
        /// </summary>
        private void SettingMstTypeIdsToCustomComboBoxForConfiguration()
        {
            comboGroup.TypeId = Convert.ToInt32(MstTypeId.UserRole);
        }

        /// <summary>
        /// Only child elements named Header are used. The children of each one go to
        /// GetMasterConfiguration together with the data object and the form panel. The combo lists
        /// are recomputed only when dataXEle has elements, so with no configuration they stay as
        /// first assigned.
        /// </summary>
        private void ApplyingScreenConfiguration(int masterTypeId)
        {

            if (dataXEle != null && dataXEle.HasElements)
            {
                foreach (XElement mainEle in dataXEle.Elements())
                {
                    if (mainEle.Name.ToString() == "Header")
                    {
                        List<XElement> headerEleList = mainEle.Elements().ToList();
                        mch.GetMasterConfiguration(headerEleList, _viewModel._userRoleMstData, wpMaster);
                    }
                }
                ReassignComboBoxItemsSource();
            }
        }

        /// <summary>
        /// Replaces both view model lists with the lists the helper returns for each combo. Code
        /// that later adds to or renames entries in GroupList therefore works on the returned list,
        /// not the one built in the constructor.
        /// </summary>
        private void ReassignComboBoxItemsSource()
        {
            _viewModel.GroupList = tch.GetItemsSourceByGivenComboMstType(comboGroup, _viewModel.GroupList);
            _viewModel.RoleTypeList = tch.GetItemsSourceByGivenComboCommonMst(comboRoleType, _viewModel.RoleTypeList);
        }

        /// <summary>
        /// Returns the form to create state. GroupId Zero marks the record being entered as a plain
        /// item rather than a group, which selects the plain-item branch in EnteredDataIsValid.
        /// </summary>
        public void ApplyCreateNewMasterData()
        {
            lblGroupMandatory.Text = "*";
            lblMessage.Text = "Create New Master";
            _viewModel._userRoleMstData.BaseData.GroupId = CommonConstants.Zero;
        }

        /// <summary>
        /// Builds a request of the form Mst/MstData[TypeId], plus one GroupData element per
        /// configured group. For configured groups 5 and 9 it adds two GroupData elements and uses
        /// MasterTreeViewSelectWithGroupData; with none it uses MasterTreeViewSelect. Each child of
        /// the reply becomes one item. An exception shows an error and returns the items gathered
        /// before it.
        /// </summary>
        private List<UserRoleMstTreeViewItem> GetUserRoleMstTreeViewItemList()
        {
            List<UserRoleMstTreeViewItem> userRoleMstTreeViewItemList = new List<UserRoleMstTreeViewItem>();

            try
            {
                XElement usrMstXele = new XElement("Mst",
                                        new XElement("MstData", new XAttribute("TypeId", MasterTypeId)));

                string result = string.Empty;

                // Also stores the configured groups in the field, which
                // AddingMstTreeViewItemsToTreeView reads later to choose the roots.
                gorupconfigList = tch.GetGroupDefaultValue(dataXEle);
                if (gorupconfigList != null && gorupconfigList.Count > CommonConstants.Zero)
                {
                    foreach (long item in gorupconfigList)
                    {
                        usrMstXele.Add(new XElement("GroupData", new XAttribute("MstId", item)));
                    }
                    result = dch.GetResultFromDataBase(OldSPNames.sp_mst_user_role_items.ToString(), usrMstXele, OldTransTypes.MasterTreeViewSelectWithGroupData.ToString());
                }
                else
                {
                    result = dch.GetResultFromDataBase(OldSPNames.sp_mst_user_role_items.ToString(), usrMstXele, OldTransTypes.MasterTreeViewSelect.ToString());
                }

                // An empty reply leaves the list empty instead of failing in XElement.Parse.
                if (!string.IsNullOrEmpty(result))
                {
                    XElement resultXEle = XElement.Parse(result);
                    foreach (XElement treeItemXele in resultXEle.Elements())
                    {
                        UserRoleMstTreeViewItem item = GetUserRoleMstTreeViewItem(treeItemXele, MasterTypeId);
                        userRoleMstTreeViewItemList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
            return userRoleMstTreeViewItemList;
        }

        /// <summary>
        /// Attributes MstId, Name, ParentId, Code, Description, Inactive and GroupId are required;
        /// a missing one throws, and GetUserRoleMstTreeViewItemList catches it and stops reading
        /// further rows. RoleId is optional.
        /// </summary>
        private UserRoleMstTreeViewItem GetUserRoleMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            UserRoleMstTreeViewItem item = new UserRoleMstTreeViewItem(Convert.ToInt64(mstXEle.Attribute("MstId").Value), mstXEle.Attribute("Name").Value);
            item.UserRoleMstData.BaseData.TypeId = mstTypeId;
            item.UserRoleMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            item.UserRoleMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
            item.UserRoleMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
            item.UserRoleMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            item.UserRoleMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);

            if (mstXEle.Attribute("RoleId") != null)
            {
                item.UserRoleMstData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
            }

            // Each element inside a UserRoleType child supplies a UserRoleTypeId that is looked up
            // in RoleTypeList. When there are several, the last one assigned wins.
            if (mstXEle.HasElements)
            {
                foreach (XElement levelEle in mstXEle.Elements())
                {
                    if (levelEle.Name.ToString() == "UserRoleType")
                    {
                        foreach (XElement batchEle in levelEle.Elements())
                        {
                            item.UserRoleMstData.RoleTypeData = GetCommonMstDataByGivenList(Convert.ToInt64(batchEle.Attribute("UserRoleTypeId").Value), _viewModel.RoleTypeList);
                        }
                    }
                }
            }

            // Id 0 with an empty Name is what GetCommonMstDataByGivenList returns when nothing
            // matched. In that case the entry with Id 0 in RoleTypeList is used if there is one,
            // otherwise another empty CommonMstData.
            if (item.UserRoleMstData.RoleTypeData.Id == 0 && string.IsNullOrEmpty(item.UserRoleMstData.RoleTypeData.Name))
            {
                item.UserRoleMstData.RoleTypeData = GetCommonMstDataByGivenList(0, _viewModel.RoleTypeList);
            }

            return item;
        }

        /// <summary>
        /// Returns the first entry whose Id equals id. A null list, an empty list or no match gives
        /// a new CommonMstData, so callers never receive null. For ids [0, 3, 7] and id 3 it
        /// returns the second entry.
        /// </summary>
        public CommonMstData GetCommonMstDataByGivenList(long id, List<CommonMstData> commonList)
        {
            if (commonList != null && commonList.Count > 0)
            {
                List<CommonMstData> tempList = commonList.Where(x => x.Id.Equals(id)).ToList();
                if (tempList.Count > 0)
                {
                    return tempList[0];
                }
            }

            return new CommonMstData();
        }

        /// <summary>
        /// Every loaded item with GroupId One becomes an Id/Name pair for the group combo. Only
        /// GroupId is tested, so inactive groups are included as well.
        /// </summary>
        private List<MstType> GetGroupList()
        {
            List<MstType> mstLevelList = new List<MstType>();
            foreach (UserRoleMstTreeViewItem index in userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.GroupId == CommonConstants.One).ToList())
            {
                MstType item = new MstType();
                item.Id = index.UserRoleMstData.BaseData.Id;
                item.Name = index.UserRoleMstData.BaseData.Name;
                mstLevelList.Add(item);
            }
            return mstLevelList;
        }

        /// <summary>
        /// Clearing _treeList first stops search from finding items from an earlier build. treeView
        /// itself is cleared only inside AddingMstTreeViewItemsToTreeView, so when the list is
        /// empty the tree is left as it was.
        /// </summary>
        private void LoadingMstTreeViewByMstTreeViewItemListMechanism(TreeView treeView, List<UserRoleMstTreeViewItem> userRoleMstTreeViewList)
        {
            _treeList.Clear();
            if (userRoleMstTreeViewList != null && userRoleMstTreeViewList.Count > 0)
            {
                AddingMstTreeViewItemsToTreeView(treeView, userRoleMstTreeViewItemList);
            }
        }

        /// <summary>
        /// Picks the roots and attaches their children, marking group rows bold and GroupId Zero
        /// rows normal. Reloads reuse the same item objects, so each tree and parent Items
        /// collection is cleared before items are re-added, because a WPF element cannot sit under
        /// two parents.
        /// </summary>
        private void AddingMstTreeViewItemsToTreeView(TreeView treeView, List<UserRoleMstTreeViewItem> userRoleMstTreeViewList)
        {
            try
            {
                treeView.Items.Clear();
                List<UserRoleMstTreeViewItem> parentList = new List<UserRoleMstTreeViewItem>();
                // With configured groups, the roots are the items whose Id matches each configured
                // id, in configured order; an id with no loaded row adds nothing. Otherwise the
                // roots are the items whose ParentId is NumericZero.
                if (gorupconfigList != null && gorupconfigList.Count > CommonConstants.Zero)
                {
                    foreach (var parentItem in gorupconfigList)
                    {
                        parentList.AddRange(userRoleMstTreeViewList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(parentItem)).ToList());
                    }
                }
                else
                {
                    parentList = userRoleMstTreeViewList.Where(x => x.UserRoleMstData.BaseData.ParentId.Equals(CommonConstants.NumericZero)).ToList();
                }

                foreach (UserRoleMstTreeViewItem parentItem in parentList)
                {
                    // Inactive roots are skipped. The _treeList check drops a root already placed,
                    // for example when gorupconfigList lists the same id twice.
                    if (parentItem.UserRoleMstData.BaseData.Inactive == CommonConstants.Zero && !_treeList.Any(z => z.UserRoleMstData.BaseData.Id == parentItem.UserRoleMstData.BaseData.Id))
                    {
                        treeView.Items.Add(parentItem);
                        _treeList.Add(parentItem);

                        // Children are taken from the full list, inactive ones included; the
                        // helper methods do the filtering.
                        List<UserRoleMstTreeViewItem> childList = userRoleMstTreeViewList.Where(x => x.UserRoleMstData.BaseData.ParentId.Equals(parentItem.UserRoleMstData.BaseData.Id)).ToList();
                        if (childList != null && childList.Count > CommonConstants.Zero)
                        {
                            // Under configured groups only one level of plain children is shown;
                            // otherwise the whole subtree is built recursively.
                            if (gorupconfigList != null && gorupconfigList.Count > CommonConstants.Zero)
                            {
                                AddingMstChildItemsToParentTreeViewItem(parentItem, childList, userRoleMstTreeViewList);
                            }
                            else
                            {
                                AddingChildItemsToParentTreeViewItem(parentItem, childList, userRoleMstTreeViewList);
                            }
                        }

                        if (parentItem.UserRoleMstData.BaseData.GroupId == CommonConstants.Zero)
                        {
                            parentItem.FontWeight = FontWeights.Normal;
                        }
                        else
                        {
                            parentItem.FontWeight = FontWeights.Bold;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Adds only the direct children that are active and have GroupId Zero. Sub-groups, and
        /// everything below them, do not appear under a configured root.
        /// </summary>
        private void AddingMstChildItemsToParentTreeViewItem(UserRoleMstTreeViewItem parentItem, List<UserRoleMstTreeViewItem> childList, List<UserRoleMstTreeViewItem> list)
        {
            try
            {
                parentItem.Items.Clear();
                foreach (UserRoleMstTreeViewItem item in childList)
                {
                    if (item.UserRoleMstData.BaseData.Inactive == CommonConstants.Zero)
                    {
                        if (item.UserRoleMstData.BaseData.GroupId == CommonConstants.Zero)
                        {
                            parentItem.Items.Add(item);
                            _treeList.Add(item);
                            item.FontWeight = FontWeights.Normal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Adds every active child and recurses into each one, so an inactive child hides its whole
        /// subtree. Each added item also goes into _treeList, which is what lets search reach deep
        /// items.
        /// </summary>
        private void AddingChildItemsToParentTreeViewItem(UserRoleMstTreeViewItem parentItem, List<UserRoleMstTreeViewItem> childList, List<UserRoleMstTreeViewItem> list)
        {
            try
            {
                parentItem.Items.Clear();
                foreach (UserRoleMstTreeViewItem item in childList)
                {
                    if (item.UserRoleMstData.BaseData.Inactive == CommonConstants.Zero)
                    {
                        parentItem.Items.Add(item);
                        _treeList.Add(item);
                        List<UserRoleMstTreeViewItem> itemsList = list.Where(x => x.UserRoleMstData.BaseData.ParentId.Equals(item.UserRoleMstData.BaseData.Id)).ToList();
                        if (itemsList != null && itemsList.Count > CommonConstants.Zero)
                        {
                            AddingChildItemsToParentTreeViewItem(item, itemsList, list);
                        }

                        if (item.UserRoleMstData.BaseData.GroupId == CommonConstants.Zero)
                        {
                            item.FontWeight = FontWeights.Normal;
                        }
                        else
                        {
                            item.FontWeight = FontWeights.Bold;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        public void ShowInactiveMasters()
        {
            ShowInactiveMastersProcess();
        }

        /// <summary>
        /// Resets the form, then asks for this type's inactive rows with InactiveMasterSelect. A
        /// non-empty reply opens the dialog. If the user chose items, they are sent with
        /// ListMasterInactive, and an empty reply counts as success. Closing with OK but without
        /// choosing reopens the dialog with a fresh query; an empty first reply only shows a
        /// warning.
        /// </summary>
        private void ShowInactiveMastersProcess()
        {
            try
            {
                RefreshProcess();

                XElement usrMstXele = new XElement("Mst",
                                        new XElement("MstData", new XAttribute("TypeId", MasterTypeId)));

                string result = dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), usrMstXele, OldTransTypes.InactiveMasterSelect.ToString());
                if (!string.IsNullOrEmpty(result))
                {
                    ShowInactiveMastersWindow win = new ShowInactiveMastersWindow(XElement.Parse(result), MasterTypeId);
                    (win.cwin as CustomWindow).ShowDialog();
                    if (win.inactiveClicked)
                    {
                        List<BaseMstTreeViewItem> mstlist = win.BaseMstTreeViewItemList;
                        if (mstlist != null && mstlist.Count > CommonConstants.Zero)
                        {
                            XElement xEle = new MstTreeHelper().GetXElementByBaseMstTreeViewItemList(mstlist);
                            string inactiveTransResult = dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), xEle, OldTransTypes.ListMasterInactive.ToString());
                            if (string.IsNullOrEmpty(inactiveTransResult))
                            {
                                foreach (BaseMstTreeViewItem item in mstlist)
                                {
                                    // Each item sent back from the dialog must still be in
                                    // userRoleMstTreeViewItemList; otherwise indexing [0] throws
                                    // and the catch below reports it.
                                    UserRoleMstTreeViewItem reactivatedItem = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(item.BaseData.Id)).ToList()[0];
                                    reactivatedItem.UserRoleMstData.BaseData.Inactive = CommonConstants.Zero;
                                    // A reactivated group goes back into GroupList unless an entry
                                    // with its Id is already there, so the combo never lists it
                                    // twice.
                                    if (reactivatedItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One && !_viewModel.GroupList.Any(x => x.Id.Equals(reactivatedItem.UserRoleMstData.BaseData.Id)))
                                    {
                                        MstType reactivatedGroup = new MstType();
                                        reactivatedGroup.Id = reactivatedItem.UserRoleMstData.BaseData.Id;
                                        reactivatedGroup.Name = reactivatedItem.UserRoleMstData.BaseData.Name;
                                        _viewModel.GroupList.Add(reactivatedGroup);
                                    }
                                }
                                // List<T> raises no change notifications, so the source is set to
                                // null and back to make the combo re-read the list.
                                comboGroup.ItemsSource = null;
                                comboGroup.ItemsSource = _viewModel.GroupList;
                                // Rebuilding from the full list puts the reactivated items back in
                                // the tree and in _treeList.
                                LoadingMstTreeViewByMstTreeViewItemListMechanism(masterTreeView, userRoleMstTreeViewItemList);
                            }
                        }
                    }
                    else if (win.cwin.OKClicked)
                    {
                        ShowInactiveMasters();
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Warning, "There is no Inactive Masters");
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        public int SaveMaster()
        {
            return SaveMechanism();
        }

        /// <summary>
        /// Validation gates both paths; when it fails nothing is sent to the database and editMode
        /// stays as it was.
        /// </summary>
        public virtual int SaveMechanism()
        {
            if (DoMasterValidation())
            {
                if (!editMode)
                {
                    SaveProcessForTheNewlyCreatedMst();
                }
                else
                {
                    // Edit mode is cleared by the update only when it succeeds, so a failed
                    // update leaves the next save as an update.
                    UpdateProcessForTheEditedMst();
                }
            }
            return 1;
        }

        /// <summary>
        /// Non-empty Name with GroupId Zero needs a group with Id above 0 and a role type with Id
        /// of 0 or more and a non-empty Name, then a duplicate check. For example, group 12 with
        /// role type {Id 0, Name set} passes. Non-empty Name with GroupId One needs only the
        /// duplicate check. Every other case returns false, some after a warning.
        /// </summary>
        private bool EnteredDataIsValid()
        {
            try
            {
                if (!string.IsNullOrEmpty(_viewModel._userRoleMstData.BaseData.Name))
                {
                    if (_viewModel._userRoleMstData.BaseData.GroupId == CommonConstants.Zero)
                    {
                        if (_viewModel._userRoleMstData.GroupData.Id > CommonConstants.Zero && _viewModel._userRoleMstData.RoleTypeData.Id >= CommonConstants.Zero && !string.IsNullOrEmpty(_viewModel._userRoleMstData.RoleTypeData.Name))
                        {
                            if (MasterExists())
                            {
                                txtName.Focus();
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else if (_viewModel._userRoleMstData.GroupData.Id <= CommonConstants.Zero)
                        {
                            msh.MessageBox(MessageType.Warning, "Select Group");
                            comboGroup.Focus();
                        }
                        else if (_viewModel._userRoleMstData.RoleTypeData.Id <= CommonConstants.Zero && string.IsNullOrEmpty(_viewModel._userRoleMstData.RoleTypeData.Name))
                        {
                            msh.MessageBox(MessageType.Warning, "Select Role Type");
                            comboRoleType.Focus();
                        }
                    }
                    else if (_viewModel._userRoleMstData.BaseData.GroupId == CommonConstants.One)
                    {
                        if (MasterExists())
                        {
                            txtName.Focus();
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                }
                else if (string.IsNullOrEmpty(_viewModel._userRoleMstData.BaseData.Name) && _viewModel._userRoleMstData.RoleTypeData.Id <= CommonConstants.Zero && string.IsNullOrEmpty(_viewModel._userRoleMstData.RoleTypeData.Name))
                {
                    msh.MessageBox(MessageType.Warning, "Name and Role Type Should not be Empty.");
                    txtName.Focus();
                }
                else if (string.IsNullOrEmpty(_viewModel._userRoleMstData.BaseData.Name))
                {
                    msh.MessageBox(MessageType.Warning, "Name Should not be Empty.");
                    txtName.Focus();
                }
                else if (_viewModel._userRoleMstData.RoleTypeData.Id <= CommonConstants.Zero && string.IsNullOrEmpty(_viewModel._userRoleMstData.RoleTypeData.Name))
                {
                    msh.MessageBox(MessageType.Warning, "Role Type Should not be Empty.");
                    comboRoleType.Focus();
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the configured required-field check runs only after
        /// the fixed checks pass; the user sees one failure at a time.
        /// </summary>
        private bool DoMasterValidation()
        {
            if (EnteredDataIsValid() && mch.DoUserRequiredHeaderValidation(wpMaster))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes Name, TypeId, editMode and the record's own Id. Validation runs before
        /// SaveProcessForTheNewlyCreatedMst stamps TypeId, so for a new record the check sees the
        /// TypeId the form data already holds.
        /// </summary>
        private bool MasterExists()
        {
            return tch.DuplicateMasterExists(_viewModel._userRoleMstData.BaseData.Name, _viewModel._userRoleMstData.BaseData.TypeId, editMode, _viewModel._userRoleMstData.BaseData.Id);
        }

        /// <summary>
        /// The parent is the chosen group's Id, or Zero when none is chosen. A new Id from
        /// GetMasterId, the parent and TypeId are set before UserRoleMstXElementData builds the
        /// request. A reply that parses to a positive number becomes the Id of the new tree item; a
        /// reply of 0 triggers the DuplicateDataCheck query; anything else returns focus to the
        /// name box.
        /// </summary>
        protected virtual void SaveProcessForTheNewlyCreatedMst()
        {
            long parentId = CommonConstants.Zero;
            if (_viewModel._userRoleMstData.GroupData.Id > CommonConstants.Zero)
            {
                parentId = _viewModel._userRoleMstData.GroupData.Id;
            }

            _viewModel._userRoleMstData.BaseData.Id = ch.GetMasterId();
            _viewModel._userRoleMstData.BaseData.ParentId = parentId;
            _viewModel._userRoleMstData.BaseData.TypeId = MasterTypeId;

            XElement mstTreeItemXele = _viewModel.UserRoleMstXElementData();
            long result = 0;
            // TryParse fails on an empty or non-numeric reply, which routes the outcome to the
            // final else branch.
            bool isConvert = Int64.TryParse(dch.GetResultFromDataBase(OldSPNames.sp_mst_user_role_items.ToString(), mstTreeItemXele, OldTransTypes.NewMasterSave.ToString()), out result);
            if (isConvert && result > 0)
            {
                // The tree item takes the id from the reply, not the one set on the view model,
                // and copies trimmed Name, Code and Description.
                UserRoleMstTreeViewItem item = new UserRoleMstTreeViewItem(result, _viewModel._userRoleMstData.BaseData.Name.Trim());
                item.UserRoleMstData.BaseData.TypeId = MasterTypeId;
                item.UserRoleMstData.BaseData.ParentId = parentId;
                item.UserRoleMstData.BaseData.Code = _viewModel._userRoleMstData.BaseData.Code.Trim();
                item.UserRoleMstData.BaseData.Description = _viewModel._userRoleMstData.BaseData.Description.Trim();
                item.UserRoleMstData.BaseData.GroupId = _viewModel._userRoleMstData.BaseData.GroupId;

                item.UserRoleMstData.BaseData.RoleId = _viewModel._userRoleMstData.BaseData.RoleId;
                item.UserRoleMstData.RoleTypeData = _viewModel._userRoleMstData.RoleTypeData;
                userRoleMstTreeViewItemList.Add(item);

                _treeList.Add(item);
                if (_viewModel._userRoleMstData.GroupData.Id > CommonConstants.Zero)
                {
                    // The new item is placed under the group's item looked up in the full list. If
                    // that group was never loaded, [0] throws, and this method has no catch of its
                    // own.
                    userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(_viewModel._userRoleMstData.GroupData.Id)).ToList()[0].Items.Add(item);
                    item.FontWeight = FontWeights.Normal;
                }
                else
                {
                    item.FontWeight = FontWeights.Normal;
                    masterTreeView.Items.Add(item);
                }
                msh.MessageBox(MessageType.Warning, "Master Created Successfully.");

                // Deselecting and clearing returns the form to create state; editMode is already
                // false on this path.
                item.IsSelected = false;
                ClearAllControls();
            }
            else if (isConvert && result == 0)
            {
                string duplicateResult = dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), mstTreeItemXele, OldTransTypes.DuplicateDataCheck.ToString());
                if (!string.IsNullOrEmpty(duplicateResult))
                {
                    XElement duplicateXele = XElement.Parse(duplicateResult);
                    foreach (XElement masterDuplcateXEle in duplicateXele.Elements())
                    {
                        result = Convert.ToInt32(masterDuplcateXEle.Attribute("MstId").Value);
                    }
                }
            }
            else
            {
                txtName.Focus();
            }
        }

        /// <summary>
        /// Locates the edited item by Id in the full list; a missing Id throws at [0] and is
        /// reported by the catch. A plain item takes its new ParentId from the chosen group, while
        /// a group keeps its stored ParentId because groups are not re-parented here. An empty
        /// reply counts as success; any other reply leaves editMode set and focuses the name box.
        /// </summary>
        private void UpdateProcessForTheEditedMst()
        {
            try
            {
                UserRoleMstTreeViewItem item = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(_viewModel._userRoleMstData.BaseData.Id)).ToList()[0];

                if (item.UserRoleMstData.BaseData.GroupId != CommonConstants.One)
                {
                    _viewModel._userRoleMstData.BaseData.ParentId = _viewModel._userRoleMstData.GroupData.Id;
                }
                else
                {
                    _viewModel._userRoleMstData.BaseData.ParentId = item.UserRoleMstData.BaseData.ParentId;
                }

                XElement mstTreeItemXele = _viewModel.UserRoleMstXElementData();
                string result = dch.GetResultFromDataBase(OldSPNames.sp_mst_user_role_items.ToString(), mstTreeItemXele, OldTransTypes.EditedMasterSave.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    item.Header = _viewModel._userRoleMstData.BaseData.Name.Trim();
                    item.UserRoleMstData.BaseData.Name = _viewModel._userRoleMstData.BaseData.Name.Trim();
                    item.UserRoleMstData.BaseData.Code = _viewModel._userRoleMstData.BaseData.Code.Trim();
                    item.UserRoleMstData.BaseData.Description = _viewModel._userRoleMstData.BaseData.Description.Trim();
                    item.UserRoleMstData.RoleTypeData = _viewModel._userRoleMstData.RoleTypeData;
                    item.UserRoleMstData.BaseData.RoleId = _viewModel._userRoleMstData.BaseData.RoleId;

                    #region [Moving Master]

                    // The item still holds its old ParentId at this point, which is why its own
                    // ParentId is overwritten only after this region. Example: an item in group 12
                    // edited into group 20 has 12 ≠ 20, so it is removed from item 12's Items and
                    // added to item 20's Items.
                    if (item.UserRoleMstData.BaseData.ParentId != _viewModel._userRoleMstData.BaseData.ParentId)
                    {
                        List<UserRoleMstTreeViewItem> list = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(item.UserRoleMstData.BaseData.ParentId)).ToList();
                        if (list.Count > CommonConstants.Zero)
                        {
                            list[0].Items.Remove(item);
                        }
                        else
                        {
                            // No parent item matched the old ParentId, so the item is taken to be
                            // a root and removed from the tree view itself.
                            masterTreeView.Items.Remove(item);
                        }

                        List<UserRoleMstTreeViewItem> list1 = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(_viewModel._userRoleMstData.BaseData.ParentId)).ToList();
                        if (list1.Count > CommonConstants.Zero)
                        {
                            list1[0].Items.Add(item);
                        }
                        else if (_viewModel._userRoleMstData.BaseData.Group.Id == CommonConstants.Zero)
                        {
                            masterTreeView.Items.Add(item);
                        }
                    }
                    #endregion

                    if (item.UserRoleMstData.BaseData.GroupId != CommonConstants.One)
                    {
                        item.UserRoleMstData.BaseData.ParentId = _viewModel._userRoleMstData.GroupData.Id;
                    }

                    // Writes item back into _treeList at the same index, so search keeps the same
                    // order of matches.
                    List<UserRoleMstTreeViewItem> list2 = _treeList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(item.UserRoleMstData.BaseData.Id)).ToList();
                    if (list2 != null && list2.Count > CommonConstants.Zero)
                    {
                        int index = _treeList.IndexOf(list2[0]);
                        _treeList.RemoveAt(index);
                        _treeList.Insert(index, item);
                    }

                    msh.MessageBox(MessageType.Warning, "Master Updated Successfully.");
                    // Cleared only here, so after a failed update the next save is still an
                    // update.
                    editMode = false;
                    item.IsSelected = false;
                    ClearAllControls();
                }
                else
                {
                    txtName.Focus();
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }

        }

        private void masterTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditMasterProcess();
        }

        /// <summary>
        /// Clears the form and enters edit mode. For a plain item (GroupId Zero) it copies the
        /// stored fields into the view model. A group is handed to GroupCreationORUpdationProcess,
        /// which opens the group dialog and clears editMode again. Group and role type are not
        /// reset here.
        /// </summary>
        private void EditMasterProcess()
        {
            try
            {
                if (masterTreeView.SelectedItem != null)
                {
                    ClearAndFocus();
                    editMode = true;

                    UserRoleMstTreeViewItem selectedItem = masterTreeView.SelectedItem as UserRoleMstTreeViewItem;

                    if (selectedItem.UserRoleMstData.BaseData.GroupId == CommonConstants.Zero)
                    {
                        lblGroupMandatory.Text = "*";
                        comboGroup.IsEnabled = true;
                        lblMessage.Text = "Edit Master";
                        _viewModel._userRoleMstData.BaseData.Id = selectedItem.UserRoleMstData.BaseData.Id;
                        _viewModel._userRoleMstData.BaseData.TypeId = selectedItem.UserRoleMstData.BaseData.TypeId;
                        _viewModel._userRoleMstData.BaseData.Name = selectedItem.UserRoleMstData.BaseData.Name;
                        _viewModel._userRoleMstData.BaseData.Code = selectedItem.UserRoleMstData.BaseData.Code;
                        _viewModel._userRoleMstData.BaseData.Description = selectedItem.UserRoleMstData.BaseData.Description;
                        _viewModel._userRoleMstData.BaseData.GroupId = selectedItem.UserRoleMstData.BaseData.GroupId;
                        _viewModel._userRoleMstData.RoleTypeData = selectedItem.UserRoleMstData.RoleTypeData;

                        comboRoleType.ItemsSource = _viewModel.RoleTypeList;

                        // For the two fixed ids from MstIdsEnum the role type cannot be changed;
                        // every other item gets an editable, enabled role combo.
                        if (_viewModel._userRoleMstData.BaseData.Id.Equals(Convert.ToInt64(MstIdsEnum.ListOfAccountsLedgerId)) || _viewModel._userRoleMstData.BaseData.Id.Equals(Convert.ToInt64(MstIdsEnum.ListOfAccountsHistoryId)))
                        {
                            comboRoleType.IsReadOnly = true;
                            comboRoleType.IsEnabled = false;
                        }
                        else
                        {
                            comboRoleType.IsReadOnly = false;
                            comboRoleType.IsEnabled = true;
                        }
                    }
                    else
                    {
                        GroupCreationORUpdationProcess();
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void editMenuItem_Click(object sender, RoutedEventArgs e)
        {
            EditMasterProcess();
        }

        private void newMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CreateNewMaster();
        }

        private void moveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MoveMasterProcess();
        }

        /// <summary>
        /// Lists the possible new parents. Each top-level item is listed, and top-level groups that
        /// have children also contribute their sub-groups through
        /// AddingMstTreeItemToMstTreeItemList. The moving item and its current visual parent are
        /// then taken out. Choosing an entry calls MovingMasterToTheNewSelectedParent. Closing with
        /// OK but without moving reopens the dialog.
        /// </summary>
        private void MoveMasterProcess()
        {
            if (masterTreeView.SelectedItem != null)
            {
                RefreshProcess();

                BaseMstTreeViewItem mainParentInfo = new BaseMstTreeViewItem(CommonConstants.NumericZero, "Add this Master as a direct Parent");
                List<BaseMstTreeViewItem> mstItemList = new List<BaseMstTreeViewItem>();
                UserRoleMstTreeViewItem moveMasterItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                long mstId = moveMasterItem.UserRoleMstData.BaseData.Id;
                string oldParentName = string.Empty;

                foreach (UserRoleMstTreeViewItem item in masterTreeView.Items)
                {
                    if (item.UserRoleMstData.BaseData.GroupId == CommonConstants.One && item.HasItems)
                    {
                        AddingMstTreeItemToMstTreeItemList(item, mstItemList);
                    }
                    BaseMstTreeViewItem mstItem = new BaseMstTreeViewItem(CommonConstants.NumericZero, string.Empty);
                    mstItem.BaseData = item.UserRoleMstData.BaseData;
                    mstItemList.Add(mstItem);
                }

                // Only an item that currently has a parent gets the extra steps. A group also gets
                // the pseudo-entry with id NumericZero, which stands for top level, and the
                // current parent is dropped because it is not a real move target.
                if (moveMasterItem.UserRoleMstData.BaseData.ParentId > CommonConstants.Zero)
                {
                    if (moveMasterItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One)
                    {
                        mstItemList.Add(mainParentInfo);
                    }

                    // Parent is taken from the visual tree; a configured root group sits in the
                    // tree view itself even when its ParentId > 0.
                    UserRoleMstTreeViewItem parentItem = moveMasterItem.Parent as UserRoleMstTreeViewItem;
                    if (parentItem != null)
                    {
                        oldParentName = parentItem.UserRoleMstData.BaseData.Name;

                        List<BaseMstTreeViewItem> list = mstItemList.Where(x => x.BaseData.Id.Equals(parentItem.UserRoleMstData.BaseData.Id)).ToList();
                        if (list.Count > CommonConstants.Zero)
                        {
                            mstItemList.Remove(list[0]);
                        }
                    }
                }

                // The item cannot be its own new parent, so its own entry is removed.
                List<BaseMstTreeViewItem> listtem = mstItemList.Where(x => x.BaseData.Id.Equals(moveMasterItem.UserRoleMstData.BaseData.Id)).ToList();
                if (listtem.Count > CommonConstants.Zero)
                {
                    mstItemList.Remove(listtem[0]);
                }

                MoveMastersWindow win = new MoveMastersWindow(mstItemList);
                win.txtMasterName.Text = moveMasterItem.UserRoleMstData.BaseData.Name;
                win.txtCurrentParent.Text = oldParentName;
                (win.cwin as CustomWindow).ShowDialog();
                if (win.MoveMasterClicked)
                {
                    BaseMstTreeViewItem newParentItem = win.NewParentBaseMstTreeItem;
                    // The pseudo-entry matches nothing in the full list, so the blank item with id
                    // NumericZero is passed on, and MovingMasterToTheNewSelectedParent then places
                    // the moved item at top level.
                    var newList = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(newParentItem.BaseData.Id)).ToList();
                    UserRoleMstTreeViewItem newParentMstTreeItem = new UserRoleMstTreeViewItem(CommonConstants.NumericZero, string.Empty);
                    if (newList.Count > CommonConstants.Zero)
                    {
                        newParentMstTreeItem = newList[0];
                    }
                    if (newParentItem.BaseData.Name == mainParentInfo.BaseData.Name)
                    {
                        MovingMasterToTheNewSelectedParent(mstId, oldParentName, newParentMstTreeItem);
                    }
                    else
                    {
                        MovingMasterToTheNewSelectedParent(mstId, oldParentName, newParentMstTreeItem);
                    }
                }
                else if (win.cwin.OKClicked)
                {
                    MoveMasterProcess();
                }
                moveMasterItem.IsSelected = false;
            }
            else
            {
                msh.MessageBox(MessageType.Warning, "Please Select the Master");
            }
        }

        /// <summary>
        /// Walks the visual children and adds each sub-group after its own descendants. A sub-group
        /// whose ParentId is the moving item is skipped with its whole subtree. Example: when
        /// moving group 4, its child group 9 and anything under 9 never become candidates, so an
        /// item cannot be moved beneath its own sub-group.
        /// </summary>
        private void AddingMstTreeItemToMstTreeItemList(UserRoleMstTreeViewItem item, List<BaseMstTreeViewItem> mstTreeItemList)
        {
            UserRoleMstTreeViewItem movableMstTreeItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
            if (item.HasItems)
            {
                foreach (UserRoleMstTreeViewItem mstItem in item.Items)
                {
                    if (mstItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One && mstItem.UserRoleMstData.BaseData.ParentId != movableMstTreeItem.UserRoleMstData.BaseData.Id)
                    {
                        AddingMstTreeItemToMstTreeItemList(mstItem, mstTreeItemList);
                        BaseMstTreeViewItem treeItem = new BaseMstTreeViewItem(CommonConstants.NumericZero, string.Empty);
                        treeItem.BaseData = mstItem.UserRoleMstData.BaseData;
                        mstTreeItemList.Add(treeItem);
                    }
                }
            }
        }

        /// <summary>
        /// Sends MstId and the new ParentId with MovingMaster; an empty reply counts as success.
        /// The code relies on masterTreeView.SelectedItem still being the moving item after the
        /// dialog closes. A non-empty oldParentName means the item had a visual parent to detach
        /// from; otherwise it is removed from the root.
        /// </summary>
        private void MovingMasterToTheNewSelectedParent(long mstId, string oldParentName, UserRoleMstTreeViewItem newParentTreeItem)
        {
            try
            {
                XElement usrMstXele = new XElement("Mst",
                                        new XElement("MstData", new XAttribute("MstId", mstId), new XAttribute("ParentId", newParentTreeItem.UserRoleMstData.BaseData.Id)));
                string result = dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), usrMstXele, OldTransTypes.MovingMaster.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    UserRoleMstTreeViewItem movableMstTreeItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                    if (!string.IsNullOrEmpty(oldParentName))
                    {
                        ((UserRoleMstTreeViewItem)movableMstTreeItem.Parent).Items.Remove(movableMstTreeItem);
                    }
                    else
                    {
                        masterTreeView.Items.Remove(movableMstTreeItem);
                    }
                    userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(mstId)).ToList()[0].UserRoleMstData.BaseData.ParentId = newParentTreeItem.UserRoleMstData.BaseData.Id;
                    // NumericZero stands for top level: the item is added to the tree view itself
                    // instead of under a parent item.
                    if (newParentTreeItem.UserRoleMstData.BaseData.Id != CommonConstants.NumericZero)
                    {
                        userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(mstId)).ToList()[0].UserRoleMstData.BaseData.ParentId = newParentTreeItem.UserRoleMstData.BaseData.Id;
                        newParentTreeItem.Items.Add(movableMstTreeItem);
                    }
                    else
                    {
                        userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(mstId)).ToList()[0].UserRoleMstData.BaseData.ParentId = newParentTreeItem.UserRoleMstData.BaseData.Id;
                        masterTreeView.Items.Add(movableMstTreeItem);
                    }
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void masterTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                RenameProcess();
            }
        }

        private void renameMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RenameProcess();
        }

        /// <summary>
        /// Resets the form, then opens the rename dialog pre-filled with the current header. The
        /// duplicate check always uses edit-mode semantics with the item's own Id. On an empty
        /// reply the header, the stored Name, the _treeList entry and, for groups, the GroupList
        /// entry are updated. Closing with OK but without renaming reopens the dialog.
        /// </summary>
        private void RenameProcess()
        {
            try
            {
                if (masterTreeView.SelectedItem != null)
                {
                    RefreshProcess();

                    UserRoleMstTreeViewItem renamebleItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                    RenameMastersWindow win = new RenameMastersWindow();
                    long mstId = renamebleItem.UserRoleMstData.BaseData.Id;
                    string currentName = ((UserRoleMstTreeViewItem)masterTreeView.SelectedItem).Header.ToString();
                    win.txtCurrentName.Text = currentName.Trim();
                    (win.cwin as CustomWindow).ShowDialog();
                    if (win.renameClicked)
                    {
                        if (!tch.DuplicateMasterExists(win.NewName, renamebleItem.UserRoleMstData.BaseData.TypeId, true, renamebleItem.UserRoleMstData.BaseData.Id))
                        {
                            string result = RenameDataProcess(mstId, win.NewName);
                            if (string.IsNullOrEmpty(result))
                            {
                                renamebleItem.Header = win.NewName;
                                renamebleItem.UserRoleMstData.BaseData.Name = win.NewName;

                                List<UserRoleMstTreeViewItem> tempItem = _treeList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(mstId)).ToList();
                                if (tempItem != null && tempItem.Count > 0)
                                {
                                    tempItem[0].UserRoleMstData.BaseData.Name = win.NewName;
                                }
                                if (renamebleItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One)
                                {
                                    // A renamed group must already be in GroupList; otherwise [0]
                                    // throws and the catch reports it. The combo is then rebound
                                    // so it shows the new name.
                                    _viewModel.GroupList.Where(x => x.Id.Equals(renamebleItem.UserRoleMstData.BaseData.Id)).ToList()[0].Name = win.NewName;
                                    comboGroup.ItemsSource = null;
                                    comboGroup.ItemsSource = _viewModel.GroupList;
                                }
                            }
                        }
                    }
                    else if (win.cwin.OKClicked)
                    {
                        RenameProcess();
                    }
                    renamebleItem.IsSelected = false;
                }
                else
                {
                    msh.MessageBox(MessageType.Warning, "Please Select the Master");
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Returns the raw reply; callers take an empty string as success.
        /// </summary>
        private string RenameDataProcess(long mstId, string newName)
        {
            XElement usrMstXele = new XElement("Mst",
                                        new XElement("MstData", new XAttribute("MstId", mstId), new XAttribute("Name", newName)));
            return dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), usrMstXele, OldTransTypes.RenamingMaster.ToString());
        }

        /// <summary>
        /// Only items without visible children can be inactivated. Inactive children are not in the
        /// tree, so a parent whose children are all inactive qualifies. The user must confirm
        /// before the form is reset and the request is sent.
        /// </summary>
        private void inactiveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (masterTreeView.SelectedItem != null)
            {
                UserRoleMstTreeViewItem selectedItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                if (!selectedItem.HasItems)
                {
                    if (msh.MessageBox(MessageType.Warning, "Are you sure Inactive the Master?", "Yes", "No"))
                    {
                        RefreshProcess();
                        InactivationProcess(selectedItem);
                    }
                }
                else
                {
                    msh.MessageBox(MessageType.Warning, "Do not Inactive the Master,Because Child Masters are there");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Warning, "Please Select the Master");
            }
        }

        /// <summary>
        /// Sends the Id with InactiveMaster; an empty reply counts as success. The item stays in
        /// the full list with Inactive set to One so reactivation can find it. A group also leaves
        /// GroupList, and indexing [0] throws into the catch if it is missing. The item leaves the
        /// tree, but _treeList is left as it is until the next reload.
        /// </summary>
        private void InactivationProcess(UserRoleMstTreeViewItem selectedItem)
        {
            try
            {
                long mstId = selectedItem.UserRoleMstData.BaseData.Id;

                XElement usrMstXele = new XElement("Mst",
                                        new XElement("MstData", new XAttribute("MstId", mstId)));

                string result = dch.GetResultFromDataBase(OldSPNames.sp_mst_treeview_items.ToString(), usrMstXele, OldTransTypes.InactiveMaster.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    selectedItem.UserRoleMstData.BaseData.Inactive = CommonConstants.One;
                    if (selectedItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One)
                    {
                        _viewModel.GroupList.Remove(_viewModel.GroupList.Where(x => x.Id.Equals(selectedItem.UserRoleMstData.BaseData.Id)).ToList()[0]);
                        comboGroup.ItemsSource = null;
                        comboGroup.ItemsSource = _viewModel.GroupList;
                    }
                    // A ParentId above NumericZero is taken to mean the item sits under a tree
                    // item rather than directly in the tree view.
                    if (selectedItem.UserRoleMstData.BaseData.ParentId > CommonConstants.NumericZero)
                    {
                        ((UserRoleMstTreeViewItem)selectedItem.Parent).Items.Remove(selectedItem);
                    }
                    else
                    {
                        masterTreeView.Items.Remove(selectedItem);
                    }
                }

            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Resets the form and editMode and reapplies screen configuration, but does not rebuild
        /// the tree; Refresh and the refresh menu add the rebuild.
        /// </summary>
        private void RefreshProcess()
        {
            ClearAndFocus();
            editMode = false;
            _viewModel._userRoleMstData.GroupData = null;
            _viewModel._userRoleMstData.RoleTypeData = null;
            ApplyCreateNewMasterData();
            ApplyingScreenConfiguration(masterTypeId);
        }

        /// <summary>
        /// Rebuilds from the in-memory list only; nothing new is read from the database.
        /// </summary>
        public void Refresh()
        {
            RefreshProcess();
            LoadingMstTreeViewByMstTreeViewItemListMechanism(masterTreeView, userRoleMstTreeViewItemList);
        }

        /// <summary>
        /// Same as RefreshProcess except that editMode is left alone; callers reach it on paths
        /// where editMode is already false.
        /// </summary>
        public void ClearAllControls()
        {
            ClearAndFocus();

            _viewModel._userRoleMstData.GroupData = null;
            _viewModel._userRoleMstData.RoleTypeData = null;
            ApplyCreateNewMasterData();
            ApplyingScreenConfiguration(masterTypeId);
        }

        /// <summary>
        /// Re-enables comboGroup, so the group choice is editable again after any code path that
        /// disabled it.
        /// </summary>
        public void ClearAndFocus()
        {
            _viewModel.ClearingValues();
            txtName.Focus();
            comboGroup.IsEnabled = true;
        }

        public bool SaveConfiguration()
        {
            mch.ConfigurationInMaster(masterTypeId, this);
            return false;
        }

        /// <summary>
        /// Deselecting matters because GroupCreationORUpdationProcess presets the new group's
        /// parent from the selected item; after this the dialog opens without a preset parent.
        /// </summary>
        public void CreateGroup()
        {
            RefreshProcess();
            if (masterTreeView.SelectedItem != null)
            {
                (masterTreeView.SelectedItem as UserRoleMstTreeViewItem).IsSelected = false;
            }

            GroupCreationORUpdationProcess();
        }

        /// <summary>
        /// Puts the selected item's name into comboGroup's Text. The selected item may be a group
        /// or a plain item.
        /// </summary>
        public void CreateNewMaster()
        {
            ClearAndFocus();
            editMode = false;
            ApplyCreateNewMasterData();
            if (masterTreeView.SelectedItem != null)
            {
                UserRoleMstTreeViewItem selectedItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                comboGroup.Text = selectedItem.UserRoleMstData.BaseData.Name;
            }
        }

        /// <summary>
        /// Leaves edit mode before the call, so GroupCreationORUpdationProcess takes its create
        /// branch with the selected item, if any, as the preset parent.
        /// </summary>
        public void CreateNewGroup()
        {
            ClearAndFocus();
            editMode = false;

            if (masterTreeView.SelectedItem != null)
            {
                UserRoleMstTreeViewItem selectedItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                comboGroup.Text = selectedItem.UserRoleMstData.BaseData.Name;
            }
            GroupCreationORUpdationProcess();
        }

        /// <summary>
        /// Same reset and deselection as CreateGroup, but no dialog is opened; the form is left
        /// ready for a plain item.
        /// </summary>
        public void CreateMaster()
        {
            RefreshProcess();
            if (masterTreeView.SelectedItem != null)
            {
                (masterTreeView.SelectedItem as UserRoleMstTreeViewItem).IsSelected = false;
            }
            ApplyCreateNewMasterData();

        }

        /// <summary>
        /// Picks the group or plain-item menu layout from the selected item's GroupId; with nothing
        /// selected every menu item is collapsed.
        /// </summary>
        private void masterTreeView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (masterTreeView.SelectedItem != null)
            {
                contextMenuTreeView.Visibility = Visibility.Visible;
                if (((UserRoleMstTreeViewItem)masterTreeView.SelectedItem).UserRoleMstData.BaseData.GroupId == CommonConstants.One)
                {
                    new ContextMenuHelper().MasterContextMenuConfigurationForGroupClick(contextMenuTreeView, masterTypeId);
                }
                else
                {
                    new ContextMenuHelper().MasterContextMenuConfigurationForMasterClick(contextMenuTreeView);
                }
            }
            else
            {
                new ContextMenuHelper().SetGivenContextMenuItemVisibilityCollapse(contextMenuTreeView);
            }
        }

        /// <summary>
        /// Both branches look up the selected item's ParentId in GroupList, so the form's group
        /// becomes the selected item's parent. The combo is cleared first, so when the parent is
        /// not in GroupList it is left empty.
        /// </summary>
        private void masterTreeView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (masterTreeView.SelectedItem != null)
            {
                UserRoleMstTreeViewItem selectedItem = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                comboGroup.SelectedIndex = -1;
                if (selectedItem.UserRoleMstData.BaseData.GroupId == CommonConstants.One)
                {
                    List<MstType> mstParentList = _viewModel.GroupList.Where(x => x.Id.Equals(selectedItem.UserRoleMstData.BaseData.ParentId)).ToList();
                    if (mstParentList.Count > CommonConstants.Zero)
                    {
                        _viewModel._userRoleMstData.GroupData = mstParentList[0];
                    }
                }
                else
                {
                    long parentId = selectedItem.UserRoleMstData.BaseData.ParentId;
                    List<MstType> mstParentList = _viewModel.GroupList.Where(x => x.Id.Equals(parentId)).ToList();
                    if (mstParentList.Count > CommonConstants.Zero)
                    {
                        _viewModel._userRoleMstData.GroupData = mstParentList[0];
                    }
                }
            }
        }

        private void newGroupMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CreateNewGroup();
        }

        /// <summary>
        /// Resets the form, then rebuilds the tree from memory only.
        /// </summary>
        private void refreshMenuItem_Click(object sender, RoutedEventArgs e)
        {
            RefreshProcess();
            LoadingMstTreeViewByMstTreeViewItemListMechanism(masterTreeView, userRoleMstTreeViewItemList);
        }

        /// <summary>
        /// Edit branch: opens the group dialog on the selected item's data and, on a confirmed
        /// save, copies the results back, renames the GroupList entry and rebinds the combo;
        /// editMode is cleared either way. Create branch: presets the parent from the selected
        /// item, and on a confirmed save builds a bold item from the dialog's data and adds it to
        /// the full list and GroupList. The dialog's results are read right after its constructor.
        /// </summary>
        public void GroupCreationORUpdationProcess()
        {
            if (editMode)
            {
                UserRoleMstTreeViewItem selectedItem = masterTreeView.SelectedItem as UserRoleMstTreeViewItem;
                if (selectedItem != null)
                {
                    CommonGroupMasterUC win = new CommonGroupMasterUC(masterTypeId, _viewModel.GroupList, editMode, new MstType(), selectedItem.UserRoleMstData.BaseData);

                    if (win.win.OKClicked && win.isSaveOrUpdate)
                    {
                        selectedItem.Header = win._commonMstData.Name.Trim();
                        selectedItem.UserRoleMstData.BaseData.Name = win._commonMstData.Name.Trim();
                        selectedItem.UserRoleMstData.BaseData.Code = win._commonMstData.Code.Trim();
                        selectedItem.UserRoleMstData.BaseData.Description = win._commonMstData.Description.Trim();
                        // Only plain items take the Group from the dialog; groups keep theirs.
                        if (selectedItem.UserRoleMstData.BaseData.GroupId != CommonConstants.One)
                        {
                            selectedItem.UserRoleMstData.BaseData.Group = win._commonMstData.Group;
                        }
                        selectedItem.UserRoleMstData.BaseData.GroupId = win._commonMstData.GroupId;
                        _viewModel.GroupList.Where(x => x.Id.Equals(selectedItem.UserRoleMstData.BaseData.Id)).ToList()[0].Name = selectedItem.UserRoleMstData.BaseData.Name;
                        comboGroup.ItemsSource = null;
                        comboGroup.ItemsSource = _viewModel.GroupList;
                    }
                }
                editMode = false;
            }
            else
            {
                CommonMstData selectedGroupData = new CommonMstData();
                if (masterTreeView.SelectedItem != null)
                {
                    UserRoleMstTreeViewItem item = (UserRoleMstTreeViewItem)masterTreeView.SelectedItem;
                    selectedGroupData.Group = tch.GetMstTypeDataByGivenList(item.UserRoleMstData.BaseData.Id, _viewModel.GroupList);
                }
                CommonGroupMasterUC win = new CommonGroupMasterUC(masterTypeId, _viewModel.GroupList, editMode, selectedGroupData.Group, new CommonMstData());
                if (win.win.OKClicked && win.isSaveOrUpdate)
                {
                    UserRoleMstTreeViewItem item = new UserRoleMstTreeViewItem(win._commonMstData.Id, win._commonMstData.Name.Trim());
                    item.UserRoleMstData.BaseData.TypeId = MasterTypeId;
                    item.UserRoleMstData.BaseData.ParentId = win._commonMstData.ParentId;
                    item.UserRoleMstData.BaseData.Code = win._commonMstData.Code.Trim();
                    item.UserRoleMstData.BaseData.Description = win._commonMstData.Description.Trim();
                    item.UserRoleMstData.BaseData.GroupId = win._commonMstData.GroupId;
                    userRoleMstTreeViewItemList.Add(item);
                    item.FontWeight = FontWeights.Bold;

                    // The new group goes under its parent's item when the parent is loaded, at top
                    // level when Group.Id is 0 or less, and nowhere in the tree when the parent is
                    // not loaded. It is not added to _treeList, so search finds it only after a
                    // reload.
                    if (win._commonMstData.Group.Id > CommonConstants.Zero)
                    {
                        List<UserRoleMstTreeViewItem> parentItem = userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(win._commonMstData.Group.Id)).ToList();
                        if (parentItem != null && parentItem.Count > CommonConstants.Zero)
                        {
                            userRoleMstTreeViewItemList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(win._commonMstData.Group.Id)).ToList()[0].Items.Add(item);
                        }
                    }
                    else
                    {
                        masterTreeView.Items.Add(item);
                    }

                    MstType newGroup = new MstType();
                    newGroup.Id = win._commonMstData.Id;
                    newGroup.Name = win._commonMstData.Name;
                    _viewModel.GroupList.Add(newGroup);
                    comboGroup.ItemsSource = null;
                    comboGroup.ItemsSource = _viewModel.GroupList;
                }
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            SearchTheMaster();
        }

        /// <summary>
        /// PreviewKeyDown sees Return before the text box handles it, so Enter runs the search.
        /// </summary>
        private void txtSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SearchTheMaster();
            }
        }

        /// <summary>
        /// Case-insensitive substring match over _treeList, in tree order. Repeating the same text
        /// steps to the next match and wraps to the first. Example with three matches: four
        /// searches select indexes 0, 1, 2 and 0, because the fourth raises searchCount to 3, which
        /// is not below 3. New text restarts at 0.
        /// </summary>
        public void SearchTheMaster()
        {
            if (!(string.IsNullOrEmpty(txtSearch.Text.Trim())))
            {
                List<UserRoleMstTreeViewItem> pmTreeViewItems = _treeList.Where(x => x.UserRoleMstData.BaseData.Name.ToLower().Contains(txtSearch.Text.ToLower().Trim())).ToList();
                if (pmTreeViewItems.Count > 0)
                {
                    if (searchText.ToLower() == txtSearch.Text.ToLower().Trim())
                    {
                        searchCount = searchCount + 1;
                    }
                    else
                    {
                        searchCount = 0;
                    }
                    // The wrap check also covers a shorter match list than last time, so indexing
                    // stays in range.
                    if (searchCount >= pmTreeViewItems.Count)
                    {
                        searchCount = 0;
                    }
                    SelectTheSearchItem(pmTreeViewItems[searchCount]);
                    searchText = txtSearch.Text.Trim();
                }
                else
                {
                    msh.MessageBox(MessageType.Warning, "No matching names were found.");
                    if (masterTreeView.SelectedItem != null)
                    {
                        (masterTreeView.SelectedItem as UserRoleMstTreeViewItem).IsSelected = false;
                    }
                }
            }
            else
            {
                msh.MessageBox(MessageType.Warning, "Enter the Text.");
                if (masterTreeView.SelectedItem != null)
                {
                    (masterTreeView.SelectedItem as UserRoleMstTreeViewItem).IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Selects the match, expands its ancestors so it is visible, and moves focus to it. Focus
        /// then returns to txtSearch, so the next Return keeps stepping through matches.
        /// </summary>
        private void SelectTheSearchItem(UserRoleMstTreeViewItem searchItem)
        {
            searchItem.IsSelected = true;
            SelectedItemParent(searchItem);
            searchItem.Focus();
            txtSearch.Focus();
        }

        /// <summary>
        /// Expands the parent if it has children, then climbs a level only while the grandparent is
        /// also in _treeList. Example: C under B under A, where A is a root with ParentId 0. B and
        /// A are both found, so B is expanded; the recursion then finds A but no item with Id 0, so
        /// A is expanded and the climb stops.
        /// </summary>
        private void SelectedItemParent(UserRoleMstTreeViewItem item)
        {
            List<UserRoleMstTreeViewItem> parentList = _treeList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(item.UserRoleMstData.BaseData.ParentId)).ToList();
            if (parentList.Count > 0)
            {
                List<UserRoleMstTreeViewItem> tList = _treeList.Where(x => x.UserRoleMstData.BaseData.Id.Equals(parentList[0].UserRoleMstData.BaseData.ParentId)).ToList();
                if (parentList[0].HasItems)
                {
                    parentList[0].IsExpanded = true;
                }

                if (tList.Count > 0)
                {
                    SelectedItemParent(parentList[0]);
                }
            }
        }

        /// <summary>
        /// Both configuration hooks ignore sender and return a fresh configuration-only instance
        /// built by the bool constructor.
        /// </summary>
        public UserControl GetTransConfigBtnClick(object sender)
        {
            return new UserRoleMstUC(true);
        }

        public UserControl GetTransConfigRestoreClick(object sender)
        {
            return new UserRoleMstUC(true);
        }
    }
}
