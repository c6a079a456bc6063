/*
 * Hosts a master-data screen inside a shared frame. The constructor keeps the passed object as
 * IFMst and, separately, as IFMstImport, and every toolbar button or keyboard shortcut forwards to
 * one of those two only when its cast succeeded. Ctrl shortcuts are tracked across KeyDown and
 * KeyUp through a flag, while plain F1 runs the first visible save-type action. Previous and Next
 * read sibling menu items from MenuListHelper and open them through WindowClosingHelper. Closing,
 * or saving while a parent window is open, removes the control from its parent Panel and raises
 * MinimizedClicked so the host can react.
 */
using CalroVio;
using TellaDex.Helpers;
using BranoVo;
using BranoVo.Helpers;
using ZenviRex.Rules;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Panels
{
    public partial class FIMasterWindow : UserControl, IMasterPanel, IDisposable
    {
        /// <summary>
        /// The hosted screen as IFMst. It stays null when the object passed in does not implement
        /// that interface, and every master action then does nothing.
        /// </summary>
        IFMst _iMaster = null;
        /// <summary>
        /// Set when a Ctrl key goes down and cleared on the next key release the KeyUp handler sees
        /// while it is set, so a shortcut is recognised when its letter is released.
        /// </summary>
        private bool IsCtrlKeyDown = false;

        /// <summary>
        /// The same hosted object viewed as IFMstImport. Import, import-save and export act only
        /// when it is non-null.
        /// </summary>
        IFMstImport _iFImport = null;

        /// <summary>
        /// Supplies the sibling menu list used by Previous and Next and the context menu on Next,
        /// keyed by _menuItemId.
        /// </summary>
        MenuListHelper _mlh;
        int _menuItemId;

        /// <summary>
        /// Both casts use as, so one object may fill both roles, one of them, or neither.
        /// refreshClicked is reset to false here, and in this class only the Refresh button sets it
        /// to true.
        /// </summary>
        public FIMasterWindow(string title, int menuItemId, object obj)
        {
            InitializeComponent();
            _mlh = new MenuListHelper();
            _menuItemId = menuItemId;
            TitleLabel.Text = title;
            _iMaster = obj as IFMst;
            _iFImport = obj as IFMstImport;
            KeyDown += MasterWindow_KeyDown;
            KeyUp += MasterWindow_KeyUp;
            LoginUserSession.refreshClicked = false;
            // Mode None keeps Tab from cycling focus among this control's children.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.None);

            this.btnPrevious.MouseEnter += btnPrevious_MouseEnter;
            this.btnNext.MouseEnter += btnNext_MouseEnter;
            // Must run after the casts above because it reads _iMaster.MasterTypeId.
            HideButtonsForParticularMasters();
            this.btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }


        /// <summary>
        /// Ctrl shortcuts fire on key release. For example, Ctrl goes down and sets IsCtrlKeyDown,
        /// then releasing S runs the Save handler if btnSave is visible. A button that is not
        /// visible disables its shortcut. Handlers are called with a null sender and null args.
        /// </summary>
        void MasterWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.S)
                {
                    if (btnSave.Visibility == Visibility.Visible)
                    {
                        btnSave_Click(null, null);
                    }                    
                }
                else if (e.Key == Key.E)
                {
                    if (btnUpdate.Visibility == Visibility.Visible)
                    {
                        btnUpdate_Click(null, null);
                    }
                }
                else if (e.Key == Key.P)
                {
                    if (btnGroup.Visibility == Visibility.Visible)
                    {
                        btnGroup_Click(null, null);
                    }
                }
                else if (e.Key == Key.N)
                {
                    if (btnMaster.Visibility == Visibility.Visible)
                    {
                        btnMaster_Click(null, null);
                    }
                }
                else if (e.Key == Key.G)
                {
                    if (btnConfiguration.Visibility == Visibility.Visible)
                    {
                        btnConfiguration_Click(null, null);
                    }
                }
                else if (e.Key == Key.O)
                {
                    if (btnExport.Visibility == Visibility.Visible)
                    {
                        btnExport_Click(null, null);
                    }
                }

                else if (e.Key == Key.L)
                {
                    if (btnClear.Visibility == Visibility.Visible)
                    {
                        btnClear_Click(null, null);
                    }
                }
                else if (e.Key == Key.F5)
                {
                    if (btnRefresh.Visibility == Visibility.Visible)
                    {
                        btnRefresh_Click(null, null);
                    }
                }
                else if (e.Key == Key.T)
                {
                    if (btnShowInactiveMasters.Visibility == Visibility.Visible)
                    {
                        btnShowInactiveMasters_Click(null, null);
                    }
                }
                else if (e.Key == Key.M)
                {
                    if (btnGroupModify.Visibility == Visibility.Visible)
                    {
                        btnGroupModify_Click(null, null);
                    }
                }
                else if (e.Key == Key.F1)
                {
                    if (btnHelp.Visibility == Visibility.Visible)
                    {
                        btnHelp_Click(null, null);
                    }
                }
                else if (e.Key == Key.I)
                {
                    if (btnMin.Visibility == Visibility.Visible)
                    {
                        btnMin_Click(null, null);
                    }
                }
                // Cleared after any key release while the flag is set, including release of Ctrl
                // itself or of an unmapped key, so each Ctrl press arms at most one shortcut.
                IsCtrlKeyDown = false;
            }
        }

        /// <summary>
        /// Only records Ctrl presses and handles plain F1. The Ctrl combinations themselves are
        /// dispatched in MasterWindow_KeyUp.
        /// </summary>
        void MasterWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
                return;    
            }
            // Plain F1 runs the first visible action in the order Save, Update, Import Save,
            // Import Groups Save, and returns after that one so only a single action fires. With
            // Ctrl held, F1 is left to KeyUp, which opens help instead.
            if(e.Key == Key.F1 && !IsCtrlKeyDown)
            {
                if (btnSave.Visibility == Visibility.Visible)
                {
                    btnSave_Click(null, null);
                    return;
                }
                
                if (btnUpdate.Visibility == Visibility.Visible)
                {
                    btnUpdate_Click(null, null);
                    return;
                }
                 
                if (btnImportSave.Visibility == Visibility.Visible)
                {
                    btnImportSave_Click(null, null);
                    return;
                }

                if (btnImportGroupsSave.Visibility == Visibility.Visible)
                {
                    btnImportGroupsSave_Click(null, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Collapses buttons that do not apply. The GodFather master type loses the
        /// inactive-masters, group and new-master buttons, and a ModifyMastersUC whose _fdh reports
        /// IsCreateMasterButtonHidden loses the new-master button. With no IFMst nothing is hidden.
        /// </summary>
        public void HideButtonsForParticularMasters()
        {
            if (_iMaster != null)
            {
                if (_iMaster.MasterTypeId == Convert.ToInt32(CalroVio.Enums.MstTypeId.GodFather))
                {
                    btnShowInactiveMasters.Visibility = Visibility.Collapsed;
                    btnGroup.Visibility = Visibility.Collapsed;
                    btnMaster.Visibility = Visibility.Collapsed;
                }              
                // The ?. together with == true makes this false when the hosted screen is not a
                // ModifyMastersUC.
                if ((_iMaster as ZenviRex.OtherViews.ModifyMastersUC)?._fdh.IsCreateMasterButtonHidden == true)
                {
                    btnMaster.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Save delegates to SaveMaster. The follow-up runs only when the result is 1 and
        /// openParentWindow is set: this control is removed, and if a listener is attached,
        /// MinimizedClicked is raised, openParentWindow is cleared, and the main window's minimize
        /// container and main menu are re-enabled unless editTransactionFromReport is set. Any
        /// other result leaves the screen open.
        /// </summary>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                var result = _iMaster.SaveMaster();
                if (LoginUserSession.openParentWindow && result == 1)
                {
                    // Runs before the event, so the panel is already detached from its parent when
                    // listeners are notified.
                    DisposeObject();
                    if (MinimizedClicked != null)
                    {
                        MinimizedClicked.Invoke(this, e);
                        LoginUserSession.openParentWindow = false;
                        if (!LoginUserSession.editTransactionFromReport)
                        {
                            new WindowClosingHelper().GetMainWindow().MinimizeContainer.IsEnabled = true;
                            new WindowClosingHelper().GetMainWindow().MainMenu.IsEnabled = true;
                        }
                    }
                }
            }
        }

        private void btnImportSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportSaveTransaction();
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.UpdateMaster();
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                // Set before Refresh is called, so it already reads true during that call.
                LoginUserSession.refreshClicked = true;
                _iMaster.Refresh();
            }
        }

        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.SaveConfiguration();
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ClearAllControls();
            }
        }

        private void btnShowInactiveMasters_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ShowInactiveMasters();
            }
        }

        private void btnGroup_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.CreateGroup();
            }
        }

        private void btnMaster_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.CreateMaster();
            }
        }
        private void btnMasterModify_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ModifyMaster();
            }
        }

        private void btnGroupModify_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.ModifyGroup();
            }
        }

        /// <summary>
        /// Minimize is ignored while a parent window is open, while full-screen mode is on, or when
        /// nothing listens to MinimizedClicked.
        /// </summary>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            if (MinimizedClicked != null)
            {
                if (!LoginUserSession.openParentWindow && !LoginUserSession._WindowFullScreenOn)
                {
                    MinimizedClicked.Invoke(this, e);
                }
            }
        }
        /// <summary>
        /// Close does nothing in full-screen mode. Otherwise the control is detached first, and
        /// WindowClosingHelper.WindowClose receives the MinimizedClicked delegate to finish the
        /// close.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (!LoginUserSession._WindowFullScreenOn)
            {
                DisposeObject();
                using (var windowClosingHelper = new WindowClosingHelper())
                {
                    windowClosingHelper.WindowClose(MinimizedClicked, e);
                }
            }
        }

        /// <summary>
        /// Clears the content panel, removes this control from its parent, then forces a garbage
        /// collection. It expects the control to sit directly in a Panel, because the parent is
        /// cast with as and used straight away.
        /// </summary>
        public void DisposeObject()
        {
            ContentPanel = null;
            (this.Parent as Panel).Children.Remove(this);
            // WaitForPendingFinalizers blocks until the finalizers queued by this collection have
            // run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public TextBlock TitleLabel
        {
            get
            {
                return lblTitle;
            }
            set
            {
                lblTitle = value;
            }
        }

        public Panel ContentPanel
        {
            get
            {
                return _contentPanel;
            }
            set
            {
                // The cast means a non-Grid panel throws InvalidCastException. Null passes through
                // the cast, which DisposeObject depends on.
                _contentPanel = (Grid)value;
            }
        }

        public bool IsWindowMinimized { get; set; }

        /// <summary>
        /// Raised on minimize and on a successful parent-window save, and passed to
        /// WindowClosingHelper on close. The listener decides what each case means.
        /// </summary>
        public event EventHandler MinimizedClicked;

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion

        /// <summary>
        /// Sets the Next tooltip to the name of the following sibling, meaning the next item
        /// sharing the Tag item's parent id. The position comes from IndexOf on the Tag object. For
        /// example, with siblings A, B, C and Tag B, the tooltip becomes C. With Tag C, or a Tag
        /// not found (index -1), nothing changes.
        /// </summary>
        private void btnNext_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData _fmData = this.Tag as LandevelMenuItemData;
                if (_fmData != null)
                {
                    List<LandevelMenuItemData> _list = _mlh.GetFMDataListByParentID(_fmData.MenuItemParentId.ToString());
                    if (_list != null && _list.Count > 0)
                    {
                        int index = _list.IndexOf(_fmData);
                        // A following item must exist. With 3 siblings, the index must be 0 or 1.
                        if (index >= 0 && index < (_list.Count - 1))
                        {
                            index++;
                            LandevelMenuItemData _fm = _list[index];
                            if (_fm != null && _fm.MenuItemId > 0)
                            {
                                (sender as Button).ToolTip = _fm.MenuItemName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for Previous, with one difference: it disables the button when there is no
        /// earlier item, when the earlier item's MenuItemId is not positive, or when the Tag is not
        /// found (index -1). Nothing in this class enables the button again.
        /// </summary>
        private void btnPrevious_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData _fmData = this.Tag as LandevelMenuItemData;
                if (_fmData != null)
                {
                    List<LandevelMenuItemData> _list = _mlh.GetFMDataListByParentID(_fmData.MenuItemParentId.ToString());
                    if (_list != null && _list.Count > 0)
                    {
                        int index = _list.IndexOf(_fmData);
                        // Index 0 is the first sibling, so nothing comes before it.
                        if (index > 0)
                        {
                            index--;
                            LandevelMenuItemData _fm = _list[index];
                            if (_fm != null && _fm.MenuItemId > 0)
                            {
                                (sender as Button).ToolTip = _fm.MenuItemName;
                            }
                            else
                            {
                                (sender as Button).IsEnabled = false;
                            }
                        }
                        else
                        {
                            (sender as Button).IsEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the previous sibling using the same lookup as the tooltip. Items whose MenuItemId
        /// is 0 or less are skipped without notice.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData _fmData = this.Tag as LandevelMenuItemData;
                if (_fmData != null)
                {
                    List<LandevelMenuItemData> _list = _mlh.GetFMDataListByParentID(_fmData.MenuItemParentId.ToString());
                    if (_list != null && _list.Count > 0)
                    {
                        int index = _list.IndexOf(_fmData);
                        if (index > 0)
                        {
                            index--;
                            LandevelMenuItemData _fm = _list[index];
                            if (_fm != null && _fm.MenuItemId > 0)
                            {
                                GetNextWindow(_fm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the next sibling. On the last item, or an item not in the list, it does nothing.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData _fmData = this.Tag as LandevelMenuItemData;
                if (_fmData != null)
                {
                    List<LandevelMenuItemData> _list = _mlh.GetFMDataListByParentID(_fmData.MenuItemParentId.ToString());
                    if (_list != null && _list.Count > 0)
                    {
                        int index = _list.IndexOf(_fmData);
                        if (index >= 0 && index < (_list.Count - 1))
                        {
                            index++;
                            LandevelMenuItemData _fm = _list[index];
                            if (_fm != null && _fm.MenuItemId > 0)
                            {
                                GetNextWindow(_fm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the menu item id to WindowClosingHelper.AssignScreenToContentPanel. This control
        /// is not detached here.
        /// </summary>
        private void GetNextWindow(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
               WindowClosingHelper wcH = new WindowClosingHelper();
               wcH.AssignScreenToContentPanel(fmData.MenuItemId);
            }
        }

        /// <summary>
        /// Passes the current menu item, the Help shortcut code and an empty string to
        /// ShortCutsKeysHelper.WindowHelper. Without a LandevelMenuItemData Tag, nothing happens.
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                    new ShortCutsKeysHelper().WindowHelper(fmData, Convert.ToInt32(CalroVio.Enums.ShortCutKeys.Help), string.Empty);
                }
            }
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportMaster();
            }
        }

        private void btnImportGroupsSave_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ImportGroupsSaveTransaction();
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (_iFImport != null)
            {
                _iFImport.ExportMaster();
            }
        }

        private void btnTreeView_Click(object sender, RoutedEventArgs e)
        {
            if (_iMaster != null)
            {
                _iMaster.TreeViewMaster();
            }
        }
    }
}
