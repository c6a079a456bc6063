/*
 * Holds one item master record as a mutable bag of values for the binding and persistence layers
 * to fill and read. The core identity fields (Id, Name, TypeId, TypeName, ParentId, Code,
 * Description, Inactive) live in a wrapped CommonMstData and are forwarded through the BaseData
 * property. Pricing, code, image and detail collections are stored directly on this object. Every
 * reference-typed field except baseData gets a non-null default from its initializer, so a freshly
 * built instance can be read without null checks. No setter validates or converts its input; each
 * stores the value as given.
 */
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;

namespace RalsaZa.DataModels
{
    public class ItemMstData: IAutoComplete
    {
        

        /// <summary>
        /// This is the backing store for the forwarded identity properties. It has no initializer,
        /// so each constructor must assign it. Replacing it through BaseData swaps every forwarded
        /// value at once.
        /// </summary>
        CommonMstData baseData;
        /// <summary>
        /// Field initializers run before this body, so the collections, strings and nested objects
        /// below are already set. Only the wrapped record is created here, and it starts empty.
        /// </summary>
        public ItemMstData()
        {
            baseData = new CommonMstData();
        }
        /// <summary>
        /// Seeds the wrapped record with the given id and name. All other values start at their
        /// field defaults: for example, ExpiryDate starts at the session default date and the
        /// decimals start at 0.
        /// </summary>
        public ItemMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }
        /// <summary>
        /// Reads and writes go through the BaseData property rather than the field, so after
        /// BaseData is set to another CommonMstData, Id reflects that object. If BaseData is set to
        /// null, this and the other forwarded properties throw NullReferenceException.
        /// </summary>
        public long Id
        {
            get { return this.BaseData.Id; }
            set { this.BaseData.Id = value; }
        }
        public string Name
        {
            get { return this.BaseData.Name; }
            set { this.BaseData.Name = value; }
        }
        public int TypeId
        {
            get { return this.BaseData.TypeId; }
            set { this.BaseData.TypeId = value; }
        }
        public string TypeName
        {
            get { return this.BaseData.TypeName; }
            set { this.BaseData.TypeName = value; }
        }
        public long ParentId
        {
            get { return this.BaseData.ParentId; }
            set { this.BaseData.ParentId = value; }
        }
        public string Code
        {
            get { return this.BaseData.Code; }
            set { this.BaseData.Code = value; }
        }
        public string Description
        {
            get { return this.BaseData.Description; }
            set { this.BaseData.Description = value; }
        }
        /// <summary>
        /// Typed int as in the wrapped record, not bool; no value range is enforced here.
        /// </summary>
        public int Inactive
        {
            get { return this.BaseData.Inactive; }
            set { this.BaseData.Inactive = value; }
        }
        private decimal marginPercentage;
        public decimal MarginPercentage
        {
            get { return marginPercentage; }
            set
            {
                marginPercentage = value;
            }
        }
        public string HSN
        {
            get { return hSN; }
            set
            {
                hSN = value;
            }
        }
        /// <summary>
        /// OriginalPLU and PLU use separate backing fields with nothing linking them, so setting
        /// one never updates the other. The same holds for OriginalEAN and EAN.
        /// </summary>
        public string OriginalPLU
        {
            get { return originalPLU; }
            set
            {
                originalPLU = value;
            }
        }
        public string OriginalEAN
        {
            get { return originalEAN; }
            set
            {
                originalEAN = value;
            }
        }
        public decimal PRate
        {
            get { return pRate; }
            set
            {
                pRate = value;
            }
        }
        public decimal SalesRate
        {
            get { return salesRate; }
            set
            {
                salesRate = value;
            }
        }
        public decimal MRP
        {
            get { return mRP; }
            set
            {
                mRP = value;
            }
        }
        public string EAN
        {
            get { return ean; }
            set
            {
                ean = value;
            }
        }
        public string PLU
        {
            get { return plu; }
            set
            {
                plu = value;
            }
        }
        public string ConsgmtNo
        {
            get { return consgmtNo; }
            set
            {
                consgmtNo = value;
            }
        }
        public string StyleNo
        {
            get { return styleNo; }
            set
            {
                styleNo = value;
            }
        }
        /// <summary>
        /// Defaults to LoginUserSession._defaultDate rather than DateTime.MinValue, so an unset
        /// expiry compares equal to that session constant.
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set
            {
                expiryDate = value;
            }
        }

        public string ImagePath4
        {
            get { return imagePath4; }
            set
            {
                imagePath4 = value;
            }
        }

        public string ImagePath3
        {
            get { return imagePath3; }
            set
            {
                imagePath3 = value;
            }
        }

        public string ImagePath2
        {
            get { return imagePath2; }
            set
            {
                imagePath2 = value;
            }
        }

        

        /// <summary>
        /// These are the backing fields for the detail collections and nested objects. Each is
        /// created per instance by its initializer, so two items never share a list unless a setter
        /// is given the same one.
        /// </summary>
        private List<ItemBalanceData> balanceData = new List<ItemBalanceData>();
        private CommonMstData baseUnit = new CommonMstData();
        private decimal eDMRate;
        private MstType groupData = new MstType();
        private string imagePath = string.Empty;
        private string imagePath2 = string.Empty;
        private string imagePath3 = string.Empty;
        private string imagePath4 = string.Empty;
        private bool isNonInventory;
        private long isSerialNoProduct;
        private ItemPreferencesData preferencesData = new ItemPreferencesData();
        private ItemAttributesData attributesData = new ItemAttributesData();

        private List<ItemRatesData> ratesDataSource = new List<ItemRatesData>();
        private List<ItemTaxesData> taxesDataSource = new List<ItemTaxesData>();
        private List<ItemAlternativeUnitsData> alternativeUnitsDataSource = new List<ItemAlternativeUnitsData>();
        private List<ItemReorderData> reorderDataSource = new List<ItemReorderData>();
        private List<ItemIngradientsData> ingradientDataSource = new List<ItemIngradientsData>();
        private List<ItemAdhocCostData> adhocCostDataSource = new List<ItemAdhocCostData>();
        private List<ItemStagesData> stagesDataSource = new List<ItemStagesData>();
        private List<VehicleModelColorData> colorDataSource = new List<VehicleModelColorData>();
        private List<SizeSetMstData> sizeSetsDataSource = new List<SizeSetMstData>();
        private string ean = string.Empty;
        private string plu = string.Empty;
        private string hSN = string.Empty;
        private string originalEAN = string.Empty;
        private string originalPLU = string.Empty;

        public decimal EDMRate
        {
            get { return eDMRate; }
            set
            {
                eDMRate = value;
            }
        }
        /// <summary>
        /// Like the other list properties, the setter keeps the passed reference as is, without
        /// copying.
        /// </summary>
        public List<ItemBalanceData> BalanceData
        {
            get { return balanceData; }
            set
            {
                balanceData = value;
            }
        }

        private decimal pRate;

        private decimal salesRate;

        private decimal mRP;
        private string consgmtNo = string.Empty;
        private string styleNo = string.Empty;
        private DateTime expiryDate = LoginUserSession._defaultDate;

        /// <summary>
        /// BaseUnit is a CommonMstData separate from BaseData, so changing the unit never touches
        /// the forwarded identity fields.
        /// </summary>
        public CommonMstData BaseUnit
        {
            get { return baseUnit; }
            set
            {
                baseUnit = value;
            }
        }
        private decimal weight;
        public decimal Weight
        {
            get { return weight; }
            set
            {
                weight = value;
            }
        }

        /// <summary>
        /// Exposes the wrapped record that the identity properties forward to. If callers assign
        /// one CommonMstData to several items, edits made through any of those items show in all of
        /// them.
        /// </summary>
        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value; }
        }

        public bool IsNonInventory
        {
            get { return isNonInventory; }
            set
            {
                isNonInventory = value;
            }
        }
        /// <summary>
        /// Typed long, not bool, so it holds whatever number the caller stores; nothing here limits
        /// it to 0 or 1.
        /// </summary>
        public long IsSerialNoProduct
        {
            get { return isSerialNoProduct; }
            set
            {
                isSerialNoProduct = value;
            }
        }
        /// <summary>
        /// Defaults to a new, empty MstType per instance, and the setter accepts any replacement,
        /// including null.
        /// </summary>
        public MstType GroupData
        {
            get { return groupData; }
            set { groupData = value; }
        }

        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }
        public ItemPreferencesData PreferencesData
        {
            get { return preferencesData; }
            set { preferencesData = value; }
        }
        public ItemAttributesData AttributesData
        {
            get { return attributesData; }
            set { attributesData = value; }
        }
        /// <summary>
        /// Setters store the caller's list reference without copying, so later changes to that list
        /// are seen by both the caller and this item. Assigning null here makes the getter return
        /// null.
        /// </summary>
        public List<ItemRatesData> RatesDataSource
        {
            get { return ratesDataSource; }
            set { ratesDataSource = value; }
        }
        public List<ItemTaxesData> TaxesDataSource
        {
            get { return taxesDataSource; }
            set { taxesDataSource = value; }
        }
        public List<ItemAlternativeUnitsData> AlternativeUnitsDataSource
        {
            get { return alternativeUnitsDataSource; }
            set { alternativeUnitsDataSource = value; }
        }
        public List<ItemReorderData> ReorderDataSource
        {
            get { return reorderDataSource; }
            set { reorderDataSource = value; }
        }
        public List<ItemIngradientsData> IngradientDataSource
        {
            get { return ingradientDataSource; }
            set { ingradientDataSource = value; }
        }
        public List<ItemAdhocCostData> AdhocCostDataSource
        {
            get { return adhocCostDataSource; }
            set { adhocCostDataSource = value; }
        }
        public List<ItemStagesData> StagesDataSource
        {
            get { return stagesDataSource; }
            set { stagesDataSource = value; }
        }
        public List<VehicleModelColorData> ColorDataSource
        {
            get { return colorDataSource; }
            set { colorDataSource = value; }
        }
        /// <summary>
        /// Starts as an empty list per instance. Reads after construction return the same list
        /// object until a setter swaps it.
        /// </summary>
        public List<SizeSetMstData> SizeSetsDataSource
        {
            get { return sizeSetsDataSource; }
            set { sizeSetsDataSource = value; }
        }
    }
}
