/*
 * WPF code-behind for a control derived from ReportDataTableDevExpGridControl; its constructor
 * just loads the XAML markup.
 */
using GarbeVik.ReportByDataTable;
using System.Windows.Controls;

namespace GarbeVik.ReportByDataTable
{
    /// <summary>
    /// Interaction logic for ReportUserControl.xaml
    /// </summary>
    public partial class ReportUserControl : ReportDataTableDevExpGridControl
    {
        public ReportUserControl()
        {
         
            // Builds the elements declared in the XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
