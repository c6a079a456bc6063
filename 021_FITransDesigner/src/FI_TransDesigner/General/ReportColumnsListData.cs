/*
 * Holds one report column's settings (names, data type, source table and column, address, caption,
 * width, position and integer flags) as observable state. Each property setter first stores the
 * value and then raises PropertyChanged with that property's name, so listeners can read the new
 * value as soon as they are notified.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace FI_TransDesigner.General
{
    public class ReportColumnsListData : INotifyPropertyChanged
    {
        private string columnName = string.Empty;
        private string dataType = string.Empty;
        private string tableName = string.Empty;
        private string tablecolumnName = string.Empty;
        private string address = string.Empty;
        private string caption = string.Empty;

        private double width;
        private int selected;
        private int hide;
        private int mstTypeId;
        private int position;

        /// <summary>
        /// A public field rather than a property, so assigning or editing this list raises no
        /// change notification.
        /// </summary>
        public List<MastersMetaDataClass> selectedMstPropertiesList;

        /// <summary>
        /// Starting with an empty handler lets the event be raised even when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
       
        /// <summary>
        /// Setters notify on every assignment, even when the new value equals the old one.
        /// </summary>
        public double Width
        { get => width; set { width = value; OnPropertyChanged("Width"); } }
        
        public int Selected
        { get => selected; set { selected = value; OnPropertyChanged("Selected"); } }

        public int Hide
        { get => hide; set { hide = value; OnPropertyChanged("Hide"); } }

        public string ColumnName
        { get => columnName; set { columnName = value; OnPropertyChanged("ColumnName"); } }

        public string DataType
        { get => dataType; set { dataType = value; OnPropertyChanged("DataType"); } }

        public string TableName
        { get => tableName; set { tableName = value; OnPropertyChanged("TableName"); } }

        public string TableColumnName
        { get => tablecolumnName; set { tablecolumnName = value; OnPropertyChanged("TableColumnName"); } }

        public int MstTypeId
        { get => mstTypeId; set { mstTypeId = value; OnPropertyChanged("MstTypeId"); } }

        public string Address
        { get => address; set { address = value; OnPropertyChanged("Address"); } }

        public int Position
        { get => position; set { position = value; OnPropertyChanged("Position"); } }

        public string Caption
        { get => caption; set { caption = value; OnPropertyChanged("Caption"); } }


        /// <summary>
        /// Does nothing for a null or empty name. Callers pass string literals, which must match
        /// the property names exactly or listeners will react to the wrong property.
        /// </summary>
        private void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
