/*
 * Holds the data behind one disc structure tree node: a header object and two observable lists,
 * one of body rows and one of combo rows. Only replacing the header raises PropertyChanged. The
 * two lists are plain properties, so views see their contents change only through the collections'
 * own events.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class DiscStructureTreeViewItem : FusilMstTreeViewItem, INotifyPropertyChanged
    {
        public ObservableCollection<DiscStructureMstBodyData> DiscStructureMstBodyDataSource
        {
            get { return discStructureMstBodyDataSource; }
            // Assigning a new collection here raises no notification.
            set { discStructureMstBodyDataSource = value; }
        }

        public ObservableCollection<ComboMstBodyData> ComboMstBodyDataSource
        {
            get { return comboMstBodyDataSource; }
            set { comboMstBodyDataSource = value; }
        }

        public DiscStructureMstHeaderData DiscStructureMstHeaderData
        {
            get { return discStructureMstHeaderData; }
            set 
            { 
                discStructureMstHeaderData = value;
                FirePropertyChanged("DiscStructureMstHeaderData");
            }
        }

        private DiscStructureMstHeaderData discStructureMstHeaderData = new DiscStructureMstHeaderData();
        private ObservableCollection<DiscStructureMstBodyData> discStructureMstBodyDataSource = new ObservableCollection<DiscStructureMstBodyData>();
        private ObservableCollection<ComboMstBodyData> comboMstBodyDataSource = new ObservableCollection<ComboMstBodyData>();

        public DiscStructureTreeViewItem()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached and the name is non-empty. The
        /// string passed must match the property name exactly for bindings to update.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
