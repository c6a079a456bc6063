/*
 * Attaches a settings-style drop-down menu to a button that sits inside a DevExpress grid cell.
 * When the button loads, it follows its cell data to the owning TableView and GridControl, reads
 * the MstBFD stored in the grid's Tag, and builds one menu entry per item in that object's custom
 * menu list. Each entry is a CustomBarButtonItem that remembers its IFContextMenu handler and
 * carries the grid in its Tag. Clicking an entry passes the grid to that handler's MenuItemClick.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using ZenviRex.MastersData;
using System;
using System.Windows;

namespace ZenviRex.Controls
{
    public class CustomDropDownButton : DropDownButton
    {
        public CustomDropDownButton() : base()
        {


            // Fixed look shared by every instance: bold text, rounded corners, centred content and
            // a settings glyph in place of the usual arrow.
            this.Margin = new Thickness(2);
            this.FontWeight = FontWeights.Bold;
            this.CornerRadius = new System.Windows.CornerRadius(8);
            this.HorizontalContentAlignment = HorizontalAlignment.Center;
            this.VerticalContentAlignment = VerticalAlignment.Center;
            this.ArrowGlyph = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(@"DevAV/Actions/ViewSetting_16x16.png");
            // The menu is built on Loaded rather than in the constructor because DataContext and
            // the grid's visual parent only exist once the button is in the tree.
            this.Loaded += CustomDropDownButton_Loaded;
        }

        /// <summary>
        /// Each guard below stops quietly when it fails, leaving the button without popup content.
        /// The checks run in this order: cell data, then TableView, then GridControl parent, then
        /// an MstBFD Tag, then a non-empty menu list. Loaded can fire again when the element
        /// re-enters the tree, and each time a fresh popup replaces the previous one.
        /// </summary>
        private void CustomDropDownButton_Loaded(object sender, RoutedEventArgs e)
        {
            DropDownButton dropdownbtn = sender as DropDownButton;

            if (dropdownbtn != null && dropdownbtn.DataContext != null)
            {
               EditGridCellData editGrid=  dropdownbtn.DataContext as DevExpress.Xpf.Grid.EditGridCellData;

                if (editGrid != null && editGrid.View != null && editGrid.View is TableView)
                {
                    DevExpress.Xpf.Grid.TableView tablview = editGrid.View as DevExpress.Xpf.Grid.TableView;

                    if (tablview != null && tablview.Parent is GridControl)
                    {
                     var grid=  tablview.Parent as GridControl;
                        if (grid != null && grid.Tag != null && grid.Tag is MstBFD)
                        {
                            MstBFD mstbfd = (MstBFD)grid.Tag;
                            if (mstbfd._customMenuItemsList != null && mstbfd._customMenuItemsList.Count >0)
                            {
                                DevExpress.Xpf.Bars.PopupMenu popup = new PopupMenu();
                                for (int i = 0; i < mstbfd._customMenuItemsList.Count; i++)
                                {
                                    // The menu text comes from the entry's Header, and the click
                                    // behaviour comes from its IFContextMenu.
                                    CustomBarButtonItem item = new CustomBarButtonItem(mstbfd._customMenuItemsList[i]._ifContextmenu,mstbfd._customMenuItemsList[i].Header);
                                    item.Glyph = mstbfd._customMenuItemsList[i].imgSrc;
                                    // Storing the grid here is what the item's click handler
                                    // checks for before it forwards the call.
                                    item.Tag = grid;
                                    // A new ResourceDictionary is loaded from the pack URI for
                                    // each item, and the "mstContextMenuSettings" style is read
                                    // from it.
                                    ResourceDictionary resoursedictionary = new ResourceDictionary();
                                    resoursedictionary.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);
                                    item.Style = (System.Windows.Style)resoursedictionary["mstContextMenuSettings"];

                                    popup.Items.Add(item);
                                }

                                dropdownbtn.PopupContent = popup;
                            }
                        }
                    }

                }
            }
        }

        private void CustomDropDownButton_Click(object sender, RoutedEventArgs e)
        {
            DropDownButton dropdownbtn = sender as DropDownButton;
            if (dropdownbtn != null) {
                DevExpress.Xpf.Bars.PopupMenu popup = new PopupMenu();
                DevExpress.Xpf.Bars.BarButtonItem zoom_in = new DevExpress.Xpf.Bars.BarButtonItem();
                zoom_in.Content = "Zoom In";

                DevExpress.Xpf.Bars.BarButtonItem zoom_out = new DevExpress.Xpf.Bars.BarButtonItem();
                zoom_out.Content = "Zoom Out";
                popup.Items.Add(zoom_in);
                popup.Items.Add(zoom_out);
                dropdownbtn.PopupContent = popup;
            }
        }
    }

    /// <summary>
    /// Menu entry that sends its click to an IFContextMenu and passes along the GridControl held in
    /// its Tag.
    /// </summary>
    public class CustomBarButtonItem: BarButtonItem
    {
        IFContextMenu _icontextMenu;
        public CustomBarButtonItem(IFContextMenu ifTMenuItem,string name) : base()
        {
            _icontextMenu = ifTMenuItem;
            this.Content = name;

            this.ItemClick += CustomBarButtonItem_ItemClick;
        }

        /// <summary>
        /// Nothing happens unless the Tag holds a GridControl and a handler was supplied. For
        /// example, an item whose Tag was never set ignores clicks.
        /// </summary>
        private void CustomBarButtonItem_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            BarButtonItem btnitem = sender as BarButtonItem;
            if (btnitem != null && btnitem.Tag!=null && btnitem.Tag is GridControl)
            {
              if(_icontextMenu != null)
                {
                    _icontextMenu.MenuItemClick(sender, btnitem.Tag);
                }
            }
        }
    }
}
