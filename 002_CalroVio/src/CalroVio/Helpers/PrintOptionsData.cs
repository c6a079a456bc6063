/*
 * Holds one set of print options for data binding. Each property setter stores the value in its
 * backing field and then calls FirePropertyChanged with the property's name, so a bound view
 * refreshes after every assignment, including one that repeats the current value. The string
 * fields start as empty strings rather than null. PrintFormatDataXEle is an auto-property and
 * raises no notification.
 */
using System.ComponentModel;
using System.Xml.Linq;

namespace CalroVio.Helpers
{
    public class PrintOptionsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Select. It starts false, like selectForPrinter, and the two flags are
        /// stored and notified independently of each other.
        /// </summary>
        private bool select;
        public bool SelectForPrinter
        {
            get { return selectForPrinter; }
            // There is no comparison with the old value, so assigning the same value still raises
            // PropertyChanged.
            set { selectForPrinter = value;
                FirePropertyChanged("SelectForPrinter");
            }
        }
        /// <summary>
        /// The property is an int rather than a bool, and the setter accepts any value without a
        /// range check.
        /// </summary>
        public int DoNotShowPromptWhilePrinting
        {
            get { return doNotShowPromptWhilePrinting; }
            set
            {
                doNotShowPromptWhilePrinting = value;
                FirePropertyChanged("DoNotShowPromptWhilePrinting");
            }
        }
        public bool Select
        {
            get { return select; }
            set
            {
                select = value;
                FirePropertyChanged("Select");
            }
        }
        public string PrintFormatName
        {
            get { return printFormatName; }
            set
            {
                printFormatName = value;
                FirePropertyChanged("PrintFormatName");
            }
        }
        /// <summary>
        /// The copy count is kept as a string, and nothing here parses or validates it.
        /// </summary>
        public string NoOfCopies
        {
            get { return noOfCopies; }
            set
            {
                noOfCopies = value;
                FirePropertyChanged("NoOfCopies");
            }
        }
        public string DefaultPrinter
        {
            get { return defaultPrinter; }
            set
            {
                defaultPrinter = value;
                FirePropertyChanged("DefaultPrinter");
            }
        }
        public string PrintMode
        {
            get { return printMode; }
            set
            {
                printMode = value;
                FirePropertyChanged("PrintMode");
            }
        }

        /// <summary>
        /// Changes to this element are not announced through PropertyChanged, so a binding on it
        /// does not update when it is reassigned.
        /// </summary>
        public XElement PrintFormatDataXEle { get; set; }
        private string printFormatName = string.Empty;
        private string noOfCopies = string.Empty;
        private string defaultPrinter=string.Empty;
        private string printMode = string.Empty;
        private int doNotShowPromptWhilePrinting;
        private bool selectForPrinter;

        public PrintOptionsData()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event has no default handler, so with no subscriber it is null and nothing is
        /// raised. A null or empty name is also skipped.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
