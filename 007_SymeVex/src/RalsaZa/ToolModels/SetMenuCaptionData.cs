/*
 * Holds a caption for a menu entry chosen by module, menu type and menu item, and raises
 * PropertyChanged after each set. With a handler attached, the notifier turns a null Module or
 * MenuType into an empty string and a null MenuItemData into a new empty item. Caption gets no
 * fallback and keeps whatever is assigned.
 */
using System;
using System.ComponentModel;
using FI_SessionLib.Constants;

namespace RalsaZa.ToolModels
{
    public class SetMenuCaptionData : INotifyPropertyChanged
    {
        #region Properties Region

        string module = string.Empty;
        public string Module
        {
            get { return module; }
            set { module = value; FireProperyChanged("Module"); }
        }

        string menuType = string.Empty;
        public string MenuType
        {
            get { return menuType; }
            set { menuType = value; FireProperyChanged("MenuType"); }
        }

        LandevelMenuItemData menuItemData = new LandevelMenuItemData();
        public LandevelMenuItemData MenuItemData
        {
            get { return menuItemData; }
            set { menuItemData = value; FireProperyChanged("MenuItemData"); }
        }

        string caption = string.Empty;
        public string Caption
        {
            get { return caption; }
            set { caption = value; FireProperyChanged("Caption"); }
        }

        #endregion

        #region Property Changed 

        public event PropertyChangedEventHandler PropertyChanged;
        private void FireProperyChanged(string propertyName)
        {
            // The fallbacks below sit inside this check, so they run only while at least one
            // handler is attached and the name is non-empty.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Each fallback assigns through its setter, which re-enters this method once with
                // a non-null value and raises the same name again before stopping.
                if (propertyName.Equals("MenuType"))
                {
                    if (MenuType == null)
                    {
                        MenuType = string.Empty;
                    }
                }
                if (propertyName.Equals("MenuItemData"))
                {
                    if (MenuItemData == null)
                    {
                        MenuItemData = new LandevelMenuItemData();
                    }
                }
                if (propertyName.Equals("Module"))
                {
                    if (Module == null)
                    {
                        Module = string.Empty;
                    }
                }
            }
        }
        #endregion

    }
}
