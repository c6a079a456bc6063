/*
 * Holds the data behind a bulk price update. SetPricesBodyData is one product row with current and
 * new unit rate, MRP and discount rate. SetPricesHeaderData holds the settings for the whole
 * update: dates, branch, executive, price lists, category, brand, product group, the unit rate and
 * MRP mode strings with their values, and round-off settings. Both classes raise PropertyChanged
 * from every setter and swap null references for empty instances inside their notify method. The
 * header also keeps the two mode strings apart: choosing a unit rate mode ending in "on New MRP"
 * clears MRPType, and choosing an MRP mode ending in "on New UnitRate" clears UnitRateType.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One product row: current unit rate, MRP and discount rate sit beside new values of the same
    /// three, and all six are zero until set.
    /// </summary>
    public class SetPricesBodyData : INotifyPropertyChanged
    {
        /// <summary>
        /// Product, Unit, ProductBrand and ProductCategory start as empty instances.
        /// FirePropertyChanged restores an empty one when null is assigned while a listener is
        /// attached.
        /// </summary>
        private ItemMstData product= new ItemMstData();
        private CommonMstData unit= new CommonMstData();
        private CommonMstData productBrand= new CommonMstData();
        private CommonMstData productCategory = new CommonMstData();
        private decimal currentUnitRate;
        private decimal currentMRP;
        private decimal newUnitRate;
        private decimal newMRP;
        private decimal newDiscRate;

        private decimal currentDiscRate;

        /// <summary>
        /// Plain auto-property that raises no change notification.
        /// </summary>
        public int RNo { get; set; }
        public ItemMstData Product
        {
            get => product;
            set
            {
                product = value;
                FirePropertyChanged("Product");
            }
        }
        public CommonMstData Unit
        {
            get => unit;
            set
            {
                unit = value;
                FirePropertyChanged("Unit");
            }
        }
        public CommonMstData ProductBrand
        {
            get => productBrand;
            set
            {
                productBrand = value;
                FirePropertyChanged("ProductBrand");
            }
        }
        public CommonMstData ProductCategory
        {
            get => productCategory;
            set
            {
                productCategory = value;
                FirePropertyChanged("ProductCategory");
            }
        }

        public decimal CurrentUnitRate
        {
            get => currentUnitRate;
            set
            {
                currentUnitRate = value;
                FirePropertyChanged("CurrentUnitRate");
            }
        }
        public decimal CurrentMRP
        {
            get => currentMRP;
            set
            {
                currentMRP = value;
                FirePropertyChanged("CurrentMRP");
            }
        }

        public decimal NewUnitRate
        {
            get => newUnitRate;
            set
            {
                newUnitRate = value;
                FirePropertyChanged("NewUnitRate");
            }
        }
        public decimal NewMRP
        {
            get => newMRP;
            set
            {
                newMRP = value;
                FirePropertyChanged("NewMRP");
            }
        }

        public decimal CurrentDiscRate
        {
            get => currentDiscRate;
            set
            {
                currentDiscRate = value;
                FirePropertyChanged("CurrentDiscRate");
            }
        }
        public decimal NewDiscRate
        {
            get => newDiscRate;
            set
            {
                newDiscRate = value;
                FirePropertyChanged("NewDiscRate");
            }
        }

        /// <summary>
        /// Public, so code outside the class can raise a notification by name. It still does
        /// nothing when no handler is attached.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Each replacement goes back through the setter and raises a second event for the
                // same name, this time carrying the empty instance.
                if (propertyName.Equals("Product"))
                {
                    if (Product == null)
                        Product = new ItemMstData();
                }
                if (propertyName.Equals("Unit"))
                {
                    if (Unit == null)
                        Unit = new CommonMstData();
                }
                if (propertyName.Equals("ProductBrand"))
                {
                    if (ProductBrand == null)
                        ProductBrand = new CommonMstData();
                }
                if (propertyName.Equals("ProductCategory"))
                {
                    if (ProductCategory == null)
                        ProductCategory = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    /// <summary>
    /// Header settings for one price update. Branch, Executive, Brand, Category and both price
    /// lists are created in the constructor, ProductGroup at its field, and the string settings
    /// start empty.
    /// </summary>
    public class SetPricesHeaderData : INotifyPropertyChanged 
    {
        private DateTime date = DateTime.Now;
        private DateTime withEffective = DateTime.Now;
        private string unitRateType = string.Empty;
        private string mrpType = string.Empty;
        private string refBillNo = string.Empty;
        private string remarks = string.Empty;
        private string lastVNo = string.Empty;
        /// <summary>
        /// These reference fields have no initializer, but the constructor fills them, so a new
        /// header does not expose them as null.
        /// </summary>
        private PartyMstData  branch;
        private CommonMstData executive;
        private CommonMstData basePriceList;
        private CommonMstData newPriceList;
        private CommonMstData category;
        private CommonMstData brand;
        private string discratemodifierType = string.Empty;
        /// <summary>
        /// The round-off settings are kept as strings and only stored here; no rounding happens in
        /// this class.
        /// </summary>
        private string roundoffNewUnitRate=string.Empty ;
        private string roundoffMRP = string.Empty;
        private MstType productGroup= new MstType();
        /// <summary>
        /// The decimal values default to zero and are stored as given; nothing in this class
        /// applies them to any rate.
        /// </summary>
        private decimal unitRateValue;
        private decimal aValue;
        private decimal bValue;
        private decimal mrpValue;
        private decimal discRateValue;

        public MstType ProductGroup
        {
            get => productGroup;
            set
            {
                productGroup = value;
                FirePropertyChanges("ProductGroup");
            }
        }
        public string RoundoffMRP
        {
            get => roundoffMRP; 
            set
            {
                roundoffMRP = value;
                FirePropertyChanges("RoundoffMRP");
            }
        }
        public string RoundoffNewUnitRate
        {
            get => roundoffNewUnitRate; 
            set
            {
                roundoffNewUnitRate = value;
                FirePropertyChanges("RoundoffNewUnitRate");
            }
        }
        public decimal AValue
        {
            get => aValue; 
            set
            {
                aValue = value;
                FirePropertyChanges("AValue");
            }
        }
        public decimal BValue
        {
            get => bValue;
            set
            {
                bValue = value;
                FirePropertyChanges("BValue");
            }
        }

        public decimal DiscRateValue
        {
            get => discRateValue; set
            {
                discRateValue = value;
                FirePropertyChanges("DiscRateValue");
            }
        }
        public DateTime Date
        {
            get => date; 
            set
            {
                date = value;
                FirePropertyChanges("Date");
            }
        }

        /// <summary>
        /// Year-month-day text of Date with literal hyphens. Setting Date raises no event for this
        /// name.
        /// </summary>
        public string DateAsString
        {
            get => date.ToString("yyyy-MM-dd");
        }
        public PartyMstData Branch
        {
            get => branch;
            set
            {
                branch = value;
                FirePropertyChanges("Branch");
            }
        }
        public string LastVNo
        {
            get => lastVNo; 
            set
            {
                lastVNo = value;
                FirePropertyChanges("LastVNo");
            }
        }


        public DateTime WithEffective
        {
            get => withEffective;
            set
            {
                withEffective = value;
                FirePropertyChanges("WithEffective");
            }
        }

        /// <summary>
        /// Year-month-day text of WithEffective. Like DateAsString, it is not announced when its
        /// source date changes.
        /// </summary>
        public string WithEffectiveDateAsString
        {
            get => withEffective.ToString("yyyy-MM-dd");
        }
        public CommonMstData Executive
        {
            get => executive; 
            set
            {
                executive = value;
                FirePropertyChanges("Executive");
            }
        }
        public CommonMstData BasePriceList
        {
            get => basePriceList;
            set
            {
                basePriceList = value;
                FirePropertyChanges("BasePriceList");
            }
        }
        public CommonMstData NewPriceList 
        { 
            get => newPriceList;
            set
            {
                newPriceList = value;
                FirePropertyChanges("NewPriceList");
            }
        }

        public CommonMstData Category
        {
            get => category;
            set
            {
                category = value;
                FirePropertyChanges("Category");
            }
        }

        public CommonMstData Brand
        {
            get => brand;
            set
            {
                brand = value;
                FirePropertyChanges("Brand");
            }
        }

        public string UnitRateType
        {
            get => unitRateType; 
            set
            {
                unitRateType = value;
                FirePropertyChanges("UnitRateType");
            }
        }
        public string MRPType
        {
            get => mrpType;
            set
            {
                mrpType = value;
                FirePropertyChanges("MRPType");
            }
        }

        public string DiscRateModifierType
        {
            get => discratemodifierType;
            set
            {
                discratemodifierType = value;
                FirePropertyChanges("DiscRateModifierType");
            }
        }
        public decimal UnitRateValue
        {
            get => unitRateValue; 
            set
            {
                unitRateValue = value;
                FirePropertyChanges("UnitRateValue");
            }
        }
        public decimal MRPValue
        {
            get => mrpValue; 
            set
            {
                mrpValue = value;
                FirePropertyChanges("MRPValue");
            }
        }
        public string RefBillNo
        {
            get => refBillNo; 
            set
            {
                refBillNo = value;
                FirePropertyChanges("RefBillNo");
            }
        }
        public string Remarks
        {
            get => remarks; 
            set
            {
                remarks = value;
                FirePropertyChanges("Remarks");
            }
        }

        /// <summary>
        /// Creates the six reference members without going through the setters, so no events fire
        /// during construction.
        /// </summary>
        public SetPricesHeaderData()
        {
            branch = new PartyMstData();
            executive = new CommonMstData();
            brand= new CommonMstData();
            category= new CommonMstData();
            basePriceList= new CommonMstData();
            newPriceList= new CommonMstData();
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged and then normalises the value just set: null references become
        /// empty instances, null strings become empty, and the two rate modes are kept apart. All
        /// of this happens only when a handler is attached.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Branch")
                {
                    if (Branch == null)
                        Branch = new PartyMstData();
                }

                if (propertyName == "Category")
                { 
                    if (Category == null)
                        Category = new CommonMstData();
                }
                if (propertyName == "Brand")
                {
                    if (Brand == null)
                        Brand = new CommonMstData();
                }
                if (propertyName == "BasePriceList")
                {
                    if (BasePriceList == null)
                        BasePriceList = new CommonMstData();
                }if (propertyName == "NewPriceList")
                {
                    if (NewPriceList == null)
                        NewPriceList = new CommonMstData();
                }
                if (propertyName == "Executive")
                {
                    if (Executive == null)
                        Executive = new CommonMstData();
                }

                // A null modifier type becomes an empty string, which re-enters this method once
                // more with a non-null value.
                if (propertyName == "DiscRateModifierType") 
                {
                    if (DiscRateModifierType == null)
                        DiscRateModifierType = string.Empty;
                }


                // Trace: setting UnitRateType to "Markup % on New MRP" raises UnitRateType, then
                // sets MRPType to null. That raises MRPType, whose branch below turns the null
                // into an empty string and raises MRPType again. The empty string matches none of
                // that branch's modes, so UnitRateType keeps its chosen value and the chain stops.
                if (propertyName == "UnitRateType")
                {
                    if (UnitRateType == null)
                        UnitRateType = string.Empty;

                    // All four of these modes end in "on New MRP". Choosing any of them clears
                    // MRPType, whatever it held before.
                    if (UnitRateType.Equals("Markup % on New MRP") || UnitRateType.Equals("Markup Value on New MRP") || UnitRateType.Equals("Mark Down % on New MRP") || UnitRateType.Equals("Mark Down Value on New MRP"))
                    {
                        // Null is assigned here, and the MRPType branch below, reached through the
                        // setter, turns it into an empty string before control returns.
                        MRPType= null;
                    }
                }
                if (propertyName == "MRPType")
                {
                    // Matching uses string.Equals, which is exact and case-sensitive, so any other
                    // spelling of a mode leaves UnitRateType untouched.
                    if (MRPType == null)
                        MRPType = string.Empty;
                    // Mirror of the rule above: these four modes end in "on New UnitRate", and
                    // choosing one clears UnitRateType through the same null-to-empty step. The
                    // cleared value is an empty string that matches no mode, so the two branches
                    // cannot set off each other endlessly.
                    if (MRPType.Equals("Markup % on New UnitRate") || MRPType.Equals("Markup Value on New UnitRate") || MRPType.Equals("Mark Down % on New UnitRate") || MRPType.Equals("Mark Down Value on New UnitRate"))
                    {
                        UnitRateType = null;
                    }
                }
            }
        }
    }
}
