/*
 * Works out how much quantity in the transaction body rows is still available for one scheme
 * entry, given as an XElement, and checks whether a single row belongs to that entry. Both
 * availability methods read ProductId, IsBarcodeWise and EANCode from the element. They pick the
 * FCols 78, 105 or 106 column by scheme property type (ONOF, BUPRO or BGPRO), filter the rows and
 * sum FCols 85 minus GivenFreeQty. IsProductExistInList and the product-wise BUPRO/BGPRO branches
 * read the element's grandchild items and treat a first item with ProductId "1" differently.
 * ValidBarcodeOrProduct applies the same column choice to one row.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using FI_DataLib;
using CalroVio;
using GarbeVik.Reports;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {      
        /// <summary>
        /// This is used for get the available qty for barcode wise and product wise for Discount scheme based on product type
        /// </summary>
        public decimal GetAvailbleQtyForDiscSchemeOnProType(ObservableCollection<FTransDynamicData> _bodyDataSource, FTransDynamicData data, XElement xele, out string barcode, out bool isBarcodeWise,int schemeProType)
        {
            // Starts at zero and stays zero when schemeProType matches none of the three types, or
            // when a product-wise BUPRO or BGPRO element has no grandchild elements.
            decimal avlQty = 0;
            barcode = string.Empty;
            isBarcodeWise = false;
            long productId = 0;
            // The element must carry a numeric ProductId attribute: if it is missing, reading
            // Value throws NullReferenceException, and a non-numeric value makes Convert.ToInt64
            // throw FormatException.
            productId = Convert.ToInt64(xele.Attribute("ProductId").Value);
            // Only the exact string "1" selects barcode-wise matching; any other value or a
            // missing attribute falls through to product-wise matching.
            if (xele.Attribute("IsBarcodeWise") != null && xele.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = string.Empty;
                if (xele.Attribute("EANCode") != null)
                {
                    eanCode = xele.Attribute("EANCode").Value;
                }
                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ONOF))
                {
                    // Rows must match both the product id in FCols 78 and the EAN code in FCols
                    // 116, compared case-insensitively through ToLower. Each matching row adds
                    // FCols 85 minus GivenFreeQty. For example, rows with 10 and 4 in FCols 85 and
                    // 2 and 0 given free give 12, and no matching rows give 0.
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BUPRO))
                {
                    // Same filter and sum as the ONOF branch, with the product id read from FCols
                    // 105 instead of FCols 78.
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BGPRO))
                {
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                // These out values are set after the quantity branch, so they report barcode-wise
                // with the element's EAN code even when schemeProType matched no branch and the
                // quantity is 0.
                isBarcodeWise = true;
                barcode = eanCode;
            }
            else
            {
                if(schemeProType== Convert.ToInt32(SchemeOffersPropertyTypes.ONOF))
                {
                    // Product-wise ONOF matching ignores the EAN code and the element's grandchild
                    // items.
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BUPRO))
                {
                    // The grandchild elements form the entry's item list, and the first item's
                    // ProductId decides how narrowly rows are matched. An empty list leaves avlQty
                    // at 0.
                    var itemNames = xele.Elements().Elements().ToList();
                    if (itemNames != null && itemNames.Count > 0)
                    {
                        // The first item must have a ProductId attribute, or reading Value throws.
                        var firstproId = itemNames[0].Attribute("ProductId").Value;
                        // When the first listed ProductId is "1", every row whose FCols 105 id
                        // equals the scheme product counts, whatever its FCols 78 value.
                        if (!string.IsNullOrEmpty(firstproId) && firstproId=="1")
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            // Otherwise a row also needs the same FCols 78 id as the passed-in
                            // data row, so the sum covers only that row's FCols 78 product under
                            // this scheme product.
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId) && x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(data.GetCMDTValue(((FCols)78).ToString()).Id)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                    }
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BGPRO))
                {                    
                    // Mirrors the BUPRO branch, using FCols 106 in place of FCols 105 for the
                    // scheme product id.
                    var itemNames = xele.Elements().Elements().ToList();
                    if (itemNames != null && itemNames.Count > 0)
                    {
                        var firstproId = itemNames[0].Attribute("ProductId").Value;
                        if (!string.IsNullOrEmpty(firstproId) && firstproId == "1")
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId) && x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(data.GetCMDTValue(((FCols)78).ToString()).Id)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                    }                   
                }
            }          
            // The result can be negative when GivenFreeQty on the matching rows exceeds their
            // FCols 85 values.
            return avlQty;
        }

        /// <summary>
        /// Classifies productId against the element's grandchild item list. It returns 1 when the
        /// first item has ProductId "1", 2 when some item carries this productId, and 0 otherwise,
        /// including when the list is empty.
        /// </summary>
        public int IsProductExistInList(XElement xele, long productId)
        {            
            var itemNames = xele.Elements().Elements().ToList();
            if (itemNames != null && itemNames.Count > 0)
            {
                // Only the first item is checked for "1", and its ProductId attribute must exist;
                // later items without the attribute are skipped by the filter below.
                var firstproId = itemNames[0].Attribute("ProductId").Value;
                if (!string.IsNullOrEmpty(firstproId) && firstproId == "1")
                {
                    return 1;
                }
                else
                {
                    // Items whose ProductId parses to 1 are excluded, so a "1" after the first
                    // item never yields 2. For example, items 5 and 7 give 2 for productId 7 and 0
                    // for productId 9. A non-numeric ProductId throws FormatException.
                    var filterList = itemNames.Where(x => x.Attribute("ProductId") != null && Convert.ToInt64(x.Attribute("ProductId").Value).Equals(productId) && Convert.ToInt64(x.Attribute("ProductId").Value) != 1).ToList();
                    if (filterList != null && filterList.Count > 0)
                    {
                        return 2;
                    }
                }
            }
            // Reached for an empty item list or when no item matches productId.
            return 0;
        }

        /// <summary>
        /// Decides whether one body row belongs to the scheme entry, using the same column choice
        /// as the availability methods: FCols 78 for ONOF, 105 for BUPRO and 106 for BGPRO. When
        /// barcode-wise, the row's FCols 117 text must also equal barcode ignoring case; otherwise
        /// the id alone decides.
        /// </summary>
        public bool ValidBarcodeOrProduct(bool isBarcodeWise, XElement xele, FTransDynamicData item,string barcode, int schemeProType)
        {
            // Unlike the availability methods, the grandchild item list and the ProductId "1" case
            // play no part in this check.
            if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ONOF))
            {
                /*In case of condition check below, if checking with scheme product id, eans scanned item will not match */
                if (isBarcodeWise ? item.GetCMDTValue(((FCols)78).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && item.GetStringTValue(((FCols)117).ToString()).ToLower().Equals(barcode.ToLower()) : item.GetCMDTValue(((FCols)78).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                {
                    return true;
                }
                return false;
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BUPRO))
            {
                if (isBarcodeWise ? item.GetCMDTValue(((FCols)105).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && item.GetStringTValue(((FCols)117).ToString()).ToLower().Equals(barcode.ToLower()) : item.GetCMDTValue(((FCols)105).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                {
                    return true;
                }
                return false;
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BGPRO))
            {
                if (isBarcodeWise ? item.GetCMDTValue(((FCols)106).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && item.GetStringTValue(((FCols)117).ToString()).ToLower().Equals(barcode.ToLower()) : item.GetCMDTValue(((FCols)106).ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                {
                    return true;
                }
                return false;
            }
            // Reached only when schemeProType is none of the three handled types.
            return false;            
        }

        /// <summary>
        /// This is used for get the available qty for barcode wise and product wise for Least MRP scheme based on product type
        /// </summary>
        public decimal GetAvailbleQtyForLeastMRPDiscSchemes(ObservableCollection<FTransDynamicData> _bodyDataSource, FTransDynamicData data, XElement xele, out string barcode, out bool isBarcodeWise, int schemeProType)
        {
            // Computes the same result as GetAvailbleQtyForDiscSchemeOnProType, branch for branch,
            // for Least MRP schemes, so the two stay in step only if both are edited together.
            decimal avlQty = 0;
            barcode = string.Empty;
            isBarcodeWise = false;
            long productId = 0;
            productId = Convert.ToInt64(xele.Attribute("ProductId").Value);
            if (xele.Attribute("IsBarcodeWise") != null && xele.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = string.Empty;
                if (xele.Attribute("EANCode") != null)
                {
                    eanCode = xele.Attribute("EANCode").Value;
                }
                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ONOF))
                {
                    // Barcode-wise rows must match the FCols 78 product id and the FCols 116 EAN
                    // code ignoring case, each adding FCols 85 minus GivenFreeQty.
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BUPRO))
                {
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BGPRO))
                {
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId) && x.GetStringTValue(((FCols)116).ToString()).ToLower().Equals(eanCode.ToLower())).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                isBarcodeWise = true;
                barcode = eanCode;
            }
            else
            {               
                // The product-wise branches follow the same FCols 78, 105 and 106 rules. A first
                // grandchild with ProductId "1" widens BUPRO and BGPRO matching to every row of
                // the scheme product.
                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ONOF))
                {
                    avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BUPRO))
                {
                    var itemNames = xele.Elements().Elements().ToList();
                    if (itemNames != null && itemNames.Count > 0)
                    {
                        var firstproId = itemNames[0].Attribute("ProductId").Value;
                        if (!string.IsNullOrEmpty(firstproId) && firstproId == "1")
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            // Without the "1" first item, rows must also share the data row's
                            // FCols 78 id.
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)105).ToString()).Id.Equals(productId) && x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(data.GetCMDTValue(((FCols)78).ToString()).Id)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                    }
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.BGPRO))
                {
                    var itemNames = xele.Elements().Elements().ToList();
                    if (itemNames != null && itemNames.Count > 0)
                    {
                        var firstproId = itemNames[0].Attribute("ProductId").Value;
                        if (!string.IsNullOrEmpty(firstproId) && firstproId == "1")
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            avlQty = _bodyDataSource.Where(x => x.GetCMDTValue(((FCols)106).ToString()).Id.Equals(productId) && x.GetCMDTValue(((FCols)78).ToString()).Id.Equals(data.GetCMDTValue(((FCols)78).ToString()).Id)).Sum(x => x.GetDecimalTValue(((FCols)85).ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                    }
                }
            }
            // As in the discount-scheme version, 0 is returned for an unmatched property type or
            // an empty item list.
            return avlQty;
        }
    }
}
