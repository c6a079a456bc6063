using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace FI_PrintHelpLib.Helpers
{
    /// <summary>
    /// A window that holds a screen (the print designer) with an OK button at its foot; the caller
    /// handles OkButton.Click and closes the window with ClosePopup. The size follows the
    /// PopupWindowSize: Big and FullScreen fill the work area.
    /// </summary>
    public class MyModelPopupWindow : Window
    {
        public Button OkButton;

        public MyModelPopupWindow(string title, UIElement content, bool showOkButton, PopupWindowSize size, string okButtonShortcutText)
        {
            Title = title;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            OkButton = new Button { Content = "OK", Width = 100, Margin = new Thickness(5), HorizontalAlignment = HorizontalAlignment.Right };
            OkButton.Visibility = showOkButton ? Visibility.Visible : Visibility.Collapsed;
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(OkButton, Dock.Bottom);
            panel.Children.Add(OkButton);
            panel.Children.Add(content);
            Content = panel;
            switch (size)
            {
                case PopupWindowSize.Small:
                    Width = 400;
                    Height = 300;
                    break;
                case PopupWindowSize.Medium:
                    Width = 700;
                    Height = 500;
                    break;
                case PopupWindowSize.Large:
                    Width = 1000;
                    Height = 700;
                    break;
                default:
                    Width = SystemParameters.WorkArea.Width;
                    Height = SystemParameters.WorkArea.Height;
                    break;
            }
            Show();
        }

        public void ClosePopup()
        {
            Close();
        }
    }
}
