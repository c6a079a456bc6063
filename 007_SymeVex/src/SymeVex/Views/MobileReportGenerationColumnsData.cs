/*
 * Describes one column of a mobile report for a view: its column name, binding, data type,
 * position, caption, sort text, width, a MstType, several int flags and a free properties string.
 * Every setter stores the value and raises PropertyChanged through FirePropertyChanged. That
 * method also swaps a null MstType for a fresh one when a handler is attached. Display styling
 * lives in a separate MobileReportGenerationData object held in a public field, and its own
 * changes are raised on that object, not on this column.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace SymeVex.Views
{
    public class MobileReportGenerationColumnsData : INotifyPropertyChanged
    {
        #region :: Public Data ::

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is a public field rather than a property, so replacing this object raises no
        /// notification on the column. Each column is created with its own instance.
        /// </summary>
        public MobileReportGenerationData proprtiesdata = new MobileReportGenerationData();

        #endregion

        #region ::Private Data::

        private string columnName = string.Empty;
        private string binding = string.Empty;
        private string dataType = string.Empty;
        private int position = 0;
        private string caption = string.Empty;
        private string orderBy = string.Empty;
        /// <summary>
        /// New columns default to a width of 100. No bound is checked on set, so 0 or negative
        /// widths are stored.
        /// </summary>
        private int width = 100;
        private MstType mstType = new MstType();
        /// <summary>
        /// MultiSelection, IsHidden, Wrap and IsTotal are int flags starting at 0. The setters
        /// accept any integer, not just 0 or 1.
        /// </summary>
        private int multiSelection = 0;
        private int isHidden = 0;
        private int wrap = 0;
        private int isTotal = 0;
        /// <summary>
        /// This string is stored on its own; nothing in this class links it to proprtiesdata.
        /// </summary>
        private string properties = string.Empty;

        #endregion

        #region ::Public properties::

        public string ColumnName
        {
            get { return columnName; }
            set
            {
                columnName = value;
                FirePropertyChanged("ColumnName");

            }
        }

        public string Binding
        {
            get { return binding; }
            set
            {
                binding = value;
                FirePropertyChanged("Binding");
            }
        }

        public string DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                FirePropertyChanged("DataType");
            }
        }

        public int Position
        {
            get { return position; }
            set
            {
                position = value;
                FirePropertyChanged("Position");
            }
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                FirePropertyChanged("Caption");
            }
        }

        public string OrderBy
        {
            get { return orderBy; }
            set
            {
                orderBy = value;
                FirePropertyChanged("OrderBy");
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                FirePropertyChanged("Width");
            }
        }

        public MstType MstType
        {
            get { return mstType; }
            set
            {
                mstType = value;
                FirePropertyChanged("MstType");
            }
        }

        public int MultiSelection
        {
            get { return multiSelection; }
            set
            {
                multiSelection = value;
                FirePropertyChanged("MultiSelection");
            }
        }

        public int IsHidden
        {
            get { return isHidden; }
            set
            {
                isHidden = value;
                FirePropertyChanged("IsHidden");
            }
        }

        public int Wrap
        {
            get { return wrap; }
            set
            {
                wrap = value;
                FirePropertyChanged("Wrap");
            }
        }

        public int IsTotal
        {
            get { return isTotal; }
            set
            {
                isTotal = value;
                FirePropertyChanged("IsTotal");
            }
        }

        public string Properties
        {
            get { return properties; }
            set
            {
                properties = value;
                FirePropertyChanged("Properties");
            }
        }

        #endregion

        #region ::Private Methods::
        private void FirePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));

                // With a handler attached, setting MstType to null first notifies with null. It
                // then reassigns through the setter, which notifies again with the new MstType.
                // The second call stops here because the value is non-null.
                if (PropertyName.Equals("MstType") && MstType == null)
                {
                    MstType = new MstType();
                }
            }
        }
        #endregion
    }
}
