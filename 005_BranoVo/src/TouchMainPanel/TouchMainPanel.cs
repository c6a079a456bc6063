/*
 * Main-window root control that shows the header, dashboard and footer grids and switches the host
 * window between a borderless work-area layout and a 1050 by 730 maximized state. The constructor
 * loads the XAML and stores the window that the resize and minimize code acts on. The header's
 * minimize and maximize buttons are wired by Connect; the close and logout handlers shut down the
 * whole application. ThreadProcessForAMC starts a background read of AMC due-date data from the
 * database and passes it to AuthorizationHelper. If the result is "0", the code queues a message
 * and a main-window close on the UI thread, and then it runs a stored-procedure call on users.
 */
#pragma warning disable 1591

namespace BranoVo.TouchMainPanel {
    
    
    /// <summary>
    /// TouchMainPanel
    /// </summary>
    public class TouchMainPanel : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector {
        
        public global::System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItem> _landevelMenuItemList;
        
        public global::System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItem> _OtherMenuItemList;
        
        /// <summary>
        /// Toggled by WindowFullScreenVisibleProcess and set to false by the login variant. It
        /// decides which branch the next maximize click takes.
        /// </summary>
        public bool IsMaximized;
        
        /// <summary>
        /// The window whose size, style and state this control changes. The full-screen methods use
        /// it without a null check, so it must be set before they run.
        /// </summary>
        public global::System.Windows.Window _mainWin;
        
        /// <summary>
        /// Assigned by Connect case 1; subGrid below is case 2.
        /// </summary>
        public global::System.Windows.Controls.Grid mainGRID;
        
        public global::System.Windows.Controls.Grid subGrid;
        
        #line 18 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.RowDefinition _TopPanel;
        
        #line default
        #line hidden
        
        #line 19 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.RowDefinition _BottomPanel;
        
        #line default
        #line hidden
        
        #line 25 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid gdHeaderPanel;
        
        #line default
        #line hidden
 
        #line 27 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.Grid gdp1;
        
        #line default
        #line hidden
        
        #line 30 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.Grid panelHeader;
        
        #line default
        #line hidden
        
        #line 36 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.TextBlock txtCompanyName;
        
        #line default
        #line hidden
        
        #line 54 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.Grid gdControlPanel;
        
        #line default
        #line hidden
        
        #line 56 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.StackPanel spControlBox;
        
        #line default
        #line hidden
        
        #line 60 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        /// <summary>
        /// Connect case 11 wires its Click to the RoutedEventArgs overload of txtMin_MouseDown.
        /// </summary>
        internal global::DevExpress.Xpf.Core.SimpleButton btnMin;
        
        #line default
        #line hidden
        
        #line 63 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::FontAwesome.WPF.ImageAwesome iaMin;
        
        #line default
        #line hidden
        
        #line 73 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        /// <summary>
        /// Connect case 13 wires its Click to the RoutedEventArgs overload of txtMax_MouseDown.
        /// </summary>
        internal global::DevExpress.Xpf.Core.SimpleButton btnMax;
        
        #line default
        #line hidden
        
        #line 76 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::FontAwesome.WPF.ImageAwesome iaMax;
        
        #line default
        #line hidden
        
        #line 85 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        /// <summary>
        /// Connect case 15 stores this button but attaches no handler.
        /// </summary>
        public global::DevExpress.Xpf.Core.SimpleButton btnClose;
        
        #line default
        #line hidden
        
        #line 118 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid middleGrid;
        
        #line default
        #line hidden
        
        #line 122 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid dgDashboard;
        
        #line default
        #line hidden
        
        #line 123 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid MainGrid;
        
        #line default
        #line hidden
        
        #line 129 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid LayoutRoot;
        
        #line default
        #line hidden
        
        #line 159 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.Grid footerGrid;
        
        #line default
        #line hidden
        
        #line 167 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        internal global::System.Windows.Controls.Grid minimizePanel;
        
        #line default
        #line hidden
        
        #line 172 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.StackPanel spLandevelSettings1;
        
        #line default
        #line hidden
        
        #line 185 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::DevExpress.Xpf.Core.SimpleButton btnfsSettings;
        
        #line default
        #line hidden
        
        #line 195 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.WrapPanel MinimizeContainer;
        
        #line default
        #line hidden
        
        #line 203 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.StackPanel spDBDetails;
        
        #line default
        #line hidden
        
        #line 205 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.TextBlock lblDBName;
        
        #line default
        #line hidden
        
        #line 209 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
        public global::System.Windows.Controls.TextBlock lblUserInfo;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// TouchMainPanel
        /// </summary>
        public TouchMainPanel(global::System.Windows.Window mainWin, string sysCode, bool isSyn) {
            // Loads the XAML before storing the window. The other two arguments are not read here.
            this.InitializeComponent();
            _mainWin = mainWin;
        }
        
        

        /// <summary>
        /// Toggles between two window layouts. Example: with IsMaximized false, the first branch
        /// sets it true and makes the window borderless and non-resizable, sized to the work area,
        /// in Normal state at 0,0. The next call sets it false and switches to the Maximized state
        /// with 1050 by 730 size values.
        /// </summary>
        public void WindowFullScreenVisibleProcess() {
            if (!IsMaximized) {
                IsMaximized = true;
                this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowMaximize;
                btnMax.ToolTip = "Restore Down";
                _mainWin.Height = global::System.Windows.SystemParameters.WorkArea.Height;
                _mainWin.Width = global::System.Windows.SystemParameters.WorkArea.Width;
                _mainWin.ResizeMode = global::System.Windows.ResizeMode.NoResize;
                _mainWin.WindowStyle = global::System.Windows.WindowStyle.None;
                _mainWin.WindowStartupLocation = global::System.Windows.WindowStartupLocation.CenterScreen;
                _mainWin.WindowState = global::System.Windows.WindowState.Normal;
                // Makes this control the window's content. Each pass through this branch adds one
                // more Loaded subscription.
                _mainWin.Content = this;
                _mainWin.Loaded += new global::System.Windows.RoutedEventHandler(this.Win_Loaded);
                // Placing the window at 0,0 after sizing lines it up with the top-left of the
                // screen.
                _mainWin.Top = 0;
                _mainWin.Left = 0;
            }
            else {
                IsMaximized = false;
                this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowRestore;
                _mainWin.WindowState = global::System.Windows.WindowState.Maximized;
                btnMax.ToolTip = "Maximized";
                // Set after WindowState becomes Maximized, so these values are the size the window
                // takes once it leaves that state.
                _mainWin.Height = 730;
                _mainWin.Width = 1050;
                _mainWin.Top = 0;
                _mainWin.Left = 0;
            }
        }
        
        /// <summary>
        /// Same borderless, no-resize setup as the first branch of WindowFullScreenVisibleProcess,
        /// but it leaves IsMaximized false with the restore icon. The first maximize click after
        /// login therefore takes the borderless work-area branch.
        /// </summary>
        public void WindowFullScreenVisibleProcessForLogin() {
            IsMaximized = false;
            this.iaMax.Icon = FontAwesome.WPF.FontAwesomeIcon.WindowRestore;
            btnMax.ToolTip = "Maximized";
            _mainWin.Height = global::System.Windows.SystemParameters.WorkArea.Height;
            _mainWin.Width = global::System.Windows.SystemParameters.WorkArea.Width;
            _mainWin.ResizeMode = global::System.Windows.ResizeMode.NoResize;
            _mainWin.WindowStyle = global::System.Windows.WindowStyle.None;
            _mainWin.WindowStartupLocation = global::System.Windows.WindowStartupLocation.CenterScreen;
            _mainWin.WindowState = global::System.Windows.WindowState.Maximized;
            _mainWin.Content = this;
            _mainWin.Loaded += new global::System.Windows.RoutedEventHandler(this.Win_Loaded);
            // These values replace the work-area size assigned a few lines above, so the window
            // ends with 1050 by 730 size values in the Maximized state.
            _mainWin.Height = 730;
            _mainWin.Width = 1050;
            _mainWin.Top = 0;
            _mainWin.Left = 0;
        }
        
        /// <summary>
        /// Searches the tree of the loaded window for an element named PART_CloseButton and
        /// collapses it when it is a Button. Names containing "Close" or "close" are written to the
        /// console. If the sender is not a FrameworkElement, or no match is found, nothing changes.
        /// </summary>
        private void Win_Loaded(object sender, global::System.Windows.RoutedEventArgs e) {
            global::System.Windows.Controls.Button closeBtn = global::DevExpress.Xpf.Core.Native.LayoutHelper.FindElement(sender as global::System.Windows.FrameworkElement, delegate(global::System.Windows.FrameworkElement frameworkElement) {
                      if (frameworkElement != null) {
                          if (frameworkElement.Name.Contains("Close") || frameworkElement.Name.Contains("close")) {
                              global::System.Console.WriteLine(frameworkElement.Name);
                          }
                          return frameworkElement.Name == "PART_CloseButton";
                      }
                      return false;
                  }) as global::System.Windows.Controls.Button;
            if (closeBtn != null) {
                closeBtn.Visibility = global::System.Windows.Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Starts the AMC fetch on a new thread unless the session's server machine id equals the
        /// fixed value compared here. Exceptions from creating or starting the thread are
        /// swallowed.
        /// </summary>
        public void ThreadProcessForAMC() {
            if (global::FI_SessionLib.Constants.LoginUserSession._serverMachineId != "0000BEFBD20E") {
                try {
                    // The thread's entry point is an async void method. The thread ends at its
                    // first await, and the rest of the method runs without this control's
                    // dispatcher, which is why UI work below goes through Dispatcher.BeginInvoke.
                    global::System.Threading.Thread thr = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(this.GetAMCDataFromLandevelServer));
                    thr.Start();
                }
                catch {
                }
            }
        }
        
        private async void GetAMCDataFromLandevelServer() {
            try {
                global::FI_AuthorizeLib.Helpers.AuthorizationHelper authLib = new global::FI_AuthorizeLib.Helpers.AuthorizationHelper();
                // Defaults that are used when the query returns an empty string: today's date,
                // zero grace days and status 0.
                global::System.DateTime amcDueDate = global::System.DateTime.Now;
                int amcGraceDays = 0;
                int status = 0;
                System.Xml.Linq.XElement ele = new System.Xml.Linq.XElement("AMC");
                // Runs the server-operations stored procedure with an empty AMC element and the
                // get-AMC transaction type.
                string _xml = new global::  BelveLin.Helpers.DataConnHelper().GetResultFromDataBaseWithOutCursor(CalroVio.Enums.OldSPNames.FSP_USE_FI_Server_Other_Operations.ToString(), ele, CalroVio.Enums.TransType.FBT_GET_AMC.ToString(), true);
                if (!string.IsNullOrEmpty(_xml)) {
                    // Each child element overwrites the three values, so with several rows the
                    // last one wins. A missing DueDate or GraceDays attribute throws, and the
                    // outer catch then skips everything after it. An unparsable GraceDays gives 0.
                    foreach (System.Xml.Linq.XElement ele1 in System.Xml.Linq.XElement.Parse(_xml).Elements()) {
                        amcDueDate = global::System.Convert.ToDateTime(ele1.Attribute("DueDate").Value);
                        int.TryParse(ele1.Attribute("GraceDays").Value, out amcGraceDays);
                        if (ele1.Attribute("Status") != null) {
                            status = global::System.Convert.ToInt32(ele1.Attribute("Status").Value);
                        }
                    }
                }
                // Sends the parsed values to AuthorizationHelper and waits for its string result.
                string pres = await  GetUpdateAMCDatavalue(amcDueDate, amcGraceDays,status);
                if (pres == "0") {
                    // A result of "0" queues a message built from code 41504 and then a close of
                    // the application's main window, both on the UI thread.
                    this.Dispatcher.BeginInvoke(new global::System.Threading.ThreadStart(delegate { global::System.Windows.MessageBox.Show(new global::CalveRel.ViewModels.FIMsgs().RandomErrorMessagesForLoginFail(41504), CalroVio.Enums.MessageType.Info.ToString()); }));
                    this.Dispatcher.BeginInvoke(new global::System.Threading.ThreadStart(delegate { global::System.Windows.Application.Current.MainWindow.Close(); }));
                }
                // Runs whatever the AMC result was, but is skipped when any earlier step threw.
                InActiveTheNonRegisterdUsers();
            }
            catch {
            }
        }
        
        /// <summary>
        /// Thin async wrapper that returns UpdateAMCDataInDataBase's string result with the
        /// trailing flag set to true.
        /// </summary>
        private async global::System.Threading.Tasks.Task<string> GetUpdateAMCDatavalue(global::System.DateTime amcDueDate, int amcGraceDays,int status) {
            global::FI_AuthorizeLib.Helpers.AuthorizationHelper authLib = new global::FI_AuthorizeLib.Helpers.AuthorizationHelper();
            string pres = await  authLib.UpdateAMCDataInDataBase(amcDueDate, amcGraceDays,status,true);
            return pres;
        }
        
        /// <summary>
        /// Runs the user-operations stored procedure with an empty Users element and the
        /// transaction type for deactivating non-registered users.
        /// </summary>
        private void InActiveTheNonRegisterdUsers() {
            System.Xml.Linq.XElement ele = new System.Xml.Linq.XElement("Users");
            string _xml = new global::  BelveLin.Helpers.DataConnHelper().GetResultFromDataBaseWithOutCursor(CalroVio.Enums.OldSPNames.FSP_USE_FI_Server_User_Operations.ToString(), ele, CalroVio.Enums.TransType.FBT_InActive_NonRegisteredUsers.ToString(), true);
        }
        
        private void DockManager1_DockItemStartDocking(object sender, global::DevExpress.Xpf.Docking.Base.ItemCancelEventArgs e) {
        }
        
        /// <summary>
        /// Mouse-button overload of the maximize toggle. The header button uses the RoutedEventArgs
        /// overload further down.
        /// </summary>
        private void txtMax_MouseDown(object sender, global::System.Windows.Input.MouseButtonEventArgs e) {
            WindowFullScreenVisibleProcess();
        }
        
        /// <summary>
        /// Shuts down the whole application rather than one window, and does nothing when there is
        /// no current Application.
        /// </summary>
        private void txtClose_MouseDown(object sender, global::System.Windows.Input.MouseButtonEventArgs e) {
            if (global::System.Windows.Application.Current != null) {
                global::System.Windows.Application.Current.Shutdown();
            }
        }
        
        /// <summary>
        /// Minimizes only when the sender is a TextBlock. The RoutedEventArgs overload below drops
        /// that check because a button click calls it.
        /// </summary>
        private void txtMin_MouseDown(object sender, global::System.Windows.Input.MouseButtonEventArgs e) {
            if (sender is global::System.Windows.Controls.TextBlock && _mainWin != null) {
                _mainWin.WindowState = global::System.Windows.WindowState.Minimized;
            }
        }
        
        /// <summary>
        /// Colours the hovered TextBlock light green. The empty leave handler does not restore the
        /// colour.
        /// </summary>
        private void txtMin_MouseEnter(object sender, global::System.Windows.Input.MouseEventArgs e) {
            global::System.Windows.Controls.TextBlock mButton = sender as global::System.Windows.Controls.TextBlock;
            if (mButton != null) {
                mButton.Foreground = new global::System.Windows.Media.SolidColorBrush(global::System.Windows.Media.Colors.LightGreen);
            }
        }
        
        private void txtMin_MouseLeave(object sender, global::System.Windows.Input.MouseEventArgs e) {
        }
        
        private void txtMax_MouseEnter(object sender, global::System.Windows.Input.MouseEventArgs e) {
        }
        
        private void txtMax_MouseDown(object sender, global::System.Windows.RoutedEventArgs e) {
            WindowFullScreenVisibleProcess();
        }
        
        private void txtMin_MouseDown(object sender, global::System.Windows.RoutedEventArgs e) {
            if (_mainWin != null) {
                _mainWin.WindowState = global::System.Windows.WindowState.Minimized;
            }
        }
        
        /// <summary>
        /// Logout and close behave the same: both end the application.
        /// </summary>
        private void btnLogOut_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (global::System.Windows.Application.Current != null) {
                global::System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BranoVo;component/touchmainpanel/touchmainpanel.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Stores each named XAML element in its field by connection id, from 1 to 27. Only ids 11
        /// and 13 also attach click handlers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.mainGRID = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.subGrid = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this._TopPanel = ((global::System.Windows.Controls.RowDefinition)(target));
            return;
            case 4:
            this._BottomPanel = ((global::System.Windows.Controls.RowDefinition)(target));
            return;
            case 5:
            this.gdHeaderPanel = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.gdp1 = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 7:
            this.panelHeader = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 8:
            this.txtCompanyName = ((global::System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.gdControlPanel = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 10:
            this.spControlBox = ((global::System.Windows.Controls.StackPanel)(target));
            return;
            case 11:
            this.btnMin = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 60 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
            this.btnMin.Click += new System.Windows.RoutedEventHandler(this.txtMin_MouseDown);
            
            #line default
            #line hidden
            return;
            case 12:
            this.iaMin = ((global::FontAwesome.WPF.ImageAwesome)(target));
            return;
            case 13:
            this.btnMax = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 73 "..\..\..\touchmainpanel\TouchMainPanel.xaml"
            this.btnMax.Click += new System.Windows.RoutedEventHandler(this.txtMax_MouseDown);
            
            #line default
            #line hidden
            return;
            case 14:
            this.iaMax = ((global::FontAwesome.WPF.ImageAwesome)(target));
            return;
            case 15:
            this.btnClose = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            return;
            case 16:
            this.middleGrid = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 17:
            this.dgDashboard = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 18:
            this.MainGrid = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.LayoutRoot = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 20:
            this.footerGrid = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 21:
            this.minimizePanel = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 22:
            this.spLandevelSettings1 = ((global::System.Windows.Controls.StackPanel)(target));
            return;
            case 23:
            this.btnfsSettings = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            return;
            case 24:
            this.MinimizeContainer = ((global::System.Windows.Controls.WrapPanel)(target));
            return;
            case 25:
            this.spDBDetails = ((global::System.Windows.Controls.StackPanel)(target));
            return;
            case 26:
            this.lblDBName = ((global::System.Windows.Controls.TextBlock)(target));
            return;
            case 27:
            this.lblUserInfo = ((global::System.Windows.Controls.TextBlock)(target));
            return;
            }
            // Reached only for a connection id that none of the cases above match.
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
