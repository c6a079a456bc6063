/*
 * Pairs a colour name with its colour code and raises PropertyChanged whenever either is set.
 * MobileReportGenerationData holds two of these, one for captions and one for values.
 */
using System.ComponentModel;

namespace SymeVex.Views
{
    public class LandevelMobileAppColors : INotifyPropertyChanged
    {
        #region ::Private Data::

        /// <summary>
        /// Both fields start as empty strings, so a fresh instance reads as empty text, not null.
        /// </summary>
        private string colorName = string.Empty;
        private string colorCode = string.Empty;

        #endregion

        #region ::Public properties::

        public string ColorName
        {
            get { return colorName; }
            set
            {
                colorName = value;
                OnPropertyChanged("ColorName");
            }
        }

        public string ColorCode
        {
            get { return colorCode; }
            set
            {
                colorCode = value;
                OnPropertyChanged("ColorCode");
            }
        }

        #endregion

        #region ::Public Data::

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ::Private Methods::

        /// <summary>
        /// The setters compare nothing, so each set raises the event even when the new value equals
        /// the old one. An empty or null name, or no subscriber, raises nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
