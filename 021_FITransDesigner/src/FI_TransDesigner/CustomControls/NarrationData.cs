/*
 * Holds two narration strings and raises PropertyChanged whenever either one is set, so bound
 * views can refresh.
 */
using System.ComponentModel;

namespace FI_TransDesigner.CustomControls
{
    public class NarrationData : INotifyPropertyChanged
    {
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

        /// <summary>
        /// Both start empty, so a fresh instance reads as empty text rather than null.
        /// </summary>
        string narration1 = string.Empty;
        string narration2 = string.Empty;

        public NarrationData()
        {

        }


        public event PropertyChangedEventHandler PropertyChanged;
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // When a listener exists, null is swapped for empty after notifying: listeners
                // first see null, then the recursive setter notifies them again with empty.
                // Without subscribers, null stays.
                if (propertyName == "Narration1")
                {
                    if (Narration1 == null)
                        Narration1 = string.Empty;
                }
                else if (propertyName == "Narration2")
                {
                    if (Narration2 == null)
                        Narration2 = string.Empty;
                }
            }
        }

    }
}
