using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// Academic Periods Data model class. This class contains all the properties of School Academic Periods.
    /// </summary>
    public class AcademicPeriodsData : INotifyPropertyChanged
    {
        /// <summary>
        /// This gets or sets the base properties of the Academic Period data.
        /// </summary>
        public CommonMstData BaseData { get { return baseData; } set { baseData = value; FirePropertyChanged("BaseData"); } }

        /// <summary>
        /// BaseDays starts at zero and is stored as given. Nothing here derives it from StartDate
        /// and EndDate or checks it against them.
        /// </summary>
        private int baseDays;

        /// <summary>
        /// This gets or sets the base group properties of the Academic Period data.
        /// </summary>
        public MstType GroupData { get { return groupData; } set { groupData = value; FirePropertyChanged("GroupData"); } }

        /// <summary>
        /// This gets or sets the Start date of the Academic Period.
        /// </summary>
        public DateTime StartDate { get { return startDate; } set { startDate = value; FirePropertyChanged("StartDate"); } }

        /// <summary>
        /// This gets the Start date as formatted string.
        /// </summary>
        public string StartDateAsString { get { return startDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// This gets or sets the End date of the Academic Period.
        /// </summary>
        public DateTime EndDate { get { return endDate; } set { endDate = value; FirePropertyChanged("EndDate"); } }

        /// <summary>
        /// This gets the End date as formatted string.
        /// </summary>
        public string EndDateAsString { get { return endDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// This gets or sets the base days of the Academic Period.
        /// </summary>
        public int BaseDays { get { return baseDays; } set { baseDays = value; FirePropertyChanged("BaseDays"); } }

        private CommonMstData baseData = new CommonMstData();
        private MstType groupData = new MstType();
        /// <summary>
        /// Both dates default to the moment of construction, time of day included. The AsString
        /// properties drop that time part, and no event is raised under their own names when a date
        /// changes.
        /// </summary>
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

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
            // The null replacement below sits inside this check, so with no subscriber a null
            // GroupData stays null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Listeners first see GroupData as null. Assigning the empty MstType then raises a
                // second GroupData event, and the recursion ends because the value is no longer
                // null.
                if (propertyName.Equals("GroupData"))
                {
                    if (GroupData == null)
                    {
                        GroupData = new MstType();
                    }
                }
            }
        }
    }
}
