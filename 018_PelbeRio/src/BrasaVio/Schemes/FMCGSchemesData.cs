/*
 * Holds one scheme record for data binding: each property setter stores its value and raises
 * PropertyChanged, and the shared FirePropertyChanged routine then applies follow-up rules for
 * some properties. Those rules replace a CommonMstData property set to null with a new instance,
 * and stop DiscRate and Disc from both staying above 0.01 by zeroing the other one. The follow-ups
 * run only while a handler is subscribed, so with no listener a null reference or two nonzero
 * discounts stay as assigned.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace BrasaVio.Schemes
{
    public class FMCGSchemesData: INotifyPropertyChanged
    {
        /// <summary>
        /// Vno, TransId and VSNo raise PropertyChanged on every assignment, even when the value is
        /// unchanged; the properties below raise it only when the new value differs.
        /// </summary>
        int vno; public int Vno { get { return vno; } set { vno = value; FirePropertyChanged("Vno"); } }
        long transid;  public long TransId { get { return transid; } set { transid = value; FirePropertyChanged("TransId"); } }
        string vsno = string.Empty; public string VSNo { get { return vsno; } set { vsno = value; FirePropertyChanged("VSNo"); } }
        string schemeName = string.Empty; public string SchemeName { get { return schemeName; } set { if (schemeName != value) { schemeName = value; FirePropertyChanged("SchemeName"); } } }
        /// <summary>
        /// CommonMstData properties start as empty instances rather than null.
        /// </summary>
        CommonMstData schemeType = new CommonMstData(); public CommonMstData SchemeType { get { return schemeType; } set { if (schemeType != value) { schemeType = value; FirePropertyChanged("SchemeType"); } } }
        decimal discRate; public decimal DiscRate { get { return discRate; } set { if (discRate != value) { discRate = value; FirePropertyChanged("DiscRate"); } } }
        decimal disc;  public decimal Disc { get { return disc; } set { if (disc != value) { disc = value; FirePropertyChanged("Disc"); } } }
        decimal gross; public decimal Gross { get { return gross; } set { if (gross != value) { gross = value; FirePropertyChanged("Gross"); } } }
        decimal qty;   public decimal Qty { get { return qty; } set { if (qty != value) { qty = value; FirePropertyChanged("Qty"); } } }
        decimal freeQty; public decimal FreeQty { get { return freeQty; } set { if (freeQty != value) { freeQty = value; FirePropertyChanged("FreeQty"); } } }
        CommonMstData buyProductId = new CommonMstData(); public CommonMstData BuyProductId { get { return buyProductId; } set { if (buyProductId != value) { buyProductId = value; FirePropertyChanged("BuyProductId"); } } }
        CommonMstData branchId = new CommonMstData(); public CommonMstData BranchId { get { return branchId; } set { if (branchId != value) { branchId = value; FirePropertyChanged("BranchId"); } } }
        CommonMstData customerId = new CommonMstData(); public CommonMstData CustomerId { get { return customerId; } set { if (customerId != value) { customerId = value; FirePropertyChanged("CustomerId"); } } }
        CommonMstData categoryId = new CommonMstData(); public CommonMstData CategoryId { get { return categoryId; } set { if (categoryId != value) { categoryId = value; FirePropertyChanged("CategoryId"); } } }
        CommonMstData buyBrandId = new CommonMstData(); public CommonMstData BuyBrandId { get { return buyBrandId; } set { if (buyBrandId != value) { buyBrandId = value; FirePropertyChanged("BuyBrandId"); } } }
        /// <summary>
        /// Both dates default to the moment the object is constructed.
        /// </summary>
        DateTime fromDate = DateTime.Now; public DateTime FromDate { get { return fromDate; } set { if (fromDate != value) { fromDate = value; FirePropertyChanged("FromDate"); } } }
        DateTime toDate = DateTime.Now; public DateTime ToDate { get { return toDate; } set { if (toDate != value) { toDate = value; FirePropertyChanged("ToDate"); } } }


        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event first, then applies the follow-up rule for that property name. A rule's
        /// own assignment goes back through the setter and re-enters this method, so each rule must
        /// settle on a value that ends the nesting.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                    // A null reference is replaced by a new instance, and the nested SchemeType
                    // notification then sees a non-null value and ends there. The branches below
                    // for the other CommonMstData properties work the same way.
                    if (propertyName.Equals("SchemeType"))
                    {
                        if (SchemeType == null)
                        {
                            SchemeType = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("BranchId"))
                    {
                        if (BranchId == null)
                        {
                            BranchId = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("CustomerId"))
                    {
                        if (CustomerId == null)
                        {
                            CustomerId = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("CategoryId"))
                    {
                        if (CategoryId == null)
                        {
                            CategoryId = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("BuyProductId"))
                    {
                        if (BuyProductId == null)
                        {
                            BuyProductId = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("BuyBrandId"))
                    {
                        if (BuyBrandId == null)
                        {
                            BuyBrandId = new CommonMstData();
                        }
                    }
                    else if (propertyName.Equals("DiscRate"))
                    {
                        // Example: setting DiscRate to 5 while Disc is 3 makes Disc 0, which
                        // raises Disc; 0 is not above 0.01, so DiscRate stays 5. A rate of 0.01 or
                        // less leaves Disc untouched.
                        if (DiscRate > .01m)
                        {
                            Disc = .0m;
                        }
                    }
                    else if (propertyName.Equals("Disc"))
                    {
                        // Mirrors the DiscRate rule: an amount above 0.01 clears the rate, and the
                        // nested DiscRate notification stops because 0 is not above 0.01.
                        if (Disc > .01m)
                        {
                            DiscRate = .0m;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
