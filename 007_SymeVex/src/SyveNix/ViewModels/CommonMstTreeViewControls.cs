/*
 * Loads one menu item's master records from the database into a WPF tree, then drives that tree's
 * context menu, search and keyboard rename. The constructor fetches XML rows and turns them into a
 * flat item list. It derives the group list from that flat list and then builds the hierarchy by
 * linking each item's ParentId to another item's Id. Clicks and menu commands go to the
 * IMasterTreeViewProperties instance, some after a helper call that receives this control.
 * treeViewItemList is the one shared source for tree building, grouping, search and ancestor
 * lookup, and searchCount with searchText carry search position between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace SyveNix.ViewModels
{
    public partial class CommonMstTreeViewControls : System.Windows.Controls.UserControl
    {
        private BelveLin.Helpers.DataConnHelper dch;

        private TellaDex.Helpers.MstListHelper lh;

        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;

        private CalveRel.Rules.IMasterTreeViewProperties _iMasterTreeViewProp;

        /// <summary>
        /// Flat list of every loaded item, active or inactive, filled once in the constructor;
        /// refresh, search and ancestor expansion all read this list rather than the tree.
        /// </summary>
        public List<CommonMstTreeViewItem> treeViewItemList;

        /// <summary>
        /// Items whose GroupId is 1, passed to the rename and inactivate helpers.
        /// </summary>
        public List<CalveRel.Constants.MstType> _groupList;

        private FI_MasterConfigLib.Helper.MstConfigHelper mch;

        private FI_MessageLib.Helper.MSGHelper msh;

        /// <summary>
        /// Index into the current match list; advanced when the same text is searched again.
        /// </summary>
        private int searchCount;

        /// <summary>
        /// Trimmed text of the last successful search, compared with the box to decide whether to
        /// advance or restart.
        /// </summary>
        private string searchText = string.Empty;

        private SyveNix.Helpers.MstPropertiesHelper mph;

        /// <summary>
        /// The order of assignments matters: _fmData, dch, lh and msh must be set before the item
        /// list is fetched, the group list filters that item list, and the tree is built last from
        /// it.
        /// </summary>
        public CommonMstTreeViewControls(FI_SessionLib.Constants.LandevelMenuItemData fmData, CalveRel.Rules.IMasterTreeViewProperties iMasterTreeViewProp)
        {
            this.InitializeComponent();
            this.mch.ValidationForInactiveMaster(this.inactiveMenuItem);
            this._iMasterTreeViewProp = iMasterTreeViewProp;
            this._fmData = fmData;
            TellaDex.Helpers.MstListHelper mstListHelper = default(TellaDex.Helpers.MstListHelper);
            this.lh = mstListHelper;
            FI_MessageLib.Helper.MSGHelper mSGHelper = default(FI_MessageLib.Helper.MSGHelper);
            this.msh = mSGHelper;
            this.dch = new BelveLin.Helpers.DataConnHelper();
            FI_MasterConfigLib.Helper.MstConfigHelper mstConfigHelper = default(FI_MasterConfigLib.Helper.MstConfigHelper);
            this.mch = mstConfigHelper;
            this.treeViewItemList = this.GetCommonMstTreeViewItemList();
            this._groupList = this.GetGroupList();
            this.LoadingMstTreeViewByMstTreeViewItemListMechanism(this.masterTreeView, this.treeViewItemList);
        }

        private List<CommonMstTreeViewItem> GetCommonMstTreeViewItemList()
        {
            List<CommonMstTreeViewItem> lstcmtvItem = new List<CommonMstTreeViewItem>();
            try
            {
                // For a MenuItemId of 5 the request is <Mst><MstData TypeId="5" /></Mst>.
                XElement xe = new XElement("Mst", new XElement("MstData", new XAttribute("TypeId", this._fmData.MenuItemId)));
								// The procedure and transaction type are passed as the enum
								// members' names, not their numeric values.
								string result = this.dch.GetResultFromDataBase(CalroVio.Enums.OldSPNames.RTMstData.ToString(), xe, CalroVio.Enums.OldTransTypes.CommonMastersTVData.ToString());
                // A null or empty result leaves the list empty, so the tree load that follows does
                // nothing.
                if (!string.IsNullOrEmpty(result))
                {
                    foreach (XElement itemXE in XElement.Parse(result).Elements())
                    {
                        // Each top-level element carries the TypeId applied to all of its child
                        // rows; a missing attribute throws here and lands in the catch below.
                        int typeId = Convert.ToInt32(itemXE.Attribute("TypeId").Value);
                        foreach (XElement xElement in itemXE.Elements())
                        {
                            SyveNix.Helpers.MstTreeHelper mth = default(SyveNix.Helpers.MstTreeHelper);
                            CommonMstTreeViewItem item = mth.GetCommonMstTreeViewItem(xElement, typeId);
                            // Rows without a group take the group id from their ParentId
                            // attribute, and the group name from GetCommonMstData on that id.
                            if (item.BaseData.GroupId == 0)
                            {
                                item.BaseData.Group.Id = Convert.ToInt64(xElement.Attribute("ParentId").Value);
                                CalveRel.Constants.CommonMstData cmd = this.lh.GetCommonMstData(item.BaseData.Group.Id);
                                item.BaseData.Group.Name = cmd.Name;
                            }
                            lstcmtvItem.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown as an error box and the items gathered before it are still
                // returned.
                this.msh.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
            return lstcmtvItem;
        }

        public CommonMstTreeViewItem GetCommonMstTreeViewItem(CalveRel.Constants.CommonMstData data)
        {
            // Id and Name go to the item's constructor, and the whole record is kept as BaseData
            // for later filtering.
            return new CommonMstTreeViewItem(data.Id, data.Name)
            {
                BaseData = data
            };
        }

        private List<CalveRel.Constants.MstType> GetGroupList()
        {
            List<CalveRel.Constants.MstType> lstGroup = new List<CalveRel.Constants.MstType>();
            // Items with GroupId 1 become groups; an item with Id 12 and Name "Raw" yields a
            // MstType with the same Id and Name.
            foreach (CommonMstTreeViewItem ctvItem in (from x in this.treeViewItemList
                                                       where x.BaseData.GroupId == 1
                                                       select x).ToList())
            {
                CalveRel.Constants.MstType dt = new CalveRel.Constants.MstType();
                dt.Id = ctvItem.BaseData.Id;
                dt.Name = ctvItem.BaseData.Name;
                lstGroup.Add(dt);
            }
            return lstGroup;
        }

        public void LoadingMstTreeViewByMstTreeViewItemListMechanism(System.Windows.Controls.TreeView treeView, List<CommonMstTreeViewItem> mstTreeViewList)
        {
            // A null or empty list returns early without clearing, so any existing tree stays as
            // it was.
            if (mstTreeViewList != null && mstTreeViewList.Count > 0)
            {
                this.AddingMstTreeViewItemsToTreeView(treeView, mstTreeViewList);
            }
        }

        private void AddingMstTreeViewItemsToTreeView(System.Windows.Controls.TreeView treeView, List<CommonMstTreeViewItem> mstTreeViewList)
        {
            try
            {
                // Clearing first lets refresh rebuild into the same TreeView without leaving the
                // earlier roots in place.
                treeView.Items.Clear();
                // Roots are the items whose ParentId is 0.
                using (List<CommonMstTreeViewItem>.Enumerator enumerator = (from x in mstTreeViewList
                                                                            where x.BaseData.ParentId.Equals(0L)
                                                                            select x).ToList().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        CommonMstTreeViewItem parentItem = enumerator.Current;
                        // An inactive root is skipped, and its whole subtree is dropped with it,
                        // because children are only looked up under items that were added.
                        if (parentItem.BaseData.Inactive == 0)
                        {
                            treeView.Items.Add(parentItem);
                            // Children are found by scanning the full list for ParentId equal to
                            // this root's Id.
                            List<CommonMstTreeViewItem> childList = (from x in mstTreeViewList
                                                                     where x.BaseData.ParentId.Equals(parentItem.BaseData.Id)
                                                                     select x).ToList();
                            if (childList != null && childList.Count > 0)
                            {
                                this.AddingChildItemsToParentTreeViewItem(parentItem, childList, mstTreeViewList);
                            }
                            // GroupId 0 shows in normal weight; every other GroupId shows bold.
                            if (parentItem.BaseData.GroupId == 0)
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
            }
            catch (Exception ex)
            {
                this.msh.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Recursively attaches each active child under its parent and then its own children, so
        /// the depth follows the ParentId chains. An item with Id 3 and ParentId 1 goes under item
        /// 1, and items with ParentId 3 go under it.
        /// </summary>
        private void AddingChildItemsToParentTreeViewItem(CommonMstTreeViewItem parentItem, List<CommonMstTreeViewItem> childList, List<CommonMstTreeViewItem> list)
        {
            try
            {
                // The same item objects are reused on refresh, and a WPF element can sit in only
                // one Items collection, so the old children are removed before they are re-added.
                parentItem.Items.Clear();
                using (List<CommonMstTreeViewItem>.Enumerator enumerator = childList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        CommonMstTreeViewItem item = enumerator.Current;
                        // Inactive children are skipped together with all their descendants.
                        if (item.BaseData.Inactive == 0)
                        {
                            parentItem.Items.Add(item);
                            // Searches the full list, not just childList, so grandchildren at any
                            // depth are found.
                            List<CommonMstTreeViewItem> childInnerList = (from x in list
                                                                          where x.BaseData.ParentId.Equals(item.BaseData.Id)
                                                                          select x).ToList();
                            if (childInnerList != null && childInnerList.Count > 0)
                            {
                                this.AddingChildItemsToParentTreeViewItem(item, childInnerList, list);
                            }
                            if (item.BaseData.GroupId == 0)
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
            }
            catch (Exception ex)
            {
                this.msh.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Chooses which context menu entries show, based on the selected item; with nothing
        /// selected, every entry is collapsed.
        /// </summary>
        private void masterTreeView_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.masterTreeView.SelectedItem != null)
            {
                this.contextMenuTreeView.Visibility = System.Windows.Visibility.Visible;
                // Group items (GroupId 1) get the full menu; any other item gets the set without
                // the new-group and new-master entries.
                if (((CommonMstTreeViewItem)this.masterTreeView.SelectedItem).BaseData.GroupId == 1)
                {
                    this.GetContextMenuAllItemsVisible();
                    return;
                }
                this.GetContextMenuVisibleAndCollapsed();
                return;
            }
            else
            {
                this.GetContextMenuAllItemsCollapsed();
            }
        }

        /// <summary>
        /// The inactive entry is only touched for admin users; for others it keeps whatever
        /// visibility it last had.
        /// </summary>
        public void GetContextMenuAllItemsVisible()
        {
            this.newGroupMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.newMasterMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.editMenuItem.Visibility = System.Windows.Visibility.Visible;
            if (FI_SessionLib.Constants.UserValidationHelper.ValidationForAdminUser())
            {
                this.inactiveMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            }
            this.moveMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.refreshMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.renameMenuItem.Visibility = System.Windows.Visibility.Visible;
        }

        public void GetContextMenuAllItemsCollapsed()
        {
            this.newGroupMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.newMasterMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.editMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.inactiveMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.moveMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.refreshMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.renameMenuItem.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// For admin users the inactive entry is made visible; for other users it is left as it
        /// was.
        /// </summary>
        public void GetContextMenuVisibleAndCollapsed()
        {
            this.newGroupMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.newMasterMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            this.editMenuItem.Visibility = System.Windows.Visibility.Visible;
            if (FI_SessionLib.Constants.UserValidationHelper.ValidationForAdminUser())
            {
                this.inactiveMenuItem.Visibility = System.Windows.Visibility.Visible;
            }
            this.moveMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.refreshMenuItem.Visibility = System.Windows.Visibility.Visible;
            this.renameMenuItem.Visibility = System.Windows.Visibility.Visible;
        }

        private void masterTreeView_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With no IMasterTreeViewProperties instance supplied, mouse and menu actions are
            // ignored.
            if (this._iMasterTreeViewProp != null)
            {
                this._iMasterTreeViewProp.MouseLeftButtonUp();
            }
        }

        private void masterTreeView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                this._iMasterTreeViewProp.MasterDoubleClick();
            }
        }

        private void newGroupMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                this._iMasterTreeViewProp.NewGroup();
            }
        }

        private void newMasterMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                this._iMasterTreeViewProp.NewMaster();
            }
        }

        private void editMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                this._iMasterTreeViewProp.EditMaster();
            }
        }

        private void inactiveMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                // The helper runs with this control and the group list before the interface is
                // told about the action.
                this.mph.InactiveMasterProcess(this, this._groupList);
                this._iMasterTreeViewProp.InactiveMaster();
            }
        }

        private void moveMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Move and rename need a selected item; the other commands do not check for one.
            if (this._iMasterTreeViewProp != null && this.masterTreeView.SelectedItem != null)
            {
                this.mph.MoveMenuItemMaster(this);
                this._iMasterTreeViewProp.MoveMaster();
            }
        }

        private void refreshMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                // The tree is rebuilt from the list already in memory, so nothing is fetched from
                // the database again here.
                this._iMasterTreeViewProp.RefreshMaster();
                this.LoadingMstTreeViewByMstTreeViewItemListMechanism(this.masterTreeView, this.treeViewItemList);
            }
        }

        private void renameMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null && this.masterTreeView.SelectedItem != null)
            {
                this.mph.MasterRenameMenuItemProcess(this, this._groupList);
                this._iMasterTreeViewProp.RenameMaster();
            }
        }

        private void txtSearch_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key starts a search, so Enter in the box repeats it and steps to the
            // next match.
            if (this._iMasterTreeViewProp != null && e.Key == Key.Return)
            {
                this.SearchTheMaster();
            }
        }

        private void btnSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._iMasterTreeViewProp != null)
            {
                this.SearchTheMaster();
                // The helper receives the count and text as they stand after the search above, and
                // its returned string replaces searchText.
                string empty = this.mph.SearchTheMaster(this.txtSearch, this, this.searchCount, this.searchText);
                this.searchText = empty;
            }
        }

        /// <summary>
        /// Steps through case-insensitive name matches one per call. With three matches and the
        /// same text each time, the selection goes to index 0, 1, 2 and then back to 0. Typing new
        /// text restarts at 0.
        /// </summary>
        public void SearchTheMaster()
        {
            if (!string.IsNullOrEmpty(this.txtSearch.Text.Trim()))
            {
                // Both sides are lowercased and the box text is trimmed, so "  ste " matches
                // "Steel".
                List<CommonMstTreeViewItem> searchList = (from x in this.treeViewItemList
                                                          where x.BaseData.Name.ToLower().Contains(this.txtSearch.Text.ToLower().Trim())
                                                          select x).ToList();
                if (searchList.Count > 0)
                {
                    // searchText is stored trimmed, so extra spaces around repeated text still
                    // count as the same search.
                    if (this.searchText.ToLower() == this.txtSearch.Text.ToLower().Trim())
                    {
                        this.searchCount++;
                    }
                    else
                    {
                        this.searchCount = 0;
                    }
                    // Wraps around once the index runs past the last match.
                    if (this.searchCount == searchList.Count)
                    {
                        this.searchCount = 0;
                    }
                    this.SelectTheSearchItem(searchList[this.searchCount]);
                    this.searchText = this.txtSearch.Text.Trim();
                    return;
                }
                // With no match, any current selection is cleared so that a stale highlight is not
                // taken as a result.
                this.msh.MessageBox(CalroVio.Enums.MessageType.Info, "No matching names were found.");
                if (this.masterTreeView.SelectedItem != null)
                {
                    ((CommonMstTreeViewItem)this.masterTreeView.SelectedItem).IsSelected = false;
                    return;
                }
            }
            else
            {
                this.msh.MessageBox(CalroVio.Enums.MessageType.Info, "Enter the Text.");
                if (this.masterTreeView.SelectedItem != null)
                {
                    ((CommonMstTreeViewItem)this.masterTreeView.SelectedItem).IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Selects the match and expands its ancestors so it is visible. Focus goes to the item to
        /// bring it into view and then returns to the search box so Enter searches again.
        /// </summary>
        public void SelectTheSearchItem(CommonMstTreeViewItem searchItem)
        {
            searchItem.IsSelected = true;
            this.SelectedItemParent(searchItem);
            searchItem.Focus();
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Walks up the ParentId chain in the flat list and expands each ancestor. For C under B
        /// under root A, B is expanded and the walk recurses to B. It then expands A and stops,
        /// because no item has A's ParentId of 0 as its Id.
        /// </summary>
        public void SelectedItemParent(CommonMstTreeViewItem item)
        {
            List<CommonMstTreeViewItem> parentList = (from x in this.treeViewItemList
                                                      where x.BaseData.Id.Equals(item.BaseData.ParentId)
                                                      select x).ToList();
            if (parentList.Count > 0)
            {
                List<CommonMstTreeViewItem> grandParentList = (from x in this.treeViewItemList
                                                               where x.BaseData.Id.Equals(parentList[0].BaseData.ParentId)
                                                               select x).ToList();
                // HasItems is false when every child was inactive and left out, so no expansion is
                // attempted.
                if (parentList[0].HasItems)
                {
                    parentList[0].IsExpanded = true;
                }
                if (grandParentList.Count > 0)
                {
                    this.SelectedItemParent(parentList[0]);
                }
            }
        }

        private void masterTreeView_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // F2 on a selected item runs the same rename steps as the context menu.
            if (this._iMasterTreeViewProp != null && this.masterTreeView.SelectedItem != null && e.Key == Key.F2)
            {
                this.mph.MasterRenameMenuItemProcess(this, this._groupList);
                this._iMasterTreeViewProp.RenameMaster();
            }
        }
    }
}
