/*
 * Hosts one screen inside a titled panel, with previous/next navigation among sibling menu items,
 * help, minimize and close buttons, and it passes save, configure, refresh and clear clicks to an
 * optional ITools object. Each constructor loads the XAML first, creates a MenuListHelper,
 * attaches hover handlers to the previous and next buttons, and gives the next button a context
 * menu built from the menu item id. Navigation, hover tooltips and help all read the control's Tag
 * as a LandevelMenuItemData, and the first two find its siblings through their shared parent id.
 * Minimize and close do nothing while the session's full-screen flag is on.
 */
#pragma warning disable 1591

namespace BranoVo
{
    
    
    /// <summary>
    /// ToolsWindow
    /// </summary>
    public class ToolsWindow : global::System.Windows.Controls.UserControl, global::CalveRel.Rules.IToolsPanel, global::System.IDisposable, global::System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Set only by the three-argument constructor; when it is null, the save, configure,
        /// refresh and clear handlers return without doing anything.
        /// </summary>
        private global::CalveRel.Rules.ITools _iTools;
        
        /// <summary>
        /// Created in every constructor. It builds the next button's context menu and returns the
        /// sibling lists that the previous/next clicks and hover handlers search.
        /// </summary>
        private global::TellaDex.Helpers.MenuListHelper _mlh;
        
        /// <summary>
        /// Menu item id given at construction. It keys the context menu, and the three-argument
        /// constructor compares it with two enum ids to decide whether to attach keyboard handlers.
        /// </summary>
        private int _menuItemId;
        
        #line 25 "..\..\ToolsWindow.xaml"
        /// <summary>
        /// Assigned by Connect case 1 and read and written through TitleLabel.
        /// </summary>
        internal global::System.Windows.Controls.TextBlock lbTitle;
        
        #line default
        #line hidden
        
        #line 254 "..\..\ToolsWindow.xaml"
        internal global::System.Windows.Controls.StackPanel spButtons;
        
        #line default
        #line hidden
        
        #line 255 "..\..\ToolsWindow.xaml"
        /// <summary>
        /// Connect case 3 attaches its Click handler and each constructor attaches MouseEnter, so
        /// both exist only after InitializeComponent has run.
        /// </summary>
        public global::DevExpress.Xpf.Core.SimpleButton btnPrevious;
        
        #line default
        #line hidden
        
        #line 260 "..\..\ToolsWindow.xaml"
        public global::DevExpress.Xpf.Core.SimpleButton btnNext;
        
        #line default
        #line hidden
        
        #line 266 "..\..\ToolsWindow.xaml"
        /// <summary>
        /// The F1 handler checks this button's Visibility, so hiding it also turns off the keyboard
        /// shortcut.
        /// </summary>
        public global::DevExpress.Xpf.Core.SimpleButton btnHelp;
        
        #line default
        #line hidden
        
        #line 267 "..\..\ToolsWindow.xaml"
        public global::FontAwesome.WPF.ImageAwesome iaHelp;
        
        #line default
        #line hidden
        
        #line 275 "..\..\ToolsWindow.xaml"
        public global::DevExpress.Xpf.Core.SimpleButton btnMin;
        
        #line default
        #line hidden
        
        #line 276 "..\..\ToolsWindow.xaml"
        public global::FontAwesome.WPF.ImageAwesome iaMin;
        
        #line default
        #line hidden
        
        #line 281 "..\..\ToolsWindow.xaml"
        public global::DevExpress.Xpf.Core.SimpleButton btnClose;
        
        #line default
        #line hidden
        
        #line 292 "..\..\ToolsWindow.xaml"
        /// <summary>
        /// Backing field of ContentPanel; assigned by Connect case 10.
        /// </summary>
        internal global::System.Windows.Controls.Grid _contentPanel;
        
        #line default
        #line hidden
        
        #line 296 "..\..\ToolsWindow.xaml"
        internal global::System.Windows.Controls.Grid _bottomPanel;
        
        #line default
        #line hidden
        
        /// <summary>
        /// Makes InitializeComponent load the XAML once; repeated calls return early.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// ToolsWindow
        /// </summary>
        public ToolsWindow(int menuItemId) {
            // Must run before the lines below. It loads the XAML and, through Connect, fills
            // btnPrevious and btnNext, which are null until then.
            this.InitializeComponent();
            _mlh = new global::TellaDex.Helpers.MenuListHelper();
            _menuItemId = menuItemId;
            this.btnPrevious.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnPrevious_MouseEnter);
            this.btnNext.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnNext_MouseEnter);
            // Only the next button gets a context menu; the previous button has none.
            this.btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }
        
        /// <summary>
        /// ToolsWindow
        /// </summary>
        public ToolsWindow(string title, int menuItemId) {
            this.InitializeComponent();
            _mlh = new global::TellaDex.Helpers.MenuListHelper();
            // Writes through TitleLabel, so the text goes to whatever lbTitle currently refers to.
            this.TitleLabel.Text = title;
            _menuItemId = menuItemId;
            this.btnPrevious.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnPrevious_MouseEnter);
            this.btnNext.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnNext_MouseEnter);
            this.btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }
        
        /// <summary>
        /// ToolsWindow
        /// </summary>
        public ToolsWindow(string title, int menuItemId, global::CalveRel.Rules.ITools tools) {
            this.InitializeComponent();
            _mlh = new global::TellaDex.Helpers.MenuListHelper();
            this.TitleLabel.Text = title;
            _menuItemId = menuItemId;
            this._iTools = tools;
            // Escape and F1 handling is attached for every id except the integer values of
            // FCLStatement and ChequeBookView. For those two screens the keys do nothing in this
            // control.
            if (!menuItemId.Equals(global::System.Convert.ToInt32(global::CalroVio.Enums.MenuItemId.FCLStatement)) && !menuItemId.Equals(global::System.Convert.ToInt32(global::CalroVio.Enums.MenuItemId.ChequeBookView))) {
                this.KeyDown += this.ToolsWindow_KeyDown;
                this.KeyUp += this.ToolsWindow_KeyUp;
            }
            // Resets the shared session flag that btnRefresh_Click sets to true, so each panel
            // built this way starts with it false.
            global::FI_SessionLib.Constants.LoginUserSession.refreshClicked = false;
            this.btnPrevious.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnPrevious_MouseEnter);
            this.btnNext.MouseEnter += new global::System.Windows.Input.MouseEventHandler(this.btnNext_MouseEnter);
            this.btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }
        
        /// <summary>
        /// F1 runs on key up, and only while the help button is visible. btnHelp_Click reads
        /// neither argument, so nulls are passed.
        /// </summary>
        private void ToolsWindow_KeyUp(object sender, global::System.Windows.Input.KeyEventArgs e) {
            if (e.Key == global::System.Windows.Input.Key.F1 && this.btnHelp.Visibility == global::System.Windows.Visibility.Visible) {
                this.btnHelp_Click(null, null);
            }
        }
        
        /// <summary>
        /// Escape asks for confirmation and then follows the same path as the close button,
        /// including its full-screen check.
        /// </summary>
        private void ToolsWindow_KeyDown(object sender, global::System.Windows.Input.KeyEventArgs e) {
            if (e.Key == global::System.Windows.Input.Key.Escape) {
                FI_MessageLib.Helper.MSGHelper mh = new FI_MessageLib.Helper.MSGHelper();
                // Closes only when the helper returns true for this two-button prompt.
                if (mh.MessageBox(CalroVio.Enums.MessageType.None, "Do You want to Close this Window", "Yes", "No")) {
                    this.btnClose_Click(null, null);
                }
            }
        }
        
        /// <summary>
        /// The setter only replaces the field reference. It does not put a new element into the
        /// visual tree.
        /// </summary>
        public global::System.Windows.Controls.TextBlock TitleLabel {
            get {
                return this.lbTitle;
            }
            set {
                this.lbTitle = value;
            }
        }
        
        /// <summary>
        /// The setter casts to Grid, so assigning any other Panel type throws InvalidCastException;
        /// null passes the cast.
        /// </summary>
        public global::System.Windows.Controls.Panel ContentPanel {
            get {
                return this._contentPanel;
            }
            set {
                this._contentPanel = (global::System.Windows.Controls.Grid)value;
            }
        }
        
        /// <summary>
        /// Raised by btnMin_Click with this control as sender and the click's event args.
        /// </summary>
        public event global::System.EventHandler MinimizedClicked;
        
        public bool IsWindowMinimized { get; set; }
        
        public void Dispose() {
        }
        
        /// <summary>
        /// Clears the content panel reference, takes this control out of its parent's Children,
        /// then runs a full collection and waits for finalizers on the calling thread. The control
        /// must be a direct child of a Panel when this runs.
        /// </summary>
        public void DisposeObject() {
            ContentPanel = null;
            global::System.Windows.Controls.Panel parentPanel = Parent as global::System.Windows.Controls.Panel;
            parentPanel.Children.Remove(this);
            global::System.GC.Collect();
            global::System.GC.WaitForPendingFinalizers();
        }
        
        /// <summary>
        /// Fires only when at least one subscriber exists and full-screen mode is off.
        /// </summary>
        private void btnMin_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (MinimizedClicked != null && !global::FI_SessionLib.Constants.LoginUserSession._WindowFullScreenOn) {
                MinimizedClicked(this, e);
            }
        }
        
        /// <summary>
        /// Removes the control from its parent first, then lets WindowClosingHelper close the
        /// window. The helper is disposed as soon as WindowClose returns.
        /// </summary>
        private void btnClose_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (!global::FI_SessionLib.Constants.LoginUserSession._WindowFullScreenOn) {
                DisposeObject();
                using(global::BranoVo.Helpers.WindowClosingHelper wch = new global::BranoVo.Helpers.WindowClosingHelper()) {
                    wch.WindowClose();
                }
            }
        }
        
        private void btnSave_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (_iTools != null) {
                _iTools.Save();
            }
        }
        
        private void btnConfiguration_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (_iTools != null) {
                _iTools.Configure();
            }
        }
        
        private void btnRefresh_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (_iTools != null) {
                // Set before Refresh runs, so code reading the session flag during the refresh
                // sees true.
                global::FI_SessionLib.Constants.LoginUserSession.refreshClicked = true;
                _iTools.Refresh();
            }
        }
        
        private void btnClear_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (_iTools != null) {
                _iTools.Clear();
            }
        }
        
        /// <summary>
        /// The keyboard path calls this with null sender and args, which are not read. Help needs
        /// Tag to hold a LandevelMenuItemData; otherwise nothing happens.
        /// </summary>
        private void btnHelp_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (this.Tag != null) {
                global::FI_SessionLib.Constants.LandevelMenuItemData fmData = this.Tag as global::FI_SessionLib.Constants.LandevelMenuItemData;
                if (fmData != null) {
                    BranoVo.Helpers.ShortCutsKeysHelper skh = new BranoVo.Helpers.ShortCutsKeysHelper();
                    // Passes the Help shortcut id and an empty string to the shortcut helper,
                    // together with the item from Tag.
                    skh.WindowHelper(fmData, (int)CalroVio.Enums.ShortCutKeys.Help, string.Empty);
                }
            }
        }
        
        /// <summary>
        /// Opens the item just before the current one in its parent's list. Example: siblings [A,
        /// B, C] with Tag = B gives index 1, which moves to 0 and opens A. With Tag = A nothing
        /// opens.
        /// </summary>
        private void btnPrevious_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (this.Tag != null) {
                global::FI_SessionLib.Constants.LandevelMenuItemData fmData = this.Tag as global::FI_SessionLib.Constants.LandevelMenuItemData;
                if (fmData != null) {
                    // The sibling list is fetched again on every click, keyed by the parent id as
                    // a string.
                    System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItemData> fmDataList = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (fmDataList != null && fmDataList.Count > 0) {
                        int arrIndex = fmDataList.IndexOf(fmData);
                        // Rules out both the first position (0) and an item missing from the list
                        // (IndexOf returns -1).
                        if (arrIndex > 0) {
                            arrIndex--;
                            global::FI_SessionLib.Constants.LandevelMenuItemData nfmd = fmDataList[arrIndex];
                            // A neighbour with a non-positive MenuItemId is skipped without
                            // feedback.
                            if (nfmd != null && nfmd.MenuItemId > 0) {
                                GetNextWindow(nfmd);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirror of btnPrevious_Click. Example: three siblings with Tag at index 1 moves to index
        /// 2. At index 2 the bound Count - 1 = 2 stops it.
        /// </summary>
        private void btnNext_Click(object sender, global::System.Windows.RoutedEventArgs e) {
            if (this.Tag != null) {
                global::FI_SessionLib.Constants.LandevelMenuItemData fmData = this.Tag as global::FI_SessionLib.Constants.LandevelMenuItemData;
                if (fmData != null) {
                    System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItemData> fmDataList = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (fmDataList != null && fmDataList.Count > 0) {
                        int arrIndex = fmDataList.IndexOf(fmData);
                        if (arrIndex >= 0 && arrIndex < (fmDataList.Count - 1)) {
                            arrIndex++; 
                            global::FI_SessionLib.Constants.LandevelMenuItemData nfmd = fmDataList[arrIndex];
                            if (nfmd != null && nfmd.MenuItemId > 0) {
                                GetNextWindow(nfmd);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds a WindowClosingHelper and asks it to put the screen for the given id into the
        /// content panel. This control's Tag is not changed here.
        /// </summary>
        private void GetNextWindow(global::FI_SessionLib.Constants.LandevelMenuItemData fmData){
            if (fmData != null) {
                global::BranoVo.Helpers.WindowClosingHelper wch = new global::BranoVo.Helpers.WindowClosingHelper();
                wch.AssignScreenToContentPanel(fmData.MenuItemId);
            }
        }
        
        /// <summary>
        /// Finds the same neighbour that btnPrevious_Click would open and shows its name as the
        /// tooltip. When there is no valid previous item, it disables the button. This handler only
        /// ever sets IsEnabled to false.
        /// </summary>
        private void btnPrevious_MouseEnter(object sender, global::System.Windows.Input.MouseEventArgs e) {
            if (this.Tag != null) {
                global::FI_SessionLib.Constants.LandevelMenuItemData fmData = this.Tag as global::FI_SessionLib.Constants.LandevelMenuItemData;
                if (fmData != null) {
                    System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItemData> fmDataList = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (fmDataList != null && fmDataList.Count > 0) {
                        int arrIndex = fmDataList.IndexOf(fmData);
                        // A missing item (index -1) also lands in the else branch below and
                        // disables the button.
                        if (arrIndex > 0) {
                            arrIndex--;
                            global::FI_SessionLib.Constants.LandevelMenuItemData nfmd = fmDataList[arrIndex];
                            if (nfmd != null && nfmd.MenuItemId > 0) {
                                ((System.Windows.Controls.Button)sender).ToolTip = nfmd.MenuItemName;
                            }
                            else
                                ((System.Windows.Controls.Button)sender).IsEnabled = false;
                        }
                        else
                            ((System.Windows.Controls.Button)sender).IsEnabled = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the tooltip to the next item's name. Unlike the previous-button handler, it never
        /// disables the button, so at the last position the old tooltip stays.
        /// </summary>
        private void btnNext_MouseEnter(object sender, global::System.Windows.Input.MouseEventArgs e) {
            if (this.Tag != null) {
                global::FI_SessionLib.Constants.LandevelMenuItemData fmData = this.Tag as global::FI_SessionLib.Constants.LandevelMenuItemData;
                if (fmData != null) {
                    System.Collections.Generic.List<global::FI_SessionLib.Constants.LandevelMenuItemData> fmDataList = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (fmDataList != null && fmDataList.Count > 0) {
                        int arrIndex = fmDataList.IndexOf(fmData);
                        if (arrIndex >= 0 && arrIndex < (fmDataList.Count - 1)) {
                            arrIndex++;
                            global::FI_SessionLib.Constants.LandevelMenuItemData nfmd = fmDataList[arrIndex];
                            if (nfmd != null && nfmd.MenuItemId > 0) {
                                ((System.Windows.Controls.Button)sender).ToolTip = nfmd.MenuItemName;
                            }
                        }
                    }
                }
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
            System.Uri resourceLocater = new System.Uri("/BranoVo;component/toolswindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\ToolsWindow.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Called for each named XAML element by connection id. It stores the element in its field,
        /// and for ids 3, 4, 5, 7 and 9 it also attaches the matching Click handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 25 "..\..\ToolsWindow.xaml"
            this.lbTitle = ((global::System.Windows.Controls.TextBlock)(target));
            
            #line default
            #line hidden
            return;
            case 2:
            this.spButtons = ((global::System.Windows.Controls.StackPanel)(target));
            return;
            case 3:
            this.btnPrevious = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 257 "..\..\ToolsWindow.xaml"
            this.btnPrevious.Click += new System.Windows.RoutedEventHandler(this.btnPrevious_Click);
            
            #line default
            #line hidden
            return;
            case 4:
            this.btnNext = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 262 "..\..\ToolsWindow.xaml"
            this.btnNext.Click += new System.Windows.RoutedEventHandler(this.btnNext_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.btnHelp = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 267 "..\..\ToolsWindow.xaml"
            this.btnHelp.Click += new System.Windows.RoutedEventHandler(this.btnHelp_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.iaHelp = ((global::FontAwesome.WPF.ImageAwesome)(target));
            return;
            case 7:
            this.btnMin = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 277 "..\..\ToolsWindow.xaml"
            this.btnMin.Click += new System.Windows.RoutedEventHandler(this.btnMin_Click);
            
            #line default
            #line hidden
            return;
            case 8:
            this.iaMin = ((global::FontAwesome.WPF.ImageAwesome)(target));
            return;
            case 9:
            this.btnClose = ((global::DevExpress.Xpf.Core.SimpleButton)(target));
            
            #line 283 "..\..\ToolsWindow.xaml"
            this.btnClose.Click += new System.Windows.RoutedEventHandler(this.btnClose_Click);
            
            #line default
            #line hidden
            return;
            case 10:
            this._contentPanel = ((global::System.Windows.Controls.Grid)(target));
            return;
            case 11:
            this._bottomPanel = ((global::System.Windows.Controls.Grid)(target));
            return;
            }
            // Reached only for a connection id that none of the cases above match.
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
