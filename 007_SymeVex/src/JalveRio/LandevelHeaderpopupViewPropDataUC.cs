/*
 * Bindable layout settings: a name, an address, grid row and column values, row and column spans,
 * and a RequiredValidation switch. Each setter stores its value and raises PropertyChanged under
 * its own property name, after which a null Address or GBName is turned into string.Empty.
 */
using System.ComponentModel;

namespace JalveRio {
    public class LandevelHeaderpopupViewPropDataUC : INotifyPropertyChanged {
        private string gbName = string.Empty;
        private int rowDefinition = 0;
        private int colDefinition = 0;
        /// <summary>
        /// Both spans start at -1 rather than 0, so a fresh instance reports -1 until a span is
        /// set, while row and column start at 0.
        /// </summary>
        private int rowSpan = -1;
        private int colSpan = -1;
        /// <summary>
        /// RequiredValidation starts true and stays so until a caller sets it otherwise.
        /// </summary>
        private bool requiredValidation = true;
        private string hAddress = string.Empty;
        public string Address
        {
            get { return hAddress; }
            set { this.hAddress = value;
                OnPropertyChanged("Address");
            }
        }
        public string GBName
        {
            get { return gbName; }
            set
            {
                gbName = value;
                OnPropertyChanged("GBName");
            }
        }
        public int RowDefinition
        {
            get { return rowDefinition; }
            set {
                rowDefinition = value; 
                OnPropertyChanged("RowDefinition");
            }
        }
        public int ColumnDefinition
        {
            get { return colDefinition; }
            set {
                colDefinition = value;
                OnPropertyChanged("ColumnDefinition");
            }
        }
        public int ColSpan
        {
            get { return colSpan; }
            set
            {
                colSpan = value;
                OnPropertyChanged("ColSpan");
            }
        }
        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                rowSpan = value;
                OnPropertyChanged("RowSpan");
            }
        }
        public bool RequiredValidation
        {
            get { return requiredValidation; }
            set { requiredValidation = value; OnPropertyChanged("RequiredValidation"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is raised before normalising, so handlers receive the null that was assigned;
        /// Address and GBName are then reset on the field itself, which raises no second event.
        /// Normalising needs a subscriber, and without one a null stays stored. The two checks are
        /// separate ifs, but any given name matches at most one.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Address")) {
                    if (hAddress == null) {
                        hAddress = string.Empty;
                    }
                }
                if (propertyName.Equals("GBName")) {
                    if (gbName == null) {
                        gbName = string.Empty;
                    }
                }
            }
        }
    }
}
