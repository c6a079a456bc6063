/*
 * Holds two narration strings for data binding and raises PropertyChanged whenever either one is
 * set. After notifying, a null value is replaced with an empty string, which fires a second
 * notification.
 */
using TeltaZa.ControlFactory.CustomControls;
using System.ComponentModel;

namespace TeltaZa.ControlFactory.CustomControls
{
    public class NarrationData : INotifyPropertyChanged
    {
        #region "Public Properties"

        public string Narration1
        {
            get { return narration1; }
            set
            {
                narration1 = value;
                FirePropertyChanged("Narration1");
            }
        }

        public string Narration2
        {
            get { return narration2; }
            set
            {
                narration2 = value;
                FirePropertyChanged("Narration2");
            }
        }

        #endregion

        #region "Private Members"

        /// <summary>
        /// Both start empty, so the getters return an empty string until null is assigned.
        /// </summary>
        private string narration1 = string.Empty;
        private string narration2 = string.Empty;

        #endregion

        #region "Event Declarations & Triggers"

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Reassigning re-enters the setter and this method once more, and that second pass
                // sees a non-null value and stops. This check runs only when a handler is
                // attached, so with no subscribers a null value stays null.
                if (propertyName == "Narration1" && Narration1 == null)
                    Narration1 = string.Empty;
                else if (propertyName == "Narration2" && Narration2 == null)
                    Narration2 = string.Empty;
            }
        }
        #endregion
    }
}
