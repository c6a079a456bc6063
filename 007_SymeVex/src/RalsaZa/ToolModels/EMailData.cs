/*
 * Holds mail settings for sending reports: server, port, sender and password, recipients, subject
 * and body, plus the report item, user and module they concern. Each of these raises
 * PropertyChanged when set. After a notification for Report, User or Module, a null value is
 * replaced with a new instance or an empty string, provided a handler is attached. UserId, a long,
 * sits beside the User object, and nothing here links the two.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class EMailData : INotifyPropertyChanged
    {
        LandevelMenuItemData report = new LandevelMenuItemData();
        string smtp = string.Empty;
        /// <summary>
        /// Defaults to 0, and no range check on the port happens here.
        /// </summary>
        int portNo;
        string from = string.Empty;
        string password = string.Empty;
        string to = string.Empty;
        string cc = string.Empty;
        string bcc = string.Empty;
        string subject = string.Empty;
        string body = string.Empty;
        CommonMstData user = new CommonMstData();
        string module = string.Empty;
        long userId;
        /// <summary>
        /// A bool, while isBulkEmail is an int; the two flags are set and read independently.
        /// </summary>
        bool allreports;
        int isBulkEmail;

        public int IsBulkEmail { get { return isBulkEmail; } set { isBulkEmail = value; FirePropertyChanged("IsBulkEmail"); } }

        public bool AllReports { get { return allreports; } set { allreports = value; FirePropertyChanged("AllReports"); } }

        public long UserId { get { return userId; } set { userId = value; FirePropertyChanged("UserId"); } }

        public string Module { get { return module; }  set { module = value; FirePropertyChanged("Module"); } }

        public CommonMstData User { get { return user; } set { user = value; FirePropertyChanged("User"); } }

        public LandevelMenuItemData Report { get { return report; } set { report = value; FirePropertyChanged("Report"); } }

        public string SMTP { get { return smtp; } set { smtp = value; FirePropertyChanged("SMTP"); } }

        public int PortNo { get { return portNo; } set { portNo = value; FirePropertyChanged("PortNo"); } }

        public string From { get { return from; } set { from = value; FirePropertyChanged("From"); } }

        public string Password { get { return password; } set { password = value; FirePropertyChanged("Password"); } }

        public string To { get { return to; } set { to = value; FirePropertyChanged("To"); } }

        public string Cc { get { return cc; } set { cc = value; FirePropertyChanged("Cc"); } }

        public string Bcc { get { return bcc; } set { bcc = value; FirePropertyChanged("Bcc"); } }

        public string Subject { get { return subject; } set { subject = value; FirePropertyChanged("Subject"); } }

        public string Body { get { return body; } set { body = value; FirePropertyChanged("Body"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event and then repairs null only for Report, User and Module; other strings
        /// such as To or Subject keep null if it is assigned. Each repair re-enters the setter, so
        /// a listener sees a second notification. Example: Module = null gives a Module event
        /// carrying null, then one carrying an empty string.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Report") { if (Report == null) { Report = new LandevelMenuItemData(); } }
                else if (propertyName == "Module") { if (Module == null) { Module = string.Empty; } }
                else if (propertyName == "User") { if (User == null) { User = new CommonMstData(); } }
            }
        }
    }
}
