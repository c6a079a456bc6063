/*
 * Holds a master name and a color object for binding, plus error and tooltip text. Every setter
 * stores its value and then calls FirePropertyChanged. That method also swaps a null Color for a
 * new CommonMstData, but only while at least one PropertyChanged handler is attached.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// In UI model for master tm_vehicle_color table
    /// </summary>
    public class VehicleModelColorData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        private string masterName = string.Empty;
        public string MasterName
        {
            get
            {
                return masterName;
            }
            set
            {
                masterName = value;
                FirePropertyChanged("MasterName");
            }
        }
        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }

            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }

        public string ToolTip
        {
            get
            {
                return toolTip;
            }

            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        /// <summary>
        /// Initialised at the field, so Color is non-null from construction even though the
        /// constructor is empty.
        /// </summary>
        private CalveRel.Constants.CommonMstData color = new CalveRel.Constants.CommonMstData();
        public CalveRel.Constants.CommonMstData Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
                FirePropertyChanged("Color");
            }
        }
        #endregion Properties
        #region Local Variables
        /// <summary>
        /// These back ErrorLabel and ToolTip above; their setters notify under the same names as
        /// the properties.
        /// </summary>
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;

        #endregion Local Variables


        #region Constructor
        public VehicleModelColorData()
        {
            
        }
        #endregion Constructor
        #region IPropertyChanged events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The property name passed in must match the property's own name for bindings to refresh.
        /// A null or empty name, or no handlers, means no event and no Color fix-up.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                switch (propertyName)
                {
                    // Listeners first see the null Color. Assigning the replacement re-enters the
                    // setter, fires a second Color notification, and stops there because Color is
                    // then non-null.
                    case "Color":
                        if (Color == null)
                        {
                            Color = new CommonMstData();
                        }
                        break;

                }

            }
        }
        #endregion IPropertyChanged events
    }
}
