/*
 * Holds one discount scheme's editable settings and raises PropertyChanged when they change. Every
 * setter calls FirePropertyChanged, which first notifies listeners and then repairs the object.
 * Null CommonMstData properties and a null DiscOn are replaced with defaults. DiscRate, Disc and
 * FixedRate are kept mutually exclusive. That repair goes back through the setters, so one
 * assignment can raise several events. Slab is a plain record of quantity bounds and a percentage,
 * kept in the Slabs list.
 */
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WelroLor.Transactions
{
    public class CYRARELSchemesData : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start empty and each CommonMstData field gets its own fresh instance, so
        /// these getters return non-null until a null is assigned.
        /// </summary>
        string vsno = string.Empty;
        string schemeName = string.Empty;
        CommonMstData schemeType = new CommonMstData();
        int vno;
        long transid;
        decimal discRate;
        decimal disc;
        decimal fixedRate;
        /// <summary>
        /// DiscOn starts as "Rate". A null assigned later becomes an empty string, not "Rate".
        /// </summary>
        string discOn = "Rate";
        decimal fromValue;
        decimal toValue;
        decimal fromQty;
        decimal toQty;
        string buyBarcode = string.Empty;
        string getBarcode = string.Empty;
        CommonMstData buyProductGroupId = new CommonMstData();
        CommonMstData getProductGroupId = new CommonMstData();
        CommonMstData buyProductId = new CommonMstData();
        CommonMstData branchId = new CommonMstData();
        CommonMstData buyBrandId = new CommonMstData();
        CommonMstData buycategoryId = new CommonMstData();
        CommonMstData getProductId = new CommonMstData();
        CommonMstData getBrandId = new CommonMstData();
        CommonMstData getCategoryId = new CommonMstData();
        decimal getQty;
        /// <summary>
        /// Both dates start at the local time the object was built, time of day included, not at
        /// midnight.
        /// </summary>
        DateTime fromDate = DateTime.Now;
        DateTime toDate = DateTime.Now;
        /// <summary>
        /// slabs has no initializer, so Slabs is null until assigned, and FirePropertyChanged never
        /// replaces a null list.
        /// </summary>
        List<Slab> slabs;

        /// <summary>
        /// Vno, TransId, VSNo and GetQty fire on every assignment, even of the same value. The
        /// other setters compare with != and stay silent when nothing changed.
        /// </summary>
        public int Vno { get { return vno; } set { vno = value; FirePropertyChanged("Vno"); } }
        public long TransId { get { return transid; } set { transid = value; FirePropertyChanged("TransId"); } }
        public string VSNo { get { return vsno; } set { vsno = value; FirePropertyChanged("VSNo"); } }
        public string SchemeName { get { return schemeName; } set { if (schemeName != value) { schemeName = value; FirePropertyChanged("SchemeName"); } } }
        /// <summary>
        /// Assigning null here sets the field and notifies with null first. FirePropertyChanged
        /// then assigns a new CommonMstData, and this setter fires a second time with the new
        /// instance.
        /// </summary>
        public CommonMstData SchemeType { get { return schemeType; } set { if (schemeType != value) { schemeType = value; FirePropertyChanged("SchemeType"); } } }
        /// <summary>
        /// Setting DiscRate, Disc or FixedRate above 0.01 zeroes the other two through their own
        /// setters. Each of those raises its own event only if its value was not already zero.
        /// </summary>
        public decimal DiscRate { get { return discRate; } set { if (discRate != value) { discRate = value; FirePropertyChanged("DiscRate"); } } }
        public decimal Disc { get { return disc; } set { if (disc != value) { disc = value; FirePropertyChanged("Disc"); } } }
        public decimal FixedRate { get { return fixedRate; } set { if (fixedRate != value) { fixedRate = value; FirePropertyChanged("FixedRate"); } } }
        public decimal FromValue { get { return fromValue; } set { if (fromValue != value) { fromValue = value; FirePropertyChanged("FromValue"); } } }
        public decimal ToValue { get { return toValue; } set { if (toValue != value) { toValue = value; FirePropertyChanged("ToValue"); } } }
        public decimal FromQty { get { return fromQty; } set { if (fromQty != value) { fromQty = value; FirePropertyChanged("FromQty"); } } }
        public decimal ToQty { get { return toQty; } set { if (toQty != value) { toQty = value; FirePropertyChanged("ToQty"); } } }
        public decimal GetQty { get { return getQty; } set { getQty = value; FirePropertyChanged("GetQty"); } }
        public string DiscOn { get { return discOn; } set { if (discOn != value) { discOn = value; FirePropertyChanged("DiscOn"); } } }
        /// <summary>
        /// List != compares references, so adding to or removing from the same list instance raises
        /// nothing; only assigning a different list does.
        /// </summary>
        public List<Slab> Slabs { get { return slabs; } set { if (slabs != value) { slabs = value; FirePropertyChanged("Slabs"); } } }
        public string BuyBarcode { get { return buyBarcode; } set { if (buyBarcode != value) { buyBarcode = value; FirePropertyChanged("BuyBarcode"); } } }
        public string GetBarcode { get { return getBarcode; } set { if (getBarcode != value) { getBarcode = value; FirePropertyChanged("GetBarcode"); } } }
        public CommonMstData BuyProductGroupId { get { return buyProductGroupId; } set { if (buyProductGroupId != value) { buyProductGroupId = value; FirePropertyChanged("BuyProductGroupId"); } } }
        public CommonMstData GetProductGroupId { get { return getProductGroupId; } set { if (getProductGroupId != value) { getProductGroupId = value; FirePropertyChanged("GetProductGroupId"); } } }
        public CommonMstData BuyProductId { get { return buyProductId; } set { if (buyProductId != value) { buyProductId = value; FirePropertyChanged("BuyProductId"); } } }
        public CommonMstData BranchId { get { return branchId; } set { if (branchId != value) { branchId = value; FirePropertyChanged("BranchId"); } } }
        public CommonMstData BuyBrandId { get { return buyBrandId; } set { if (buyBrandId != value) { buyBrandId = value; FirePropertyChanged("BuyBrandId"); } } }
        public CommonMstData BuyCategoryId { get { return buycategoryId; } set { if (buycategoryId != value) { buycategoryId = value; FirePropertyChanged("BuyCategoryId"); } } }
        public CommonMstData GetProductId { get { return getProductId; } set { if (getProductId != value) { getProductId = value; FirePropertyChanged("GetProductId"); } } }
        public CommonMstData GetBrandId { get { return getBrandId; } set { if (getBrandId != value) { getBrandId = value; FirePropertyChanged("GetBrandId"); } } }
        public CommonMstData GetCategoryId { get { return getCategoryId; } set { if (getCategoryId != value) { getCategoryId = value; FirePropertyChanged("GetCategoryId"); } } }
        public DateTime FromDate { get { return fromDate; } set { if (fromDate != value) { fromDate = value; FirePropertyChanged("FromDate"); } } }
        public DateTime ToDate { get { return toDate; } set { if (toDate != value) { toDate = value; FirePropertyChanged("ToDate"); } } }

        /// <summary>
        /// Handlers run on every notification, including those raised by the repair steps inside
        /// FirePropertyChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The repair steps run only while at least one handler is attached. With no subscribers,
        /// assigned nulls stay stored and all three discount amounts can be non-zero at once.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            // An empty or null name raises nothing and skips every repair step.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners hear of the change before any repair. A handler may therefore briefly
                // see a null property or two non-zero discount amounts.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("SchemeType"))
                {
                    // The repair assigns through the setter, not the field, so this call runs
                    // again for "SchemeType". On that pass the value is non-null and the chain
                    // stops.
                    if (SchemeType == null)
                    {
                        SchemeType = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("DiscOn"))
                {
                    // An empty string is allowed and left alone; only null is replaced.
                    if (DiscOn == null)
                    {
                        DiscOn = string.Empty;
                    }
                }
                else if (propertyName.Equals("BuyProductGroupId"))
                {
                    if (BuyProductGroupId == null)
                    {
                        BuyProductGroupId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("GetProductGroupId"))
                {
                    if (GetProductGroupId == null)
                    {
                        GetProductGroupId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BranchId"))
                {
                    if (BranchId == null)
                    {
                        BranchId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BuyProductId"))
                {
                    if (BuyProductId == null)
                    {
                        BuyProductId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("GetProductId"))
                {
                    if (GetProductId == null)
                    {
                        GetProductId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("GetBrandId"))
                {
                    if (GetBrandId == null)
                    {
                        GetBrandId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BuyBrandId"))
                {
                    if (BuyBrandId == null)
                    {
                        BuyBrandId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("GetCategoryId"))
                {
                    if (GetCategoryId == null)
                    {
                        GetCategoryId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("BuyCategoryId"))
                {
                    if (BuyCategoryId == null)
                    {
                        BuyCategoryId = new CommonMstData();
                    }
                }
                else if (propertyName.Equals("DiscRate"))
                {
                    // Example: DiscRate = 5 with Disc = 2 and FixedRate = 0. DiscRate fires, 5 >
                    // 0.01, so Disc becomes 0 and fires "Disc". Since 0 is not above 0.01, nothing
                    // more is cleared. FixedRate is already 0 and stays silent.
                    if (DiscRate > 0.01m)
                    {
                        Disc = decimal.Zero;
                        FixedRate = decimal.Zero;
                    }
                }
                else if (propertyName.Equals("Disc"))
                {
                    // The test is strict, so Disc = 0.01 exactly, or any negative value, leaves
                    // DiscRate and FixedRate untouched.
                    if (Disc > 0.01m)
                    {
                        DiscRate = decimal.Zero;
                        FixedRate = decimal.Zero;
                    }
                }
                else if (propertyName.Equals("FixedRate"))
                {
                    // Each zero assigned here fails the > 0.01 test in its own notification, which
                    // is what ends the recursion among the three amounts.
                    if (FixedRate > 0.01m)
                    {
                        DiscRate = decimal.Zero;
                        Disc = decimal.Zero;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Slab has no change notification, so editing MinQuantity, MaxQuantity or DiscountPercentage
    /// on an item in Slabs raises no event on the scheme.
    /// </summary>
    public class Slab
    {
        public int MinQuantity { get; set; }
        public int MaxQuantity { get; set; }
        /// <summary>
        /// DiscountPercentage is a double, while the scheme's own amounts are decimal, so mixing
        /// them in arithmetic needs an explicit conversion.
        /// </summary>
        public double DiscountPercentage { get; set; }
    }
}
