/*
 * WPF Grid code-behind; all content and layout come from the paired XAML.
 */
using TellaDex;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Interaction logic for EditVouchersBodyGrid.xaml
    /// </summary>
    public partial class EditVouchersBodyGrid : Grid
    {
        public EditVouchersBodyGrid()
        {
            // Without this call the XAML-declared children are never created.
            InitializeComponent();
        }
    }
}
