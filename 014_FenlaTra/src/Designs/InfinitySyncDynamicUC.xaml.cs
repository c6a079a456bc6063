/*
 * Lists tool master or tool transaction records in a grid of checkboxes and syncs the rows the
 * user ticks. The constructor loads the table chosen by the screen type and builds the grid. It
 * also stores the same DataTable in the sync button's Tag. The checkbox column edits that table
 * through its default view. On sync, GetSelectedIds reads the ticked rows back from the Tag and
 * joins their EntityId values. Sync_ToolHelper receives that list, and then a success message and
 * relogin follow, or a scheduler log entry when a scheduler sync is running.
 */
namespace FenlaTra.Designs
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using FI_TransDesigner.Helpers;
    using FenlaTra.Helpers;
    using CalroVio.Enums;

    ///<summary>
    /// This <c>Designs</c> <c>InfinitySyncDynamicUC</c> having useful methods & variables.
    ///</summary>
    public partial class InfinitySyncDynamicUC : UserControl
    {
        /// <summary>
        /// Host window, used only to swap this panel out when the user goes back.
        /// </summary>
        private InfinitySyncWindowUC _syncWin;

        /// <summary>
        /// 1 selects the tool masters query, read-only grid and message; any other value selects
        /// the tool transactions query, and 2 alone gets its own success message.
        /// </summary>
        private int _isScreenType;

        /// <summary>
        /// Null until GetDataGridDesingByColumns runs, which is why the check and uncheck handlers
        /// test it first.
        /// </summary>
        private FTransEntryDataGrid dg;

        /// <summary>
        /// This constructor is used to Initialize Components and 
        /// used for new instance .
        /// </summary>
        /// <param name="syncWin">The sync window hosting this control.</param>
        /// <param name="isScreenType">1 for tool masters, 2 for tool transactions.</param>
        public InfinitySyncDynamicUC(InfinitySyncWindowUC syncWin, int isScreenType)
        {
            InitializeComponent();
            _syncWin                  =       syncWin;
            _isScreenType             =       isScreenType;
            // The grid is built here, so it and the button Tag exist before any click; if loading
            // fails, the Tag stays empty and a sync click does nothing.
            this.PreareDataGrid();
        }

        #region Button and MenuItem Events
        ///<summary>
        /// This method is <c>btnSync_Click</c> is used for button click event to call <c>btnSync_Click</c> .
        /// <param name="sender">In this method replaces all value of sender.</param>
        /// <param name="e">In this method excepts all values of RoutedEventArgs as <paramref name="e"/> .</param>        
        /// </summary>
        private void btnSync_Click(System.Object sender, RoutedEventArgs e)
        {
            // A sender that is not a Button is ignored.
            Button btn = sender as Button;
            if (btn != null)
            {
                // Runs before the success message; with nothing selected or no table, no sync runs
                // and no message or relogin follows.
                if (!this.SyncProcessForTools(btn))
                {
                    return;
                }
                string CommonMessage  = string.Empty;
                // For a screen type other than 1 or 2 the message stays empty, so only " Please
                // relogin the application." is shown.
                if (_isScreenType == 1)
                {
                    CommonMessage     =     "Tool Masters Data Synchronized Successfully.";
                }
                else if (_isScreenType == 2)
                {
                    CommonMessage     =     "Tool Transactions Data Synchronized Successfully.";
                }
                this.ClosingApplication(CommonMessage);
            }
        }

        private void btnBack_Click(System.Object sender, RoutedEventArgs e)
        {
            // Goes back to the same panel the host window shows at startup for this option.
            if (FI_SessionLib.Constants.LoginUserOptions.DisableNewSyncProcess)
            {
                _syncWin.SetChildrenLayout(new InfinitySyncMainPanelUC(_syncWin));
            }
            else
            {
                _syncWin.SetChildrenLayout(new Designs.Sync_NewUC());
            }
        }

        public bool SyncProcessForTools(Button btn)
        {
            // Ids come as one string such as "4 , 9", or empty when nothing applies.
            string selectedEntityIds                =         this.GetSelectedIds(btn);
            // An empty list means no rows were ticked or no table exists; the helper is never
            // called with an empty id list, and false tells the caller that no sync ran.
            if (!string.IsNullOrEmpty(selectedEntityIds))
            {
                Sync_ToolHelper helper              =         new Helpers.Sync_ToolHelper();
                helper.SyncProcessForTools(selectedEntityIds,_isScreenType);
                return true;
            }
            return false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Picks the query by screen type, loads it, and builds the grid; errors are logged during
        /// scheduler sync and shown to the user otherwise.
        /// </summary>
        public void PreareDataGrid()
        {
            string query                            =      string.Empty;
            try
            {
                if (_isScreenType == 1)
                {
                    query                           =    GetMstToolQuery();
                }
                else
                {
                    query                           =    GetTransToolQuery();
                }

                BelveLin.Helpers.GetDataBaseResultHelper resultHelper =  new BelveLin.Helpers.GetDataBaseResultHelper();
                // A null table skips grid building, so no grid is added and btnSync.Tag stays
                // null.
                DataTable dt                        =     resultHelper.GetDataTableByQueryForSync(query);

                if (dt != null)
                {
                    GetDataGridDesingByColumns(dt);
                }
            }
            catch (Exception ex)
            {
                if (LoginUserSessionForDataLib._isSchedulerSync)
                {
                    SyncSchedulerLog.WriteErrorLog(ex.Message);
                }
                else
                {
                    FI_MessageLib.Helper.MSGHelper msgHelper = new FI_MessageLib.Helper.MSGHelper();
                    msgHelper.MessageBox(CalroVio.Enums.MessageType.Information, "Unable to load sync data. " + ex.Message);
                }
            }
        }

        public string GetTransToolQuery()
        {
            // The EntityId alias matters: the grid hides that column, and GetSelectedIds reads it
            // by that name.
            return " Select Id as EntityId,Name from dbo.LandevelTransTool";
        }

        public string GetMstToolQuery()
        {
            return " Select Id as EntityId,Name from dbo.LandevelToolMstTypes";
        }

        private void GetDataGridDesingByColumns(DataTable dt)
        {
            //Creating Datagrid
            dg                                                          =      new FTransEntryDataGrid();
            // Numbers each row as the grid prepares it.
            dg.LoadingRow                                               +=     dg_LoadingRow;

            // Select Checkbox
            DataGridCheckBoxColumn checkBoxColumn                       =      new DataGridCheckBoxColumn();
            // The header carries the check and uncheck menu on screens other than type 1.
            checkBoxColumn.Header                                       =      PrepareDataGridHeaderColumnsContextMenu("Select");
            checkBoxColumn.Width                                        =      60;

            Binding binding                                             =      new Binding();
            // Binds to the Select column added to the table below; TwoWay with PropertyChanged
            // writes each tick straight into the row.
            binding.Path                                                =      new PropertyPath("Select");
            binding.Mode                                                =      BindingMode.TwoWay;
            binding.UpdateSourceTrigger                                 =      UpdateSourceTrigger.PropertyChanged;

            checkBoxColumn.Binding                                      =      binding;
            dg.Padding                                                  =      new Thickness(5,0,0,0);
            dg.Columns.Add(checkBoxColumn);

            // Makes a read-only text column for every table column except EntityId, which stays in
            // the table for the id lookup but is not shown. This runs before Select is added, so
            // Select gets only the checkbox column.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (!dt.Columns[i].ToString().Equals("EntityId"))
                {
                    DataGridTextColumn tblTotalColumn                   =      new DataGridTextColumn();
                    tblTotalColumn.IsReadOnly                           =      true;
                    tblTotalColumn.Header                               =      dt.Columns[i].ColumnName;

                    Binding bindingTotalAmount                          =      new Binding();
                    bindingTotalAmount.Path                             =      new PropertyPath(dt.Columns[i].ColumnName);
                    bindingTotalAmount.Mode                             =      BindingMode.TwoWay;
                    bindingTotalAmount.UpdateSourceTrigger              =      UpdateSourceTrigger.PropertyChanged;

                    tblTotalColumn.Binding                              =      bindingTotalAmount;
                    dg.Columns.Add(tblTotalColumn);
                }
            }

            if (!dt.Columns.Contains("Select"))
            {
                dt.Columns.Add("Select", typeof(bool));
            }

            // Every row starts ticked, so syncing without changes sends all rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["Select"]      = true;
            }
            // The default view shares the DataTable, so grid edits land in the same rows that
            // btnSync.Tag points to.
            dg.ItemsSource                                              =      dt.DefaultView;

            if (_isScreenType == 1)
            {
                // With the grid read-only, tool masters rows cannot be unticked and there is no
                // menu, so every row is always sent.
                dg.IsReadOnly           = true;
            }

            gridDynamicButons.Children.Add(dg);
            // The Tag carries the table to GetSelectedIds at click time.
            btnSync.Tag                 = dt;
        }

        private TextBlock PrepareDataGridHeaderColumnsContextMenu(string headerText)
        {
            TextBlock tblHeader                 = new TextBlock() { Text = headerText };
            tblHeader.Margin                    = new Thickness(10, 0, 0, 0);

            // The menu is attached only for screens other than type 1, matching the editable grid.
            if (_isScreenType != 1)
            {
                ContextMenu contextMenu             = new System.Windows.Controls.ContextMenu();
                contextMenu.Background              = new SolidColorBrush(Colors.LightYellow);

                MenuItem miCheckAll                 = new System.Windows.Controls.MenuItem() { Header = "Check All" };
                miCheckAll.Click                    += miCheckAll_Click;
                MenuItem miUncheckAll               = new System.Windows.Controls.MenuItem() { Header = "Uncheck All" };
                miUncheckAll.Click                  += miUncheckAll_Click;

                contextMenu.Items.Add(miCheckAll);
                contextMenu.Items.Add(miUncheckAll);

                tblHeader.ContextMenu               = contextMenu;
            }

            return tblHeader;
        }

        private void miCheckAll_Click(System.Object sender, RoutedEventArgs e)
        {
            if (dg != null)
            {
                if (dg.ItemsSource != null)
                {
                    // Both handlers change the table rows directly; the bound checkboxes update
                    // through the default view.
                    DataView dataView           = dg.ItemsSource as DataView;

                    if (dataView != null)
                    {
                        DataTable dt            = dataView.Table;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dt.Rows[i]["Select"] = true;
                        }
                    }
                }
            }
        }

        private void miUncheckAll_Click(System.Object sender, RoutedEventArgs e)
        {
            if (dg != null)
            {
                if (dg.ItemsSource != null)
                {
                    DataView dataView           = dg.ItemsSource as DataView;

                    if (dataView != null)
                    {
                        DataTable dt            = dataView.Table;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dt.Rows[i]["Select"] = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a list of EntityId values from rows whose Select is true. A missing or empty
        /// table returns an empty string silently; a table with no ticked rows shows a message and
        /// also returns empty.
        /// </summary>
        private string GetSelectedIds(Button btn)
        {
            string entityIds                            =       string.Empty;
            if (btn != null)
            {
                if (btn.Tag != null)
                {
                    DataTable dt                        =       btn.Tag as DataTable;
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // Rows with Select set to false are left out.
                            var filteredRows            =      dt.AsEnumerable()
                                                               .Where(x => x.Field<Boolean>("Select").Equals(true));
                            if (filteredRows.Count() > 0)
                            {
                                entityIds               =         string.Empty;
                                foreach (DataRow dr in filteredRows)
                                {
                                    if (dr["EntityId"] != null)
                                    {
                                        // The first id is added as is, and later ones after " , ";
                                        // for example, ticked ids 4 and 9 give "4 , 9".
                                        if (string.IsNullOrEmpty(entityIds))
                                        {
                                            entityIds   +=        dr["EntityId"].ToString();
                                        }
                                        else
                                        {
                                            entityIds   +=        " , " + dr["EntityId"].ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                FI_MessageLib.Helper.MSGHelper helper = new FI_MessageLib.Helper.MSGHelper();
                                helper.MessageBox(CalroVio.Enums.MessageType.Information, "Please Select Atleast one row.");
                            }
                        }
                    }

                }

            }
            return entityIds;
        }

        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// This method is <c>ClosingApplication</c> showing the message and
        /// closing the application for relogin, or logging the message during scheduler sync.
        /// </summary>
        public void ClosingApplication(string msg)
        {
            // Outside scheduler sync the user is told to relogin and the application is closed for
            // relogin; during scheduler sync the message only goes to the log.
            if (!LoginUserSessionForDataLib._isSchedulerSync)
            {
                SynMSGHelper helper                 =       new SynMSGHelper();
                helper.CommonMessageBox(msg + " Please relogin the application.");

                Helpers.Sync_Conn_Checking_Helper connHelper    =        new Helpers.Sync_Conn_Checking_Helper();
                connHelper.ClosingandRelogintheApplication();
            }
            else
            {
                SyncSchedulerLog.WriteErrorLog(msg);
            }
        }

        #endregion
    }
}
