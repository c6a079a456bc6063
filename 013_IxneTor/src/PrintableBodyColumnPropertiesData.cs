/*
 * Holds the print settings of one body column (captions, alignment, widths, fonts, colors, formula
 * data and int switches such as WordWrap and Hide) as properties that a WPF binding or other
 * listener can observe through INotifyPropertyChanged. Every setter stores its value and then
 * calls FirePropertyChanged. That method raises the event and then applies a few follow-up rules:
 * WordWrap and MultiLinePrint turn each other off, and a null in either foreground string is
 * replaced by an empty string. These rules run only while at least one PropertyChanged handler is
 * attached, so an instance filled before binding keeps whatever values were written.
 */
using System;
using System.ComponentModel;

namespace IxneTor
{
    public class PrintableBodyColumnPropertiesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Text fields start as empty strings rather than null, so readers of an instance that was
        /// never assigned get "" back.
        /// </summary>
        string title = string.Empty;
        string name = string.Empty;
        string caption = string.Empty;
        /// <summary>
        /// Both alignments default to the string "Left" and DecimalPlaces to the string "2"; they
        /// are kept as text, so any numeric use of DecimalPlaces has to parse it.
        /// </summary>
        string columnHeaderAlignment = "Left";
        string alignment = "Left";
        string decimalPlaces = "2";
        /// <summary>
        /// Backs the ColumnType property, whose change notification uses the name "ColumnType"
        /// rather than this field's name.
        /// </summary>
        string coloumType = "NonNumericColumn";
        /// <summary>
        /// Width starts at 100 and both font sizes at 12, while Height has no initializer and so
        /// starts at 0.
        /// </summary>
        private double width = 100.00;
        double height;
        private double fontSize = 12.00;
        private string fontType = "Tahoma";
        private string fontStyle = "Regular";
        private string columnRowsForeground = string.Empty;
        private string hForeground = string.Empty;
        /// <summary>
        /// These int switches start at 0. Of them, only WordWrap is compared with 1 in
        /// FirePropertyChanged; PrintPageTotals and Hide get no such check in this class.
        /// </summary>
        private int wordWrap;
        private int printPageTotals;
        private int hide;
        private string formulaName = string.Empty;
        private string formula = string.Empty;
        private string columnDataType = string.Empty;
        private double columnRowsFontSize = 12.00;
        private string columnRowsFontType = "Tahoma";
        private string columnRowsFontStyle = "Regular";
        private string columnFormat = string.Empty;
        private string prefix = string.Empty;
        private string suffix = string.Empty;
        private bool isFormula;//it is formula column or not
        private int isFooterAlso;//formalu in footer also or not
        private string bandColumn = string.Empty;//used to define the ColumnInsideBand
        private string bodyName = string.Empty;
        /// <summary>
        /// Each instance creates its own AddFIColumnData. Because it is a public field, other code
        /// can replace or share it, and no change notification is raised when it does.
        /// </summary>
        public AddFIColumnData _fiColumnPropertiesData = new AddFIColumnData();

        /// <summary>
        /// Color string for the column's rows. A null assigned here is turned into "" by
        /// FirePropertyChanged, but only when a handler is attached, and listeners first see the
        /// change while the null is still stored.
        /// </summary>
        public string ColumnRowsForeground
        {
            get { return columnRowsForeground; }

            set
            {
                columnRowsForeground = value;
                FirePropertyChanged("ColumnRowsForeground");
            }
        }

        /// <summary>
        /// The same null-to-empty rule as ColumnRowsForeground applies to this foreground string.
        /// </summary>
        public string HForeground
        {
            get { return hForeground; }

            set
            {
                hForeground = value;
                FirePropertyChanged("HForeground");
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
        public string BandColumn
        {
            get { return bandColumn; }

            set
            {
                bandColumn = value;
                FirePropertyChanged("BandColumn");
            }
        }
        public string Prefix
        {
            get { return prefix; }

            set
            {
                prefix = value;
                FirePropertyChanged("Prefix");
            }
        }
        public string Suffix
        {
            get { return suffix; }

            set
            {
                suffix = value;
                FirePropertyChanged("Suffix");
            }
        }
        public int IsFooterAlso
        {
            get { return isFooterAlso; }

            set
            {
                isFooterAlso = value;
                FirePropertyChanged("IsFooterAlso");
            }
        }
        public string FormulaName
        {
            get { return formulaName; }

            set
            {
                formulaName = value;
                FirePropertyChanged("FormulaName");
            }
        }
        public string Formula
        {
            get { return formula; }

            set
            {
                formula = value;
                FirePropertyChanged("Formula");
            }
        }
        public string ColumnFormat
        {
            get { return columnFormat; }

            set
            {
                columnFormat = value;
                FirePropertyChanged("ColumnFormat");
            }
        }
        public string ColumnRowsFontStyle
        {
            get { return columnRowsFontStyle; }

            set
            {
                columnRowsFontStyle = value;
                FirePropertyChanged("ColumnRowsFontStyle");
            }
        }
        public string ColumnRowsFontType
        {
            get { return columnRowsFontType; }

            set
            {
                columnRowsFontType = value;
                FirePropertyChanged("ColumnRowsFontType");
            }
        }
        public double ColumnRowsFontSize
        {
            get { return columnRowsFontSize; }

            set
            {
                columnRowsFontSize = value;
                FirePropertyChanged("ColumnRowsFontSize");
            }
        }
        public string ColumnDataType
        {
            get { return columnDataType; }

            set
            {
                columnDataType = value;
                FirePropertyChanged("ColumnDataType");
            }
        }
        /// <summary>
        /// With a listener attached, writing 1 here makes FirePropertyChanged set MultiLinePrint to
        /// 0, so at most one of the two is 1 after the setter returns.
        /// </summary>
        public int WordWrap
        {
            get { return wordWrap; }

            set
            {
                wordWrap = value;
                FirePropertyChanged("WordWrap");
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

        public int Hide
        {
            get { return hide; }

            set
            {
                hide = value;
                FirePropertyChanged("Hide");
            }
        }

        public string Title
        {
            get { return title; }

            set
            {
                title = value;
                FirePropertyChanged("Title");
            }
        }

        public string Name
        {
            get { return name; }

            set
            {
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public string Caption
        {
            get { return caption; }

            set
            {
                caption = value;
                FirePropertyChanged("Caption");
            }
        }

        public string ColumnHeaderAlignment
        {
            get { return columnHeaderAlignment; }

            set
            {
                columnHeaderAlignment = value;
                FirePropertyChanged("ColumnHeaderAlignment");
            }
        }

        public string Alignment
        {
            get { return alignment; }

            set
            {
                alignment = value;
                FirePropertyChanged("Alignment");
            }
        }

        public string DecimalPlaces
        {
            get { return decimalPlaces; }

            set
            {
                decimalPlaces = value;
                FirePropertyChanged("DecimalPlaces");
            }
        }

        /// <summary>
        /// The public name differs from the backing field coloumType. The event carries
        /// "ColumnType", and that is the name bindings must use.
        /// </summary>
        public string ColumnType
        {
            get { return coloumType; }

            set
            {
                coloumType = value;
                FirePropertyChanged("ColumnType");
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

        public double Width
        {
            get { return width; }

            set
            {
                width = value;
                FirePropertyChanged("Width");
            }
        }

        public double FontSize
        {
            get { return fontSize; }

            set
            {
                fontSize = value;
                FirePropertyChanged("FontSize");
            }
        }

        public string FontType
        {
            get { return fontType; }

            set
            {
                fontType = value;
                FirePropertyChanged("FontType");
            }
        }

        public string FontStyle
        {
            get { return fontStyle; }

            set
            {
                fontStyle = value;
                FirePropertyChanged("FontStyle");
            }
        }
        public bool IsFormula
        {
            get { return isFormula; }

            set
            {
                isFormula = value;
                FirePropertyChanged("IsFormula");
            }
        }
        /// <summary>
        /// This is a plain public field, not a property, so assigning it raises no PropertyChanged
        /// and bound views are not told of the change.
        /// </summary>
        public bool IsFIColumn=false;
        private int uLWithBold = 0;
        public int ULWithBold
        {
            get { return uLWithBold; }

            set
            {
                uLWithBold = value;
                FirePropertyChanged("ULWithBold");
            }
        }
        private string depBinding = string.Empty;
        public string DepBinding
        { 
            get { return depBinding; }
            set
            {
                depBinding = value;
                FirePropertyChanged("DepBinding");
            }
        }
        private int multiLinePrint;
        /// <summary>
        /// Counterpart of WordWrap: with a listener attached, writing 1 here clears WordWrap to 0
        /// through FirePropertyChanged.
        /// </summary>
        public int MultiLinePrint
        {
            get { return multiLinePrint; }

            set
            {
                multiLinePrint = value;
                FirePropertyChanged("MultiLinePrint");
            }
        }
        private int doNotPrintIfNoValue;
        public int DoNotPrintIfNoValue
        {
            get { return doNotPrintIfNoValue; }

            set
            {
                doNotPrintIfNoValue = value;
                FirePropertyChanged("DoNotPrintIfNoValue");
            }
        }
        /// <summary>
        /// Null until something subscribes. FirePropertyChanged checks it before every raise.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name and then applies the follow-up rule for that
        /// name. The rule's writes go back through the setters and so re-enter this method. The
        /// recursion stops because each rule only writes 0 or "", and the rules fire only on 1 or
        /// null. Example: setting WordWrap to 1 raises "WordWrap", then sets MultiLinePrint to 0,
        /// which raises "MultiLinePrint" and matches no rule.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            // Nothing happens for a null or empty name or when no handler is attached. In the
            // second case the setter has still stored the value, but none of the rules below run.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The event is raised before the rule runs, so a listener sees the new value first
                // and then a second event for the property the rule resets.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName.Equals("WordWrap"))
                {
                    if (this.WordWrap == 1)
                    {
                        this.MultiLinePrint = 0 ;
                    }
                }
                else if (propertyName.Equals("MultiLinePrint"))
                {
                    if (this.MultiLinePrint == 1)
                    {
                        this.WordWrap = 0 ;
                    }
                }
                else if (propertyName.Equals("ColumnRowsForeground"))
                {
                    // Turns null into "" by assigning through the setter, which raises
                    // ColumnRowsForeground a second time, now with the empty string.
                    if (this.ColumnRowsForeground == null)
                    {
                        this.ColumnRowsForeground = string.Empty;
                    }
                }
                else if (propertyName.Equals("HForeground"))
                {
                    if (this.HForeground == null)
                    {
                        this.HForeground = string.Empty;
                    }
                }
            }
        }
    }
}
