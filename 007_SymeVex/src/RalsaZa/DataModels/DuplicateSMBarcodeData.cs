/*
 * Holds one row describing a barcode matched to a product, with its expiry date, codes,
 * quantities, rates, discount, MRP and a Select flag, and reports changes through
 * INotifyPropertyChanged so a bound view can refresh. Each settable property except Product and
 * Barcode writes its field and then calls FirePropertyChanged with its own name. The four
 * expiry-date text properties are computed from expiryDate on each read and raise no event of
 * their own.
 */
using System;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace RalsaZa.DataModels
{
    public class DuplicateSMBarcodeData : System.ComponentModel.INotifyPropertyChanged
    {
        private ItemMstData product = new ItemMstData();
        private string barcode = string.Empty;
        /// <summary>
        /// Starts at the session's shared default date rather than DateTime's minimum value, so an
        /// unset expiry reads as that date in every formatted getter below.
        /// </summary>
        private DateTime expiryDate = LoginUserSession._defaultDate;
        /// <summary>
        /// Separate text kept apart from expiryDate: setting ExpiryDate does not update it, and
        /// setting it does not parse into ExpiryDate.
        /// </summary>
        private string expiryDateString = string.Empty;
        private bool select = false;
        private string enCode = string.Empty;
        private string pluCode = string.Empty;
        private decimal qty = 0;
        private decimal salesRate = 0;
        private decimal salesDiscount = 0;
        private decimal mrp = 0;
        private decimal availQty = 0;

        public string PLUCode
        {
            get { return pluCode; }
            set { pluCode = value; FirePropertyChanged("PLUCode"); }
        }
        
        public decimal AvailQty
        {
            get { return availQty; }
            set { availQty = value; FirePropertyChanged("AvailQty"); }
        }
        public string ENCode
        {
            get { return enCode; }
            set { enCode = value; FirePropertyChanged("ENCode"); }
        }
        public string ExpiryDateString
        {
            get { return expiryDateString; }
            set { expiryDateString = value; FirePropertyChanged("ExpiryDateString"); }
        }
        public decimal MRP
        {
            get { return mrp; }
            set { mrp = value; FirePropertyChanged("MRP"); }
        }
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; FirePropertyChanged("ExpiryDate"); }
        }
        /// <summary>
        /// Computed on each read from expiryDate, so no event announces them; a binding shows new
        /// text only when something re-reads them. ExpiryDateAsString and ExpiryDateAsyyyyMMdd give
        /// the same text: for 5 March 2025 the four give 2025-03-05, 05-03-2025, 03-05-2025 and
        /// 2025-03-05.
        /// </summary>
        public string ExpiryDateAsString => expiryDate.ToString("yyyy-MM-dd");
        public string ExpiryDateAsddMMyyyy => expiryDate.ToString("dd-MM-yyyy");
        public string ExpiryDateAsMMddyyyy => expiryDate.ToString("MM-dd-yyyy");
        public string ExpiryDateAsyyyyMMdd => expiryDate.ToString("yyyy-MM-dd");

        public decimal SalesRate
        {
            get { return salesRate; }
            set { salesRate = value; FirePropertyChanged("SalesRate"); }
        }
        public decimal SalesDiscount
        {
            get { return salesDiscount; }
            set { salesDiscount = value; FirePropertyChanged("SalesDiscount"); }
        }
        public decimal Qty
        {
            get { return qty; }
            set { qty = value; FirePropertyChanged("Qty"); }
        }
        public bool Select
        {
            get { return select; }
            set { select = value; FirePropertyChanged("Select"); }
        }
        /// <summary>
        /// Unlike the other settable properties, Product and Barcode store the new value without
        /// raising PropertyChanged.
        /// </summary>
        public ItemMstData Product
        {
            get { return product; }
            set { product = value; }
        }
      
        public string Barcode
        {
            get { return barcode; }
            set { barcode = value; }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached or the name is null or empty; otherwise raises
        /// PropertyChanged synchronously on the caller's thread.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

   
}
