/*
 * Represents a named master node that carries a CommonMstData record and a child count, and
 * notifies bindings when either property is replaced.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class FusilMastersTreeViewItem : FusilMstTreeViewItem, INotifyPropertyChanged
    {
        private int childCount;
        /// <summary>
        /// Starts at 0 and is not updated anywhere in this class.
        /// </summary>
        public int ChildCount
        {
            get { return childCount; }
            set 
            { 
                childCount = value;
                FirePropertyChanged("ChildCount");
            }
        }

        public CommonMstData BaseData
        {
            get { return baseData; }
            set 
            { 
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }
        private CommonMstData baseData = new CommonMstData();

        public FusilMastersTreeViewItem()
        {
        }

        /// <summary>
        /// The baseData field initializer has already run, so BaseData is non-null here. Id and
        /// Name are set directly on that object, which raises no BaseData notification. The name
        /// also becomes the node's Header, and the background is set to transparent.
        /// </summary>
        public FusilMastersTreeViewItem(long masterId, string masterName)
        {
            BaseData.Id = masterId;
            BaseData.Name = masterName;
            Header = masterName;
            Background = new SolidColorBrush(Colors.Transparent);
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
