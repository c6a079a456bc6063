/*
 * Builds its interface in code: a text box for the tab name, a save button and a list of existing
 * tabs. Every database call goes through Query, which opens its own connection, fills a DataTable
 * and on any exception shows the message and returns null. Callers treat null as failure and stop.
 * Save checks for an empty name and an exact duplicate, inserts the tab with the next id, then
 * clears the box and reloads the list.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    /// <summary>
    /// Creates the tabs a pending set-off can post to (dbo.LandevelPendingSetOfftabIds): the
    /// existing tabs are listed, and a new name is saved under the next id of 500 and above (501
    /// for the first), as the ledger tabs are numbered, so they stay out of the system range.
    /// </summary>
    public class CreatePendingSetoffTabIdsUC : UserControl
    {
        /// <summary>
        /// Filled by GetExistingData with one text line per tab.
        /// </summary>
        private readonly ListBox lbTabs = new ListBox { Height = 250, Margin = new Thickness(0, 10, 0, 0) };
        private readonly TextBox txtTabName = new TextBox { MinWidth = 250 };

        public CreatePendingSetoffTabIdsUC()
        {
            Button btnSave = new Button { Content = "Save", Margin = new Thickness(10, 0, 0, 0) };
            // The button is local to the constructor; only this handler refers to it.
            btnSave.Click += (s, e) => SaveProcess();
            StackPanel entry = new StackPanel { Orientation = Orientation.Horizontal };
            entry.Children.Add(new TextBlock { Text = "Tab Name", Margin = new Thickness(0, 0, 10, 0) });
            entry.Children.Add(txtTabName);
            entry.Children.Add(btnSave);
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(entry);
            panel.Children.Add(lbTabs);
            Content = panel;
            GetExistingData();
        }

        private void GetExistingData()
        {
            // Cleared first so a reload after a save does not show entries twice.
            lbTabs.Items.Clear();
            // The table name comes from an FTables constant concatenated into the SQL; only user
            // text is passed as a parameter. Query is given null here, so no parameter is added.
            DataTable dt = Query("select TabId, TabName from dbo." + FTables.LandevelPendingSetOfftabIds + " order by TabName", null);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                    lbTabs.Items.Add(row["TabId"] + "  " + row["TabName"]);
            }
        }

        private void SaveProcess()
        {
            // Leading and trailing spaces are removed, so a name of only spaces counts as empty.
            string tabName = txtTabName.Text.Trim();
            MSGHelper msgh = new MSGHelper();
            if (string.IsNullOrEmpty(tabName))
            {
                msgh.MessageBox(MessageType.Information, "Please enter Tab Name.");
                return;
            }
            DataTable exists = Query("select TabId from dbo." + FTables.LandevelPendingSetOfftabIds + " where TabName = @TabName", tabName);
            // A null table means the check failed and Query has already shown the error.
            if (exists == null)
                return;
            // The comparison is exact on TabName, as the database compares it.
            if (exists.Rows.Count > 0)
            {
                msgh.MessageBox(MessageType.Information, "Tab Name Already Exists.");
                return;
            }
            // The next id is the highest id of 500 or above plus one; if there are none, Max is
            // null and isnull gives 501. For example, with ids 501 and 503 the new tab gets 504,
            // and ids below 500 are ignored. An aggregate without GROUP BY always returns one row,
            // so exactly one row is inserted.
            if (Query("insert into dbo." + FTables.LandevelPendingSetOfftabIds + " (TabId, TabName) select isnull(Max(TabId) + 1, 501), @TabName from dbo." +
                      FTables.LandevelPendingSetOfftabIds + " where TabId >= 500", tabName) != null)
            {
                // The insert returns no result set, so success shows as an empty but non-null
                // table.
                msgh.MessageBox(MessageType.Information, "Pending Setoff Tab Created Successfully.");
                txtTabName.Text = string.Empty;
                GetExistingData();
            }
        }

        private static DataTable Query(string sql, string tabName)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = new SqlCommand(sql, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    if (tabName != null)
                        command.Parameters.Add(new SqlParameter("@TabName", SqlDbType.NVarChar, 250) { Value = tabName });
                    // Fill opens and closes the connection itself. It also runs commands that
                    // return no rows, such as the insert, leaving the table empty.
                    adapter.Fill(dt);
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Every failure, including a failed connection, is shown to the user here; callers
                // only see null.
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
                return null;
            }
        }
    }
}
