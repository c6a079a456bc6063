using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using SyveNix.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SyveNix.General
{
    /// <summary>
    /// Creates a user: the user master and the credentials, voucher series, discount limit and
    /// branch that UserMstViewModel puts into the master XML, saved by the users procedure the
    /// way the user roles screen saves a role (a positive result is the new user's id).
    /// </summary>
    public partial class UsersUC : UserControl
    {
        readonly UserMstViewModel _viewModel = new UserMstViewModel();

        public UsersUC()
        {
            InitializeComponent();
            comboUserRole.ItemsSource = _viewModel._userRoleList;
            comboConfigRole.ItemsSource = _viewModel._userRoleList;
            comboBranch.ItemsSource = _viewModel._userBranchesList;
            spUser.DataContext = _viewModel._userData;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_viewModel._userData.BaseData.Name) || !(_viewModel._userData.UserRole?.Id > 0) || !(_viewModel._userData.ConfigRole?.Id > 0))
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please enter the user name and select the roles.");
                return;
            }
            _viewModel._userData.Password = txtPassword.Password;
            // The master XML trims the code and the description.
            _viewModel._userData.BaseData.Code = _viewModel._userData.BaseData.Code ?? string.Empty;
            _viewModel._userData.BaseData.Description = _viewModel._userData.BaseData.Description ?? string.Empty;
            _viewModel._userData.BaseData.Id = new ConfigurationHelper().GetMasterId();
            _viewModel._userData.BaseData.TypeId = Convert.ToInt32(MstTypeId.FI_UserDetails);
            _viewModel._userData.AppBranchesDataSource.Clear();
            if (_viewModel._userData.Branches != null && _viewModel._userData.Branches.Id > 0)
            {
                _viewModel._userData.AppBranchesDataSource.Add(new UserRoleApplicableBranchesData { Branch = _viewModel._userData.Branches });
            }
            long result;
            if (long.TryParse(new DataConnHelper().GetResultFromDataBase(OldSPNames.USP_UserMst.ToString(), _viewModel.GetUserXElement(), OldTransTypes.NewMasterSave.ToString()), out result) && result > 0)
            {
                new MSGHelper().MessageBox(MessageType.Success, "User created.");
                _viewModel.ClearingValues();
                txtPassword.Clear();
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "The user was not created.");
            }
        }
    }
}
