/*
 * A WPF user control whose content comes entirely from its XAML markup, adding no code-behind
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FI_TransDesigner.CustomControls;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Interaction logic for FinERPRecPaySetOffUC.xaml
    /// </summary>
    public partial class FinERPRecPaySetOffUC : UserControl
    {
        public FinERPRecPaySetOffUC()
        {
            // Loads the XAML; named elements from the markup stay null until this returns.
            InitializeComponent();
        }
    }
}
