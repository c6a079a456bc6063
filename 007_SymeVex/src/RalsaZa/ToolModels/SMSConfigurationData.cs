/*
 * Holds one SMS rule: a name and module, a transaction and an other-tabs menu item, an SMS address
 * entry, a mobile number, a message, an authorisation type, and a condition made of a flag, a
 * first value, an operator and a second value. Each setter stores its value and raises
 * PropertyChanged with its own name. The notifier then puts a new empty object in place of a null
 * SMSURI, Transaction or AuthorisationType, so code reading those three after an assignment finds
 * an object.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace RalsaZa.ToolModels
{
    public class SMSConfigurationData : INotifyPropertyChanged
    {
        /// <summary>
        /// The event starts with an empty handler, so it is not null here. The null check in
        /// FirePropertyChanged therefore passes, and the fallbacks run even when no view has
        /// subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #region Properties Region
        /// <summary>
        /// OtherTabs has no null fallback in the notifier, so assigning null leaves it null.
        /// </summary>
        LandevelMenuItemData otherTabs = new LandevelMenuItemData();
        public LandevelMenuItemData OtherTabs
        {
            get { return otherTabs; }
            set { otherTabs = value; FirePropertyChanged("OtherTabs"); }
        }

        string name = string.Empty;
        public string Name
        {
            get { return name; }
            set { name = value; FirePropertyChanged("Name"); }
        }

        CommonMstData sMSURI = new CommonMstData();
        public CommonMstData SMSURI
        {
            get { return sMSURI; }
            set { sMSURI = value; FirePropertyChanged("SMSURI"); }
        }

        string module = string.Empty;
        public string Module
        {
            get { return module; }
            set { module = value; FirePropertyChanged("Module"); }
        }

        LandevelMenuItemData transaction = new LandevelMenuItemData();
        public LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set { transaction = value; FirePropertyChanged("Transaction"); }
        }

        string mobile = string.Empty;
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; FirePropertyChanged("Mobile"); }
        }

        int conditionCb = 0;
        public int ConditionCb
        {
            get { return conditionCb; }
            set { conditionCb = value; FirePropertyChanged("ConditionCb"); }
        }

        string condition = string.Empty;
        public string Condition
        {
            get { return condition; }
            set { condition = value; FirePropertyChanged("Condition"); }
        }

        /// <summary>
        /// The property keeps the spelling "Operater", and that is also the name raised to
        /// handlers, so a binding path must use it as spelled.
        /// </summary>
        string operater = string.Empty;
        public string Operater
        {
            get { return operater; }
            set { operater = value; FirePropertyChanged("Operater"); }
        }

        string secondCondition = string.Empty;
        public string SecondCondition
        {
            get { return secondCondition; }
            set { secondCondition = value; FirePropertyChanged("SecondCondition"); }
        }

        string message = string.Empty;
        public string Message
        {
            get { return message; }
            set { message = value; FirePropertyChanged("Message"); }
        }

        MstType authorisationType = new MstType();
        public MstType AuthorisationType
        {
            get { return authorisationType; }
            set { authorisationType = value; FirePropertyChanged("AuthorisationType"); }
        }

        #endregion

        #region INotifyPropertyChanged Region

        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Each fallback assigns through the setter. Handlers first see the null and then a
                // second notification carrying the new empty object, and the nested call finds a
                // non-null value and stops.
                if (propertyName.Equals("SMSURI"))
                {
                    if (SMSURI == null)
                    {
                        SMSURI = new CommonMstData();
                    }
                }
                if (propertyName.Equals("Transaction"))
                {
                    if (Transaction == null)
                    {
                        Transaction = new LandevelMenuItemData();
                    }
                }
                if (propertyName.Equals("AuthorisationType"))
                {
                    if (AuthorisationType == null)
                    {
                        AuthorisationType = new MstType();
                    }
                }
            }
        }
        #endregion
    }
}
