/*
 * Wraps a master-data screen in a WPF user control that shows a title and toolbar and passes each
 * toolbar action to the IMaster given at construction. Keyboard shortcuts work across two events:
 * pressing Ctrl sets a flag in KeyDown, and the next key released in KeyUp runs the matching
 * handler, but only if that button is visible. Save, minimize and close read and write shared
 * LoginUserSession flags and raise MinimizedClicked, and closing detaches the control from its
 * parent panel. Previous and Next read the control's Tag as a menu item, pick a neighbouring
 * visible sibling under the same parent and ask WindowClosingHelper to load that screen.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using BranoVo.Helpers;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_DataLib;
using System.Linq;

namespace BranoVo
{
    public partial class MasterWindow : UserControl, IMasterPanel, IDisposable
    {
        #region custom events

        /// <summary>
        /// Raised directly by btnMin_Click and by a successful save, and passed as a delegate to
        /// WindowClosingHelper.WindowClose when closing.
        /// </summary>
        public event EventHandler MinimizedClicked;

        #endregion

        #region Vait

        /// <summary>
        /// The hosted screen; every toolbar handler checks it for null first, so with a null master
        /// those buttons do nothing.
        /// </summary>
        private IMaster _iMaster;
        /// <summary>
        /// Set by KeyDown on either Ctrl key and cleared by the next KeyUp of any key, including
        /// Ctrl itself, so a shortcut is Ctrl held while another key is released.
        /// </summary>
        private bool IsCtrlKeyDown = false;
        MSGHelper msh = new MSGHelper();
        MenuListHelper _mlh = new MenuListHelper();
        /// <summary>
        /// Menu item id given to the constructor; it is used only to build the Next button's
        /// context menu.
        /// </summary>
        int _menuItemId = 0;

        #endregion

        #region Constructor

        public MasterWindow(string title, int menuItemId, IMaster master)
        {
            InitializeComponent();
            _menuItemId = menuItemId;
            TitleLabel.Text = title;
            _iMaster = master;

            this.KeyDown += MasterWindow_KeyDown;
            this.KeyUp += MasterWindow_KeyUp;
            // Each new window starts with the shared refresh flag cleared; btnRefresh_Click is the
            // only place here that sets it to true.
            LoginUserSession.refreshClicked = false;
            
            // With navigation mode None, Tab does not move focus among the controls inside this
            // window.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.None);

            btnPrevious.MouseEnter += btnPrevious_MouseEnter;
            btnNext.MouseEnter += btnNext_MouseEnter;

            // Reads _iMaster, so it must run after the master is assigned above.
            HideButtonsForParticularMasters();
            btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }

        #endregion

        #region Events

        private void MasterWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.S)
                {
                    if (btnSave.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnSave_Click(null, null);
                    }
                }
                else if (e.Key == Key.P)
                {
                    if (btnGroup.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnGroup_Click(null, null);
                    }
                }
                else if (e.Key == Key.N)
                {
                    if (btnMaster.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnMaster_Click(null, null);
                    }
                }
                else if (e.Key == Key.G)
                {
                    if (btnConfiguration.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnConfiguration_Click(null, null);
                    }
                }
                else if (e.Key == Key.L)
                {
                    if (btnClear.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnClear_Click(null, null);
                    }
                }
                else if (e.Key == Key.F5)
                {
                    if (btnRefresh.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnRefresh_Click(null, null);
                    }
                }
                else if (e.Key == Key.T)
                {
                    if (btnShowInactiveMasters.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnShowInactiveMasters_Click(null, null);
                    }
                }
                else if (e.Key == Key.F1)
                {
                    if (btnHelp.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnHelp_Click(null, null);
                    }
                }
                else if (e.Key == Key.I)
                {
                    if (btnMin.Visibility.Equals(Visibility.Visible))
                    {
                        this.btnMin_Click(null, null);
                    }
                }
                // Cleared whether or not the released key matched a shortcut, so one Ctrl press
                // allows only one shortcut.
                IsCtrlKeyDown = false;
            }
        }

        private void MasterWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
                return;
            }

            // Ctrl+F1 skips this branch and is handled in KeyUp as help instead.
            if (e.Key == Key.F1 && !IsCtrlKeyDown) // F1 -> Save
            {
                if (btnSave.Visibility.Equals(Visibility.Visible))
                {
                    this.btnSave_Click(null, null);
                    return;
                }
            }

            // Esc -> close
            else if (e.Key == Key.Escape && (this.Parent as Panel).Children.Count > 0 && !LoginUserSession._WindowFullScreenOn)
            {
                // Reached only when the parent panel has children and full-screen mode is off; the
                // window closes only after the user answers Yes.
                if (msh.MessageBox(MessageType.Question, "Do You want to Close this Window", "Yes", "No"))
                {
                    this.btnClose_Click(null, null);
                }
            }
        }

        /// <summary>
        /// For the Categories master type, the inactive, group and master buttons are collapsed,
        /// which also disables Ctrl+T, Ctrl+P and Ctrl+N.
        /// </summary>
        public void HideButtonsForParticularMasters()
        {
            if (_iMaster != null && _iMaster.MasterTypeId == Convert.ToInt32(MstTypeId.Categories))
            {
                btnShowInactiveMasters.Visibility = Visibility.Collapsed;
                btnGroup.Visibility = Visibility.Collapsed;
                btnMaster.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// saves the data
        /// </summary>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                int res = _iMaster.SaveMaster();
                // Only a SaveMaster result of 1 while openParentWindow is set closes this control;
                // any other result, such as 0, leaves the window open.
                if (LoginUserSession.openParentWindow && res == 1)
                {
                    // The control is removed from its parent before subscribers are told, and
                    // openParentWindow is cleared only when a subscriber exists.
                    DisposeObject();
                    if (MinimizedClicked != null)
                    {
                        MinimizedClicked(this, e);
                        LoginUserSession.openParentWindow = false;
                        // The main menu and minimize container are re-enabled unless the edit came
                        // from a report.
                        if (!LoginUserSession.editTransactionFromReport) //if from report no need to enable these menus.
                        {
                            new WindowClosingHelper().GetMainWindow().MinimizeContainer.IsEnabled = true;
                            new WindowClosingHelper().GetMainWindow().MainMenu.IsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                // The flag is set before Refresh runs and is not cleared here; only the
                // constructor resets it.
                LoginUserSession.refreshClicked = true;
                _iMaster.Refresh();
            }
        }

        /// <summary>
        /// show configuration
        /// </summary>
        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.SaveConfiguration();
            }
        }

        /// <summary>
        /// clear contols
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ClearAllControls();
            }
        }

        /// <summary>
        /// show inactive masters
        /// </summary>
        private void btnShowInactiveMasters_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ShowInactiveMasters();
            }
        }

        /// <summary>
        /// create group
        /// </summary>
        private void btnGroup_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.CreateGroup();
            }
        }

        /// <summary>
        /// create master
        /// </summary>
        private void btnMaster_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.CreateMaster();
            }
        }

        /// <summary>
        /// minmize the usercontrol
        /// </summary>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Minimizing needs a subscriber and is blocked while a parent window is open or
            // full-screen mode is on.
            if (MinimizedClicked != null && !LoginUserSession.openParentWindow  && !LoginUserSession._WindowFullScreenOn)
            {
                MinimizedClicked(this, e);
            }
        }

        /// <summary>
        /// close the usercontrol.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Ignored in full-screen mode; DisposeObject detaches the control before WindowClose
            // receives the event delegate.
            if (!LoginUserSession._WindowFullScreenOn)
            {
                DisposeObject();
                using (WindowClosingHelper wch = new WindowClosingHelper())
                {
                    wch.WindowClose(MinimizedClicked, e);
                }
            }
        }

        /// <summary>
        /// Teardown used by save and close: clears the content panel, removes this control from its
        /// parent and forces a garbage collection.
        /// </summary>
        public void DisposeObject()
        {
            // Goes through the ContentPanel setter; casting null to Grid gives null without error.
            ContentPanel = null;
            (this.Parent as Panel).Children.Remove(this);
            // Forces a full collection and blocks until pending finalizers finish.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region Properties

        public TextBlock TitleLabel { get => lblTitle; set => lblTitle = value; }

        /// <summary>
        /// The setter casts to Grid, so assigning any Panel that is not a Grid throws
        /// InvalidCastException.
        /// </summary>
        public Panel ContentPanel
        {
            get { return _contentPanel; }
            set { _contentPanel = (Grid)value; }
        }

        public bool IsWindowMinimized { get; set; }

        #endregion

        /// <summary>
        /// Does nothing; cleanup is done in DisposeObject.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Sets the Next tooltip from the list returned by GetFMDataListByParentID, using list
        /// position: if the Tag item is found and is not last, the following entry's name is shown.
        /// btnNext_Click chooses by id order and hide flag instead.
        /// </summary>
        private void btnNext_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                FusilMenuItemData fmItem = this.Tag as FusilMenuItemData;
                if (fmItem != null)
                {
                    List<FusilMenuItemData> fmdClicked = _mlh.GetFMDataListByParentID(fmItem.MenuItemParentId.ToString());
                    if (fmdClicked != null && fmdClicked.Count > 0)
                    {
                        int index = fmdClicked.IndexOf(fmItem);
                        if (index>=0 && index <fmdClicked.Count-1)
                        {
                            index = index + 1;
                            FusilMenuItemData fmData = fmdClicked[index];
                            if (fmData != null && fmData.MenuItemId > 0)
                            {
                                (sender as System.Windows.Controls.Button).ToolTip = fmData.MenuItemName;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the Previous tooltip from the item before the Tag item. When the item is first or
        /// not found (index 0 or -1), or the entry before it has an id of 0 or less, the button is
        /// disabled, and nothing in this control enables it again.
        /// </summary>
        private void btnPrevious_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                FusilMenuItemData fmItem = this.Tag as FusilMenuItemData;
                if (fmItem != null)
                {
                    List<FusilMenuItemData> fmdClicked = _mlh.GetFMDataListByParentID(fmItem.MenuItemParentId.ToString());
                    if (fmdClicked != null && fmdClicked.Count > 0)
                    {
                        int index = fmdClicked.IndexOf(fmItem);
                        if (index > 0)
                        {
                            index = index - 1;
                            FusilMenuItemData fmData = fmdClicked[index];
                            if (fmData != null && fmData.MenuItemId > 0)
                            {
                                (sender as System.Windows.Controls.Button).ToolTip = fmData.MenuItemName;
                            }
                            else
                            {
                                (sender as System.Windows.Controls.Button).IsEnabled = false;
                            }
                        }
                        else
                        {
                            (sender as System.Windows.Controls.Button).IsEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no earlier visible sibling, because the returned item then
        /// has no positive id.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                FusilMenuItemData fmItem = this.Tag as FusilMenuItemData;
                if (fmItem != null)
                {
                    FusilMenuItemData fmData = GetPreviousWindowData(fmItem);
                    if (fmData.MenuItemId > 0)
                    {
                        GetNextWindow(fmData);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nearest sibling with a smaller id and a hide flag of 0, or a new empty item
        /// when there is none.
        /// </summary>
        private FusilMenuItemData GetPreviousWindowData(FusilMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<FusilMenuItemData> fmdAll = _mlh.GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());
                if (fmdAll != null && fmdAll.Count > 0)
                {
                    // Example: sibling ids 3, 5, 8, 9 with 8 hidden; from 9 the candidates are 5
                    // and 3 after dropping 8, ordered descending, so 5 is chosen.
                    List<FusilMenuItemData> fmdL = fmdAll.Where(x => x.MenuItemId < fmData.MenuItemId && x.MenuItemHide.Equals(0)).OrderByDescending(x => x.MenuItemId).ToList();
                    if (fmdL != null && fmdL.Count > 0)
                    {
                        return fmdL[0];
                    }
                }
            }
            return new FusilMenuItemData();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                FusilMenuItemData fmItem = this.Tag as FusilMenuItemData;
                if (fmItem != null)
                {
                    FusilMenuItemData fmData = GetNextWindowFmData(fmItem);
                    if (fmData.MenuItemId > 0)
                    {
                        GetNextWindow(fmData);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of GetPreviousWindowData: the nearest visible sibling with a larger id, or a new
        /// empty item.
        /// </summary>
        private FusilMenuItemData GetNextWindowFmData(FusilMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<FusilMenuItemData> fmdAll = _mlh.GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());
                if (fmdAll != null && fmdAll.Count > 0)
                {
                    // Example: sibling ids 3, 5, 8, 9 with 8 hidden; from 5 the only remaining
                    // candidate is 9, which is chosen.
                    List<FusilMenuItemData> fmdL = fmdAll.Where(x => x.MenuItemId > fmData.MenuItemId && x.MenuItemHide.Equals(0)).OrderBy(x => x.MenuItemId).ToList();
                    if (fmdL != null && fmdL.Count > 0)
                    {
                        return fmdL[0];
                    }
                }
            }
            return new FusilMenuItemData();
        }

        /// <summary>
        /// Shared by Previous and Next; loads the chosen screen into the content area by its menu
        /// item id.
        /// </summary>
        private void GetNextWindow(FusilMenuItemData fmData)
        {
            if (fmData != null)
            {
                new WindowClosingHelper().AssignScreenToContentPanel(fmData.MenuItemId);
            }
        }

        /// <summary>
        /// Opens help for the Tag menu item by passing the Help shortcut code and an empty string
        /// to ShortCutsKeysHelper; does nothing if Tag is not a menu item.
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                FusilMenuItemData fmItem = this.Tag as FusilMenuItemData;
                if (fmItem != null)
                {
                    ShortCutsKeysHelper csh = new ShortCutsKeysHelper();
                    csh.WindowHelper(fmItem, Convert.ToInt32(ShortCutKeys.Help), string.Empty);
                }
            }
        }
    }
}
