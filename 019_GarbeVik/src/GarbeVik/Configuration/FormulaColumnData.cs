/*
 * Holds one formula column's address, column name, data type and formula as strings that start
 * empty, for binding through INotifyPropertyChanged. Each setter stores its value, then calls
 * FirePropertyChanges with the property's name. For Address, DataType and Formula, a null is
 * swapped for an empty string. ColumnName gets no such swap.
 */
using System.ComponentModel;


namespace GarbeVik.Configuration
{
    public class FormulaColumnData : INotifyPropertyChanged
    {
        string address = string.Empty;
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
                FirePropertyChanges("Address");
            }
        }
        string columnName = string.Empty;
        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
                FirePropertyChanges("ColumnName");
            }
        }
        string dataType = string.Empty;
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                FirePropertyChanges("DataType");
            }
        }
        string formula = string.Empty;
        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
                FirePropertyChanges("Formula");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised before the null check, so listeners first see null. Reassigning the
        /// empty string goes back through the setter, which raises a second event, and the
        /// recursion stops there because the value is no longer null.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            // With no subscribers nothing runs, including the null swap, so unobserved properties
            // can keep a null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
                if(propertyName == "DataType")
                {
                    if (DataType == null)
                    {
                        DataType = string.Empty;
                    }
                }else if(propertyName == "Address")
                {
                    if (Address == null)
                    {
                        Address = string.Empty;
                    }
                }else if(propertyName == "Formula")
                {
                    if (Formula == null)
                    {
                        Formula = string.Empty;
                    }
                }
            }
        }
    }
}
