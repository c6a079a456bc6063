/*
 * Wraps a type master record as a tree node. The constructor builds a LocalTypeMstData from the id
 * and name, shows the name as the inherited Header and sets a transparent Background. Replacing
 * the record through TypeMstData raises PropertyChanged so bindings refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using RalsaZa.DataModels;
using RalsaZa.ToolModels;

namespace SyveNix.ViewModels
{
    internal class TypeMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Writing this public field directly skips the notification that the TypeMstData setter
        /// raises.
        /// </summary>
        public LocalTypeMstData typeMstData;
        public LocalTypeMstData TypeMstData
        {
            get { return typeMstData; }
            set { typeMstData = value; this.FirePropertyChanged("TypeMstData"); }
        }
        public TypeMstTreeViewItem(long masterId, string masterName)
            : base()
        {
            typeMstData = new LocalTypeMstData(masterId, masterName);
            this.Header = masterName;
            this.Background = new SolidColorBrush(Colors.Transparent);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing when there are no subscribers or the name is null or empty.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName)) { this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }
    }
}
