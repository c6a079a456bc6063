/*
 * A DevExpress chart control whose content comes from its XAML, loaded by InitializeComponent.
 */
using DevExpress.Xpf.Charts;
using FI_DashboardLib.Constants;
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    public partial class DevExpChart : ChartControl
    {
        public DevExpChart()
        {
            InitializeComponent();
        }
    }
}
