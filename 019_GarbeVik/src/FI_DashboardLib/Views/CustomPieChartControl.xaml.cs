/*
 * DevExpress chart control subclass whose constructor only loads its XAML-defined content through
 * InitializeComponent, adding no other behaviour.
 */
using DevExpress.Xpf.Charts;
using System.Windows;
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    /// <summary>
    /// Interaction logic for CustomPieChartControl.xaml
    /// </summary>
    public partial class CustomPieChartControl : ChartControl
    {
        public CustomPieChartControl()
        {
            InitializeComponent();
        }
    }
}
