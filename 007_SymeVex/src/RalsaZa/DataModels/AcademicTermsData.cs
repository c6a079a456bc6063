using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// Academic Terms Data model class. This class contains all the properties of School Academic Terms.
    /// </summary>
    public class AcademicTermsData : INotifyPropertyChanged
    {
        /// <summary>
        /// This gets or sets the academic Periods.
        /// </summary>
        public CommonMstData AcademicPeriod { get { return academicPeriod; } set { academicPeriod = value; FirePropertyChanged("AcademicPeriod"); } }

        /// <summary>
        /// This gets or sets the Start date of the Academic Period.
        /// </summary>
        public string StartDate { get { return startDate; } set { startDate = value; FirePropertyChanged("StartDate"); } }

        /// <summary>
        /// This gets or sets the End date of the Academic Period.
        /// </summary>
        public string EndDate { get { return endDate; } set { endDate = value; FirePropertyChanged("EndDate"); } }

        /// <summary>
        /// BaseDays starts at zero and is not tied to StartDate or EndDate.
        /// </summary>
        private int baseDays;

        /// <summary>
        /// This gets or sets the No.of Days for each terms.
        /// </summary>
        public int BaseDays { get { return baseDays; } set { baseDays = value; FirePropertyChanged("BaseDays"); } } 

        /// <summary>
        /// This gets or sets the Name of the Academic Period.
        /// </summary>
        public string Description { get { return description; } set { description = value; FirePropertyChanged("Description"); } }


        private CommonMstData academicPeriod = new CommonMstData();        
        /// <summary>
        /// Term dates are plain strings, unlike the DateTime dates of AcademicPeriodsData, so no
        /// format or order is enforced here. They start empty rather than at the current date.
        /// </summary>
        private string startDate = String.Empty;
        private string endDate = String.Empty;        
        private string description = String.Empty;

        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is used to raise the PropertyChanged event when the values of the properties change.
        /// </summary>
        /// <param name="propertyName">Property name which has been changed.</param>
        private void FirePropertyChanged(string propertyName)
        {
            // Null replacement runs only when something has subscribed, so an unbound instance
            // keeps a null AcademicPeriod.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This literal must match the property name exactly, or the null replacement
                // stops. Listeners see null first, then a second event for the empty record.
                if (propertyName == "AcademicPeriod")
                {
                    if (AcademicPeriod == null)
                    {
                        AcademicPeriod = new CommonMstData();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Term of an academic year, linking both a term record and a period record. Like the other
    /// models, it raises change events on every set, even when the value is unchanged.
    /// </summary>
    public class AcademicYearTermsData : INotifyPropertyChanged
    {
        /// <summary>
        /// This gets or sets the academic Terms.
        /// </summary>
        public CommonMstData AcademicTerms { get { return academicTerms; } set { academicTerms = value; FirePropertyChanged("AcademicTerms"); } }

        /// <summary>
        /// This gets or sets the Name of the Academic Period.
        /// </summary>
        public string Description { get { return description; } set { description = value; FirePropertyChanged("Description"); } }

        /// <summary>
        /// This gets or sets the Start date of the Academic Period.
        /// </summary>
        public string StartDate { get { return startDate; } set { startDate = value; FirePropertyChanged("StartDate"); } }

        /// <summary>
        /// This gets or sets the End date of the Academic Period.
        /// </summary>
        public string EndDate { get { return endDate; } set { endDate = value; FirePropertyChanged("EndDate"); } }

        private int baseDays;

        /// <summary>
        /// This gets or sets the No.of Days for each terms.
        /// </summary>
        public int BaseDays { get { return baseDays; } set { baseDays = value; FirePropertyChanged("BaseDays"); } }

        public CommonMstData AcademicPeriod { get { return academicPeriod; } set { academicPeriod = value; FirePropertyChanged("AcademicPeriod"); } }

        private CommonMstData academicTerms = new CommonMstData();
        private string description = String.Empty;
        private string startDate = String.Empty;
        private string endDate = String.Empty;
        private CommonMstData academicPeriod = new CommonMstData();


        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is used to raise the PropertyChanged event when the values of the properties change.
        /// </summary>
        /// <param name="propertyName">Property name which has been changed.</param>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Each linked record is replaced only on its own event. The assignment re-enters
                // this method once more with a non-null value, which ends the recursion.
                if (propertyName == "AcademicTerms")
                {
                    if (AcademicTerms == null)
                    {
                        AcademicTerms = new CommonMstData();
                    }
                }
                else if (propertyName == "AcademicPeriod")
                {
                    if (AcademicPeriod == null)
                    {
                        AcademicPeriod = new CommonMstData();
                    }
                }
            }
        }
    }
}
