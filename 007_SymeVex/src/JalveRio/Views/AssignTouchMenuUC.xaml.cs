/*
 * A form that adds one menu item and user role pair to the LandevelAssignTouchMenu table. The
 * header panel's DataContext is a UserAssigningColumnsData instance, and the role combo box is
 * filled from the user role master list when the control is built. Saving first runs
 * FieldsValidation, which checks both inputs and asks the database whether the pair already
 * exists. Only after that does it insert the pair and clear the inputs.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using JalveRio.Models;
using CalveRel.Constants;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for AssignTouchMenuUC.xaml
    /// </summary>
    public partial class AssignTouchMenuUC : UserControl
    {
        UserAssigningColumnsData _headerData;
        MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// Loaded once in the constructor, so roles added to the master list later appear only in a
        /// newly created control.
        /// </summary>
        public List<CommonMstData> _userRoleList;

        public AssignTouchMenuUC()
        {
            InitializeComponent();

            _headerData = new UserAssigningColumnsData();
            wpheader.DataContext = _headerData;

            _userRoleList = GetUserRoleList();
            comboUserRole.ItemsSource = _userRoleList;
        }

        List<CommonMstData> GetUserRoleList()
        {
            MstListHelper mstHelper = new MstListHelper();
            return mstHelper.GetCommonMstDataList(MstTypeId.UserRoles);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                // The values go in by position with no column list; MenuItemId 12 with role Id 3
                // gives "Insert Into dbo.LandevelAssignTouchMenu values (12,3)".
                string query = "Insert Into dbo.LandevelAssignTouchMenu values ("
                    + _headerData.MenuItemId.ToString() + "," + _headerData.UserRole.Id; query += ")";
                // A null or empty result means the insert succeeded; any other text counts as
                // failure and selects the menu item box for correction.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.OKCancel, "Menu Added Succesfully.");
                    Clear();
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.OKCancel, "Please check details.");
                    txtMenuItemId.SelectAll();
                    txtMenuItemId.Focus();
                }
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        void Clear()
        {
            _headerData.MenuItemId = 0;
            _headerData.UserRole = null;
            txtMenuItemId.SelectAll();
            txtMenuItemId.Focus();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each with its own message and focus
        /// target: a positive MenuItemId, then a selected role with a positive Id, then no existing
        /// row for the pair. For MenuItemId 12 and role 3 the lookup filters on "MenuItemId in (12)
        /// And UserRoleId = 3".
        /// </summary>
        bool FieldsValidation()
        {
            if (_headerData.MenuItemId > 0)
            {
                if (_headerData.UserRole != null && _headerData.UserRole.Id > 0)
                {
                    string query = "Select  MenuItemId from dbo.LandevelAssignTouchMenu where MenuItemId in "
                        + " (" + _headerData.MenuItemId.ToString() + ") " + "And UserRoleId = " + _headerData.UserRole.Id.ToString();
                    // An empty result means the pair is new; any returned text is taken as an
                    // existing row.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query)))
                        return true;
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.OKCancel, "MenuItemId already added.");
                        txtMenuItemId.SelectAll();
                        txtMenuItemId.Focus();
                        return false;
                    }
                  
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.OKCancel, "Please select user role.");
                    comboUserRole.Focus();
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.OKCancel, "Please Enter MenuItemId.");
                txtMenuItemId.SelectAll();
                txtMenuItemId.Focus();
                return false;
            }
         
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
         
        }
    }
}
