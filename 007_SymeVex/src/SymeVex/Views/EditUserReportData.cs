/*
 * Holds one MstType record for a report-editing view and notifies bound listeners when it is
 * replaced. It starts with an empty MstType rather than null.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace SymeVex.Views
{
    public class EditUserReportData : INotifyPropertyChanged
    {
        #region ::Private Data::

        MstType userReport = new MstType();

        #endregion

        #region ::Public properties::

        /// <summary>
        /// From Table:MstType
        /// </summary>
        public MstType UserReport
        {
            get { return userReport; }
            set
            {
                userReport = value;
                OnPropertyChanged("UserReport");
            }
        }

        #endregion

        #region ::Public Data::

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ::Private Methods::

        private void OnPropertyChanged(string PropertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));

                // If a handler is attached, a null assignment is swapped for a fresh MstType
                // through the setter. Listeners then get a second UserReport notice carrying the
                // non-null value, and that pass stops because the value is no longer null. With no
                // handler attached, null is kept.
                if (PropertyName.Equals("UserReport") && UserReport == null)
                {
                    UserReport = new MstType();
                }
            }
        }

        #endregion
    }
}
