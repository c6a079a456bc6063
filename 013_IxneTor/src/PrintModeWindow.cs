/*
 * Builds the orientation picker as two radio buttons in a stacked panel, then passes itself with
 * the caller's button and window titles to a PrintingCustomWindow sized 300 by 200.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxneTor
{
    /// <summary>
    /// Asks for the page orientation of a print; after OK, _data.Landscape is 1 for landscape and
    /// 0 for portrait.
    /// </summary>
    public class PrintModeWindow : UserControl
    {
        public PrintingCustomWindow cwin;

        public PrintModeData _data = new PrintModeData();

        public PrintModeWindow(string okTitle, string cancelTitle, string title)
        {
            RadioButton rbPortrait = new RadioButton { Content = "Portrait", IsChecked = true, Margin = new Thickness(5) };
            RadioButton rbLandscape = new RadioButton { Content = "Landscape", Margin = new Thickness(5) };
            // Both handlers are attached after Portrait is already checked, so _data.Landscape
            // keeps the PrintModeData default until the user clicks a button.
            rbPortrait.Checked += (s, e) => _data.Landscape = 0;
            rbLandscape.Checked += (s, e) => _data.Landscape = 1;

            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(rbPortrait);
            panel.Children.Add(rbLandscape);
            Content = panel;

            cwin = new PrintingCustomWindow(this, okTitle, cancelTitle, title);
            cwin.Width = 300;
            cwin.Height = 200;
        }
    }
}
