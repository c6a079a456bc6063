/*
 * Holds the settings a barcode control is bound to: Data and Member, encode type, alignment text,
 * size, label font and the gaps between repeated codes. Every setter stores its value and then
 * calls FirePropertyChanged with the property name. That method notifies listeners and, for six of
 * the seven string properties, turns a null value back into an empty string by assigning through
 * the setter again. IncludeLabel and IsBarcodeProperty are stored as plain ints starting at 0, not
 * as bools.
 */
using System;

namespace IxneTor
{
    /// <summary>
    /// This class holds the data related to Image controls dynamic properties 
    /// </summary>
    public class BarcodeImagePropertiesData : System.ComponentModel.INotifyPropertyChanged
    {

        private string data = string.Empty;
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                FirePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Member is the one string property that FirePropertyChanged does not reset from null, so
        /// a null assigned here stays null.
        /// </summary>
        private string member = string.Empty;
        public string Member
        {
            get { return member; }
            set
            {
                member = value;
                FirePropertyChanged("Member");
            }
        }


        private string encodeType = string.Empty;
        public string EncodeType
        {
            get { return encodeType; }
            set
            {
                encodeType = value;
                FirePropertyChanged("EncodeType");
            }
        }

        private int includeLabel = 0;
        public int IncludeLabel
        {
            get { return includeLabel; }
            set
            {
                includeLabel = value;
                FirePropertyChanged("IncludeLabel");
            }
        }

        private int isBarcodeProperty = 0;
        public int IsBarcodeProperty
        {
            get { return isBarcodeProperty; }
            set
            {
                isBarcodeProperty = value;
                FirePropertyChanged("IsBarcodeProperty");
            }
        }


        private string barcodeAlignment = string.Empty;
        public string BarcodeAlignment
        {
            get
            {
                return barcodeAlignment;
            }
            set
            {
                barcodeAlignment = value;
                FirePropertyChanged("BarcodeAlignment");
            }
        }

        private string lableAlignment = string.Empty;
        public string LableAlignment
        {
            get
            {
                return lableAlignment;
            }
            set
            {
                lableAlignment = value;
                FirePropertyChanged("LableAlignment");
            }
        }
        /// <summary>
        /// The size starts at 200 wide by 50 high; values are stored unchecked, so zero or negative
        /// sizes pass through as given.
        /// </summary>
        private int barcodeWidth = 200;
        public int BarcodeWidth
        {
            get
            {
                return barcodeWidth;
            }
            set
            {
                barcodeWidth = value;
                FirePropertyChanged("BarcodeWidth");
            }
        }
        private int barcodeHeight = 50;
        public int BarcodeHeight
        {
            get
            {
                return barcodeHeight;
            }
            set
            {
                barcodeHeight = value;
                FirePropertyChanged("BarcodeHeight");
            }
        }
        /// <summary>
        /// LableSize starts at 100 and is kept separately from BarcodeWidth and BarcodeHeight; no
        /// setter here changes one from another.
        /// </summary>
        private int lableSize = 100;
        public int LableSize
        {
            get
            {
                return lableSize;
            }
            set
            {
                lableSize = value;
                FirePropertyChanged("LableSize");
            }
        }
        /// <summary>
        /// The label font name and style start with the values written here. A null assignment is
        /// replaced by an empty string, not by these defaults, so after a null the default text is
        /// gone.
        /// </summary>
        private string lableFontType = "Ms Sans Serif";
        public string LableFontType
        {
            get
            {
                return lableFontType;
            }
            set
            {
                lableFontType = value;
                FirePropertyChanged("LableFontType");
            }
        }
        private string lableFontStyle = "Bold";
        public string LableFontStyle
        {
            get
            {
                return lableFontStyle;
            }
            set
            {
                lableFontStyle = value;
                FirePropertyChanged("LableFontStyle");
            }
        }
        /// <summary>
        /// columnWiseGap has no initializer and so starts at 0, the same as rowWiseGap.
        /// </summary>
        private int columnWiseGap;
        public int ColumnWiseGap
        {
            get { return columnWiseGap; }
            set
            {
                columnWiseGap = value;
                FirePropertyChanged("ColumnWiseGap");
            }
        }

        private int rowWiseGap = 0;
        public int RowWiseGap
        {
            get { return rowWiseGap; }
            set
            {
                rowWiseGap = value;
                FirePropertyChanged("RowWiseGap");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies first, then repairs nulls. For a listed property whose new value is null, it
        /// assigns string.Empty through the setter, which re-enters this method and raises a second
        /// event for the same name. On that pass the value is no longer null, so it stops. Example:
        /// Data = null gives listeners one event while Data is null, then one after it is empty.
        /// The repair sits inside the subscriber check, so with no handler attached a null is
        /// stored as is.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Data"))
                {
                    if (this.Data == null)
                        this.Data = string.Empty;
                }
                else if (propertyName.Equals("EncodeType"))
                {
                    if (this.EncodeType == null)
                        this.EncodeType = string.Empty;
                }
                else if (propertyName.Equals("BarcodeAlignment"))
                {
                    if (this.BarcodeAlignment == null)
                        this.BarcodeAlignment = string.Empty;
                }
                else if (propertyName.Equals("LableAlignment"))
                {
                    if (this.LableAlignment == null)
                        this.LableAlignment = string.Empty;
                }
                else if (propertyName.Equals("LableFontType"))
                {
                    if (this.LableFontType == null)
                        this.LableFontType = string.Empty;
                }
                else if (propertyName.Equals("LableFontStyle"))
                {
                    if (this.LableFontStyle == null)
                        this.LableFontStyle = string.Empty;
                }
            }
        }
    }
}
