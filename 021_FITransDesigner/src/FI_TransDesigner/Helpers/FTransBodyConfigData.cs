/*
 * Holds the editable settings of one transaction body column and reports each change through
 * INotifyPropertyChanged so bound views can re-read it. Every property with a backing field stores
 * the value and then calls FirePropertyChanged with its own name. FirePropertyChanged raises
 * PropertyChanged only when a handler is attached. Setters raise the event even when the new value
 * equals the old one, and they store null without replacing it. String fields start as empty
 * strings and MstTypeGroup starts as a new CommonMstData, so readers get no null until a caller
 * assigns one.
 */
using CalveRel.Constants;
using System.Collections.Generic;
using System.ComponentModel;

namespace FI_TransDesigner.Helpers
{
    public class FTransBodyConfigData : INotifyPropertyChanged
    {
        /// <summary>
        /// String settings start as empty strings rather than null, so callers can compare or
        /// concatenate them before anything is loaded.
        /// </summary>
        private string columnName = string.Empty;
        private string address = string.Empty;
        private string caption = string.Empty;
        private string groupValueIds = string.Empty;
        private string defaultValueId = string.Empty;
        private string groupValue = string.Empty;
        private string defaultValue = string.Empty;
        private string fontStyle = string.Empty;
        private string fontType = string.Empty;
        private string foreground = string.Empty;
        private string transColumnType = string.Empty;
        private string tableName = string.Empty;
        private string tableColumnName = string.Empty;
        private string customDataType = string.Empty;
        private string background = string.Empty;

        /// <summary>
        /// Created when the object is built, so MstTypeGroup returns an object before the first
        /// assignment.
        /// </summary>
        private CommonMstData mstTypeGroup = new CommonMstData();
        /// <summary>
        /// The numeric and flag fields below rely on their defaults: 0, 0.0 and false until a
        /// setter runs.
        /// </summary>
        private int typeId;
        private int position;
        private bool reqKeyboard;
        private bool isHidden;
        private bool isPopupColumn;
        private bool isRequired;
        private bool isReadOnly;
        private double height;
        private double width;
        private bool unload;
        private int fontSize;
        /// <summary>
        /// Backs the IsLable property, and the event is raised with the name IsLable, so bindings
        /// must use that spelling and not the field's.
        /// </summary>
        private bool isLabel;
        /// <summary>
        /// Changes only through IsRowModified; no other setter in this class touches it, so callers
        /// must set it themselves when a row changes.
        /// </summary>
        private bool isRowModified;
        /// <summary>
        /// A public field, not a property: it starts null, and assigning a new list raises no
        /// PropertyChanged, so bound views are not told about the new list.
        /// </summary>
        public List<DRMastersMetaDataClassTrans> SelectedMstPropertiesList;
        public string ColumnName
        {
            get => columnName;
            set
            {
                columnName = value;
                FirePropertyChanged(nameof(ColumnName));
            }
        }

        public string Address
        {
            get => address;
            set
            {
                address = value;
                FirePropertyChanged(nameof(Address));
            }
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                FirePropertyChanged(nameof(Caption));
            }
        }

        public string GroupValueIds
        {
            get => groupValueIds;
            set
            {
                groupValueIds = value;
                FirePropertyChanged(nameof(GroupValueIds));
            }
        }

        public string DefaultValueId
        {
            get => defaultValueId;
            set
            {
                defaultValueId = value;
                FirePropertyChanged(nameof(DefaultValueId));
            }
        }

        public string GroupValue
        {
            get => groupValue;
            set
            {
                groupValue = value;
                FirePropertyChanged(nameof(GroupValue));
            }
        }

        public string DefaultValue
        {
            get => defaultValue;
            set
            {
                defaultValue = value;
                FirePropertyChanged(nameof(DefaultValue));
            }
        }

        public string FontStyle
        {
            get { return fontStyle; }
            set
            {
                fontStyle = value;
                FirePropertyChanged(nameof(FontStyle));
            }
        }

        public string FontType
        {
            get { return fontType; }
            set
            {
                fontType = value;
                FirePropertyChanged(nameof(FontType));
            }
        }

        public string Foreground
        {
            get => foreground;
            set
            {
                foreground = value;
                FirePropertyChanged(nameof(Foreground));
            }
        }

        public string TransColumnType
        {
            get => transColumnType;
            set
            {
                transColumnType = value;
                FirePropertyChanged(nameof(TransColumnType));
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

        public string CustomDataType
        {
            get => customDataType;
            set
            {
                customDataType = value;
                FirePropertyChanged(nameof(CustomDataType));
            }
        }

        public string Background
        {
            get { return background; }
            set
            {
                background = value;
                FirePropertyChanged(nameof(Background));
            }
        }

        /// <summary>
        /// A null assignment is stored and announced as is; nothing in this class puts a default
        /// instance back.
        /// </summary>
        public CommonMstData MstTypeGroup
        {
            get => mstTypeGroup;
            set
            {
                mstTypeGroup = value;
                FirePropertyChanged(nameof(MstTypeGroup));
            }
        }

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; FirePropertyChanged(nameof(TypeId)); }
        }

        public int Position
        {
            get { return position; }
            set { position = value; FirePropertyChanged(nameof(Position)); }
        }

        public bool ReqKeyboard
        {
            get { return reqKeyboard; }
            set { reqKeyboard = value; FirePropertyChanged(nameof(ReqKeyboard)); }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; FirePropertyChanged(nameof(IsHidden)); }
        }

        public bool IsPopupColumn
        {
            get { return isPopupColumn; }
            set { isPopupColumn = value; FirePropertyChanged(nameof(IsPopupColumn)); }
        }

        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; FirePropertyChanged(nameof(IsRequired)); }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; FirePropertyChanged(nameof(IsReadOnly)); }
        }

        public double Height
        {
            get { return height; }
            set { height = value; FirePropertyChanged(nameof(Height)); }
        }

        public double Width
        {
            get { return width; }
            set { width = value; FirePropertyChanged(nameof(Width)); }
        }

        public bool Unload
        {
            get { return unload; }
            set { unload = value; FirePropertyChanged(nameof(Unload)); }
        }

        public int FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                FirePropertyChanged(nameof(FontSize));
            }
        }

        public bool IsLable
        {
            get { return isLabel; }
            set { isLabel = value; FirePropertyChanged(nameof(IsLable)); }
        }

        public bool IsRowModified
        {
            get { return isRowModified; }
            set { isRowModified = value; FirePropertyChanged(nameof(IsRowModified)); }
        }

        /// <summary>
        /// An auto-property with an internal setter that raises no PropertyChanged, so a bound view
        /// is not refreshed when assembly code changes it.
        /// </summary>
        public bool ShowInHeader { get; internal set; }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every caller passes a nameof result, which is never empty, so in practice only the
        /// subscriber check decides whether the event fires; with no handler attached, changes are
        /// stored without any notice.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The sender is this instance and the arguments carry the property name, which
                // tells each listener which single value to read again.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
