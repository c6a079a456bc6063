using System.Windows;
using System.Windows.Controls;

namespace GarbeVik
{
    /// <summary>
    /// The options (filter) panel above a report grid: a group box holding a wrap panel to which
    /// ReportDesignerHelper adds one row per report option. repOptMainGrid carries the option
    /// values as its DataContext.
    /// </summary>
    public class ReportOptionsPanelUC : UserControl
    {
        public Grid repOptMainGrid;
        public GroupBox gbOptions;
        public WrapPanel spOptions;

        public ReportOptionsPanelUC()
        {
            repOptMainGrid = new Grid();
            gbOptions = new GroupBox() { Header = "Options", Margin = new Thickness(5, 2, 1, 2) };
            spOptions = new WrapPanel() { Orientation = Orientation.Horizontal };
            gbOptions.Content = spOptions;
            repOptMainGrid.Children.Add(gbOptions);
            Content = repOptMainGrid;
        }
    }
}
