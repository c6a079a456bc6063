/*
 * Holds the descriptive attributes of one item: brand, category, subcategory, type, subtype, style
 * and variant, each a CommonMstData, plus a master id. The constructor fills all seven, and
 * FirePropertyChanged puts a new empty instance back whenever one is set to null, so after any
 * setter returns the attribute is non-null. Every setter raises PropertyChanged.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class ItemAttributesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Not part of the null handling below, being a value type.
        /// </summary>
        private long mstId;
        private CommonMstData brand;
        private CommonMstData category;
        private CommonMstData subCategory;
        private CommonMstData type;
        private CommonMstData subType;
        private CommonMstData style;
        private CommonMstData variant;

        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public CommonMstData Brand
        {
            get
            {
                return brand;
            }
            set
            {
                brand = value;
                FirePropertyChanged("Brand");
            }
        }

        public CommonMstData Category
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
                FirePropertyChanged("Category");
            }
        }

        public CommonMstData SubCategory
        {
            get
            {
                return subCategory;
            }
            set
            {
                subCategory = value;
                FirePropertyChanged("SubCategory");
            }
        }

        public CommonMstData Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                FirePropertyChanged("Type");
            }
        }

        public CommonMstData SubType
        {
            get
            {
                return subType;
            }
            set
            {
                subType = value;
                FirePropertyChanged("SubType");
            }
        }

        public CommonMstData Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
                FirePropertyChanged("Style");
            }
        }

        public CommonMstData Variant
        {
            get
            {
                return variant;
            }
            set
            {
                variant = value;
                FirePropertyChanged("Variant");
            }
        }

        /// <summary>
        /// Starts with an empty handler, and no code here sets it to null, so the null check in
        /// FirePropertyChanged always passes and the null replacement runs even before any view
        /// subscribes; outside code can only add or remove handlers, which leaves the empty one in
        /// place.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate {};

        /// <summary>
        /// Creates the seven attribute instances up front because their fields have no
        /// initializers.
        /// </summary>
        public ItemAttributesData()
        {
            brand = new CommonMstData();
            category = new CommonMstData();
            subCategory = new CommonMstData();
            type = new CommonMstData();
            subType = new CommonMstData();
            style = new CommonMstData();
            variant = new CommonMstData();
        }

        /// <summary>
        /// Each branch matches exactly one attribute name. Example: setting Brand to null stores
        /// null, raises Brand, then this branch assigns a new CommonMstData, which raises Brand a
        /// second time and finds it non-null, so subscribers see two events. MstId has no branch
        /// and is only announced.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "Brand")
                {
                    if (Brand == null)
                    {
                        Brand = new CommonMstData();
                    }
                }
                else if (propertyName == "Category")
                {
                    if (Category == null)
                    {
                        Category = new CommonMstData();
                    }
                }
                else if (propertyName == "SubCategory")
                {
                    if (SubCategory == null)
                    {
                        SubCategory = new CommonMstData();
                    }
                }
                else if (propertyName == "Type")
                {
                    if (Type == null)
                    {
                        Type = new CommonMstData();
                    }
                }
                else if (propertyName == "SubType")
                {
                    if (SubType == null)
                    {
                        SubType = new CommonMstData();
                    }
                }
                else if (propertyName == "Style")
                {
                    if (Style == null)
                    {
                        Style = new CommonMstData();
                    }
                }
                else if (propertyName == "Variant")
                {
                    if (Variant == null)
                    {
                        Variant = new CommonMstData();
                    }
                }
            }
        }
    }
}
