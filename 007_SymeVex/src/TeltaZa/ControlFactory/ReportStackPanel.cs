/*
 * Sets up a non-focusable, left-aligned 30 by 24 panel with a 10-unit bottom margin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace TeltaZa.ControlFactory
{
    public class ReportStackPanel : StackPanel
    {
        public ReportStackPanel()
        {
            Width = 30;
            Height = 24;
            Focusable = false;
            Margin = new Thickness(0, 0, 0, 10);
            HorizontalAlignment = HorizontalAlignment.Left;
        }
    }
}
