/*
 * UserControl code-behind with no logic; the control's visual tree is declared in its paired XAML.
 */
using TellaDex;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Interaction logic for EditedVouchersComparisionUC.xaml
    /// </summary>
    public partial class EditedVouchersComparisionUC : UserControl
    {
        public EditedVouchersComparisionUC()
        {
            // Builds that tree; named XAML elements are null until this runs.
            InitializeComponent();
        }
    }
}
