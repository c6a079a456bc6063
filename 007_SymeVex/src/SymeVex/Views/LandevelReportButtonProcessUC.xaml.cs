/*
 * A WPF user control whose layout comes from its paired XAML markup, with the constructor building
 * that layout before anything else touches the control.
 */
using System.Windows.Controls;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for LandevelReportButtonProcessUC.xaml
    /// </summary>
    public partial class LandevelReportButtonProcessUC : UserControl
    {
        public LandevelReportButtonProcessUC()
        {
            // InitializeComponent is generated from the XAML and fills the named element fields;
            // code that reads those elements must run after this call, or the fields are still
            // null.
            InitializeComponent();
        }

        private void ComboModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void btnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void btnUpdate_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void btnClear_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void btnGet_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void comboSubModule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void comboReport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
