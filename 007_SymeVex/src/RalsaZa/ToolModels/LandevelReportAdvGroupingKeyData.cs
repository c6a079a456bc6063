/*
 * Holds one grouping key for an advanced report: the key text, an option flag, a flag for whether
 * a total is wanted, and the caption for that total. Each setter stores the value and raises
 * PropertyChanged. The class enforces no link between RequiredTotal and TotalCaption.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class LandevelReportAdvGroupingKeyData : INotifyPropertyChanged
    {
        string key = string.Empty;
        int isOption;
        int requiredTotal;
        string totalCaption = string.Empty;

        /// <summary>
        /// Parameterless constructor with no body, so the field initializers alone set an empty key
        /// and caption and both flags to 0.
        /// </summary>
        public LandevelReportAdvGroupingKeyData()
        {

        }

        public string Key
        {
            get { return key; }
            set
            {
                key = value;
                OnPropertyChanged("Key");
            }
        }

        public int IsOption
        {
            get { return isOption; }
            set
            {
                isOption = value;
                OnPropertyChanged("IsOption");
            }
        }

        public int RequiredTotal
        {
            get { return requiredTotal; }
            set
            {
                requiredTotal = value;
                OnPropertyChanged("RequiredTotal");
            }
        }

        public string TotalCaption
        {
            get { return totalCaption; }
            set
            {
                totalCaption = value;
                OnPropertyChanged("TotalCaption");
            }
        }

        /// <summary>
        /// Raises no event when nothing is subscribed or the name is empty.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
