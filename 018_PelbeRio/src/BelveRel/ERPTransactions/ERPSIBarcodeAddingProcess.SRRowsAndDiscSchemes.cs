/*
 * Turns the rows of a fetched DataTable into grid body items and applies XML-defined quantity
 * discount schemes to the grid's rows. BodyFillingProcessByBarcodeForSR builds one
 * FTransDynamicData per table row, runs the calculation helper on it, copies customer details into
 * the shared header data, and adds it to the body through _dexHelp. ApplyDiscSchemes takes one
 * edited row, parses _sms.discSchemeData, and for each matching product-wise detail rewrites
 * Discount on every grid row of that product. Category and sub-category matches go to
 * ApplyDiscSchemesBasedOnProType. AssignAppliedSchemeVarForDiscScheme flags the rows a product,
 * category or sub-category scheme covers with IsDiscProductWiseApply.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;

using FI_SessionLib.Constants;

using System.Xml.Linq;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using BelveRel.ERPTransactions;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        /// <summary>
        /// Adds one body item per DataTable row. An empty or null table adds nothing. The _sms
        /// argument is not read here.
        /// </summary>
        public void BodyFillingProcessByBarcodeForSR(DataTable dt, BFD bfd, FTransFeaturesData configData, ERPSchemesTypes _sms)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    // Each item starts from the default dictionary of the body columns of bfd, so
                    // grid columns with no matching table column still carry default values.
                    FTransDynamicData item = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd))) { };
                    // These members are declared before the column copy so the values copied
                    // below, and the later lookups of ProductId and ProdMainId, have a typed slot
                    // to land in.
                    item.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.FString.ToString(), 0);
                    item.AddMemberToDict(FCols.Guid.ToString(), FDataTypes.FBool.ToString(), 0);
                    item.AddMemberToDict(FCols.ProdMainId.ToString(), FDataTypes.FString.ToString(), 0);
                    item.AddMemberToDict(FCols.AvailableQuantity.ToString(), FDataTypes.FDecimal.ToString(), 0);
                    for (int ctr = 0; ctr < dt.Columns.Count; ctr++)
                    {
                        DataColumn tblColumns = dt.Columns[ctr];
                        // When bfd.bodyColsList is empty no table value is copied, and the item
                        // keeps only its defaults.
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // Maps a database column to a grid column by TableColumnName. Only the
                            // first match is used, so duplicate mappings of one table column fill
                            // a single grid column.
                            var getColumnData = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(tblColumns.ColumnName)).ToArray();
                            if (getColumnData != null && getColumnData.Count() > 0)
                            {
                                // Mapped values are stored as strings under the grid column name.
                                // Unmapped columns keep their raw object value under the table's
                                // own column name.
                                var colvalue = dt.Rows[row][tblColumns].ToString();
                                item.AssignKeyValue(getColumnData[0].ColumnName, colvalue);
                            }
                            else
                            {
                                item.AssignKeyValue(tblColumns.ColumnName, dt.Rows[row][tblColumns]);
                            }
                        }
                    }
                    // The row's tax type comes from the account tax type in the header, not from
                    // the table.
                    item.AssignKeyValue(FCols.TaxType.ToString(), configData._headerData.GetCMDTValue(FCols.AccountTaxType.ToString()));
                    // WithProducts holds a single entry built from this item's own ProductId and
                    // PCode.
                    List<CommonMstData> withList = new List<CommonMstData>() { };
                    CommonMstData withProduct = new CommonMstData();
                    withProduct.Id = item.GetLongTValue(FCols.ProductId.ToString());
                    withProduct.Name = item.GetStringTValue(FCols.PCode.ToString());
                    withList.Add(withProduct);
                    item.AddMemberToDict(FCols.WithProducts.ToString(), FDataTypes.FList.ToString(), withList);
                    // DBTransId and the customer fields below are always read from the first table
                    // row, so every item gets the same transaction id and the header is rewritten
                    // with the same values on each pass.
                    item.AddMemberToDict("DBTransId", FDataTypes.FLong.ToString(), dt.Rows[0]["TransId"]);

                    ERPCalculationHelper ech = new ERPCalculationHelper();
                    // Runs after the copy, the tax type and the product list are set, so the
                    // calculation sees the full row.
                    ech.ERPCalculations(item, configData._headerData, false, true, true, false, bfd);
                    if (dt.Rows[0][FCols.CmbCustomerId.ToString()] != null)
                    {
                        configData._headerData.AssignKeyValue(FCols.CmbCustomerId.ToString(), dt.Rows[0][FCols.CmbCustomerId.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustName.ToString(), dt.Rows[0][ERPTransCols.CustName.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustMobileNo.ToString(), dt.Rows[0][ERPTransCols.CustMobileNo.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustEmail.ToString(), dt.Rows[0][ERPTransCols.CustEmail.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustAddress1.ToString(), dt.Rows[0][ERPTransCols.CustAddress1.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustAddress2.ToString(), dt.Rows[0][ERPTransCols.CustAddress2.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustAddress3.ToString(), dt.Rows[0][ERPTransCols.CustAddress3.ToString()]);
                        configData._headerData.AssignKeyValue(ERPTransCols.CustGSTN.ToString(), dt.Rows[0][ERPTransCols.CustGSTN.ToString()]);
                    }
                    // Items whose ProdMainId equals ThanBarcodeProduct need a quantity entered in
                    // ERPThanBarcodePopup before they are added.
                    if (item.GetLongTValue(FCols.ProdMainId.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        using (ERPThanBarcodePopup dr = new ERPThanBarcodePopup(item, 0, 0))
                        {
                            // Only when OK is clicked does the popup's header quantity replace the
                            // item's Quantity and the item get added. Otherwise the row is
                            // dropped.
                            if (dr.cwin.OKClicked == true)
                            {
                                item.AssignKeyValue(FCols.Quantity.ToString(), dr._configData._headerData.GetDecimalTValue(FCols.Quantity.ToString()));
                                _dexHelp.AddItemsToSource(bfd, item);
                            }
                        }
                    }
                    else
                    {
                        // Every other item goes straight into the body source with the values
                        // copied from the table.
                        _dexHelp.AddItemsToSource(bfd, item);
                    }

                }
            }
        }

        /// <summary>
        /// Recomputes scheme discounts on the grid rows linked to rowData. Nothing happens unless
        /// product-wise schemes are enabled for the login, rowData is not null, its quantity is
        /// above zero, scheme XML is present and a product is selected.
        /// </summary>
        public void ApplyDiscSchemes(FTransDynamicData rowData, ERPSchemesTypes _sms, FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableProductWiseSchemes && rowData != null)
            {
                if (rowData.GetDecimalTValue(FCols.Quantity.ToString()) > 0)
                {
                    // Any exception raised while parsing the XML, converting attributes or
                    // dividing is swallowed, and the rows keep whatever discounts were already
                    // assigned up to that point.
                    try
                    {
                        if (!string.IsNullOrEmpty(_sms.discSchemeData))
                        {
                            if (rowData.GetCMDTValue(FCols.CmbProductsId.ToString()).Id > 0)
                            {
                                // Discounts are written to the rows of the TxtItemQty tab's body
                                // source, not only to rowData, so every grid row of the same
                                // product is updated together.
                                var transBfd = new LandevelDesignerHelper().GetBFD(FTabs.TxtItemQty.ToString(), configData);
                                var _bodyDataSource = _dexHelp.GetBodyDataSource(transBfd);
                                XElement xDetails = XElement.Parse(_sms.discSchemeData);
                                List<XElement> _disPercentages = new List<XElement>();
                                // Each element of this list is one scheme. Its child elements are
                                // the scheme details.
                                _disPercentages = GetFinalList(xDetails);
                                if (_disPercentages != null && _disPercentages.Count > 0)
                                {
                                    foreach (XElement xel in _disPercentages)
                                    {
                                        // SelectAll="1" makes the scheme apply without a branch
                                        // check. Otherwise the header's BranchId is validated per
                                        // detail.
                                        int selectall = 0;
                                        bool barcodeSchemesProType = false;
                                        if (xel.Attribute("SelectAll") != null)
                                        {
                                            selectall = Convert.ToInt32(xel.Attribute("SelectAll").Value);
                                        }
                                        if (selectall == 1)
                                        {
                                            barcodeSchemesProType = true;
                                        }
                                        int productSchItemsCount = 0;
                                        // Once a detail passes the branch check,
                                        // barcodeSchemesProType stays true for the later details
                                        // of the same scheme.
                                        foreach (XElement xdet in xel.Elements())
                                        {
                                            if (!barcodeSchemesProType)
                                            {
                                                // Called only while no earlier detail of this scheme
                                                // has passed, so later details may pass on this
                                                // result without their own check.
                                                barcodeSchemesProType = BranchValidationForSchemesAndOffers(xel, xdet, configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                                            }
                                            // A detail is considered only when it has ProductId,
                                            // Qty and DiscPercentage attributes. ProductId is
                                            // compared with the product id, the category id or the
                                            // sub-category id depending on the branch taken below.
                                            if (barcodeSchemesProType && xdet.Attribute("ProductId") != null && xdet.Attribute("Qty") != null && xdet.Attribute("DiscPercentage") != null)
                                            {
                                                // A product-wise match needs the same product id and
                                                // a passing barcode check. If the scheme has a
                                                // SchemeProType, it must also be ProductWise, so a
                                                // category scheme whose id happens to equal a
                                                // product id falls through to the checks below.
                                                bool productWiseScheme = rowData.GetCMDTValue(FCols.CmbProductsId.ToString()).Id.Equals(Convert.ToInt64(xdet.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(xdet, rowData, FCols.PCode.ToString());
                                                if (productWiseScheme && xel.Attribute("SchemeProType") != null)
                                                {
                                                    var schPrType = Convert.ToInt32(xel.Attribute("SchemeProType").Value);
                                                    productWiseScheme = schPrType.Equals(Convert.ToInt32(SchemeOffersPropertyTypes.ProductWise));
                                                }
                                                if (productWiseScheme)
                                                {
                                                    // Counts matched details within the current scheme.
                                                    // Later branches use a count of one or less to reset
                                                    // a discount to zero.
                                                    productSchItemsCount++;
                                                    bool checkItemIsBarcodeWise = false;
                                                    string qtyType = string.Empty;
                                                    // Returns the quantity summed over the body rows the
                                                    // detail covers. It also reports whether the detail
                                                    // is barcode-wise and, if so, the PCode to match in
                                                    // qtyType.
                                                    decimal totalAvblQty = GetAvailbleQtyForQtyBaseScheme(_bodyDataSource, xdet, out qtyType, out checkItemIsBarcodeWise, FCols.CmbProductsId.ToString(), FCols.PCode.ToString(), FCols.Quantity.ToString());
                                                    decimal qtyinRow = rowData.GetDecimalTValue(FCols.Quantity.ToString());
                                                    // Qty is the scheme's threshold quantity.
                                                    // DiscPercentage gives a percentage discount, and
                                                    // Discount gives a flat amount per unit used when
                                                    // the percentage is zero.
                                                    decimal schQty = Convert.ToDecimal(xdet.Attribute("Qty").Value);
                                                    decimal discountPercentage = 0;
                                                    decimal discount = 0;
                                                    if (xdet.Attribute("DiscPercentage") != null)
                                                    {
                                                        // An attribute that fails to parse leaves the value
                                                        // at zero.
                                                        decimal.TryParse(xdet.Attribute("DiscPercentage").Value, out discountPercentage);
                                                    }
                                                    if (xdet.Attribute("Discount") != null)
                                                    {
                                                        decimal.TryParse(xdet.Attribute("Discount").Value, out discount);
                                                    }
                                                    int checkQtyWiseAvlb = 0;
                                                    int nReceivingQty = 0;
                                                    // Below the threshold both counters stay zero. Every
                                                    // row with less than the total quantity then goes
                                                    // negative on subtraction and gets a zero discount.
                                                    if (totalAvblQty >= schQty)
                                                    {
                                                        // Takes the whole number of times the threshold fits
                                                        // by cutting the quotient's text at the decimal
                                                        // point. For example, a total of 7 with a Qty of 3
                                                        // gives 2.33… and so 2.
                                                        var checkQtyWiseAvailbles = (totalAvblQty / schQty).ToString().Split('.');
                                                        if (checkQtyWiseAvailbles != null)
                                                        {
                                                            int.TryParse(checkQtyWiseAvailbles[0], out checkQtyWiseAvlb);
                                                        }
                                                        // nReceivingQty starts at the total and is consumed
                                                        // row by row below. Convert.ToInt32 rounds a
                                                        // fractional total to the nearest integer.
                                                        nReceivingQty = Convert.ToInt32(totalAvblQty);
                                                    }
                                                    foreach (var item in _bodyDataSource)
                                                    {
                                                        // For a barcode-wise detail a row must match both
                                                        // the product id and the PCode, compared
                                                        // case-insensitively. Otherwise the product id alone
                                                        // decides.
                                                        if ((checkItemIsBarcodeWise ? item.GetCMDTValue(FCols.CmbProductsId.ToString()).Id.Equals(Convert.ToInt64(xdet.Attribute("ProductId").Value)) && item.GetStringTValue(FCols.PCode.ToString()).ToLower().Equals(qtyType.ToLower()) : item.GetCMDTValue(FCols.CmbProductsId.ToString()).Id.Equals(Convert.ToInt64(xdet.Attribute("ProductId").Value))))
                                                        {
                                                            // Flags this row and every row of the same product
                                                            // (and PCode when barcode-wise) as covered by a
                                                            // product-wise scheme.
                                                            AssignAppliedSchemeVarForDiscScheme(Convert.ToInt32(SchemeOffersPropertyTypes.ProductWise), item, checkItemIsBarcodeWise, _bodyDataSource);
                                                            if (discountPercentage > 0)
                                                            {

                                                                // A row holding less than the total quantity draws
                                                                // its own quantity from nReceivingQty. For example,
                                                                // a total of 5 with Qty 3, rows of 2 and 3, price
                                                                // 100 and 10%: 5-2=3 gives the first row 20.00, and
                                                                // 3-3=0 gives the second 30.00.
                                                                if (item.GetDecimalTValue(FCols.Quantity.ToString()) < totalAvblQty)
                                                                {
                                                                    nReceivingQty -= Convert.ToInt32(item.GetDecimalTValue(FCols.Quantity.ToString()));
                                                                    if (nReceivingQty >= 0)
                                                                    {
                                                                        // The percentage applies to the row's own quantity
                                                                        // times price and is rounded to two decimals.
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), Math.Round((item.GetDecimalTValue(FCols.Quantity.ToString()) * item.GetDecimalTValue(FCols.Price.ToString()) * discountPercentage) / 100, 2));
                                                                    }
                                                                    else
                                                                    {
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), 0.0m);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // A row holding the whole total gets the discount on
                                                                    // the total quantity when the threshold was reached
                                                                    // at least once.
                                                                    if (checkQtyWiseAvlb > 0)
                                                                    {
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), Math.Round((totalAvblQty * item.GetDecimalTValue(FCols.Price.ToString()) * discountPercentage) / 100, 2));
                                                                    }
                                                                    else if (productSchItemsCount <= 1)
                                                                    {
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), 0.0m);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The flat-amount path follows the same consumption
                                                                // rule, but it multiplies quantity by the per-unit
                                                                // Discount instead of applying a percentage.
                                                                if (item.GetDecimalTValue(FCols.Quantity.ToString()) < totalAvblQty)
                                                                {
                                                                    nReceivingQty -= Convert.ToInt32(item.GetDecimalTValue(FCols.Quantity.ToString()));
                                                                    if (nReceivingQty >= 0)
                                                                    {
                                                                        // When the edited row's quantity is not a multiple
                                                                        // of the threshold and an earlier detail also
                                                                        // matched, the row's existing discount per unit is
                                                                        // kept and added on top.
                                                                        if ((qtyinRow % schQty) != 0 && productSchItemsCount > 1)
                                                                        {
                                                                            decimal discAmt = item.GetDecimalTValue(FCols.Discount.ToString()) / qtyinRow;
                                                                            if (discAmt > 0)
                                                                            {
                                                                                // qtyinRow is shared across the loop, so this
                                                                                // decrement changes the divisor and the remainder
                                                                                // test for the next matching row.
                                                                                qtyinRow = qtyinRow - 1;
                                                                            }

                                                                            item.AssignKeyValue(FCols.Discount.ToString(), discAmt + (item.GetDecimalTValue(FCols.Quantity.ToString()) * discount));
                                                                        }
                                                                        else
                                                                        {
                                                                            item.AssignKeyValue(FCols.Discount.ToString(), item.GetDecimalTValue(FCols.Quantity.ToString()) * discount);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), 0.0m);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // A row holding the whole total gets the flat amount
                                                                    // for the total quantity once the threshold is
                                                                    // reached, with the same carry-over rule as above.
                                                                    if (checkQtyWiseAvlb > 0)
                                                                    {
                                                                        if ((qtyinRow % schQty) != 0 && productSchItemsCount > 1)
                                                                        {
                                                                            decimal discAmt = item.GetDecimalTValue(FCols.Discount.ToString()) / qtyinRow;
                                                                            if (discAmt > 0)
                                                                            {
                                                                                qtyinRow = qtyinRow - 1;
                                                                            }

                                                                            item.AssignKeyValue(FCols.Discount.ToString(), discAmt + (totalAvblQty * discount));
                                                                        }
                                                                        else
                                                                        {
                                                                            item.AssignKeyValue(FCols.Discount.ToString(), totalAvblQty * discount);
                                                                        }
                                                                    }
                                                                    else if (productSchItemsCount <= 1)
                                                                    {
                                                                        item.AssignKeyValue(FCols.Discount.ToString(), 0.0m);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // A product-wise match skips the category and
                                                    // sub-category checks for this detail.
                                                    continue;
                                                }
                                                // Here the detail's ProductId is compared with the
                                                // row's CmbBrand1 id, and it applies only when the
                                                // scheme type is CategoryBased.
                                                if (rowData.GetCMDTValue(FCols.CmbBrand1.ToString()).Id.Equals(Convert.ToInt64(xdet.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(xdet, rowData, FCols.PCode.ToString()) && xel.Attribute("SchemeProType") != null)
                                                {
                                                    var schPrType = Convert.ToInt32(xel.Attribute("SchemeProType").Value);
                                                    if (schPrType.Equals(Convert.ToInt32(SchemeOffersPropertyTypes.CategoryBased)))
                                                    {
                                                        productSchItemsCount++;
                                                        // Rows of this category are recalculated by
                                                        // ApplyDiscSchemesBasedOnProType, which receives the
                                                        // running match count.
                                                        ApplyDiscSchemesBasedOnProType(rowData, xdet, productSchItemsCount, Convert.ToInt32(SchemeOffersPropertyTypes.CategoryBased), _bodyDataSource);
                                                        continue;
                                                    }
                                                }
                                                // The same check against CmbBrand2 for
                                                // SubCategoryBased schemes. This is the last branch,
                                                // so no continue is needed.
                                                if (rowData.GetCMDTValue(FCols.CmbBrand2.ToString()).Id.Equals(Convert.ToInt64(xdet.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(xdet, rowData, FCols.PCode.ToString()) && xel.Attribute("SchemeProType") != null)
                                                {
                                                    var schPrType = Convert.ToInt32(xel.Attribute("SchemeProType").Value);
                                                    if (schPrType.Equals(Convert.ToInt32(SchemeOffersPropertyTypes.SubCategoryBased)))
                                                    {
                                                        productSchItemsCount++;
                                                        ApplyDiscSchemesBasedOnProType(rowData, xdet, productSchItemsCount, Convert.ToInt32(SchemeOffersPropertyTypes.SubCategoryBased), _bodyDataSource);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Marks item, and every body row sharing its product, category or sub-category according
        /// to schemeProType, with IsDiscProductWiseApply = true.
        /// </summary>
        private void AssignAppliedSchemeVarForDiscScheme(int schemeProType, FTransDynamicData item, bool isBarcodeWise, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            // Makes sure the flag member exists on item before it is set. For any other
            // schemeProType the flag is only declared and no row is changed.
            item.AddMemberToDict("IsDiscProductWiseApply", FDataTypes.FBool.ToString(), false);
            if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ProductWise))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // A barcode-wise scheme limits the marking to rows with the same product id and
                // the same PCode, compared case-insensitively.
                if (isBarcodeWise)
                {
                    // The Select lambda carries the assignment, and ToList forces LINQ's deferred
                    // query to run. Without it no row would be flagged.
                    _bodyDataSource.Where(x => x.GetCMDTValue(FCols.CmbProductsId.ToString()).Id.Equals(item.GetCMDTValue(FCols.CmbProductsId.ToString()).Id) && x.GetStringTValue(FCols.PCode.ToString()).ToLower().Equals(item.GetStringTValue(FCols.PCode.ToString()).ToLower())).Select(x => { x.AssignKeyValue("IsDiscProductWiseApply", true); return x; }).ToList();
                }
                else
                {
                    _bodyDataSource.Where(x => x.GetCMDTValue(FCols.CmbProductsId.ToString()).Id.Equals(item.GetCMDTValue(FCols.CmbProductsId.ToString()).Id)).Select(x => { x.AssignKeyValue("IsDiscProductWiseApply", true); return x; }).ToList();
                }
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.CategoryBased))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // For category schemes every row with the same CmbBrand1 id is flagged, whatever
                // its product.
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.CmbBrand1.ToString()).Id.Equals(item.GetCMDTValue(FCols.CmbBrand1.ToString()).Id)).Select(x => { x.AssignKeyValue("IsDiscProductWiseApply", true); return x; }).ToList();
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.SubCategoryBased))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // For sub-category schemes every row with the same CmbBrand2 id is flagged.
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.CmbBrand2.ToString()).Id.Equals(item.GetCMDTValue(FCols.CmbBrand2.ToString()).Id)).Select(x => { x.AssignKeyValue("IsDiscProductWiseApply", true); return x; }).ToList();
            }
        }
    }
}
