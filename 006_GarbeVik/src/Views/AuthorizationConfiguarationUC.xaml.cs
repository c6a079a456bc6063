/*
 * Edits the approval rules in a grid whose combo columns offer transactions, users and roles. The
 * constructor fills those lists first, then maps each stored id back to one of the list objects,
 * so each cell holds the same instance its combo offers. Saving reads the edited objects from
 * _rows and turns them into XML. One SQL batch then deletes every rule and inserts the rows from
 * that XML.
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

namespace SyveNix.Authorization
{
    /// <summary>
    /// The approval rules: for a transaction and a user, the roles that authorize it at two levels
    /// and each level's value or quantity limit, the rows of dbo.AuthConfig that the transaction
    /// save checks (a limit of 0 means none).
    /// </summary>
    public partial class AuthorizationConfiguarationUC : UserControl
    {
        /// <summary>
        /// The grid shows and edits these objects, and saving reads them back from here.
        /// </summary>
        readonly ObservableCollection<AuthoriztionConfigurationData> _rows = new ObservableCollection<AuthoriztionConfigurationData>();

        public AuthorizationConfiguarationUC(LandevelMenuItemData userMenuItemData)
        {
            InitializeComponent();
            // Transactions are the menu items of type Transactions, so a rule's TransactionId is a
            // MenuItemId.
            List<CommonMstData> transactions = LoginUserSession._LandevelMenuItemDataList
                .Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                .Select(x => new CommonMstData(x.MenuItemId, x.MenuItemName)).ToList();
            List<CommonMstData> users = new GetMstListHelper().GetUserList();
            List<CommonMstData> roles = new MstListHelper().GetCommonMstDataList(MstTypeId.FI_UserRoles);
            colTransaction.ItemsSource = transactions;
            colUser.ItemsSource = users;
            colL1AuthRole.ItemsSource = roles;
            // Both levels offer the same role list instance.
            colL2AuthRole.ItemsSource = roles;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select UserId, TransactionId, L1AuthRoleId, L1ValueOrQty, L2AuthRoleId, L2ValueOrQty from dbo.AuthConfig order by EntityId");
            // A null table is treated as having no rows.
            foreach (DataRow row in dt?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                _rows.Add(new AuthoriztionConfigurationData
                {
                    Transaction = Find(transactions, row["TransactionId"]),
                    User = Find(users, row["UserId"]),
                    L1AuthRole = Find(roles, row["L1AuthRoleId"]),
                    L1ValueOrQty = Convert.ToDecimal(row["L1ValueOrQty"]),
                    L2AuthRole = Find(roles, row["L2AuthRoleId"]),
                    L2ValueOrQty = Convert.ToDecimal(row["L2ValueOrQty"])
                });
            }
            dgAuthorization.ItemsSource = _rows;
        }

        private static CommonMstData Find(List<CommonMstData> list, object id)
        {
            // An id that is not in the list gives a new blank CommonMstData instead of null, so a
            // cell never binds to null. A user no longer returned by GetUserList is one example.
            return list.FirstOrDefault(x => x.Id == Convert.ToInt64(id)) ?? new CommonMstData();
        }

        /// <summary>
        /// Replaces the rules with the rows that name a transaction and a user.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Rows without a transaction or a user are left out. Because the table is emptied
            // first, such rows disappear from the database on saving.
            XElement input = new XElement("AuthConfig",
                _rows.Where(x => x.Transaction.Id != 0 && x.User.Id != 0)
                     .Select(x => new XElement("Row",
                         new XAttribute("UserId", x.User.Id),
                         new XAttribute("TransactionId", x.Transaction.Id),
                         new XAttribute("L1AuthRoleId", x.L1AuthRole.Id),
                         new XAttribute("L1ValueOrQty", x.L1ValueOrQty),
                         new XAttribute("L2AuthRoleId", x.L2AuthRole.Id),
                         new XAttribute("L2ValueOrQty", x.L2ValueOrQty))));
            // A row with user 5, transaction 12, L1 role 3 and limit 10000 becomes a Row element
            // with those values as attributes. nodes('/AuthConfig/Row') then inserts one record
            // per Row, casting the limits to decimal(18,6). An empty grid leaves the table empty.
            string query = "Delete From dbo.AuthConfig" + Environment.NewLine +
                           "Insert Into dbo.AuthConfig (UserId, TransactionId, L1AuthRoleId, L1ValueOrQty, L2AuthRoleId, L2ValueOrQty)" + Environment.NewLine +
                           "Select T.C.value('@UserId', 'bigint'), T.C.value('@TransactionId', 'int'), T.C.value('@L1AuthRoleId', 'bigint'), T.C.value('@L1ValueOrQty', 'decimal(18,6)')," +
                           " T.C.value('@L2AuthRoleId', 'bigint'), T.C.value('@L2ValueOrQty', 'decimal(18,6)') From @input.nodes('/AuthConfig/Row') T(C)";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            // An empty result means success; any other text is shown as the error.
            new MSGHelper().MessageBox(string.IsNullOrEmpty(result) ? MessageType.Success : MessageType.Error, string.IsNullOrEmpty(result) ? "Authorization configuration saved." : result);
        }
    }
}
