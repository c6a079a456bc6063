/*
 * A WPF DataGrid template column that holds extra per-column settings (ids, a position, a group, a
 * type list and a tag) next to the grid's own column features. Only ButtonContent and PopupOpen
 * raise PropertyChanged, so bindings see later changes to those two, while other values are not
 * announced when they change.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace TeltaZa.ControlFactory
{
    public class EntryDataGridTemplateColumn : DataGridTemplateColumn, INotifyPropertyChanged
    {
        #region Privates...
        private int configTypeId;
        private int rNoPosition;
        private int comboTypeId;
        private object tag;
        private bool popupOpen;
        /// <summary>
        /// Columns count as configurable unless this is set to false.
        /// </summary>
        private bool isConfigable = true;
        private string groupId = string.Empty;
        private string typeIds = string.Empty;
        /// <summary>
        /// Default button text until ButtonContent is assigned.
        /// </summary>
        private string buttonContent = "C";
        #endregion
        public EntryDataGridTemplateColumn()
        {
            // Keeps the column at least 50 units wide when the user resizes it.
            this.MinWidth = 50;
        }
        #region Properties...
        public bool IsConfigurable
        {
            get { return isConfigable; }
            set { this.isConfigable = value; }
        }
        /// <summary>
        /// Setters from here through Tag raise no PropertyChanged, so a binding does not see a
        /// later change.
        /// </summary>
        public int ConfigTypeId
        {
            get { return configTypeId; }
            set { configTypeId = value; }
        }
        public int RNoPosition
        {
            get { return rNoPosition; }
            set { rNoPosition = value; }
        }
        public int ComboTypeId
        {
            get { return comboTypeId; }
            set { comboTypeId = value; }
        }
        public string GroupId
        {
            get { return groupId; }
            set
            {
                groupId = value;
            }
        }
        public string TypeIds
        {
            get { return typeIds; }
            set
            {
                typeIds = value;
            }
        }
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public string ButtonContent
        {
            get { return buttonContent; }
            set
            {
                // There is no equality check, so every assignment raises the event, even with the
                // same value.
                buttonContent = value;
                FirePropertyChanged("ButtonContent");
            }
        }
        public bool PopupOpen
        {
            get { return popupOpen; }
            set
            {
                popupOpen = value;
                FirePropertyChanged("PopupOpen");
            }
        }
        private void FirePropertyChanged(string propertyName)
        {
            // The event is skipped when nothing has subscribed, or when the name is null or empty.
            if (PropertyChanged != null)
                if (!string.IsNullOrEmpty(propertyName))
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Events...
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
