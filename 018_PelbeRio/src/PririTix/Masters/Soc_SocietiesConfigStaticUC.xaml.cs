/*
 * Code-behind for a WPF user control that loads its XAML layout.
 */
using ZenviRex;
using System.Windows;
using System.Windows.Controls;

namespace PririTix.Masters
{
    public partial class Soc_SocietiesConfigStaticUC : UserControl
    {
        public Soc_SocietiesConfigStaticUC()
        {
            // Named XAML elements are null until this runs.
            InitializeComponent();
        }
    }
}
