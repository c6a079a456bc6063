/*
 * Holds the layout and formatting of one control on the design surface and keeps its printed
 * geometry in step with its position. Setters store a value and call FiredProperty, which notifies
 * listeners and then derives values for some names. Left and Top rebuild DraftLeft and Margin,
 * Width rebuilds DraftWidth, and in "DraftPrint" mode the horizontal values are scaled by 7.2.
 * When Type is "GroupBox", a move also shifts every title and field label in _groupBoxList by the
 * same offset, using previousGBLeft and previousGBTop as the last applied position. Barcode, QR
 * code, function column and FI column settings hang off public fields created with each instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace IxneTor
{
    /// <summary>
    /// This class hols the dynamic properties of a Control in the design window
    /// </summary>
    public class MyControlProperties : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as "LaserPrint". Only the exact text "DraftPrint" turns on the 7.2 scaling in
        /// FiredProperty, so any other value, including other letter case, is treated as unscaled.
        /// </summary>
        string printMode = "LaserPrint";
        /// <summary>
        /// Public fields such as this one, __footerTop and advTop bypass FiredProperty, so writing
        /// them raises no event and derives nothing.
        /// </summary>
        public int printOnLastPage = 0;
        public double __footerTop = 0;
        string type = string.Empty;
        /// <summary>
        /// Width starts at 50, but DraftWidth stays 0 until Width is assigned while a handler is
        /// attached.
        /// </summary>
        double _width = 50;
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                FiredProperty("Width");
            }
        }
        double _height = 25;
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                FiredProperty("Height");
            }
        }
        double _fontSize = 12;
        public double FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
                FiredProperty("FontSize");
            }
        }
        string _fontType = "Tahoma";
        public string FontType
        {
            get
            {
                return _fontType;
            }
            set
            {
                _fontType = value;
                FiredProperty("FontType");
            }
        }
        string _fontStyle = "Regular";
        public string FontStyle
        {
            get
            {
                return _fontStyle;
            }
            set
            {
                _fontStyle = value;
                FiredProperty("FontStyle");
            }
        }
        /// <summary>
        /// Foreground and Background start as empty strings; FiredProperty turns a later null back
        /// into an empty string.
        /// </summary>
        string foreground = "";
        public string Foreground
        {
            get
            {
                return foreground;
            }
            set
            {
                foreground = value;
                FiredProperty("Foreground");
            }
        }
        string background = "";
        public string Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
                FiredProperty("Background");
            }
        }
        string _alignment = "Left";
        public string Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
                FiredProperty("Alignment");
            }

        }
        /// <summary>
        /// DecimalPlaces and DateFormat are stored as text, not as numbers or format objects; a
        /// null assigned to either is replaced by an empty string.
        /// </summary>
        string _decimalPlaces = string.Empty;
        public string DecimalPlaces
        {
            get
            {
                return _decimalPlaces;
            }
            set
            {
                _decimalPlaces = value;
                FiredProperty("DecimalPlaces");
            }

        }
        string dateFormat = string.Empty;
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
                FiredProperty("DateFormat");
            }

        }
        /// <summary>
        /// PageNo, NoOfPages, PrintDate and PrintTime are strings starting empty, stored without
        /// parsing.
        /// </summary>
        string _pageNo = string.Empty;
        public string PageNo
        {
            get
            {
                return _pageNo;
            }
            set
            {
                _pageNo = value;
                FiredProperty("PageNo");
            }
        }
        string _noOfPages = string.Empty;
        public string NoOfPages
        {
            get
            {
                return _noOfPages;
            }
            set
            {
                _noOfPages = value;
                FiredProperty("NoOfPages");
            }
        }
        string _printDate = string.Empty;
        public string PrintDate
        {
            get
            {
                return _printDate;
            }
            set
            {
                _printDate = value;
                FiredProperty("PrintDate");
            }
        }
        string _printTime = string.Empty;
        public string PrintTime
        {
            get
            {
                return _printTime;
            }
            set
            {
                _printTime = value;
                FiredProperty("PrintTime");
            }
        }




        string prefix = string.Empty;
        public string Prefix
        {
            get
            {
                return prefix;
            }
            set
            {
                prefix = value;
                FiredProperty("Prefix");
            }

        }

        string suffix = string.Empty;
        public string Suffix
        {
            get
            {
                return suffix;
            }
            set
            {
                suffix = value;
                FiredProperty("Suffix");
            }

        }
        /// <summary>
        /// Setting Left or Top runs FiredProperty's position logic, which rewrites DraftLeft and
        /// Margin and may move group box children.
        /// </summary>
        double _left = 0;
        public double Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
                FiredProperty("Left");
            }

        }
        double _top = 0;
        public double Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
                FiredProperty("Top");
            }

        }
        /// <summary>
        /// Margin is rebuilt from DraftLeft and Top whenever Left or Top changes, so a Margin
        /// assigned directly lasts only until the next move.
        /// </summary>
        Thickness _margin;
        public Thickness Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                _margin = value;
                FiredProperty("Margin");
            }
        }
        /// <summary>
        /// BLLeft, BLTop, BLRight and BLBottom are ints starting at 0, each reported under its own
        /// name with no derived effects.
        /// </summary>
        int blLeft = 0;
        public int BLLeft
        {
            get
            {
                return blLeft;
            }
            set
            {
                blLeft = value;
                FiredProperty("BLLeft");
            }
        }
        int blTop = 0;
        public int BLTop
        {
            get
            {
                return blTop;
            }
            set
            {
                blTop = value;
                FiredProperty("BLTop");
            }
        }
        int blRight = 0;
        public int BLRight
        {
            get
            {
                return blRight;
            }
            set
            {
                blRight = value;
                FiredProperty("BLRight");
            }
        }
        int blBottom = 0;
        public int BLBottom
        {
            get
            {
                return blBottom;
            }
            set
            {
                blBottom = value;
                FiredProperty("BLBottom");
            }
        }
        string _title = string.Empty;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                FiredProperty("Title");
            }
        }
        string _text = string.Empty;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                FiredProperty("Text");
            }
        }
        /// <summary>
        /// WordWrap, AmountInWords, DoNotPrintIfNoValue and IsFooterTitle are ints starting at 0,
        /// not bools.
        /// </summary>
        int _wordWrap = 0;
        public int WordWrap
        {
            get
            {
                return _wordWrap;
            }
            set
            {
                _wordWrap = value;
                FiredProperty("WordWrap");
            }
        }
        int _amountInWords = 0;
        public int AmountInWords
        {
            get
            {
                return _amountInWords;
            }
            set
            {
                _amountInWords = value;
                FiredProperty("AmountInWords");
            }
        }
        int _doNotIfPrintNoValue = 0;
        public int DoNotPrintIfNoValue
        {
            get
            {
                return _doNotIfPrintNoValue;
            }
            set
            {
                _doNotIfPrintNoValue = value;
                FiredProperty("DoNotPrintIfNoValue");
            }
        }

        int _isFooterTitle = 0;
        public int IsFooterTitle
        {
            get
            {
                return _isFooterTitle;
            }
            set
            {
                _isFooterTitle = value;
                FiredProperty("IsFooterTitle");
            }
        }
        /// <summary>
        /// FooterAfterBody is text starting empty; a null assigned to it becomes an empty string
        /// through FiredProperty.
        /// </summary>
        string footerAfterBody = string.Empty;
        public string FooterAfterBody
        {
            get
            {
                return footerAfterBody;
            }
            set
            {
                footerAfterBody = value;
                FiredProperty("FooterAfterBody");
            }

        }
        /// <summary>
        /// Tag is an auto-property and raises no PropertyChanged.
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// DraftWidth and DraftLeft are written by FiredProperty from Width and Left. A value set
        /// from outside is overwritten at the next Width, Left or Top change.
        /// </summary>
        double draftWidth = 0;
        public double DraftWidth
        {
            get
            {
                return draftWidth;
            }
            set
            {
                draftWidth = value;
                FiredProperty("DraftWidth");
            }

        }

        double draftLeft = 0;
        public double DraftLeft
        {
            get
            {
                return draftLeft;
            }
            set
            {
                draftLeft = value;
                FiredProperty("DraftLeft");
            }

        }
        /// <summary>
        /// IsImage and IsPrinted are ints starting at 0 that only store and notify.
        /// </summary>
        int _isImage = 0;
        public int IsImage
        {
            get
            {
                return _isImage;
            }
            set
            {
                _isImage = value;
                FiredProperty("IsImage");

            }
        }
        int isPrinted = 0;
        public int IsPrinted
        {
            get
            {
                return isPrinted;
            }
            set
            {
                isPrinted = value;
                FiredProperty("IsPrinted");
            }
        }

        public int advTop = 0;
         public string ColumnType = string.Empty;
         public string FormulaColumn = string.Empty;

         /// <summary>
         /// Each control gets its own function column, barcode, QR code and FI column settings
         /// objects. They are public fields, so replacing one raises no event here.
         /// </summary>
         public FunctionColumnData FunctioncolumnData = new FunctionColumnData();
         public BarcodeImagePropertiesData BarcodeImagePropertiesData = new BarcodeImagePropertiesData();

         public QRCodePropertiesData QRCodePropertiesData = new QRCodePropertiesData();

         public AddFIColumnData FIColumnData = new AddFIColumnData();

         public string MemberValue = string.Empty;
         string colValue = string.Empty;
        

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Field initializers run before this body, so the null given to _groupBoxList is replaced
        /// with an empty list. Margin starts as (0, 0, 0, 0) from the initial Left and Top.
        /// </summary>
        public MyControlProperties()
        {
            _margin = new System.Windows.Thickness(_left, _top, 0, 0);
            _groupBoxList = new List<GroupBoxPanel>();
        }
        /// <summary>
        /// Holds the panels whose children move with this control. previousGBLeft and previousGBTop
        /// record the position those children were last shifted to.
        /// </summary>
        public List<GroupBoxPanel> _groupBoxList = null;//collection of All Boxes
        public double previousGBLeft = 0;
        public double previousGBTop = 0;
        /// <summary>
        /// Notifies first, then derives. All derivation sits inside the handler check. With no
        /// subscriber attached, setting Left, Top or Width leaves DraftLeft, DraftWidth and Margin
        /// unchanged, and nulls are stored as given.
        /// </summary>
        private void FiredProperty(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                // A move recomputes DraftLeft and Margin. Their setters re-enter this method but
                // match no branch, so the calls do not loop.
                if (propertyName.Equals("Left") || propertyName.Equals("Top"))
                {
                    // Example: Left 10 in "DraftPrint" mode gives DraftLeft 72 and Margin (72,
                    // Top, 0, 0). In any other mode DraftLeft equals Left. Top is never scaled.
                    if (printMode.Equals("DraftPrint"))
                    {
                        DraftLeft = _left * 7.2;
                        Margin = new Thickness(draftLeft, _top, 0, 0);
                    }
                    else
                    {
                        DraftLeft = _left;
                        Margin = new Thickness(draftLeft, _top, 0, 0);
                    }
                    // Type must be non-null here, since Equals is called on it. It starts empty,
                    // so a new instance passes.
                    if (this.Type.Equals("GroupBox"))
                    {
                        // The offset is the change since the last applied group box position.
                        // Example in draft mode: previousGBLeft 10 and Left 12 give exLeft (12 -
                        // 10) * 7.2 = 14.4, so each child's Left grows by 14.4 / 7.2 = 2. Top 30
                        // after previousGBTop 25 gives exTop 5, unscaled.
                        double exLeft = 0;
                        double exTop = 0;
                        if (printMode.Equals("DraftPrint"))
                        {
                            exLeft= _left * 7.2 - previousGBLeft * 7.2;
                            exTop=_top - previousGBTop ;
                        }
                        else
                        {
                            exLeft = _left - previousGBLeft ;
                            exTop = _top - previousGBTop;
                        }
                        // previousGBLeft and previousGBTop are updated only inside the child
                        // loops. When no panel has children, the old position is kept and the next
                        // move's offset covers both moves.
                        if (_groupBoxList.Count > 0)
                        {
                            foreach (GroupBoxPanel panel in _groupBoxList)
                            {
                                if (panel._listTitles.Count > 0)
                                {
                                    foreach (TitleLabel title in panel._listTitles)
                                    {
                                        // The child's PrintMode is set before its Left, so that
                                        // the child's own FiredProperty also scales its DraftLeft
                                        // by 7.2. The first DraftLeft write is then replaced by
                                        // Left * 7.2, so the child's final DraftLeft comes from
                                        // its updated Left.
                                        if (printMode.Equals("DraftPrint"))
                                        {
                                            title.MyProperties.PrintMode=printMode;
                                            title.MyProperties.DraftLeft = title.MyProperties.DraftLeft + exLeft;
                                            title.MyProperties.Left  = title.MyProperties.Left + exLeft / 7.2;
                                            title.MyProperties.DraftLeft  = title.MyProperties.Left * 7.2;
                                            previousGBLeft = _left;
                                            title.MyProperties.Top =  title.MyProperties.Top + exTop;
                                            previousGBTop = _top;
                                        }
                                        else
                                        {
                                           // Outside draft mode the offset is applied unscaled and
                                           // DraftLeft copies the new Left. The child's PrintMode
                                           // is not changed.
                                           title.MyProperties.Left  = title.MyProperties.Left + exLeft;
                                            title.MyProperties.DraftLeft  =title.MyProperties.Left ;
                                            previousGBLeft = _left;
                                           title.MyProperties.Top =title.MyProperties.Top + exTop;
                                            previousGBTop = _top;
                                        }
                                    }
                                }
                                // Field labels get the same shift as titles, with the same draft
                                // and non-draft handling and the same updates to the previous
                                // position.
                                if (panel._fieldLablesList.Count > 0)
                                {
                                    foreach (FieldLabel refLabel in panel._fieldLablesList)
                                    {
                                        if (printMode.Equals("DraftPrint"))
                                        {
                                            refLabel.MyProperties.PrintMode = printMode;
                                            refLabel.MyProperties.DraftLeft = refLabel.MyProperties.DraftLeft + exLeft;
                                            refLabel.MyProperties.Left = refLabel.MyProperties.Left + exLeft / 7.2;
                                            refLabel.MyProperties.DraftLeft = refLabel.MyProperties.Left * 7.2;
                                            previousGBLeft = _left;
                                            refLabel.MyProperties.Top = refLabel.MyProperties.Top + exTop;
                                            previousGBTop = _top;
                                        }
                                        else
                                        {
                                            refLabel.MyProperties.Left = refLabel.MyProperties.Left + exLeft;
                                            refLabel.MyProperties.DraftLeft = refLabel.MyProperties.Left;
                                            previousGBLeft = _left;
                                            refLabel.MyProperties.Top = refLabel.MyProperties.Top + exTop;
                                            previousGBTop = _top;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (propertyName.Equals("DecimalPlaces"))
                {
                    if (this.DecimalPlaces == null)
                        this.DecimalPlaces = string.Empty;
                }
                else if (propertyName.Equals("DateFormat"))
                {
                    if (this.DateFormat == null)
                        this.DateFormat = string.Empty;
                }
                else if (propertyName.Equals("FontType"))
                {
                }
                else if (propertyName.Equals("FontStyle"))
                {
                }
                else if (propertyName.Equals("Width"))
                {
                    // Example: Width 50 gives DraftWidth 360 in "DraftPrint" mode and 50
                    // otherwise.
                    if (printMode.Equals("DraftPrint"))
                        DraftWidth = _width * 7.2;
                    else
                        DraftWidth = _width;
                }
                else if (propertyName.Equals("FooterAfterBody"))
                {
                    if (this.FooterAfterBody == null)
                        this.FooterAfterBody = string.Empty;
                }
                else if (propertyName.Equals("Background"))
                {
                    if (Background == null)
                        Background = string.Empty;
                }
                else if (propertyName.Equals("Foreground"))
                {
                    if (Foreground == null)
                        Foreground = string.Empty;
                }

            }

        }

        /// <summary>
        /// Changing PrintMode alone matches no branch in FiredProperty. DraftLeft, DraftWidth and
        /// Margin keep their old scale until Left, Top or Width is assigned again.
        /// </summary>
        public string PrintMode
        {
            get
            {
                return printMode;
            }
            set
            {
                printMode = value;
                FiredProperty("PrintMode");
            }
        }

        
        /// <summary>
        /// Only the exact value "GroupBox" turns on child shifting in FiredProperty. Setting Type
        /// raises an event but derives nothing itself.
        /// </summary>
        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                FiredProperty("Type");
            }
        }
       
    }








}
