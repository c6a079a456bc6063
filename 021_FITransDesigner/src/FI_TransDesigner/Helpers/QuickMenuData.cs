/*
 * Holds the fields that describe one quick-menu entry: its menu, module and type, and the table,
 * column and caption it maps to. Every property setter stores the value and then raises
 * PropertyChanged with that property's name, so data-bound views refresh on each assignment. The
 * setters share no state beyond their own backing fields, and nothing requires the properties to
 * be set in any order.
 */
#nullable enable

using System.ComponentModel;

namespace FI_TransDesigner.Helpers
{
    public class QuickMenuData : INotifyPropertyChanged
    {
        /// <summary>
        /// The event starts with a no-op handler, so raising it from a setter has a delegate to
        /// call even before anything subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        public QuickMenuData() { }

        /// <summary>
        /// Each setter below stores the value and then notifies. It makes no comparison with the
        /// old value, so assigning the same value again still raises the event.
        /// </summary>
        public string Menu
        {
            get => menu;
            set
            {
                menu = value;
                FirePropertyChanged(nameof(Menu));
            }
        }

        public string Module
        {
            get => module;
            set
            {
                module = value;
                FirePropertyChanged(nameof(Module));
            }
        }

        public string SubModule
        {
            get => subModule;
            set
            {
                subModule = value;
                FirePropertyChanged(nameof(SubModule));
            }
        }

        public int MenuItemId
        {
            get => menuItemId;
            set
            {
                menuItemId = value;
                FirePropertyChanged(nameof(MenuItemId));
            }
        }

        public string MenuType
        {
            get => menuType;
            set
            {
                menuType = value;
                FirePropertyChanged(nameof(MenuType));
            }
        }

        public string BlockName
        {
            get => blockName;
            set
            {
                blockName = value;
                FirePropertyChanged(nameof(BlockName));
            }
        }

        /// <summary>
        /// Selected is an int rather than a bool, and the class puts no range on it beyond storing
        /// it and notifying.
        /// </summary>
        public int Selected
        {
            get => selected;
            set
            {
                selected = value;
                FirePropertyChanged(nameof(Selected));
            }
        }

        public string TypeName
        {
            get => typeName;
            set
            {
                typeName = value;
                FirePropertyChanged(nameof(TypeName));
            }
        }
        public string TableName
        {
            get => tableName;
            set
            {
                tableName = value;
                FirePropertyChanged(nameof(TableName));
            }
        }
        public string TableColumnName
        {
            get => tableColumnName;
            set
            {
                tableColumnName = value;
                FirePropertyChanged(nameof(TableColumnName));
            }
        }
        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                FirePropertyChanged(nameof(Caption));
            }
        }
        public string ColumnName
        {
            get => columnName;
            set
            {
                columnName = value;
                FirePropertyChanged(nameof(ColumnName));
            }
        }
        public int TypeId
        {
            get => typeId;
            set
            {
                typeId = value;
                FirePropertyChanged(nameof(TypeId));
            }
        }

        /// <summary>
        /// The int fields start at zero and the string fields at an empty string, so a new instance
        /// returns non-null strings until null is assigned.
        /// </summary>
        private int menuItemId;
        private int selected;
        private int typeId;

        private string menu = string.Empty;
        private string module = string.Empty;
        private string subModule = string.Empty;
        private string menuType = string.Empty;
        private string blockName = string.Empty;
        private string typeName = string.Empty;
        private string tableName = string.Empty;
        private string tableColumnName = string.Empty;
        private string caption = string.Empty;
        private string columnName = string.Empty;


        private void FirePropertyChanged(string propertyName)
        {
            // Every caller passes a nameof result, so the empty-name check never skips a raise
            // from these setters. Handlers run synchronously on the setter's thread.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
