/*
 * Base window that opens centered on screen as a non-resizable tool window whose control box shows
 * only a close button; derived windows inherit these constructor settings.
 */
using DevExpress.Xpf.Core;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FI_DataLib
{
    public class MsgThemedWindow : ThemedWindow
    {
        public MsgThemedWindow()
        {
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.WindowStyle = System.Windows.WindowStyle.ToolWindow;
            this.ResizeMode = System.Windows.ResizeMode.NoResize;

            this.ControlBoxButtonSet = ControlBoxButtons.Close;
        }
    }
}
