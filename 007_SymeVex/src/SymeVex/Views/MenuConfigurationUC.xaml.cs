/*
 * Code-behind for a user control whose two button click handlers each create a new SetMenuCaption
 * or HideMenuUC instance and call ShowDialog on its cwin member.
 */
using TeltaZa.ControlFactory;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for MenuConfigurationUC.xaml
    /// </summary>
    public partial class MenuConfigurationUC : UserControl
    {
        public MenuConfigurationUC()
        {
            // InitializeComponent loads the XAML, which is where the buttons are hooked to these
            // handlers.
            InitializeComponent();
        }

        private void btnSetMenuCaption_Click(object sender, RoutedEventArgs e)
        {
            new SetMenuCaption().cwin.ShowDialog();
        }

        private void btnHideMenu_Click(object sender, RoutedEventArgs e)
        {
            new HideMenuUC().cwin.ShowDialog();
        }
    }
}
