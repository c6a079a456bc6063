using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// A sub menu (a row of dbo.Menu) as the sub menu creation and move screens edit it: the menu
    /// type, module and sub module it sits under, its caption, the menu item chosen to move and the
    /// sub module it moves to.
    /// </summary>
    public class SubMenuData : INotifyPropertyChanged
    {
        private int entityId;
        private MstType menuType = new MstType();
        private MstType module = new MstType();
        private MstType subModule = new MstType();
        private MstType moveSubModule = new MstType();
        private LandevelMenuItemData menu;
        private string subMenu = string.Empty;
        private string moduleName = string.Empty;

        public int EntityId
        {
            get { return entityId; }
            set { entityId = value; FirePropertyChanged("EntityId"); }
        }

        public MstType MenuType
        {
            get { return menuType; }
            set { menuType = value; FirePropertyChanged("MenuType"); }
        }

        public MstType Module
        {
            get { return module; }
            set { module = value; FirePropertyChanged("Module"); }
        }

        public MstType SubModule
        {
            get { return subModule; }
            set { subModule = value; FirePropertyChanged("SubModule"); }
        }

        public MstType MoveSubModule
        {
            get { return moveSubModule; }
            set { moveSubModule = value; FirePropertyChanged("MoveSubModule"); }
        }

        public LandevelMenuItemData Menu
        {
            get { return menu; }
            set { menu = value; FirePropertyChanged("Menu"); }
        }

        public string SubMenu
        {
            get { return subMenu; }
            set { subMenu = value; FirePropertyChanged("SubMenu"); }
        }

        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; FirePropertyChanged("ModuleName"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
