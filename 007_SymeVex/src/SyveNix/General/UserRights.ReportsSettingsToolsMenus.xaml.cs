using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using SyveNix.ViewModels;

namespace SyveNix.General
{
    /// <summary>
    /// Interaction logic for UserRights.xaml
    /// </summary>
    public partial class UserRights : UserControl
    {
        #region "Declaration Zone"
        #endregion

        #region "User Defined Events"

        #region "Transactions Events Zone"
        /// <summary>
        /// Clears DeleteAuth on every Transactions row that passes the current filter. Rows hidden
        /// by the filter keep their value.
        /// </summary>
        private void miTransactionsDeleteAuthUnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // An empty source ends the handler here, so the grid's ItemsSource is left as it was.
            // A non-empty source with an empty filter result still rebinds the grid, and the grid
            // is then left with no rows.
            if (dgTransactionsDataSource.Count > 0)
            {
                // The "Transactions" key picks which grid's filter GetFilterList applies. Every
                // handler for this grid has to pass the same key together with
                // dgTransactionsDataSource.
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgTransactionsDataSource, "Transactions");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                // Each row is added to the new collection whether or not its flag changed, so
                // every filtered row stays in the grid.
                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    // DeleteAuth is written only on rows where it is still set, so rows already
                    // cleared are not assigned again.
                    if (userRightTxn.DeleteAuth){userRightTxn.DeleteAuth = false;}
                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgTransactions.ItemsSource = null;
                // The grid is now bound to a new collection holding only the rows returned for the
                // current filter, not to dgTransactionsDataSource. The row objects are the same
                // instances, so the changed flags are also visible through
                // dgTransactionsDataSource.
                dgTransactions.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        /// <summary>
        /// Sets DeleteAuth on every Transactions row that passes the current filter. Rows hidden by
        /// the filter keep their value.
        /// </summary>
        private void miTransactionsDeleteAuthCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgTransactionsDataSource, "Transactions");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    // DeleteAuth is written only on rows where it is not yet set, so rows already
                    // set are not assigned again.
                    if (!userRightTxn.DeleteAuth) { userRightTxn.DeleteAuth = true; }
                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgTransactions.ItemsSource = null;
                // Same rebinding as the uncheck handler: afterwards dgTransactions lists only the
                // filtered rows, in the order GetFilterList returned them.
                dgTransactions.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Reports Events Zone"

        #region "Context Menu Related"
        /// <summary>
        /// Replaces the header of each Reports checkbox column with a TextBlock that carries its
        /// own Check All / Uncheck All context menu. The menu opens only when the header text
        /// itself is right-clicked. The handlers are attached with +=, so calling this twice
        /// attaches them twice to the new menus; the earlier headers are replaced.
        /// </summary>
        private void ReportsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            #region "View"
            MenuItem viewCheckAll = new MenuItem();
            viewCheckAll.Header = "Check All";
            viewCheckAll.Click += miReportsViewCheckAll_Click;

            MenuItem viewUncheckAll = new MenuItem();
            viewUncheckAll.Header = "Uncheck All";
            viewUncheckAll.Click += miReportsViewUncheckAll_Click;

            ContextMenu childViewContextMenu = new ContextMenu();
            childViewContextMenu.Items.Add(viewCheckAll);
            childViewContextMenu.Items.Add(viewUncheckAll);

            TextBlock tbView = new TextBlock() { Text = "View" };
            tbView.Margin = new Thickness(20, 0, 0, 0);
            tbView.ContextMenu = childViewContextMenu;

            // The TextBlock replaces any header text set in XAML, so the column title comes from
            // the Text given above.
            dgtcReportsView.Header = tbView;

            // The background is set after the menu is built. It applies only to this menu instance
            // and is not shared with the other columns.
            childViewContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Print Design"
            MenuItem printDesignCheckAll = new MenuItem();
            printDesignCheckAll.Header = "Check All";
            printDesignCheckAll.Click += miReportsPrintDesignCheckAll_Click;

            MenuItem printDesignUncheckAll = new MenuItem();
            printDesignUncheckAll.Header = "Uncheck All";
            printDesignUncheckAll.Click += miReportsPrintDesignUncheckAll_Click;

            ContextMenu childPrintDesignContextMenu = new ContextMenu();
            childPrintDesignContextMenu.Items.Add(printDesignCheckAll);
            childPrintDesignContextMenu.Items.Add(printDesignUncheckAll);

            TextBlock tbPrintDesign = new TextBlock() { Text = "Print Design" };
            // This header gets no left margin, unlike View, Print, Export and Email, so its text
            // starts closer to the column edge.
            tbPrintDesign.ContextMenu = childPrintDesignContextMenu;

            dgtcReportsPrintDesign.Header = tbPrintDesign;

            childPrintDesignContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Print"
            MenuItem printCheckAll = new MenuItem();
            printCheckAll.Header = "Check All";
            printCheckAll.Click += miReportsPrintCheckAll_Click;

            MenuItem printUncheckAll = new MenuItem();
            printUncheckAll.Header = "Uncheck All";
            printUncheckAll.Click += miReportsPrintUncheckAll_Click;

            ContextMenu childPrintContextMenu = new ContextMenu();
            childPrintContextMenu.Items.Add(printCheckAll);
            childPrintContextMenu.Items.Add(printUncheckAll);

            TextBlock tbPrint = new TextBlock() { Text = "Print" };
            tbPrint.Margin = new Thickness(20, 0, 0, 0);
            tbPrint.ContextMenu = childPrintContextMenu;

            dgtcReportsPrint.Header = tbPrint;

            childPrintContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Configuration"
            MenuItem configurationCheckAll = new MenuItem();
            configurationCheckAll.Header = "Check All";
            configurationCheckAll.Click += miReportsConfigurationCheckAll_Click;

            MenuItem configurationUncheckAll = new MenuItem();
            configurationUncheckAll.Header = "Uncheck All";
            configurationUncheckAll.Click += miReportsConfigurationUncheckAll_Click;

            ContextMenu childConfigurationContextMenu = new ContextMenu();
            childConfigurationContextMenu.Items.Add(configurationCheckAll);
            childConfigurationContextMenu.Items.Add(configurationUncheckAll);

            TextBlock tbConfiguration = new TextBlock() { Text = "Configuration" };
            // The 10-unit left margin is half that of the other Reports headers and is set
            // separately here.
            tbConfiguration.Margin = new Thickness(10, 0, 0, 0);
            tbConfiguration.ContextMenu = childConfigurationContextMenu;

            dgtcReportsConfiguration.Header = tbConfiguration;

            childConfigurationContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Export"
            MenuItem exportCheckAll = new MenuItem();
            exportCheckAll.Header = "Check All";
            exportCheckAll.Click += miReportsExportCheckAll_Click;

            MenuItem exportUncheckAll = new MenuItem();
            exportUncheckAll.Header = "Uncheck All";
            exportUncheckAll.Click += miReportsExportUncheckAll_Click;

            ContextMenu childExportContextMenu = new ContextMenu();
            childExportContextMenu.Items.Add(exportCheckAll);
            childExportContextMenu.Items.Add(exportUncheckAll);

            TextBlock tbExport = new TextBlock() { Text = "Export" };
            tbExport.Margin = new Thickness(20, 0, 0, 0);
            tbExport.ContextMenu = childExportContextMenu;

            dgtcReportsExport.Header = tbExport;

            childExportContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Email"
            MenuItem emailCheckAll = new MenuItem();
            emailCheckAll.Header = "Check All";
            emailCheckAll.Click += miReportsEmailCheckAll_Click;

            MenuItem emailUncheckAll = new MenuItem();
            emailUncheckAll.Header = "Uncheck All";
            emailUncheckAll.Click += miReportsEmailUncheckAll_Click;

            ContextMenu childEmailContextMenu = new ContextMenu();
            childEmailContextMenu.Items.Add(emailCheckAll);
            childEmailContextMenu.Items.Add(emailUncheckAll);

            TextBlock tbEmail = new TextBlock() { Text = "Email" };
            tbEmail.Margin = new Thickness(20, 0, 0, 0);
            tbEmail.ContextMenu = childEmailContextMenu;

            dgtcReportsEmail.Header = tbEmail;

            childEmailContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion
        }
        #endregion

        #region "View"
        /// <summary>
        /// Sets View on every Reports row that passes the current filter and rebinds dgReports to
        /// just those rows.
        /// </summary>
        private void miReportsViewCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                // The "Reports" key must go with dgReportsDataSource. Passing another grid's key
                // would filter these rows by the wrong grid's filter.
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if(!userRightTxn.View) { userRightTxn.View = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                // From here on, dgReports shows the filtered subset collection. A later handler
                // filters dgReportsDataSource again rather than this subset.
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears View on every Reports row that passes the current filter. Rows outside the filter
        /// are not touched.
        /// </summary>
        private void miReportsViewUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.View) { userRightTxn.View = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Print Design"
        /// <summary>
        /// Sets PrintDesign on the filtered Reports rows only.
        /// </summary>
        private void miReportsPrintDesignCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.PrintDesign) { userRightTxn.PrintDesign = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears PrintDesign on the filtered Reports rows only.
        /// </summary>
        private void miReportsPrintDesignUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.PrintDesign) { userRightTxn.PrintDesign = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Print"
        /// <summary>
        /// Sets Print on the filtered Reports rows only.
        /// </summary>
        private void miReportsPrintCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Print) { userRightTxn.Print = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Print on the filtered Reports rows only.
        /// </summary>
        private void miReportsPrintUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Print) { userRightTxn.Print = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Configuration"
        /// <summary>
        /// Sets Configuration on the filtered Reports rows only.
        /// </summary>
        private void miReportsConfigurationCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Configuration) { userRightTxn.Configuration = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Configuration on the filtered Reports rows only.
        /// </summary>
        private void miReportsConfigurationUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Configuration) { userRightTxn.Configuration = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Export"
        /// <summary>
        /// Sets Export on the filtered Reports rows only.
        /// </summary>
        private void miReportsExportCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Export) { userRightTxn.Export = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Export on the filtered Reports rows only.
        /// </summary>
        private void miReportsExportUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Export) { userRightTxn.Export = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Email"
        /// <summary>
        /// Sets Email on the filtered Reports rows only.
        /// </summary>
        private void miReportsEmailCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Email) { userRightTxn.Email = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Email on the filtered Reports rows only.
        /// </summary>
        private void miReportsEmailUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgReportsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgReportsDataSource, "Reports");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Email) { userRightTxn.Email = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgReports.ItemsSource = null;
                dgReports.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #endregion

        #region "Settings Events Zone"

        #region "Context Menu Related"
        /// <summary>
        /// Builds the Check All / Uncheck All header menus for the View, Save and Edit columns of
        /// dgSettings. Each menu belongs to one header TextBlock, and right-clicking elsewhere in
        /// the header does not open it.
        /// </summary>
        private void SettingsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            #region "View"
            MenuItem viewCheckAll = new MenuItem();
            viewCheckAll.Header = "Check All";
            viewCheckAll.Click += miSettingsViewCheckAll_Click;

            MenuItem viewUncheckAll = new MenuItem();
            viewUncheckAll.Header = "Uncheck All";
            viewUncheckAll.Click += miSettingsViewUncheckAll_Click;

            ContextMenu childViewContextMenu = new ContextMenu();
            childViewContextMenu.Items.Add(viewCheckAll);
            childViewContextMenu.Items.Add(viewUncheckAll);

            TextBlock tbView = new TextBlock() { Text = "View" };
            tbView.Margin = new Thickness(20, 0, 0, 0);
            tbView.ContextMenu = childViewContextMenu;

            // The column field is named dgtcSettingView, without the plural used for dgSettings.
            // Handlers and XAML must use these exact names.
            dgtcSettingView.Header = tbView;

            childViewContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Save"
            MenuItem saveCheckAll = new MenuItem();
            saveCheckAll.Header = "Check All";
            saveCheckAll.Click += miSettingsSaveCheckAll_Click;

            MenuItem saveUncheckAll = new MenuItem();
            saveUncheckAll.Header = "Uncheck All";
            saveUncheckAll.Click += miSettingsSaveUncheckAll_Click;

            ContextMenu childSaveContextMenu = new ContextMenu();
            childSaveContextMenu.Items.Add(saveCheckAll);
            childSaveContextMenu.Items.Add(saveUncheckAll);

            TextBlock tbSave = new TextBlock() { Text = "Save" };
            tbSave.Margin = new Thickness(20, 0, 0, 0);
            tbSave.ContextMenu = childSaveContextMenu;

            dgtcSettingSave.Header = tbSave;

            childSaveContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

            #region "Edit"
            MenuItem editCheckAll = new MenuItem();
            editCheckAll.Header = "Check All";
            editCheckAll.Click += miSettingsEditCheckAll_Click;

            MenuItem editUncheckAll = new MenuItem();
            editUncheckAll.Header = "Uncheck All";
            editUncheckAll.Click += miSettingsEditUncheckAll_Click;

            ContextMenu childEditContextMenu = new ContextMenu();
            childEditContextMenu.Items.Add(editCheckAll);
            childEditContextMenu.Items.Add(editUncheckAll);

            TextBlock tbEdit = new TextBlock() { Text = "Edit" };
            tbEdit.Margin = new Thickness(20, 0, 0, 0);
            tbEdit.ContextMenu = childEditContextMenu;

            dgtcSettingEdit.Header = tbEdit;

            childEditContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion

        }
        #endregion

        #region "View"
        /// <summary>
        /// Sets View on the Settings rows that pass the current filter. The Settings rows share the
        /// UserRightsTransactionsData type with the other grids.
        /// </summary>
        private void miSettingsViewCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                // The "Settings" key pairs with dgSettingsDataSource. Keep the two together when
                // copying this handler for a new column.
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.View) { userRightTxn.View = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                // dgSettings ends up bound to the filtered subset, not to dgSettingsDataSource.
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears View on the filtered Settings rows.
        /// </summary>
        private void miSettingsViewUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.View) { userRightTxn.View = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Save"
        /// <summary>
        /// Sets Save on the filtered Settings rows.
        /// </summary>
        private void miSettingsSaveCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Save) { userRightTxn.Save = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Save on the filtered Settings rows.
        /// </summary>
        private void miSettingsSaveUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Save) { userRightTxn.Save = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #region "Edit"
        /// <summary>
        /// Sets Edit on the filtered Settings rows.
        /// </summary>
        private void miSettingsEditCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.Edit) { userRightTxn.Edit = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears Edit on the filtered Settings rows.
        /// </summary>
        private void miSettingsEditUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgSettingsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgSettingsDataSource, "Settings");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.Edit) { userRightTxn.Edit = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgSettings.ItemsSource = null;
                dgSettings.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #endregion

        #region "Tools Events Zone"

        #region "Context Menu Related"
        /// <summary>
        /// The Tools grid has a single checkbox column. Its header reads "Visible", but its menu
        /// items drive the View flag through the miToolsView handlers.
        /// </summary>
        private void ToolsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            #region "Visible"
            MenuItem visibleCheckAll = new MenuItem();
            visibleCheckAll.Header = "Check All";
            visibleCheckAll.Click += miToolsViewCheckAll_Click;

            MenuItem visibleUncheckAll = new MenuItem();
            visibleUncheckAll.Header = "Uncheck All";
            visibleUncheckAll.Click += miToolsViewUncheckAll_Click;

            ContextMenu childVisibleContextMenu = new ContextMenu();
            childVisibleContextMenu.Items.Add(visibleCheckAll);
            childVisibleContextMenu.Items.Add(visibleUncheckAll);

            TextBlock tbVisible = new TextBlock() { Text = "Visible" };
            tbVisible.Margin = new Thickness(20, 0, 0, 0);
            tbVisible.ContextMenu = childVisibleContextMenu;

            // The header shows "Visible" while the bound handlers change View. A rename of either
            // side has to keep the two linked.
            dgtcToolsView.Header = tbVisible;

            childVisibleContextMenu.Background = new SolidColorBrush(Colors.LightYellow);
            #endregion
        }
        #endregion

        #region "View"
        /// <summary>
        /// Sets View (shown as "Visible") on the Tools rows that pass the current filter.
        /// </summary>
        private void miToolsViewCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgToolsDataSource.Count > 0)
            {
                // The "Tools" key pairs with dgToolsDataSource.
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgToolsDataSource, "Tools");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (!userRightTxn.View) { userRightTxn.View = true; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgTools.ItemsSource = null;
                // dgTools ends up bound to the filtered subset, not to dgToolsDataSource.
                dgTools.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }

        /// <summary>
        /// Clears View (shown as "Visible") on the filtered Tools rows.
        /// </summary>
        private void miToolsViewUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (dgToolsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> dgFL = GetFilterList(dgToolsDataSource, "Tools");    // 24-09-2023 // Get Current Page Filter List
                ObservableCollection<UserRightsTransactionsData> dgFilterCheckAllItemsSource = new ObservableCollection<UserRightsTransactionsData>();

                foreach (UserRightsTransactionsData userRightTxn in dgFL)
                {

                    if (userRightTxn.View) { userRightTxn.View = false; }

                    dgFilterCheckAllItemsSource.Add(userRightTxn);
                }

                // Toggle the ItemsSource back and forth fixes the binding
                // (e.g. DataGrid show Checkbox as checked but actually when it is submit the checkbox is not checked)
                dgTools.ItemsSource = null;
                dgTools.ItemsSource = dgFilterCheckAllItemsSource;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
