/*
 * Lets the user list, search and add component names kept in dbo.LandevelComponents. Names are
 * fetched once into treelist as plain strings and shown as ListViewItems whose Tag is the same
 * string, and Find filters them locally. Save runs Validation, then a name-existence query, then
 * an insert built by PrepareQueryHelper, and on success appends the new name to the list. A
 * double-click only copies a name into the form and hides Save; there is no update path, so Clear
 * is needed to bring Save back.
 */
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.XtraRichEdit.Layout;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelComponentUC.xaml
    /// </summary>
    public partial class LandevelComponentUC : UserControl
    {
        /// <summary>
        /// Bound to the header panel; only its Name is read or written here.
        /// </summary>
        FToolMstData _headerData { get; set; }

        ToolUserTransHelper _th;

        ToolDesignerHelper _tth;

        List<FToolMstTypeData> typesList;

        /// <summary>
        /// Cache of the names behind the list view. Find filters it, and saves append to it.
        /// </summary>
        List<string> treelist;

        ListViewItem editLvitem;

        MSGHelper _msgh;
        public LandevelComponentUC()
        {
            InitializeComponent();
            _headerData = new FToolMstData();
            wpheader.DataContext = _headerData;
            _th = new ToolUserTransHelper();
            typesList = _tth.GetFToolsMstTypesList();
            ListViewData();
            txtName.Focus();
        }

        void ListViewData()
        {

            listView.Items.Clear();
            treelist = _tth.GetComponentsList();
            foreach (var item in treelist)
            {
                AddItemsToList(item);
            }
        }

        void AddItemsToList(string data)
        {
            ListViewItem lvitem = new ListViewItem();
            lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            lvitem.Content = data;
            lvitem.Tag = data;
            listView.Items.Add(lvitem);
        }

        /// <summary>
        /// Copies the clicked name into the form for viewing and hides Save; only ClearProcess
        /// shows Save again.
        /// </summary>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null && editLvitem.Tag != null)
            {
                var tagDta = editLvitem.Tag as string;

                if (tagDta != null)
                {

                    _headerData.Name = tagDta;
                }
            }

            btnSave.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Only an empty or null Name fails; a name of spaces only passes.
        /// </summary>
        bool Validation()
        {
            if (string.IsNullOrEmpty(_headerData.Name))
            {
                _msgh.MessageBox(MessageType.Info, "Please Enter Component Name.");
                txtName.Focus();
                return false;
            }

            return true;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        void ClearProcess()
        {
            _headerData.Name = string.Empty;
            btnSave.Visibility = Visibility.Visible;
            txtName.Focus();
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {


            listView.Items.Clear();
            // Filters the cache by case-insensitive substring. Empty search text lists every name,
            // and no match leaves the list empty.
            var searchResults = treelist.Where(x => x.ToLower().Contains(txtSearch.Text.ToLower())).ToList();

            if (searchResults != null && searchResults.Count > 0)
            {
                foreach (var item in searchResults)
                {

                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = item;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = item;
                    listView.Items.Add(lvitem);
                }

            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                // True means the name is free, so the insert runs only in that case.
                bool CompNameExists = ComponentNameValidation();
                if (CompNameExists)
                {
                    SaveProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "Component Name Already Exists. Please Enter Another Component Name");
                    txtName.Focus();
                }
            }
        }

        void SaveProcess()
        {
            Dictionary<string, object> dictObject = new Dictionary<string, object>();
            // The value is quoted here by hand; for example, Pump's Valve becomes 'Pump''s Valve',
            // so PrepareInsertQuery receives a finished SQL literal.
            dictObject.Add("ComponentName", "'" + EscapeSqlText(_headerData.Name) + "'");

            var tableInsertQry = new PrepareQueryHelper().PrepareInsertQuery(FTables.LandevelComponents.ToString(), dictObject);

            string CompId = new GetDataBaseResultHelper().ExecuteQueryFromDB(tableInsertQry);

            // An empty result means success. Any other text shows a check-details message and
            // leaves the form unchanged.
            if (string.IsNullOrEmpty(CompId))
            {



                _msgh.MessageBox(MessageType.Info, "Component Name Saved Successfully.");
                // Must run before ClearProcess, which blanks the Name this reads.
                AddFunDataToTreeAfterSave();
                ClearProcess();


            }
            else
            {
                _msgh.MessageBox(MessageType.Info, "Please Check Details.");
                return;
            }


        }
        /// <summary>
        /// Returns true when no row has this name: "0" or an empty or null result gives true, while
        /// "1" or any other text gives false.
        /// </summary>
        bool ComponentNameValidation()
        {
            string compName = _headerData.Name;
            string query = "if Exists (Select ComponentName from dbo.LandevelComponents where ComponentName ='" + EscapeSqlText(compName) + "') select 1 else select 0";
            var getResult = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(getResult))
            {
                if (getResult.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Doubles single quotes for use in a T-SQL literal; null stays null.
        /// </summary>
        static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        void AddFunDataToTreeAfterSave()
        {
            ListViewItem lvitem = new ListViewItem();
            lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            lvitem.Content = _headerData.Name;

            string tagData = string.Empty;
            tagData = _headerData.Name;


            lvitem.Tag = tagData;
            // Adding the name to treelist lets Find see it without a reload.
            treelist.Add(tagData);
            listView.Items.Add(lvitem);
        }
    }
}
