/*
 * Holds layout values for one configuration area: row and column spans, row and column definition
 * counts, tab and group names, and a popup flag. Each property setter stores its value and raises
 * PropertyChanged with the property's name. RowModified is a plain field and announces nothing
 * when it changes. All ints start at 0, the strings at empty, and the flags at false.
 */
using System.ComponentModel;

namespace CalveRel.Constants
{
    public class TransConfigPropertiesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for RequiredPopup, which is declared near the end of the class.
        /// </summary>
        private bool requiredPopup;
        public int ColSpan
        {
            get
            {
                return colSpan;
            }
            set
            {
                colSpan = value;
                OnPropertyChanged("ColSpan");
            }
        }

        /// <summary>
        /// rowDefinition and colDefinition back RowDefinitions and ColumnDefinitions, and the
        /// events carry the plural property names, not the field names.
        /// </summary>
        private int rowDefinition;
        private int colDefinition;
        private int colSpan;
        private int rowSpan;
        public int RowSpan
        {
            get
            {
                return rowSpan;
            }
            set
            {
                rowSpan = value;
                OnPropertyChanged("RowSpan");
            }
        }

        private string tabName = string.Empty;
        private string gbName = string.Empty;
        /// <summary>
        /// A plain public field, so setting it raises no PropertyChanged and a bound view is not
        /// told about it.
        /// </summary>
        public bool RowModified = false;
        public TransConfigPropertiesData()
        {

        }

        public string TabName
        {
            get
            {
                return tabName;
            }
            set
            {
                tabName = value;
                OnPropertyChanged("TabName");
            }
        }

        public string GBName
        {
            get
            {
                return gbName;
            }
            set
            {
                gbName = value;
                OnPropertyChanged("GBName");
            }
        }

        public int RowDefinitions
        {
            get
            {
                return rowDefinition;
            }
            set
            {
                rowDefinition = value;
                OnPropertyChanged("RowDefinitions");
            }
        }

        public int ColumnDefinitions
        {
            get
            {
                return colDefinition;
            }
            set
            {
                colDefinition = value;
                OnPropertyChanged("ColumnDefinitions");
            }
        }

        public bool RequiredPopup
        {
            get
            {
                return requiredPopup;
            }
            set
            {
                requiredPopup = value;
                OnPropertyChanged("RequiredPopup");
            }
        }

        /// <summary>
        /// The event starts with an empty handler, so it is never null and OnPropertyChanged can
        /// raise it without an outside subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (x, y) => { };

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
