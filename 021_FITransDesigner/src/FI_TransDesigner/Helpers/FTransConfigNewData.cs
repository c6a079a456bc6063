/*
 * Holds header-level settings for a transaction design, including module, transaction, user role,
 * window size, label width and several integer switches, and announces each change through
 * PropertyChanged. Unlike the other two classes, its FirePropertyChanged also puts defaults back
 * after notifying: a null Module becomes an empty string, and a null Transaction or UserRole
 * becomes a new CommonMstData. This restore goes through the setter again, so subscribers receive
 * the event twice: once while the value is null and once for the default.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace FI_TransDesigner.Helpers
{
    public class FTransConfigNewData : INotifyPropertyChanged
    {
        private string module = string.Empty;
        public int HeaderLabelWidth
        {
            get { return headerLabelWidth; }
            set { headerLabelWidth = value; FirePropertyChanged(nameof(HeaderLabelWidth)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The integer switches start at 0, and their setters pass literal names rather than
        /// nameof, so renaming one of these properties also means editing its string.
        /// </summary>
        private int applyAll, sendSMS, sendEmail, sPSMWPIS, dPSMWPIS, validateRowAddPanel;
        /// <summary>
        /// Created when the object is built, so Transaction and UserRole are not null before the
        /// first assignment.
        /// </summary>
        private CommonMstData transaction = new CommonMstData();
        private CommonMstData userRole = new CommonMstData();
        
        public int DPSMWPIS
        {
            get { return dPSMWPIS; }
            set { dPSMWPIS = value; FirePropertyChanged("DPSMWPIS"); }
        }

        public double WindowHeight
        {
            get => windowHeight;
            set { windowHeight = value; FirePropertyChanged(nameof(WindowHeight)); }
        }

        public double WindowWidth
        {
            get => windowWidth;
            set { windowWidth = value; FirePropertyChanged(nameof(WindowWidth)); }
        }

        public string Module
        {
            get => module;
            set
            {
                module = value;
                FirePropertyChanged(nameof(Module));
            }
        }

        public CommonMstData Transaction
        {
            get => transaction;
            set
            {
                transaction = value;
                FirePropertyChanged(nameof(Transaction));
            }
        }


        public CommonMstData UserRole
        {
            get => userRole;
            set
            {
                userRole = value;
                FirePropertyChanged(nameof(UserRole));
            }
        }

        public int ApplyAll
        {
            get { return applyAll; }
            set { applyAll = value; FirePropertyChanged("ApplyAll"); }
        }

        public int SendSMS
        {
            get { return sendSMS; }
            set { sendSMS = value; FirePropertyChanged("SendSMS"); }
        }

        public int SendEmail
        {
            get { return sendEmail; }
            set { sendEmail = value; FirePropertyChanged("SendEmail"); }
        }

        public int SPSMWPIS
        {
            get { return sPSMWPIS; }
            set { sPSMWPIS = value; FirePropertyChanged("SPSMWPIS"); }
        }

        public int ValidateRowAddPanel
        {
            get { return validateRowAddPanel; }
            set { validateRowAddPanel = value; FirePropertyChanged("ValidateRowAddPanel"); }
        }

        /// <summary>
        /// WindowHeight, WindowWidth and HeaderLabelWidth start at 0 until a setter runs.
        /// </summary>
        private double windowHeight;
        private int headerLabelWidth;
        private double windowWidth;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Runs after the handlers have already seen the null. For example, Module = null
                // stores null and notifies, then sets Module to an empty string; that nested call
                // notifies again and stops because Module is no longer null. With no handler
                // attached, the outer check fails and the null stays.
                if (propertyName == "Module" && Module == null)
                    Module = string.Empty;
                // The same reset applies to Transaction and UserRole, which get a fresh
                // CommonMstData rather than the instance they held before.
                if (propertyName == "Transaction" && Transaction == null)
                    Transaction = new CommonMstData();
                if (propertyName == "UserRole" && UserRole == null)
                    UserRole = new CommonMstData();

            }
        }
    }
}
