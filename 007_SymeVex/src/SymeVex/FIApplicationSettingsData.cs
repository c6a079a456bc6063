/*
 * Holds a user record and a set of mostly string settings, and raises PropertyChanged whenever a
 * setting is assigned so that bound listeners can see the change. Each setting's setter stores the
 * value first and then calls FireProperyChanged with the property's name. FireProperyChanged
 * raises the event only when a handler is subscribed.
 */
using System;
using CalveRel.Constants;
using System.ComponentModel;

namespace SymeVex
{
    public class FIApplicationSettingsData : INotifyPropertyChanged
    {

        /// <summary>
        /// Created up front, so User is non-null until someone assigns null. Its setter raises no
        /// change notification, unlike the settings below.
        /// </summary>
        private CommonMstData user = new CommonMstData();
        public CommonMstData User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The default is a .NET custom pattern of two-digit day, two-digit month and four-digit
        /// year. The hyphens are quoted so they stay literal and are not replaced by the culture's
        /// date separator.
        /// </summary>
        private string dateFormat = "dd'-'MM'-'yyyy";
        /// <summary>
        /// These string settings start empty rather than null, so reading them before any
        /// assignment gives string.Empty.
        /// </summary>
        private string qtyDecimalPlaces = string.Empty;
        private string rateDecimalPlaces = string.Empty;
        private string amountDecimalPlaces = string.Empty;
        private string integrationMode = string.Empty;
        private string amountFormat = string.Empty;
        private string appScreenSize = string.Empty;
        private string appFontType = string.Empty;
        private string appFontStyle = string.Empty;
        private string appFontSize = string.Empty;
        /// <summary>
        /// Starts false until assigned.
        /// </summary>
        private bool applyAll;


        public string AppScreenSize
        {
            get { return appScreenSize; }
            set { appScreenSize = value; FireProperyChanged("AppScreenSize"); }
        }

        public string AppFontType
        {
            get { return appFontType; }
            set { appFontType = value; FireProperyChanged("AppFontType"); }
        }

        public string AppFontStyle
        {
            get { return appFontStyle; }
            set { appFontStyle = value; FireProperyChanged("AppFontStyle"); }
        }

        public string AppFontSize
        {
            get { return appFontSize; }
            set { appFontSize = value; FireProperyChanged("AppFontSize"); }
        }

        public string AmountFormat
        {
            get { return amountFormat; }
            set { amountFormat = value; FireProperyChanged("AmountFormat"); }
        }

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; FireProperyChanged("DateFormat"); }
        }

        public string QtyDecimalPlaces
        {
            get { return qtyDecimalPlaces; }
            set { qtyDecimalPlaces = value; FireProperyChanged("QtyDecimalPlaces"); }
        }

        public string RateDecimalPlaces
        {
            get { return rateDecimalPlaces; }
            set { rateDecimalPlaces = value; FireProperyChanged("RateDecimalPlaces"); }
        }

        public string AmountDecimalPlaces
        {
            get { return amountDecimalPlaces; }
            set { amountDecimalPlaces = value; FireProperyChanged("AmountDecimalPlaces"); }
        }

        public bool ApplyAll
        {
            get { return applyAll; }
            set { applyAll = value; FireProperyChanged("ApplyAll"); }
        }

        public string IntegrationMode
        {
            get { return integrationMode; }
            set { integrationMode = value; FireProperyChanged("IntegrationMode"); }
        }

        public FIApplicationSettingsData()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached or the name is null or empty. Setters still
        /// store their value in that case.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));

                    // Assigning string.Empty goes back through the DateFormat setter and raises a
                    // second DateFormat notification. That pass sees an empty string rather than
                    // null, so it stops after one extra call. A null DateFormat is replaced only
                    // when a handler is attached.
                    if (propertyName.Equals("DateFormat"))
                        if (this.DateFormat == null)
                            this.DateFormat = string.Empty;
                }
        }


    }
}
