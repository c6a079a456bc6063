/*
 * Wraps screen controls chosen from a menu item in host windows for the main panel, and moves
 * those screens between the panel's active area and a strip of minimized entries. Each Add method
 * titles its host from the menu caption or name and tags it with the menu data. It also routes the
 * host's MinimizedClicked event to reportWithSMSWin_MinimizedClicked, which toggles a screen
 * between LayoutRoot and MinimizeContainer. Minimizing clears LayoutRoot, shows dgDashboard and
 * wraps the screen in a TaskBarControl, while SetShortcuts hides dgDashboard again. The minimized
 * flag lives on the screen itself through its panel interface, and LoginUserSession.refreshClicked
 * lets one call skip minimizing.
 */
using System;
using CalroVio.Enums;
using TellaDex;
using BranoVo;
using BranoVo.Helpers;
using ZenviRex.Panels;
using CalveRel.Rules;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using GarbeVik.Helpers;
using System.Windows.Input;
using System.Windows;

namespace GarbeVik.Helpers;
/// <summary>
/// Add Page Helper
/// </summary>
public class AddPageHelper
{
    /// <summary>
    /// The class has no fields, so every instance behaves the same, and methods here freely create
    /// fresh instances, as AddV2LandevelTransaction does when it subscribes its handler.
    /// </summary>
    public AddPageHelper() { }

    /// <summary>
    /// Add Screen User Control To Content Panel
    /// </summary>
    /// <param name="UIE">User Interface Element</param>
    public void AddScreenUIToContentPanel(UIElement UIE)
    {
        // A null element is ignored, and nothing is minimized or added.
        if (UIE != null)
        {
            // A new helper is created on each call to look up the main panel; when none is found,
            // the element is not shown.
            MainPanel mw = new MainWindowPanelHelper().GetMainWindow();
            if (mw != null)
            {
                // The screen currently in LayoutRoot is moved to the minimized strip first, so
                // LayoutRoot holds one screen at a time; when refreshClicked is set this step is
                // skipped and the new element is added alongside whatever is already there.
                MinimizeTheCurrentWindow(mw);
                mw.LayoutRoot.Children.Add(UIE);
            }
        }
    }

    /// <summary>
    /// User Master UI Helper
    /// </summary>
    /// <param name="ctrl">usercontrol</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <returns>User Master Window</returns>
    public UIElement AddUserMaster(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        // The title falls back to MenuItemName only when MenuItemCaption equals the empty string
        // exactly, so caption "" with name "Ledger" gives "Ledger". The control is passed as
        // IMaster, which is null when it does not implement that interface.
        MasterWindow win = new(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, landevelMenuItemData.MenuItemId, ctrl as IMaster);
        // Buttons are hidden only when both role checks return true; if either check fails, the
        // window keeps every button as its constructor left it.
        if (new GetMstListHelper().ValidateUserRoleForInterface())
        {
            if (new GetMstListHelper().ValidateSuperUserRoleForInterface())
            {
                // A CanSave of 0 hides Save, and any other value leaves it shown.
                if (landevelMenuItemData.CanSave == 0)
                    win.btnSave.Visibility = Visibility.Collapsed;
                // The show-inactive button stays only for the item whose id equals
                // AccountsMstList; every other master hides it.
                if (landevelMenuItemData.MenuItemId != Convert.ToInt32(MstTypeId.AccountsMstList))
                    win.btnShowInactiveMasters.Visibility = Visibility.Collapsed;
            }
        }
        win.Tag = landevelMenuItemData;
        win.ContentPanel.Children.Add(ctrl);
        // Minimize clicks on the host go to the shared toggle, which moves the host to the
        // minimized strip or back.
        win.MinimizedClicked += reportWithSMSWin_MinimizedClicked;
        return win;
    }

    /// <summary>
    /// User Master UI Helper
    /// </summary>
    /// <param name="ctrl">User Control</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <returns>User Master UI</returns>
    public UIElement AddUserFIMaster(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        // A null control yields null and no window is created, unlike AddUserMaster, which builds
        // the window regardless.
        if (ctrl != null)
        {
            // The control is handed to the window as is, without casting it to an interface.
            FIMasterWindow win = new(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, landevelMenuItemData.MenuItemId, ctrl);
            if (new GetMstListHelper().ValidateUserRoleForInterface())
            {
                if (new GetMstListHelper().ValidateSuperUserRoleForInterface())
                {
                    if (landevelMenuItemData.CanSave == 0)
                        win.btnSave.Visibility = Visibility.Collapsed;
                    if (landevelMenuItemData.MenuItemId != Convert.ToInt32(MstTypeId.AccountsMstList))
                        win.btnShowInactiveMasters.Visibility = Visibility.Collapsed;
                }
            }
            win.Tag = landevelMenuItemData;
            win.ContentPanel.Children.Add(ctrl);
            win.MinimizedClicked += reportWithSMSWin_MinimizedClicked;
            // Passing null makes SetShortcuts look up the main panel itself; its only effect is
            // collapsing dgDashboard.
            SetShortcuts(null, win);
            return win;
        }
        return null;
    }

    /// <summary>
    /// Add V2 Landevel Transaction
    /// </summary>
    /// <param name="ctrl">User Control</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <returns>User Control</returns>
    public UIElement AddV2LandevelTransaction(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        // The control is returned unchanged on every path, null included; only the event wiring
        // differs between cases.
        if (ctrl != null)
        {
            if (ctrl is FTransWinUserControl)
            {
                FTransWinUserControl trans = ctrl as FTransWinUserControl;
                // The handler is bound to a new AddPageHelper instance; because the class holds no
                // state, this works the same as subscribing through this instance.
                trans.MinimizedClicked += new AddPageHelper().reportWithSMSWin_MinimizedClicked;
                SetShortcuts(null, trans);
            }
            return ctrl;
        }
        return ctrl;
    }

    /// <summary>
    /// Add User Report UI
    /// </summary>
    /// <param name="ctrl">User Control</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <returns>User Control</returns>
    public UIElement AddUserReportWithSMS(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        // Delegates with an empty query so both overloads share one setup path.
        return AddUserReportWithSMS(ctrl, landevelMenuItemData, string.Empty);
    }

    /// <summary>
    /// Add User Report UI
    /// </summary>
    /// <param name="ctrl">User Control</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <param name="query">Query</param>
    /// <returns>User Control</returns>
    public UIElement AddUserReportWithSMS(UIElement ctrl, LandevelMenuItemData landevelMenuItemData, string query)
    {
        // The control is cast to IReportWithSMS and to IReportWithPrograssbar separately; either
        // argument is null when the control lacks that interface.
        ReportWithSMSWindowUC reportucWin = new(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, landevelMenuItemData.MenuItemId, ctrl as IReportWithSMS, ctrl as IReportWithPrograssbar);
        if (new GetMstListHelper().ValidateUserRoleForInterface())
        {
            if (new GetMstListHelper().ValidateSuperUserRoleForInterface())
            {
                if (landevelMenuItemData.CanPrintDesign == 0)
                    reportucWin.btnPrintDesign.Visibility = Visibility.Collapsed;
                if (landevelMenuItemData.CanPrint == 0)
                    reportucWin.btnPrint.Visibility = Visibility.Collapsed;
                if (landevelMenuItemData.CanConfiguration == 0)
                    reportucWin.btnConfig.Visibility = Visibility.Collapsed;
                if (landevelMenuItemData.CanExport == 0)
                    reportucWin.btnExport.Visibility = Visibility.Collapsed;
                // A CanEmail of 0 hides both the single and the bulk email buttons.
                if (landevelMenuItemData.CanEmail == 0)
                {
                    reportucWin.btnEmail.Visibility = Visibility.Collapsed;
                    reportucWin.btnBulkEmail.Visibility = Visibility.Collapsed;
                }
                // The SMS button is governed by CanCancel rather than by a flag of its own.
                if (landevelMenuItemData.CanCancel == 0)
                    reportucWin.btnSMS.Visibility = Visibility.Collapsed;
            }
        }
        // The two-argument overload arrives here with an empty query.
        reportucWin.query = query;
        reportucWin.Tag = landevelMenuItemData;
        reportucWin.ContentPanel.Children.Add(ctrl);
        reportucWin.MinimizedClicked += reportWithSMSWin_MinimizedClicked;
        SetShortcuts(null, reportucWin);
        return reportucWin;
    }

    /// <summary>
    /// Add User Tools
    /// </summary>
    /// <param name="ctrl">User Control</param>
    /// <param name="landevelMenuItemData">Landevel Menu Item Data</param>
    /// <returns>User Control</returns>
    public UIElement AddUserTools(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        // Any exception raised while building or filling the window is swallowed, and the caller
        // gets null instead.
        try
        {
            ToolsWindow toolsWin = new(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, landevelMenuItemData.MenuItemId, ctrl as ITools);
            toolsWin.Tag = landevelMenuItemData;
            toolsWin.ContentPanel.Children.Add(ctrl);
            toolsWin.MinimizedClicked += reportWithSMSWin_MinimizedClicked;
            // SetShortcuts is called only when a main panel exists, although SetShortcuts does its
            // own lookup and null check.
            if (new MainWindowPanelHelper().GetMainWindow() != null)
                SetShortcuts(null, toolsWin);
            return toolsWin;
        }
        catch { }
        return null;
    }

    /// <summary>
    /// Minimize the current window 
    /// </summary>
    /// <param name="mWin">MainPanel</param>
    public void MinimizeTheCurrentWindow(MainPanel mWin)
    {
        // A pending refresh skips minimizing once. The flag is then cleared whether or not
        // minimizing ran, so the next call minimizes normally.
        if (!LoginUserSession.refreshClicked)
        {
            MinimizetheCurrentScreen(mWin);
        }
        LoginUserSession.refreshClicked = false;
    }

    /// <summary>
    /// Minimize the current Screen 
    /// </summary>
    /// <param name="mw">mw</param>
    public void MinimizetheCurrentScreen(MainPanel mw)
    {
        // Only the first child of LayoutRoot is checked, and an empty LayoutRoot leaves nothing to
        // minimize.
        if (mw.LayoutRoot.Children.Count > 0)
        {
            UIElement uiELE = mw.LayoutRoot.Children[0];
            // Elements that implement none of the six recognized panel types are left in place,
            // and a screen already minimized is not minimized twice.
            if (uiELE != null && GetUIElementIsValid(uiELE))
            {
                if (!GetUIElementWindowMinimizedState(uiELE))
                    MinimizeProcess(mw, uiELE);
            }
        }
    }

    /// <summary>
    /// Minimize Process 
    /// </summary>
    /// <param name="mw">Main Window</param>
    /// <param name="uiELE">User Interface</param>
    private void MinimizeProcess(MainPanel mw, System.Windows.UIElement uiELE)
    {
        // The dashboard becomes visible while no screen is active; SetShortcuts collapses it again
        // when a screen is shown.
        mw.dgDashboard.Visibility = Visibility.Visible;
        // Children are removed from the end toward the start so the indexes still to be removed do
        // not shift; every child goes, not just uiELE.
        for (int i = mw.LayoutRoot.Children.Count - 1; i >= 0; i--)
        {
            mw.LayoutRoot.Children.RemoveAt(i);
        }
        // The screen is wrapped in a new TaskBarControl, whose maximize click reaches the same
        // toggle handler that minimizing uses.
        TaskBarControl tsc = new TaskBarControl(uiELE);
        tsc.MaximizedClicked += reportWithSMSWin_MinimizedClicked;
        tsc.MouseRightButtonDown += Btreporttitle_MouseRightButtonDown;
        // Inserting at index 0 puts the most recently minimized screen first in the strip.
        mw.MinimizeContainer.Children.Insert(0, tsc);
        // The screen's own flag records that it is minimized, and the toggle reads it on the next
        // click.
        SetUIElementWindowMinimizedState(uiELE, true);
    }

    #region Task Bar Control Methods

    /// <summary>
    /// Builds a new context menu on every right click, so its items match how many minimized
    /// entries exist at that moment.
    /// </summary>
    private void Btreporttitle_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        TaskBarControl tb = sender as TaskBarControl;
        if (tb != null)
        {
            System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
            contextMenu.Background = System.Windows.Media.Brushes.LightYellow;
            System.Windows.Controls.MenuItem cm = new System.Windows.Controls.MenuItem();
            cm.Name = "CloseAllWindows";
            cm.Header = "Close All Windows";
            cm.Click += DeleteMenuItem1_Click;
            // Tag carries the clicked taskbar entry through to the click handler.
            cm.Tag = tb;

            System.Windows.Controls.MenuItem dm = new System.Windows.Controls.MenuItem();
            dm.Name = "Close";
            dm.Header = "Close";
            dm.Click += DeleteMenuItem_Click;
            dm.Tag = tb;

            MainPanel mw = new MainWindowPanelHelper().GetMainWindow();

            // Close All Windows is offered only when the strip holds more than one entry; with a
            // single entry, only Close appears.
            if (sender != null && mw != null && mw.MinimizeContainer != null && mw.MinimizeContainer.Children.Count > 1)
            {
                contextMenu.Items.Add(cm);
            }

            contextMenu.Items.Add(dm);

            tb.ContextMenu = contextMenu;
        }
    }

    /// <summary>
    /// Clears every entry from the minimized strip; the screens those entries hold are not put back
    /// into LayoutRoot.
    /// </summary>
    void DeleteMenuItem1_Click(object sender, RoutedEventArgs e)
    {
        MainPanel mw = new MainWindowPanelHelper().GetMainWindow();
        if (sender != null && mw != null)
        {
            mw.MinimizeContainer.Children.Clear();
        }
    }

    void DeleteMenuItem_Click(object sender, RoutedEventArgs e)
    {
        System.Windows.Controls.MenuItem mi = sender as System.Windows.Controls.MenuItem;
        // Acts only when the menu item's Tag is a TaskBarControl, as set when the menu was built,
        // and removes just that one entry.
        if (mi != null && mi.Tag != null && mi.Tag is TaskBarControl)
        {
            MainPanel mw = new MainWindowPanelHelper().GetMainWindow();
            if (sender != null && mw != null)
            {
                mw.MinimizeContainer.Children.Remove(mi.Tag as TaskBarControl);
            }
        }
    }

    /// <summary>
    /// User control is valid 
    /// </summary>
    /// <param name="uiELE">User Control</param>
    /// <returns>IsValid</returns>
    private bool GetUIElementIsValid(UIElement uiELE)
    {
        // Recognizes six types, and any element matching one of them counts as a screen that can
        // be minimized and restored.
        bool UIE = false;
        if (uiELE is IReportPanel)
        {
            return true;
        }
        if (uiELE is ITransactionPanel)
        {
            return true;
        }
        if (uiELE is IMasterPanel)
        {
            return true;
        }
        if (uiELE is IToolsPanel)
        {
            return true;
        }
        if (uiELE is ITransactionPanelNew)
        {
            return true;
        }
        if (uiELE is FTransWinUserControl)
        {
            return true;
        }
        return UIE;
    }

    /// <summary>
    /// Get UI Element Window Minimized State
    /// </summary>
    /// <param name="uiELE">User Interface Element</param>
    /// <returns>State</returns>
    private bool GetUIElementWindowMinimizedState(UIElement uiELE)
    {
        bool windowState = false;

        // Types are tried in a fixed order and the first match supplies the flag, so an element
        // implementing several interfaces reports the flag of the earliest one; an unmatched
        // element reports not minimized.
        IReportPanel rpanel = uiELE as IReportPanel;
        if (rpanel != null)
        {
            windowState = rpanel.IsWindowMinimized;
        }
        else
        {
            ITransactionPanel tpanel = uiELE as ITransactionPanel;
            if (tpanel != null)
            {
                windowState = tpanel.IsWindowMinimized;
            }
            else
            {
                IMasterPanel mpanel = uiELE as IMasterPanel;
                if (mpanel != null)
                {
                    windowState = mpanel.IsWindowMinimized;
                }
                else
                {
                    IToolsPanel mtools = uiELE as IToolsPanel;
                    if (mtools != null)
                    {
                        windowState = mtools.IsWindowMinimized;
                    }
                    else
                    {
                        ITransactionPanelNew tpanelNew = uiELE as ITransactionPanelNew;
                        if (tpanelNew != null)
                        {
                            windowState = tpanelNew.IsWindowMinimized;
                        }
                        else
                        {
                            FTransWinUserControl ftransPanel = uiELE as FTransWinUserControl;
                            if (ftransPanel != null)
                            {
                                windowState = ftransPanel.IsWindowMinimized;
                            }
                        }
                    }
                }
            }
        }
        return windowState;
    }

    /// <summary>
    /// Set UI Element Window Minimized State
    /// </summary>
    /// <param name="uiELE">User Interface Element</param>
    /// <param name="value">value</param>
    /// <returns>State</returns>
    private bool SetUIElementWindowMinimizedState(UIElement uiELE, bool value)
    {
        // The returned value is false on every path. The method's effect is setting the flag on
        // the first matching type, checked in the same order as GetUIElementWindowMinimizedState.
        bool windowState = false;

        IReportPanel rpanel = uiELE as IReportPanel;
        if (rpanel != null)
        {
            rpanel.IsWindowMinimized = value;
            return windowState;
        }

        ITransactionPanel tpanel = uiELE as ITransactionPanel;
        if (tpanel != null)
        {
            tpanel.IsWindowMinimized = value;
            return windowState;
        }

        IMasterPanel mpanel = uiELE as IMasterPanel;
        if (mpanel != null)
        {
            mpanel.IsWindowMinimized = value;
            return windowState;
        }

        IToolsPanel mtools = uiELE as IToolsPanel;
        if (mtools != null)
        {
            mtools.IsWindowMinimized = value;
            return windowState;
        }

        ITransactionPanelNew tpanelNew = uiELE as ITransactionPanelNew;
        if (tpanelNew != null)
        {
            tpanelNew.IsWindowMinimized = value;
            return windowState;
        }

        FTransWinUserControl ftransPanel = uiELE as FTransWinUserControl;
        if (ftransPanel != null)
        {
            ftransPanel.IsWindowMinimized = value;
        }
        return windowState;
    }

    /// <summary>
    /// Toggles a screen: one not yet minimized moves to the strip, while a minimized one returns to
    /// LayoutRoot after the screen currently there is minimized.
    /// </summary>
    public void reportWithSMSWin_MinimizedClicked(object sender, System.EventArgs e)
    {
        MainPanel mw = new MainWindowPanelHelper().GetMainWindow();
        if (sender != null && mw != null)
        {
            // Senders that are not UIElements, or not one of the recognized panel types, are
            // ignored.
            UIElement uiELE = sender as UIElement;
            if (uiELE != null && GetUIElementIsValid(uiELE))
            {
                if (!GetUIElementWindowMinimizedState(uiELE))//If the window is not minimized
                {
                    MinimizeProcess(mw, uiELE);
                }
                else
                {
                    // The current occupant of LayoutRoot is minimized first (unless refreshClicked
                    // is set); then the sender is removed from the strip and added back.
                    MinimizeTheCurrentWindow(mw);
                    mw.MinimizeContainer.Children.Remove(uiELE);
                    // AddScreenUIToContentPanel runs MinimizeTheCurrentWindow again, and by then
                    // refreshClicked has already been reset to false.
                    AddScreenUIToContentPanel(uiELE);
                    SetShortcuts(mw, uiELE);
                    // Clearing the flag last means the next minimize click on this screen takes
                    // the minimize branch.
                    SetUIElementWindowMinimizedState(uiELE, false);
                    uiELE = null;
                }
            }
        }
    }

    /// <summary>
    /// Despite its name, this method only collapses dgDashboard. A null mw is replaced by a fresh
    /// lookup, and nothing happens if no main panel is found.
    /// </summary>
    private void SetShortcuts(MainPanel? mw, UIElement uiELE)
    {
        if (mw == null)
            mw = new MainWindowPanelHelper().GetMainWindow();
        if (mw != null)
        {
            mw.dgDashboard.Visibility = Visibility.Collapsed;
        }
    }
    #endregion
}
