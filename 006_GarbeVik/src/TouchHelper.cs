/*
 * Builds a touch-screen menu for the logged-in user's role. The constructor reads that role's
 * assigned menu items from the database once, along with their save, print and other rights, and
 * derives the distinct module names from them. PrapareModuleWiseMenuButtons then shows a button
 * for each allowed module, or opens the single module directly. AddMenu and AddReportsMenuProcess
 * fill the one shared TouchPanelWindow with transaction or report tiles. A clicked tile goes
 * through GetUCData, which wraps the item's control in a report or transaction frame whose Home
 * and Refresh buttons lead back into these methods. Each screen change clears
 * _mainWinPanel.LayoutRoot before adding the new content, so only one screen is shown at a time.
 */
using DevExpress.Xpf.Core;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using TellaDex.Helpers;
using BranoVo.TouchMainPanel;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


/// <summary>
/// Holds per-role menu state loaded once in the constructor; every later screen is built from these
/// lists without querying the role's menu again.
/// </summary>
public class TouchHelper
{
    /// <summary>
    /// Static, so it is shared by every instance, and each constructor overwrites it; all instances
    /// draw into the panel passed to the most recently constructed helper.
    /// </summary>
    public static BranoVo.MainPanel _mainWinPanel;

    /// <summary>
    /// Created once per helper and reused. AddMenu and AddReportsMenuProcess clear its logoutGrid
    /// and btnsGrid before refilling them, and both return this same object.
    /// </summary>
    public TouchPanelWindow _buttonsPanel;

    /// <summary>
    /// Source list for FillLandevelSubMenuItemsByList and ValidateMenuItem, which look up children
    /// by MenuItemParentId here; it is not filled in this class.
    /// </summary>
    public List<LandevelMenuItem> landevelMenuItemList;

    /// <summary>
    /// Distinct Module values of _userMenuList in first-seen order; PrapareModuleWiseMenuButtons
    /// narrows it to the two module names it supports.
    /// </summary>
    private List<string> _moduleList;

    /// <summary>
    /// Holds the Sales module description and "Hotel Rooms", the same two names tested in
    /// PrapareModuleWiseMenuButtons.
    /// </summary>
    private List<string> _touchmoduleList;

    /// <summary>
    /// Menu item ids assigned to the role, or the Sales Order and Sales Invoice ids when the role
    /// has none assigned.
    /// </summary>
    private List<int> _userTransList;

    /// <summary>
    /// Transaction and report rows for the role with their rights flags; it supplies the Reports
    /// button, the transaction tiles and the report tiles.
    /// </summary>
    List<LandevelMenuItemData> _userMenuList;

    /// <summary>
    /// The order matters: _userMenuList must be loaded before _moduleList is derived from it. Both
    /// queries use the session's current role id, so a user must be logged in before this runs.
    /// </summary>
    public TouchHelper(BranoVo.MainPanel mainWinPanel)
    {
        _mainWinPanel = mainWinPanel;

        _buttonsPanel = new TouchPanelWindow();

        _userTransList = GetUserTransList();
        _userMenuList = GetTransAndReportMenuList();

        _touchmoduleList = PrepareModuleList();

        // A Module that came from a DBNull column was stored as an empty string, so it shows up
        // here as its own entry.
        _moduleList = _userMenuList.Select(x => x.Module).Distinct().ToList();
    }

    /// <summary>
    /// Returns a new two-entry list on each call; the Sales entry is the enum's description text,
    /// not its name.
    /// </summary>
    private List<string> PrepareModuleList()
    {
        return new List<string>
        {
            LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales),
            "Hotel Rooms"
        };
    }

    /// <summary>
    /// Reads every MenuItemId assigned to the role. When the query yields no table or no rows, it
    /// returns two default ids, so the result is not empty.
    /// </summary>
    private List<int> GetUserTransList()
    {
        List<int> userTansList = new List<int>();

        // LandevelAssignTouchMenu holds the touch items assigned to each role.
        string queryStr = "Select MenuItemId from dbo.LandevelAssignTouchMenu where UserRoleId = " + LoginUserSessionForDataLib._userRoleId.ToString();

        DataTable dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(queryStr);
        
        // Example: a role with rows 4 and 9 gets [4, 9]; a role with no rows gets [SalesOrder,
        // SalesInvoice] as ints.
        if (dtbl != null && dtbl.Rows.Count > 0)
        {
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                if(dtbl.Rows[i]["MenuItemId"] != null)
                {
                    userTansList.Add(Convert.ToInt32(dtbl.Rows[i]["MenuItemId"]));
                }
            }
        }
        else
        {
            userTansList.Add(Convert.ToInt32(MenuItemId.SalesOrder));
            userTansList.Add(Convert.ToInt32(MenuItemId.SalesInvoice));
        }

        return userTansList;
    }
    
    /// <summary>
    /// Loads the role's assigned items as three UNION ALL branches: menu entries from dbo.Menu with
    /// their own MenuItemTypeId, then report entries from dbo.SystemReports and from
    /// dbo.UserReports, whose MenuItemTypeId is fixed at 3. Rights come from a left join on
    /// dbo.UserRights, and isnull turns a missing rights row into 0 for every Can flag. An empty
    /// table or a null result gives an empty list.
    /// </summary>
    private List<LandevelMenuItemData> GetTransAndReportMenuList()
    {
        List<LandevelMenuItemData> userMenuList = new List<LandevelMenuItemData>();

        // GROUP BY in each branch collapses duplicate assignment rows that share the same item and
        // rights. The menu branch returns '' as ExistingTransactionId, so only report rows can
        // carry a transaction id.
        string menuqry = "" +
            " Select a.MenuItemId as MenuItemId,b.MenuItemName as MenuItemName, \r\n" +
            " b.MenuItemCaption as MenuItemCaption,b.Module  as Module,b.MenuItemTypeId as MenuItemTypeId, \r\n" +
            " isnull(CanSave,0) as CanSave,isnull(CanPrint,0) as CanPrint,isnull(CanReprint,0) as CanReprint,isnull(CanConfiguration,0) as CanConfiguration,isnull(CanExport,0) as CanExport,isnull(CanEmail,0) as CanEmail \r\n" +
            "  ,'' as ExistingTransactionId \r\n" +
            " from dbo.LandevelAssignTouchMenu a \r\n" +
            " join dbo.Menu b on a.MenuItemId = b.MenuItemId \r\n" +
            " left join dbo.UserRights d on a.UserRoleId = d.UserRoleId and a.MenuItemId = d.MenuItemId \r\n" +
            " where a.UserRoleId =  " + LoginUserSessionForDataLib._userRoleId.ToString() +
            "\r\n" +
            " group by a.MenuItemId,b.MenuItemName,b.MenuItemCaption,b.Module,b.MenuItemTypeId, \r\n" +
            " CanSave,CanPrint,CanReprint,CanConfiguration,CanExport,CanEmail \r\n" +
            " union all \r\n" +
            " Select a.MenuItemId as MenuItemId,c.MenuItemName as MenuItemName,c.MenuItemName as MenuItemCaption, \r\n" +
            " dbo.MenuItemName(dbo.GetModule(SubModule)) as Module,3 as MenuItemTypeId, \r\n" +
            " isnull(CanSave,0) as CanSave,isnull(CanPrint,0) as CanPrint,isnull(CanReprint,0) as CanReprint,\r\n" +
            " isnull(CanConfiguration,0) as CanConfiguration,isnull(CanExport,0) as CanExport,isnull(CanEmail,0) as CanEmail\r\n" +
            "  ,c.ExistingTransactionId as ExistingTransactionId \r\n" +
            " from dbo.LandevelAssignTouchMenu a \r\n" +
            " join dbo.SystemReports c on c.MenuItemId = a.MenuItemId \r\n" +
            " left join dbo.UserRights d on a.UserRoleId = d.UserRoleId and a.MenuItemId = d.MenuItemId \r\n" +
            " where a.UserRoleId =  " + LoginUserSessionForDataLib._userRoleId.ToString() +
            "\r\n" +
            " group by a.MenuItemId,c.MenuItemName,SubModule,\r\n" +
            " CanSave,CanPrint,CanReprint,CanConfiguration,CanExport,CanEmail,ExistingTransactionId\r\n" +
            " union all \r\n" +
            " Select a.MenuItemId as MenuItemId,c.MenuItemName as MenuItemName,c.MenuItemName as MenuItemCaption, \r\n" +
            " dbo.MenuItemName(dbo.GetModule(SubModule)) as Module,3 as MenuItemTypeId, \r\n" +
            " isnull(CanSave,0) as CanSave,isnull(CanPrint,0) as CanPrint,isnull(CanReprint,0) as CanReprint,\r\n" +
            " isnull(CanConfiguration,0) as CanConfiguration,isnull(CanExport,0) as CanExport,isnull(CanEmail,0) as CanEmail\r\n" +
            "  ,c.ExistingTransactionId as ExistingTransactionId \r\n" +
            " from dbo.LandevelAssignTouchMenu a \r\n" +
            " join dbo.UserReports c on c.MenuItemId = a.MenuItemId \r\n" +
            " left join dbo.UserRights d on a.UserRoleId = d.UserRoleId and a.MenuItemId = d.MenuItemId \r\n" +
            " where a.UserRoleId =  " + LoginUserSessionForDataLib._userRoleId.ToString() +
            "\r\n" +
            " group by a.MenuItemId,c.MenuItemName,SubModule,\r\n" +
            " CanSave,CanPrint,CanReprint,CanConfiguration,CanExport,CanEmail,ExistingTransactionId";

        // The database helper runs the query text as a whole; the list below is filled in row
        // order.
        DataTable dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(menuqry);

        if (dtbl != null && dtbl.Rows.Count > 0)
        {
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                // A new item per row; any field whose column test fails keeps the item's default
                // value.
                LandevelMenuItemData itemData = new LandevelMenuItemData();

                if (dtbl.Rows[i]["MenuItemId"] != null)
                {
                    itemData.MenuItemId = Convert.ToInt32(dtbl.Rows[i]["MenuItemId"]);
                }
                 if (dtbl.Rows[i]["MenuItemName"] != null)
                {
                    itemData.MenuItemName = dtbl.Rows[i]["MenuItemName"].ToString();
                }
                if (dtbl.Rows[i]["MenuItemCaption"] != null)
                {
                    itemData.MenuItemCaption = dtbl.Rows[i]["MenuItemCaption"].ToString();
                }
                if (dtbl.Rows[i]["Module"] != null)
                {
                    // A DBNull module gives an empty string here, because DBNull.ToString returns
                    // String.Empty.
                    itemData.Module = dtbl.Rows[i]["Module"].ToString();
                }
                if (dtbl.Rows[i]["MenuItemTypeId"] != null)
                {
                    itemData.MenuItemTypeId = Convert.ToInt32(dtbl.Rows[i]["MenuItemTypeId"]);
                }
                if (dtbl.Rows[i]["CanSave"] != null)
                {
                    itemData.CanSave = Convert.ToInt32(dtbl.Rows[i]["CanSave"]);
                }
                if (dtbl.Rows[i]["CanPrint"] != null)
                {
                    itemData.CanPrint = Convert.ToInt32(dtbl.Rows[i]["CanPrint"]);
                }
                if (dtbl.Rows[i]["CanReprint"] != null)
                {
                    itemData.CanReprint = Convert.ToInt32(dtbl.Rows[i]["CanReprint"]);
                }
                if (dtbl.Rows[i]["CanConfiguration"] != null)
                {
                    itemData.CanConfiguration = Convert.ToInt32(dtbl.Rows[i]["CanConfiguration"]);
                }
                if (dtbl.Rows[i]["CanExport"] != null)
                {
                    itemData.CanExport = Convert.ToInt32(dtbl.Rows[i]["CanExport"]);
                }
                if (dtbl.Rows[i]["CanEmail"] != null)
                {
                    itemData.CanEmail = Convert.ToInt32(dtbl.Rows[i]["CanEmail"]);
                }
                // For menu rows the value is the empty string from the query, so
                // ExistingTransactionId is empty for them.
                if (dtbl.Columns.Contains("ExistingTransactionId") && dtbl.Rows[i]["ExistingTransactionId"] != null)
                {
                    itemData.ExistingTransactionId = dtbl.Rows[i]["ExistingTransactionId"].ToString();
                }
                userMenuList.Add(itemData);
            }
        }

        return userMenuList;
    }

    /// <summary>
    /// Builds the menu tree from landevelMenuItemList, which must be assigned before the call
    /// because the constructor never sets it. A node with children is attached only when
    /// ValidateMenuItem passes, but its subtree is still filled. A leaf is attached only when its
    /// MenuItemTypeId is not 0. A parent link that loops back would recurse without end.
    /// </summary>
    private void FillLandevelSubMenuItemsByList(List<LandevelMenuItem> menuDataList, LandevelMenuItem parentItem)
    {
        // Each item is visited once per call; the recursion below walks down one level per call
        // until items have no children.
        foreach (LandevelMenuItem menu in menuDataList)
        {
            // Scans the whole landevelMenuItemList for every node to find its children.
            List<LandevelMenuItem> childList = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(menu._Data.MenuItemId)).ToList();
            
            // Only an exactly empty caption falls back to the name.
            menu.Header = menu._Data.MenuItemCaption == string.Empty ? menu._Data.MenuItemName : menu._Data.MenuItemCaption;

            // A node with children is judged by ValidateMenuItem on those children; a leaf is
            // judged only by its own MenuItemTypeId.
            if (childList.Count > 0)
            {
                if (ValidateMenuItem(childList))
                {
                    parentItem.Items.Add(menu);
                }
                
                // Runs even when the node was not attached, so children still get headers and are
                // added to the unattached node.
                FillLandevelSubMenuItemsByList(childList, menu);
            }
            else
            {
                if (menu._Data.MenuItemTypeId != 0)
                {
                    parentItem.Items.Add(menu);
                }
            }
        }
    }

    /// <summary>
    /// Returns true at once when no child has MenuItemTypeId 0. Otherwise it looks one level below
    /// each child, and is true when any child that has children of its own passes. When no child
    /// has children, the result is false.
    /// </summary>
    private bool ValidateMenuItem(List<LandevelMenuItem> childList)
    {
        // Stays false unless some child with children of its own passes.
        bool status = false;

        // Example: children A (type 0) and B (type 2) give a list_0 of [A], so the early return is
        // skipped.
        List<LandevelMenuItem> list_0 = childList.Where(x => x._Data.MenuItemTypeId.Equals(0)).ToList();
        
        if(list_0 != null && list_0.Count == 0)
        {
            return true;
        }

        // Children without children of their own leave status unchanged.
        foreach (LandevelMenuItem item in childList)
        {
            List<LandevelMenuItem> childList_1 = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(item._Data.MenuItemId)).ToList();

            // Continuing the example: if A has child C of type 1, childList_2 is empty and status
            // becomes true; if neither A nor B has children, the method returns false.
            if (childList_1 != null && childList_1.Count > 0)
            {
                List<LandevelMenuItem> childList_2 = childList_1.Where(x => x._Data.MenuItemTypeId.Equals(0)).ToList();

                if (childList_2 != null && childList_2.Count > 0)
                {
                    // The recursive call comes before the OR, so it still runs after status is
                    // already true.
                    status = ValidateMenuItem(childList_1) || status;
                }
                else
                {
                    status = true;
                }
                
            }
        }

        return status;

    }
    
    #region ABout us

    private void AboutUsUCProcess()
    {
    }

    #endregion ABout us

    public UIElement GetMasterPageForViews(LandevelMenuItemData userMenuItemData)
    {
        return null;
    }
    #region PrapareUserScreen

    /// <summary>
    /// Shows the module choice screen. With both supported modules present it lists a button for
    /// each one that has items in the session list; with exactly one it opens that module directly;
    /// with none it leaves the screen as it is.
    /// </summary>
    public void PrapareModuleWiseMenuButtons()
    {
        // _moduleList is distinct, so this list holds at most two names, and Count > 1 means both
        // are present.
        List<string> finalmodules = _moduleList.Where(x => x.Equals(LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales)) || x.Equals("Hotel Rooms")).ToList();
        
        if (finalmodules.Count > 1)
        {
            // Cleared only on this branch; with a single module, AddPage does the clearing.
            _mainWinPanel.LayoutRoot.Children.Clear();

            StackPanel sp = new StackPanel();
            sp.VerticalAlignment = VerticalAlignment.Top;
            sp.HorizontalAlignment = HorizontalAlignment.Left;
            // Each button is 60 high plus 2 of margin above and below, so the two buttons take 128
            // of the 300 allowed.
            sp.MaxHeight = 300;

            for (int i = 0; i < finalmodules.Count; i++)
            {
                // A module button also needs matching items in
                // LoginUserSession._LandevelMenuItemDataList, which is filled apart from
                // _userMenuList.
                if (LoginUserSession._LandevelMenuItemDataList.Where(x => x.Module.Equals(finalmodules[i])).ToList().Count > 0)
                {
                    SimpleButton btnreporttitle = new SimpleButton();
                    btnreporttitle.FontSize = 24;
                    btnreporttitle.Margin = new Thickness(2);
                    btnreporttitle.FontWeight = FontWeights.Bold;
                    btnreporttitle.CornerRadius = new CornerRadius(5);
                    btnreporttitle.Height = 60;
                    btnreporttitle.Width = 200;
                    string _moduleName = finalmodules[i];
                    btnreporttitle.Content = _moduleName;
                    btnreporttitle.ToolTip = _moduleName;
                    // The module name travels in Tag to Btreporttitle_Click.
                    btnreporttitle.Tag = finalmodules[i];
                    btnreporttitle.Click += Btreporttitle_Click;

                    sp.Children.Add(btnreporttitle);
                }
            }

            _mainWinPanel.LayoutRoot.Children.Add(sp);
        }
        else
        {
            if (finalmodules.Count > 0)
            {
                // Passes false, so the module menu opened this way gets no Return button.
                AddPage(finalmodules[0],false);
            }
        }
    }

    /// <summary>
    /// Opens the module named in the clicked button's Tag; a click with no tag does nothing.
    /// </summary>
    private void Btreporttitle_Click(object sender, RoutedEventArgs e)
    {
        SimpleButton btn = sender as SimpleButton;
        if (btn != null)
        {
            if (btn.Tag != null)
                AddPage(btn.Tag.ToString(), false);
        }
    }

    /// <summary>
    /// Clears the layout, then maps the module description back to its enum value. Only Sales gets
    /// a menu; any other module leaves the layout cleared and empty.
    /// </summary>
    private void AddPage(string moduleName,bool isBackBtn)
    {
        _mainWinPanel.LayoutRoot.Children.Clear();

        EnumsDescHelper enumsDescHelper = new EnumsDescHelper();
        GALBEVIKModule eRPModule = enumsDescHelper.GetFIModuleEnumByDescription(moduleName);
        if (eRPModule == GALBEVIKModule.Sales)
        {
            _mainWinPanel.LayoutRoot.Children.Add(AddMenu(moduleName,isBackBtn));
        }
    }

    /// <summary>
    /// Fills the shared _buttonsPanel with a module screen: an optional Reports button and a
    /// log-out button in logoutGrid, and a scrollable wrap panel of transaction tiles in btnsGrid.
    /// Items from the session list for moduleName only decide whether tiles are built; the tiles
    /// themselves are the role's transaction rows from _userMenuList.
    /// </summary>
    private UIElement AddMenu(string moduleName, bool isBackBtn)
    {
        // Both grids are cleared first because _buttonsPanel is reused; without this, buttons from
        // the previous screen would pile up.
        _buttonsPanel.logoutGrid.Children.Clear();
        _buttonsPanel.btnsGrid.Children.Clear();

        List<LandevelMenuItemData> userMenusList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.Module.Equals(moduleName)).ToList();
        
        ScrollViewer scrollViewer = new ScrollViewer();
        scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

        Grid grid = new Grid();

        WrapPanel sp = new WrapPanel();
        sp.VerticalAlignment = VerticalAlignment.Top;
        sp.HorizontalAlignment = HorizontalAlignment.Center;
        sp.Orientation = Orientation.Horizontal;

        // The Reports button appears when the role has any report row, whatever that row's module
        // is.
        List<LandevelMenuItemData> reportsList = _userMenuList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Reports)).ToList();
        
        if (reportsList != null && reportsList.Count > 0)
        {
            SimpleButton btnreporttitle = new SimpleButton();
            btnreporttitle.HorizontalAlignment = HorizontalAlignment.Left;
            btnreporttitle.VerticalAlignment = VerticalAlignment.Top;
            btnreporttitle.Margin = new Thickness(20, 20, 0, 0);
            btnreporttitle.FontWeight = FontWeights.Bold;
            btnreporttitle.FontSize = 20;
            btnreporttitle.CornerRadius = new CornerRadius(25);
            btnreporttitle.Height = 100;
            btnreporttitle.Width = 140;
            // The module of the first report row. BtnReport_Click passes it on, and it selects
            // the reports shown and goes into the Return tag.
            btnreporttitle.Tag = reportsList[0].Module;
            
            // The button's content is a DataTemplate built from FrameworkElementFactory: a
            // StackPanel with a 70-high chart image above a "Reports" label.
            var imgae = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(@"SvgImages/Dashboards/ChartStackedBar.svg"));

            var spFactory = new FrameworkElementFactory(typeof(StackPanel));

            var img = new FrameworkElementFactory(typeof(Image));
            img.SetValue(Image.SourceProperty, imgae);
            img.SetValue(FrameworkElement.HeightProperty, (double)70);

            var label = new FrameworkElementFactory(typeof(TextBlock));
            label.SetValue(TextBlock.TextProperty, "Reports");
            label.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            label.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Top);

            spFactory.AppendChild(img);
            spFactory.AppendChild(label);

            var dt = new DataTemplate();
            dt.VisualTree = spFactory;

            btnreporttitle.ContentTemplate = dt;
                        
            btnreporttitle.Click += BtnReport_Click;
            _buttonsPanel.logoutGrid.Children.Add(btnreporttitle);
        }

        // Right-aligned, so it shares logoutGrid with the left-aligned Reports button without
        // overlap.
        SimpleButton btnLogOut = new SimpleButton();
        btnLogOut.HorizontalAlignment = HorizontalAlignment.Right;
        btnLogOut.VerticalAlignment = VerticalAlignment.Top;
        btnLogOut.FontSize = 36;
        btnLogOut.FontWeight = FontWeights.Bold;
        btnLogOut.CornerRadius = new CornerRadius(10);
        btnLogOut.Height = 50;
        btnLogOut.Width = 100;
        btnLogOut.Margin = new Thickness(0, 20, 20, 0);
        
        var imgaeSource = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(@"SvgImages/XAF/Action_Exit.svg"));
        if (imgaeSource != null)
        {
            btnLogOut.Glyph = imgaeSource;
        }

        btnLogOut.Foreground = Brushes.IndianRed;

        btnLogOut.Click += BtnLogOut_Click;

        _buttonsPanel.logoutGrid.Children.Add(btnLogOut);

        // No tiles are built when the session list has nothing for this module, even if
        // _userMenuList has transactions.
        if (userMenusList.Count > 0)
        {
            // Counts only tiles that use the rotating icons, so Sales Order and Sales Invoice
            // tiles do not advance it.
            int imageIndex = 0;

            List<LandevelMenuItemData> transList = _userMenuList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions)).ToList();

            for (int i = 0; i < transList.Count; i++)
            {
                if (transList.Count > 0)
                {
                    SimpleButton btn = new SimpleButton();
                    btn.FontSize = 20;
                    btn.Margin = new Thickness(5);
                    btn.FontWeight = FontWeights.Bold;
                    btn.CornerRadius = new CornerRadius(25);
                    btn.Height = 100;
                    btn.Width = 220;

                    // The tile label and tooltip use the caption, or the name when the caption is
                    // exactly empty.
                    string _menuName = transList[i].MenuItemCaption == string.Empty ? transList[i].MenuItemName : transList[i].MenuItemCaption;
                    
                    btn.ToolTip = _menuName;

                    // UserScreenClick reads this whole data object back from Tag to open the item.
                    btn.Tag = transList[i];

                    btn.Click += UserScreenClick;

                    // Sales Order and Sales Invoice get fixed icons; every other transaction takes
                    // the next icon from the rotation.
                    if (transList[i].MenuItemId.Equals(Convert.ToInt32(MenuItemId.SalesOrder)))
                    {
                        var imgae = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(@"SvgImages/Outlook Inspired/Sales.svg"));
                        
                        var spFactory_0 = new FrameworkElementFactory(typeof(StackPanel));

                        var img_0 = new FrameworkElementFactory(typeof(Image));
                        img_0.SetValue(Image.SourceProperty, imgae);
                        img_0.SetValue(FrameworkElement.HeightProperty, (double)65);

                        var label_0 = new FrameworkElementFactory(typeof(TextBlock));
                        label_0.SetValue(TextBlock.TextProperty, _menuName);
                        label_0.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                        label_0.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                        spFactory_0.AppendChild(img_0);
                        spFactory_0.AppendChild(label_0);

                        var dt_0 = new DataTemplate();
                        dt_0.VisualTree = spFactory_0;

                        btn.ContentTemplate = dt_0;
                    }
                    else if (transList[i].MenuItemId.Equals(Convert.ToInt32(MenuItemId.SalesInvoice)))
                    {
                        var imgae = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(@"DevAV/View/Sales_32x32.png");
                        
                        var spFactory_1 = new FrameworkElementFactory(typeof(StackPanel));

                        var img_1 = new FrameworkElementFactory(typeof(Image));
                        img_1.SetValue(Image.SourceProperty, imgae);
                        img_1.SetValue(FrameworkElement.HeightProperty, (double)65);

                        var label_1 = new FrameworkElementFactory(typeof(TextBlock));
                        label_1.SetValue(TextBlock.TextProperty, _menuName);
                        label_1.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                        label_1.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                        spFactory_1.AppendChild(img_1);
                        spFactory_1.AppendChild(label_1);

                        var dt_1 = new DataTemplate();
                        dt_1.VisualTree = spFactory_1;

                        btn.ContentTemplate = dt_1;
                    }
                    else
                    {
                        #region FindImages 

                        // Resetting at 5 keeps the index in 0 to 4: the sixth rotated tile uses
                        // icon 0 again, the seventh icon 1.
                        if (imageIndex >= 5)
                        {
                            imageIndex = 0;
                        }
                        string imggPath = GetTransImagePath(imageIndex);
                        imageIndex++;

                        var spFactory_2 = new FrameworkElementFactory(typeof(StackPanel));

                        var img_2 = new FrameworkElementFactory(typeof(Image));
                        // An empty path leaves the image without a source, and the label is still
                        // shown.
                        if (!string.IsNullOrEmpty(imggPath))
                        {
                            // The raster lookup is tried first; when it gives null, the same path
                            // is loaded as an SVG.
                            var imgae = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(imggPath);
                            if (imgae == null)
                            {
                                imgae = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(imggPath));
                            }
                            img_2.SetValue(Image.SourceProperty, imgae);
                        }
                        img_2.SetValue(FrameworkElement.HeightProperty, (double)65);
                        
                        var label_2 = new FrameworkElementFactory(typeof(TextBlock));
                        label_2.SetValue(TextBlock.TextProperty, _menuName);
                        label_2.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                        label_2.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

                        spFactory_2.AppendChild(img_2);
                        spFactory_2.AppendChild(label_2);

                        var dt_2 = new DataTemplate();
                        dt_2.VisualTree = spFactory_2;

                        btn.ContentTemplate = dt_2;

                        #endregion
                    }

                    if (transList[i].MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                    {
                        sp.Children.Add(btn);
                    }
                }
            }
        }

        // Stays empty unless a Return button is added.
        LandevelMenuItemData fmData = new LandevelMenuItemData();

        // The Return button carries the module in its tag, and its handler rebuilds the module
        // choice screen.
        if (isBackBtn)
        {
            SimpleButton btn = new SimpleButton();
            string _menuName = "Return";
            btn.FontSize = 20;
            btn.Margin = new Thickness(2);
            btn.FontWeight = FontWeights.Bold;
            btn.CornerRadius = new CornerRadius(5);
            btn.Height = 100;
            btn.Width = 250;

            btn.Content = _menuName;

            fmData.MenuItemName = _menuName;
            fmData.Module = moduleName;

            btn.ToolTip = _menuName;
            btn.Tag = fmData;

            btn.Click += UserScreenClick1;

            sp.Children.Add(btn);
        }


        // A tile is 220 wide plus 5 margin on each side, 230 in all, so a width of 600 fits two
        // per row and 1000 fits four. The count includes the Return button when one is added.
        if (sp.Children.Count > 6)
        {
            sp.MaxWidth = 1000;
        }
        else if (sp.Children.Count <= 6)
        {
            sp.MaxWidth = 600;
        }

        grid.Children.Add(sp);
        scrollViewer.Content = grid;

        _buttonsPanel.btnsGrid.Children.Add(scrollViewer);

        // Callers clear LayoutRoot before adding this panel; WPF lets an element have only one
        // parent, and the same instance is returned on every call.
        return _buttonsPanel;
    }

    /// <summary>
    /// Maps a rotation index to an icon path; an index of 6 or more gives an empty string.
    /// </summary>
    private string GetTransImagePath(int index)
    {
        List<string> imagesList = new List<string>();

        imagesList.Add(@"Images/Business Objects/BOOrderItem_32x32.png");
        imagesList.Add(@"SvgImages/Business Objects/BO_Price_Item.svg");
        imagesList.Add(@"DevAV/Actions/NewSales_32x32.png");
        imagesList.Add(@"SvgImages/Business Objects/BO_Quote.svg");
        imagesList.Add(@"SvgImages/Business Objects/BO_Sale.svg");
        imagesList.Add(@"Images/Business Objects/BOOrder_32x32.png");

        if(imagesList.Count > index)
        {
            return imagesList[index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Clears the screen and shows the reports of the module stored in the Reports button's tag.
    /// </summary>
    private void BtnReport_Click(object sender, RoutedEventArgs e)
    {
        _mainWinPanel.LayoutRoot.Children.Clear();
        var btn = sender as SimpleButton;
        if (btn != null)
        {
            if (btn.Tag != null)
                _mainWinPanel.LayoutRoot.Children.Add(AddReportsMenuProcess(btn.Tag.ToString(), false));
        }
    }

    /// <summary>
    /// Eleven icon paths for report tiles, rebuilt as a new list on each call.
    /// </summary>
    private List<string> GetImagesList()
    {
        return new List<string>()
        {
            @"DevAV/Sales/SalesPeriodMonth_32x32.png",
            @"SvgImages/Chart/ChartType_Line3DStacked.svg",
            @"DevAV/Print/SalesSummary_32x32.png",
            @"SvgImages/Dashboards/ChartStackedLine.svg",
            @"SvgImages/Dashboards/ChartPoints.svg",
            @"SvgImages/XAF/Navigation_Item_PivotChart.svg",
            @"SvgImages/XAF/Action_ModelDifferences_Import.svg",
            @"SvgImages/XAF/Action_PivotChart_Data_Unbind.svg",
            @"SvgImages/Toolbox Items/Sparkline.svg",
            @"SvgImages/Spreadsheet/YellowGreenColorScale.svg",
            @"Images/Miscellaneous/RunChartDesigner_32x32.png"
        };
    }

    /// <summary>
    /// An index outside 0 to 10 gives an empty string.
    /// </summary>
    private string GetImageName(int index)
    {
        List<string> imagesList = GetImagesList();
        if(imagesList.Count > index)
        {
            return imagesList[index];
        }

        return string.Empty;
    }

    /// <summary>
    /// Fills the shared _buttonsPanel with the reports screen: Return and log-out buttons in
    /// logoutGrid, and one tile for each report row of the role in moduleName in btnsGrid. It
    /// returns the same panel instance that AddMenu returns.
    /// </summary>
    private UIElement AddReportsMenuProcess(string moduleName, bool isBackBtn)
    {
        _buttonsPanel.logoutGrid.Children.Clear();
        _buttonsPanel.btnsGrid.Children.Clear();

        // The list is filtered on moduleName, the module the Reports button was tagged with, and
        // moduleName also reaches the Return button's tag.
        List<LandevelMenuItemData> reportsMenusList = _userMenuList.Where(x => x.Module.Equals(moduleName) && x.MenuItemTypeId.Equals((int)MenuItemTypeId.Reports)).ToList();
        
        ScrollViewer scrollViewer = new ScrollViewer();
        scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

        Grid grid = new Grid();

        WrapPanel sp = new WrapPanel();
        sp.VerticalAlignment = VerticalAlignment.Top;
        sp.HorizontalAlignment = HorizontalAlignment.Center;
        sp.Orientation = Orientation.Horizontal;

        SimpleButton btnHome = new SimpleButton();
        btnHome.HorizontalAlignment = HorizontalAlignment.Left;
        btnHome.VerticalAlignment = VerticalAlignment.Top;
        btnHome.FontSize = 18;
        btnHome.Margin = new Thickness(20, 20, 0, 0);
        btnHome.FontWeight = FontWeights.Bold;
        btnHome.CornerRadius = new CornerRadius(25);
        btnHome.Height = 80;
        btnHome.Width = 140;

        LandevelMenuItemData returnMenutData = new LandevelMenuItemData();

        // Loads the built-in "Reset" image at 32x32 by name, not by path.
        var imgae = DevExpress.Xpf.Core.DXImageHelper.GetImageSource("Reset", DevExpress.Utils.Design.ImageSize.Size32x32);

        string _menuName = "Return";
        var spFactory_0 = new FrameworkElementFactory(typeof(StackPanel));

        var img_0 = new FrameworkElementFactory(typeof(Image));
        img_0.SetValue(Image.SourceProperty, imgae);
        img_0.SetValue(FrameworkElement.HeightProperty, (double)55);

        var label_0 = new FrameworkElementFactory(typeof(TextBlock));
        label_0.SetValue(TextBlock.TextProperty, _menuName);
        label_0.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
        label_0.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);

        spFactory_0.AppendChild(img_0);
        spFactory_0.AppendChild(label_0);

        var dt_0 = new DataTemplate();
        dt_0.VisualTree = spFactory_0;

        btnHome.ContentTemplate = dt_0;

        // The Return tag holds only a name and module; UserScreenClick1 does not read it and
        // rebuilds the module choice screen.
        returnMenutData.MenuItemName = _menuName;
        returnMenutData.Module = moduleName;

        btnHome.ToolTip = _menuName;
        btnHome.Tag = returnMenutData;

        btnHome.Click += UserScreenClick1;

        SimpleButton btnLogOut = new SimpleButton();
        btnLogOut.HorizontalAlignment = HorizontalAlignment.Right;
        btnLogOut.VerticalAlignment = VerticalAlignment.Top;
        btnLogOut.FontSize = 20;
        btnLogOut.Margin = new Thickness(2);
        btnLogOut.FontWeight = FontWeights.Bold;
        btnLogOut.CornerRadius = new CornerRadius(10);
        btnLogOut.Height = 50;
        btnLogOut.Width = 100;
        btnLogOut.Margin = new Thickness(0, 20, 20, 0);
        
        var imgaeSource = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(@"SvgImages/XAF/Action_Exit.svg"));
        if (imgaeSource != null)
        {
            btnLogOut.Glyph = imgaeSource;
        }

        btnLogOut.Foreground = Brushes.IndianRed;

        btnLogOut.Click += BtnLogOut_Click;

        // Return goes on the left and log-out on the right of the same grid.
        _buttonsPanel.logoutGrid.Children.Add(btnHome);
        _buttonsPanel.logoutGrid.Children.Add(btnLogOut);

        if (reportsMenusList.Count > 0)
        {
            int imageIndex = 0;
            for (int i = 0; i < reportsMenusList.Count; i++)
            {
                // Cycles over the eleven icons: tiles 1 to 11 use indexes 0 to 10, tile 12 uses
                // index 0 again, tile 13 index 1.
                if(imageIndex == 11)
                {
                    imageIndex = 0;
                }
                SimpleButton btn = new SimpleButton();
                btn.FontSize = 16;
                btn.Margin = new Thickness(5);
                btn.FontWeight = FontWeights.Bold;
                btn.CornerRadius = new CornerRadius(25);
                btn.Height = 100;
                btn.Width = 200;

                // Same label rule as the transaction tiles: caption, or name when the caption is
                // exactly empty.
                string _reportMenuName = reportsMenusList[i].MenuItemCaption == string.Empty ? reportsMenusList[i].MenuItemName : reportsMenusList[i].MenuItemCaption;

                var spFactory_1 = new FrameworkElementFactory(typeof(StackPanel));

                var img_1 = new FrameworkElementFactory(typeof(Image));
                var label_1 = new FrameworkElementFactory(typeof(TextBlock));

                label_1.SetValue(TextBlock.TextProperty, _reportMenuName);
                label_1.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                label_1.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                label_1.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);

                var dt = new DataTemplate();

                #region Bind Image

                // The index stays within 0 to 10 here, so a path is always found in the list.
                string imageStr = GetImageName(imageIndex);

                // Tried as a raster image first, and as an SVG when that gives null.
                var reportImage = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(imageStr);
                if (reportImage == null)
                {
                    reportImage = DevExpress.Xpf.Core.Native.WpfSvgRenderer.CreateImageSource(DevExpress.Xpf.Core.DXImageHelper.GetImageUri(imageStr));
                }

                img_1.SetValue(Image.SourceProperty, reportImage);
                img_1.SetValue(FrameworkElement.HeightProperty, (double)55);
                #endregion

                spFactory_1.AppendChild(img_1);
                spFactory_1.AppendChild(label_1);

                dt.VisualTree = spFactory_1;

                btn.ContentTemplate = dt;

                imageIndex++;

                btn.ToolTip = _reportMenuName;
                // The tag holds the report row so UserScreenClick can open it.
                btn.Tag = reportsMenusList[i];

                btn.Click += UserScreenClick;

                if (reportsMenusList[i].MenuItemTypeId == (int)MenuItemTypeId.Reports)
                {
                    sp.Children.Add(btn);
                }
            }
        }

        // A tile is 200 wide plus 10 of margin, 210 in all, so 600 fits two per row, 1000 fits
        // four and 1100 fits five.
        if (sp.Children.Count > 15)
        {
            sp.MaxWidth = 1100;
        }
        else if(sp.Children.Count <= 15 && sp.Children.Count > 6)
        {
            sp.MaxWidth = 1000;
        }
        else if (sp.Children.Count <= 6)
        {
            sp.MaxWidth = 600;
        }

        grid.Children.Add(sp);
        scrollViewer.Content = grid;

        _buttonsPanel.btnsGrid.Children.Add(scrollViewer);

        return _buttonsPanel;
    }
    
    #region Btn Events

    /// <summary>
    /// Shuts down the whole application, not just the user session.
    /// </summary>
    private void BtnLogOut_Click(object sender, RoutedEventArgs e)
    {
        if (Application.Current != null)
            Application.Current.Shutdown();
    }

    /// <summary>
    /// Ignores the sender's tag and rebuilds the module choice screen from _moduleList.
    /// </summary>
    private void UserScreenClick1(object sender, RoutedEventArgs e)
    {
        PrapareModuleWiseMenuButtons();
    }

    /// <summary>
    /// Opens the item stored in the button's tag; any other sender or tag does nothing.
    /// </summary>
    private void UserScreenClick(object sender, RoutedEventArgs e)
    {
        var btn = sender as SimpleButton;
        if (btn != null)
        {
            var menuItemData = btn.Tag as LandevelMenuItemData;
            if (menuItemData != null)
                AddUserScreenPage(menuItemData);
        }
    }

    /// <summary>
    /// The layout is cleared before the control is built, so a null result leaves an empty screen.
    /// </summary>
    private void AddUserScreenPage(LandevelMenuItemData fmData)
    {
        _mainWinPanel.LayoutRoot.Children.Clear();
        UIElement ucDta = GetUCData(fmData);
        if (ucDta != null)
            _mainWinPanel.LayoutRoot.Children.Add(ucDta);
    }

    /// <summary>
    /// Returns the framed control for an item. Reports with a transaction id are built from that
    /// transaction's control; reports without one become a dynamic report; everything else is
    /// opened as a transaction. A null from any lookup step gives null.
    /// </summary>
    private UIElement GetUCData(LandevelMenuItemData fmData)
    {
        if(fmData.MenuItemTypeId == (int)MenuItemTypeId.Reports)
        {
            // Starts from the id loaded with the row; a non-empty lookup result below replaces it.
            string transID = fmData.ExistingTransactionId;
            if(fmData.BaseMenuItemId > 0)
            {
                // SystemReports is checked before UserReports, so an id listed in both takes its
                // value from SystemReports; an id listed in neither returns no result set.
                string qry = "declare @menuItemId int set @menuItemId =  " + fmData.BaseMenuItemId.ToString() + "\r\n" +
                  "if exists(Select MenuItemId from dbo.SystemReports where MenuItemId = @menuItemId)\r\n" +
                  "begin\r\n" +
                  "Select ExistingTransactionId from dbo.SystemReports where MenuItemId = @menuItemId \r\n" +
                  "end\r\n" +
                  "else if exists(Select MenuItemId from dbo.UserReports where MenuItemId = @menuItemId)\r\n" +
                  "begin\r\n" +
                  "Select ExistingTransactionId from dbo.UserReports where MenuItemId = @menuItemId \r\n" +
                  "end";
                string _result = new GetDataBaseResultHelper().GetResultFromDB(qry);
                if(!string.IsNullOrEmpty(_result))
                {
                    transID = _result;
                }
            }
            

            // "0" is treated like an empty id and leads to the dynamic report path.
            if (!string.IsNullOrEmpty(transID) && !transID.Equals("0"))
            {
                // Example: "12,15" looks up the transaction menu data for "12", while the full
                // "12,15" is passed to GetReportFeturesData.
                string[] splittedArray = transID.Split(',');
                if (splittedArray != null && splittedArray.Count() > 0)
                {
                    LandevelMenuItemData transMenuItemData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(splittedArray[0]);
                    if (transMenuItemData != null)
                    {
                        UserControl ucdata = new FI_Acc_TouchLib.Transactions.AccERPMenuHelper().GetUCData(transMenuItemData);
                        if(ucdata != null)
                        {
                            string _errorMsg = string.Empty;
                            var reportFeturesData = new FI_Acc_TouchLib.Transactions.AccERPMenuHelper().GetReportFeturesData(transID, fmData, ucdata, out _errorMsg);

                            if (reportFeturesData != null)
                            {
                                return AddUserReportWithSMS(reportFeturesData, fmData);
                            }
                        }
                    }
                }
            }
            else
            {
                // Reports without a transaction id are built from MenuItemId alone by
                // DynamicUserReports.
                return AddUserReportWithSMS(new GarbeVik.DynamicUserReports(fmData.MenuItemId,fmData), fmData);
            }
        }
        else
        {
            // A null control from the helper makes AddV2LandevelTransaction return null.
            return AddV2LandevelTransaction(new FI_Acc_TouchLib.Transactions.AccERPMenuHelper().GetUCData(fmData), fmData);
        }

        return null;
    }

    /// <summary>
    /// Wraps a report control in a report frame titled with the caption, or the name when the
    /// caption is exactly empty. The cast with 'as' gives null when ctrl does not implement
    /// IReportWithSMS. Buttons are hidden per right only when ValidateUserRoleForInterface returns
    /// true; otherwise they all stay visible.
    /// </summary>
    public UIElement AddUserReportWithSMS(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        TouchReportWithSMSWindowUC reportWithSMS = new TouchReportWithSMSWindowUC(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, landevelMenuItemData.MenuItemId, ctrl as CalroVio.Enums.IReportWithSMS);
        {
            reportWithSMS.btnHome.Tag = landevelMenuItemData;
            reportWithSMS.btnHome.Click += BtnHome_Click;

            reportWithSMS.btnClear.Tag = landevelMenuItemData;
            // Clear uses the refresh handler, which rebuilds the whole page from the same item
            // data.
            reportWithSMS.btnClear.Click += BtnRefresh_Click;

            GetMstListHelper getMstListHelper = new GetMstListHelper();
            if (getMstListHelper.ValidateUserRoleForInterface())
            {
                // Each right flag of 0 collapses its button, so it takes no space in the layout.
                if (landevelMenuItemData.CanPrintDesign == 0)
                {
                    reportWithSMS.btnPrintDesign.Visibility = Visibility.Collapsed;
                }
                if (landevelMenuItemData.CanPrint == 0)
                {
                    reportWithSMS.btnPrint.Visibility = Visibility.Collapsed;
                }
                if (landevelMenuItemData.CanConfiguration == 0)
                {
                    reportWithSMS.btnConfig.Visibility = Visibility.Collapsed;
                }
                if (landevelMenuItemData.CanExport == 0)
                {
                    reportWithSMS.btnExport.Visibility = Visibility.Collapsed;
                }
                if (landevelMenuItemData.CanEmail == 0)
                {
                    reportWithSMS.btnEmail.Visibility = Visibility.Collapsed;
                }
                if (landevelMenuItemData.CanCancel == 0)
                {
                    reportWithSMS.btnSMS.Visibility = Visibility.Collapsed;
                }
            }

            // The frame keeps the item data in its own Tag as well as on its Home and Clear
            // buttons.
            reportWithSMS.Tag = landevelMenuItemData;

            reportWithSMS.ContentPanel.Children.Add(ctrl);

            return reportWithSMS;
        }
    }

    /// <summary>
    /// Wraps a transaction control in a transaction frame, or returns null when there is no
    /// control. Save, Print, Reprint and Configuration are hidden only when the role check passes
    /// and the matching right is 0.
    /// </summary>
    private UIElement AddV2LandevelTransaction(UIElement ctrl, LandevelMenuItemData landevelMenuItemData)
    {
        if(ctrl != null)
        {
            TouchTransWin touchTransWin = new TouchTransWin(landevelMenuItemData.MenuItemCaption == string.Empty ? landevelMenuItemData.MenuItemName : landevelMenuItemData.MenuItemCaption, ctrl);
            {
                touchTransWin.btnHome.Tag = landevelMenuItemData;
                touchTransWin.btnHome.Click += BtnHome_Click;

                touchTransWin.btnRefresh.Tag = landevelMenuItemData;
                touchTransWin.btnRefresh.Click += BtnRefresh_Click;

                touchTransWin.btnConfiguration.Tag = landevelMenuItemData;
                // Configuration is wired to the refresh handler, so a click reloads the page the
                // same way Refresh does.
                touchTransWin.btnConfiguration.Click += BtnRefresh_Click;

                GetMstListHelper getMstListHelper = new GetMstListHelper();
                if (getMstListHelper.ValidateUserRoleForInterface())
                {
                    if (landevelMenuItemData.CanSave == 0)
                    {
                        touchTransWin.btnSave.Visibility = Visibility.Collapsed;
                    }
                    if (landevelMenuItemData.CanPrint == 0)
                    {
                        touchTransWin.btnPrint.Visibility = Visibility.Collapsed;
                    }
                    if (landevelMenuItemData.CanReprint == 0)
                    {
                        touchTransWin.btnReprint.Visibility = Visibility.Collapsed;
                    }
                    if (landevelMenuItemData.CanConfiguration == 0)
                    {
                        touchTransWin.btnConfiguration.Visibility = Visibility.Collapsed;
                    }
                }

                // The frame keeps the item data in its own Tag as well as on its buttons.
                touchTransWin.Tag = landevelMenuItemData;

                touchTransWin.ContentPanel.Children.Add(ctrl);

                return touchTransWin;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns to the item's module menu without a Return button. The tag must be a
    /// LandevelMenuItemData with a Module.
    /// </summary>
    private void BtnHome_Click(object sender, RoutedEventArgs e)
    {
        var btn = sender as Button;
        if (btn != null)
        {
            var umi = btn.Tag as LandevelMenuItemData;

            // Clearing first detaches the shared _buttonsPanel from LayoutRoot, so AddMenu's
            // result can be added again.
            _mainWinPanel.LayoutRoot.Children.Clear();
            _mainWinPanel.LayoutRoot.Children.Add(AddMenu(umi.Module,false));
        }
    }

    /// <summary>
    /// Reopens the same item from the button's tag; GetUCData builds a new control and frame, so
    /// the old control and anything entered in it are dropped.
    /// </summary>
    private void BtnRefresh_Click(object sender, RoutedEventArgs e)
    {
        var btn = sender as Button;
        if (btn != null)
        {
            var umi = btn.Tag as LandevelMenuItemData;

            AddUserScreenPage(umi);
        }
    }
    #endregion Btn Events
    #endregion
}
