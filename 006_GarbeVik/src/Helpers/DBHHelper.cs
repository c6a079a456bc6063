/*
 * Builds the main window's dashboard and the favourites flyout from menu-item data.
 * GetDashboardPanel must run first: it stores the MainPanel, creates the dashboard control, wires
 * its events and fills it. LoadingQuickMenu and LoadingDashboard turn a quick-menu list into a
 * scrollable set of icon buttons grouped by menu type, then add one extra section for each block
 * read from the database. Every icon button and favourite button goes to Btn_Click, which uses the
 * button's Tag to find the session menu item and open its page. The favourites star also depends
 * on the stored MainPanel, so SetFavouritesByUserWise has to be called after GetDashboardPanel.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Flyout;
using TeltaZa.ControlFactory;
using FI_DashboardLib.Views;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using BranoVo;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FontAwesome.WPF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class DBHHelper
    {
        /// <summary>
        /// Dashboard control created by GetDashboardPanel; a null value makes every loading and
        /// event method do nothing.
        /// </summary>
        global::FI_DashboardLib.Views.DashboardDesignUC uc;
        /// <summary>
        /// Main panel given to GetDashboardPanel; it hosts the dashboard and favourites controls
        /// and is passed to MenuHelper when a page opens.
        /// </summary>
        MainPanel _mwp = null;
        /// <summary>
        /// Resolves the icon image and optional scale transform for each menu item.
        /// </summary>
        MenuListHelper mih;
        /// <summary>
        /// Favourites flyout, created only when SetFavouritesByUserWise gets a non-empty list;
        /// Btn_Click closes it before opening a page.
        /// </summary>
        CustomFlyoutControl favouriteflyout = null;


        public DBHHelper()
        {
            mih = new MenuListHelper();
        }

        /// <summary>
        /// Each call builds a new dashboard control and replaces the stored one. The handlers
        /// capture the lists passed here, so later refresh and reload runs use those same list
        /// instances and not fresh copies.
        /// </summary>
        public void GetDashboardPanel(MainPanel mwp, List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            _mwp = mwp;
            uc = new global::FI_DashboardLib.Views.DashboardDesignUC();
            uc.btnRefresh.Click += (s, e) => BtnDashboardRefresh_Click(s, e, quickMenuList, UserShortcutslist);
            uc.chbxLoadDashboard.Checked += (s, e) => ChbxLoadDashboard_Checked(s, e, quickMenuList, UserShortcutslist);
            uc.chbxLoadDashboard.Unchecked += ChbxLoadDashboard_Unchecked;
            uc.comboBranches.PopupClosed += (s, e) => ComboBranches_PopupClosed(s, e, quickMenuList);
            // Loads content before the control goes into the visual tree. The checkbox handler
            // performs the full load later.
            LoadingQuickMenu(quickMenuList, UserShortcutslist);
            mwp.landevelDashboard.Children.Add(uc);
        }


        /// <summary>
        /// Fills the dashboard without calling PrepareDashboard. It passes true to
        /// SetQuickMenuOnDashboard, where LoadingDashboard passes false.
        /// </summary>
        private void LoadingQuickMenu(List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            if (uc != null)
            {
                // Clearing first stops sections from a previous load from piling up under the new
                // ones.
                uc.ClearFlowcontrol();

                if (quickMenuList != null && quickMenuList.Count > 0)
                {
                    var dataFlowList = GetUserQuickMenuDataOnDashboard(quickMenuList, UserShortcutslist);
                    if (dataFlowList != null)
                    {
                        uc.SetQuickMenuOnDashboard(dataFlowList, "Quick Menu", true);
                    }
                }

                // Database blocks are added even when the quick-menu list is empty, so a user with
                // no quick menu can still see block sections.
                PrepareDashBoardBlocks(UserShortcutslist);


            }
        }

        /// <summary>
        /// Only hides the header. The loaded sections stay in place.
        /// </summary>
        private void ChbxLoadDashboard_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            uc.spHeader.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ChbxLoadDashboard_Checked(object sender, System.Windows.RoutedEventArgs e, List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            // Each check shows the header and rebuilds all dashboard content.
            uc.spHeader.Visibility = System.Windows.Visibility.Visible;
            LoadingDashboard(quickMenuList, UserShortcutslist);
        }

        private void ComboBranches_PopupClosed(object sender, ClosePopupEventArgs e, List<LandevelMenuItemData> quickMenuList)
        {
            // Applies the branch choice only when the popup closes in Normal mode. Other close
            // modes, such as Cancel, leave the dashboard as it was.
            if (e.CloseMode == PopupCloseMode.Normal)
            {
                if (uc != null)
                {
                    uc.BranchesComboBoxOkClickProcess(sender, e);
                }
            }
        }
        private void BtnDashboardRefresh_Click(object sender, System.Windows.RoutedEventArgs e, List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            if (uc != null)
            {
                uc.ClearHeaderFields();
                uc.list = new List<global::FI_DashboardLib.Constants.DashBoardConfigData>();
                // Reloads the dashboard configuration for the logged-in user's id before
                // rebuilding, so PrepareDashboard sees current settings.
                uc.list = new global::FI_DashboardLib.Helpers.DashboardHelper().GetDBCData(CalroVio.Enums.LoginUserSessionForDataLib._userId);
                LoadingDashboard(quickMenuList, UserShortcutslist);
            }


        }



        /// <summary>
        /// Full load: it clears the content, adds the quick-menu section and the block sections,
        /// then calls PrepareDashboard. PrepareDashboard runs last, after all quick-menu content
        /// has been placed.
        /// </summary>
        public void LoadingDashboard(List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            if (uc != null)
            {
                uc.ClearFlowcontrol();

                if (quickMenuList != null && quickMenuList.Count > 0)
                {
                    var dataFlowList = GetUserQuickMenuDataOnDashboard(quickMenuList, UserShortcutslist);
                    if (dataFlowList != null)
                    {
                        uc.SetQuickMenuOnDashboard(dataFlowList, "Quick Menu", false);
                    }
                }

                PrepareDashBoardBlocks(UserShortcutslist);
                uc.PrepareDashboard();
            }
        }

        /// <summary>
        /// Adds one titled section for each distinct block name in LandevelDBBlocks. For each block
        /// it reads the menu ids from LandevelDBBlockMenu and resolves them against the session
        /// menu list. A null or empty table, or a block whose ids match no session item, adds
        /// nothing.
        /// </summary>
        private void PrepareDashBoardBlocks(List<FavioriteData> UserShortcutslist)
        {
            string qry = "Select distinct BlockName from dbo.LandevelDBBlocks";
            // A new result helper is made for each query. Each block therefore needs one extra
            // database round trip after this first query.
            var dtb = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

            if (dtb != null && dtb.Rows.Count > 0)
            {
                for (int i = 0; i < dtb.Rows.Count; i++)
                {

                    string blockName = dtb.Rows[i]["BlockName"].ToString();
                    // Doubling single quotes keeps a block name that contains an apostrophe inside
                    // the SQL string literal. For example, O'Brien becomes 'O''Brien'.
                    string menuquery = "Select distinct MenuItemId from dbo.LandevelDBBlockMenu Where BlockName = '" + blockName.Replace("'", "''") + "'";
                    var menudt = new GetDataBaseResultHelper().GetDataTableByQuery(menuquery);

                    if (menudt != null && menudt.Rows.Count > 0)
                    {
                        List<LandevelMenuItemData> quickMenuList = new List<LandevelMenuItemData>();
                        for (int j = 0; j < menudt.Rows.Count; j++)
                        {
                            // Ids are compared as strings, so the database column type does not
                            // have to match the type of MenuItemId. Ids with no session item are
                            // skipped silently. When there is more than one match, only the first
                            // is used.
                            var filterlist = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(menudt.Rows[j]["MenuItemId"].ToString())).ToList();
                            if (filterlist != null && filterlist.Count > 0)
                            {
                                quickMenuList.Add(filterlist[0]);
                            }
                        }

                        if (quickMenuList != null && quickMenuList.Count > 0)
                        {
                            var dataFlowList = GetUserQuickMenuDataOnDashboard(quickMenuList, UserShortcutslist);
                            if (dataFlowList != null)
                            {
                                // The block name from the database becomes the section title, in
                                // place of the fixed "Quick Menu" caption.
                                uc.SetQuickMenuOnDashboard(dataFlowList, blockName, false);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns a 24×24 grid holding a 20×20 icon, or null when no image is found for the item.
        /// The count is passed on to the image lookup and affects which image is returned.
        /// </summary>
        public UIElement CreateOverlayIcon(LandevelMenuItemData fmdata, int menuItemTypeId, int menuCount)
        {

            ImageSource ims = mih.GetImageSourceByMenu(fmdata, menuItemTypeId, menuCount, out ScaleTransform scaleTransform);
            if (ims != null)
            {
                // Container
                Grid container = new Grid
                {
                    Width = 24,
                    Height = 24
                };

                // Badge Icon
                Image iconImage = new Image
                {
                    Source = ims,
                    Stretch = Stretch.Uniform,
                    Width = 20,
                    Height = 20
                };

                if (scaleTransform != null)
                {
                    iconImage.RenderTransform = scaleTransform;
                    // The origin (0.5, 0.5) scales the icon around its centre, so it stays centred
                    // in the grid when shrunk or enlarged.
                    iconImage.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                }

                container.Children.Add(iconImage);
                return container;
            }

            return null;
        }

        /// <summary>
        /// Builds one rounded, coloured tile area of icon buttons, or returns null for a null or
        /// empty sequence. The count parameter is a copy: increments made here do not reach the
        /// caller. GetUserQuickMenuDataOnDashboard advances its own counter by the group size to
        /// keep numbering continuous.
        /// </summary>
        private UIElement CreateMenuSection(
        string title,
        IEnumerable<LandevelMenuItemData> items,
        System.Windows.Media.Brush background, List<FavioriteData> UserShortcutslist, int menuincreament)
        {
            // Count() runs the deferred Where query once here, and foreach runs it again below.
            if (items != null && items.Count() > 0)
            {
                var panel = new StackPanel();

                // Icons Wrap Panel
                var wrap = new WrapPanel { Orientation = Orientation.Horizontal };
                foreach (var item in items)
                {
                    // Numbering starts at one more than the value passed in. With an offset of 3
                    // and two items, the images are requested with 4 and 5.
                    menuincreament = menuincreament + 1;
                    ImageSource imageSource = mih.GetImageSourceByMenu(item, item.MenuItemTypeId, menuincreament, out ScaleTransform scaleTransform);


                    // Falls back to the menu name when the caption is null or empty.
                    string caption = string.IsNullOrEmpty(item.MenuItemCaption) ? item.MenuItemName : item.MenuItemCaption;

                    if (UserShortcutslist != null)
                    {
                        var filterlist = UserShortcutslist.Where(x => x.MenuItemId.Equals(item.MenuItemId)).ToList();
                        if (filterlist != null && filterlist.Count > 0)
                        {
                            // A matching favourite puts its shortcut key before the caption. For
                            // example, key "F5" and caption "Sales" give "F5 Sales", used for both
                            // the label and the tooltip.
                            caption = filterlist[0].ShortcutKey + " " + caption;
                        }
                    }



                    var btn = new System.Windows.Controls.Button
                    {
                        Width = 100,
                        Height = 110,
                        Margin = new System.Windows.Thickness(5),
                        BorderThickness = new System.Windows.Thickness(0), // Windows 10 flat
                        FocusVisualStyle = null,
                        Tag = item.MenuItemId,
                        Template = GetWindowsDesktopIconTemplate(imageSource, caption, item),
                        ToolTip = caption  // Tooltip with caption
                    };

                    // A button of this type is handled by the second branch of Btn_Click.
                    btn.Click += Btn_Click;

                    wrap.Children.Add(btn);
                }

                // Wrap in background border
                var bg = new System.Windows.Controls.Border
                {

                    Background = background,
                    CornerRadius = new System.Windows.CornerRadius(5),
                    Child = wrap
                };

                panel.Children.Add(bg);
                return panel;
            }
            return null;

        }

        /// <summary>
        /// Builds the quick-menu content as Transactions, Reports, Masters and then Tools sections.
        /// Empty groups add no section. Returns null for a null or empty list. An item whose type
        /// id is 3 or less and matches none of the three named types appears in no section.
        /// </summary>
        private ScrollViewer GetUserQuickMenuDataOnDashboard(List<LandevelMenuItemData> quickMenuList, List<FavioriteData> UserShortcutslist)
        {
            if (quickMenuList == null || quickMenuList.Count == 0)
                return null;
            // Running offset used for image numbering across sections. With 3 transactions and 2
            // reports, transaction icons get 1–3, report icons 4–5, and masters start at 6.
            int menuincreament = 0;
            // Root StackPanel for scrollable content
            var mainPanel = new StackPanel();

            // Group quickMenuList by MenuItemTypeId
            var groupedMenus = quickMenuList.ToList().Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Transactions);
            var transactionsMenu = CreateMenuSection("Transactions", groupedMenus, new SolidColorBrush(System.Windows.Media.Color.FromRgb(236, 248, 240)), UserShortcutslist, menuincreament);
            if (transactionsMenu != null)
            {
                mainPanel.Children.Add(transactionsMenu);
            }
            if (groupedMenus != null)
            {
                // The offset advances by the group size after each section, because
                // CreateMenuSection cannot update the caller's value.
                menuincreament += groupedMenus.Count();
            }
            groupedMenus = quickMenuList.ToList().Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Reports);
            var reportsMenu = CreateMenuSection("Reports", groupedMenus, new SolidColorBrush(System.Windows.Media.Color.FromRgb(250, 244, 235)), UserShortcutslist, menuincreament);
            if (reportsMenu != null)
            {
                mainPanel.Children.Add(reportsMenu);
            }
            if (groupedMenus != null)
            {
                menuincreament += groupedMenus.Count();
            }
            groupedMenus = quickMenuList.ToList().Where(x => x.MenuItemTypeId == (int)MenuItemTypeId.Masters);
            var mastersMenu = CreateMenuSection("Masters", groupedMenus, new SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 247, 250)), UserShortcutslist, menuincreament);
            if (mastersMenu != null)
            {
                mainPanel.Children.Add(mastersMenu);
            }
            if (groupedMenus != null)
            {
                menuincreament += groupedMenus.Count();
            }
            // Tools takes every item whose type id is greater than 3. Reports and Tools share the
            // same background colour.
            groupedMenus = quickMenuList.ToList().Where(x => x.MenuItemTypeId > 3);
            var ToolsMenu = CreateMenuSection("Tools", groupedMenus, new SolidColorBrush(System.Windows.Media.Color.FromRgb(250, 244, 235)), UserShortcutslist, menuincreament);
            if (ToolsMenu != null)
            {
                mainPanel.Children.Add(ToolsMenu);
            }
            if (groupedMenus != null)
            {
                // This final increment is not read again after the Tools section.
                menuincreament += groupedMenus.Count();
            }

            // ScrollViewer to wrap the entire content
            var scrollViewer = new System.Windows.Controls.ScrollViewer
            {
                Content = mainPanel,
                VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled,
                MaxHeight = System.Windows.SystemParameters.PrimaryScreenHeight - 200 // Adjust as needed
            };
            return scrollViewer;
        }
        /// <summary>
        /// Builds a per-button template: a border holding a vertical stack with a 60×60 icon and
        /// wrapped text beneath it. The icon and text are fixed into the template, so each button
        /// needs its own template.
        /// </summary>
        private ControlTemplate GetWindowsDesktopIconTemplate(ImageSource icon, string text, LandevelMenuItemData item)
        {
            // Create the main container (Border)
            var borderFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Border));
            // The trigger setters below find the border by this name. Renaming one without the
            // other would stop the hover highlight.
            borderFactory.Name = "IconBorder";
            borderFactory.SetValue(System.Windows.Controls.Border.CornerRadiusProperty, new System.Windows.CornerRadius(4));
            borderFactory.SetValue(System.Windows.Controls.Border.PaddingProperty, new System.Windows.Thickness(1));
            // A transparent background, rather than none, lets the whole tile area take mouse
            // hits, so IsMouseOver fires over the padding as well as over the icon and text.
            borderFactory.SetValue(System.Windows.Controls.Border.BackgroundProperty, System.Windows.Media.Brushes.Transparent);
            // The border has thickness but no brush until hovered, so it is invisible until the
            // hover trigger sets its colour.
            borderFactory.SetValue(System.Windows.Controls.Border.BorderThicknessProperty, new System.Windows.Thickness(1));

            // Create the StackPanel for vertical layout
            var panelFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.StackPanel));
            panelFactory.SetValue(System.Windows.Controls.StackPanel.OrientationProperty, Orientation.Vertical);
            panelFactory.SetValue(System.Windows.FrameworkElement.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Center);

            // Create the Image (Icon)
            var imageFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            imageFactory.SetValue(System.Windows.Controls.Image.SourceProperty, icon);
            imageFactory.SetValue(System.Windows.FrameworkElement.WidthProperty, 60d);
            imageFactory.SetValue(System.Windows.FrameworkElement.HeightProperty, 60d);
            imageFactory.SetValue(System.Windows.FrameworkElement.MarginProperty, new System.Windows.Thickness(0));

            // Create the TextBlock (Text beneath icon)
            var textBlockFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            textBlockFactory.SetValue(System.Windows.Controls.TextBlock.TextProperty, text);
            textBlockFactory.SetValue(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Center);
            textBlockFactory.SetValue(System.Windows.Controls.TextBlock.TextWrappingProperty, System.Windows.TextWrapping.Wrap);
            // The system message font size makes captions follow the user's Windows font settings.
            textBlockFactory.SetValue(System.Windows.Controls.TextBlock.FontSizeProperty, SystemFonts.MessageFontSize);
            textBlockFactory.SetValue(System.Windows.FrameworkElement.MarginProperty, new System.Windows.Thickness(0));

            // Assemble the visual tree
            panelFactory.AppendChild(imageFactory);
            panelFactory.AppendChild(textBlockFactory);
            borderFactory.AppendChild(panelFactory);

            // Create the ControlTemplate and set the VisualTree
            var controlTemplate = new ControlTemplate(typeof(System.Windows.Controls.Button))
            {
                VisualTree = borderFactory
            };

            // Add hover trigger
            var trigger = new System.Windows.Trigger
            {
                Property = System.Windows.Controls.Button.IsMouseOverProperty,
                Value = true
            };
            // While the mouse is over the button, the border gets a light blue background.
            trigger.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Border.BackgroundProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(230, 240, 255)), "IconBorder"));
            // A stronger blue border appears at the same time, and both setters revert when the
            // mouse leaves.
            trigger.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Border.BorderBrushProperty, new SolidColorBrush(System.Windows.Media.Color.FromRgb(180, 210, 255)), "IconBorder"));
            controlTemplate.Triggers.Add(trigger);

            return controlTemplate;
        }

        /// <summary>
        /// Builds a vertical-flow panel of DevExpress buttons, each with an icon over a caption.
        /// The panel is capped at screen height minus 400, with Math.Abs keeping the value
        /// non-negative. Returns null for a null or empty list and also when any exception occurs
        /// while building.
        /// </summary>
        private WrapPanel GetUserQuickMenuDataOnDashboard1(List<LandevelMenuItemData> quickMenuList)
        {
            try
            {
                if (quickMenuList != null && quickMenuList.Count > 0)
                {
                    WrapPanel wpl = new WrapPanel();
                    wpl.MaxHeight = Math.Abs(System.Windows.SystemParameters.PrimaryScreenHeight - 400);
                    wpl.Orientation = Orientation.Vertical;
                    for (int i = 0; i < quickMenuList.Count; i++)
                    {


                        var btn = new DevExpress.Xpf.Core.SimpleButton();
                        btn.Margin = new System.Windows.Thickness(5);
                        btn.Padding = new System.Windows.Thickness(7);
                        btn.CornerRadius = new System.Windows.CornerRadius(5);
                        btn.HorizontalContentAlignment = HorizontalAlignment.Left;
                        btn.VerticalContentAlignment = VerticalAlignment.Center;
                        // Falls back to the menu name only when the caption equals the empty
                        // string. A null caption stays null, which differs from
                        // CreateMenuSection's IsNullOrEmpty check.
                        string caption = quickMenuList[i].MenuItemCaption == string.Empty ? quickMenuList[i].MenuItemName : quickMenuList[i].MenuItemCaption;
                        btn.Click += Btn_Click;
                        // Buttons built here are SimpleButtons, so their clicks go through the
                        // first branch of Btn_Click.
                        btn.Tag = quickMenuList[i].MenuItemId;
                        // Numbering here is the list position plus one, with no per-section
                        // offset.
                        ImageSource imageSource = mih.GetImageSourceByMenu(quickMenuList[i], quickMenuList[i].MenuItemTypeId, i + 1, out ScaleTransform scaleTransform);

                        var dataTemplate = new System.Windows.DataTemplate();
                        var iconTemplate = new FrameworkElementFactory(typeof(System.Windows.Controls.Grid));
                        iconTemplate.SetValue(Control.WidthProperty, 40d);
                        iconTemplate.SetValue(Control.HeightProperty, 40d);

                        var panelFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.StackPanel));
                        panelFactory.SetValue(System.Windows.Controls.StackPanel.OrientationProperty, Orientation.Vertical);

                        // OVERLAY IMAGE

                        var iconImage = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
                        iconImage.SetValue(Image.SourceProperty, imageSource);
                        // The icon is 40 high inside a 40×40 grid cell, so width follows from the
                        // image's aspect ratio.
                        iconImage.SetValue(Control.HeightProperty, 40d);
                        iconImage.SetValue(Control.MarginProperty, new Thickness(1));
                        if (scaleTransform != null)
                        {
                            iconImage.SetValue(Image.RenderTransformProperty, scaleTransform);
                            iconImage.SetValue(Image.RenderTransformOriginProperty, new System.Windows.Point(0.5, 0.5)); // center

                        }
                        iconTemplate.AppendChild(iconImage);


                        var textBlockFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                        textBlockFactory.SetValue(System.Windows.Controls.TextBlock.TextProperty, caption);
                        textBlockFactory.SetValue(FrameworkElement.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Left);
                        textBlockFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);
                        textBlockFactory.SetValue(FrameworkElement.MarginProperty, new System.Windows.Thickness(2, 0, 0, 0));
                        textBlockFactory.SetValue(System.Windows.FrameworkElement.ToolTipProperty, caption);
                        if (quickMenuList[i].MenuItemTypeId == (int)MenuItemTypeId.Reports)
                        {
                            // Caption colour marks the menu type: red for reports, blue for
                            // transactions and green for masters. Other types keep the default
                            // foreground.
                            textBlockFactory.SetValue(TextBlock.ForegroundProperty, System.Windows.Media.Brushes.Red);
                        }
                        else if (quickMenuList[i].MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                        {
                            textBlockFactory.SetValue(TextBlock.ForegroundProperty, System.Windows.Media.Brushes.Blue);
                        }
                        else if (quickMenuList[i].MenuItemTypeId == (int)MenuItemTypeId.Masters)
                        {
                            textBlockFactory.SetValue(TextBlock.ForegroundProperty, System.Windows.Media.Brushes.Green);
                        }

                        // Limits the button width so long captions cannot widen a column of the
                        // vertical wrap panel past 200.
                        btn.MaxWidth = 200d;
                        panelFactory.AppendChild(iconTemplate);
                        panelFactory.AppendChild(textBlockFactory);
                        dataTemplate.VisualTree = panelFactory;
                        // The content template is placed on the button itself, so the template
                        // alone supplies the visual content.
                        btn.ContentTemplate = dataTemplate;
                        wpl.Children.Add(btn);
                    }
                    wpl.HorizontalAlignment = HorizontalAlignment.Left;
                    wpl.VerticalAlignment = VerticalAlignment.Center;
                    return wpl;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }




        /// <summary>
        /// Opens the page for the clicked menu item. The id is parsed from Tag, which holds an int
        /// for dashboard tiles and a string for favourites; ToString plus TryParse accepts both. A
        /// non-numeric tag, an id of zero or less, an id with no session item, or no stored
        /// MainPanel all make the click do nothing. Any exception is swallowed.
        /// </summary>
        private void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The DevExpress button type is tested before the standard Button type, so a
                // SimpleButton is always handled by this first branch.
                if (sender is DevExpress.Xpf.Core.SimpleButton)
                {
                    DevExpress.Xpf.Core.SimpleButton btn = sender as DevExpress.Xpf.Core.SimpleButton;
                    if (btn != null && btn.Tag != null && _mwp != null)
                    {
                        int menuItemId = 0;
                        int.TryParse(btn.Tag.ToString(), out menuItemId);
                        if (menuItemId > 0)
                        {
                            var ls = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
                            if (ls != null && ls.Count > 0)
                            {
                                // The favourites flyout is closed before the page opens, so a pick
                                // made from the flyout does not leave it covering the new page.
                                if (favouriteflyout != null && favouriteflyout.IsOpen)
                                {
                                    favouriteflyout.IsOpen = false;
                                }

                                // Only the first session item with this id is opened.
                                new MenuHelper(_mwp).AddPage(ls[0]);
                            }
                        }
                    }
                }
                else if (sender is System.Windows.Controls.Button)
                {
                    // Dashboard tiles from CreateMenuSection reach this branch. The steps that
                    // follow match the SimpleButton branch.
                    System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
                    if (btn != null && btn.Tag != null && _mwp != null)
                    {
                        int menuItemId = 0;
                        int.TryParse(btn.Tag.ToString(), out menuItemId);
                        if (menuItemId > 0)
                        {
                            var ls = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
                            if (ls != null && ls.Count > 0)
                            {
                                if (favouriteflyout != null && favouriteflyout.IsOpen)
                                {
                                    favouriteflyout.IsOpen = false;
                                }

                                new MenuHelper(_mwp).AddPage(ls[0]);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds the favourites flyout and a 50×50 star button to the main grid, but only for a
        /// non-empty list. The method uses the stored MainPanel, so GetDashboardPanel must already
        /// have run. Each call adds another flyout and star button, and the flyout field then
        /// points to the newest flyout.
        /// </summary>
        public void SetFavouritesByUserWise(List<FavioriteData> favioriteslist)
        {
            if (favioriteslist != null && favioriteslist.Count > 0)
            {
                favouriteflyout = new CustomFlyoutControl();
                _mwp.mainGRID.Children.Add(favouriteflyout);


                DevExpress.Xpf.Core.SimpleButton btnfav = new DevExpress.Xpf.Core.SimpleButton();
                btnfav.Height = 50;
                btnfav.Width = 50;
                btnfav.ToolTip = "My Favourites";
                btnfav.CornerRadius = new System.Windows.CornerRadius(3);
                btnfav.Margin = new System.Windows.Thickness(3, 0, 0, 0);
                ImageAwesome A = new ImageAwesome { Icon = FontAwesomeIcon.Star };
                btnfav.Content = A;
                // The list is captured here, so every click rebuilds the flyout from this same
                // list instance.
                btnfav.Click += (s, e) => Btnfav_Click(s, e, favioriteslist);
                btnfav.HorizontalAlignment = HorizontalAlignment.Left;
                // Left and bottom alignment place the star in the lower-left corner of the main
                // grid.
                btnfav.VerticalAlignment = VerticalAlignment.Bottom;
                _mwp.mainGRID.Children.Add(btnfav);
            }
        }

        /// <summary>
        /// Rebuilds the flyout content on every click, places it above the star with an indicator
        /// at its left, and opens it. The flyout stays closed when no favourite resolves to a panel
        /// or when no flyout exists.
        /// </summary>
        private void Btnfav_Click(object sender, System.Windows.RoutedEventArgs e, List<FavioriteData> favioriteslist)
        {
            var flowcontrol = GetFavouriteScreens(favioriteslist);
            if (flowcontrol != null && favouriteflyout != null)
            {
                FlyoutSettings settings = new FlyoutSettings();
                settings.ShowIndicator = true;
                settings.Placement = FlyoutPlacement.Top;
                settings.IndicatorHorizontalAlignment = HorizontalAlignment.Left;
                favouriteflyout.Settings = settings;
                favouriteflyout.Content = flowcontrol;
                // Anchoring to the clicked button positions the flyout relative to the star that
                // opened it.
                favouriteflyout.PlacementTarget = sender as System.Windows.UIElement;
                favouriteflyout.IsOpen = true;
                // The mouse-leave handler is attached on every open.
                favouriteflyout.MouseLeave += Favouriteflyout_MouseLeave;
            }
        }

        /// <summary>
        /// Closes the flyout as soon as the pointer leaves it, so the user must stay inside it to
        /// pick a favourite.
        /// </summary>
        private void Favouriteflyout_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (favouriteflyout != null)
            {
                favouriteflyout.IsOpen = false;
            }
        }

        /// <summary>
        /// Builds a vertical column of bold buttons, one for each favourite that matches a session
        /// menu item. Favourites with no match are left out. A non-empty list whose items all fail
        /// to match still returns an empty panel rather than null.
        /// </summary>
        private WrapPanel GetFavouriteScreens(List<FavioriteData> favioriteslist)
        {
            if (favioriteslist != null && favioriteslist.Count > 0)
            {
                WrapPanel wpl = new WrapPanel();
                wpl.Orientation = Orientation.Vertical;
                wpl.HorizontalAlignment = HorizontalAlignment.Center;
                wpl.VerticalAlignment = VerticalAlignment.Center;
                for (int i = 0; i < favioriteslist.Count; i++)
                {
                    // Ids are compared as strings, the same way block ids are resolved. Only the
                    // existence of a match is used; the button still takes its caption and id from
                    // the favourite.
                    var fmdata = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(favioriteslist[i].MenuItemId.ToString())).FirstOrDefault();

                    if (fmdata != null)
                    {
                        DevExpress.Xpf.Core.SimpleButton btn = new DevExpress.Xpf.Core.SimpleButton();
                        btn.Margin = new System.Windows.Thickness(5);
                        btn.Padding = new System.Windows.Thickness(7);
                        btn.CornerRadius = new System.Windows.CornerRadius(3);

                        // The favourite's own MenuItemName is the label. Captions and shortcut
                        // keys are not used here, unlike the dashboard tiles.
                        string caption = favioriteslist[i].MenuItemName;

                        btn.Content = caption;
                        btn.FontSize = 14;
                        btn.FontWeight = System.Windows.FontWeights.Bold;

                        btn.Click += Btn_Click;
                        // The id is stored as a string here. Btn_Click parses it back to an int
                        // before looking up the page.
                        btn.Tag = favioriteslist[i].MenuItemId.ToString();
                        wpl.Children.Add(btn);
                    }
                }
                return wpl;
            }
            return null;
        }

    }
}
