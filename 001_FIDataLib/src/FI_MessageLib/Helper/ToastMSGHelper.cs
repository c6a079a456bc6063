/*
 * Shows a passing toast on the UI thread. Called from another thread, it re-posts itself through
 * the dispatcher; with no WPF application running, it does nothing. The window sizes itself to its
 * text between 250 and 400 pixels wide and positions itself once that size is known. It closes on
 * a click or when the dispatcher timer fires, whichever comes first.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace FI_MessageLib.Helper
{
    /// <summary>
    /// Short notices that need no answer: a small window at the bottom right of the work area, coloured
    /// by the message type, that does not take the focus and closes by itself after a few seconds or when
    /// clicked.
    /// </summary>
    public class ToastMSGHelper
    {
        private static readonly TimeSpan ShowTime = TimeSpan.FromSeconds(4);

        public void ToastMessage(MessageType msgType, string content)
        {
            Application app = Application.Current;
            if (app == null)
            {
                return;
            }
            if (!app.Dispatcher.CheckAccess())
            {
                // BeginInvoke queues the call without waiting, so the calling thread returns at
                // once.
                app.Dispatcher.BeginInvoke(new Action(() => ToastMessage(msgType, content)));
                return;
            }

            TextBlock text = new TextBlock
            {
                Text = msgType.ToString() + Environment.NewLine + content,
                Foreground = Brushes.White,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(12, 8, 12, 8),
            };
            Window toast = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                ShowActivated = false,
                Topmost = true,
                SizeToContent = SizeToContent.WidthAndHeight,
                MinWidth = 250,
                MaxWidth = 400,
                Background = GetBackground(msgType),
                Content = text,
            };
            toast.MouseLeftButtonUp += (s, e) => toast.Close();
            // Placed in Loaded because ActualWidth and ActualHeight are only known after layout.
            // For example, a 300 by 80 toast on a 1920 by 1040 work area starting at 0,0 lands at
            // Left 1610, Top 950.
            toast.Loaded += (s, e) =>
            {
                Rect area = SystemParameters.WorkArea;
                toast.Left = area.Right - toast.ActualWidth - 10;
                toast.Top = area.Bottom - toast.ActualHeight - 10;
            };

            DispatcherTimer timer = new DispatcherTimer { Interval = ShowTime };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                toast.Close();
            };
            // Stops the timer when a click closes the toast first, so Tick never closes a window
            // that is already closed.
            toast.Closed += (s, e) => timer.Stop();
            toast.Show();
            timer.Start();
        }

        private static Brush GetBackground(MessageType msgType)
        {
            switch (msgType)
            {
                case MessageType.Error:
                    return Brushes.Firebrick;
                case MessageType.Warning:
                    return Brushes.DarkOrange;
                case MessageType.Success:
                    return Brushes.SeaGreen;
                // Any type other than these three gets grey.
                default:
                    return Brushes.DimGray;
            }
        }
    }
}
