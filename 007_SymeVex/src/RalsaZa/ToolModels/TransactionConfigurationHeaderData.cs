/*
 * Holds the header settings of a transaction screen: the transaction menu item, a tab name, a
 * module, SMS and email switches as integers, a user role, the window's width and height, and a
 * free Tag object. Every property except Tag raises PropertyChanged with its name when set. With a
 * handler attached, the notifier turns a null Transaction or UserRole into a new empty object and
 * a null Module into an empty string. TabName is left exactly as set.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace RalsaZa.ToolModels
{
    public class TransactionConfigurationHeaderData : INotifyPropertyChanged
    {
        #region Properites Region

        LandevelMenuItemData transaction = new LandevelMenuItemData();
        public LandevelMenuItemData Transaction
        {
            get { return transaction; }
            set { transaction = value; FirePropertyChanges("Transaction"); }
        }

        string tabName = string.Empty;
        public string TabName
        {
            get { return tabName; }
            set { tabName = value; FirePropertyChanges("TabName"); }
        }

        string module = string.Empty;
        public string Module
        {
            get { return module; }
            set { module = value; FirePropertyChanges("Module"); }
        }

        /// <summary>
        /// An auto-property of type object with no notification, so any value, including null, is
        /// stored as given.
        /// </summary>
        public object Tag { get; set; }

        int sendSMS = 0;
        public int SendSMS
        {
            get { return sendSMS; }
            set { sendSMS = value; FirePropertyChanges("SendSMS"); }
        }

        int sendEmail = 0;
        public int SendEmail
        {
            get { return sendEmail; }
            set { sendEmail = value; FirePropertyChanges("SendEmail"); }
        }

        CommonMstData userRole = new CommonMstData();
        public CommonMstData UserRole
        {
            get { return userRole; }
            set { userRole = value; FirePropertyChanges("UserRole"); }
        }

        /// <summary>
        /// Width and height start at 0 and are stored as given, with no range check here.
        /// </summary>
        double windowWidth = 0;
        public double WindowWidth
        {
            get { return windowWidth; }
            set { windowWidth = value; FirePropertyChanges("WindowWidth"); }
        }

        double windowHeight = 0;
        public double WindowHeight
        {
            get { return windowHeight; }
            set { windowHeight = value; FirePropertyChanges("WindowHeight"); }
        }

        #endregion

        #region Constructors

        public TransactionConfigurationHeaderData()
        {

        }
        #endregion

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanges(string propertyName)
        {
            // The fallbacks run only inside this check, so with no handler attached a null stays
            // stored.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Each fallback assigns through the setter, which raises the same name a second
                // time with the replacement. The nested call sees a non-null value and stops.
                if (propertyName.Equals("Transaction"))
                {
                    if (Transaction == null)
                    {
                        Transaction = new LandevelMenuItemData();
                    }

                }
                else if (propertyName.Equals("UserRole"))
                {
                    if (UserRole == null)
                    {
                        UserRole = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("Module"))
                {
                    if (Module == null)
                    {
                        Module = string.Empty;
                    }
                }
            }
        }
        #endregion
    }
}
