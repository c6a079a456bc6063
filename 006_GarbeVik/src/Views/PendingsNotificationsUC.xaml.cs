/*
 * Loads the pending-notification setup into an editable grid and writes it back as a full
 * replacement. The constructor builds the transaction choices from the session's menu items of the
 * transactions type, gets the user list and binds both as the grid's column sources. It then reads
 * dbo.Notify_PendingsConfig and matches each stored row to those lists by id. The grid edits the
 * shared _rows collection, and the save handler turns that collection into XML, which one
 * delete-and-insert batch applies.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TellaDex.Helpers;

namespace SyveNix.PendingsNotifications
{
    /// <summary>
    /// The users to notify when a transaction is saved with pendings: one row per transaction and
    /// user, the rows the transaction save copies into dbo.Notify_PendingsCheck.
    /// </summary>
    public partial class PendingsNotificationsUC : UserControl
    {
        /// <summary>
        /// Shared by the constructor, which fills it, the grid, which edits it, and the save
        /// handler, which reads it. An ObservableCollection lets the grid see rows added to it.
        /// </summary>
        readonly ObservableCollection<NotificationConfigData> _rows = new ObservableCollection<NotificationConfigData>();

        public PendingsNotificationsUC(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            List<CommonMstData> transactions = LoginUserSession._LandevelMenuItemDataList
                .Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                .Select(x => new CommonMstData(x.MenuItemId, x.MenuItemName)).ToList();
            List<CommonMstData> users = new GetMstListHelper().GetUserList();
            colTransaction.ItemsSource = transactions;
            colUser.ItemsSource = users;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select MenuItemId, UserId from dbo.Notify_PendingsConfig order by EntityId");
            foreach (DataRow row in dt?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                // A stored id that is no longer in the lists gets an empty CommonMstData instead
                // of null, so the save's Id checks can read it without a null test.
                _rows.Add(new NotificationConfigData
                {
                    Transaction = transactions.FirstOrDefault(x => x.Id == Convert.ToInt64(row["MenuItemId"])) ?? new CommonMstData(),
                    User = users.FirstOrDefault(x => x.Id == Convert.ToInt64(row["UserId"])) ?? new CommonMstData()
                });
            }
            dgNotifications.ItemsSource = _rows;
        }

        /// <summary>
        /// Replaces the configuration with the rows that name a transaction and a user.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only rows with both ids non-zero are written, so a grid row left incomplete is
            // dropped. If no row qualifies, the root element has no children and the save clears
            // the table.
            XElement input = new XElement("Notify_PendingsConfig",
                _rows.Where(x => x.Transaction.Id != 0 && x.User.Id != 0)
                     .Select(x => new XElement("Row", new XAttribute("MenuItemId", x.Transaction.Id), new XAttribute("UserId", x.User.Id))));
            // The delete runs first and the insert reads one table row per Row element through
            // nodes(). MenuItemId is read as int and UserId as bigint.
            string query = "Delete From dbo.Notify_PendingsConfig" + Environment.NewLine +
                           "Insert Into dbo.Notify_PendingsConfig (MenuItemId, UserId)" + Environment.NewLine +
                           "Select T.C.value('@MenuItemId', 'int'), T.C.value('@UserId', 'bigint') From @input.nodes('/Notify_PendingsConfig/Row') T(C)";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            // An empty result string counts as success; any other text is shown as the error.
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "Pendings notifications saved." : result);
        }
    }
}
