/*
 * Lets the user list, search, create and edit named button filling queries stored in the
 * LandevelButtonFillingQuery table, each holding query text, a stored procedure name, or both.
 * Names are fetched once into treelist and shown as ListViewItems whose Tag carries the record.
 * Double-clicking an item or picking from the combo reads the full row into _headerData, which the
 * header panel is bound to, and switches the form to update mode by hiding Save and showing
 * Update. Save and Update each validate, run a duplicate-name query, then build SQL through
 * PrepareQueryHelper and treat an empty result from ExecuteQueryFromDB as success.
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
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelButtonFillingQueryUC.xaml
    /// </summary>
    public partial class LandevelButtonFillingQueryUC : UserControl
    {
        /// <summary>
        /// Bound as the header panel's DataContext, so every load, save, update and clear reads or
        /// writes the form through this one instance.
        /// </summary>
        UserAssigningColumnsData _headerData { get; set; }

        /// <summary>
        /// Cache of the records behind the list view. Find filters this cache instead of querying
        /// again, and saves append to it so new names can be found.
        /// </summary>
        List<FToolMstData> treelist;

        ListViewItem editLvitem;

        MSGHelper _msgh;

        ToolDesignerHelper _tth;
        public LandevelButtonFillingQueryUC()
        {
            InitializeComponent();
            _headerData = new UserAssigningColumnsData();
            treelist = new List<FToolMstData>();
            wpheader.DataContext = _headerData;
            ListViewData();

        }


        /// <summary>
        /// Rebuilds the list view from a fresh fetch. Each item shows the record's Name and keeps
        /// the record in Tag so the double-click handler can reach it.
        /// </summary>
        void ListViewData()
        {

            lvColumns.Items.Clear();
            treelist = _tth.LandevelButtonFillingQuery();
            foreach (var item in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = item.Name;
                lvitem.Tag = item;
                lvColumns.Items.Add(lvitem);
            }
        }


        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // sender is an item whose MouseDoubleClick was wired in ListViewData,
            // AddFunDataToTreeAfterSave or btnFind_Click; the as-casts and null checks skip
            // anything else.
            editLvitem = sender as ListViewItem;
            if (editLvitem != null && editLvitem.Tag != null)
            {
                FToolMstData tagDta = editLvitem.Tag as FToolMstData;

                if (tagDta != null)
                {
                    // Looks the row up by name, doubling single quotes so a name like Pump's Fill
                    // becomes the literal 'Pump''s Fill' instead of ending the string early.
                    string buttonFillingQueryQry = "select * from dbo." + FTables.LandevelButtonFillingQuery.ToString() + "  Where ButtonFillName = '" + EscapeSqlText(tagDta.Name) + "'";
                    var btnFillingQryDt = new GetDataBaseResultHelper().GetDataTableByQuery(buttonFillingQueryQry);
                    if (btnFillingQryDt != null && btnFillingQryDt.Rows.Count > 0)
                    {

                        // Only the first row is used. ButtonFillName and SPName are optional
                        // columns; when ButtonFillName is absent, the name already on the form is
                        // kept.
                        if (btnFillingQryDt.Columns.Contains("ButtonFillName"))
                        {
                            _headerData.Name = btnFillingQryDt.Rows[0]["ButtonFillName"].ToString();
                        }


                        _headerData.FillingQuery = btnFillingQryDt.Rows[0]["Query"].ToString();
                        // EntityId is the key that UpdateQuery later targets, so it must be set
                        // here before Update is shown.
                        _headerData.EntityId = Convert.ToInt32(btnFillingQryDt.Rows[0]["EntityId"]);

                        if (btnFillingQryDt.Columns.Contains("SPName"))
                        {
                            _headerData.SPName = btnFillingQryDt.Rows[0]["SPName"].ToString();
                        }
                       


                        // A found row switches the form to update mode, and Save stays hidden
                        // until ClearProcess restores it.
                        btnSave.Visibility = Visibility.Collapsed;
                        btnUpdate.Visibility = Visibility.Visible;
                        _headerData.FillingQuery = _headerData.FillingQuery.Replace("'", "''");
                    }
                    else
                    {
                        // With no stored row for this name, the query box is emptied and Save is
                        // offered so the name can be inserted as new; SPName and EntityId keep
                        // their earlier values.
                        _headerData.FillingQuery = string.Empty;
                        btnSave.Visibility = Visibility.Visible;
                        btnUpdate.Visibility = Visibility.Collapsed;
                    }
                }
            }


        }

        /// <summary>
        /// Save path: Validation, then the duplicate-name check, then the insert. A failed step
        /// stops the chain with a message.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                // ButtonNameValidation returns true when the name is free, so true leads to the
                // insert.
                bool BtnNameExists = ButtonNameValidation(_headerData.Name);
                if (BtnNameExists)
                {
                    SaveProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "Already Exists");
                }
            }

        }

        public void SaveProcess()
        {
            var prepareQuery = new PrepareQueryHelper();
            Dictionary<string, object> dictObject = new Dictionary<string, object>();
            // Values pass through GetStringValueForPosting before PrepareInsertQuery. EntityId is
            // not part of the insert.
            dictObject.Add("ButtonFillName", prepareQuery.GetStringValueForPosting(_headerData.Name));
            dictObject.Add("Query", prepareQuery.GetStringValueForPosting(_headerData.FillingQuery));
            dictObject.Add("SPName", prepareQuery.GetStringValueForPosting(_headerData.SPName));

            var tableInsertQry = prepareQuery.PrepareInsertQuery(FTables.LandevelButtonFillingQuery.ToString(), dictObject);

            string buttonFillingQryId = new GetDataBaseResultHelper().ExecuteQueryFromDB(tableInsertQry);

            // An empty result from ExecuteQueryFromDB counts as success. Any other text ends the
            // method with no message and leaves the form as it was.
            if (string.IsNullOrEmpty(buttonFillingQryId))
            {
                _msgh.ToastMessage(MessageType.Success, "Button Filling Query saved Successfully.");
                // Must run before ClearProcess, which blanks the Name this reads. The tag holds
                // only Name, which is enough because a double-click reloads the rest by name.
                AddFunDataToTreeAfterSave();
                ClearProcess();
            }
        }

        /// <summary>
        /// Returns true when the name is unused. The T-SQL IF EXISTS yields 1 or 0, so "0" gives
        /// true and "1" gives false; an empty or null result also gives true, and any other text
        /// gives false.
        /// </summary>
        bool ButtonNameValidation(string name)
        {
            string buttonNameCheckQry = "If exists ( select * from dbo." + FTables.LandevelButtonFillingQuery.ToString() + "  where ButtonFillName ='" + EscapeSqlText(name) + "') select 1 else select 0";

            var getResult = new GetDataBaseResultHelper().GetResultFromDB(buttonNameCheckQry);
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
        /// Appends the new name at the end of both the list view and the cache, so it shows last
        /// until the list is rebuilt.
        /// </summary>
        void AddFunDataToTreeAfterSave()
        {
            ListViewItem lvitem = new ListViewItem();
            lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            lvitem.Content = _headerData.Name;
            FToolMstData tagData = new FToolMstData();
            tagData.Name = _headerData.Name;
            lvitem.Tag = tagData;
            treelist.Add(tagData);
            lvColumns.Items.Add(lvitem);

        }

        /// <summary>
        /// Resets the form to insert mode. EntityId is not reset; Update stays hidden until a later
        /// load sets it again.
        /// </summary>
        void ClearProcess()
        {
            _headerData.Name = null;
            _headerData.FillingQuery = string.Empty;
            _headerData.SPName = string.Empty;
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Requires Name plus at least one of SPName or FillingQuery; for example, a name with only
        /// SPName passes. On failure a warning is shown and focus moves to the field that needs
        /// filling.
        /// </summary>
        bool Validation()
        {
            if (!string.IsNullOrEmpty(_headerData.Name))
            {
                if (!string.IsNullOrEmpty(_headerData.SPName) || !string.IsNullOrEmpty(_headerData.FillingQuery))
                {
                    return true;
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Warning, "Please Enter SPName or Query.");
                    txtQuery.Focus();
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please Select Button Filling Query.");
                txtButtonFillingQuery.Focus();
            }
           
            return false;
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                // True when no other row with this name has a different SPName.
                if (BtnNameCheckInUpdate(_headerData.Name, _headerData.SPName))
                {
                    UpdateProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "Already Exists");
                }
            }
        }

        /// <summary>
        /// The record being edited is excluded by SPName rather than by EntityId. With name A and
        /// SPName sp1, a row A/sp1 does not count, but a row A/sp2 makes this return false. Under
        /// SQL NOT IN, rows whose SPName is NULL never match. The result is mapped the same way as
        /// in ButtonNameValidation.
        /// </summary>
        bool BtnNameCheckInUpdate(string name, string spName)
        {
            string buttonNameCheckQry = " If exists(select * from dbo." + FTables.LandevelButtonFillingQuery.ToString() + " Where  ButtonFillName ='" + EscapeSqlText(name) + "' and SPName NOT IN('" + EscapeSqlText(spName) + "')) select 1 else select 0 ";

            var getResult = new GetDataBaseResultHelper().GetResultFromDB(buttonNameCheckQry);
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
        /// Doubles every single quote for use inside a T-SQL string literal. Null stays null, so
        /// the string concatenation then puts nothing between the quotes.
        /// </summary>
        static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private string UpdateQuery()
        {
            var prepareQuery = new PrepareQueryHelper();
            Dictionary<string, object> dictObject = new Dictionary<string, object>();
            dictObject.Add("ButtonFillName", prepareQuery.GetStringValueForPosting(_headerData.Name));
            dictObject.Add("Query", prepareQuery.GetStringValueForPosting(_headerData.FillingQuery));
            dictObject.Add("SPName", prepareQuery.GetStringValueForPosting(_headerData.SPName));

            // The WHERE clause pins the update to the loaded row; for example, EntityId 12 gives "
            // Where EntityId = 12". All three columns are rewritten, including a renamed
            // ButtonFillName.
            return prepareQuery.PrepareUpdateQuery(FTables.LandevelButtonFillingQuery.ToString(), dictObject, " Where EntityId = " + _headerData.EntityId.ToString() );
        }

        void UpdateProcess()
        {
            var saveQuery = UpdateQuery();
            var saveResult = new GetDataBaseResultHelper().ExecuteQueryFromDB(saveQuery);
            // Uses the same success rule as SaveProcess. The list is not refreshed, so a renamed
            // entry keeps its old text until the view is rebuilt.
            if (string.IsNullOrEmpty(saveResult))
            {
                _msgh.ToastMessage(MessageType.Success, "Button Filling Query Updated successfully.");
                ClearProcess();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Warning, "Please check details.");
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Loads by FillingQueryId from the selected Column instead of by name. It fills the query
        /// text, EntityId and SPName but not Name, and with no match it returns the form to insert
        /// mode.
        /// </summary>
        private void comboButtonFillingQuery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Column != null)
            {
                string buttonFillingQueryQry = "select * from dbo." + FTables.LandevelButtonFillingQuery.ToString() + "  Where FillingQueryId = " + _headerData.Column.Id.ToString();

                var btnFillingQryDt = new GetDataBaseResultHelper().GetDataTableByQuery(buttonFillingQueryQry);
                if (btnFillingQryDt != null && btnFillingQryDt.Rows.Count > 0)
                {
                    _headerData.FillingQuery = btnFillingQryDt.Rows[0]["Query"].ToString();
                    _headerData.EntityId = Convert.ToInt32(btnFillingQryDt.Rows[0]["EntityId"]);
                    if (btnFillingQryDt.Columns.Contains("SPName"))
                    {
                        _headerData.SPName = btnFillingQryDt.Rows[0]["SPName"].ToString();
                    }
                    btnUpdate.Visibility = Visibility.Visible;
                    btnSave.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnUpdate.Visibility = Visibility.Collapsed;
                    btnSave.Visibility = Visibility.Visible;
                }
            }
        }

        private void comboButtonFillingQuery_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Filters the cached treelist by case-insensitive substring; for example, "ord" matches
        /// "OrderFill". Empty search text matches every name because Contains("") is true, and no
        /// match leaves the list empty.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            lvColumns.Items.Clear();
            var searchResults = treelist.Where(x => x.Name.ToLower().Contains(txtSearch.Text.ToLower())).ToList();

            if (searchResults != null && searchResults.Count > 0)
            {
                foreach (var item in searchResults)
                {

                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = item.Name;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = item;
                    lvColumns.Items.Add(lvitem);
                }

            }
        }
    }
}
