/*
 * A WPF user control whose constructor only loads the control's markup.
 */
using DevExpress.Xpf.Grid;
using LanvaTo;
using WelneTor;
using FI_TransDesigner.CustomControls;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    public partial class MstCreationSubWindow : UserControl
    {
        public MstCreationSubWindow()
        {
            // This must run first so that elements named in the markup exist before any code uses
            // them.
            InitializeComponent();
        }
    }
}
