/*
 * Holds a chart control paired with a panel for its legend.
 */
using DevExpress.Xpf.Charts;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    public class PieChartData
    {
        public ChartControl chartctrl;
        public StackPanel splegend;
    }
}
