using System.Windows;
using System.Windows.Controls;

namespace BranoVo
{
    /// <summary>
    /// Interaction logic for DashBoardFusilLogo.xaml
    /// </summary>
    public partial class DashBoardFusilLogo : UserControl
    {
        /// <summary>
        /// Hosts the dashboard logo; the public image field lets callers set its source.
        /// </summary>
        public DashBoardFusilLogo()
        {
            InitializeComponent();
        }
    }
}
