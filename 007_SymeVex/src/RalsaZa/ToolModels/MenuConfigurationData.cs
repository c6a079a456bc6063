/*
 * Holds a menu item with its name, module and a hide flag. It declares a PropertyChanged event
 * without listing INotifyPropertyChanged. FirePropertyChanged never raises that event; its one
 * effect, while a handler is attached, is replacing a null MenuItemData with a new instance.
 */
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class MenuConfigurationData
    {
        string name = string.Empty;
        string module = string.Empty;
        LandevelMenuItemData menuItemData = new LandevelMenuItemData();

        public LandevelMenuItemData MenuItemData { get { return menuItemData; } set { menuItemData = value; FirePropertyChanged("MenuItemData"); } }

        /// <summary>
        /// Name and Module bypass FirePropertyChanged entirely.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }

        public string Module { get { return module; } set { module = value; } }

        int hide;
        public int Hide { get { return hide; } set { hide = value; FirePropertyChanged("Hide"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                if (propertyName.Equals("MenuItemData")) { if (MenuItemData == null) { MenuItemData = new LandevelMenuItemData(); } }
            }
        }
    }
}
