/*
 * Holds the text and appearance settings for a QR code (data, size, border, colors) and reports
 * each change through INotifyPropertyChanged. Every setter stores the value as given, with no
 * range or equality check, then calls FirePropertyChanged. That method raises PropertyChanged. For
 * Data, BorderColor, ForeColor and BackColor, but not Member, it also turns null into an empty
 * string by calling the setter again.
 */
using System.ComponentModel;

namespace IxneTor
{
    public partial class QRCodePropertiesData : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start empty rather than null; width and height default to 100, and border
        /// width to 0.
        /// </summary>
        string data = string.Empty;
        string member = string.Empty;
        int qrCodeWidth = 100;
        int qrCodeHeight = 100;
        int borderWidth;
        string borderColor = string.Empty;
        string foreColor = string.Empty;
        string backColor = string.Empty;

        /// <summary>
        /// QRCodeWidth
        /// </summary>
        public int QRCodeWidth
        {
            get { return qrCodeWidth; }

            set
            {
                // A repeated or negative value is stored too, and the event fires even when the
                // value is unchanged.
                qrCodeWidth = value;
                this.FirePropertyChanged("QRCodeWidth");
            }
        }

        /// <summary>
        /// QRCodeHeight
        /// </summary>
        public int QRCodeHeight
        {
            get { return qrCodeHeight; }
            set
            {
                qrCodeHeight = value;
                this.FirePropertyChanged("QRCodeHeight");
            }
        }

        /// <summary>
        /// Data
        /// </summary>
        public string Data
        {
            get { return data; }

            set
            {
                // A null assigned here stays null while nothing subscribes to PropertyChanged,
                // because the null replacement runs only inside the event branch.
                data = value;
                this.FirePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Member
        /// </summary>
        public string Member
        {
            get { return member; }

            set
            {
                // Member is not in FirePropertyChanged's replacement list, so it can hold null.
                member = value;
                this.FirePropertyChanged("Member");
            }
        }

        /// <summary>
        /// BorderWidth
        /// </summary>
        public int BorderWidth
        {
            get { return borderWidth; }

            set
            {
                borderWidth = value;
                this.FirePropertyChanged("BorderWidth");
            }
        }

        /// <summary>
        /// BorderColor
        /// </summary>
        public string BorderColor
        {
            get { return borderColor; }

            set
            {
                borderColor = value;
                this.FirePropertyChanged("BorderColor");
            }
        }

        /// <summary>
        /// ForeColor
        /// </summary>
        public string ForeColor
        {
            get { return foreColor; }

            set
            {
                foreColor = value;
                this.FirePropertyChanged("ForeColor");
            }
        }

        /// <summary>
        /// BackColor
        /// </summary>
        public string BackColor
        {
            get { return backColor; }

            set
            {
                backColor = value;
                this.FirePropertyChanged("BackColor");
            }
        }

        /// <summary>
        /// No setup is needed here; the field initializers above set the starting values.
        /// </summary>
        public QRCodePropertiesData()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends EventArgs for any changes in given properties
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            // With no handlers attached, nothing is raised and no null is replaced; a null or
            // empty name is also ignored.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners see the raw value first. Setting Data to null sends a "Data" event
                // while Data is null. The branch below then sets Data to empty, which re-enters
                // this method and sends a second "Data" event. That second call finds Data
                // non-null and stops, so the recursion goes one level deep.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName.Equals("Data"))
                {
                    if (this.Data == null)
                    {
                        this.Data = string.Empty;
                    }
                }
                else if (propertyName.Equals("BorderColor"))
                {
                    if (this.BorderColor == null)
                    {
                        this.BorderColor = string.Empty;
                    }
                }
                else if (propertyName.Equals("ForeColor"))
                {
                    if (this.ForeColor == null)
                    {
                        this.ForeColor = string.Empty;
                    }
                }
                else if (propertyName.Equals("BackColor"))
                {
                    if (this.BackColor == null)
                    {
                        this.BackColor = string.Empty;
                    }
                }
            }
        }
    }
}
