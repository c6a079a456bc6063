/*
 * Lets a user define per-transaction column settings (column, tab, position, width, caption and
 * hide/read-only/required flags) and store them in the user data structure table. The constructor
 * fills the column, tab and module lists. Choosing a module loads its sub-modules, and choosing a
 * sub-module loads the transactions that saving and updating need. All input lives in one
 * UserAssigningColumnsData bound to the header panel, so the handlers read and write that object
 * rather than the controls. Get opens a report of saved rows, and picking one loads it into the
 * form and swaps Save for Update; Clear swaps them back.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for UserAssigningColumns.xaml
    /// </summary>
    public partial class UserAssigningColumns : UserControl
    {
        /// <summary>
        /// Binding source for the header panel. Every handler reads its input from here, and Clear
        /// resets it.
        /// </summary>
        private UserAssigningColumnsData _headerData;
        private List<MstType> modulesList;
        private List<MstType> subModuleslist;
        private List<LandevelMenuItemData> MenuItemNameList;
        private List<string> ColumnList;
        private MSGHelper _msgh;
        private ToolDesignerHelper _tth;
        public UserAssigningColumns()
        {
            InitializeComponent();
            _headerData = new UserAssigningColumnsData();
            this.wpheader.DataContext = _headerData;

            ColumnList = _tth.GetColumnsData();
            this.comboColumn.ItemsSource = ColumnList;

            // Tab choices are the FTabs enum names in declaration order, so adding an enum member
            // adds a choice here.
            var tabsList = new List<string>();

            foreach (FTabs tabs in Enum.GetValues(typeof(FTabs)))
            {
                tabsList.Add(tabs.ToString());
            }
            this.cbTabName.ItemsSource = tabsList;

            modulesList = _tth.GetModulesList();
            this.comboModule.ItemsSource = modulesList;
        }

        /// <summary>
        /// Doubles each single quote so a text value stays one SQL string literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the highest stored UserColumnId and returns the next one. ISNULL turns an empty
        /// table into 0, so the first id is 1; with a highest id of 57 the result is 58. The
        /// fallback of 100 is used only when the helper returns null or an empty string.
        /// </summary>
        private int GetMaxUserColumnId()
        {
            string qry = "select ISNULL(MAX(UserColumnId),0) ColumnId from dbo." + FTables.LandevelUserDataStructure;
            string value = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(value))
            {
                return Convert.ToInt32(value) + 1;
            }
            return 100;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                _headerData.UserColumnId = GetMaxUserColumnId();
                // Tab names starting with "B" get a default width of 100 when none was entered.
                // Other tabs keep a width of 0.
                if (_headerData.TabName.StartsWith("B") && _headerData.Width == 0)
                {
                    _headerData.Width = 100;
                }
                StringBuilder str = new StringBuilder();
                // The delete and the insert go in one batch. Deleting any row with the same
                // transaction, column and tab first keeps at most one row per combination, so
                // saving the same combination twice replaces the row instead of duplicating it.
                str.AppendLine("Delete From dbo." + FTables.LandevelUserDataStructure + " where MenuItemId = " + _headerData.Transaction.MenuItemId + " and ColumnName = '" + SqlText(_headerData.ColumnName) + "' and TabName = '" + SqlText(_headerData.TabName) + "'");
                // Flag and number fields are written as bare numbers, and text fields are written
                // inside quotes after passing through SqlText.
                str.AppendLine("Insert Into dbo." + FTables.LandevelUserDataStructure + " (MenuItemId,ColumnName,TabName,Position,Width,Caption,IsHide,IsReadOnly,IsRequired) values (" +
                    _headerData.Transaction.MenuItemId + ",'" +
                    SqlText(_headerData.ColumnName) + "','" +
                    SqlText(_headerData.TabName) + "'," +
                    _headerData.Position + "," +
                    _headerData.Width + ",'" +
                    SqlText(_headerData.Caption) + "'," +
                    _headerData.IsHide + "," +
                    _headerData.IsReadOnly + "," +
                    _headerData.IsRequired + ")");
                string value = new GetDataBaseResultHelper().GetResultFromDB(str.ToString());
                // An empty result from the helper counts as success, and any returned text is
                // treated as a failure.
                if (string.IsNullOrEmpty(value))
                {
                    _msgh.MessageBox(MessageType.Message, "Column Created Succesfully.");
                    Clear();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please check details.");
                }
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Resets the entered fields, including EntityId, and returns to insert mode by showing
        /// Save and hiding Update. The module, sub-module and transaction selections are kept, so
        /// further columns can be added for the same transaction.
        /// </summary>
        private void Clear()
        {
                _headerData.ColumnName = null;
                _headerData.Position = 0;
                _headerData.Width = 0;
                _headerData.TabName = null;
                _headerData.Caption = null;
                _headerData.IsHide = 0;
                _headerData.IsReadOnly = 0;
                _headerData.IsRequired = 0;
                _headerData.EntityId = 0;
                btnSave.Visibility = Visibility.Visible;
                btnUpdate.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Updates the row loaded by btnGet_Click, found by EntityId. Every stored field, including
        /// MenuItemId, is overwritten with the form's values, and the same width default as Save
        /// applies.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {

                if (_headerData.TabName.StartsWith("B") && _headerData.Width == 0)
                {
                    _headerData.Width = 100;
                }
                string qry = "Update dbo." + FTables.LandevelUserDataStructure+ " SET " +
                    "MenuItemId =" + _headerData.Transaction.MenuItemId +
                    ", ColumnName ='" + SqlText(_headerData.ColumnName) + "', TabName ='" + SqlText(_headerData.TabName) +
                    "', Position =" + _headerData.Position+
                    ", Width =" + _headerData.Width +
                    ", Caption ='" + SqlText(_headerData.Caption) + "'" +
                    ", IsHide =" + _headerData.IsHide +
                    ", IsReadOnly =" + _headerData.IsReadOnly +
                    ", IsRequired =" + _headerData.IsRequired +
                    " Where EntityId =" + _headerData.EntityId;
                string value = new GetDataBaseResultHelper().GetResultFromDB(qry);
                if (string.IsNullOrEmpty(value))
                {
                    _msgh.MessageBox(MessageType.Message, "Column Updated Succesfully.");
                    Clear();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please check details.");
                }
            }
        }

        /// <summary>
        /// Checks the transaction, then the column, then the tab. It shows a message for the first
        /// missing one and returns false, and returns true only when all three are set. A
        /// transaction whose MenuItemId is 0 counts as not selected.
        /// </summary>
        private bool FieldsValidation()
        {
            if (_headerData.Transaction != null && _headerData.Transaction.MenuItemId > 0)
            {
                if (!string.IsNullOrEmpty(_headerData.ColumnName))
                {
                    if (!string.IsNullOrEmpty(_headerData.TabName))
                    {
                        return true;
                    }
                    else { _msgh.MessageBox(MessageType.Message, "Please Enter TabName."); }
                }
                else { _msgh.MessageBox(MessageType.Message, "Please Select Column."); }
            }
            else { _msgh.MessageBox(MessageType.Message, "Please Select Transaction."); }
            return false;

        }

        /// <summary>
        /// A module with Id above 0 loads its sub-modules and appends an "Other Tabs" entry with Id
        /// 0. Otherwise the sub-module selection and its list are cleared.
        /// </summary>
        private void comboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.Module != null && _headerData.Module.Id > 0)
            {
                subModuleslist = _tth.GetSubModulesList(_headerData.Module);
                MstType otherTabMstType = new MstType(0, "Other Tabs");
                subModuleslist.Add(otherTabMstType);
                this.comboSubModule.ItemsSource = subModuleslist;
            }
            else
            {
                _headerData.SubModule = null;
                this.comboSubModule.ItemsSource = null;
            }
        }

        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.SubModule != null && _headerData.SubModule.Id > 0)
            {
                this.MenuItemNameList = _tth.GetMenuItemNameList(_headerData.SubModule.Id);
                
                this.comboTransactions.ItemsSource = MenuItemNameList;
            }
            else if (_headerData.SubModule != null && _headerData.SubModule.Id == 0)
            {
                this.MenuItemNameList = new GetMstListHelper().GetOtherTabsList();
                this.comboTransactions.ItemsSource = MenuItemNameList;
            }
            else
            {
                _headerData.Transaction = null;
                this.comboTransactions.ItemsSource = null;
            }
        }

        private void comboTransactions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the column report for the selected transaction in a modal window. The report is
        /// given the window, and after the dialog closes, a DataRow in Tag with OKClicked set is
        /// taken as the chosen row.
        /// </summary>
        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            if (this._headerData.Transaction != null && this._headerData.Transaction.MenuItemId > 0)
            {
                var report = new LandevelUserColumnsReport(0, new LandevelUserColumnsReportDesign().ReportDesign(this._headerData.Transaction.MenuItemId), false);
                CustomWindow win = new CustomWindow(report, "", "Close", "Columns")
                {   
                    MaxWidth = 800,
                };
                report.win = win;
                win.ShowDialog();
                if (win.OKClicked && win.Tag != null && win.Tag is System.Data.DataRow)
                {
                    var row = win.Tag as System.Data.DataRow;
                    this._headerData.EntityId = Convert.ToInt32(row["EntityId"]);
                    // Writes the row's MenuItemId onto the selected transaction object itself.
                    _headerData.Transaction.MenuItemId = Convert.ToInt32(row["MenuItemId"]);
                    _headerData.TabName = row["TabName"].ToString();
                    _headerData.Position = Convert.ToInt32(row["Position"]);
                    // ColumnName, Caption and the three flags are read only if the report's table
                    // has those columns; otherwise the form keeps its current values. EntityId,
                    // MenuItemId, TabName, Position, Width and UserColumnId are always read.
                    if(row.Table.Columns.Contains("ColumnName"))
                    {
                        _headerData.ColumnName = row["ColumnName"].ToString();
                    }
                    this._headerData.Width = Convert.ToInt32(row["Width"]);
                    if (row.Table.Columns.Contains("Caption"))
                    {
                        this._headerData.Caption = row["Caption"].ToString();
                    }
                    if (row.Table.Columns.Contains("IsHide"))
                    {
                        this._headerData.IsHide = Convert.ToInt32(row["IsHide"]);
                    }
                    if (row.Table.Columns.Contains("IsReadOnly"))
                    {
                        this._headerData.IsReadOnly = Convert.ToInt32(row["IsReadOnly"]);
                    }
                    if (row.Table.Columns.Contains("IsRequired"))
                    {
                        this._headerData.IsRequired = Convert.ToInt32(row["IsRequired"]);
                    }
                    this._headerData.UserColumnId = Convert.ToInt32(row["UserColumnId"]);
                    this._headerData.EntityId = Convert.ToInt32(row["EntityId"]);
                    // Switches to edit mode, so the next save goes through btnUpdate_Click with
                    // this EntityId.
                    btnSave.Visibility = Visibility.Hidden;
                    btnUpdate.Visibility = Visibility.Visible;
                }
                
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "Please Select Transaction.");
            }
        }
    }
}
