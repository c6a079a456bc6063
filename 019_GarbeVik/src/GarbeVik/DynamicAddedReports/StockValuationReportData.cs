/*
 * Holds one row or set of criteria for a stock valuation report as a bindable object that raises
 * property-change events for UI or report bindings. Most properties are plain backing-field
 * wrappers. Many setters announce their change through FirePropertyChanged, but a good number
 * store silently. The six CalveRel.Constants.CommonMstData properties (Branch, Location,
 * PriceList, HBranch, Month, Year) start as fresh instances, and FirePropertyChanged swaps a null
 * assigned to any of them for a new instance, but only while a PropertyChanged handler is
 * attached. No property computes its value from another; totals, currency conversions and excess
 * or shortage amounts are all stored exactly as a caller sets them.
 */
using System;
using System.ComponentModel;

namespace GarbeVik.DynamicAddedReports
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that data-binding clients can observe changes. Only
    /// setters that call FirePropertyChanged with a non-empty name produce an event.
    /// </summary>
    public class StockValuationReportData : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured once when the object is built, in local time and including the time of day, so
        /// a new instance defaults to "now" until AsAtDate is assigned.
        /// </summary>
        DateTime asAtDate = DateTime.Now;
        /// <summary>
        /// These six CommonMstData fields are created up front, so their getters return a usable
        /// instance from construction without the null repair in FirePropertyChanged ever running.
        /// </summary>
        CalveRel.Constants.CommonMstData branch = new CalveRel.Constants.CommonMstData();
        CalveRel.Constants.CommonMstData location = new CalveRel.Constants.CommonMstData();
        CalveRel.Constants.CommonMstData priceList = new CalveRel.Constants.CommonMstData();
        CalveRel.Constants.CommonMstData hBranch = new CalveRel.Constants.CommonMstData();
        CalveRel.Constants.CommonMstData month = new CalveRel.Constants.CommonMstData();
        CalveRel.Constants.CommonMstData year = new CalveRel.Constants.CommonMstData();
        /// <summary>
        /// Stores silently with no change event, so a binding already showing BaseUnit keeps its
        /// old text after a later assignment.
        /// </summary>
        public string BaseUnit
        {
            get { return baseUnit; }
            set
            {
                baseUnit = value;
            }
        }

        /// <summary>
        /// Backed by an int field that defaults to 0, and raises "BarcodeWise" on every assignment,
        /// even when the new value equals the old one.
        /// </summary>
        public int BarcodeWise
        {
            get { return barcodeWise; }
            set
            { barcodeWise = value; FirePropertyChanged("BarcodeWise"); }
        }
        /// <summary>
        /// PLU and EAN raise their change events on every set without comparing against the current
        /// value.
        /// </summary>
        public string PLU
        {
            get { return pLU; }
            set { pLU = value; FirePropertyChanged("PLU"); }
        }
        public string EAN
        {
            get { return eAN; }
            set { eAN = value; FirePropertyChanged("EAN"); }
        }
        public decimal SaleRate
        {
            get {
                return saleRate;
            }
            set {
                saleRate = value;FirePropertyChanged("SaleRate");
            }
        }
        public decimal MRP
        {
            get { return mRP; }
            set {
                mRP = value;
                FirePropertyChanged("MRP");
            }
        }
        public decimal PurchaseValue
        {
            get
            {
                return purchaseValue;
            }
            set {
                purchaseValue = value;FirePropertyChanged("");
            }
        }
        /// <summary>
        /// Declared next to its property. CostCentre, like Date and VoucherNo below, stores without
        /// a change event.
        /// </summary>
        string costCentre = string.Empty;
        public string CostCentre
        {
            get { return costCentre; }
            set { costCentre = value; }
        }

        #region "COMMON PROPERTIES"
        /// <summary>
        /// Assigning null here while a handler is attached ends with a new empty instance in place,
        /// because FirePropertyChanged replaces the null after raising the event.
        /// </summary>
        public CalveRel.Constants.CommonMstData HBranch
        {
            get
            {
                return hBranch;
            }
            set
            { hBranch = value; FirePropertyChanged("HBranch"); }
        }
        public CalveRel.Constants.CommonMstData Month
        {
            get { return month; }
            set { month = value; FirePropertyChanged("Month"); }
        }
        public CalveRel.Constants.CommonMstData Year
        {
            get { return year; }
            set { year = value; FirePropertyChanged("Year"); }
        }
        /// <summary>
        /// Kept as free text, independent of AsAtDate. Neither value is derived from or
        /// synchronised with the other.
        /// </summary>
        string date = string.Empty;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }
        string voucherNo = string.Empty;

        public string VoucherNo
        {
            get
            {
                return voucherNo;
            }

            set
            {
                voucherNo = value;
            }
        }
        /// <summary>
        /// Backing field for Product, which is declared further down and raises "Product" when set.
        /// </summary>
        string product = string.Empty;



        /// <summary>
        /// All string backing fields start as string.Empty, so their getters return an empty string
        /// rather than null until a caller explicitly assigns null.
        /// </summary>
        string storageBin = string.Empty;
        string productGroup = string.Empty;
        string code = string.Empty;
        string description = string.Empty;
        string supplier = string.Empty;
        string brand = string.Empty;
        string category = string.Empty;

        string subCategory = string.Empty;
        string type = string.Empty;
        string subType = string.Empty;
        string style = string.Empty;
        string variant = string.Empty;
        string formula1 = string.Empty;
        string formula2 = string.Empty;
        string formula3 = string.Empty;
        string formula4 = string.Empty;
        string formula5 = string.Empty;
        string currency = string.Empty;
        string bBranch = string.Empty;
        string bLocation = string.Empty;
        string userName = string.Empty;
        string barcode = string.Empty;
        string productBrand = string.Empty;
        string productCategory = string.Empty;
        string productSubCategory = string.Empty;
        string productType = string.Empty;
        string productSubType = string.Empty;
        string productStyle = string.Empty;
        string productVariant = string.Empty;
        string color = string.Empty;
        string size = string.Empty;
        string barcodeType = string.Empty;
        string rack = string.Empty;
        string styleNo = string.Empty;
        string productHSN = string.Empty;
        string productAlias = string.Empty;
        string time = string.Empty;

        /// <summary>
        /// ProductAlias through BLocation form a run of string properties whose setters raise no
        /// event. Changes made after binding stay invisible to the UI until it reads the values
        /// again.
        /// </summary>
        public string ProductAlias
        {
            get
            {
                return productAlias;
            }

            set
            {
                productAlias = value;
            }
        }

        public string ProductHSN
        {
            get
            {
                return productHSN;
            }

            set
            {
                productHSN = value;
            }
        }

        public string StyleNo
        {
            get
            {
                return styleNo;
            }

            set
            {
                styleNo = value;
            }
        }

        public string Rack
        {
            get
            {
                return rack;
            }

            set
            {
                rack = value;
            }
        }

        public string BarcodeType
        {
            get
            {
                return barcodeType;
            }

            set
            {
                barcodeType = value;
            }
        }


        public string Size
        {
            get
            {
                return size;
            }

            set
            {
                size = value;
            }
        }

        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }

        public string ProductVariant
        {
            get
            {
                return productVariant;
            }

            set
            {
                productVariant = value;
            }
        }
        public string ProductStyle
        {
            get
            {
                return productStyle;
            }

            set
            {
                productStyle = value;
            }
        }

        public string ProductType
        {
            get
            {
                return productType;
            }

            set
            {
                productType = value;
            }
        }


        public string ProductSubType
        {
            get
            {
                return productSubType;
            }

            set
            {
                productSubType = value;
            }
        }
        public string ProductSubCategory
        {
            get
            {
                return productSubCategory;
            }

            set
            {
                productSubCategory = value;
            }
        }

        public string ProductCategory
        {
            get
            {
                return productCategory;
            }

            set
            {
                productCategory = value;
            }
        }

        public string ProductBrand
        {
            get
            {
                return productBrand;
            }

            set
            {
                productBrand = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public string Time
        {
            get
            {
                return time;
            }

            set
            {
                time = value;
            }
        }


        public string BBranch
        {
            get
            {
                return bBranch;
            }

            set
            {
                bBranch = value;
            }
        }

        public string BLocation
        {
            get
            {
                return bLocation;
            }

            set
            {
                bLocation = value;
            }
        }

        /// <summary>
        /// UnitMRP, PriceInCC and Price each raise their own event. None is converted from another
        /// using ExchangeRate inside this class.
        /// </summary>
        public decimal UnitMRP
        {
            get
            {
                return unitMRP;
            }
            set
            {
                unitMRP = value;FirePropertyChanged("UnitMRP");
            }
        }

        public decimal PriceInCC
        {
            get
            {
                return priceInCC;
            }
            set
            {
                priceInCC = value;FirePropertyChanged("PriceInCC");
            }
        }

        public decimal Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;FirePropertyChanged("Price");
            }
        }

        /// <summary>
        /// Numeric backing fields default to 0 and barcodeWise defaults to 0. Fields of this kind
        /// are declared in scattered spots across the class, but their position has no effect on
        /// behaviour.
        /// </summary>
        string baseUnit = string.Empty;
        int barcodeWise;
        decimal balance;
        decimal unitCost;
        /// <summary>
        /// The field is named value, so the Value setter must write this.value to tell it apart
        /// from the setter's implicit value parameter.
        /// </summary>
        decimal value;
        decimal rate;
        decimal nlc;
        string pLU = string.Empty;
        string eAN = string.Empty;

        /// <summary>
        /// ReducedQty, InputBalQty and OutputBalQty are stored separately. Setting one never
        /// adjusts the others or Qty and InputQty.
        /// </summary>
        public decimal ReducedQty
        {
            get
            {
                return reducedQty;
            }

            set
            {
                reducedQty = value;FirePropertyChanged("ReducedQty");
            }
        }

        public decimal InputBalQty
        {
            get
            {
                return inputBalQty;
            }

            set
            {
                inputBalQty = value;FirePropertyChanged("InputBalQty");
            }
        }

        public decimal OutputBalQty
        {
            get
            {
                return outputBalQty;
            }

            set
            {
                outputBalQty = value;FirePropertyChanged("OutputBalQty");
            }
        }

        /// <summary>
        /// Currency stores without a change event, unlike the currency-converted amounts
        /// ExchangeRate, ValueInCC and UnitCostInCC.
        /// </summary>
        public string Currency
        {
            get
            {
                return currency;
            }

            set
            {
                currency = value;
            }
        }
        /// <summary>
        /// saleRate backs SaleRate and is a separate field from salesRate, which backs SalesRate.
        /// The two properties never share a value.
        /// </summary>
        decimal saleRate;

        decimal mRP;
        decimal purchaseValue;
        decimal qty;
        decimal inputQty;
        decimal reducedQty;
        decimal inputBalQty;
        decimal outputBalQty;
        decimal price;
        decimal priceInCC;
        decimal unitMRP;

        /// <summary>
        /// Qty and InputQty raise their events after the field is written, so a handler reading the
        /// property sees the new value.
        /// </summary>
        public decimal Qty
        {
            get
            {
                return qty;
            }
            set
            {
                qty = value;
                FirePropertyChanged("Qty");
            }
        }

        public decimal InputQty
        {
            get
            {
                return inputQty;
            }

            set
            {
                inputQty = value;
                FirePropertyChanged("InputQty");
            }
        }
        /// <summary>
        /// Setting PriceList to null triggers the same null-to-new-instance replacement as Branch,
        /// provided a handler is attached.
        /// </summary>
        public CalveRel.Constants.CommonMstData PriceList
        {
            get { return priceList; }
            set { priceList = value; FirePropertyChanged("PriceList"); }
        }


        /// <summary>
        /// Formula1 to Formula5 are plain strings that raise change events. This class never
        /// evaluates or parses them.
        /// </summary>
        public string Formula1
        {
            get
            {
                return formula1;
            }
            set
            {
                formula1 = value;FirePropertyChanged("Formula1");
            }
        }

        public string Formula2
        {
            get
            {
                return formula2;
            }
            set
            {
                formula2 = value;FirePropertyChanged("Formula2");
            }
        }

        public string Formula3
        {
            get
            {
                return formula3;
            }
            set
            {
                formula3 = value;FirePropertyChanged("Formula3");
            }
        }

        public string Formula4
        {
            get
            {
                return formula4;
            }
            set
            {
                formula4 = value;FirePropertyChanged("Formula4");
            }
        }

        public string Formula5
        {
            get
            {
                return formula5;
            }
            set
            {
                formula5 = value;FirePropertyChanged("Formula5");
            }
        }
        decimal exchangeRate;
        decimal valueInCC;
        decimal unitCostInCC;

        /// <summary>
        /// An auto-property with no change event. It defaults to 0.
        /// </summary>
        public int RNo { get; set; }

        #endregion

        /// <summary>
        /// ExchangeRate, ValueInCC and UnitCostInCC are independent. Changing the rate does not
        /// recompute either converted figure, so callers must set all three together.
        /// </summary>
        public decimal ExchangeRate
        {
            get
            {
                return exchangeRate;
            }
            set
            {
                exchangeRate = value;FirePropertyChanged("ExchangeRate");
            }
        }

        public decimal ValueInCC
        {
            get
            {
                return valueInCC;
            }
            set
            {
                valueInCC = value;FirePropertyChanged("ValueInCC");
            }
        }

        public decimal UnitCostInCC
        {
            get
            {
                return unitCostInCC;
            }
            set
            {
                unitCostInCC = value;FirePropertyChanged("UnitCostInCC");
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;FirePropertyChanged("Description");
            }
        }
        public string StorageBin
        {
            get { return storageBin; }
            set { storageBin = value;FirePropertyChanged("StorageBin"); }
        }
        public string ProductGroup
        {
            get { return productGroup; }
            set { productGroup = value;FirePropertyChanged("ProductGroup"); }
        }

        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code = value;FirePropertyChanged("Code");
            }
        }

        /// <summary>
        /// Raises only "AsAtDate". The derived AsAtDateAsyyyyMMdd gets no event of its own, so a
        /// binding on it does not refresh when this date changes.
        /// </summary>
        public DateTime AsAtDate
        {
            get
            {
                return asAtDate;
            }

            set
            {
                asAtDate = value;
                FirePropertyChanged("AsAtDate");
            }
        }
        /// <summary>
        /// Formats the stored date year first with zero-padded month and day. For example, day 5 of
        /// month 3 comes out as "-03-05" after the four-digit year, with no time of day. The
        /// hyphens are literal in the format string, so the current culture's date separator does
        /// not replace them.
        /// </summary>
        public string AsAtDateAsyyyyMMdd
        {
            get
            {
                return this.AsAtDate.ToString("yyyy-MM-dd");
            }
        }
        

        /// <summary>
        /// As with HBranch, a null assignment while a handler is attached is replaced by a fresh
        /// instance. With no handler, the null stays and the getter returns null.
        /// </summary>
        public CalveRel.Constants.CommonMstData Branch
        {
            get
            {
                return branch;
            }

            set
            {
                branch = value;FirePropertyChanged("Branch");
            }
        }

        public CalveRel.Constants.CommonMstData Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;FirePropertyChanged("Location");
            }
        }
        public string Product
        {
            get { return product; }
            set { product = value;FirePropertyChanged("Product"); }
        }

        public decimal Balance
        {
            get
            {
                return balance;
            }

            set
            {
                balance = value;FirePropertyChanged("Balance");
            }
        }

        public decimal UnitCost
        {
            get
            {
                return unitCost;
            }

            set
            {
                unitCost = value;FirePropertyChanged("UnitCost");
            }
        }

        /// <summary>
        /// The getter returns the field named value, because a getter has no implicit value
        /// parameter.
        /// </summary>
        public decimal Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;FirePropertyChanged("Value");
            }
        }

        public decimal Rate
        {
            get
            {
                return rate;
            }

            set
            {
                rate = value;FirePropertyChanged("Rate");
            }
        }
        /// <summary>
        /// NLC stores without raising an event, unlike the neighbouring Rate and UnitCost.
        /// </summary>
        public decimal NLC
        {
            get
            {
                return nlc;
            }

            set
            {
                nlc = value;
            }
        }
        public string Supplier
        {
            get { return supplier; }
            set { supplier = value;FirePropertyChanged("Supplier"); }
        }
        public string Brand
        {
            get { return brand; }
            set { brand = value; FirePropertyChanged("Brand"); }
        }
        public string Category
        {
            get { return category; }
            set { category = value; FirePropertyChanged("Category"); }
        }
        public string SubCategory
        {
            get { return subCategory; }
            set { subCategory = value; FirePropertyChanged("SubCategory"); }
        }


        public string Type
        {
            get { return type; }
            set { type = value; FirePropertyChanged("Type"); }
        }
        public string SubType
        {
            get { return subType; }
            set { subType = value; FirePropertyChanged("SubType"); }
        }
        public string Style
        {
            get { return style; }
            set { style = value; FirePropertyChanged("Style"); }
        }
        public string Variant
        {
            get { return variant; }
            set { variant = value; FirePropertyChanged("Variant"); }
        }
        /// <summary>
        /// Barcode stores without raising an event, even though BarcodeWise and BarcodeType sit
        /// alongside it.
        /// </summary>
        public string Barcode
        {
            get
            {
                return barcode;
            }

            set
            {
                barcode = value;
            }
        }
        /// <summary>
        /// Separate from saleRate. SalesRate and SaleRate can hold different numbers, and each
        /// raises only its own name.
        /// </summary>
        decimal salesRate;
        public decimal SalesRate
        {
            get
            {
                return salesRate;
            }

            set
            {
                salesRate = value;FirePropertyChanged("SalesRate");
            }
        }
        decimal saleValue;

        public decimal SaleValue
        {
            get
            {
                return saleValue;
            }

            set
            {
                saleValue = value;FirePropertyChanged("SaleValue");
            }
        }
        /// <summary>
        /// Excess and Shortages are quantities kept apart from ExcessAmount and ShortagesAmount.
        /// None of the four is calculated from another here.
        /// </summary>
        public decimal Excess
        {
            get
            {
                return excess;
            }

            set
            {
                excess = value;FirePropertyChanged("Excess");
            }
        }
        public decimal Shortages
        {
            get
            {
                return shortages;
            }

            set
            {
                shortages = value;FirePropertyChanged("Shortages");
            }
        }
        public decimal ExcessAmount
        {
            get
            {
                return excessamount;
            }

            set
            {
                excessamount = value;FirePropertyChanged("ExcessAmount");
            }
        }
        public decimal ShortagesAmount
        {
            get
            {
                return shortagesamount;
            }

            set
            {
                shortagesamount = value;FirePropertyChanged("ShortagesAmount");
            }
        }
        #region "NOTIFY PROPERTY CHANGE"
        /// <summary>
        /// These backing fields sit inside the notify region but back the Excess and Shortages
        /// properties above. C# allows a member to be used before its declaration in the class
        /// body.
        /// </summary>
        decimal excess;
        decimal shortages;
        decimal excessamount;
        decimal shortagesamount;
        /// <summary>
        /// Standard INotifyPropertyChanged event. Handlers receive this instance as the sender and
        /// the property name in the event args.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name. Then, for the six CommonMstData properties
        /// only, it replaces a null current value with a new CalveRel.Constants.CommonMstData
        /// through the public setter. For every other name it only raises the event.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            // Skips all work when no handler is attached or the name is null or empty. The null
            // repair below therefore never runs for an object without subscribers.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The event is raised before any repair, so a handler can observe the property
                // while it is still null.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                // Matches the exact, case-sensitive property names passed by the setters. Only one
                // branch of this chain can run per call.
                if (propertyName == "Branch")
                {
                    if (this.Branch == null)
                    {
                        // Trace for Branch = null with a handler attached: the setter stores null,
                        // this method raises "Branch", sees null and assigns a new instance. That
                        // assignment calls the setter again, which raises "Branch" a second time,
                        // finds the value non-null and stops. Handlers therefore get two events,
                        // and the recursion goes no deeper than this.
                        this.Branch = new CalveRel.Constants.CommonMstData();
                    }
                }
                else if (propertyName == "Location")
                {
                    if (this.Location == null)
                    {
                        // The same two-event sequence as Branch applies to Location, ending with a
                        // non-null instance.
                        this.Location = new CalveRel.Constants.CommonMstData();
                    }
                }
                else if (propertyName == "PriceList")
                {
                    if (this.PriceList == null)
                    {
                        // The same two-event sequence applies to PriceList.
                        this.PriceList = new CalveRel.Constants.CommonMstData();
                    }
                }
                else if (propertyName == "Month")
                {
                    if (this.Month == null)
                    {
                        // The same two-event sequence applies to Month.
                        this.Month = new CalveRel.Constants.CommonMstData();
                        
                    }
                    
                }
                else if (propertyName == "Year")
                {
                    if (this.Year == null)
                    {
                        // The same two-event sequence applies to Year.
                        this.Year = new CalveRel.Constants.CommonMstData();
                        
                    }

                }
                else if (propertyName == "HBranch")
                {
                    if (this.HBranch == null)
                    {
                        // The same two-event sequence applies to HBranch, which is the last
                        // CommonMstData property given this null repair.
                        this.HBranch = new CalveRel.Constants.CommonMstData();

                    }
                    
                }

            }
        }
        #endregion

        
    }
}
