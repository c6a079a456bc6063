using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.FI_DashboardLib
{
    /// <summary>
    /// Interaction logic for AccsDashbordUC.xaml
    /// </summary>
    public partial class AccsDashbordUC : UserControl
    {
        /// <summary>
        /// Child panels are filled from outside through spBankAccounts and spCashAccounts.
        /// </summary>
        public AccsDashbordUC()
        {
            InitializeComponent();
        }
    }
}
