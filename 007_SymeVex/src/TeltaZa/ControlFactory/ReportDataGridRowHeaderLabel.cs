/*
 * Provides a 45-wide, centered, white-text row header label that takes keyboard focus on a
 * right-button release.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace TeltaZa.ControlFactory
{
    public class ReportDataGridRowHeaderLabel : TextBlock
    {
        public ReportDataGridRowHeaderLabel()
        {
            Width = 45;
            Foreground = Brushes.White;
            TextAlignment = TextAlignment.Center;
            FontSize = 12;
            MouseRightButtonUp += new MouseButtonEventHandler(ReportDataGridRowHeaderLabel_MouseRightButtonUp);
        }

        /// <summary>
        /// Focusable is switched on first so that Focus can succeed, and it stays on afterwards.
        /// </summary>
        private void ReportDataGridRowHeaderLabel_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((TextBlock)sender).Focusable = true;
            ((TextBlock)sender).Focus();
        }
    }
}
