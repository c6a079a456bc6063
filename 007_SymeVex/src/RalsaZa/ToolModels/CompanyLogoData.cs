/*
 * Holds a logo image path with change notification; EntityId is a public field, so writing it
 * raises nothing.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class CompanyLogoData : INotifyPropertyChanged
    {
        string imagePath = string.Empty;

        public int EntityId;

        public string ImagePath { get { return imagePath; } set { imagePath = value; FirePropertyChanged("ImagePath"); } }

        /// <summary>
        /// Skips the event when nothing is subscribed or the name is empty.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
