/*
 * Holds the page design choices and advanced print options a settings window binds to. These cover
 * section values, print direction, printer, mode and copy count, header and footer repetition, and
 * two click flags. Each setter stores the value and raises PropertyChanged with the property's
 * name through FirePropertyChanged, which does nothing when no handler is attached. Most options
 * are ints starting at 0. VerticalPrinting is the one int that starts at 1, and only the two click
 * properties are bools. Setters are independent: changing one property never changes another.
 */
using System.ComponentModel;

namespace IxneTor
{
    /// <summary>
    ///  This clas holds the design and adv print Properties
    /// </summary>
    public class DesignPropertitesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Header, Body and Footer are ints starting at 0, and the class places no range on them.
        /// </summary>
        private int header = 0;
        public int Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
                FirePropertyChanged("Header");
            }
        }
        private int body = 0;
        public int Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
                FirePropertyChanged("Body");
            }
        }
        private int footer = 0;
        public int Footer
        {
            get
            {
                return footer;
            }
            set
            {
                footer = value;
                FirePropertyChanged("Footer");
            }
        }
        /// <summary>
        /// PwdForSC starts at 0 and, like every int here, is stored unchecked.
        /// </summary>
        int pwdForSC = 0;
        public int PwdForSC
        {
            get
            {
                return pwdForSC;

            }
            set
            {
                pwdForSC = value;
                FirePropertyChanged("PwdForSC");
            }
        }
        /// <summary>
        /// VerticalPrinting starts at 1 and HorizontalPrinting at 0, so a new instance reports
        /// vertical on and horizontal off. The two are set separately, so both can end up 1 or both
        /// 0.
        /// </summary>
        int verticalPrinting = 1;
        public int VerticalPrinting
        {
            get
            {
                return verticalPrinting;
            }
            set
            {
                verticalPrinting = value;
                FirePropertyChanged("VerticalPrinting");
            }
        }
        int horizontalPrinting = 0;
        public int HorizontalPrinting
        {
            get
            {
                return horizontalPrinting;
            }
            set
            {
                horizontalPrinting = value;
                FirePropertyChanged("HorizontalPrinting");
            }
        }

        /// <summary>
        /// Position is free text starting empty; no format is checked when it is stored.
        /// </summary>
        private string position = string.Empty;
        public string Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
                FirePropertyChanged("Position");
            }
        }
        int _mH = 0;
        public int MH
        {
            get
            {
                return _mH;
            }
            set
            {
                _mH = value;
                FirePropertyChanged("MH");
            }
        }
        int _mBF = 0;
        public int MBF
        {
            get
            {
                return _mBF;
            }
            set
            {
                _mBF = value;
                FirePropertyChanged("MBF");
            }
        }
        /// <summary>
        /// FixedBody, ShowPrintPreview and ApplyToAllUsers are ints starting at 0, each reported
        /// under its own property name.
        /// </summary>
        private int fixedBody = 0;
        public int FixedBody
        {
            get
            {
                return fixedBody;
            }
            set
            {
                fixedBody = value;
                FirePropertyChanged("FixedBody");
            }
        }
        int _showPrintPreview = 0;
        public int ShowPrintPreview
        {
            get
            {
                return _showPrintPreview;
            }
            set
            {
                _showPrintPreview = value;
                FirePropertyChanged("ShowPrintPreview");
            }
        }
        private int applyToAllUsers = 0;
        public int ApplyToAllUsers
        {
            get
            {
                return applyToAllUsers;
            }
            set
            {
                applyToAllUsers = value;
                FirePropertyChanged("ApplyToAllUsers");
            }
        }

        /// <summary>
        /// DefaultPrinter starts empty and is stored as given; this class does not compare it with
        /// installed printers.
        /// </summary>
        private string defaultPrinter = string.Empty;
        public string DefaultPrinter
        {
            get
            {
                return defaultPrinter;
            }
            set
            {
                defaultPrinter = value;
                FirePropertyChanged("DefaultPrinter");
            }
        }
        private int doNotShowPromptWhilePrinting = 0;
        public int DoNotShowPromptWhilePrinting
        {
            get
            {
                return doNotShowPromptWhilePrinting;
            }
            set
            {
                doNotShowPromptWhilePrinting = value;
                FirePropertyChanged("DoNotShowPromptWhilePrinting");
            }
        }

        /// <summary>
        /// PrintMode is kept as text here. Setting it does not touch any control's PrintMode, since
        /// nothing in this class refers to one.
        /// </summary>
        private string printMode = string.Empty;
        public string PrintMode
        {
            get
            {
                return printMode;
            }
            set
            {
                printMode = value;
                FirePropertyChanged("PrintMode");
            }
        }
        /// <summary>
        /// NoOfCopies is a string and is not parsed here. A caller that needs a count must convert
        /// it and handle empty or non-numeric text.
        /// </summary>
        private string noOfCopies = string.Empty;
        public string NoOfCopies
        {
            get
            {
                return noOfCopies;
            }
            set
            {
                noOfCopies = value;
                FirePropertyChanged("NoOfCopies");
            }
        }
        /// <summary>
        /// The four page-repeat options that follow are separate ints starting at 0; setting one
        /// does not clear or set another.
        /// </summary>
        private int printTwoCopiesInTheSamePage = 0;
        public int PrintTwoCopiesInTheSamePage
        {
            get
            {
                return printTwoCopiesInTheSamePage;
            }
            set
            {
                printTwoCopiesInTheSamePage = value;
                FirePropertyChanged("PrintTwoCopiesInTheSamePage");
            }
        }
        private int shouldNotPrintHeaderOnEveryPage = 0;
        public int ShouldNotPrintHeaderOnEveryPage
        {
            get
            {
                return shouldNotPrintHeaderOnEveryPage;
            }
            set
            {
                shouldNotPrintHeaderOnEveryPage = value;
                FirePropertyChanged("ShouldNotPrintHeaderOnEveryPage");
            }
        }
        private int footerShouldPrintOnEveryPage = 0;
        public int FooterShouldPrintOnEveryPage
        {
            get
            {
                return footerShouldPrintOnEveryPage;
            }
            set
            {
                footerShouldPrintOnEveryPage = value;
                FirePropertyChanged("FooterShouldPrintOnEveryPage");
            }
        }
        private int printFooterOnLastPageWhereFooterDesigned = 0;
        public int PrintFooterOnLastPageWhereFooterDesigned
        {
            get
            {
                return printFooterOnLastPageWhereFooterDesigned;
            }
            set
            {
                printFooterOnLastPageWhereFooterDesigned = value;
                FirePropertyChanged("PrintFooterOnLastPageWhereFooterDesigned");
            }
        }

        
        /// <summary>
        /// Landscape is backed by the field named options. The event still carries "Landscape", so
        /// bindings must use the property name, not the field name.
        /// </summary>
        private int options = 0;
        public int Landscape
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
                FirePropertyChanged("Landscape");
            }
        }
        /// <summary>
        /// PropOkClick and BtnBrowseClick are bools. Setters raise the event on every assignment
        /// with no equality check, so assigning true when already true still notifies listeners.
        /// </summary>
        bool propOkClick = false;
        public bool PropOkClick
        {
            get
            {
                return propOkClick;
            }
            set
            {
                propOkClick = value;
                FirePropertyChanged("PropOkClick");
            }
        }
        /// <summary>
        /// LoadExistingDesign and PrintMethod are strings starting empty and stored without checks.
        /// </summary>
        private string loadExistingDesign = string.Empty;
        public string LoadExistingDesign
        {
            get
            {
                return loadExistingDesign;
            }
            set
            {
                loadExistingDesign = value;
                FirePropertyChanged("LoadExistingDesign");
            }
        }
        private string printMethod = string.Empty;
        public string PrintMethod
        {
            get
            {
                return printMethod;
            }
            set
            {
                printMethod = value;
                FirePropertyChanged("PrintMethod");
            }
        }
        bool btnBrowseClick=false;
        public bool BtnBrowseClick
        {
            get
            {
                return btnBrowseClick;
            }
            set
            {
                btnBrowseClick = value;
                FirePropertyChanged("BtnBrowseClick");
            }
        }

        /// <summary>
        /// EnableAdvPrinting is backed by advPrinting, but the event is raised under the property
        /// name.
        /// </summary>
        int advPrinting = 0;
        public int EnableAdvPrinting
        {
            get
            {
                return advPrinting;
            }
            set
            {
                advPrinting = value;
                FirePropertyChanged("EnableAdvPrinting");
            }
        }
        int ppNOfNFP = 0;
        public int PPNOfNFP
        {
            get
            {
                return ppNOfNFP;
            }
            set
            {
                ppNOfNFP = value;
                FirePropertyChanged("PPNOfNFP");
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler exists and the name is non-empty. Names are passed as
        /// literals, so renaming a property means changing its string too, or bindings stop
        /// updating.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    
}
