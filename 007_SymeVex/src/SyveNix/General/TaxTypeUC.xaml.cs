/*
 * Lists each value of the TaxType enum as a flat tree, with a per-type AddToCost flag, and lets
 * the user edit and store that flag. At construction the enum values are merged with rows read
 * through DataConnHelper, wrapped in TaxClassMstTreeViewItem objects, and added to masterTreeView.
 * Double-clicking or the edit menu copies the selected item's data into _headerData, which is
 * bound to wpMaster. SaveMaster sends that data back and writes it into the matching tree item in
 * place. A second constructor builds an empty configuration-mode instance that skips the data
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib;
using FI_MessageLib.Helper;
using FI_MasterConfigLib.Helper;
using CalroVio.Helpers;
using RalsaZa.DataModels;
using CalroVio.Models;
using FI_SessionLib.Constants;
using System.Xml.Linq;
using SyveNix.ViewModels;

namespace SyveNix.General
{
    public partial class TaxTypeUC : UserControl, IMaster, IFMstConfig
    {
        /// <summary>
        /// Identifies this screen to the screen-configuration lookup and is sent as TransId,
        /// MenuItemId and TypeId in the XML sent to the database.
        /// </summary>
        private int masterTypeId;
        /// <summary>
        /// Form model bound to wpMaster; it is only ever mutated, never replaced, so the binding
        /// set in the constructor keeps pointing at the live object.
        /// </summary>
        private TaxTypeData _headerData;
        /// <summary>
        /// Flat list backing both the tree and the search; SaveMaster finds the edited entry here
        /// by Id.
        /// </summary>
        private List<TaxClassMstTreeViewItem> mstTreeViewItemList;
        DataConnHelper dch;
        MSGHelper msh;
        MstConfigHelper mch;
        private string searchText = string.Empty;
        /// <summary>
        /// Index into the current match list, advanced each time the same text is searched again.
        /// </summary>
        private int searchCount;

        #region Properties

        public TaxTypeUC()
        {
            InitializeComponent();

            masterTypeId = Convert.ToInt32(MstTypeId.TaxType_App);

            dch = new DataConnHelper();

            _headerData = new TaxTypeData();

            msh = new MSGHelper();

            mstTreeViewItemList = new List<TaxClassMstTreeViewItem>();

            // Binding must happen once here; ClearValues and EditMasterProcess change properties
            // of this same instance so the panel updates.
            wpMaster.DataContext = _headerData;

            // Must run before the tree load below, which reads the mstTreeViewItemList field this
            // fills.
            ListPreparation();

            LoadingMstTreeViewByMstTreeViewItemListMechanism(masterTreeView, mstTreeViewItemList);
            ApplyingScreenConfiguration(masterTypeId);
        }

        /// <summary>
        /// Builds one entry per TaxType enum value, with Id from the enum's integer value and Name
        /// from its description, so the tree shows the full enum even when the database has no
        /// rows.
        /// </summary>
        private List<TaxTypeData> GetTaxTypeList()
        {
            List<TaxTypeData> taxTypeList = new List<TaxTypeData>();
            foreach (TaxType taxType in Enum.GetValues(typeof(TaxType)))
            {
                TaxTypeData data = new TaxTypeData();
                data.Id = Convert.ToInt32(taxType);
                data.Name = LoginUserSession.GetEnumDescription(taxType);
                // Default that GetTaxTypesListWithCost overwrites when a stored row exists for
                // this Id.
                data.AddToCost = (int)CheckState.Unchecked;
                taxTypeList.Add(data);
            }
            return taxTypeList;
        }

        /// <summary>
        /// Configuration-mode constructor: loads no data, and sets Tag to a list whose single entry
        /// is a list holding wpMaster.
        /// </summary>
        public TaxTypeUC(bool forConfiguration)
        {
            InitializeComponent();
            List<object> objectList = new List<object>();
            List<WrapPanel> wrapPanelList = new List<WrapPanel>();
            wrapPanelList.Add(wpMaster);
            objectList.Add(wrapPanelList);
            this.Tag = objectList;
        }

        private void ApplyingScreenConfiguration(int masterTypeId)
        {
            // Only child elements named "Header" are applied, and their children are passed with
            // _headerData and wpMaster to the config helper.
            XElement screenConfigurationData = mch.GetScreenConfigurationData(masterTypeId, LoginUserSessionForDataLib._userRoleId);

            if (screenConfigurationData != null)
            {
                if (screenConfigurationData.HasElements)
                {
                    foreach (XElement element in screenConfigurationData.Elements())
                    {
                        if (element.Name == "Header")
                        {
                            List<XElement> gridHeadElementList = element.Elements().ToList();
                            mch.GetMasterConfiguration(gridHeadElementList, _headerData, wpMaster);
                        }
                    }
                }
            }
        }

        public void ListPreparation()
        {
            mstTreeViewItemList = GetMstTreeViewItemList();
        }

        public int MasterTypeId
        {
            get
            {
                return masterTypeId;
            }
            set
            {
                masterTypeId = value;
            }
        }

        #endregion

        #region Database Mechanism

        /// <summary>
        /// Requires a non-empty Name, which in practice means an item was loaded by
        /// EditMasterProcess first. An empty string from the database counts as success; any other
        /// result leaves the list and form unchanged. The return value is 1 on every path.
        /// </summary>
        public int SaveMaster()
        {
            if (!string.IsNullOrEmpty(_headerData.Name))
            {
                XElement masterElement = SaveDataXElement();
                string result = dch.GetResultFromDataBase(OldSPNames.spSaveMst.ToString(), masterElement, OldTransTypes.TaxType_Upd.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    // Assumes an item with the edited Id is in the list, which holds after
                    // EditMasterProcess loaded one; the first match is updated in place so the
                    // tree reflects the change without reloading.
                    TaxClassMstTreeViewItem selectedItem = mstTreeViewItemList.Where(x => x.TaxTypeData.Id.Equals(_headerData.Id)).ToList()[0];
                    selectedItem.TaxTypeData.Name = _headerData.Name;
                    selectedItem.TaxTypeData.Id = _headerData.Id;
                    selectedItem.TaxTypeData.AddToCost = _headerData.AddToCost;
                    // Clears the form after a successful save, so the next save needs a new
                    // selection.
                    ClearValues();
                    msh.MessageBox(MessageType.Information, "Master Updated Successfully.");
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Name Should Not be Empty.");
            }
            return 1;
        }

        /// <summary>
        /// Payload is Mst/MstData with MstId, TransId, MenuItemId and AddToCost; the name is not
        /// sent, so only the flag is stored per Id.
        /// </summary>
        private XElement SaveDataXElement()
        {
            XElement returnElement = new XElement("Mst");
            XElement masterElement = new XElement("MstData", new XAttribute("MstId", _headerData.Id), new XAttribute("TransId", masterTypeId), new XAttribute("MenuItemId", masterTypeId),
                                                            new XAttribute("AddToCost", _headerData.AddToCost));
            returnElement.Add(masterElement);
            return returnElement;
        }

        #endregion

        #region Treeview Mechanism


        /// <summary>
        /// Returns the full enum list in every case; the database result only overrides AddToCost.
        /// An empty result or one with no child rows leaves every flag unchecked.
        /// </summary>
        private List<TaxTypeData> GetTaxTypesListWithCost()
        {
            List<TaxTypeData> taxTypeList = new List<TaxTypeData>();
            XElement orderElement = new XElement("Mst", new XElement("MstData", new XAttribute("TypeId", MasterTypeId)));
            string result = dch.GetResultFromDataBase(OldSPNames.spSaveMst.ToString(), orderElement, OldTransTypes.TaxType_Get.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                XElement resultElement = XElement.Parse(result);
                if (resultElement.HasElements)
                {
                    taxTypeList = GetTaxTypeList();
                    foreach (TaxTypeData data in taxTypeList)
                    {
                        // Rows are matched by comparing the MstId attribute text with the Id as a
                        // string; if several rows share an Id, the first one wins.
                        List<XElement> foundElementList = resultElement.Elements().Where(x => x.Attribute("MstId").Value.Equals(data.Id.ToString())).ToList();
                        if (foundElementList != null && foundElementList.Count > 0)
                        {
                            data.AddToCost = Convert.ToInt32(foundElementList[0].Attribute("AddToCost").Value);
                        }
                    }
                }
                else
                {
                    taxTypeList = GetTaxTypeList();
                }
            }
            else
            {
                taxTypeList = GetTaxTypeList();
            }
            return taxTypeList;
        }

        /// <summary>
        /// Any exception from the lookup or parse is shown in a message box and an empty list is
        /// returned, so the constructor then adds nothing to the tree.
        /// </summary>
        private List<TaxClassMstTreeViewItem> GetMstTreeViewItemList()
        {
            List<TaxClassMstTreeViewItem> mstTreeViewItemList = new List<TaxClassMstTreeViewItem>();
            try
            {
                List<TaxTypeData> taxTypeList = GetTaxTypesListWithCost();
                mstTreeViewItemList = GetTaxTypeTreeViewItemList(taxTypeList);
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
            return mstTreeViewItemList;
        }

        /// <summary>
        /// Copies Name into the item's Header for display and Id, Name and AddToCost into the
        /// item's TaxTypeData, which later edits and searches read.
        /// </summary>
        private List<TaxClassMstTreeViewItem> GetTaxTypeTreeViewItemList(List<TaxTypeData> taxTypeList)
        {
            List<TaxClassMstTreeViewItem> mstTreeViewItemList = new List<TaxClassMstTreeViewItem>();
            foreach (TaxTypeData data in taxTypeList)
            {
                TaxClassMstTreeViewItem treeViewItem = new TaxClassMstTreeViewItem();
                treeViewItem.Header = data.Name;
                this.Background = new SolidColorBrush(Colors.Transparent);
                treeViewItem.TaxTypeData.Id = data.Id;
                treeViewItem.TaxTypeData.Name = data.Name;
                treeViewItem.TaxTypeData.AddToCost = data.AddToCost;
                mstTreeViewItemList.Add(treeViewItem);

            }
            return mstTreeViewItemList;
        }

        /// <summary>
        /// Skips touching the tree when the list is null or empty, so an earlier failed load leaves
        /// the tree as designed in XAML.
        /// </summary>
        private void LoadingMstTreeViewByMstTreeViewItemListMechanism(TreeView treeView, List<TaxClassMstTreeViewItem> mstTreeViewList)
        {
            if (mstTreeViewList != null && mstTreeViewList.Count > 0)
            {
                AddingMstTreeViewItemsToTreeView(treeView, mstTreeViewItemList);
            }
        }

        private void AddingMstTreeViewItemsToTreeView(TreeView treeView, List<TaxClassMstTreeViewItem> mstTreeViewList)
        {
            try
            {
                // Clearing first means calling this again rebuilds the tree instead of appending
                // duplicates.
                treeView.Items.Clear();
                foreach (TaxClassMstTreeViewItem item in mstTreeViewList)
                {
                    treeView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Recursively nests items from a flat list: each active child is added under its parent,
        /// then its own children are found in the full list by ParentId.
        /// </summary>
        private void AddingChildItemsToParentTreeViewItem(TaxClassMstTreeViewItem parentItem, List<TaxClassMstTreeViewItem> childList, List<TaxClassMstTreeViewItem> list)
        {
            try
            {
                parentItem.Items.Clear();
                foreach (TaxClassMstTreeViewItem item in childList)
                {
                    // Inactive items are skipped, and their descendants are never visited through
                    // them.
                    if (item.TaxClassMstData.BaseData.Inactive == (int)CheckState.Unchecked)
                    {
                        parentItem.Items.Add(item);
                        List<TaxClassMstTreeViewItem> list1 = list.Where(x => x.TaxClassMstData.BaseData.ParentId.Equals(item.TaxClassMstData.BaseData.Id)).ToList();
                        if (list1 != null && list1.Count > 0)
                        {
                            AddingChildItemsToParentTreeViewItem(item, list1, list);
                        }
                        // Items with a non-zero GroupId are shown bold, and those with GroupId 0
                        // are shown normal.
                        if (item.TaxClassMstData.BaseData.GroupId == 0)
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

        #endregion


        #region Interface Implementation


        /// <summary>
        /// Passes this control to the config helper and returns false.
        /// </summary>
        public bool SaveConfiguration()
        {
            mch.ConfigurationInMaster(masterTypeId, this);
            return false;
        }

        #endregion

        #region IMaster Implementation

        /// <summary>
        /// Refresh only clears the form; it does not reload data from the database.
        /// </summary>
        public void Refresh()
        {
            RefreshProcess();
        }

        public void ClearAllControls()
        {
            ClearValues();
        }

        /// <summary>
        /// These IMaster members do nothing here, since the tax type set is fixed by the enum.
        /// </summary>
        public void ShowInactiveMasters()
        {
        }
        public void CreateGroup()
        {
        }

        public void CreateMaster()
        {
        }

        #endregion

        #region Events

        private void editMenuItem_Click(object sender, RoutedEventArgs e)
        {
            EditMasterProcess();
        }

        private void masterTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditMasterProcess();
        }

        private void masterTreeView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region Functions

        private void RefreshProcess()
        {
            ClearValues();
        }

        private void ClearValues()
        {
            _headerData.Name = string.Empty;
            _headerData.Id = 0;
            _headerData.AddToCost = (int)CheckState.Unchecked;
        }
        
        /// <summary>
        /// Form is cleared first; if the selection is not a TaxClassMstTreeViewItem the cast gives
        /// null, the resulting exception is reported, and the form stays empty.
        /// </summary>
        private void EditMasterProcess()
        {
            try
            {
                if (masterTreeView.SelectedItem != null)
                {
                    ClearValues();
                    TaxClassMstTreeViewItem treeViewItem = masterTreeView.SelectedItem as TaxClassMstTreeViewItem;
                    _headerData.Name = treeViewItem.TaxTypeData.Name;
                    _headerData.Id = treeViewItem.TaxTypeData.Id;
                    _headerData.AddToCost = treeViewItem.TaxTypeData.AddToCost;
                }
            }
            catch (Exception ex)
            {
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            SearchTheMaster();
        }

        private void txtSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return triggers the same search as the button, so repeated Return presses step
            // through matches.
            if (e.Key == Key.Return)
            {
                SearchTheMaster();
            }
        }

        /// <summary>
        /// Matching is a case-insensitive substring test on TaxTypeData.Name. Repeating the same
        /// text cycles through matches: with three matches for "gst", successive searches pick
        /// index 0, 1, 2, then the count reaches 3 and wraps back to 0.
        /// </summary>
        public void SearchTheMaster()
        {
            if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                List<TaxClassMstTreeViewItem> mstTreesViewItemList = mstTreeViewItemList.Where(x => x.TaxTypeData.Name.ToLower().Contains(txtSearch.Text.ToLower().Trim())).ToList();
                if (mstTreesViewItemList.Count > 0)
                {
                    // searchText is stored trimmed, so the comparison trims and lowercases the box
                    // text too; any new text restarts at the first match.
                    if (searchText.ToLower() == txtSearch.Text.ToLower().Trim())
                    {
                        searchCount++;
                    }
                    else
                    {
                        searchCount = 0;
                    }
                    if (searchCount == mstTreesViewItemList.Count)
                    {
                        searchCount = 0;
                    }
                    SelectTheSearchItem(mstTreesViewItemList[searchCount]);
                    searchText = txtSearch.Text.Trim();
                }
                else
                {
                    msh.MessageBox(MessageType.Information, "No matching names were found.");
                    // With no match, any current selection is dropped so it doesn't look like a
                    // result.
                    if (masterTreeView.SelectedItem != null)
                    {
                        ((TaxClassMstTreeViewItem)masterTreeView.SelectedItem).IsSelected = false;
                    }
                }
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Enter the Text.");
                if (masterTreeView.SelectedItem != null)
                {
                    ((TaxClassMstTreeViewItem)masterTreeView.SelectedItem).IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Selects and focuses the item, then returns focus to the search box so the user can press
        /// Return again for the next match.
        /// </summary>
        private void SelectTheSearchItem(TaxClassMstTreeViewItem searchItem)
        {
            searchItem.IsSelected = true;
            searchItem.Focus();
            txtSearch.Focus();
        }

        #endregion

        #region IFMstConfig Members

        /// <summary>
        /// Both configuration callbacks return a new configuration-mode instance and ignore the
        /// sender.
        /// </summary>
        public System.Windows.Controls.UserControl GetTransConfigBtnClick(object sender)
        {
            return new TaxTypeUC(true);
        }

        public System.Windows.Controls.UserControl GetTransConfigRestoreClick(object sender)
        {
            return new TaxTypeUC(true);
        }

        #endregion
    }
}
