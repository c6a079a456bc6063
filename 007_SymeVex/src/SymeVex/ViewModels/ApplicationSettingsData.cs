/*
 * Holds display settings (screen size and font type, style and size) as strings, plus a user
 * record, and raises PropertyChanged so bound views refresh. Each display setter stores the value
 * before notifying with the property's name as a literal.
 */
namespace SymeVex.ViewModels
{
    using CalveRel.Constants;

    public class ApplicationSettingsData : System.ComponentModel.INotifyPropertyChanged
    {
        private CalveRel.Constants.CommonMstData user = new CalveRel.Constants.CommonMstData();
        /// <summary>
        /// Assigning User replaces the object without raising PropertyChanged, so bindings see the
        /// new user only when they read it again.
        /// </summary>
        public CalveRel.Constants.CommonMstData User
        {
          get { return user; }
          set { user = value; }
        }
        private string appScreenSize = string.Empty;
        public string AppScreenSize
        {
            get { return appScreenSize; }
            set { appScreenSize = value; FireProperyChanged("AppScreenSize"); }
        }
        private string appFontType = string.Empty;
        public string AppFontType
        {
            get { return appFontType; }
            set { appFontType = value; FireProperyChanged("AppFontType"); }
        }
        private string appFontStyle = string.Empty;
        public string AppFontStyle
        {
            get { return appFontStyle; }
            set { appFontStyle = value; FireProperyChanged("AppFontStyle"); }
        }
        private string appFontSize = string.Empty;
        public string AppFontSize
        {
            get { return appFontSize; }
            set { appFontSize = value; FireProperyChanged("AppFontSize"); }
        }

        public ApplicationSettingsData() { }

        #region INotification Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is subscribed. Renaming a property means changing
        /// its literal name string too.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
