/*
 * Hosts the application's main panel inside a window passed to its constructor. It switches that
 * window between two borderless layouts, minimizes it, and hides a close button found by name once
 * the window loads. It also starts a background thread that reads and updates a database record
 * through stored procedures and can close the application with an error message. Left and right
 * buttons for a horizontal scroller are shown or collapsed from the scroll bar's position each
 * time the scroller loads, resizes or scrolls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using DevExpress.Xpf.Core;
using BelveLin.Helpers;

namespace BranoVo
{
    /// <summary>
    /// Interaction logic for MainPanel.xaml
    /// </summary>
    public partial class MainPanel : UserControl
    {
        public List<FI_SessionLib.Constants.LandevelMenuItem> _landevelMenuItemList;
        public List<FI_SessionLib.Constants.LandevelMenuItem> _OtherMenuItemList;

        /// <summary>
        /// Flipped on every call to WindowFullScreenVisibleProcess, so its current value picks the
        /// layout the next call applies.
        /// </summary>
        public bool IsMaximized;
        /// <summary>
        /// Set once in the constructor; every size, style and state change in this class is applied
        /// to this window.
        /// </summary>
        public Window _mainWin;
        /// <summary>
        /// Taken from the scroller's template when it loads; while it is null,
        /// UpdateMinContainerHorizontalScrollBarButtons returns without doing anything.
        /// </summary>
        private ScrollBar _minContainerhorizontalScrollBar;
        /// <summary>
        /// Chooses how the window is resized: true relies on WindowState alone, false sets the
        /// width and height explicitly.
        /// </summary>
        public bool isTouchLoginClicked = false;
        public MainPanel(Window mainWin)
        {
            InitializeComponent();
            this._mainWin = mainWin;
            // With mode None, the Tab key does not move focus among the elements inside the
            // footer.
            KeyboardNavigation.SetTabNavigation(footerGrid, KeyboardNavigationMode.None);
        }
        public void WindowFullScreenVisibleProcess()
        {
            try
            {
                // Both touch layouts leave the window borderless and differ only in the
                // WindowState they set.
                if (isTouchLoginClicked)
                {
                    if (!IsMaximized)
                    {
                        IsMaximized = true;
                        this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowMaximize;
                        this.btnMax.ToolTip = "Restore Down";
                        this._mainWin.WindowStyle = System.Windows.WindowStyle.None;
                        this._mainWin.WindowState = System.Windows.WindowState.Normal;


                    }
                    else
                    {
                        IsMaximized = false;
                        this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowRestore;
                        this.btnMax.ToolTip = "Maximized";
                        this._mainWin.WindowStyle = System.Windows.WindowStyle.None;
                        this._mainWin.WindowState = WindowState.Maximized;
                    }
                }
                else
                {
                    // Here the window is sized to the work area, which is the screen minus the
                    // taskbar, rather than being maximized by WindowState.
                    if (!IsMaximized)
                    {
                        IsMaximized = true;

                        this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowMaximize;
                        this.btnMax.ToolTip = "Restore Down";
                        this._mainWin.Height = SystemParameters.WorkArea.Height;
                        this._mainWin.Width = SystemParameters.WorkArea.Width;
                        this._mainWin.ResizeMode = System.Windows.ResizeMode.NoResize;
                        this._mainWin.WindowStyle = System.Windows.WindowStyle.None;
                        this._mainWin.WindowState = System.Windows.WindowState.Normal;
                        this._mainWin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        // The panel is placed as the window content, and Win_Loaded is subscribed
                        // so the close button can be hidden once the window loads.
                        this._mainWin.Content = this;
                        this._mainWin.Loaded += Win_Loaded;
                        // Pins the window to the top-left corner so that it lines up with the
                        // work-area size set above.
                        if (this._mainWin.Top != 0)
                            this._mainWin.Top = 0;
                        if (this._mainWin.Left != 0)
                            this._mainWin.Left = 0;
                    }
                    else
                    {
                        IsMaximized = false;
                        this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowRestore;
                        this.btnMax.ToolTip = "Maximized";
                        this._mainWin.ResizeMode = System.Windows.ResizeMode.NoResize;
                        this._mainWin.WindowStyle = System.Windows.WindowStyle.None;
                        this._mainWin.WindowState = System.Windows.WindowState.Normal;
                        this._mainWin.Height = SystemParameters.WorkArea.Height;
                        // Leaves a 350-pixel strip free, so a 1920-wide work area gives a width of
                        // 1570. Math.Abs keeps the value positive when the work area is narrower,
                        // so 300 gives 50.
                        this._mainWin.Width = Math.Abs(SystemParameters.WorkArea.Width - 350);
                        if (this._mainWin.Top != 0)
                            this._mainWin.Top = 0;
                        if (this._mainWin.Left != 0)
                            this._mainWin.Left = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Searches the loaded window for an element named PART_CloseButton and collapses it. Any
        /// element whose name contains Close or close is written to the console during the search.
        /// If the match is not a Button, the cast gives null and nothing is hidden.
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            var button = DevExpress.Xpf.Core.Native.LayoutHelper.FindElement(sender as FrameworkElement,
                          new Predicate<FrameworkElement>(frameworkElement => {

                              if (frameworkElement != null)
                              {
                                  if (frameworkElement.Name.Contains("Close") || frameworkElement.Name.Contains("close"))
                                  {
                                      Console.WriteLine(frameworkElement.Name);
                                  }
                                  return frameworkElement.Name == "PART_CloseButton";
                              }
                              else
                                  return false;
                          })) as Button;

            if (button != null)
            {
                button.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Starts the database work on a new thread only when the session's server machine id
        /// differs from the fixed string. The thread is not joined, and any error while starting it
        /// is swallowed.
        /// </summary>
        public void ThreadProcessForAMC()
        {
            if (FI_SessionLib.Constants.LoginUserSession._serverMachineId != "000000000000")
            {
                try
                {
                    ThreadStart _ths = new ThreadStart(GetAMCDataFromFusilServer);
                    Thread _th = new Thread(_ths);
                    _th.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reads rows from FI_SP_UA_01, passes the values to
        /// UpdateAMCDataInDataBase, then deactivates users. Any exception ends the method silently,
        /// and in that case InActiveTheNonRegisterdUsers is not reached.
        /// </summary>
        private async void GetAMCDataFromFusilServer()
        {
            try
            {
                FI_AuthorizeLib.Helpers.AuthorizationHelper ah = new FI_AuthorizeLib.Helpers.AuthorizationHelper();
                // Defaults that are passed on unchanged when the query returns an empty string:
                // the current time, 0 and 0.
                DateTime dDueDate = DateTime.Now;
                int grandChecked = 0;
                int amcStatus = 0;

                XElement xeL1 = new XElement("AMC");
                DataConnHelper dch = new DataConnHelper();
                string resultXml_L1 = dch.GetResultFromDataBaseWithOutCursor(CalroVio.Enums.SPName.FI_SP_UA_01.ToString(), xeL1, CalroVio.Enums.TransType.SelectTwo.ToString(), true);
                if( !string.IsNullOrEmpty(resultXml_L1) )
                {
                    // Each child element overwrites the three values, so the last row is the one
                    // that counts.
                    foreach (XElement xElem in XElement.Parse(resultXml_L1).Elements())
                    {
                        // DueDate and GraceDays are read without a null check, so a missing
                        // attribute throws and goes to the catch. A GraceDays value that is not a
                        // number leaves grandChecked at 0.
                        dDueDate = Convert.ToDateTime(xElem.Attribute("DueDate").Value);
                        int.TryParse(xElem.Attribute("GraceDays").Value, out grandChecked);
                        if (xElem.Attribute("Status") != null)
                            amcStatus = Convert.ToInt32(xElem.Attribute("Status").Value);
                    }
                }
                string _xml = await ah.UpdateAMCDataInDataBase(dDueDate, grandChecked, amcStatus, true);
                // A result of exactly "0" shows error message 41504 and closes the main window.
                if (_xml == "0")
                {
                    // Both actions are queued on the UI dispatcher because this code runs off the
                    // UI thread and cannot touch windows directly.
                    this.Dispatcher.BeginInvoke((ThreadStart)(() =>
                    {
                        CalveRel.ViewModels.FIMsgs bMessages = new CalveRel.ViewModels.FIMsgs();
                        MessageBox.Show(bMessages.RandomErrorMessagesForLoginFail(41504), CalroVio.Enums.MessageType.Error.ToString());
                    }), new object[] { });
                    this.Dispatcher.BeginInvoke((ThreadStart)(() =>
                    {
                        Application.Current.MainWindow.Close();
                    }), new object[] { });
                }
                // Runs whether or not the close was queued above.
                InActiveTheNonRegisterdUsers();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends an empty Users element to FI_SP_UA_04 with the SelectFive transaction type.
        /// </summary>
        private void InActiveTheNonRegisterdUsers()
        {
            XElement xeL1 = new XElement("Users");
            DataConnHelper dch = new DataConnHelper();
            string resultXml_L1 = dch.GetResultFromDataBaseWithOutCursor(CalroVio.Enums.SPName.FI_SP_UA_04.ToString(), xeL1, CalroVio.Enums.TransType.SelectFive.ToString(), true);
        }

        /// <summary>
        /// The maximize button's handler, so each press switches between the two layouts.
        /// </summary>
        private void txtMax_MouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            WindowFullScreenVisibleProcess(); // maximize the window processing
        }

        private void txtMin_MouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            // The null check guards against a panel built without a window.
            if (this._mainWin != null)
                this._mainWin.WindowState = WindowState.Minimized;
        }

        private void btnNextshortcut_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnpreviousshortcut_Click(object sender, RoutedEventArgs e)
        {
        }


        private void MinContainerLeftButton_Click(object sender, RoutedEventArgs e)
        {
            // Scrolls by one line; the ScrollChanged handler then updates both buttons.
            MinContainerHorizontalScroller.LineLeft();
        }

        private void MinContainerHorizontalScroller_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateMinContainerHorizontalScrollBarButtons();
        }

        private void MinContainerHorizontalScroller_Loaded(object sender, RoutedEventArgs e)
        {

            ScrollViewer viewer = sender as ScrollViewer;
            // The template's scroll bar is only available once the viewer has loaded, which is why
            // the lookup happens here.
            _minContainerhorizontalScrollBar = viewer.Template.FindName("PART_HorizontalScrollBar", viewer) as ScrollBar;
            UpdateMinContainerHorizontalScrollBarButtons();
        }

        private void MinContainerHorizontalScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateMinContainerHorizontalScrollBarButtons();
        }


        /// <summary>
        /// Shows only the buttons that can still scroll. The left button is collapsed at the
        /// minimum, the right one at the maximum, and both are collapsed when the content fits,
        /// since then the minimum equals the maximum.
        /// </summary>
        public void UpdateMinContainerHorizontalScrollBarButtons()
        {
            if (_minContainerhorizontalScrollBar == null)
                return;

            // The limit depends on the primary screen, so a 1920-pixel screen gives 1920/2 - 100 =
            // 860.
            double scrollbarWidth = SystemParameters.PrimaryScreenWidth / 2 - 100;
            double minWidth = 0;

            // Only buttons that are currently visible count, so collapsing them lowers this sum on
            // the next call.
            if (MinContainerLeftButton.Visibility == Visibility.Visible)
            {
                minWidth += MinContainerLeftButton.Width;
            }

            if (MinContainerRightButton.Visibility == Visibility.Visible)
            {
                minWidth += MinContainerRightButton.Width;
            }

            // With two 40-pixel buttons the sum is 80, which is below 860, so the position checks
            // decide. If the sum reaches the limit, both buttons are collapsed.
            if (minWidth < scrollbarWidth)
            {
                bool isAtLeft = false;
                bool isAtRight = false;
                if (_minContainerhorizontalScrollBar != null)
                {
                    // The values are compared exactly, so the scroll bar must sit right on its
                    // limit for a button to hide.
                    if (_minContainerhorizontalScrollBar.Value == _minContainerhorizontalScrollBar.Maximum)
                    {
                        isAtRight = true;
                    }

                    if (_minContainerhorizontalScrollBar.Value == _minContainerhorizontalScrollBar.Minimum)
                    {
                        isAtLeft = true;
                    }
                }

                if (isAtLeft)
                {
                    MinContainerLeftButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    MinContainerLeftButton.Visibility = Visibility.Visible;
                }

                if (isAtRight)
                {
                    MinContainerRightButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    MinContainerRightButton.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MinContainerLeftButton.Visibility = Visibility.Collapsed;
                MinContainerRightButton.Visibility = Visibility.Collapsed;
            }
        }

        private void MinContainerRightButton_Click(object sender, RoutedEventArgs e)
        {
            // Scrolls one line to the right; the ScrollChanged handler then updates the buttons.
            MinContainerHorizontalScroller.LineRight();
        }
    }
}
