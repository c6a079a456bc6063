/*
 * Shows email configuration rows in a data grid and lets the user mark one row as selected.
 * UserEmailconfigData converts each EMailData into a UserEMailData and appends it to an observable
 * collection, which is then bound as the grid's ItemsSource. The collection is created once in the
 * constructor and never cleared, so repeated calls add to the rows already shown. Row headers are
 * numbered as rows load. Checking a row's box clears the Select flag on every other item in the
 * collection.
 */
using RalsaZa.ToolModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for UserEmailConfigurationDataUC.xaml
    /// </summary>
    public partial class UserEmailConfigurationDataUC : UserControl
    {
        /// <summary>
        /// Public and shared with callers; the grid displays this same instance after the first
        /// load.
        /// </summary>
        public ObservableCollection<UserEMailData> _userEmailDataSource;

        public UserEmailConfigurationDataUC()
        {
            InitializeComponent();
            _userEmailDataSource = new ObservableCollection<UserEMailData>();
            dgEmailConfiguration.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgEmailConfiguration_LoadingRow);
        }

        void dgEmailConfiguration_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row's header reads "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        public void UserEmailconfigData(List<EMailData> userEmailList)
        {
            foreach (var item in userEmailList)
            {
                var UserEmailData = new UserEMailData();

                // With a module, the report's MenuItemName becomes the display text, which
                // requires Report to be non-null. Without a module, the row is labelled "All
                // Reports" and Report is still copied.
                if (!string.IsNullOrEmpty(item.Module))
                {
                    UserEmailData.Module = item.Module;
                    UserEmailData.Report = item.Report;
                    UserEmailData.MailReport = item.Report.MenuItemName;
                }
                else
                {
                    UserEmailData.Report = item.Report;
                    UserEmailData.MailReport = "All Reports";
                }
                // The optional fields are copied only when non-empty or positive; otherwise they
                // keep whatever value a new UserEMailData starts with.
                if (!string.IsNullOrEmpty(item.SMTP))
                {
                    UserEmailData.SMTP = item.SMTP;
                }
                if (item.PortNo > 0)
                {
                    UserEmailData.PortNo = item.PortNo;
                }
                if (!string.IsNullOrEmpty(item.From))
                {
                    UserEmailData.From = item.From;
                }
                if (!string.IsNullOrEmpty(item.Password))
                {
                    UserEmailData.Password = item.Password;
                }
                if (!string.IsNullOrEmpty(item.To))
                {
                    UserEmailData.To = item.To;
                }
                if (!string.IsNullOrEmpty(item.Cc))
                {
                    UserEmailData.Cc = item.Cc;
                }
                if (!string.IsNullOrEmpty(item.Bcc))
                {
                    UserEmailData.Bcc = item.Bcc;
                }
                if (!string.IsNullOrEmpty(item.Subject))
                {
                    UserEmailData.Subject = item.Subject;
                }
                if (!string.IsNullOrEmpty(item.Body))
                {
                    UserEmailData.Body = item.Body;
                }
                if (item.UserId > 0)
                {
                    UserEmailData.UserId = item.UserId;
                }

                // Copied unconditionally, unlike the guarded fields above.
                UserEmailData.IsBulkEmail = item.IsBulkEmail;
                _userEmailDataSource.Add(UserEmailData);
            }
            // Reassigning the same collection on later calls changes nothing visible, since
            // appended rows already show through collection change notifications.
            dgEmailConfiguration.ItemsSource = _userEmailDataSource;
        }
        private void select_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            if (cb != null)
            {
                var ucValue = cb.DataContext as UserEMailData;
                // Acts only when the bound item's Select is already true, so unchecking a box
                // leaves the other rows as they are.
                if (ucValue != null && ucValue.Select)
                {
                    // Items not equal to the checked one are cleared. For example, checking row 3
                    // sets Select to false on rows 1, 2 and 4, leaving row 3 as the sole
                    // selection.
                    var uclist = _userEmailDataSource.Where(x => ((x.Equals(ucValue))==false)).ToList();
                    if (uclist != null && uclist.Count > 0)
                    {
                        foreach (var uc in uclist)
                        {
                            uc.Select = false;
                        }
                    }
                }
            }
        }
    }

}
