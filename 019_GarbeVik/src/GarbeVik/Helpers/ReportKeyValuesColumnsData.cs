/*
 * Holds one entry's button name, caption, keys, values, address and width, and raises a
 * property-change notice on each assignment so that WPF bindings to these properties refresh. Each
 * property is a backing field plus a setter that stores the value and then calls the shared
 * notifier.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Data.PivotGrid;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.Wizard;
using DevExpress.Utils.Localization.Internal;

namespace GarbeVik.Helpers
{
    public class ReportKeyValuesColumnsData : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached and a name is given, so an empty or
        /// null name cannot be used to refresh all bindings at once.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// The string fields start as String.Empty, so the getters return an empty string rather
        /// than null until something is assigned.
        /// </summary>
        private string buttonName = String.Empty;
        public string ButtonName
        {
            get { return buttonName; }
            set
            {
                // The setters do not compare against the old value, so assigning the same value
                // still raises the notice.
                buttonName = value;
                // The literal must match the property name exactly, or bound controls will not
                // update after a rename.
                OnPropertyChanged("ButtonName");
            }
        }
        private string caption = String.Empty;
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnPropertyChanged("Caption");
            }
        }
        private string keys = String.Empty;
        public string Keys
        {
            get { return keys; }
            set
            {
                keys = value;
                OnPropertyChanged("Keys");
            }
        }
        private string values = String.Empty;
        public string Values
        {
            get { return values; }
            set
            {
                values = value;
                OnPropertyChanged("Values");
            }
        }
        private string address = String.Empty;
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }
        /// <summary>
        /// Starts at 0.0, and no range is enforced, so negative values are stored as given.
        /// </summary>
        private double width;
        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }
        #endregion

    }
}
