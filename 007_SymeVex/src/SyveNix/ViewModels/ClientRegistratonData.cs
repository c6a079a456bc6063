/*
 * Holds the fields of a client registration for data binding: each property setter stores its
 * value and then raises PropertyChanged with the property name. When a listener is attached,
 * FirePropertyChanged also swaps a null ClientType for a new MstType.
 */
using CalveRel.Constants;
using System;

namespace SyveNix.ViewModels
{
    public class ClientRegistratonData : System.ComponentModel.INotifyPropertyChanged
    {
        private int active      = 0;
        /// <summary>
        /// Starts as a new MstType, so ClientType reads non-null until null is assigned.
        /// </summary>
        private MstType clientType = new MstType();
        private string clientCode       = string.Empty;
        private string systemName       = string.Empty;
        private string remarks          = string.Empty;
        public int Active
        {
            get { return active; }
            // The event is raised on every assignment, even when the value is unchanged.
            set { active = value; FirePropertyChanged("Active"); }
        }
        public MstType ClientType
        {
            get { return clientType; }
            set { clientType = value; FirePropertyChanged("ClientType"); }
        }
        public string ClientCode
        {
            get { return clientCode; }
            set { clientCode = value; FirePropertyChanged("ClientCode"); }
        }
        public string SystemName
        {
            get { return systemName; }
            set { systemName = value; FirePropertyChanged("SystemName"); }
        }
        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; FirePropertyChanged("Remarks"); }
        }
        // Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void FirePropertyChanged(string propertyName)
        {
            // With no subscribers, no event is raised and a null ClientType stays null.
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (!String.IsNullOrEmpty(propertyName) && propertyName.Equals("ClientType"))
                {
                    // Assigning null first raises ClientType with null. The replacement then goes
                    // back through the setter and raises it a second time, and recursion stops
                    // because the new value is non-null.
                    if (ClientType == null)
                    {
                        ClientType = new MstType();
                    }
                }
            }
        }
    }
}
