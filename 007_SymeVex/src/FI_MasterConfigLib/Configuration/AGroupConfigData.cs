/*
 * Holds a Type and a Group value, each a CommonMstData, for binding, and raises PropertyChanged
 * whenever either is set. Both setters go through one notifier, which also swaps a null value for
 * a new instance.
 */
using System;
using CalveRel.Constants;

namespace FI_MasterConfigLib.Configuration
{
    public class AGroupConfigData:System.ComponentModel.INotifyPropertyChanged
    {
        public CommonMstData Type
        {
            get { return type; }
            set
            {
                type = value;
                FirePropertyChanged("Type");
            }
        }

        public CommonMstData Group
        {
            get { return group; }
            set
            {
                group = value;
                FirePropertyChanged("Group");
            }
        }
        /// <summary>
        /// Both fields start with a new instance, so the getters return a non-null value before
        /// anything is set.
        /// </summary>
        CommonMstData type = new CommonMstData();
        CommonMstData group = new CommonMstData();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if ((PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                // Null is only replaced when a handler is attached. Setting Type to null then
                // raises "Type" twice: once while it is null, then again after the new instance is
                // assigned.
                if (propertyName.Equals("Type"))
                {
                    if (Type == null)
                    {
                        Type = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("Group"))
                {
                    if (Group == null)
                    {
                        Group = new CommonMstData();
                    }
                }
            }
        }
    }
}
