/*
 * Holds one set of print settings as mutable values that other code reads and writes: integer
 * options and counts, a page size and two groups of four margins as doubles, and a printer name
 * and print mode as strings. Every property passes straight through to its backing field with no
 * validation, so any value, including zero or a negative, is stored as given. Only the PrintMode
 * setter raises PropertyChanged, through FirePropertyChanged. Subscribers hear of changes to any
 * other member only if a caller fires the event itself.
 */
namespace IxneTor
{
    using System.ComponentModel;


    /// <summary>
    /// Implements INotifyPropertyChanged so listeners can subscribe to PrintMode changes. An
    /// instance starts with the field defaults below and needs no setup calls in any order.
    /// </summary>
    public class PrintModeData : INotifyPropertyChanged
    {
        /// <summary>
        /// These four are public fields rather than properties, so they have no accessor logic,
        /// take no part in change notification and start at zero.
        /// </summary>
        public int PrintMethod;
        public int MenuItemId;
        public int VerticalPrinting;
        public int HorizontalPrinting;

        /// <summary>
        /// Kept as an int rather than a bool. Nothing here gives meaning to particular values; 0 is
        /// just the starting value.
        /// </summary>
        public int EnableAdvPrinting
        {
            get { return enableAdvPrinting; }
            set { enableAdvPrinting = value; }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class ties it to any other setting.
        /// </summary>
        public int PPNOfNFP
        {
            get
            {
                return ppNOfNFP;
            }
            set
            {
                ppNOfNFP = value;
            }
        }

        public int PwdForSC
        {
            get
            {
                return pwdForSC;
            }
            set
            {
                pwdForSC = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers need no null check unless a
        /// caller assigns null.
        /// </summary>
        public string DefaultPrinter
        {
            get
            {
                return defaultPrinter;
            }
            set
            {
                defaultPrinter = value;
            }
        }
        private string defaultPrinter = string.Empty;


        public int MultipleHeader
        {
            get
            {
                return multipleHeader;
            }
            set
            {
                multipleHeader = value;
            }
        }

        public int MultipleBodyAndFooter
        {
            get
            {
                return multipleBodyAndFooter;
            }
            set
            {
                multipleBodyAndFooter = value;
            }
        }

        /// <summary>
        /// Rows and columns are independent, and nothing checks that either is positive.
        /// </summary>
        public int NoOfRows
        {
            get
            {
                return noOfRows;
            }
            set
            {
                noOfRows = value;
            }
        }

        public int NoOfColumns
        {
            get
            {
                return noOfColumns;
            }
            set
            {
                noOfColumns = value;
            }
        }

        public int IsMultipleBodies
        {
            get
            {
                return isMultipleBodies;
            }
            set
            {
                isMultipleBodies = value;
            }
        }

        public int FixedBody
        {
            get
            {
                return fixedBody;
            }
            set
            {
                fixedBody = value;
            }
        }

        public int DoNotShowPromptWhilePrinting
        {
            get
            {
                return doNotShowPromptWhilePrinting;
            }
            set { doNotShowPromptWhilePrinting = value; }
        }

        /// <summary>
        /// Starts at zero like every int option here and is not raised to a minimum of one.
        /// </summary>
        public int NoOfCopies
        {
            get
            {
                return noOfCopies;
            }
            set { noOfCopies = value; }
        }

        public int PrintTwoCopiesInTheSamePage
        {
            get
            {
                return printTwoCopiesInTheSamePage;
            }
            set { printTwoCopiesInTheSamePage = value; }
        }

        public int ShouldNotPrintHeaderOnEveryPage
        {
            get
            {
                return shouldNotPrintHeaderOnEveryPage;
            }
            set { shouldNotPrintHeaderOnEveryPage = value; }
        }

        public int FooterShouldPrintOnEveryPage
        {
            get
            {
                return footerShouldPrintOnEveryPage;
            }
            set { footerShouldPrintOnEveryPage = value; }
        }

        public int PrintFooterOnLastPageWhereFooterDesigned
        {
            get
            {
                return printFooterOnLastPageWhereFooterDesigned;
            }
            set { printFooterOnLastPageWhereFooterDesigned = value; }
        }


        /// <summary>
        /// Setting this does not swap PageHeight and PageWidth; both keep whatever values they were
        /// given.
        /// </summary>
        public int Landscape
        {
            get
            {
                return landscape;
            }
            set { landscape = value; }
        }

        public int ShowPrintPreview
        {
            get
            {
                return showPrintPreview;
            }
            set { showPrintPreview = value; }
        }

        private int fixedBody;
        private int isMultipleBodies;
        private int noOfRows;
        private int noOfColumns;
        private int multipleBodyAndFooter;
        private int multipleHeader;
        private int pwdForSC;
        private int ppNOfNFP;

        private int enableAdvPrinting = 0;
        private int doNotShowPromptWhilePrinting;
        private int noOfCopies;
        private int printTwoCopiesInTheSamePage;
        private int shouldNotPrintHeaderOnEveryPage;
        private int footerShouldPrintOnEveryPage;
        private int printFooterOnLastPageWhereFooterDesigned;
        private int landscape;

        /// <summary>
        /// The default page size is 1056 high by 816 wide, so a new instance starts with height
        /// greater than width.
        /// </summary>
        private double pageHeight = 1056d;
        private double pageWidth = 816d;
        private int showPrintPreview;
        /// <summary>
        /// The four margins start at zero. Nothing checks that left plus right fits within
        /// PageWidth or top plus bottom within PageHeight.
        /// </summary>
        private double left;
        private double top;
        private double right;
        private double bottom;

        /// <summary>
        /// A second, separate group of four margins, also starting at zero; setting one group never
        /// changes the other.
        /// </summary>
        private double bLLeft;
        private double bLTop;
        private double bLRight;
        private double bLBottom;


        /// <summary>
        /// Defaults to LaserPrint, but any string can be assigned, since nothing limits it to known
        /// modes.
        /// </summary>
        private string printMode = "LaserPrint";

        public double PageHeight
        {
            get { return pageHeight; }
            set { pageHeight = value; }
        }

        public double PageWidth
        {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }
        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }

        public double Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }
        public double Bottom
        {
            get
            {
                return bottom;
            }
            set
            {
                bottom = value;
            }
        }

        public double BLLeft
        {
            get
            {
                return bLLeft;
            }
            set
            {
                bLLeft = value;
            }
        }

        public double BLTop
        {
            get
            {
                return bLTop;
            }
            set
            {
                bLTop = value;
            }
        }

        public double BLRight
        {
            get
            {
                return bLRight;
            }
            set
            {
                bLRight = value;
            }
        }

        public double BLBottom
        {
            get
            {
                return bLBottom;
            }
            set
            {
                bLBottom = value;
            }
        }

        public string PrintMode
        {
            get
            {
                return printMode;
            }
            // The value is assigned before notifying, so a handler that reads PrintMode sees the
            // new value. The event fires even when the new value equals the old one.
            set
            {
                printMode = value;
                FirePropertyChanged("PrintMode");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Null until something subscribes; FirePropertyChanged checks this before invoking it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to raise property changed event
        /// </summary>
        /// <param name="propertyName">Property name</param>
        public void FirePropertyChanged(string propertyName)
        {
            // Raises nothing when there are no listeners or the name is null or empty. Callers may
            // pass the names of other properties to announce changes that this class does not
            // report itself.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
