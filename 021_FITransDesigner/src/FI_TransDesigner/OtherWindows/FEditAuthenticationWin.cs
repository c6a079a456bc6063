/*
 * Collects a user and a password and checks them against UserCredentials. The user list comes from
 * a query of active masters joined to credentials. On success, the chosen id and password are
 * stored and the dialog closes with OKClicked set. The OK button and Enter in the password box
 * both run the same check. The constructor builds and sizes the dialog but never shows it; cwin,
 * UserId and Password are public for the code that does.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using BelveLin.Helpers;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Derives from Window, but the content built here is displayed through the CustomWindow held
    /// in cwin.
    /// </summary>
    public class FEditAuthenticationWin : Window
    {
        PasswordBox txtPassword;
        string password;

        public CustomComboBox comboUserId;
        long userId;

        /// <summary>
        /// Set only once validation reaches the database check, so after a failed attempt it still
        /// holds the rejected password.
        /// </summary>
        public string Password
        {
            get { return password; }
        }

        public long UserId
        {
            get { return userId; }
        }

        public CustomWindow cwin;
        MSGHelper msh;

        /// <summary>
        /// The grid is built before cwin because cwin takes it as content. Height 200 and width 150
        /// are fixed.
        /// </summary>
        public FEditAuthenticationWin(int menuItemId, string winName)
        {
            var mainGrid = MainGrid();

            GetLastVoucherSeriesNo(menuItemId);

            cwin = new CustomWindow(mainGrid, "Ok", "Cancel", winName, false);
            cwin.Height = 200;
            cwin.Width = 150;
            cwin._ButtonOkClickEvent += btnOk_Click;
            mainGrid.Loaded += mainGrid_Loaded;
        }
        private void mainGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void GetLastVoucherSeriesNo(int MenuItemId)
        {
        }
        /// <summary>
        /// Builds two horizontal rows: the user label with the combo, and the password label with
        /// the box. Both sit in a StackPanel, vertical by default, inside a single Grid.
        /// </summary>
        private Grid MainGrid()
        {
            StackPanel s1 = new StackPanel();
            s1.Margin = new Thickness(20, 25, 10, 10);
            s1.Orientation = Orientation.Horizontal;

            CustomLabel txtUserId = new CustomLabel();
            txtUserId.Height = 25;
            txtUserId.Width = 100;
            txtUserId.Text = "User";
            
            comboUserId = new CustomComboBox();
            comboUserId.Height = 25;
            comboUserId.Width = 200;
            // Filled once when the grid is built. The combo displays Name and keeps the whole
            // CommonMstData item as its selection.
            comboUserId.ItemsSource = UsersList();
            comboUserId.DisplayMemberPath = "Name";
            comboUserId.Loaded += cb_Loaded;

            s1.Children.Add(txtUserId);
            s1.Children.Add(comboUserId);
          
            StackPanel s2 = new StackPanel();
            s2.Margin = new Thickness(20, 10, 10, 10);
            s2.Orientation = Orientation.Horizontal;

            CustomLabel txtPasswordLabel = new CustomLabel();
            txtPasswordLabel.Height = 25;
            txtPasswordLabel.Width = 100;
            txtPasswordLabel.Text = "Password";

            txtPassword = new PasswordBox();
            txtPassword.Height = 25;
            txtPassword.Width = 200;
            txtPassword.PreviewKeyDown += txtVoucherNo_PreviewKeyDown;

            s2.Children.Add(txtPasswordLabel);
            s2.Children.Add(txtPassword);

            StackPanel s4 = new StackPanel();
            s4.Children.Add(s1);
            s4.Children.Add(s2);

            var grid = new Grid
            {
                Children = { s4 },
            };
            return grid;
        }
        private List<CommonMstData> UsersList()
        {
            var list = new List<CommonMstData>();
            // Filters by TypeId, UserRoleId and Inactive = 0, using the literal values written in
            // the query.
            var query = @"select a.Name as Name,a.MstId as MstId From dbo.Mst a
join dbo.UserCredentials b on a.MstId = b.UserId
where TypeId = 9901 and UserRoleId =10009100000213 and Inactive =0";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var item = new CommonMstData();
                    item.Name = dt.Rows[i]["Name"].ToString();
                    // A MstId that fails to parse leaves Id at 0, and that user is later refused
                    // with the select-the-user warning.
                    long.TryParse(dt.Rows[i]["MstId"].ToString(), out long mstid);
                    item.Id = mstid;
                    list.Add(item);
                }
            }
            return list;
        }
        /// <summary>
        /// Puts focus on the user combo as soon as it loads.
        /// </summary>
        void cb_Loaded(object sender, RoutedEventArgs e)
        {
            var combo = sender as CustomComboBox;
            if (combo != null) combo.Focus();
        }
        private void txtVoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs validation; on success the key press is marked handled so it goes no
            // further.
            if (e.Key == Key.Return && ValidatePasswordProcess())
            {
                cwin.OKClicked = true;
                e.Handled = true;
                cwin.Close();
            }
        }
        /// <summary>
        /// The result is not needed here, because validation closes the window itself on success.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ValidatePasswordProcess();
        }
        /// <summary>
        /// Checks run in this order: a selection exists, it is a CommonMstData with Id above 0, the
        /// password is not empty, and the database returns a row. Each failure shows its own
        /// warning and moves focus back to the control that needs correcting.
        /// </summary>
        private bool ValidatePasswordProcess()
        {
            bool isValidate = false;
            if (comboUserId != null && comboUserId.SelectedItem != null)
            {
                var item = comboUserId.SelectedItem as CommonMstData;
                if (item != null && item.Id > 0)
                {
                    if (!string.IsNullOrEmpty(txtPassword.Password))
                    {
                        userId = item.Id;
                        password = txtPassword.Password;
                        // Each single quote in the password is doubled so it stays inside the
                        // quoted literal; ab'c is sent as ab''c.
                        string query = string.Format("select UserId From dbo.UserCredentials where UserId = {0} and UserPassword = '{1}'", userId, password.Replace("'", "''"));
                        string result =  new GetDataBaseResultHelper().GetResultFromDB(query);
                        // Any non-empty result counts as a match.
                        if (!string.IsNullOrEmpty(result))
                        {
                            isValidate = true;
                            cwin.OKClicked = true;
                            cwin.Close();
                        }
                        else
                        {
                            msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter correct password.");
                            txtPassword.Focus();
                        }
                    }
                    else
                    {
                        msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter the password.");
                        txtPassword.Focus();
                    }
                }
                else
                {
                    msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please select the user.");
                    comboUserId.Focus();
                }
            }
            else
            {
                msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please enter the user.");
                comboUserId.Focus();
            }
            return isValidate;
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
