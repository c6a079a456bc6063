/*
 * Code-behind for a WPF user control whose constructor loads the layout declared in its XAML
 * markup and adds no logic of its own.
 */
using FI_DataLib;
using CalroVio;
using TellaDex;
using ZenviRex;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using System.Printing;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Transactions.Views
{
    /// <summary>
    /// Interaction logic for VehicleCreationSubWindow.xaml
    /// </summary>
    public partial class VehicleCreationSubWindow : UserControl
    {
        public VehicleCreationSubWindow()
        {
            // InitializeComponent is generated from the XAML and builds the control's element
            // tree, so named elements stay null until it has run.
            InitializeComponent();
        }
    }
}
