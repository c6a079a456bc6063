/*
 * A WPF menu item that sends its Click to one of two callbacks, chosen by the constructor. An
 * IMenuItem gets the clicked sender through MenuItemClickEvent. An IFContextMenu is asked through
 * MenuItemClick, and when it returns non-null and Tag holds FTransFeaturesData, row calculations
 * run on that data using address. The name-only and parameterless constructors attach no click
 * handler.
 */
using FI_TransDesigner.Rules;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    public class CustomMenuItem : MenuItem
    {
        #region Variables
        /// <summary>
        /// Passed to RowAddFunctionsCalculations on a context-menu click. It starts empty in three
        /// constructors and stays null in the IMenuItem-only and parameterless ones until a caller
        /// sets it.
        /// </summary>
        public string address;
        private IMenuItem _iMenuItem;
        IFContextMenu _icontextMenu;
        #endregion Variables

        #region Constructor
        public CustomMenuItem() { }
        public CustomMenuItem(IMenuItem iMenuItem, string name)
        {
            address = string.Empty;
            _iMenuItem = iMenuItem;
            this.Name = name;
            this.Header = name;
            this.Click += new RoutedEventHandler(this.CustomMenuItem_Click);
        }
        public CustomMenuItem(IMenuItem iMenuItem)
        {
            _iMenuItem = iMenuItem;
            this.Click += new RoutedEventHandler(this.CustomMenuItem_Click);
        }
        public CustomMenuItem(IFContextMenu ifTMenuItem, string name)
        {
            address = string.Empty;
            _icontextMenu = ifTMenuItem;
            this.Name = name;
            this.Header = name;
            this.Click += new RoutedEventHandler(this.FTCustomMenuItem_Click);
        }
        public CustomMenuItem(string name)
        {
            address = string.Empty;
            this.Name = name;
            this.Header = name;
        }

        #endregion Constructor
        #region Events

        #region Click
        private void CustomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_iMenuItem != null)
            {
                _iMenuItem.MenuItemClickEvent(sender);
            }
        }
        private void FTCustomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // MenuItemClick is called whatever Tag holds; its result is only checked for null
            // before Tag is tested.
            if (_icontextMenu != null && _icontextMenu.MenuItemClick(sender) != null)
            {
                if (this.Tag != null)
                {
                    if (this.Tag is FTransFeaturesData)
                    {
                        FTransFeaturesData currentObjV2 = (FTransFeaturesData)this.Tag;

                        FIDevExpHelper otherExtObj = new FIDevExpHelper();
                        otherExtObj.RowAddFunctionsCalculations(this.address, currentObjV2._headerData, currentObjV2);

                    }
                }
            }
        }
        #endregion

        #endregion Events
    }
}
