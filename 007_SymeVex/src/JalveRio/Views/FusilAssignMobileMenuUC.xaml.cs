/*
 * Stores which menu items each user role gets on mobile, as rows in dbo.FusilAssignMobileMenu,
 * using a WPF form whose header fields are bound to a UserAssigningMobileMenuData instance. Save
 * runs FieldsValidation and then a duplicate check. It then inserts the header values, a type code
 * taken from the radio buttons, and the Module looked up in dbo.Menu. Get opens a report dialog;
 * picking a row fills the header, keeps the row's EntityId and swaps the Save button for Update.
 * Update repeats the checks, ignores the edited row when looking for duplicates, and writes back
 * by EntityId, while Clear returns the form to insert mode.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FusilAssignMobileMenuUC.xaml
    /// </summary>
    public partial class FusilAssignMobileMenuUC : UserControl
    {
        /// <summary>
        /// Bound to wpheader in the constructor. Every query reads its MenuItemId, UserRole and
        /// EntityId, and Clear and GetViewData write them.
        /// </summary>
        UserAssigningMobileMenuData _headerData;
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Loaded once at construction and used as the combo box source. GetViewData searches it by
        /// name to restore the role of a chosen row.
        /// </summary>
        public List<CommonMstData> _userRoleList;
        private int editmenuItemId;

        public FusilAssignMobileMenuUC()
        {
            InitializeComponent();
            _headerData = new UserAssigningMobileMenuData();
            wpheader.DataContext = _headerData;
            _userRoleList = GetUserRoleList();
            comboUserRole.ItemsSource = _userRoleList;
        }

        private List<CommonMstData> GetUserRoleList()
        {
            return new MstListHelper().GetCommonMstDataList(MstTypeId.UserRole);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The && order matters: ValidationForSave reads UserRole.Id, which FieldsValidation
            // has already confirmed is non-null and positive.
            if (FieldsValidation() && ValidationForSave())
                SavingProcess();
        }
        private void SavingProcess()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(SaveQuery());
            // An empty or null status counts as success; any other text returned by
            // ExecuteQueryFromDB counts as a failure.
            var status = new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            if (string.IsNullOrEmpty(status))
            {
                this._msgh.ToastMessage(MessageType.Information, "Menu Added Succesfully.");
                this.Clear();
            }
            else
            {
                this._msgh.MessageBox(MessageType.Information, "Please check details.");
                txtMenuItemId.SelectAll();
                txtMenuItemId.Focus();
            }

        }
        private string SaveQuery()
        {
            // The type code comes from the radio buttons, and Module is copied from dbo.Menu for
            // the same MenuItemId, so the stored row carries the menu's module as it was at save
            // time.
            int menuitemtypeid = SaveMenuItem();
            string ModuleName = GetModuleListByMenuItemId();
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "MenuItemId",_headerData.MenuItemId},
                { "UserRoleId",_headerData.UserRole.Id},
                { "MenuItemTypeId",menuitemtypeid},
                {  "Module",new PrepareQueryHelper().GetStringValueForPosting(ModuleName)}
            };
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FusilAssignMobileMenu.ToString(), dic);
        }

        private string GetModuleListByMenuItemId()
        {
            string modulename = string.Empty;
            string query = "select Module " +
                            " from dbo.Menu" +
                            " where MenuItemId =" + _headerData.MenuItemId.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each pass overwrites modulename, so with several matching rows the last one
                    // wins. With no rows, the empty string is stored.
                    modulename = (string)dt.Rows[i]["Module"];
                }
            }
            return modulename;
        }

        private int SaveMenuItem()
        {
            int MenuItemTypeId = 0;
            // Report maps to 3 and Transaction to 2, and the code is 0 if neither button is
            // checked. GetViewData uses the same two values in reverse to restore the selection.
            if (rbtnReport.IsChecked == true)
            {
                MenuItemTypeId = 3;
            }
            else if (rbtnTransaction.IsChecked == true)
            {
                MenuItemTypeId = 2;
            }

            return MenuItemTypeId;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }
        private void Clear()
        {
            // Resetting to 0 and null puts the header back into a state FieldsValidation rejects.
            // The visibility swap takes the form from update mode back to insert mode.
            _headerData.MenuItemId = 0;
            _headerData.UserRole = null;
            rbtnReport.IsChecked = true;
            txtMenuItemId.SelectAll();
            txtMenuItemId.Focus();
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Collapsed;
        }
        private bool FieldsValidation()
        {
            // Checks run id first, then role, so only the first missing field is reported and
            // focused. For example, id 0 with no role shows only the MenuItemId message.
            if (_headerData.MenuItemId > 0)
            {
                if (_headerData.UserRole != null && _headerData.UserRole.Id > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select user role.");
                    comboUserRole.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter MenuItemId.");
                txtMenuItemId.SelectAll();
                txtMenuItemId.Focus();

            }
            return false;
        }

        private bool ValidationForSave()
        {
            // The query returns 1 when this MenuItemId and UserRoleId pair is already stored, else
            // 0. Only an exact "0" result counts as free.
            string GetAlreadyItemQuery = "if exists(select MenuItemId from dbo.FusilAssignMobileMenu " +
                                            " where MenuItemId in(" + _headerData.MenuItemId.ToString() + ") and UserRoleId in(" + _headerData.UserRole.Id.ToString() + ")) select 1 else select 0";
            string alreadyExists = new GetDataBaseResultHelper().GetResultFromDB(GetAlreadyItemQuery);
            if (alreadyExists == "0")
                return true;
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "Already Menu exists in '" + _headerData.UserRole.Name + "' .");
                // On a duplicate the form is also cleared, so the user must enter both fields
                // again.
                Clear();
                return false;
            }
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            GetViewData();
        }
        private void GetViewData()
        {
            int val = 0;
            AssignMobileMenuViewDataUC viewData = new AssignMobileMenuViewDataUC(val, new AssignMobileMenuViewDesignUC().ReportDesign(Convert.ToInt32(_headerData.SubModule.Id)), false);
            CustomWindow win = new CustomWindow(viewData, "", "Close", "Assign Mobile Button Report");
            win.Width = 780;
            win.Height = 550;
            viewData.win = win;
            win.ShowDialog();
            // Editing starts only when the dialog is confirmed and its Tag holds a DataRow. That
            // row's MenuItemId, UserRole, MenuItemTypeId and EntityId columns fill the header.
            if (win.OKClicked)
            {
                if (win.Tag != null && win.Tag is DataRow)
                {
                    DataRow data = win.Tag as DataRow;
                    editmenuItemId = Convert.ToInt32(data["MenuItemId"]);
                    string fill = @"select EntityId as EntityId, MenuItemId as MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName, MenuItemTypeId as MenuItemTypeId,
UserRoleId as UserRoleId,
Module as Module from dbo.FusilAssignMobileMenu where MenuItemId = " + (editmenuItemId.ToString() + " ");
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(fill);
                    // The fill query only decides whether the header is filled; the values
                    // themselves are read from the chosen row.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        _headerData.MenuItemId = Convert.ToInt32(data["MenuItemId"]);

                        if (_userRoleList != null && _userRoleList.Count > 0)
                        {
                            // Roles are matched by comparing names with the row's UserRole column,
                            // and the first match is taken. If none matches, the previous role
                            // selection stays.
                            List<CommonMstData> list = _userRoleList.Where(x => x.Name.Equals(data["UserRole"]))?.ToList();
                            if (list != null && list.Count > 0)
                            {
                                _headerData.UserRole = list[0];
                            }
                        }
                        // Type codes other than 2 or 3 leave the radio buttons as they were.
                        switch (Convert.ToInt32(data["MenuItemTypeId"]))
                        {
                            case 2:
                                rbtnTransaction.IsChecked = true;
                                break;
                            case 3:
                                rbtnReport.IsChecked = true;
                                break;
                        }
                        // EntityId identifies the row being edited. ValidatinForUpdate excludes it
                        // from the duplicate check, and UpdateQuery targets it.
                        _headerData.EntityId = Convert.ToInt32(data["EntityId"].ToString());
                    }
                    // The buttons swap whenever a row was chosen, even if the fill query returned
                    // no rows.
                    btnSave.Visibility = Visibility.Collapsed;
                    btnUpdate.Visibility = Visibility.Visible;
                }
            }

        }
        private bool ValidatinForUpdate()
        {
            // Unlike the save check, this query skips the row with the current EntityId, so
            // keeping the same menu and role on the edited row is allowed. For example, editing
            // EntityId 5 with MenuItemId 10 and role 2 fails only if another row also holds 10 and
            // 2.
            string qry = "if exists (select MenuItemId,UserRoleId from dbo.FusilAssignMobileMenu where MenuItemId = " +
                _headerData.MenuItemId.ToString() + "  and UserRoleId =" + _headerData.UserRole.Id.ToString() + " and EntityId != " + _headerData.EntityId.ToString() + ") select 1 else select 0";
            string exitsting = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (exitsting == "0")
                return true;
            else
                _msgh.MessageBox(MessageType.Information, "Already Menu Exists in " + _headerData.UserRole.Name + ".");
            return false;
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The same short-circuit as Save applies: the role is validated before the duplicate
            // query reads UserRole.Id.
            if (FieldsValidation() && ValidatinForUpdate())
                UpdateQuery();
        }
        private void UpdateQuery()
        {
            int menuitemtypeid = SaveMenuItem();
            string ModuleName = GetModuleListByMenuItemId();
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "MenuItemId",_headerData.MenuItemId},
                { "UserRoleId",_headerData.UserRole.Id},
                { "MenuItemTypeId",menuitemtypeid},
                {  "Module",new PrepareQueryHelper().GetStringValueForPosting(ModuleName)}
            };
            // The dictionary matches SaveQuery's, so the update rewrites all four columns of the
            // row selected by EntityId.
            string query = new PrepareQueryHelper().PrepareUpdateQuery(FTables.FusilAssignMobileMenu.ToString(), dic, " Where EntityId = " + _headerData.EntityId.ToString());
            var status = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(status))
            {
                this._msgh.ToastMessage(MessageType.Information, "Assign Mobile Menu Updated Successfully.");
                this.Clear();
                btnSave.Visibility = Visibility.Visible;
                btnUpdate.Visibility = Visibility.Collapsed;
                rbtnReport.IsChecked = true;
            }
            else
            {
                // On failure the form stays in update mode with its values, so the user can
                // correct them and retry.
                this._msgh.ToastMessage(MessageType.Information, "Please Check Details.");
            }

        }

    }
}
