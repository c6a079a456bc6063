/*
 * Hosts one report inside a docked panel: it shows a title bar and action buttons, and forwards
 * each button click or keyboard shortcut to the IReportWithSMS it was given. Once the control has
 * loaded, it hands its progress bar, progress text, cancel button and quick-access grid to the
 * IReportWithPrograssbar host. That host can then drive progress and cancellation while a report
 * runs. The previous and next buttons move between visible sibling menu items that share the
 * current item's parent, read from the LandevelMenuItemData held in Tag. The refresh, clear, close
 * and minimize paths toggle shared LoginUserSession flags and call WindowClosingHelper to reload
 * or close screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Rules;
using DevExpress.Xpf.Docking;
using FI_SessionLib.Constants;
using DevExpress.Xpf.Controls;
using System.Xml.Linq;
using System.Windows.Markup;
using DevExpress.Xpf.Docking.VisualElements;
using BranoVo.Helpers;
using DevExpress.Xpf.Printing.Native;
using TellaDex.Helpers;
using DevExpress.Data.Filtering;
using FI_MessageLib.Helper;
using System.Data;
using System.Windows.Interop;



namespace BranoVo
{
    /// <summary>
    /// Interaction logic for ReportWithSMSWindowUC.xaml
    /// </summary>
    public partial class ReportWithSMSWindowUC : UserControl, IReportPanel, IDisposable
    {
        /// <summary>
        /// Target of every report action; each handler checks it for null first, so a control built
        /// without a report ignores clicks and shortcuts.
        /// </summary>
        private IReportWithSMS iReport = null;
        public event EventHandler MinimizedClicked;
        /// <summary>
        /// Optional progress host; when it is null, Loaded skips all wiring and the minimize, close
        /// and cancel paths skip cancelling.
        /// </summary>
        IReportWithPrograssbar _ireportWithPB;
        /// <summary>
        /// Set when a Ctrl key goes down and cleared on the next key-up handled while it is set, so
        /// Ctrl shortcuts fire on release of the second key.
        /// </summary>
        private bool IsCtrlKeyDown = false;
        /// <summary>
        /// Menu item id of this screen; used to reload it on refresh or clear and to build the next
        /// button's context menu.
        /// </summary>
        private int _menuItemId = 0;
        /// <summary>
        /// Passed as it stands to the help window; nothing in this class assigns it.
        /// </summary>
        public string query;
        /// <summary>
        /// One helper instance serves both the context menu and the sibling lookups done on
        /// mouse-enter.
        /// </summary>
        private MenuListHelper _mlh = new MenuListHelper();
        public ReportWithSMSWindowUC(string title,int menuItemId, IReportWithSMS report, IReportWithPrograssbar ireportWithPB)
        {

            InitializeComponent();
            _menuItemId = menuItemId;
            TitleLabel.Text = title;
            iReport = report;
            _ireportWithPB = ireportWithPB;
            // Clears the session refresh flag on every construction; the config button sets it and
            // does not reset it itself.
            LoginUserSession.refreshClicked = false;
            // Shortcuts are split across KeyDown and KeyUp: Ctrl only arms the flag on the way
            // down, and the combined action runs when the second key is released.
            this.KeyDown += ReportWindow_KeyDown;
            this.KeyUp += ReportWindow_KeyUp;
            this.btnPrevious.MouseEnter += btnPrevious_MouseEnter;
            this.btnNext.MouseEnter += btnNext_MouseEnter;
            this.Loaded += ReportWithSMSWindowUC_Loaded;
            // Only the cancel button gets its glyph here; the previous and next buttons are styled
            // later, and only when a progress host exists.
            System.Windows.Media.ImageSource imageSourceCancelToken = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("DevAV/Actions/Delete_16x16.png");
            this.btnCancelToken.Glyph = imageSourceCancelToken;
            // The context menu on the next button comes from the menu list for this screen's item
            // id, so right-clicking next offers the menu list.
            btnNext.ContextMenu = _mlh.GetMenuListContextMenu(_menuItemId);
        }

        /// <summary>
        /// Waits for Loaded so the named XAML elements are in the tree before they are handed to
        /// the progress host.
        /// </summary>
        private void ReportWithSMSWindowUC_Loaded(object sender, RoutedEventArgs e)
        {
            // Assing Progress & prev,next controls
            if (_ireportWithPB != null)
            {
                // Both buttons get the same custom template, so they look the same apart from the
                // icon and tooltip.
                AssignPrevBtnProperty();
                AssignNextBtnProperty();
                // After these assignments the host, not this control, updates the progress bar and
                // text and owns the cancel button.
                _ireportWithPB.ProgressBarCtrl = this.pbprogressBar;
                _ireportWithPB.ProgressBarTextCtrl = this.pbprogressText;
                _ireportWithPB.CancelTokenBtnCtrl = this.btnCancelToken;
                _ireportWithPB.AddQuickAccessPanelChildren(this.gdquickaccess);
            }
        }

        /// <summary>
        /// Prev Button Property
        /// </summary>
        void AssignPrevBtnProperty()
        {
            // Loads the 16x16 colored Backward icon; the template then draws it at 21x31 inside a
            // button capped at 26x36.
            System.Windows.Media.ImageSource icon = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Backward",DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.Colored);
            this.btnPrevious.Margin = new Thickness(0);
            this.btnPrevious.Padding = new Thickness(1);
            this.btnPrevious.BorderThickness =new Thickness(0);
            // Removing the focus visual, border and margin leaves the template's border as the
            // only visual cue, shown on hover.
            this.btnPrevious.FocusVisualStyle = null;
            this.btnPrevious.ToolTip = "Previous";
            this.btnPrevious.MaxHeight = 26;
            this.btnPrevious.MaxWidth = 36;
            this.btnPrevious.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.btnPrevious.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            // Replaces the whole button template, so the default button chrome no longer applies
            // to this button.
            this.btnPrevious.Template = GetVSPanelWindowsDesktopIconTemplate(icon, 21, 31);
        }

        /// <summary>
        /// Next Button Property
        /// </summary>
        void AssignNextBtnProperty()
        {
            // Same styling as the previous button, with the Forward icon and a "Next" tooltip; the
            // mouse-enter handler may later replace that tooltip with a sibling's name.
            System.Windows.Media.ImageSource icon = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Forward", DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.Colored);
            this.btnNext.Margin = new Thickness(0);
            this.btnNext.Padding = new Thickness(1);
            this.btnNext.BorderThickness = new Thickness(0);
            this.btnNext.FocusVisualStyle = null;
            this.btnNext.ToolTip = "Next";
            this.btnNext.MaxHeight = 26;
            this.btnNext.MaxWidth = 36;
            this.btnNext.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.btnNext.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            this.btnNext.Template = GetVSPanelWindowsDesktopIconTemplate(icon, 21, 31);
        }

        /// <summary>
        /// Get Control Template
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        ControlTemplate GetVSPanelWindowsDesktopIconTemplate(
    ImageSource icon, double height, double width)
        {
            // --- Border with rounded corners ---
            var borderFactory = new FrameworkElementFactory(typeof(Border));
            // The setters below use TargetName "IconBorder", so renaming this border without
            // renaming them would break the hover trigger when the template is applied.
            borderFactory.Name = "IconBorder"; // Named for trigger reference
            // A transparent background and border keep the button invisible apart from its icon
            // until the mouse is over it.
            borderFactory.SetValue(Border.CornerRadiusProperty, new CornerRadius(4));
            borderFactory.SetValue(Border.PaddingProperty, new Thickness(0));
            borderFactory.SetValue(Border.BackgroundProperty, Brushes.Transparent);
            borderFactory.SetValue(Border.BorderBrushProperty, Brushes.Transparent);

            // --- Icon Image ---
            var imageFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            imageFactory.SetValue(System.Windows.Controls.Image.SourceProperty, icon);
            // Width and height are given in the order (height, width) by the callers, so passing
            // 21, 31 gives an image 31 wide and 21 high.
            imageFactory.SetValue(FrameworkElement.WidthProperty, width);
            imageFactory.SetValue(FrameworkElement.HeightProperty, height);
            imageFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0));

            // Add image to border
            borderFactory.AppendChild(imageFactory);

            // --- ControlTemplate for Button ---
            var template = new ControlTemplate(typeof(System.Windows.Controls.Button))
            {
                VisualTree = borderFactory
            };

            // IsMouseOver trigger
            Trigger mouseOverTrigger = new Trigger
            {
                Property = Button.IsMouseOverProperty,
                Value = true
            };
            // On hover the named border gets a Bisque fill and a light blue (180, 210, 255)
            // outline; both revert when IsMouseOver turns false.
            mouseOverTrigger.Setters.Add(
                new Setter(Border.BackgroundProperty, new SolidColorBrush(Colors.Bisque), "IconBorder"));
            mouseOverTrigger.Setters.Add(
                new Setter(Border.BorderBrushProperty, new SolidColorBrush(Color.FromRgb(180, 210, 255)), "IconBorder"));

            // A property trigger like this needs no event handler; WPF applies and removes the
            // setters as the button's IsMouseOver changes.
            template.Triggers.Add(mouseOverTrigger);

            return template;
        }

        /// <summary>
        /// Short cut keys input events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs only when Ctrl was seen going down. For example, pressing Ctrl then P: Ctrl's
            // KeyDown sets the flag, P's KeyDown matches none of the KeyDown branches, and P's
            // KeyUp prints and clears the flag.
            if (IsCtrlKeyDown == true)
            {
                // Each shortcut first checks that its button is visible, so a feature hidden on
                // this screen cannot be reached from the keyboard either.
                if (e.Key == Key.P)
                {
                    if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                        btnPrint_Click(null, null);
                }
                else if (e.Key == Key.D)
                {
                    if (btnPrintDesign.Visibility == System.Windows.Visibility.Visible)
                        btnPrintDesign_Click(null, null);
                }
                else if (e.Key == Key.F5)
                {
                    if (btnClear.Visibility == System.Windows.Visibility.Visible)
                        btnClear_Click(null, null);
                }
                else if (e.Key == Key.G)
                {
                    if (btnConfig.Visibility == System.Windows.Visibility.Visible)
                        btnConfig_Click(null, null);
                }
                else if (e.Key == Key.E)
                {
                    if (btnEmail.Visibility == System.Windows.Visibility.Visible)
                        btnEmail_Click(null, null);
                }
                else if (e.Key == Key.X)
                {
                    if (btnExport.Visibility == System.Windows.Visibility.Visible)
                        btnExport_Click(null, null);
                }
                else if (e.Key == Key.S)
                {
                    // Ctrl+S sends the SMS, Ctrl+M the bulk email, Ctrl+W WhatsApp, and Ctrl+Q
                    // runs the advanced print, each only while its button is visible.
                    if (btnSMS.Visibility == System.Windows.Visibility.Visible)
                        btnSMS_Click(null, null);
                }
                else if (e.Key == Key.M)
                {
                    if (btnBulkEmail.Visibility == System.Windows.Visibility.Visible)
                        btnBulkEmail_Click(null, null);
                }
                else if (e.Key == Key.W)
                {
                    if (btnWhatsapp.Visibility == System.Windows.Visibility.Visible)
                        btnWhatsapp_Click(null, null);
                }
                else if (e.Key == Key.Q)
                {
                    if (btnAdvPrint.Visibility == System.Windows.Visibility.Visible)
                        btnAdvPrint_Click(null, null);
                }
                else if (e.Key == Key.B)
                {
                    // Ctrl+B best-fits the grid columns when the checkbox is shown; the handler
                    // calls the report directly and does not read or toggle the checkbox state.
                    if (chbxbestfit.Visibility == System.Windows.Visibility.Visible)
                        chbxbestfit_Click(null, null);
                }
                else if (e.Key == Key.F1)
                {
                    // Ctrl+F1 opens help on key-up; the KeyDown handler skips F1 while Ctrl is
                    // held, so the report view is not also triggered.
                    if (btnHelp.Visibility == System.Windows.Visibility.Visible)
                        btnHelp_Click(null, null);
                }
                else if (e.Key == Key.I)
                {
                    btnMin_Click(null, null);
                }
                else if (e.Key == Key.U)
                {
                    // Ctrl+U copies the report's query text to the clipboard.
                    if (iReport != null)
                        iReport.CopyQueryToClipboard();
                }
                // Reached for any key released while the flag is set, including the Ctrl key
                // itself, so letting go of Ctrl first disarms the shortcut.
                IsCtrlKeyDown = false;

            }
        }

        /// <summary>
        /// Short cut Keys input events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Either Ctrl key arms the flag; the other branches run only for keys pressed without
            // it.
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
            else if (e.Key == Key.F1 && IsCtrlKeyDown == false)
            {
                if (iReport != null)
                {
                    // Plain F1 runs the report view, while Ctrl+F1 opens help on key-up.
                    iReport.ViewReport(); 
                }
            }
            else if (e.Key == Key.F2 && IsCtrlKeyDown == false)// meaning F2 only
            {
                // Plain F2 is a print shortcut that needs no Ctrl and fires on key-down.
                if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                    btnPrint_Click(null, null);
            }
            else if (e.Key == Key.Escape && LoginUserSession._WindowFullScreenOn == false)//close the current report
            {
                // Print-button visibility gates the close prompt, so Escape does nothing on
                // screens where that button is hidden.
                if (btnPrint.Visibility == System.Windows.Visibility.Visible)
                {
                    var messageResult = new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Question, "Do You want to Close this Window", "Yes", "No");
                    if (messageResult == true)
                    {
                        // Closing only happens after the user confirms with "Yes".
                        btnClose_Click(null, null);
                    }
                }
            }
        }
   
        /// <summary>
        /// Title of the Window
        /// </summary>
        public System.Windows.Controls.TextBlock TitleLabel
        {
            // Exposes the XAML title block; the constructor writes the window title through it.
            get { return this.lbTitle; }
            set { lbTitle = value; }
        }

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        public bool IsWindowMinimized { get; set; }

        /// <summary>
        /// Window COntent Panel
        /// </summary>
        public Panel ContentPanel
        {
            get { return this.contentPanel; }
            // The setter casts to Grid, so it accepts a Grid or null; any other Panel throws
            // InvalidCastException.
            set { contentPanel = (Grid)value; }
        }

        #region "Button Events"

        /// <summary>
        /// Report Options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            // Report Options
            if (iReport != null)
            {
                // Each button handler below only forwards to the matching IReportWithSMS method
                // when a report is present.
                iReport.ReportOptions();
            }
        }

        /// <summary>
        /// Print
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Print Report
            if (iReport != null)
            {
                // Also reached by plain F2 and by Ctrl+P, with null sender and args.
                iReport.PrintReport();
            }
        }

        /// <summary>
        /// Adv Prints
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvPrint_Click(object sender, RoutedEventArgs e)
        {
            // Advanced Print Report
            if (iReport != null)
            {
                iReport.AdvPrintReport();
            }
        }

        /// <summary>
        /// Export
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Export Report
            if (iReport != null)
            {
                iReport.ExportReport();
            }
        }

        /// <summary>
        /// Refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // Reloads this screen's content through WindowClosingHelper first, and only then
                // asks the report to refresh.
                RefreshProcess();
                iReport.RefreshReport();
            }
        }

        public void RefreshProcess()
        {
            // The flag is true only while AssignScreenToContentPanel runs, so code reading it can
            // tell a refresh-driven reload from a normal open.
            LoginUserSession.refreshClicked = true;
            WindowClosingHelper wn = new WindowClosingHelper();
            // Uses this screen's own menu item id, so the screen reloads itself rather than
            // opening another one.
            wn.AssignScreenToContentPanel(_menuItemId);
            LoginUserSession.refreshClicked = false;
        }

        /// <summary>
        /// Configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {
            // Save config settings
            if (iReport != null)
            {
                // Marks a refresh before saving settings; unlike RefreshProcess, this path leaves
                // the flag set.
                LoginUserSession.refreshClicked = true;
                iReport.SaveConfigSettings();
            }
        }

        /// <summary>
        /// Minimize button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Event Execute only if form fullscreen off
            if (MinimizedClicked != null && LoginUserSession._WindowFullScreenOn == false)
            {
                // Cancel Report Token
                if (_ireportWithPB != null)
                {
                    // Cancels any running report work before the minimize event fires, so
                    // background work does not continue on a hidden window.
                    _ireportWithPB.CancelToken();
                }
                // Call Minimize event
                MinimizedClicked(this, e);
            }
        }

        /// <summary>
        /// Help button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // The menu item in Tag identifies which help entry ShortCutsKeysHelper opens;
            // ShortCutKeys.Help is passed as its integer value.
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                   // Tag must hold a LandevelMenuItemData, or help does nothing. query is passed
                   // as it stands and may be null.
                   new ShortCutsKeysHelper().WindowHelper(fmData, Convert.ToInt32(ShortCutKeys.Help),query);
                }
            }
        }

        /// <summary>
        /// Closing the current window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>  
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Event Execute only if form fullscreen off
            if (LoginUserSession._WindowFullScreenOn == false)
            {
                // Disposing the ojbect ContentPanel
                DisposeObject();
                // DisposeObject has already removed this control from its parent, so the closing
                // helper runs after removal.
                using (var wn = new WindowClosingHelper())
                {
                    // Passes the MinimizedClicked handlers and the click args on to WindowClose;
                    // when the close comes from Escape, the args are null.
                    new WindowClosingHelper().WindowClose(this.MinimizedClicked, e);
                }
            }
            // Cancel Report Token
            if (_ireportWithPB != null)
            {
                // Runs whether or not the window actually closed.
                _ireportWithPB.CancelToken();
            }
        }

        /// <summary>
        /// Disposing the object ContentPanel
        /// </summary>
        private void DisposeObject()
        {
            // Clears the content grid reference before the control leaves the tree.
            this.ContentPanel = null;
            ((System.Windows.Controls.Panel)this.Parent).Children.Remove(this);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Clear
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // Same order as refresh: reload the screen with the refresh flag raised, then let
                // the report clear itself.
                RefreshProcess();
                iReport.ClearReport();
            }
        }

        /// <summary>
        /// Design Print
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintDesign_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                iReport.PrintDesign();
            }
        }

        /// <summary>
        /// Email with file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEmail_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // Emails with a null argument, which leaves the choice of recipient or attachment
                // to the report.
                iReport.EmailReport(null);
            }
        }

        /// <summary>
        /// Send SMS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSMS_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                iReport.SMSReport();
            }
        }
        /// <summary>
        /// Reached from the bulk email button or Ctrl+M; forwards only when a report is present.
        /// </summary>
        private void btnBulkEmail_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                iReport.BulkEmailReport();
            }
        }
        #endregion

        /// <summary>
        /// Sets the tooltip to the next sibling's name. For example, with three siblings and the
        /// current item at index 1, k becomes 2 and the tooltip shows the third item's name.
        /// </summary>
        private void btnNext_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                    // This lookup uses GetFMDataListByParentID and does not filter hidden items,
                    // while the click path uses another helper and skips hidden items, so the
                    // tooltip and the target can differ.
                    List<LandevelMenuItemData> lfmData = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (lfmData != null && lfmData.Count > 0)
                    {
                        int k = lfmData.IndexOf(fmData) + 0;
                        // At the last index or when the item is not found (IndexOf gives -1), the
                        // tooltip keeps its current text and the button stays enabled.
                        if (k >= 0 && k < (lfmData.Count - 1))
                        {
                            k++;
                            LandevelMenuItemData fmData2 = lfmData[k];
                            if (fmData2 != null && fmData2.MenuItemId > 0)
                            {
                                (sender as Button).ToolTip = fmData2.MenuItemName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the next-button hover, but disables the button when there is no usable previous
        /// sibling.
        /// </summary>
        private void btnPrevious_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                    List<LandevelMenuItemData> lfmData = _mlh.GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (lfmData != null && lfmData.Count > 0)
                    {
                        int k = lfmData.IndexOf(fmData) - 0;
                        // At index 0 there is no previous item, and the not-found case (-1) also
                        // fails, so both disable the button.
                        if (k > 0)
                        {
                            k--;
                            LandevelMenuItemData fmData2 = lfmData[k];
                            if (fmData2 != null && fmData2.MenuItemId > 0)
                            {
                                (sender as Button).ToolTip = fmData2.MenuItemName;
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
        /// Does nothing unless Tag holds a LandevelMenuItemData and a previous visible sibling with
        /// a positive MenuItemId exists.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                    // GetPreviousWindowData returns a fresh object rather than null when nothing
                    // is found, so MenuItemId can be read here without a null check.
                    LandevelMenuItemData fmd = GetPreviousWindowData(fmData);
                    if (fmd.MenuItemId > 0)
                    {
                        GetNextWindow(fmd);
                    }
                }
            }
        }

        private LandevelMenuItemData GetPreviousWindowData(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<LandevelMenuItemData> lfmData =  _mlh.GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());
                if (lfmData != null && lfmData.Count > 0)
                {
                    // Only items with MenuItemHide equal to 0 count, so hidden siblings are
                    // skipped when stepping back.
                    lfmData = lfmData.Where(x => x.MenuItemHide == 0).ToList();
                    int k = lfmData.IndexOf(fmData) - 0;
                    // For example, with the current item at filtered index 2, this returns index
                    // 1. Index 0, or an item missing from the filtered list (-1), falls through to
                    // the empty result.
                    if (lfmData.Count > (k - 1) && (k - 1) >= 0)
                    {
                        return lfmData[k - 1];
                    }
                }
            }
            return new LandevelMenuItemData();
        }

        /// <summary>
        /// Opens the next visible sibling through the same GetNextWindow path the previous button
        /// uses.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (this.Tag != null)
            {
                LandevelMenuItemData fmData = this.Tag as LandevelMenuItemData;
                if (fmData != null)
                {
                    LandevelMenuItemData fmd = GetNextWindowFmData(fmData);
                    if (fmd.MenuItemId > 0)
                    {
                        GetNextWindow(fmd);
                    }
                }
            }
        }

        private LandevelMenuItemData GetNextWindowFmData(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                List<LandevelMenuItemData> lfmData =  _mlh.GetLandevelMenuItemDataListByGivenParentId(fmData.MenuItemParentId.ToString());
                if (lfmData != null && lfmData.Count > 0)
                {
                    lfmData = lfmData.Where(x => x.MenuItemHide == 0).ToList();
                    // If the current item is missing from the filtered list, IndexOf gives -1 and
                    // k + 1 is 0, so the first visible sibling is returned.
                    int k = lfmData.IndexOf(fmData) + 0;
                    // For example, with 4 visible items and the current item at index 3, Count 4
                    // is not greater than 4, so the empty item is returned and nothing opens.
                    if ( lfmData.Count > (k + 1))
                    {
                        return lfmData[k + 1];
                    }
                }
            }
            return new LandevelMenuItemData();
        }

        /// <summary>
        /// Despite the name, this opens whichever menu item it is given; both the previous and next
        /// clicks use it.
        /// </summary>
        private void GetNextWindow(LandevelMenuItemData fmData)
        {
            if (fmData != null)
            {
                var windowClosingHelper = new WindowClosingHelper();
                // Loads the chosen menu item's screen into the content panel through the same
                // helper that RefreshProcess uses.
                windowClosingHelper.AssignScreenToContentPanel(fmData.MenuItemId);
            }
        }

        private void chbxbestfit_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // Reached from the best-fit checkbox or Ctrl+B.
                iReport.BestFitGridColumns();
            }
        }

        // Cancel Token
        private void btnCancelToken_Click(object sender, RoutedEventArgs e)
        {
            if (_ireportWithPB != null)
            {
                // Hands cancellation to the progress host; without a host the button has no
                // effect.
                _ireportWithPB.CancelToken();
            }
        }

        /// <summary>
        /// Send Whatsapp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWhatsapp_Click(object sender, RoutedEventArgs e)
        {
            if (iReport != null)
            {
                // Reached from the WhatsApp button or Ctrl+W, which only fires while that button
                // is visible.
                iReport.WhatsAppReport();
            }
        }

    }
}
