/*
 * Holds three observable lists of MenuConfigurationData for masters, transactions and reports, all
 * created empty in the constructor. The class has no other logic, so filling and reading the lists
 * is left to its callers.
 */
using CalroVio.Enums;
using RalsaZa.ToolModels;
using System.Collections.ObjectModel;

namespace SymeVex.ViewModels
{
    public class MenuConfigurationViewModel
    {
        #region Fields

        public ObservableCollection<MenuConfigurationData> dgMastersDataSource;
        public ObservableCollection<MenuConfigurationData> dgTransactionsDataSource;
        public ObservableCollection<MenuConfigurationData> dgReportsDataSource;

        #endregion

        public MenuConfigurationViewModel()
        {
            dgMastersDataSource = new ObservableCollection<MenuConfigurationData>();
            dgTransactionsDataSource = new ObservableCollection<MenuConfigurationData>();
            dgReportsDataSource = new ObservableCollection<MenuConfigurationData>();
        }
    }
}
