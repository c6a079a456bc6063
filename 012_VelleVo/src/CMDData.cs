using System;
using System.Linq;
using System.ComponentModel;

namespace VelleVo
{
    /// <summary>
    /// Id and Name pair that raises PropertyChanged on every set, so WPF bindings to either member
    /// refresh. SchedulerData holds one as DBName.
    /// </summary>
    public class CMDData : INotifyPropertyChanged
    {
        private long id = 0;

        /// <summary>
        /// To assign the value to Id and notify the property changed event.
        /// </summary>
        public long Id
        {
            get { return id; }
            set
            {
                id = value;
                // The event fires even when the new value equals the old one.
                this.FirePropertyChanged("Id");
            }
        }

        private string name = string.Empty;

        /// <summary>
        /// To assign the value to Name and notify the property changed event
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                this.FirePropertyChanged("Name");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Property value changed event which is mentioned public to access from application.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A private event which is used to update UI after changing the value of property on UI.
        /// </summary>
        /// <param name="PropertyName">A string parameter which has  the name of property what we are going to update.</param>
        private void FirePropertyChanged(string PropertyName)
        {
            // Fire the event if Property name is not empty and event handler is added by binding.
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(PropertyName))
            {
                // The args name the one property that changed, so only bindings to that member
                // refresh.
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        #endregion
    }
}
