/*
 * Bulk-sets one permission flag on the rows of the masters and transactions permission grids,
 * using a right-click menu on each checkbox column header.
 * TransactionsDataGridCheckBoxColumnsContextMenuMechanism replaces the transactions grid's column
 * headers with TextBlocks that carry a Check All / Uncheck All ContextMenu, and wires each menu
 * item to one of the handlers here. Every handler follows the same path. It does nothing when the
 * grid's backing collection is empty. Otherwise it takes the list GetFilterList returns for the
 * "Masters" or "Transactions" key, sets one boolean on every row in that list, copies those rows
 * into a fresh ObservableCollection and rebinds the grid to it. The handlers share state only
 * through the grid fields and their backing collections. The transactions menus exist only once
 * the header setup method has run.
 */
namespace SyveNix.General
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    #region User Defined Libraries

    using TeltaZa.ControlFactory;
    using SyveNix.ViewModels;

    #endregion User Defined Libraries

    /// <summary>
    /// Interaction logic for UserRights.xaml
    /// </summary>
    public partial class UserRights : UserControl
    {
        #region Events

        /// <summary>
        /// Clears the Save flag on every row of the masters grid's filtered list and rebinds
        /// dgMasters to those rows. Example: if dgMastersDataSource holds 10 rows and GetFilterList
        /// returns 4 of them, those 4 end with Save false and the grid then shows just those 4. The
        /// other 6 are neither changed nor part of the new ItemsSource.
        /// </summary>
        private void miMasterSaveUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            // The guard tests the full backing collection, not the filtered list. A non-empty
            // source whose filter matches nothing still rebinds the grid to an empty collection.
            // An empty source leaves the grid and its current ItemsSource untouched.
            if (this.dgMastersDataSource.Count > 0)
            {
                // The "Masters" key is passed together with the masters source. Every transactions
                // handler passes "Transactions" with dgTransactionsDataSource instead, so a copied
                // handler must change both arguments together.
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgMastersDataSource, "Masters");
                // The rows are gathered into a fresh ObservableCollection that becomes the grid's
                // new ItemsSource. It holds the same item objects as lst, in the same order, so
                // the flag written on an item is the value the grid shows.
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    // The test only skips rows that are already false. The end state is Save false
                    // for every listed row either way.
                    if (item.Save)
                    {
                        item.Save = false;
                    }
                    // Every row in lst is added, whether it changed or not, so the new collection
                    // always has the same count as the filtered list.
                    dataSource.Add(item);
                }
                // Setting ItemsSource to null before assigning the new collection makes the grid
                // drop its current rows and regenerate them from dataSource. The changed
                // checkboxes are then drawn from the item values, even where an item does not
                // report the change itself.
                this.dgMasters.ItemsSource = null;
                this.dgMasters.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Follows the same path as the Save handler above but for Edit, so every filtered masters
        /// row ends with Edit true. Example: rows with Edit values true, false, false become true,
        /// true, true, and only the two false rows are actually written.
        /// </summary>
        private void miMasterEditCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgMastersDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgMastersDataSource, "Masters");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    // For a bool, comparing with != true is the same as a plain negation. The
                    // check only skips writes on rows that are already checked.
                    if (item.Edit != true)
                    {
                        item.Edit = true;
                    }
                    dataSource.Add(item);
                }
                this.dgMasters.ItemsSource = null;
                this.dgMasters.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Clears Edit on every filtered masters row. It pairs with the Check All handler above;
        /// the two differ only in the test and the value written.
        /// </summary>
        private void miMasterEditUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgMastersDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgMastersDataSource, "Masters");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Edit)
                    {
                        item.Edit = false;
                    }
                    dataSource.Add(item);
                }
                this.dgMasters.ItemsSource = null;
                this.dgMasters.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Replaces the header of each transactions checkbox column with a TextBlock whose
        /// ContextMenu offers Check All and Uncheck All. Eight columns get this: View, Save, Print
        /// Design, Print, Reprint, Configuration, Cancel and MV. Each call creates new menus, menu
        /// items and header TextBlocks and assigns them to the columns. Calling it again replaces
        /// the headers instead of adding more handlers to the old items.
        /// </summary>
        private void TransactionsDataGridCheckBoxColumnsContextMenuMechanism()
        {
            // Each block follows the same order. It creates both menu items and attaches their
            // Click handlers, puts them in a ContextMenu, builds the header TextBlock that carries
            // the menu, assigns that TextBlock to the column header and finally sets the menu
            // background. The background can be set after the assignment because the header keeps
            // a reference to the same menu object.
            MenuItem miViewCheckAll = new MenuItem() { Header = "Check All" };
            miViewCheckAll.Click += miViewCheckAll_Click;
            MenuItem miViewUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miViewUncheckAll.Click += miViewUncheckAll_Click;
            ContextMenu cmenuView = new ContextMenu();
            cmenuView.Items.Add(miViewCheckAll);
            cmenuView.Items.Add(miViewUncheckAll);
            // The ContextMenu is attached to the header TextBlock rather than to the column, so it
            // opens from the header content.
            TextBlock tbViewHeader = new TextBlock() { Text = "View" };
            tbViewHeader.Margin = new Thickness(10, 0, 0, 0);
            tbViewHeader.ContextMenu = cmenuView;
            tbViewHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionView.Header = tbViewHeader;
            // Each of the eight menus gets its own light yellow brush, set the same way in every
            // block.
            cmenuView.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miSaveCheckAll = new MenuItem() { Header = "Check All" };
            miSaveCheckAll.Click += miSaveCheckAll_Click;
            MenuItem miSaveUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miSaveUncheckAll.Click += miSaveUncheckAll_Click;
            ContextMenu cmenuSave = new ContextMenu();
            cmenuSave.Items.Add(miSaveCheckAll);
            cmenuSave.Items.Add(miSaveUncheckAll);
            TextBlock tbSaveHeader = new TextBlock() { Text = "Save" };
            tbSaveHeader.Margin = new Thickness(10, 0, 0, 0);
            tbSaveHeader.ContextMenu = cmenuSave;
            tbSaveHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionSave.Header = tbSaveHeader;
            cmenuSave.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miPrintDesignCheckAll = new MenuItem() { Header = "Check All" };
            miPrintDesignCheckAll.Click += miPrintDesignCheckAll_Click;
            MenuItem miPrintDesignUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miPrintDesignUncheckAll.Click += miPrintDesignUncheckAll_Click;
            ContextMenu cmenuPrintDesign = new ContextMenu();
            cmenuPrintDesign.Items.Add(miPrintDesignCheckAll);
            cmenuPrintDesign.Items.Add(miPrintDesignUncheckAll);
            TextBlock tbPrintDesignHeader = new TextBlock() { Text = "Print Design" };
            tbPrintDesignHeader.ContextMenu = cmenuPrintDesign;
            tbPrintDesignHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionPrintDesign.Header = tbPrintDesignHeader;
            cmenuPrintDesign.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miPrintCheckAll = new MenuItem() { Header = "Check All" };
            miPrintCheckAll.Click += miPrintCheckAll_Click;
            MenuItem miPrintUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miPrintUncheckAll.Click += miPrintUncheckAll_Click;
            ContextMenu cmenuPrint = new ContextMenu();
            cmenuPrint.Items.Add(miPrintCheckAll);
            cmenuPrint.Items.Add(miPrintUncheckAll);
            TextBlock tbPrintHeader = new TextBlock() { Text = "Print" };
            tbPrintHeader.Margin = new Thickness(10, 0, 0, 0);
            tbPrintHeader.ContextMenu = cmenuPrint;
            tbPrintHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionPrint.Header = tbPrintHeader;
            cmenuPrint.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miReprintCheckAll = new MenuItem() { Header = "Check All" };
            miReprintCheckAll.Click += miReprintCheckAll_Click;
            MenuItem miReprintUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miReprintUncheckAll.Click += miReprintUncheckAll_Click;
            ContextMenu cmenuReprint = new ContextMenu();
            cmenuReprint.Items.Add(miReprintCheckAll);
            cmenuReprint.Items.Add(miReprintUncheckAll);
            TextBlock tbReprintHeader = new TextBlock() { Text = "Reprint" };
            tbReprintHeader.Margin = new Thickness(5, 0, 0, 0);
            tbReprintHeader.ContextMenu = cmenuReprint;
            tbReprintHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionReprint.Header = tbReprintHeader;
            cmenuReprint.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miConfigurationCheckAll = new MenuItem() { Header = "Check All" };
            miConfigurationCheckAll.Click += miConfigurationCheckAll_Click;
            MenuItem miConfigurationUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miConfigurationUncheckAll.Click += miConfigurationUncheckAll_Click;
            ContextMenu cmenuConfiguration = new ContextMenu();
            cmenuConfiguration.Items.Add(miConfigurationCheckAll);
            cmenuConfiguration.Items.Add(miConfigurationUncheckAll);
            TextBlock tbConfigurationHeader = new TextBlock() { Text = "Configuration" };
            tbConfigurationHeader.Margin = new Thickness(5, 0, 0, 0);
            tbConfigurationHeader.ContextMenu = cmenuConfiguration;
            tbConfigurationHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionConfiguration.Header = tbConfigurationHeader;
            cmenuConfiguration.Background = new SolidColorBrush(Colors.LightYellow);

            MenuItem miCancelCheckAll = new MenuItem() { Header = "Check All" };
            miCancelCheckAll.Click += miCancelCheckAll_Click;
            MenuItem miCancelUncheckAll = new MenuItem() { Header = "Uncheck All" };
            miCancelUncheckAll.Click += miCancelUncheckAll_Click;
            ContextMenu cmenuCancel = new ContextMenu();
            cmenuCancel.Items.Add(miCancelCheckAll);
            cmenuCancel.Items.Add(miCancelUncheckAll);
            TextBlock tbCancelHeader = new TextBlock() { Text = "Cancel" };
            tbCancelHeader.Margin = new Thickness(5, 0, 0, 0);
            tbCancelHeader.ContextMenu = cmenuCancel;
            tbCancelHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionCancel.Header = tbCancelHeader;
            cmenuCancel.Background = new SolidColorBrush(Colors.LightYellow);

            // The MV block wires the ManualVoucher-named handlers. Those handlers write each row's
            // Email flag, so this column's menu acts on Email.
            MenuItem miTransactionsManualVoucherCheckAll = new MenuItem() { Header = "Check All" };
            miTransactionsManualVoucherCheckAll.Click += miTransactionsManualVoucherCheckAll_Click;
            MenuItem miTransactionsManualVoucherUnCheckAll = new MenuItem() { Header = "Uncheck All" };
            miTransactionsManualVoucherUnCheckAll.Click += miTransactionsManualVoucherUnCheckAll_Click;
            ContextMenu cmenuTransactionsManualVoucher = new ContextMenu();
            cmenuTransactionsManualVoucher.Items.Add(miTransactionsManualVoucherCheckAll);
            cmenuTransactionsManualVoucher.Items.Add(miTransactionsManualVoucherUnCheckAll);
            TextBlock tbTransactionsManualVoucherHeader = new TextBlock() { Text = "MV" };
            tbTransactionsManualVoucherHeader.Margin = new Thickness(10, 0, 0, 0);
            tbTransactionsManualVoucherHeader.ContextMenu = cmenuTransactionsManualVoucher;
            tbTransactionsManualVoucherHeader.TextAlignment = TextAlignment.Left;
            this.dgtcTransactionManualVoucher.Header = tbTransactionsManualVoucherHeader;
            cmenuTransactionsManualVoucher.Background = new SolidColorBrush(Colors.LightYellow);
        }

        /// <summary>
        /// Sets View true on every row of the transactions grid's filtered list, then rebinds
        /// dgTransactions to those rows. It is reached from the View header's Check All item.
        /// </summary>
        private void miViewCheckAll_Click(object sender, RoutedEventArgs e)
        {
            // An empty dgTransactionsDataSource makes this handler do nothing, and the grid keeps
            // whatever ItemsSource it had.
            if (this.dgTransactionsDataSource.Count > 0)
            {
                // The list returned for the transactions source and the "Transactions" key, not
                // the full source, decides both which rows change and which rows the grid shows
                // afterwards.
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.View != true)
                    {
                        item.View = true;
                    }
                    dataSource.Add(item);
                }
                // The grid ends up showing only the filtered rows, because lst is all the new
                // collection holds. Example: with 12 source rows and 5 returned by the filter, the
                // grid shows 5 rows, all with View checked.
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Uncheck counterpart for View, reached from the View header's Uncheck All item. Rows
        /// outside the filtered list keep their View value.
        /// </summary>
        private void miViewUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.View)
                    {
                        item.View = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Save Check All for transactions. Like the View handler, it writes only the Save
        /// property, so the other permission columns of each row stay as they were. Example: a row
        /// with View true and Save false becomes View true and Save true.
        /// </summary>
        private void miSaveCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Save != true)
                    {
                        item.Save = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Save Uncheck All for the transactions grid. It is separate from
        /// miMasterSaveUncheckAll_Click, which changes only dgMasters.
        /// </summary>
        private void miSaveUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Save)
                    {
                        item.Save = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Sets Edit true on each filtered transactions row. Only the Edit property changes, and
        /// the grid is rebound the same way as for the other columns.
        /// </summary>
        private void miEditCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Edit != true)
                    {
                        item.Edit = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Edit Uncheck All for transactions. It has the same empty-source and filtering behaviour
        /// as the View pair.
        /// </summary>
        private void miEditUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Edit)
                    {
                        item.Edit = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Print Design Check All. The property written is PrintDesign, which is separate from
        /// Print. Example: a row with PrintDesign false and Print false ends as PrintDesign true
        /// and Print false.
        /// </summary>
        private void miPrintDesignCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.PrintDesign != true)
                    {
                        item.PrintDesign = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Print Design Uncheck All, reached from the Print Design header menu. It clears
        /// PrintDesign only.
        /// </summary>
        private void miPrintDesignUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.PrintDesign)
                    {
                        item.PrintDesign = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Print Check All, reached from the Print header menu. It writes Print only and leaves
        /// PrintDesign and Reprint as they were.
        /// </summary>
        private void miPrintCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Print != true)
                    {
                        item.Print = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Print Uncheck All. Each filtered row that had Print true is set to false; rows already
        /// false are skipped but still rebound.
        /// </summary>
        private void miPrintUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Print)
                    {
                        item.Print = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Reprint Check All, reached from the Reprint header menu. Every filtered row ends with
        /// Reprint true.
        /// </summary>
        private void miReprintCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Reprint != true)
                    {
                        item.Reprint = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Reprint Uncheck All. It clears Reprint on the filtered rows without touching Print.
        /// </summary>
        private void miReprintUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Reprint)
                    {
                        item.Reprint = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Configuration Check All, reached from the Configuration header menu. Every filtered row
        /// ends with Configuration true.
        /// </summary>
        private void miConfigurationCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Configuration != true)
                    {
                        item.Configuration = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Configuration Uncheck All. It clears Configuration on every filtered transactions row.
        /// </summary>
        private void miConfigurationUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Configuration)
                    {
                        item.Configuration = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Delete Check All for transactions. Delete is a separate flag from Cancel, so rows keep
        /// their Cancel value.
        /// </summary>
        private void miDeleteCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Delete != true)
                    {
                        item.Delete = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Delete Uncheck All. It clears Delete on every filtered transactions row.
        /// </summary>
        private void miDeleteUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Delete)
                    {
                        item.Delete = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Cancel Uncheck All, wired to the Cancel header's Uncheck All item. It is declared before
        /// its Check All partner, which has no effect on behaviour.
        /// </summary>
        private void miCancelUncheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Cancel)
                    {
                        item.Cancel = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Cancel Check All, wired to the Cancel header's Check All item. Every filtered row ends
        /// with Cancel true.
        /// </summary>
        private void miCancelCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Cancel != true)
                    {
                        item.Cancel = true;
                    }

                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Wired to the MV header's Uncheck All item, it clears each filtered row's Email flag. No
        /// property with a ManualVoucher name is written.
        /// </summary>
        private void miTransactionsManualVoucherUnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Email)
                    {
                        item.Email = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Wired to the MV header's Check All item, it sets Email true on every filtered
        /// transactions row.
        /// </summary>
        private void miTransactionsManualVoucherCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.Email != true)
                    {
                        item.Email = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Clears EditAuth on every filtered transactions row. EditAuth is written independently of
        /// Edit, so unchecking one leaves the other as it was.
        /// </summary>
        private void miTransactionsEditAuthUnCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.EditAuth)
                    {
                        item.EditAuth = false;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        /// <summary>
        /// Sets EditAuth true on every filtered transactions row and leaves Edit unchanged.
        /// Example: a row with Edit false and EditAuth false ends as Edit false and EditAuth true.
        /// </summary>
        private void miTransactionsEditAuthCheckAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgTransactionsDataSource.Count > 0)
            {
                List<UserRightsTransactionsData> lst = GetFilterList(this.dgTransactionsDataSource, "Transactions");
                ObservableCollection<UserRightsTransactionsData> dataSource = new ObservableCollection<UserRightsTransactionsData>();
                foreach (UserRightsTransactionsData item in lst)
                {
                    if (item.EditAuth != true)
                    {
                        item.EditAuth = true;
                    }
                    dataSource.Add(item);
                }
                this.dgTransactions.ItemsSource = null;
                this.dgTransactions.ItemsSource = dataSource;
            }
        }

        #endregion Events
    }
}
