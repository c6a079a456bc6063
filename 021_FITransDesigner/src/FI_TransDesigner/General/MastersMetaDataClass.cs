/*
 * Holds one record of metadata whose settable values, such as position, data type, width, caption,
 * table and column names and type id, can be bound to. Each property setter stores its value first
 * and then raises PropertyChanged with that property's name, so a listener reading the property
 * during the event sees the new value. No state is shared beyond the backing fields, and no call
 * order is required.
 */
namespace FI_TransDesigner.General
{
    using System.ComponentModel;

    public class MastersMetaDataClass : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting the event with an empty handler means it has an invocation list even before
        /// anyone subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        private int position;

        /// <summary>
        /// Strings start as empty rather than null, so a fresh instance can be read or bound
        /// without null checks.
        /// </summary>
        private string dataType = string.Empty;

        /// <summary>
        /// The width starts at 80, while the other numeric fields start at zero.
        /// </summary>
        private double width = 80;

        private int selected;

        private string typeName = string.Empty;

        private string tableName = string.Empty;

        private string tableColumnName = string.Empty;

        private string caption = string.Empty;

        private string columnName = string.Empty;

        private int typeId = 0;

        public int Position { 
            get => position;
            set
            {
                // There is no equality check, so assigning the current value again still raises
                // PropertyChanged.
                position = value;
                FirePropertyChanged(nameof(Position));
            }
        }

        public string DataType { 
            get => dataType;
            set
            {
                dataType = value;
                FirePropertyChanged(nameof(DataType));
            }
        }

        public double Width { 
            get => width;
            set
            {
                width = value;
                FirePropertyChanged(nameof(Width));
            }
        }

        public int Selected { 
            get => selected;
            set
            {
                selected = value;
                FirePropertyChanged(nameof(Selected));
            }
        }

        public string TypeName { 
            get => typeName;
            set
            {
                typeName = value;
                FirePropertyChanged(nameof(TypeName));
            }
        }

        public string TableName { 
            get => tableName;
            set
            {
                tableName = value;
                FirePropertyChanged(nameof(TableName));
            }
        }

        public string TableColumnName { 
            get => tableColumnName;
            set
            {
                tableColumnName = value;
                FirePropertyChanged(nameof(TableColumnName));
            }
        }

        public string Caption { 
            get => caption;
            set
            {
                caption = value;
                FirePropertyChanged(nameof(Caption));
            }
        }

        public string ColumnName { 
            get => columnName;
            set
            {
                columnName = value;
                FirePropertyChanged(nameof(ColumnName));
            }
        }

        public int TypeId { 
            get => typeId;
            set
            {
                typeId = value;
                FirePropertyChanged(nameof(TypeId));
            }
        }

        /// <summary>
        /// Every setter passes its name via nameof, so the empty-name guard never blocks those
        /// calls.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
