/*
 * Holds the header and product rows of a price-list change, loads the master lists the screen
 * picks from, and turns the entered data into XML and back. GetHeaderDataXElement and
 * GetBodyDataXElement each walk _bodyDataSource and skip rows without a positive product id. Both
 * number the remaining rows 1, 2, 3 in the same order, so a header row and a rate row with the
 * same RNo describe one product. FillValuesOfTheTransactionForTheEditedVoucherNo reads such saved
 * XML back and uses that shared RNo to pair each rate row with its current values. The two
 * validation methods check the header and the rows independently.
 */
using RalsaZa.DataModels;
using FI_MessageLib.Default;
using CalveRel.Constants;
using SyveNix.Helpers;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace SyveNix.ViewModels
{
    public class SetPricesViewModel
    {

        /// <summary>
        /// Header selections (dates, branch, price lists, brand, category and the three rate
        /// modifiers) that are copied into every header XML row and refilled from saved header XML.
        /// </summary>
        public SetPricesHeaderData _headerData;
        /// <summary>
        /// Product rows whose RNo is rewritten by both XML builders; FillingValues appends to this
        /// collection without clearing it first.
        /// </summary>
        public ObservableCollection<SetPricesBodyData> _bodyDataSource;
        /// <summary>
        /// Shared lookup helper, used both to fill the master lists and to resolve ids read back
        /// from XML.
        /// </summary>
        TellaDex.Helpers.MstListHelper lh = new TellaDex.Helpers.MstListHelper();

        /// <summary>
        /// Transaction id written into every header and rate row. It stays 0 unless an edited
        /// voucher is loaded in edit mode, when it takes the TransId of the last rate row read.
        /// </summary>
        public long _transId = 0;

        public List<PartyMstData> BranchList = new List<PartyMstData>();
        public List<CommonMstData> ExecutiveList = new List<CommonMstData>();
        public List<CommonMstData> PriceList = new List<CommonMstData>();
        public List<CommonMstData> CategoryList = new List<CommonMstData>();
        public List<CommonMstData> BrandList = new List<CommonMstData>();
        public List<CommonMstData> UnitList = new List<CommonMstData>();
        public List<MstType> ProductGroupList = new List<MstType>();

        public SetPricesViewModel()
        {
            _headerData = new SetPricesHeaderData();
            _bodyDataSource = new ObservableCollection<SetPricesBodyData>();
            FillHeaderMasterDataByLoginSession();
        }

        /// <summary>
        /// Replaces every lookup list with fresh results; because the constructor calls it, the
        /// lists are loaded as soon as the view model exists.
        /// </summary>
        public void FillHeaderMasterDataByLoginSession()
        {
            BranchList = new MastersHelper().GetTop50PartyMstDataList(CalroVio.Enums.MstTypeId.BranchMstId);
            ExecutiveList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.ExecutiveId);
            PriceList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.PriceListMst);
            BrandList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.BrandId);
            CategoryList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.CategoryId);
            UnitList = lh.GetCommonMstDataList(CalroVio.Enums.MstTypeId.UnitMstID);
            ProductGroupList = new MastersHelper().GetGroupList(CalroVio.Enums.MstTypeId.ProductGroupMstID);
        }

        /// <summary>
        /// Builds one SetPricesHeaderData element per row with a positive product id. Every element
        /// repeats the same header values and adds that row's current unit rate, discount rate and
        /// MRP. Example: rows with product ids 5, 0 and 9 give two elements with RNo 1 and 2; the
        /// id-0 row is left out and keeps its old RNo.
        /// </summary>
        public System.Xml.Linq.XElement GetHeaderDataXElement()
        {
            System.Xml.Linq.XElement headerDataXEle = new System.Xml.Linq.XElement("SetPricesHeader");
            int rno = 0;
            foreach (var item in _bodyDataSource)
            {
                if (item.Product.BaseData.Id > 0)
                {
                    // RNo counts only the kept rows and is also stored on the row, matching the
                    // numbering in GetBodyDataXElement so that FillingValues can pair the two by
                    // RNo.
                    rno++;
                    item.RNo = rno;
                    var headerDataXElement = new System.Xml.Linq.XElement("SetPricesHeaderData",
                            new System.Xml.Linq.XAttribute("MenuItemId", Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPriceAndMRP_TransactionMenu)),
                            new System.Xml.Linq.XAttribute("TransId", _transId),
                            new System.Xml.Linq.XAttribute("RNo", rno),
                            new System.Xml.Linq.XAttribute("Date", _headerData.DateAsString),
                            new System.Xml.Linq.XAttribute("BranchId", _headerData.Branch.BaseData.Id),
                            new System.Xml.Linq.XAttribute("EffectiveDate", _headerData.WithEffectiveDateAsString),
                            new System.Xml.Linq.XAttribute("OldPriceListId", _headerData.BasePriceList.Id),
                            new System.Xml.Linq.XAttribute("NewPriceListId", _headerData.NewPriceList.Id),
                            new System.Xml.Linq.XAttribute("BrandId", _headerData.Brand.Id),
                            new System.Xml.Linq.XAttribute("CategoryId", _headerData.Category.Id),
                            new System.Xml.Linq.XAttribute("UnitRateModifier", _headerData.UnitRateType),
                            new System.Xml.Linq.XAttribute("UnitRateValue", _headerData.UnitRateValue),
                            new System.Xml.Linq.XAttribute("MRPModifier", _headerData.MRPType),
                            new System.Xml.Linq.XAttribute("MRPValue", _headerData.MRPValue),
                            new System.Xml.Linq.XAttribute("DiscRateModifier", _headerData.DiscRateModifierType),
                            new System.Xml.Linq.XAttribute("DiscRateValue", _headerData.DiscRateValue),
                            new System.Xml.Linq.XAttribute("CurrentUnitRate", item.CurrentUnitRate),
                            new System.Xml.Linq.XAttribute("CurrentDiscRate", item.CurrentDiscRate),
                            new System.Xml.Linq.XAttribute("CurrentMRP", item.CurrentMRP)
                    );
                    headerDataXEle.Add(headerDataXElement);
                }
            }
            return headerDataXEle;
        }

        /// <summary>
        /// Builds one RatesData element per row with a positive product id, holding the new rate,
        /// MRP and discount rate under the new price list and effective date. Disc, MinRate,
        /// MaxRate and NLC are always written as zero.
        /// </summary>
        public System.Xml.Linq.XElement GetBodyDataXElement()
        {
            System.Xml.Linq.XElement bodyDataXEle = new System.Xml.Linq.XElement("Rates");
            int rno = 0;
            foreach(var item in _bodyDataSource)
            {
                if (item.Product.BaseData.Id > 0)
                {
                    rno++;
                    item.RNo = rno;
                    var bodyDataXElement = new System.Xml.Linq.XElement("RatesData",
                        new System.Xml.Linq.XAttribute("MenuItemId", Convert.ToInt32(CalroVio.Enums.MenuItemId.SetPriceAndMRP_TransactionMenu)),
                        new System.Xml.Linq.XAttribute("TransId", _transId),
                        new System.Xml.Linq.XAttribute("RNo", rno),
                        new System.Xml.Linq.XAttribute("MstId", item.Product.BaseData.Id),
                        new System.Xml.Linq.XAttribute("EffectiveFrom", _headerData.WithEffectiveDateAsString),
                        new System.Xml.Linq.XAttribute("PriceListId", _headerData.NewPriceList.Id),
                        new System.Xml.Linq.XAttribute("Rate", item.NewUnitRate),
                        new System.Xml.Linq.XAttribute("MRP", item.NewMRP),
                        new System.Xml.Linq.XAttribute("DiscRate", item.NewDiscRate),
                        new System.Xml.Linq.XAttribute("Disc", decimal.Zero),
                        new System.Xml.Linq.XAttribute("UnitId", item.Unit.Id),
                        new System.Xml.Linq.XAttribute("MinRate", decimal.Zero),
                        new System.Xml.Linq.XAttribute("MaxRate", decimal.Zero),
                        new System.Xml.Linq.XAttribute("NLC", decimal.Zero)
                    );
                    bodyDataXEle.Add(bodyDataXElement);
                }
            }
            return bodyDataXEle;
        }

        /// <summary>
        /// Walks each voucher element of the saved XML: a Header child is remembered, and a Rates
        /// child is loaded through FillingValues only when requiredClear is true. The remembered
        /// header starts as null for each voucher, so a Rates element that comes before its Header
        /// is loaded without header values or current rates.
        /// </summary>
        public void FillValuesOfTheTransactionForTheEditedVoucherNo(System.Xml.Linq.XElement editedDataXEle, bool requiredClear, bool editMode)
        {
            foreach (var vouchers in editedDataXEle.Elements())
            {
                System.Xml.Linq.XElement headerXEle = null;
                foreach (var item in vouchers.Elements())
                {
                    if (item.Name.ToString() == "Header")
                    {
                        headerXEle = item;
                    }
                    else if (item.Name.ToString() == "Rates")
                    {
                        if (requiredClear)
                        {
                            FillingValues(item, editMode, headerXEle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the header fields from the first child of the header element, then appends one
        /// body row per rate element. Each row's product and unit are resolved by id, and its new
        /// rate, discount rate and MRP come from the element's attributes. A missing attribute
        /// makes .Value throw, and Convert.ToDecimal or Convert.ToDateTime throws on text it cannot
        /// parse.
        /// </summary>
        private void FillingValues(System.Xml.Linq.XElement XEle, bool editMode, System.Xml.Linq.XElement headerXEle)
        {
            if (headerXEle != null && headerXEle.HasElements)
            {
                var headerXEles = headerXEle.Elements().ToList();
                _headerData.WithEffective = Convert.ToDateTime(headerXEles[0].Attribute("EffectiveDate").Value);
                _headerData.BasePriceList = lh.GetCommonMstData(headerXEles[0].Attribute("OldPriceListId").Value);
                _headerData.NewPriceList = lh.GetCommonMstData(headerXEles[0].Attribute("NewPriceListId").Value);
                _headerData.Brand = lh.GetCommonMstData(headerXEles[0].Attribute("BrandId").Value);
                _headerData.Category = lh.GetCommonMstData(headerXEles[0].Attribute("CategoryId").Value);
                _headerData.UnitRateType = headerXEles[0].Attribute("UnitRateModifier").Value;
                _headerData.UnitRateValue = Convert.ToDecimal(headerXEles[0].Attribute("UnitRateValue").Value);
                _headerData.DiscRateModifierType = headerXEles[0].Attribute("DiscRateModifier").Value;
                _headerData.DiscRateValue = Convert.ToDecimal(headerXEles[0].Attribute("DiscRateValue").Value);
                _headerData.MRPType = headerXEles[0].Attribute("MRPModifier").Value;
                _headerData.MRPValue = Convert.ToDecimal(headerXEles[0].Attribute("MRPValue").Value);
            }

            foreach (var dataXEle in XEle.Elements())
            {
                if (editMode)
                {
                    // Set on every iteration, so after the loop _transId holds the last row's
                    // TransId in edit mode and 0 otherwise.
                    _transId = Convert.ToInt64(dataXEle.Attribute("TransId").Value);
                }
                else
                {
                    _transId = 0;
                }

                var dm = new SetPricesBodyData();
                dm.Product = new Helpers.MastersHelper().GetItemMstData(dataXEle.Attribute("MstId").Value);
                // Brand and category are taken from the loaded product, not from the saved XML.
                dm.ProductBrand = dm.Product.AttributesData.Brand;
                dm.ProductCategory = dm.Product.AttributesData.Category;
                dm.Unit = lh.GetCommonMstData(dataXEle.Attribute("UnitId").Value);
                dm.NewUnitRate = Convert.ToDecimal(dataXEle.Attribute("Rate").Value);
                dm.NewDiscRate = Convert.ToDecimal(dataXEle.Attribute("DiscRate").Value);
                dm.NewMRP = Convert.ToDecimal(dataXEle.Attribute("MRP").Value);
                
                if (headerXEle != null && headerXEle.HasElements)
                {
                    // The header element holds one child per product, so the child whose RNo
                    // equals this rate row's RNo supplies the current rates. With no match, the
                    // current rates stay at their defaults.
                    var headerXEles = headerXEle.Elements().Where(x => x.Attribute("RNo").Value
                    .Equals(dataXEle.Attribute("RNo").Value)).ToList();

                    if(headerXEles != null && headerXEles.Count > 0)
                    {
                        dm.CurrentUnitRate = Convert.ToDecimal(headerXEles[0].Attribute("CurrentUnitRate").Value);
                        dm.CurrentMRP = Convert.ToDecimal(headerXEles[0].Attribute("CurrentMRP").Value);
                        dm.CurrentDiscRate = Convert.ToDecimal(headerXEles[0].Attribute("CurrentDiscRate").Value);
                    }
                }               

                _bodyDataSource.Add(dm);
            }
        }
        
        /// <summary>
        /// Passes only when an effective date string is present and a new price list with a
        /// positive id is chosen; branch, brand, category and the modifiers are not checked.
        /// </summary>
        public bool DoHeaderTransactionValidation()
        {
            if (!string.IsNullOrEmpty(_headerData.WithEffectiveDateAsString) && _headerData.NewPriceList != null && _headerData.NewPriceList.Id > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails on the first row whose product is set but has a non-positive id or a new unit rate
        /// that is not above zero. Rows with a null product are skipped, and an empty list or one
        /// where every row is skipped gives false, so at least one good row is needed. Example:
        /// [valid, null product] gives true; [valid, product id 0] gives false.
        /// </summary>
        public bool DoBodyTransactionValidation()
        {
            bool breturn = false;
            if(_bodyDataSource.Count > 0)
            {
                int rno = 0;
                foreach(var item in _bodyDataSource)
                {
                    rno++;
                    if(rno <= _bodyDataSource.Count && item.Product!=null)
                    {
                        if (item.Product.BaseData.Id > 0 && item.NewUnitRate > 0)
                        {
                            breturn = true;
                        }
                        else
                        {
                            return false;
                        }
                    }                    
                }
            }
            return breturn;
        }

    }
}
