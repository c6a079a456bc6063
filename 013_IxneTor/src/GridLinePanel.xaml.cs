using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// The design sheet of the print designer: a canvas with a 10-unit grid on which the header,
    /// body, footer and page items are placed (PrintPanel).
    /// </summary>
    public partial class GridLinePanel : UserControl
    {
        public GridLinePanel()
        {
            InitializeComponent();
        }
    }
}
