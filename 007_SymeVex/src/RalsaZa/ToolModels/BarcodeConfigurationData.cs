/*
 * Holds one barcode print setting row, with name, panel, printer, file and mode strings, a
 * selection flag and a user entry. Every property except RNo raises PropertyChanged when set. A
 * null UserId is swapped for a new CommonMstData after its notification, but only while a handler
 * is attached.
 */
using CalveRel;
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class BarcodeConfigurationData : INotifyPropertyChanged
    {
        bool select;
        /// <summary>
        /// Typed as object, so FilePath accepts any value and binding code must convert it itself.
        /// </summary>
        object filePath;

        public object FilePath { get { return filePath; } set { filePath = value; FirePropertyChanges("FilePath"); } }

        /// <summary>
        /// Auto-property, so changing RNo sends no notification and bound views don't refresh for
        /// it.
        /// </summary>
        public int RNo { get; set; }

        public bool Select { get { return select; } set { select = value; FirePropertyChanges("Select"); } }

        public string Name { get { return name; } set { name = value; FirePropertyChanges("Name"); } }

        public string Panel { get { return panel; } set { panel = value; FirePropertyChanges("Panel"); } }

        public string Printer { get { return printer; } set { printer = value; FirePropertyChanges("Printer"); } }

        public CommonMstData UserId { get { return userId; } set { userId = value; FirePropertyChanges("UserId"); } }

        public string FileName { get { return fileName; } set { fileName = value; FirePropertyChanges("FileName"); } }

        public string PRN { get { return prn; } set { prn = value; FirePropertyChanges("PRN"); } }

        public string QtyMode { get { return qtyMode; } set { qtyMode = value; FirePropertyChanges("QtyMode"); } }

        public string BarcodeMode { get { return barcodeMode; } set { barcodeMode = value; FirePropertyChanges("BarcodeMode"); } }

        string name = string.Empty;
        string panel = string.Empty;
        string printer = string.Empty;
        /// <summary>
        /// Starts non-null, so readers of UserId need no null check unless someone assigns null.
        /// </summary>
        CommonMstData userId = new CommonMstData();
        string fileName = string.Empty;
        string prn = string.Empty;
        string qtyMode = string.Empty;
        string barcodeMode = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null replacement goes through the UserId setter, which calls this method again. The
        /// second call sees a non-null value and stops, so listeners get two UserId notifications,
        /// the first with null.
        /// </summary>
        void FirePropertyChanges(string propertyName)
        {
            if(PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "UserId"){ if (UserId == null) { UserId = new CommonMstData(); } }
            }
        }
    }
}
