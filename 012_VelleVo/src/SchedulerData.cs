using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace VelleVo
{
    /// <summary>
    /// Settings for one scheduled backup, bound to the UI. Most setters raise PropertyChanged, but
    /// DBName, DBId, MachineId, ClientId, MachineidStatus, AmcStatus, Status and Timers do not, so
    /// a bound control keeps showing their old value until something else refreshes it.
    /// </summary>
    public class SchedulerData : INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every field at its default: empty strings, zero numbers, false flags and a fresh
        /// CMDData.
        /// </summary>
        public SchedulerData()
        {
            
        }
        
        /// <summary>
        /// Starts as a new CMDData so DBName.Name can be read before anything is assigned.
        /// </summary>
        private CMDData dBName = new CMDData();

        /// <summary>
        /// Changes to DBName's own Id and Name notify through CMDData's event, not through this
        /// object's PropertyChanged.
        /// </summary>
        public CMDData DBName
        {
            get { return dBName; }
            // Replacing the whole object raises no PropertyChanged, so bindings keep pointing at
            // the old instance.
            set { dBName = value; }
        }

        /// <summary>
        /// HoursN and MinutesN together hold run time N of up to six daily runs; for example Hours2
        /// = 14 and Minutes2 = 30 stand for 14:30. All start at 0, which reads as 00:00, so an
        /// unset slot cannot be told apart from a midnight run by value alone.
        /// </summary>
        private int hours1 = 0;

        private int minutes1 = 0;

        private int hours2 = 0;

        private int minutes2 = 0;

        private int hours3 = 0;

        private int minutes3 = 0;

        private int hours4 = 0;

        private int minutes4 = 0;

        private int hours5 = 0;

        private int minutes5 = 0;

        private int hours6 = 0;

        private int minutes6 = 0;

        private long id = 0;

        /// <summary>
        /// PortNo starts at 0 until assigned, and nothing here checks its range.
        /// </summary>
        private int portno = 0;

        /// <summary>
        /// To get or set the Id and notify the property changed
        /// </summary>
        public long Id
        {
            get { return id; }
            set
            {
                id = value;
                this.FirePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Private string variable to ServerName to assign and notify after changed state.
        /// </summary>
        string servername = string.Empty;

        /// <summary>
        /// Private string variable to DBId.
        /// </summary>
        string dBId = string.Empty;

        /// <summary>
        /// To get or set the DBId
        /// </summary>
        public string DBId
        {
            get { return dBId; }
            set
            {
                dBId = value;
            }
        }

        /// <summary>
        /// Private string variable to Databasename to assign and notify after changed state.
        /// </summary>
        string databasename = string.Empty;

        /// <summary>
        /// Private string variable to TakeBackUpDaily to assign and notify after changed state.
        /// </summary>
        string takebackupdaily = string.Empty;

        /// <summary>
        /// Private string variable to Smtp to assign and notify after changed state.
        /// </summary>
        string smtp = string.Empty;

        /// <summary>
        /// Private string variable to From to assign and notify after changed state.
        /// </summary>
        string from = string.Empty;

        /// <summary>
        /// Private string variable to To to assign and notify after changed state.
        /// </summary>
        string to = string.Empty;

        /// <summary>
        /// Private string variable to Password to assign and notify after changed state.
        /// </summary>
        string password = string.Empty;

        /// <summary>
        /// Private string variable to Subject to assign and notify after changed state.
        /// </summary>
        string subject = string.Empty;

        /// <summary>
        /// Private string variable to Body to assign and notify after changed state.
        /// </summary>
        string body = string.Empty;

        /// <summary>
        /// Private string variable to Secret to assign and notify after changed state.
        /// </summary>
        string secret = string.Empty;

        /// <summary>
        /// Private string variable to DriveId to assign and notify after changed state.
        /// </summary>
        string driveId = string.Empty;

        /// <summary>
        /// Private string variable to MachineId.
        /// </summary>
        string machineId = string.Empty;

        /// <summary>
        /// Private integer variable to Time to assign and notify after changed state.
        /// </summary>
        int time = 0;

        /// <summary>
        /// Private boolean variable to SendMail to assign and notify after changed state.
        /// </summary>
        bool sendmail = false;

        /// <summary>
        /// Private integer variable to Filesize to assign and notify after changed state.
        /// </summary>
        int filesize = 0;

        /// <summary>
        /// Private boolean variable to Drive to assign and notify after changed state.
        /// </summary>
        bool drive = false;

        /// <summary>
        /// Private string variable to Name to assign and notify after changed state.
        /// </summary>
        string name = string.Empty;
         
        /// <summary>
        /// Private boolean variable to Selected to assign and notify after changed state.
        /// </summary>
        bool selected = false;
       
        /// <summary>
        /// Private long variable to clientId.
        /// </summary>
        long clientId = 0;

        /// <summary>
        /// The hour and minute setters store any int, such as 25 or -5, without checking the range.
        /// </summary>
        public int Hours1
        {
            get { return hours1; }
            set
            {
                hours1 = value;
                // The string passed must match the property name exactly, or bindings to Hours1
                // never refresh; the same holds for every notifying setter below.
                this.FirePropertyChanged("Hours1");
            }
        }

        public int Hours2
        {
            get { return hours2; }
            set
            {
                hours2 = value;
                FirePropertyChanged("Hours2");
            }
        }

        public int Hours3
        {
            get { return hours3; }
            set
            {
                hours3 = value; 
                FirePropertyChanged("Hours3");
            }
        }

        public int Hours4
        {
            get { return hours4; }
            set
            {
                hours4 = value;
                FirePropertyChanged("Hours4");
            }
        }

        public int Hours5
        {
            get { return hours5; }
            set
            {
                hours5 = value;
                FirePropertyChanged("Hours5");
            }
        }

        public int Hours6
        {
            get { return hours6; }
            set
            {
                hours6 = value;
                FirePropertyChanged("Hours6");
            }
        }

        public int Minutes1
        {
            get { return minutes1; }
            set
            {
                minutes1 = value;
                FirePropertyChanged("Minutes1");
            }
        }

        public int Minutes2
        {
            get { return minutes2; }
            set
            {
                minutes2 = value;
                FirePropertyChanged("Minutes2");
            }
        }

        public int Minutes3
        {
            get { return minutes3; }
            set
            {
                minutes3 = value;
                FirePropertyChanged("Minutes3");
            }
        }

        public int Minutes4
        {
            get { return minutes4; }
            set
            {
                minutes4 = value;
                FirePropertyChanged("Minutes4");
            }
        }

        public int Minutes5
        {
            get { return minutes5; }
            set
            {
                minutes5 = value;
                FirePropertyChanged("Minutes5");
            }
        }

        public int Minutes6
        {
            get { return minutes6; }
            set
            {
                minutes6 = value;
                FirePropertyChanged("Minutes6");
            }
        }
                  
        /// <summary>
        /// To get or set the Time and notify the property changed
        /// </summary>
        public int Time
        {
            // Time and FileSize are plain ints; no unit or range is enforced here.
            get { return time; }
            set
            {
                time = value;
                this.FirePropertyChanged("Time");
            }
        }

        /// <summary>
        /// To get or set the Name and notify the property changed
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                this.FirePropertyChanged("Name");
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                this.FirePropertyChanged("Selected");
            }
        }

        /// <summary>
        /// To get or set the  FileSize and notify the property changed
        /// </summary>
        public int FileSize
        {
            get { return filesize; }
            set
            {
                filesize = value;
                this.FirePropertyChanged("FileSize");
            }
        }

        /// <summary>
        /// To get or set the  SendMail and notify the property changed
        /// </summary>
        public bool SendMail
        {
            // SendMail and Drive both start false, so a new instance has mail notification and
            // drive upload switched off until they are set.
            get { return sendmail; }
            set
            {
                sendmail = value;
                this.FirePropertyChanged("SendMail");
            }
        }

        /// <summary>
        /// To get or set the  Drive and notify the property changed
        /// </summary>
        public bool Drive
        {
            get { return drive; }
            set
            {
                drive = value;
                this.FirePropertyChanged("Drive");
            }
        }

        /// <summary>
        /// To get or set the  Secret and notify the property changed
        /// </summary>
        public string Secret
        {
            get { return secret; }
            set
            {
                secret = value;
                this.FirePropertyChanged("Secret");
            }
        }

        /// <summary>
        /// To get or set the DriveId and notify the property changed
        /// </summary>
        public string DriveId
        {
            get { return driveId; }
            set
            {
                driveId = value;
                this.FirePropertyChanged("DriveId");
            }
        }

        /// <summary>
        /// To get or set the ServerName and notify the property changed
        /// </summary>
        public string ServerName
        {
            get { return servername; }
            set
            {
                servername = value;
                this.FirePropertyChanged("ServerName");
            }
        }

        /// <summary>
        /// To get or set the DataBaseName and notify the property changed
        /// </summary>
        public string DataBaseName
        {
            get { return databasename; }
            set
            {
                databasename = value;
                this.FirePropertyChanged("DataBaseName");
            }
        }

        /// <summary>
        /// To get or set the Takebackupdaily and notify the property changed
        /// </summary>
        public string TakeBackUpDaily
        {
            get { return takebackupdaily; }
            set
            {
                takebackupdaily = value;
                this.FirePropertyChanged("TakeBackUpDaily");
            }
        }

        /// <summary>
        /// To get or set the SMTP and notify the property changed
        /// </summary>
        public string SMTP
        {
            get { return smtp; }
            set
            {
                smtp = value;
                FirePropertyChanged("SMTP");
            }
        }

        /// <summary>
        /// To get or set the From and notify the property changed
        /// </summary>
        public string From
        {
            get { return from; }
            set
            {
                from = value;
                FirePropertyChanged("From");
            }
        }

        /// <summary>
        /// To get or set the Password and notify the property changed
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                FirePropertyChanged("Password");
            }
        }

        /// <summary>
        /// To get or set the Subject and notify the property changed
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set
            {
                subject = value;
                FirePropertyChanged("Subject");
            }
        }

        /// <summary>
        /// To get or set the Body and notify the property changed
        /// </summary>
        public string Body
        {
            get { return body; }
            set
            {
                body = value;
                FirePropertyChanged("Body");
            }
        }

        /// <summary>
        /// To get or set the To and notify the property changed
        /// </summary>
        public string To
        {
            get { return to; }
            set
            {
                to = value;
                FirePropertyChanged("To");
            }
        }

        /// <summary>
        /// To get or set the Port No and notify the property changed
        /// </summary>
        public int PortNo
        {
            get { return portno; }
            set
            {
                portno = value;
                FirePropertyChanged("PortNo");
            }
        }

        /// <summary>
        /// To get or set the MachineId
        /// </summary>
        public string MachineId
        {
            get { return machineId; }
            set
            {
                machineId = value;
            }
        }

        public long ClientId
        {
            get { return clientId; }
            set
            {
                clientId = value;
            }
        }

        /// <summary>
        /// These four strings start empty and never raise PropertyChanged; a bound control needs
        /// its own refresh after they change.
        /// </summary>
        string machineidStatus = string.Empty;
        public string MachineidStatus
        {
            get { return machineidStatus; }
            set
            {
                machineidStatus = value;
            }
        }

        string amcStatus = string.Empty;
        public string AmcStatus
        {
            get { return amcStatus; }
            set
            {
                amcStatus = value;
            }
        }

        string status = string.Empty;
        public string Status
        {
            get { return status; }
            set
            {
                status = value;
            }
        }

        string timers = string.Empty;
        public string Timers
        {
            get { return timers; }
            set
            {
                timers = value;
            }
        }

        /// <summary>
        /// TimerList is a public field rather than a property, so WPF data binding cannot target
        /// it, and List&lt;T&gt; raises no change events when items are added or removed. It starts
        /// as an empty list, not null.
        /// </summary>
        public List<TimerData> TimerList = new List<TimerData>();

        /// <summary>
        /// Parameterized constructor for Name.
        /// </summary>
        /// <param name="name">Name</param>
        public SchedulerData(string name)
        {
            // Setting Name through the property calls FirePropertyChanged, but no handler can be
            // attached yet inside the constructor, so no event is raised. All other fields keep
            // their defaults.
            this.Name = name;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Property value changed event which is mentioned public to access from application.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A private event which is used to update UI after changing the value of property on UI.
        /// </summary>
        /// <param name="PropertyName">A string parameter which has  the name of property what we are going to update.</param>
        private void FirePropertyChanged(string PropertyName)
        {    // Fire the event if Property name is not empty and event handler is added by binding.
            // Raises nothing when no handler is attached or the name is null or empty, so a set
            // with no binding is just a field store.
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(PropertyName))
            {
                // Passing this as sender lets a handler shared by several instances tell which one
                // changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        #endregion
    }
}
