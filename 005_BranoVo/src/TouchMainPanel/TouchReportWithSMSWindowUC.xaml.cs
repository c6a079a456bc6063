/*
 * Hosts a report in a touch panel window and passes each toolbar button and keyboard shortcut on
 * to the IReportWithSMS object given to the constructor. Every handler does nothing when that
 * object is null. Shortcuts take two key events: KeyDown records that Ctrl is held, and the next
 * KeyUp picks the action and clears the flag. Most shortcuts fire only when the matching button is
 * visible, so hiding a button in the layout also disables its key. Closing removes the control
 * from its parent panel unless the session is in full-screen mode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using BranoVo.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FontAwesome.WPF;

namespace BranoVo.TouchMainPanel
{
    public partial class TouchReportWithSMSWindowUC : UserControl, CalveRel.Rules.IReportPanel, IDisposable
    {
        /// <summary>
        /// This report receives every action. It may be null, in which case the handlers skip the
        /// call.
        /// </summary>
        CalroVio.Enums.IReportWithSMS iReport;

        public event EventHandler MinimizedClicked;

        /// <summary>
        /// Set on a Ctrl KeyDown and cleared on the next KeyUp, so a shortcut is another key
        /// released while this flag is set.
        /// </summary>
        bool IsCtrlKeyDown = false;

        private int _menuItemId { get; set; }

        public TouchReportWithSMSWindowUC(string title, int menuItemId, CalroVio.Enums.IReportWithSMS report)
        {
            InitializeComponent();
            _menuItemId = menuItemId;
            this.TitleLabel.Text = title;

            iReport = report;

            // Each new report window starts with the shared session refresh flag cleared.
            LoginUserSession.refreshClicked = false;

            // Both handlers are needed: KeyDown notes Ctrl and handles plain F1, F2 and Escape,
            // while KeyUp runs the Ctrl combinations.
            this.KeyDown += ReportWindow_KeyDown;
            this.KeyUp += ReportWindow_KeyUp;
        }

        private void ReportWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Example: Ctrl down sets the flag, P down does nothing, and P up prints if btnPrint
            // is visible, then clears the flag. Releasing Ctrl first also passes through this
            // block, matches no key and only clears the flag.
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.P)
                {
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnPrint_Click(null, null);
                    }
                }
                else if (e.Key == Key.D)
                {
                    if (btnPrintDesign.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnPrintDesign_Click(null, null);
                    }
                }
                else if (e.Key == Key.F5)
                {
                    if (btnClear.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnClear_Click(null, null);
                    }
                }
                else if (e.Key == Key.G)
                {
                    if (btnConfig.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnConfig_Click(null, null);
                    }
                }
                else if (e.Key == Key.E)
                {
                    if (btnEmail.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnEmail_Click(null, null);
                    }
                }
                else if (e.Key == Key.X)
                {
                    if (btnExport.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnExport_Click(null, null);
                    }
                }
                else if (e.Key == Key.M)
                {
                    if (btnSMS.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnSMS_Click(null, null);
                    }
                }
                else if (e.Key == Key.F1)
                {
                    btnHelp_Click(null, null);
                }
                else if (e.Key == Key.I)
                {
                    btnMin_Click(null, null);
                }
                // Reset after any key release while the flag is set, whether or not the key
                // matched.
                IsCtrlKeyDown = false;
            }
        }

        private void ReportWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
            else
            {
                // F1 and F2 act only without Ctrl, because Ctrl+F1 is handled on KeyUp and goes to
                // help instead.
                if (e.Key == Key.F1 && !IsCtrlKeyDown)
                {
                    if (iReport != null)
                    {
                        iReport.ViewReport();
                    }
                }
                else if (e.Key == Key.F2 && !IsCtrlKeyDown)
                {
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        btnPrint_Click(null, null);
                    }
                }
                else if (e.Key == Key.Escape && !FI_SessionLib.Constants.LoginUserSession._WindowFullScreenOn)
                {
                    // Escape closes only when the session is not in full-screen mode, the print
                    // button is visible and the user answers Yes.
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        MSGHelper msg = new MSGHelper();

                        if (msg.MessageBox(CalroVio.Enums.MessageType.Confirmation, "Do You want to Close this Window",
                            "Yes", "No"))
                        {
                            btnClose_Click(null, null);
                        }
                    }

                }
            }
        }



        public TextBlock TitleLabel
        {
            get { return lbTitle; }
            set { lbTitle = value; }
        }

        public bool IsWindowMinimized { get; set; }

        public System.Windows.Controls.Panel ContentPanel
        {
            get { return contentPanel; }
            // The cast means only a Grid or null can be assigned; any other panel type throws
            // InvalidCastException.
            set { contentPanel = (Grid)value; }
        }

        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.ReportOptions();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.PrintReport();
        }
        private void btnAdvPrint_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.AdvPrintReport();
        }


        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.ExportReport();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
        }

        public void RefreshProcess()
        {
            LoginUserSession.refreshClicked = true;

            LoginUserSession.refreshClicked = false;
        }

        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // The shared refresh flag is raised before the report saves its configuration and
                // is not reset here.
                LoginUserSession.refreshClicked = true;
                iReport.SaveConfigSettings();
            }
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Minimizing needs a subscriber and is blocked in full-screen mode. When triggered by
            // Ctrl+I, the event is raised with null arguments.
            if (MinimizedClicked != null && !FI_SessionLib.Constants.LoginUserSession._WindowFullScreenOn)
            {
                MinimizedClicked(this, e);
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData item = this.Tag as LandevelMenuItemData;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Full-screen mode blocks closing, both from this button and from Escape.
            if (!FI_SessionLib.Constants.LoginUserSession._WindowFullScreenOn)
                DisposeObject();
        }

        public void ResetReportShortcutButtons(MainPanel mw)
        {

        }

        /// <summary>
        /// Drops the content panel and detaches this control from its parent panel. It then forces
        /// a full garbage collection and waits for pending finalizers before returning.
        /// </summary>
        void DisposeObject()
        {
            ContentPanel = null;

            (this.Parent as Panel).Children.Remove(this);

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }


        public void Dispose()
        {
        }



        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // RefreshProcess leaves the shared refresh flag false before the report is
                // cleared.
                this.RefreshProcess();
                iReport.ClearReport();
            }
        }

        private void btnPrintDesign_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.PrintDesign();
        }

        private void btnEmail_Click(object sender, RoutedEventArgs e)
        {
            // The email action is requested with a null argument.
            if (iReport != null)
                iReport.EmailReport(null);
        }
        private void btnSMS_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.SMSReport();
        }

        private void btnBulkEmail_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
                iReport.BulkEmailReport();
        }
    }
}
