/*
 * Lets the user pick account types and then account groups from two checkbox combo boxes, and
 * shows the chosen names as text. The constructor either reuses type and group lists passed in or
 * builds them, marking entries as selected when their ids appear in the configured type and group
 * id lists. Checking or unchecking a type rebuilds the group list from the selected types through
 * GetGroupsList, which rebinds the group combo and refreshes the group text. Checking a group only
 * refreshes that text. TypeList and newGroupList are public, and lists of the same type can be
 * handed back in through the constructor.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FI_SessionLib.Constants;

namespace FI_MasterConfigLib.Configuration
{
    /// <summary>
    /// Interaction logic for AccountsTreeGroupConfigurationUC.xaml
    /// </summary>
    public partial class AccountsTreeGroupConfigurationUC : UserControl
    {
        #region Global References

        /// <summary>
        /// Type entries bound to comboType; each entry's Selected flag is what SetTypeText and the
        /// type check handlers read.
        /// </summary>
        public List<ReportSelectionCommonMstData> TypeList;
        private AGroupConfigData _headerData;
        private TellaDex.Helpers.PrepareQueryHelper _pqh;
        /// <summary>
        /// Full set of account tree groups that GetGroupsList filters by type; nothing here
        /// modifies it.
        /// </summary>
        private List<AccountsGroupConfigData> _accountsTreeGroupsList;
        /// <summary>
        /// Group entries bound to comboGroups; GetGroupsList replaces it with a new instance on
        /// every call, so SetGroupText reads whichever list was built last.
        /// </summary>
        public List<ReportSelectionCommonMstData> newGroupList;
        /// <summary>
        /// Type ids that start out selected when GetTypeList builds the type list.
        /// </summary>
        private List<int> _configTypeIdsList;
        /// <summary>
        /// Group ids that start out selected whenever GetGroupsList builds group entries; a
        /// non-empty list also makes the constructor build groups up front.
        /// </summary>
        private List<long> _configGroupIdsList;

        #endregion
        #region Constructor
        public AccountsTreeGroupConfigurationUC(List<AccountsGroupConfigData> accountsTreeGroupsList, List<ReportSelectionCommonMstData> existTypeList, List<ReportSelectionCommonMstData> existGroupList, List<int> configTypeIdsList, List<long> configGroupIdsList)
        {
            InitializeComponent();
            // These fields must be set before GetTypeList runs, because it reads
            // _configTypeIdsList to pre-select types.
            _accountsTreeGroupsList = accountsTreeGroupsList;
            _configTypeIdsList = configTypeIdsList;
            _configGroupIdsList = configGroupIdsList;
            _headerData = new AGroupConfigData();
            // A non-empty list passed in is reused as it is, keeping its Selected flags; otherwise
            // a fresh list is built from the enum.
            if(existTypeList != null && existTypeList.Count > 0)
            {
                TypeList = existTypeList;
                SetTypeText();
            }
            else
            {
                TypeList = GetTypeList();
                SetTypeText();
            }
            comboType.ItemsSource = TypeList;
            if (existGroupList != null && existGroupList.Count>0 )
            {
                newGroupList = existGroupList;
                comboGroups.ItemsSource = newGroupList;
                SetGroupText();
            }
            else
            {
                // Groups are built up front only when some group ids are configured, and then only
                // from the types already marked selected; with no configured ids the group list
                // starts empty.
                if(_configGroupIdsList.Count > 0)
                {
                    List<ReportSelectionCommonMstData> selectedTypesList = TypeList.Where(x => x.Selected).ToList();
                    if(selectedTypesList != null && selectedTypesList.Count > 0)
                    {
                        GetGroupsList(selectedTypesList);
                    }
                }
                else
                {
                    newGroupList = new List<ReportSelectionCommonMstData>();
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds one entry with Id 1 named All, plus one entry for each MstTypeId value contained
        /// in AccountsWithBankODGroup, named by the enum description and selected when its id is in
        /// _configTypeIdsList. The list is sorted by name, so the All entry's position depends on
        /// how its name compares with the others.
        /// </summary>
        public List<ReportSelectionCommonMstData> GetTypeList()
        {
            List<ReportSelectionCommonMstData> list = new List<ReportSelectionCommonMstData>();
            ReportSelectionCommonMstData allType = new ReportSelectionCommonMstData(1, "All");
            list.Add(allType);
            foreach (MstTypeId item in Enum.GetValues(typeof(MstTypeId)))
            {
                int value = Convert.ToInt32(item);
                if (new MstTypeGroup().AccountsWithBankODGroup.Contains(value))
                {
                    ReportSelectionCommonMstData type = new ReportSelectionCommonMstData(value, LoginUserSession.GetEnumDescription(item));
                    if(_configTypeIdsList.Contains(value))
                    {
                        type.Selected = true;
                    }
                    list.Add(type);
                }
            }
            Type_SortByName sortingClass = new Type_SortByName();
            list.Sort(sortingClass);
            return list;
        }
        private void comboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// When the first entry in TypeList is selected, groups are built for every type in the
        /// list; otherwise only for the selected ones, and with nothing selected the group list is
        /// left as it was.
        /// </summary>
        private void chbxcomboType_Checked(object sender, RoutedEventArgs e)
        {
            SetTypeText();
            if (TypeList.Count > 0)
            {
                if (TypeList[0].Selected)
                {
                    GetGroupsList(TypeList);
                }
                else
                {
                    List<ReportSelectionCommonMstData> selectedTypesList = TypeList.Where(x => x.Selected).ToList();
                    if(selectedTypesList != null && selectedTypesList.Count > 0)
                    {
                        GetGroupsList(selectedTypesList);
                    }
                }
            }
        }
        /// <summary>
        /// Shows the names of all types when the first entry is selected, otherwise the names of
        /// the selected types, each passed through _pqh.list; with no selection the text is
        /// cleared, and an empty TypeList leaves the text unchanged.
        /// </summary>
        private void SetTypeText()
        {
            if (TypeList.Count > 0)
            {
                if (TypeList[0].Selected)
                {
                    List<string> typeNames = TypeList.Select(x => x.Name).ToList();
                    if (typeNames != null && typeNames.Count > 0)
                    {
                        string str = _pqh.list(typeNames);
                        txttype.Text = str;
                    }
                    else
                    {
                        txttype.Text = string.Empty;
                    }
                }
                else
                {
                    List<ReportSelectionCommonMstData> selectedTypesList = TypeList.Where(x => x.Selected).ToList();
                    if (selectedTypesList != null && selectedTypesList.Count > 0)
                    {
                        List<string> typeNames = selectedTypesList.Select(x => x.Name).ToList();
                        if (typeNames != null && typeNames.Count > 0)
                        {
                            string str = _pqh.list(typeNames);
                            txttype.Text = str;
                        }
                        else
                        {
                            txttype.Text = string.Empty;
                        }
                    }
                    else
                    {
                        txttype.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds newGroupList from scratch, skipping types whose Id is not positive. Selection
        /// comes only from _configGroupIdsList, so a group checked by hand before the rebuild comes
        /// back unchecked unless its id is configured.
        /// </summary>
        private void GetGroupsList(List<ReportSelectionCommonMstData> selectedTypesList)
        {
            newGroupList = new List<ReportSelectionCommonMstData>();
            for(int i=0; i<selectedTypesList.Count; i++)
            {
                if(selectedTypesList[i].Id > 0)
                {
                    // A group matches when its base record has GroupId 1, Inactive 0 and the
                    // type's Id, or when its tree type or tree parent type equals that Id and
                    // TreeTypeId differs from TreeId. Example for type 5: a record with
                    // TreeParentTypeId 5, TreeTypeId 7 and TreeId 9 matches, while TreeTypeId 5
                    // with TreeId 5 matches only through the first branch.
                    List<AccountsGroupConfigData> list = _accountsTreeGroupsList.Where(x => (x.BaseData.GroupId == 1 && x.BaseData.Inactive == 0 && x.BaseData.TypeId == selectedTypesList[i].Id) || (((x.TreeTypeId == selectedTypesList[i].Id) || (x.TreeParentTypeId == selectedTypesList[i].Id)) && (x.TreeTypeId != x.TreeId))).ToList();
                    if (list != null)
                    {
                        foreach (AccountsGroupConfigData item in list)
                        {
                            ReportSelectionCommonMstData obj = new ReportSelectionCommonMstData();
                            obj.Id = item.BaseData.Id;
                            obj.Name = item.BaseData.Name;
                            obj.TypeId = item.BaseData.TypeId;
                            if(_configGroupIdsList.Contains(obj.Id))
                            {
                                obj.Selected = true;
                            }
                            newGroupList.Add(obj);
                        }
                    }
                }
            }
            // Clearing ItemsSource first makes the combo drop its old items before it binds the
            // new list.
            comboGroups.ItemsSource = null;
            comboGroups.ItemsSource = newGroupList;
            SetGroupText();
        }

        /// <summary>
        /// Runs the same steps as the Checked handler, so unchecking a type also rebuilds groups
        /// from the types that stay selected.
        /// </summary>
        private void chbxcomboType_Unchecked(object sender, RoutedEventArgs e)
        {
            SetTypeText();
            if (TypeList.Count > 0)
            {
                if (TypeList[0].Selected)
                {
                    GetGroupsList(TypeList);
                }
                else
                {
                    List<ReportSelectionCommonMstData> selectedTypesList = TypeList.Where(x => x.Selected).ToList();
                    if (selectedTypesList != null && selectedTypesList.Count > 0)
                    {
                        GetGroupsList(selectedTypesList);
                    }
                }
            }
        }

        private void chbxGroups_Checked(object sender, RoutedEventArgs e)
        {
            SetGroupText();
        }
        private void chbxGroups_Unchecked(object sender, RoutedEventArgs e)
        {
            SetGroupText();
        }
        /// <summary>
        /// Shows the selected group names through _pqh.list, or clears the text when no group is
        /// selected.
        /// </summary>
        private void SetGroupText()
        {
            List<ReportSelectionCommonMstData> SelectedGroupsList = newGroupList.Where(x => x.Selected).ToList();
            if (SelectedGroupsList != null && SelectedGroupsList.Count > 0)
            {
                List<string> GroupNames = SelectedGroupsList.Select(x => x.Name).ToList();
                if (GroupNames != null && GroupNames.Count > 0)
                {
                    string str = _pqh.list(GroupNames);
                    txtGroups.Text = str;
                }
                else
                {
                    txtGroups.Text = string.Empty;
                }
            }
            else
            {
                txtGroups.Text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Orders entries by Name using culture-sensitive string.Compare, where a null name sorts
    /// before any non-null one.
    /// </summary>
    internal class Type_SortByName : IComparer<ReportSelectionCommonMstData>
    {
        public int Compare(ReportSelectionCommonMstData x, ReportSelectionCommonMstData y)
        {
            return string.Compare(x.Name, y.Name);
        }
    }
}
