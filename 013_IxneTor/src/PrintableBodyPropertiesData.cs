/*
 * Holds the print settings of a whole body as observable properties for WPF binding. These cover
 * position and size, header and row heights, fonts for body, subtotals and page totals, colors,
 * carry-over captions and many int switches. Each setter stores its value and calls
 * FirePropertyChanged, which raises PropertyChanged and then keeps the border and header switches
 * consistent with each other. A null Foreground or Background is replaced with an empty string.
 * All of these rules run only while a handler is attached to PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace IxneTor
{
    public class PrintableBodyPropertiesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Key and Values are free strings; no rule in this class reads or checks them.
        /// </summary>
        private string key = string.Empty;
        private string values = string.Empty;
        /// <summary>
        /// Body text defaults to size 12, Tahoma, Regular. The subtotal and page-total font groups
        /// below use the same three defaults but are stored and changed independently.
        /// </summary>
        private double _fontSize = 12.00;
        /// <summary>
        /// Body height starts at 200, and column header height and row height at 25, while Left and
        /// Top start at 0. RowHeight is an int where the other sizes are doubles, so it holds whole
        /// units only.
        /// </summary>
        private double height = 200;
        private string _fontType = "Tahoma";
        private string _fontStyle = "Regular";
        /// <summary>
        /// Colors start as empty strings. With a listener attached, FirePropertyChanged also turns
        /// a later null into "", so readers then get a string either way.
        /// </summary>
        private string foreground = "";
        private string background = "";
        /// <summary>
        /// The four border and header switches are tied together in FirePropertyChanged. Each
        /// starts at 0, a value no rule reacts to.
        /// </summary>
        private int doNotPrintBodyHeader;
        private int doNotPrintHeaderBorderLines;
        private int doNotPrintBodyBorderLines;
        private int printBorderLinesForEveryRow;
        private double _subTotalsFontSize = 12.00;
        private string _subTotalsFontType = "Tahoma";
        private string _subTotalsFontStyle = "Regular";
        /// <summary>
        /// The grouping and printing switches from here on are plain ints with no rule attached, so
        /// any value, not only 0 or 1, is stored as given.
        /// </summary>
        private int productTypeWisePrinting;
        private double left ;
        private double columnHeaderHeight = 25;
        private int rowHeight = 25;
        /// <summary>
        /// A public field outside the notification scheme: assigning it raises no event.
        /// </summary>
        public bool _IsExistingBodyPropertiesData = false;
        private int groupSimilarProducts;
        private int printOnLastPage;
        private int requiredGroupTitles;
        private int groupWiseSubTotals;
        private int subTotal;
        private int printOnlySubTotals;
        private int printPageTotals;
        private int requiredBandColumns;
        private int rowMargin;
        private int multiplePrinters;
        private int broughtForward;
        private int position;
        /// <summary>
        /// Backing value for GSBValues, a free string. The related isGSBValues field is a plain
        /// bool and raises no event.
        /// </summary>
        private string gsbValues = string.Empty;
        private string columnRowsForeground = string.Empty;
        private string bodyName = string.Empty;
        private int productVariantWisePrinting;
        private double top;

        /// <summary>
        /// Page-total text and its font group; like the subtotal group, its font defaults match the
        /// body's but are kept separately.
        /// </summary>
        private string pageTotalValues = string.Empty;
        private double _pageTotalsFontSize = 12.00;
        private string _pageTotalsFontType = "Tahoma";
        private string _pageTotalsFontStyle = "Regular";

        public string ColumnRowsForeground
        {
            get { return columnRowsForeground; }

            set
            {
                columnRowsForeground = value;
                FirePropertyChanged("ColumnRowsForeground");
            }
        }

        public string Foreground
        {
            get { return foreground; }

            set
            {
                foreground = value;
                FirePropertyChanged("Foreground");
            }
        }

        public string Background
        {
            get { return background; }

            set
            {
                background = value;
                FirePropertyChanged("Background");
            }
        }

        public int ProductVariantWisePrinting
        {
            get { return productVariantWisePrinting; }

            set
            {
                productVariantWisePrinting = value;

                FirePropertyChanged("ProductVariantWisePrinting");
            }
        }

        public int Position
        {
            get { return position; }

            set
            {
                position = value;
                FirePropertyChanged("Position");
            }
        }

        /// <summary>
        /// Caption that defaults to "Carried Over"; it can be replaced and is notified like the
        /// other properties.
        /// </summary>
        string carriedOver = "Carried Over";
        public string CarriedOver
        {
            get { return carriedOver; }

            set
            {
                carriedOver = value;
                FirePropertyChanged("CarriedOver");
            }
        }
        /// <summary>
        /// Caption that defaults to "Brought Forward"; it is kept apart from the BroughtForward int
        /// switch.
        /// </summary>
        string broughtForwardText = "Brought Forward";
        public string BroughtForwardText
        {
            get { return broughtForwardText; }

            set
            {
                broughtForwardText = value;
                FirePropertyChanged("BroughtForwardText");
            }
        }
        /// <summary>
        /// A switch with no follow-up rule. The text printed for it lives in BroughtForwardText.
        /// </summary>
        public int BroughtForward
        {
            get { return broughtForward; }

            set
            {
                broughtForward = value;

                FirePropertyChanged("BroughtForward");
            }
        }

        public int MultiplePrinters
        {
            get { return multiplePrinters; }

            set
            {
                multiplePrinters = value;

                FirePropertyChanged("MultiplePrinters");
            }
        }

        public int RowMargin
        {
            get { return rowMargin; }

            set
            {
                rowMargin = value;
                FirePropertyChanged("RowMargin");
            }
        }

        public int ProductTypeWisePrinting
        {
            get { return productTypeWisePrinting; }

            set
            {
                productTypeWisePrinting = value;

                FirePropertyChanged("ProductTypeWisePrinting");
            }
        }
        public int PrintPageTotals
        {
            get { return printPageTotals; }

            set
            {
                printPageTotals = value;

                FirePropertyChanged("PrintPageTotals");
            }
        }
        public string PageTotalValues
        {
            get { return pageTotalValues; }

            set
            {
                pageTotalValues = value;
                FirePropertyChanged("PageTotalValues");
            }
        }

        public double PageTotalsFontSize
        {
            get { return _pageTotalsFontSize; }

            set
            {
                _pageTotalsFontSize = value;
                FirePropertyChanged("PageTotalsFontSize");
            }
        }

        public string PageTotalsFontType
        {
            get { return _pageTotalsFontType; }

            set
            {
                _pageTotalsFontType = value;
                FirePropertyChanged("PageTotalsFontType");
            }
        }

        public string PageTotalsFontStyle
        {
            get { return _pageTotalsFontStyle; }

            set
            {
                _pageTotalsFontStyle = value;
                FirePropertyChanged("PageTotalsFontStyle");
            }
        }

        public int PrintOnlySubTotals
        {
            get { return printOnlySubTotals; }

            set
            {
                printOnlySubTotals = value;

                FirePropertyChanged("PrintOnlySubTotals");
            }
        }
        public int SubTotal
        {
            get { return subTotal; }

            set
            {
                subTotal = value;

                FirePropertyChanged("SubTotal");
            }
        }

        public int GroupWiseSubTotals
        {
            get { return groupWiseSubTotals; }

            set
            {
                groupWiseSubTotals = value;

                FirePropertyChanged("GroupWiseSubTotals");
            }
        }

        public string BodyName
        {
            get { return bodyName; }

            set
            {
                bodyName = value;
                FirePropertyChanged("BodyName");
            }
        }
        public int RequiredGroupTitles
        {
            get { return requiredGroupTitles; }

            set
            {
                requiredGroupTitles = value;
                FirePropertyChanged("RequiredGroupTitles");
            }
        }
        public int RequiredBandColumns
        {
            get { return requiredBandColumns; }
            set
            {
                requiredBandColumns = value;
                FirePropertyChanged("RequiredBandColumns");
            }
        }
        /// <summary>
        /// subtotals and isGSBValues are public fields, so unlike SubTotal and GSBValues, changes
        /// to them are not announced to bindings.
        /// </summary>
        public bool subtotals = false;
        //some times we need to show band column with in group
        public bool isGSBValues=false;
        public string GSBValues
        {
            get { return gsbValues; }

            set
            {
                gsbValues = value;
                FirePropertyChanged("GSBValues");
            }
        }
        public string Key
        {
            get { return key; }

            set
            {
                key = value;
                FirePropertyChanged("Key");
            }
        }

        public string Values
        {
            get { return values; }

            set
            {
                values = value;
                FirePropertyChanged("Values");
            }
        }

        public double FontSize
        {
            get { return _fontSize; }

            set
            {
                _fontSize = value;
                FirePropertyChanged("FontSize");
            }
        }

        public string FontType
        {
            get { return _fontType; }

            set
            {
                _fontType = value;
                FirePropertyChanged("FontType");
            }
        }

        public string FontStyle
        {
            get { return _fontStyle; }

            set
            {
                _fontStyle = value;
                FirePropertyChanged("FontStyle");
            }
        }

        public double Height
        {
            get { return height; }

            set
            {
                height = value;
                FirePropertyChanged("Height");
            }
        }

        public double Top
        {
            get { return top; }

            set
            {
                top = value;
                FirePropertyChanged("Top");
            }
        }

        public double Left
        {
            get { return left; }

            set
            {
                left = value;
                FirePropertyChanged("Left");
            }
        }
        public double ColumnHeaderHeight
        {
            get { return columnHeaderHeight; }

            set
            {
                columnHeaderHeight = value;
                FirePropertyChanged("ColumnHeaderHeight");
            }
        }

        public int RowHeight
        {
            get { return rowHeight; }

            set
            {
                rowHeight = value;
                FirePropertyChanged("RowHeight");
            }
        }

        /// <summary>
        /// With a listener attached, writing 1 here sets DoNotPrintHeaderBorderLines to 0.
        /// </summary>
        public int DoNotPrintBodyHeader
        {
            get { return doNotPrintBodyHeader; }

            set
            {
                doNotPrintBodyHeader = value;
                FirePropertyChanged("DoNotPrintBodyHeader");
            }
        }

        /// <summary>
        /// Writing 1 here clears both PrintBorderLinesForEveryRow and DoNotPrintBodyHeader, so with
        /// a listener attached it cannot stay at 1 alongside either of them.
        /// </summary>
        public int DoNotPrintHeaderBorderLines
        {
            get { return doNotPrintHeaderBorderLines; }

            set
            {
                doNotPrintHeaderBorderLines = value;
                FirePropertyChanged("DoNotPrintHeaderBorderLines");
            }
        }

        /// <summary>
        /// Writing 1 here clears PrintBorderLinesForEveryRow but leaves both header switches
        /// untouched.
        /// </summary>
        public int DoNotPrintBodyBorderLines
        {
            get { return doNotPrintBodyBorderLines; }

            set
            {
                doNotPrintBodyBorderLines = value;
                FirePropertyChanged("DoNotPrintBodyBorderLines");
            }
        }

        /// <summary>
        /// Writing 1 here clears both DoNotPrint...BorderLines switches but does not touch
        /// DoNotPrintBodyHeader.
        /// </summary>
        public int PrintBorderLinesForEveryRow
        {
            get { return printBorderLinesForEveryRow; }

            set
            {
                printBorderLinesForEveryRow = value;
                FirePropertyChanged("PrintBorderLinesForEveryRow");
            }
        }

        public double SubTotalsFontSize
        {
            get { return _subTotalsFontSize; }

            set
            {
                _subTotalsFontSize = value;
                FirePropertyChanged("SubTotalsFontSize");
            }
        }

        public string SubTotalsFontType
        {
            get { return _subTotalsFontType; }

            set
            {
                _subTotalsFontType = value;
                FirePropertyChanged("SubTotalsFontType");
            }
        }

        public string SubTotalsFontStyle
        {
            get { return _subTotalsFontStyle; }

            set
            {
                _subTotalsFontStyle = value;
                FirePropertyChanged("SubTotalsFontStyle");
            }
        }

        public int GroupSimilarProducts
        {
            get { return groupSimilarProducts; }

            set
            {
                groupSimilarProducts = value;
                FirePropertyChanged("GroupSimilarProducts");
            }
        }
        public int PrintOnLastPage
        {
            get { return printOnLastPage; }

            set
            {
                printOnLastPage = value;
                
                FirePropertyChanged("PrintOnLastPage");
            }
        }

        /// <summary>
        /// Null until subscribed, and every rule in FirePropertyChanged depends on it being
        /// non-null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event for the name and then runs the rule for that name; the rule's
        /// assignments go through the setters and re-enter this method. Every rule writes only 0 or
        /// "" and reacts only to 1 or null, so the chain ends after one level. Example: setting
        /// DoNotPrintHeaderBorderLines to 1 raises that name. Then PrintBorderLinesForEveryRow = 0
        /// raises its name and matches no rule, and DoNotPrintBodyHeader = 0 does the same, giving
        /// three events in all.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            // With no handler, or with a null or empty name, nothing below runs. Values written
            // before binding can therefore leave conflicting switches both at 1.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners get the requested change before any event caused by the rule below.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // The order of these checks has no effect, because only one branch can match a
                // given name.
                if (propertyName.Equals("PrintBorderLinesForEveryRow"))
                {
                    if (this.PrintBorderLinesForEveryRow == 1)
                    {
                        this.DoNotPrintHeaderBorderLines = 0 ;
                        this.DoNotPrintBodyBorderLines = 0 ;
                    }
                }
                else if (propertyName.Equals("DoNotPrintHeaderBorderLines"))
                {
                    if (this.DoNotPrintHeaderBorderLines == 1)
                    {
                        this.PrintBorderLinesForEveryRow = 0 ;
                        this.DoNotPrintBodyHeader = 0 ;
                    }
                }
                else if (propertyName.Equals("DoNotPrintBodyBorderLines"))
                {
                    // Unlike the header case, this rule leaves DoNotPrintBodyHeader alone.
                    if (this.DoNotPrintBodyBorderLines == 1)
                    {
                        this.PrintBorderLinesForEveryRow = 0 ;
                    }
                }
                else if (propertyName.Equals("DoNotPrintBodyHeader"))
                {
                    if (this.DoNotPrintBodyHeader == 1)
                    {
                        this.DoNotPrintHeaderBorderLines = 0;
                    }
                }
                else if (propertyName.Equals("Background"))
                {
                    // Reassigns through the setter, so listeners see Background twice: first with
                    // null, then with "".
                    if (this.Background == null)
                    {
                        this.Background = string.Empty;
                    }
                }
                else if (propertyName.Equals("Foreground"))
                {
                    if (this.Foreground == null)
                    {
                        this.Foreground = string.Empty;
                    }
                }
            }
        }
    }
}
