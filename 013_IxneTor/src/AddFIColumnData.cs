/*
 * Holds four strings, Data, Member, Query and Title. Each setter stores the value and then raises
 * PropertyChanged with the property's name. There is no equality check, so assigning the same
 * value again still notifies. Each field starts as an empty string, but a null assigned later is
 * kept as null.
 */
namespace IxneTor
{
    public class AddFIColumnData : System.ComponentModel.INotifyPropertyChanged
    {
        private string data = string.Empty;
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                FirePropertyChanged("Data");
            }
        }

        private string member = string.Empty;
        public string Member
        {
            get { return member; }
            set
            {
                member = value;
                FirePropertyChanged("Member");
            }
        }


        private string query = string.Empty;
        public string Query
        {
            get
            {
                return query;
            }
            set
            {
                query = value;
                FirePropertyChanged("Query");
            }
        }

        private string title = string.Empty;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                FirePropertyChanged("Title");
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached and the name is non-empty;
        /// with no subscriber a setter just stores the value.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
