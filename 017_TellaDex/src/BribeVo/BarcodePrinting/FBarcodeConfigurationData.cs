/*
 * Holds one barcode configuration record as bindable properties. Each property except RNo stores
 * the value in its backing field and then raises PropertyChanged with its own name, so bound views
 * refresh. The event fires on every assignment, even when the new value equals the old one.
 * Strings start empty rather than null, flags start false and the user id starts at zero.
 */
using System.ComponentModel;

namespace BribeVo.BarcodePrinting
{
    public class FBarcodeConfigurationData : INotifyPropertyChanged
    {
        public bool LocalSave
        {
            get { return localsave; }
            set
            {
                // The field is written before the event fires, so handlers that read the property
                // get the new value.
                localsave = value;
                FirePropertyChanges("LocalSave");
            }
        }
        /// <summary>
        /// Unlike the other properties, RNo is an auto-property, so assigning it raises no
        /// PropertyChanged and bound views are not told.
        /// </summary>
        public int RNo { get; set; } = 0;
        public bool Select
        {
            get { return select; }
            set
            {
                select = value;
                FirePropertyChanges("Select");
            }
        }
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                FirePropertyChanges("Name");
            }
        }
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                FirePropertyChanges("FileName");
            }
        }
        public string PRNXele
        {
            get { return prnXele; }
            set
            {
                prnXele = value;
                FirePropertyChanges("PRNXele");
            }
        }
        public string Panel
        {
            get { return panel; }
            set
            {
                panel = value;
                FirePropertyChanges("Panel");
            }
        }
        public string Printer
        {
            get { return printer; }
            set
            {
                printer = value;
                FirePropertyChanges("Printer");
            }
        }
        public long UserId
        {
            get { return userId; }
            set
            {
                userId = value;
                FirePropertyChanges("UserId");
            }
        }
        public string PRN
        {
            get { return prn; }
            set
            {
                prn = value;
                FirePropertyChanges("PRN");
            }
        }
        public string QtyMode
        {
            get { return qtyMode; }
            set
            {
                qtyMode = value;
                FirePropertyChanges("QtyMode");
            }
        }
        public string BarcodeMode
        {
            get { return barcodeMode; }
            set
            {
                barcodeMode = value;
                FirePropertyChanges("BarcodeMode");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached and the name is non-empty, so an empty
        /// name never reaches subscribers.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// These starting values are what a fresh instance exposes before any setter runs, so no
        /// string property returns null by default.
        /// </summary>
        string name = string.Empty, fileName = string.Empty, prn = string.Empty, prnXele = string.Empty, 
            panel = string.Empty, printer = string.Empty, qtyMode = string.Empty, barcodeMode = string.Empty;
        bool select = false, localsave = false;
        long userId = 0;
    }
}
