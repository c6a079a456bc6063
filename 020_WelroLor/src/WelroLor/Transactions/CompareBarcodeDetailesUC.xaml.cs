/*
 * Code-behind for a WPF user control whose layout is declared in its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for CompareBarcodeDetailesUC.xaml
    /// </summary>
    public partial class CompareBarcodeDetailesUC : UserControl
    {
        public CompareBarcodeDetailesUC()
        {
            // Loads the XAML, so named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
