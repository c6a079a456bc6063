/*
 * Carries the display style for a report column: font size and style strings plus a colour for the
 * caption and one for the value, and two int bold flags. Each setter stores the value and raises
 * PropertyChanged under the property's name. Nothing replaces a null colour, so code reading
 * CaptionColor or ValueColor must handle null once one has been assigned.
 */
using System.ComponentModel;

namespace SymeVex.Views
{
    public class MobileReportGenerationData : INotifyPropertyChanged
    {
        #region ::Public Data::

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ::Private Data::

        /// <summary>
        /// Font sizes and styles are strings that start empty, so no numeric parsing or validation
        /// happens here.
        /// </summary>
        private string captionFontSize = string.Empty;
        private string captionFontStyle = string.Empty;
        /// <summary>
        /// Each instance creates its own colour objects. Edits to ColorName or ColorCode raise
        /// events on that colour object, not on this one, so a listener here only learns of a
        /// colour change when the whole object is replaced.
        /// </summary>
        private LandevelMobileAppColors captionColor = new LandevelMobileAppColors();

        private string valueFontSize = string.Empty;
        private string valueFontStyle = string.Empty;
        private LandevelMobileAppColors valueColor = new LandevelMobileAppColors();

        /// <summary>
        /// IsBold and IsCaptionBold start at 0 and accept any int.
        /// </summary>
        private int isBold = 0;
        private int isCaptionBold = 0;

        #endregion

        #region ::Public properties::

        public int IsBold
        {
            get { return isBold; }
            set
            {
                isBold = value;
                OnPropertyChanged("IsBold");
            }
        }


        public int IsCaptionBold
        {
            get { return isCaptionBold; }
            set
            {
                isCaptionBold = value;
                OnPropertyChanged("IsCaptionBold");
            }
        }

        public string CaptionFontSize
        {
            get { return captionFontSize; }
            set
            {
                captionFontSize = value;
                OnPropertyChanged("CaptionFontSize");
            }
        }

        public string CaptionFontStyle
        {
            get { return captionFontStyle; }
            set
            {
                captionFontStyle = value;
                OnPropertyChanged("CaptionFontStyle");
            }
        }

        public LandevelMobileAppColors CaptionColor
        {
            get
            {
                return captionColor;
            }
            set
            {
                captionColor = value;
                OnPropertyChanged("CaptionColor");
            }
        }

        public string ValueFontSize
        {
            get { return valueFontSize; }
            set
            {
                valueFontSize = value;
                OnPropertyChanged("ValueFontSize");
            }
        }

        public string ValueFontStyle
        {
            get { return valueFontStyle; }
            set
            {
                valueFontStyle = value;
                OnPropertyChanged("ValueFontStyle");
            }
        }

        public LandevelMobileAppColors ValueColor
        {
            get
            {
                return valueColor;
            }
            set
            {
                valueColor = value;
                OnPropertyChanged("ValueColor");
            }
        }

        #endregion

        #region ::Private Methods::

        /// <summary>
        /// Without subscribers, or with an empty name, the call does nothing.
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
