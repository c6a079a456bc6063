/*
 * Manages the master records shown in a tree view: it reactivates, searches, moves, renames and
 * inactivates them, and creates or edits group masters. Every database change builds a small XML
 * element, a "Mst" root with "MstData" children carrying attributes, and sends it through
 * DataConnHelper to the masters stored procedure together with a transaction type name. An empty
 * result string is treated as success, and only then are the tree items, the flat treeViewItemList
 * used for search and the group list updated to match. Most actions work on the tree's currently
 * selected item and show a modal window before changing anything. The struct keeps no state, so
 * all shared state lives in the passed CommonMstTreeViewControls and group lists.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using SyveNix.ViewModels;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    /// <summary>
    /// Has no fields, so any default instance behaves the same, and every method works only on the
    /// controls and lists passed in.
    /// </summary>
    public struct MstPropertiesHelper
    {
        #region---------- To check the Data

        /// <summary>
        /// Puts one MstData element with a MstId attribute under the Mst root for each item, in
        /// list order. An empty list sends a Mst element with no children. The raw result string is
        /// returned unchanged.
        /// </summary>
        public string ActiveDataProcessForBaseMstTreeViewItems(List<BaseMstTreeViewItem> list)
        {
            XElement mstElem = new XElement("Mst");
            foreach (BaseMstTreeViewItem item in list)
            {
                XElement mstTypeElem = new XElement("MstData", new XAttribute("MstId", item.BaseData.Id));
                mstElem.Add(mstTypeElem);
            }
            // The transaction type name selects the operation inside the shared masters procedure.
            // ShowInactiveMastersProcess calls this same transaction and reads an empty reply as
            // success.
            return new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), mstElem, OldTransTypes.ActiveDataProcessForBaseMstTreeViewItems.ToString());
        }

        #endregion

        /// <summary>
        ///The SelectedItem group will set in the MasterControlView group
        /// </summary>
        public void MasterMouseLeftButtonUp(CommonMstTreeViewControls uc, List<MstType> groupList, CommonMstData headerData)
        {
            // With no selection nothing happens, and headerData keeps whatever group it already
            // had.
            if (uc.masterTreeView.SelectedItem != null)
            {
                CommonMstTreeViewItem selectedItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;
                // GroupId 1 marks a group master, whose own Id this file keeps mirrored in
                // groupList during rename, inactivation and creation.
                if (selectedItem.BaseData.GroupId == 1)
                {
                    // Takes the first groupList entry whose Id equals the item's ParentId. For
                    // example, ParentId 5 with an entry of Id 5 sets that entry, while no match
                    // sets null, so a stale group from an earlier selection is never kept.
                    List<MstType> mstTypeList = groupList.Where(x => x.Id.Equals(selectedItem.BaseData.ParentId)).ToList();   //This will compare with the child item of the parent in the master list
                    if (mstTypeList.Count > 0)
                    {
                        headerData.Group = mstTypeList[0];
                    }
                    else
                    {
                        headerData.Group = null;
                    }
                }
                else
                {
                    // Non-group items resolve their group the same way, from the parent's id.
                    long id = selectedItem.BaseData.ParentId;    //This will be parent mst id
                    List<MstType> mstTypeList = groupList.Where(x => x.Id.Equals(id)).ToList();
                    if (mstTypeList.Count > 0)
                    {
                        headerData.Group = null;
                        headerData.Group = mstTypeList[0];
                    }
                    else
                    {
                        headerData.Group = null;
                    }
                }
            }
        }

        #region 1)Show Inactive

        /// <summary>
        /// This methode used to Show the Inactive Masters
        /// </summary>
        public void ShowInactiveMastersProcess(FusilMenuItemData fmData, CommonMstTreeViewControls uc)
        {
            // Every failure in the query, the XML parse or the window surfaces only as an error
            // message box.
            try
            {
                /*-----this will get the inactive masters of the type from database-----*/

                XElement mstElem = new XElement("Mst",
                    new XElement("MstData",
                        new XAttribute("TypeId", fmData.MenuItemId)));
                // The menu item id is sent as TypeId, so the query covers only masters of the type
                // behind this menu entry.
                string resultStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), mstElem, OldTransTypes.GetInactiveMstXmlData.ToString());

                // An empty reply means there is nothing inactive, so the user gets a message
                // instead of the window.
                if (!string.IsNullOrEmpty(resultStr))
                {
                    // XElement.Parse throws on malformed text, and the catch below reports that as
                    // an error.
                    ShowInactiveMastersWindow showMasterWin = new ShowInactiveMastersWindow(XElement.Parse(resultStr), fmData.MenuItemId);
                    showMasterWin.cwin.ShowDialog();

                    // When the window reports inactiveClicked, its BaseMstTreeViewItemList holds
                    // the masters to send back for activation.
                    if (showMasterWin.inactiveClicked)
                    {
                        List<BaseMstTreeViewItem> inactivemBaseDataItemList = showMasterWin.BaseMstTreeViewItemList;
                        if (inactivemBaseDataItemList != null && inactivemBaseDataItemList.Count > 0)
                        {
                            MstTreeHelper mstTreeHelper = new MstTreeHelper();
                            // The XML comes from MstTreeHelper rather than from
                            // ActiveDataProcessForBaseMstTreeViewItems above, but it goes out
                            // under the same transaction name.
                            XElement inactiveElem = mstTreeHelper.GetXElementByBaseMstTreeViewItemList(inactivemBaseDataItemList);
                            string resultStr1 = new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), inactiveElem, OldTransTypes.ActiveDataProcessForBaseMstTreeViewItems.ToString());
                            // Only a successful (empty) reply changes the in-memory items. On any
                            // other reply the tree stays as it was and no message is shown.
                            if (string.IsNullOrEmpty(resultStr1))
                            {
                                foreach (BaseMstTreeViewItem item in inactivemBaseDataItemList)
                                {
                                    // InactivationProcess leaves inactivated items in
                                    // treeViewItemList, which is why the same objects can be found
                                    // here and flagged active again.
                                    List<CommonMstTreeViewItem> list = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(item.BaseData.Id)).ToList();
                                    list[0].BaseData.Inactive = 0;
                                }
                                // Rebuilds the tree from the whole updated list so the reactivated
                                // masters show again.
                                uc.LoadingMstTreeViewByMstTreeViewItemListMechanism(uc.masterTreeView, uc.treeViewItemList);
                            }

                        }
                    }
                    else if (showMasterWin.cwin.OKClicked)
                    {
                        // Runs the whole process again, querying the database and reopening the
                        // window. This repeats for as long as the window closes through OK without
                        // inactiveClicked.
                        ShowInactiveMastersProcess(fmData, uc);
                    }
                }
                else
                {
                    // Reached when the database returns an empty string for the inactive query.
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Authentication, "There is no Inactive Masters");
                }
            }
            catch (Exception ex)
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Error, ex.Message);
            }
        }

        #endregion
        #region 2)Searching the Master
        /// <summary>
        /// Repeated presses cycle through the matches. Only searchText is returned for the caller
        /// to keep. searchCount is a value parameter, so the index chosen here stays local to this
        /// call.
        /// </summary>
        public string SearchTheMaster(CustomTextBox txtSearch, CommonMstTreeViewControls uc, int searchCount, string searchText)
        {
            if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                // Matching is a case-insensitive substring test on the trimmed text, in
                // treeViewItemList order. For example, "ab" matches both "Cab" and "Abel".
                List<CommonMstTreeViewItem> searchMasterList = uc.treeViewItemList.Where(x => x.BaseData.Name.ToLower().Contains(txtSearch.Text.ToLower().Trim())).ToList();
                if (searchMasterList.Count > 0)
                {
                    // The same text as the previous search moves on to the next match, and new
                    // text starts again at the first match.
                    if (searchText.ToLower() == txtSearch.Text.ToLower().Trim())
                    {
                        searchCount += 1;
                    }
                    else
                    {
                        searchCount = 0;
                    }

                    // Wraps around past the last match. With 3 matches, a count of 2 becomes 3,
                    // equals the match count, and resets to 0.
                    if (searchCount == searchMasterList.Count)
                    {
                        searchCount = 0;
                    }
                    SelectTheSearchItem(searchMasterList[searchCount], txtSearch, uc);
                    // Remembers the trimmed text so that the next call can tell a repeat search
                    // from a new one.
                    searchText = txtSearch.Text.Trim();
                }
                else
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Authentication, "No matching names were found.");
                    // Clears the selection so that a failed search leaves no stale highlight.
                    if (uc.masterTreeView.SelectedItem != null)
                    {
                        ((CommonMstTreeViewItem)uc.masterTreeView.SelectedItem).IsSelected = false;
                    }
                }
            }
            else
            {
                MSGHelper mSGHelper = new MSGHelper();
                // The text box is empty or holds only whitespace, so there is nothing to search
                // for.
                mSGHelper.MessageBox(MessageType.Authentication, "Enter the Text.");
                if (uc.masterTreeView.SelectedItem != null)
                {
                    ((CommonMstTreeViewItem)uc.masterTreeView.SelectedItem).IsSelected = false;
                }
            }
            // When the text is empty or nothing matches, the incoming searchText goes back
            // unchanged.
            return searchText;
        }

        /// <summary>
        /// After searching the particular node, select that node and the node with its parent 
        /// </summary>
        private void SelectTheSearchItem(CommonMstTreeViewItem searchItem, CustomTextBox txtSearch, CommonMstTreeViewControls uc)
        {
            // The item is selected and its ancestors are expanded. Focus then goes to the item and
            // back to the text box, so the user can keep typing or press search again.
            searchItem.IsSelected = true;
            SelectedItemParent(searchItem, uc);
            searchItem.Focus();
            txtSearch.Focus();
        }

        /// <summary>
        /// To search the master with in its parent
        /// </summary>
        private void SelectedItemParent(CommonMstTreeViewItem item, CommonMstTreeViewControls uc)
        {
            // Walks up through ParentId links in treeViewItemList, expanding each parent that has
            // children. It recurses only while a grandparent exists, so every ancestor found in
            // the list ends up expanded. An item whose parent is not in the list changes nothing.
            List<CommonMstTreeViewItem> parentList = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(item.BaseData.ParentId)).ToList();
            if (parentList.Count > 0)
            {
                List<CommonMstTreeViewItem> list = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(parentList[0].BaseData.ParentId)).ToList();
                if (parentList[0].HasItems)
                {
                    parentList[0].IsExpanded = true;
                }
                if (list.Count > 0)
                {
                    SelectedItemParent(parentList[0], uc);
                }
            }
        }
        #endregion

        #region 3)Move Menu Item Master
        /// <summary>
        /// Builds the list of allowed new parents, shows MoveMastersWindow, and on confirmation
        /// moves the selected master in the database and in the tree.
        /// </summary>
        public void MoveMenuItemMaster(CommonMstTreeViewControls uc)
        {
            if (uc.masterTreeView.SelectedItem != null)
            {
                // This entry, with id 0 and fixed text, offers moving to the top level.
                // MovingMasterToTheNewSelectedParent treats a parent id of 0 as the tree root.
                BaseMstTreeViewItem baseTreeItem = new BaseMstTreeViewItem(0, "Add this Master as a direct Parent");
                List<BaseMstTreeViewItem> mstTreeItemList = new List<BaseMstTreeViewItem>();
                CommonMstTreeViewItem moveMasterItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;

                // Holds the moved item's own Id, which is what gets sent as MstId when moving.
                long currentParentId = moveMasterItem.BaseData.Id;
                string currentparentText = string.Empty;

                // Only top-level items are walked directly, and each one is offered. Group masters
                // with children also add their nested group descendants, and these are collected
                // before the top-level item itself.
                foreach (CommonMstTreeViewItem item in uc.masterTreeView.Items)
                {
                    if (item.BaseData.GroupId == 1)
                    {
                        if (item.HasItems)
                        {
                            AddingMstTreeItemToMstTreeItemList(item, mstTreeItemList, uc);
                        }
                    }
                    BaseMstTreeViewItem baseitem = new BaseMstTreeViewItem(0, string.Empty);
                    baseitem.BaseData = item.BaseData;
                    mstTreeItemList.Add(baseitem);
                }



                // For a nested item, the top-level entry is offered only when the item is a group
                // master, and its current parent is removed from the choices. For a top-level item
                // currentparentText stays empty, which later marks it as a root item.
                if (moveMasterItem.BaseData.ParentId > 0)
                {
                    if (moveMasterItem.BaseData.GroupId == 1)
                        mstTreeItemList.Add(baseTreeItem);

                    currentparentText = ((CommonMstTreeViewItem)moveMasterItem.Parent).BaseData.Name;
                    CommonMstTreeViewItem parentItem = (CommonMstTreeViewItem)moveMasterItem.Parent;
                    List<BaseMstTreeViewItem> list = mstTreeItemList.Where(x => x.BaseData.Id.Equals(parentItem.BaseData.Id)).ToList();
                    if (list.Count > 0)
                    {
                        mstTreeItemList.Remove(list[0]);
                    }
                }

                // The moved item itself can never be chosen as its own parent.
                List<BaseMstTreeViewItem> list2 = mstTreeItemList.Where(x => x.BaseData.Id.Equals(moveMasterItem.BaseData.Id)).ToList();
                if (list2.Count > 0)
                    mstTreeItemList.Remove(list2[0]);

                MoveMastersWindow moveMastersWin = new MoveMastersWindow(mstTreeItemList);
                moveMastersWin.txtMasterName.Text = moveMasterItem.BaseData.Name;
                moveMastersWin.txtCurrentParent.Text = currentparentText;
                moveMastersWin.cwin.ShowDialog();
                if (moveMastersWin.MoveMasterClicked)
                {
                    BaseMstTreeViewItem newParentItem = moveMastersWin.NewParentBaseMstTreeItem;
                    // The chosen entry is looked up in treeViewItemList. If its id is not there,
                    // an empty item created with 0 is passed on instead.
                    List<CommonMstTreeViewItem> list3 = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(newParentItem.BaseData.Id)).ToList();
                    CommonMstTreeViewItem newParentTreeItem = new CommonMstTreeViewItem(0, string.Empty);
                    if (list3.Count > 0)
                        newParentTreeItem = list3[0];

                    if (newParentItem.BaseData.Name == baseTreeItem.BaseData.Name)
                    {
                        MovingMasterToTheNewSelectedParent(currentParentId, currentparentText, newParentTreeItem, uc);
                    }
                    else
                    {
                        MovingMasterToTheNewSelectedParent(currentParentId, currentparentText, newParentTreeItem, uc);
                    }
                }
                else if (moveMastersWin.cwin.OKClicked)
                {
                    // Reopens the move window from scratch, rebuilding the candidate list when the
                    // window closed through OK without a move.
                    MoveMenuItemMaster(uc);
                }

                // Deselects only after the move has run, because
                // MovingMasterToTheNewSelectedParent still reads the tree's SelectedItem.
                moveMasterItem.IsSelected = false;
            }
            else
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Authentication, "Please Select the Master");
            }
        }

        /// <summary>
        /// Goes depth first through group-master children only. Each child is added after its own
        /// descendants. A direct child of the selected master is skipped together with its whole
        /// subtree, so none of them is offered as a new parent.
        /// </summary>
        private void AddingMstTreeItemToMstTreeItemList(CommonMstTreeViewItem item, List<BaseMstTreeViewItem> mstTreeItemList, CommonMstTreeViewControls uc)
        {
            CommonMstTreeViewItem selectedItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;
            if (item.HasItems)
            {
                foreach (CommonMstTreeViewItem item1 in item.Items)
                {
                    if (item1.BaseData.GroupId == 1)
                    {
                        if (item1.BaseData.ParentId != selectedItem.BaseData.Id)
                        {
                            AddingMstTreeItemToMstTreeItemList(item1, mstTreeItemList, uc);
                            /*-----this will add data into the list-----*/
                            BaseMstTreeViewItem baseitem = new BaseMstTreeViewItem(0, string.Empty);
                            baseitem.BaseData = item1.BaseData;
                            mstTreeItemList.Add(baseitem);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 1)To Save a Master under new Parent (or) Direct parent
        /// 2)To Remove data from Tree
        /// 3)To Add data into Tree
        /// </summary>
        private void MovingMasterToTheNewSelectedParent(long mstId, string oldParentName, CommonMstTreeViewItem newParentTreeItem, CommonMstTreeViewControls uc)
        {
            try
            {
                /*-----this will Update the datas in Database-----*/

                XElement mstTypeElem = new XElement("MstData",
                        new XAttribute("MstId", mstId),
                        new XAttribute("ParentId", newParentTreeItem.BaseData.Id));
                XElement mstElem = new XElement("Mst", mstTypeElem);
                string resultStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), mstElem, OldTransTypes.MoveMastersToNewParent.ToString());
                // Only a successful (empty) reply changes the tree. Otherwise the item stays where
                // it was and no message is shown.
                if (string.IsNullOrEmpty(resultStr))
                {
                    /*-----this will Remove the datas in Tree-----*/

                    CommonMstTreeViewItem oldSelectedItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;
                    // An empty old parent name means the item sat at the root. A WPF element
                    // cannot have two logical parents, so it must be detached here before it is
                    // added under the new parent.
                    if (!string.IsNullOrEmpty(oldParentName))
                    {
                        ((CommonMstTreeViewItem)oldSelectedItem.Parent).Items.Remove(oldSelectedItem);
                    }
                    else
                    {
                        uc.masterTreeView.Items.Remove(oldSelectedItem);
                    }

                    // Keeps the search list's ParentId in step with the database, so later
                    // searches expand the new ancestors.
                    List<CommonMstTreeViewItem> list = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(mstId)).ToList();
                    list[0].BaseData.ParentId = newParentTreeItem.BaseData.Id;
                    /*-----this will Add the datas in Tree-----*/

                    if (newParentTreeItem.BaseData.Id != 0)
                    {
                        // A non-zero parent id puts the node under the chosen parent's node, and
                        // id 0 puts it back at the tree root.
                        List<CommonMstTreeViewItem> list1 = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(mstId)).ToList();
                        list1[0].BaseData.ParentId = newParentTreeItem.BaseData.Id;
                        newParentTreeItem.Items.Add(oldSelectedItem);
                    }
                    else
                    {
                        List<CommonMstTreeViewItem> list2 = uc.treeViewItemList.Where(x => x.BaseData.Id.Equals(mstId)).ToList();
                        list2[0].BaseData.ParentId = newParentTreeItem.BaseData.Id;
                        uc.masterTreeView.Items.Add(oldSelectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Error, ex.Message);
            }
        }


        #endregion

        #region 4)Rename Master Menu Item 
        /// <summary>
        /// To Rename the Menu Item
        /// </summary>
        public void MasterRenameMenuItemProcess(CommonMstTreeViewControls uc, List<MstType> groupList)
        {
            // Any exception from the window, the duplicate check or the database is shown as an
            // error message.
            try
            {
                if (uc.masterTreeView.SelectedItem != null)
                {
                    CommonMstTreeViewItem renamebleItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;
                    RenameMastersWindow renameWin = new RenameMastersWindow();    //rename window
                    long itemId = renamebleItem.BaseData.Id;
                    // The node's header text, trimmed, is shown as the current name.
                    string headerStr = ((CommonMstTreeViewItem)uc.masterTreeView.SelectedItem).Header.ToString();
                    renameWin.txtCurrentName.Text = headerStr.Trim();
                    renameWin.cwin.ShowDialog();
                    if (renameWin.renameClicked)
                    {
                        MastersHelper mastersHelper = new MastersHelper();
                        // Checks the new name for duplicates within the item's TypeId. When one
                        // exists, nothing is saved and no message is shown here.
                        bool isMasterExist = mastersHelper.DuplicateMasterExists(renameWin.NewName, renamebleItem.BaseData.TypeId, true, renamebleItem.BaseData.Id);
                        if (!isMasterExist)
                        {
                            // The database is renamed first. Only a successful (empty) reply
                            // updates the header, the data name and, for group masters, the
                            // matching groupList entry, so later group pickers show the new name.
                            if (string.IsNullOrEmpty(RenameDataProcess(itemId, renameWin.NewName)))
                            {
                                /*-----to update the New Name-----*/
                                renamebleItem.Header = renameWin.NewName;
                                renamebleItem.BaseData.Name = renameWin.NewName;
                                if (renamebleItem.BaseData.GroupId == 1)
                                {
                                    List<MstType> mstType = groupList.Where(x => x.Id.Equals(renamebleItem.BaseData.Id)).ToList();
                                    mstType[0].Name = renameWin.NewName;
                                }
                            }

                        }
                    }
                    else if (renameWin.cwin.OKClicked)
                    {
                        // Reopens the rename window when it closed through OK without a rename.
                        MasterRenameMenuItemProcess(uc, groupList);
                    }
                    // Clears the selection whatever the outcome of the rename.
                    renamebleItem.IsSelected = false;
                }
                else
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Authentication, "Please Select the Master");
                }
            }
            catch (Exception ex)
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Sends one MstData element with MstId and Name attributes, and returns the raw reply,
        /// where an empty string means success.
        /// </summary>
        private string RenameDataProcess(long mstId, string newName)
        {
            XElement mstTypeElem = new XElement("MstData",
                   new XAttribute("MstId", mstId),
                   new XAttribute("Name", newName));
            XElement mstElem = new XElement("Mst", mstTypeElem);
            return new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), mstElem, OldTransTypes.RenameMastersToNewName.ToString());
        }


        #endregion

        #region 5)Inactive Master

        /// <summary>
        /// To Inactive the Master
        /// </summary>
        public void InactiveMasterProcess(CommonMstTreeViewControls uc, List<MstType> groupList)
        {
            // Inactivation needs a selection and is refused for nodes that have children. A node
            // without children asks for Yes/No confirmation first.
            if (uc.masterTreeView.SelectedItem != null)
            {
                CommonMstTreeViewItem mstItem = (CommonMstTreeViewItem)uc.masterTreeView.SelectedItem;
                if (!mstItem.HasItems)
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    if (mSGHelper.MessageBox(MessageType.Authentication, "Are you sure Inactive the Master?", "Yes", "No"))
                    {
                        InactivationProcess(mstItem, uc, groupList);
                    }
                }
                else
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Authentication, "Do not Inactive the Master,Because Child Masters are there");
                }

            }
            else
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Authentication, "Please Select the Master");
            }
        }

        /// <summary>
        /// Updates the database first. On an empty reply the item is flagged Inactive = 1, dropped
        /// from groupList if it is a group master, and removed from its parent node or from the
        /// root. It stays in treeViewItemList.
        /// </summary>
        private void InactivationProcess(CommonMstTreeViewItem selectedItem, CommonMstTreeViewControls uc, List<MstType> groupList)
        {
            try
            {
                long mstId = selectedItem.BaseData.Id;
                XElement elem = new XElement("Mst",
                    new XElement("MstData", new XAttribute("MstId", mstId)));
                string proceesResultstr = new DataConnHelper().GetResultFromDataBase(OldSPNames.MastersSP.ToString(), elem, OldTransTypes.InactivateMaster.ToString());
                if (string.IsNullOrEmpty(proceesResultstr))
                {
                    /*-----to remove the item from treeview-----*/

                    selectedItem.BaseData.Inactive = 1;
                    if (selectedItem.BaseData.GroupId == 1)
                    {
                        /*-----to remove the data for the Master of the type Group------*/

                        var mstData = groupList.Where(x => x.Id.Equals(selectedItem.BaseData.Id)).ToList();
                        groupList.Remove(mstData[0]);
                    }
                    // A ParentId above 0 means the node is nested, so it is detached from its
                    // parent node rather than from the tree's root Items.
                    if (selectedItem.BaseData.ParentId > 0)
                    {
                        ((CommonMstTreeViewItem)selectedItem.Parent).Items.Remove(selectedItem);
                    }
                    else
                    {
                        uc.masterTreeView.Items.Remove(selectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Error, ex.Message);
            }
        }

        #endregion


        #region 6) Group Master Conation Procee

        /// <summary>
        /// Edit mode updates the selected node from the saved dialog data. Create mode builds a new
        /// node and a new groupList entry. Both paths return false.
        /// </summary>
        public bool GroupCreationORUpdationProcess(CommonMstTreeViewControls msttreeuc, FusilMenuItemData _fmData, List<MstType> groupList, bool editMode)
        {
            if (editMode)
            {

                CommonMstTreeViewItem mstItem = msttreeuc.masterTreeView.SelectedItem as CommonMstTreeViewItem;

                if (mstItem != null)
                {
                    // OKClicked and isSaveOrUpdate are read right after construction, and both
                    // must be true before the node is changed.
                    CommonGroupMasterUC uc = new CommonGroupMasterUC(_fmData.MenuItemId, groupList, editMode, new MstType(), mstItem.BaseData);
                    if (uc.win.OKClicked)
                    {
                        if (uc.isSaveOrUpdate)
                        {

                            mstItem.Header = uc._commonMstData.Name.Trim();
                            mstItem.BaseData.Name = uc._commonMstData.Name.Trim();
                            mstItem.BaseData.Code = uc._commonMstData.Code.Trim();
                            mstItem.BaseData.TypeId = uc._commonMstData.TypeId;
                            mstItem.BaseData.RoleId = uc._commonMstData.RoleId;
                            mstItem.BaseData.Description = uc._commonMstData.Description.Trim();
                            // The old GroupId is checked before the next line overwrites it, so a
                            // node that was a group master keeps its Group.
                            if (mstItem.BaseData.GroupId != 1)
                            {
                                mstItem.BaseData.Group = uc._commonMstData.Group;
                            }
                            mstItem.BaseData.GroupId = uc._commonMstData.GroupId;


                            /*-----To Update the data for the Master of the type Group------*/

                            List<MstType> mstType = groupList.Where(x => x.Id.Equals(mstItem.BaseData.Id)).ToList();
                            if (mstType.Count > 0)
                                mstType[0].Name = mstItem.BaseData.Name;
                        }
                    }
                }

                editMode = false;
            }
            else
            {
                CommonMstData headerMasterData = new CommonMstData();
                // Preselects the group from the selected node. With no selection, Group keeps the
                // default of a new CommonMstData.
                if (msttreeuc.masterTreeView.SelectedItem != null)
                {
                    CommonMstTreeViewItem selectedItem = (CommonMstTreeViewItem)msttreeuc.masterTreeView.SelectedItem;
                    headerMasterData.Group = new MastersHelper().GetMstTypeDataByGivenList(selectedItem.BaseData.Id, groupList);
                }
                CommonGroupMasterUC uc = new CommonGroupMasterUC(_fmData.MenuItemId, groupList, editMode, headerMasterData.Group, new CommonMstData());
                if (uc.win.OKClicked)
                {
                    if (uc.isSaveOrUpdate)
                    {
                        // Builds the new node from the saved data, adds it to treeViewItemList so
                        // search can find it, and shows it in bold.
                        CommonMstTreeViewItem treeItem = new CommonMstTreeViewItem(uc._commonMstData.Id, uc._commonMstData.Name.Trim());
                        treeItem.BaseData.Id = uc._commonMstData.Id;
                        treeItem.BaseData.Name = uc._commonMstData.Name.Trim();
                        treeItem.Header = uc._commonMstData.Name.Trim();
                        treeItem.BaseData.ParentId = uc._commonMstData.ParentId;
                        treeItem.BaseData.Code = uc._commonMstData.Code.Trim();
                        treeItem.BaseData.Description = uc._commonMstData.Description.Trim();
                        treeItem.BaseData.GroupId = uc._commonMstData.GroupId;
                        treeItem.BaseData.TypeId = uc._commonMstData.TypeId;
                        treeItem.BaseData.RoleId = uc._commonMstData.RoleId;
                        msttreeuc.treeViewItemList.Add(treeItem); //this will used for Search

                        treeItem.FontWeight = System.Windows.FontWeights.Bold;

                        /*----this will add the item to the the Tree in according to the group----*/

                        if (uc._commonMstData.Group.Id > 0)
                        {
                            // With a group id above 0, the node goes under that group's node found
                            // in treeViewItemList. If no such node exists, it is not placed in the
                            // tree, though it stays in the search list and groupList. Otherwise it
                            // goes at the root.
                            List<CommonMstTreeViewItem> list = msttreeuc.treeViewItemList.Where(x => x.BaseData.Id.Equals(uc._commonMstData.Group.Id)).ToList();
                            if (list != null && list.Count > 0)
                            {
                                List<CommonMstTreeViewItem> list1 = msttreeuc.treeViewItemList.Where(x => x.BaseData.Id.Equals(uc._commonMstData.Group.Id)).ToList();
                                list1[0].Items.Add(treeItem);
                            }
                        }
                        else
                        {
                            msttreeuc.masterTreeView.Items.Add(treeItem);
                        }

                        // Every master saved here is appended to groupList with its Id and
                        // untrimmed Name, whatever its GroupId.
                        MstType mstType = new MstType();
                        mstType.Id = uc._commonMstData.Id;
                        mstType.Name = uc._commonMstData.Name;
                        groupList.Add(mstType);
                    }
                }
            }
            // Returns false on every path, since edit mode resets it and create mode receives it
            // as false.
            return editMode;
        }
        #endregion
    }
}
