/*
 * A WPF user control with no logic of its own; the constructor only loads its XAML-declared
 * layout.
 */
using TeltaZa.ControlFactory;
using FI_DataLib;
using System.Windows;
using System.Windows.Controls;

namespace SyveNix.Inventory
{
    /// <summary>
    /// Interaction logic for BarcodePolicyOptionsUC.xaml
    /// </summary>
    public partial class BarcodePolicyOptionsUC : UserControl
    {
        public BarcodePolicyOptionsUC()
        {
            // Builds the elements declared in XAML; named fields stay null until this call runs.
            InitializeComponent();
        }
    }
}
