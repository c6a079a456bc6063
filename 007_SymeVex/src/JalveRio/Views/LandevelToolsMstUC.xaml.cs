/*
 * Maintains the tool master records: a name, a type and a component stored in LandevelToolsMst. On
 * load it fills the type and component combos and lists every master from GetFToolMstList(0). Each
 * list item is tagged with its FToolMstData. Double-clicking an item copies it into the bound
 * _headerData, remembers the item in editLvitem and switches the Save button to Update. An update
 * uses the remembered item's old name and type to find the row, then edits the same object in
 * place. Save inserts a row and appends it locally. Find filters the cached list without querying
 * the database.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace JalveRio.Views
{
    public partial class LandevelToolsMstUC : UserControl
    {
        /// <summary>
        /// Bound to wpheader. Holds the record being entered or edited.
        /// </summary>
        private FToolMstData _headerData;
        private ToolUserTransHelper _th = new ToolUserTransHelper();
        private ToolDesignerHelper _tth;
        private List<FToolMstTypeData> typesList;
        /// <summary>
        /// The cached masters. Find searches this list, and Save appends to it, so the view matches
        /// it without a reload.
        /// </summary>
        List<FToolMstData> treelist;
        /// <summary>
        /// The item last double-clicked. It is null until then. UpdateProcess reads the old values
        /// from its Tag.
        /// </summary>
        private ListViewItem editLvitem = null;
        private MSGHelper _msgh;
        private List<string> componentTypesList = null;
        public LandevelToolsMstUC()
        {
            InitializeComponent();
            _headerData = new FToolMstData();
            wpheader.DataContext = _headerData;
            typesList = _tth.GetFToolsMstTypesList();
            comboType.ItemsSource = typesList;
            componentTypesList = _tth.GetComponentsList();
            comboComponent.ItemsSource = componentTypesList;
            ListViewData();
            comboComponent.Focus();
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals. For example, a'b becomes a''b.
        /// Null becomes an empty string.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private void ListViewData()
        {
            // Clearing first keeps a reload from adding duplicate items.
            listView.Items.Clear();

            treelist = _tth.GetFToolMstList(0);

            foreach (FToolMstData data in treelist)
            {
                AddItemsToList(data);
            }
        }
        private void AddItemsToList(FToolMstData data)
        {
            ListViewItem Lvitem = new ListViewItem();
           
            // Each item gets this handler so it can be opened for editing. Find and Save add the
            // handler to the items they create too.
            Lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            Lvitem.Content = data.Name;
            Lvitem.Tag = data;

            listView.Items.Add(Lvitem);
        }

        private void Lvitem_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;

            if (editLvitem != null && editLvitem.Tag != null)
            {
                var fndata = editLvitem.Tag as FToolMstData;

                if (fndata != null)
                {
                    _headerData.Name = fndata.Name;
                    _headerData.Id = fndata.Id;
                    // Types are matched by TypeId compared as strings, and the first match is
                    // used. If nothing matches, the previous Type stays.
                    var typeLst = typesList.Where(x => x.TypeId.ToString().Equals(fndata.Type.TypeId.ToString())).ToList();

                    if (typeLst != null && typeLst.Count() > 0)
                    {
                        _headerData.Type = typeLst[0];
                    }

                    // The component must match exactly. If nothing matches, Component is cleared,
                    // so Validation will ask for it.
                    var componentLst = componentTypesList.Where(x => x.Equals(fndata.Component.ToString())).ToList();

                    if (componentLst != null && componentLst.Count() > 0)
                    {
                        _headerData.Component = componentLst[0];
                    }else
                    {
                        _headerData.Component = null;
                    }
                }
            }
            // The buttons switch even when the Tag held no FToolMstData.
            btnSave.Visibility = Visibility.Collapsed;
            btnUpdate.Visibility = Visibility.Visible;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

            if (Validation())
            {
                // The record is saved only when the helper reports that the name is free within
                // the chosen type.
                if (_th.ToolMstNameValidation(_headerData.Type.TypeId, _headerData.Name))
                {
                    SavingProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Name Already Exists In This Type. Please Enter Another Name");
                    txtName.Focus();
                }
            }
        }

        private void SavingProcess()
        {
            Dictionary<string, object> Columnames = new Dictionary<string, object>();

            // The dictionary values are already SQL literals. Strings are quoted and escaped, and
            // numbers are used as they are. For example, name a'b is stored as 'a''b'.
            Columnames.Add("Id", _headerData.Id);
            Columnames.Add("Name", "'" + ToSqlText(_headerData.Name) + "'");
            Columnames.Add("TypeId", _headerData.Type.TypeId);
            Columnames.Add("ComponentName", "'" + ToSqlText(_headerData.Component) + "'");

            string query = new PrepareQueryHelper().PrepareInsertQuery(FTables.LandevelToolsMst.ToString(), Columnames);

            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Success, "Master Saved Successfully.");

                // Runs before ClearProcess, because it copies the values from _headerData, which
                // ClearProcess wipes.
                AddFunDataToTreeAfterSave();

                ClearProcess();
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please Check Details.");
            }
        }

        private void AddFunDataToTreeAfterSave()
        {
            ListViewItem Lvitem = new ListViewItem();
           
            Lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            Lvitem.Content = _headerData.Name;

            // A new object, not _headerData, so later typing in the form does not change the
            // stored entry.
            var data = new FToolMstData();

            data.Name = _headerData.Name;
            data.Id = _headerData.Id;
            data.Type = _headerData.Type;
            data.Component = _headerData.Component;

            Lvitem.Tag = data;

            treelist.Add(data);

            listView.Items.Add(Lvitem);
        }

        private bool Validation()
        {
            // Checks component, then name, then type, and shows a message and focus for the first
            // one missing. A type counts only when its TypeId is greater than 0.
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.Name))
                {
                    if (_headerData.Type != null && _headerData.Type.TypeId > 0)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Success, "Please Select Type.");
                        comboType.Focus();
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Enter Name.");
                    txtName.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please Select Component.");
                comboComponent.Focus();
            }
            return false;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        private void ClearProcess()
        {
            // Resets the form to Save mode. editLvitem keeps the last double-clicked item.
            _headerData.Id = 0;
            _headerData.Name = string.Empty;
            _headerData.Type = null;
            _headerData.Component = null;
            
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;

            comboComponent.Focus();
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            listView.Items.Clear();

            // A case-insensitive substring match on the cached list. An empty search matches every
            // master, and no match leaves the list empty.
            List<FToolMstData> fntreeData = treelist.Where(x => x.Name.ToLower().Contains(txtSearch.Text.ToLower())).ToList();

            if (fntreeData != null && fntreeData.Count > 0)
            {
                foreach (FToolMstData data in fntreeData)
                {
                    ListViewItem Lvitem = new ListViewItem();

                    Lvitem.Content = data.Name;
                    Lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    Lvitem.Tag = data;

                    listView.Items.Add(Lvitem);
                }
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                // Unlike Save, the update check also passes the component.
                if (_th.ToolMstNameCheckInUpdate(_headerData.Type.TypeId, _headerData.Name,_headerData.Component))
                {
                    UpdateProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "Name Already Exists In This Type. Please Enter Another Name.");
                }
            }
        }

        private void UpdateProcess()
        {
            // The Tag still holds the values from before the edit, because UpdateListViewData
            // changes it only after the query succeeds.
            var fndata = editLvitem.Tag as FToolMstData;

            if (fndata != null)
            {
                // Rows are matched by the old name and type, not by Id, since names are unique
                // only within a type.
                string query = " Update dbo." + FTables.LandevelToolsMst.ToString() + " set Name ='" + ToSqlText(_headerData.Name) + "' , TypeId = " + _headerData.Type.TypeId + ", ComponentName ='" + ToSqlText(_headerData.Component) + "' " +
                   "Where  Name = '" + ToSqlText(fndata.Name) + "' and TypeId = " + fndata.Type.TypeId;

                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
                {
                    _msgh.MessageBox(MessageType.Success, "Master Updated Successfully.");

                    // Must come before ClearProcess, which empties the values copied here.
                    UpdateListViewData();

                    ClearProcess();

                }else
                {
                    _msgh.MessageBox(MessageType.Success, "Please Check Details.");
                }
            }
        }

        private void UpdateListViewData()
        {
            //update data to tree
            if (editLvitem != null)
            {
                // The Tag is the same object held in treelist, so changing it here also keeps
                // later Find results current.
                editLvitem.Content = _headerData.Name;

                if (editLvitem.Tag != null)
                {
                    var data = editLvitem.Tag as FToolMstData;

                    if (data != null)
                    {
                        data.Name = _headerData.Name;
                        data.Id = _headerData.Id;
                        data.Type = _headerData.Type;
                        data.Component = _headerData.Component;
                    }
                }
            }
        }
    }
}
