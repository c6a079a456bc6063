/*
 * Holds one shortcut assignment for data binding: a user, a module, a menu type, a menu item, a
 * shortcut key and an integer apply-all value. Each setter stores its field and then calls
 * FireProperyChanged, which replaces a null with an empty string or a new object before raising
 * PropertyChanged. With the non-null field defaults, none of the reference-type properties ever
 * reads back as null.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace SymeVex.ViewModels
{
    public class UsersShortcutsData : INotifyPropertyChanged
    {
        #region Properties

        public CommonMstData User
        {
            get
            {
                return user;
            }

            set
            {
                user = value;
                FireProperyChanged("User");
            }
        }
        public string Module
        {
            get
            {
                return module;
            }

            set
            {
                module = value;
                FireProperyChanged("Module");
            }
        }

        public string MenuType
        {
            get
            {
                return menuType;
            }

            set
            {
                menuType = value;
                FireProperyChanged("MenuType");
            }
        }
        public LandevelMenuItemData MenuItemData
        {
            get
            {
                return menuItemData;
            }

            set
            {
                menuItemData = value;
                FireProperyChanged("MenuItemData");
            }
        }        

        public string ShortcutKey
        {
            get
            {
                return shortcutKey;
            }

            set
            {
                shortcutKey = value;
                FireProperyChanged("ShortcutKey");
            }
        }
        /// <summary>
        /// ApplyAll is an int, so it has no null case; FireProperyChanged has no branch for it and
        /// just raises the event.
        /// </summary>
        public int ApplyAll
        {
            get
            {
                return applyAll;
            }

            set
            {
                applyAll = value;
                FireProperyChanged("ApplyAll");
            }
        }

        #endregion

        #region Property Changed Event Methods

        /// <summary>
        /// Property Changed Events
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Fire Property Changed Event
        /// </summary>
        /// <param name="propertyName"></param>
        private void FireProperyChanged(string propertyName)
        {
            // A null or empty property name raises no event at all.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                switch (propertyName)
                {
                    case "MenuType":
                        // Assigning through the property re-enters the setter. For example,
                        // setting MenuType to null stores null, then this line stores
                        // string.Empty, and the nested call raises MenuType with the new value.
                        // The outer call then raises MenuType again, so listeners are notified
                        // twice.
                        if (MenuType == null)
                        {
                            MenuType = string.Empty;
                        }
                        break;
                    case "User":
                        if (User == null)
                        {
                            User = new CommonMstData();
                        }
                        break;
                    case "MenuItemData":
                        if (MenuItemData == null)
                        {
                            MenuItemData = new LandevelMenuItemData();
                        }
                        break;
                    case "ShortcutKey":
                        if (ShortcutKey == null)
                        {
                            ShortcutKey = string.Empty;
                        }
                        break;
                    case "Module":
                        if (this.Module == null)
                        {
                            this.Module = string.Empty;
                        } 
                        break;
                }
                // The event is raised only after any null replacement, so handlers read the
                // substituted value rather than null.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Fields

        /// <summary>
        /// Within this class the fields are written only through their setters. Together with these
        /// non-null start values, that keeps every reference-type getter from returning null.
        /// </summary>
        CommonMstData user = new CommonMstData();

        string menuType = string.Empty;

        int applyAll=0;

        LandevelMenuItemData menuItemData = new LandevelMenuItemData();

        string shortcutKey = string.Empty;

        string module=string.Empty;
        

        #endregion

    }
}
