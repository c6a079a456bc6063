/*
 * Applies quantity-based discount schemes to invoice rows. Schemes arrive as XML whose child
 * elements name a product, category or brand id, a threshold Qty, and either a percentage or a
 * flat Discount, and matching rows get a discount amount, sometimes also a percentage, written
 * into their dynamic data. ApplyQtyBaseDiscSchemes is the public entry: it checks the option and
 * the triggering row, loads the grid rows, walks each scheme element, handles product matches
 * inline and hands category and brand matches to a per-type routine.
 * ApplyDiscSchemesBasedOnProType does a similar allocation over a given row collection for
 * product, category or brand schemes. Both measure an available quantity, charge smaller rows
 * against a running budget, and give rows at least that large a discount based on the available
 * quantity or its full multiples, while AssignAppliedSchemeVarForQtyInBaseDiscScheme sets boolean
 * flags on a row and its related rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        /// <summary>
        /// Spreads one scheme element's discount over rows of _bodyDataSource that match it by
        /// product, category or brand, chosen by schemeProType. Nothing changes unless the
        /// available quantity measured for the scheme is positive. Rows passing
        /// ValidBarcodeOrProduct are flagged, then get DDISCPERC and DDISCPRI when DiscPercentage
        /// is positive, or a flat per-unit amount from Discount otherwise. schemeNo decides whether
        /// rows that do not qualify are reset to zero, which happens only when it is 1 or less.
        /// </summary>
        private void ApplyDiscSchemesBasedOnProType(FTransDynamicData data, XElement xele, int schemeNo, int schemeProType, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            bool isBarcodeWise = false;
            string schemeProFormValue = string.Empty;
            // The helper fills schemeProFormValue and isBarcodeWise through out parameters; both
            // are handed to ValidBarcodeOrProduct in the loop below.
            decimal availableQty = GetAvailbleQtyForDiscSchemeOnProType(_bodyDataSource, data, xele, out schemeProFormValue, out isBarcodeWise, schemeProType);
            if (availableQty > 0)
            {
                // itemQty is the triggering row's quantity, not each matched row's; the
                // flat-discount branches decrement it, so its value carries across loop
                // iterations.
                decimal itemQty = data.GetDecimalTValue(FCols.SQUANTITY.ToString());
                // Qty is the scheme's threshold quantity; it must be present and nonzero, as it is
                // a divisor in the multiple count and in the modulo checks below.
                decimal xQty = Convert.ToDecimal(xele.Attribute("Qty").Value);
                decimal discPer = 0;
                decimal discPri = 0;
                // A missing or unparsable DiscPercentage or Discount leaves the value at 0; a zero
                // percentage sends every row down the flat-discount branch.
                if (xele.Attribute("DiscPercentage") != null)
                {
                    decimal.TryParse(xele.Attribute("DiscPercentage").Value, out discPer);
                }
                if (xele.Attribute("Discount") != null)
                {
                    decimal.TryParse(xele.Attribute("Discount").Value, out discPri);
                }
                int maxMutCount = 0;
                int result = 0;
                // Below the threshold both counters stay 0: no multiple is earned and the budget
                // starts empty, so rows smaller than availableQty fail the budget check unless
                // their own quantity is 0.
                if (availableQty >= xQty)
                {
                    // The integer part of the quotient is taken by splitting its text on '.'; for
                    // example availableQty 7 and xQty 3 give a quotient starting 2.33, so
                    // maxMutCount is 2.
                    string[] arr = (availableQty / xQty).ToString().Split('.');
                    if (arr != null)
                    {
                        int.TryParse(arr[0], out maxMutCount);
                    }
                    // result is the row budget, starting at the whole available quantity;
                    // Convert.ToInt32 rounds a fractional quantity to the nearest integer, ties to
                    // even.
                    result = Convert.ToInt32(availableQty);
                }
                // Find all that item from multiple rows
                List<FTransDynamicData> list = new List<FTransDynamicData>();
                // The returned code picks the category or brand filter: 1 takes every row of that
                // category or brand, 2 also requires the row's product to equal the triggering
                // row's product; any other value leaves list empty, so nothing is applied.
                int isSchemeForMultiProducts = IsProductExistInList(xele, data.GetCMDTValue(FCols.SPRODUCT.ToString()).Id);
                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.Product))
                {
                    // For product schemes ProductId holds a product id; for category and brand
                    // schemes the same attribute holds the category or brand id.
                    list = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ProductCategory))
                {
                    if (isSchemeForMultiProducts == 1)
                    {
                        list = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                    }
                    else if (isSchemeForMultiProducts == 2)
                    {
                        list = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(data.GetCMDTValue(FCols.SPRODUCT.ToString()).Id)).ToList();
                    }
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.Brand))
                {
                    if (isSchemeForMultiProducts == 1)
                    {
                        list = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.NRSPRODBRAND.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                    }
                    else if (isSchemeForMultiProducts == 2)
                    {
                        list = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.NRSPRODBRAND.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(data.GetCMDTValue(FCols.SPRODUCT.ToString()).Id)).ToList();
                    }

                }
                // Assigning Disc% and DiscPrice
                foreach (FTransDynamicData item in list)
                {
                    // Rows failing the barcode or product check are skipped entirely and keep
                    // their discount fields.
                    if (ValidBarcodeOrProduct(isBarcodeWise, xele, item, schemeProFormValue, schemeProType))
                    {
                        // Flags are set for every row that passes validation, even when no
                        // discount ends up assigned to it.
                        AssignAppliedSchemeVarForDiscScheme(schemeProType, item, isBarcodeWise, _bodyDataSource);
                        if (discPer > 0)
                        {
                            // A row smaller than the whole available quantity is charged against
                            // the budget and gets the discount only while the budget stays
                            // non-negative. Example: budget 7, rows of 3 and 5 units: the first
                            // leaves 4 and is discounted, the second drives it to -1 and keeps the
                            // values it had.
                            if (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) < availableQty)
                            {
                                result = result - Convert.ToInt32(item.GetDecimalTValue(FCols.SQUANTITY.ToString()));

                                if (result >= 0)
                                {
                                    item.AssignKeyValue(FCols.DDISCPERC.ToString(), discPer);
                                    // The amount is quantity times rate times percentage over 100,
                                    // rounded to 2 places; 2 units at rate 50 with 10 percent give
                                    // 10.00.
                                    item.AssignKeyValue(FCols.DDISCPRI.ToString(), Math.Round((item.GetDecimalTValue(FCols.SQUANTITY.ToString()) * item.GetDecimalTValue(FCols.NRATE.ToString()) * discPer) / 100, 2));
                                }
                            }
                            else
                            {
                                // A row at least as large as the available quantity is discounted
                                // on availableQty rather than its own quantity, and only when a
                                // full threshold multiple was reached; availableQty 6, rate 50 and
                                // 10 percent give 30.00.
                                if (maxMutCount > 0)
                                {
                                    item.AssignKeyValue(FCols.DDISCPERC.ToString(), discPer);
                                    item.AssignKeyValue(FCols.DDISCPRI.ToString(), Math.Round((availableQty * item.GetDecimalTValue(FCols.NRATE.ToString()) * discPer) / 100, 2));
                                }
                                else if (schemeNo <= 1)
                                {
                                    // Only a schemeNo of 1 or less clears both fields; with a
                                    // higher scheme number the row's existing discount stays as it
                                    // is.
                                    item.AssignKeyValue(FCols.DDISCPERC.ToString(), 0.0M);
                                    item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                }
                            }
                        }
                        else
                        {
                            // Flat-discount path: Discount is an amount per unit, multiplied by
                            // the row's quantity or by availableQty.
                            if (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) < availableQty)
                            {
                                result = result - Convert.ToInt32(item.GetDecimalTValue(FCols.SQUANTITY.ToString()));
                                if (result >= 0)
                                {
                                    // When the triggering quantity is not a whole multiple of Qty
                                    // and schemeNo is above 1, the row's existing DDISCPRI divided
                                    // by itemQty is added to the new flat amount. Example: itemQty
                                    // 7, Qty 3, existing DDISCPRI 14, row quantity 4, Discount 5:
                                    // 7 % 3 is 1, qty is 2, itemQty drops to 6 and DDISCPRI
                                    // becomes 2 + 20 = 22.
                                    if ((itemQty % xQty) != 0 && schemeNo > 1)
                                    {
                                        decimal qty = item.GetDecimalTValue(FCols.DDISCPRI.ToString()) / itemQty;
                                        if (qty > decimal.Zero)
                                        {
                                            // Decrementing itemQty changes both the divisor and
                                            // the modulo test for the next matched row.
                                            itemQty = itemQty - decimal.One;
                                        }
                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (qty + (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) * discPri)));
                                    }
                                    else
                                    {
                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) * discPri));
                                    }
                                }
                                else
                                {
                                    // Rows beyond the budget get a flat amount of zero here,
                                    // unlike the percentage branch, which leaves them unchanged.
                                    item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                }
                            }
                            else
                            {
                                // Large rows get availableQty times Discount once a full multiple
                                // was reached, with the same carry-over of the existing amount for
                                // schemeNo above 1; availableQty 6 and Discount 5 give 30.
                                if (maxMutCount > 0)
                                {
                                    if ((itemQty % xQty) != 0 && schemeNo > 1)
                                    {
                                        decimal qty = item.GetDecimalTValue(FCols.DDISCPRI.ToString()) / itemQty;
                                        if (qty > decimal.Zero)
                                        {
                                            itemQty = itemQty - decimal.One;
                                        }
                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (qty + (availableQty * discPri)));
                                    }
                                    else
                                    {
                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (availableQty * discPri));
                                    }
                                }
                                else if (schemeNo <= 1)
                                {
                                    // As in the percentage path, only schemeNo 1 or less resets
                                    // the amount; DDISCPERC is never written in the flat path.
                                    item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for quantity-based discount schemes triggered by one row. It acts only when
        /// product-wise schemes are enabled, the row has a positive quantity and a product id above
        /// 0, and scheme XML is present. Rows are taken from the CrossSale tab's body data source
        /// rather than passed in, so any matching row in that grid can be updated, not only data.
        /// </summary>
        public void ApplyQtyBaseDiscSchemes(FTransDynamicData data, ERPSchemesTypes _sms, FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableProductWiseSchemes && data != null)
            {
                if (data.GetDecimalTValue(FCols.SQUANTITY.ToString()) > decimal.Zero)
                {
                    // Any exception inside, from bad XML, a missing attribute, a non-numeric value
                    // or a zero Qty, is swallowed; amounts already written to rows before the
                    // failure stay in place.
                    try
                    {
                        if (!string.IsNullOrEmpty(_sms.qtyBaseDiscSchemeData))
                        {
                            if (data.GetCMDTValue(FCols.SPRODUCT.ToString()).Id > 0)
                            {
                                // The rows used for available quantities and discount writes come
                                // from the CrossSale tab definition built from configData.
                                var bfd = new FusilDesignerHelper().GetBFD(FTabs.CrossSale.ToString(), configData);
                                var bodyCtrl = _dexHelp.GetBodyDataSource(bfd);
                                XElement xe = XElement.Parse(_sms.qtyBaseDiscSchemeData);
                                List<XElement> elements = new List<XElement>();
                                // GetFinalList turns the parsed root into the scheme elements to
                                // process; a null or empty result ends the run with no changes.
                                elements = GetFinalList(xe);
                                if (elements != null && elements.Count > 0)
                                {
                                    foreach (XElement element in elements)
                                    {
                                        int isSelectAll = 0;
                                        bool selectAll = false;

                                        // SelectAll equal to 1 marks the scheme as valid without
                                        // the branch check; a missing attribute counts as 0.
                                        if (element.Attribute("SelectAll") != null)
                                        {
                                            isSelectAll = Convert.ToInt32(element.Attribute("SelectAll").Value);
                                        }
                                        if (isSelectAll == 1)
                                        {
                                            selectAll = true;
                                        }

                                        // count numbers the matched children within this scheme
                                        // element; it restarts for each element, and
                                        // non-qualifying rows are reset to zero only while it is 1
                                        // or less.
                                        int count = 0;

                                        foreach (XElement ele in element.Elements())
                                        {

                                            // Branch validation uses the header's branch id; once
                                            // it returns true, selectAll stays true for the
                                            // remaining children of the same element, so they are
                                            // not checked again.
                                            if (!selectAll)
                                                selectAll = BranchValidationForSchemesAndOffers(element, ele, configData._headerData.GetCMDTValue(FCols.VBRANCH.ToString()).Id);
                                            // Children lacking ProductId, Qty or DiscPercentage
                                            // are skipped, so even flat-discount entries must
                                            // carry DiscPercentage.
                                            if (selectAll == true && ele.Attribute("ProductId") != null && ele.Attribute("Qty") != null && ele.Attribute("DiscPercentage") != null)
                                            {
                                                // Product match: the triggering row's product equals
                                                // ProductId, the barcode check passes, and the
                                                // element either has no SchemeProType or declares
                                                // Product, so a missing SchemeProType means a
                                                // product scheme.
                                                if (data.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(Convert.ToInt64(ele.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(ele, data, FCols.SPECIALPRODUCTBARCODE.ToString()) && (element.Attribute("SchemeProType") == null || Convert.ToInt32(element.Attribute("SchemeProType").Value).Equals(Convert.ToInt32(SchemeOffersPropertyTypes.Product))))
                                                {
                                                    count++;
                                                    bool _isBarcodeWise = false;
                                                    string _pro = string.Empty;
                                                    // The helper returns the grid quantity counted
                                                    // toward this entry; _isBarcodeWise tells whether
                                                    // the entry is tied to one barcode, and _pro holds
                                                    // that barcode for the row filter below.
                                                    decimal availableQty = GetAvailbleQtyForQtyBaseScheme(bodyCtrl, ele, out _pro, out _isBarcodeWise, FCols.SPRODUCT.ToString(), FCols.SPECIALPRODUCTBARCODE.ToString(), FCols.SQUANTITY.ToString());
                                                    decimal xQty = Convert.ToDecimal(ele.Attribute("Qty").Value);
                                                    decimal discPer = 0;
                                                    decimal discPri = 0;
                                                    if (ele.Attribute("DiscPercentage") != null)
                                                    {
                                                        decimal.TryParse(ele.Attribute("DiscPercentage").Value, out discPer);
                                                    }
                                                    if (ele.Attribute("Discount") != null)
                                                    {
                                                        decimal.TryParse(ele.Attribute("Discount").Value, out discPri);
                                                    }
                                                    int maxMutCount = 0;
                                                    // Unlike ApplyDiscSchemesBasedOnProType, the
                                                    // multiple count is taken even when availableQty is
                                                    // below xQty; the quotient then starts with 0, so
                                                    // maxMutCount is 0.
                                                    string[] arr = (availableQty / xQty).ToString().Split('.');
                                                    if (arr != null)
                                                    {
                                                        int.TryParse(arr[0], out maxMutCount);
                                                    }

                                                    int result = 0;
                                                    // result becomes the largest multiple of xQty not
                                                    // above the rounded available quantity, found by
                                                    // counting down; availableQty 7 and xQty 3 give 6,
                                                    // and with no multiple it stays 0.
                                                    for (int val = Convert.ToInt32(availableQty); val > 0; val--)
                                                    {
                                                        if ((val % xQty) == 0)
                                                        {
                                                            result = val;
                                                            break;
                                                        }
                                                    }
                                                    // Every grid row of the entry's product is updated,
                                                    // not only the triggering row; for barcode-wise
                                                    // entries the row's special barcode must also equal
                                                    // _pro, ignoring case.
                                                    foreach (var item in bodyCtrl)
                                                    {
                                                        if (_isBarcodeWise ? item.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(Convert.ToInt64(ele.Attribute("ProductId").Value)) && item.GetStringTValue(FCols.SPECIALPRODUCTBARCODE.ToString()).ToLower().Equals(_pro.ToLower()) : item.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(Convert.ToInt64(ele.Attribute("ProductId").Value)))
                                                        {
                                                            AssignAppliedSchemeVarForQtyInBaseDiscScheme(Convert.ToInt32(SchemeOffersPropertyTypes.Product), item, _isBarcodeWise, bodyCtrl);
                                                            // Only DDISCPRI is written in this path; the row's
                                                            // DDISCPERC is left as it was.
                                                            if (discPer > 0)
                                                            {
                                                                // A row smaller than availableQty is charged against
                                                                // the budget of full multiples. Example:
                                                                // availableQty 7, budget 6, rows of 2 and 5 units:
                                                                // the first leaves 4 and gets its discount, the
                                                                // second drives the budget to -1 and gets 0.
                                                                if (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) < availableQty)
                                                                {
                                                                    result = result - Convert.ToInt32(item.GetDecimalTValue(FCols.SQUANTITY.ToString()));
                                                                    if (result >= 0)
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), Math.Round((item.GetDecimalTValue(FCols.SQUANTITY.ToString()) * item.GetDecimalTValue(FCols.NRATE.ToString()) * discPer) / 100, 2));
                                                                    }
                                                                    else
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // A row covering the available quantity is
                                                                    // discounted only on its full multiples of Qty:
                                                                    // availableQty 7, Qty 3, rate 50 and 10 percent give
                                                                    // 2 x 3 x 50 x 10 / 100 = 30.00.
                                                                    if (maxMutCount > 0)
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), Math.Round((maxMutCount * xQty * item.GetDecimalTValue(FCols.NRATE.ToString()) * discPer) / 100, 2));
                                                                    }
                                                                    else if (count <= 1)
                                                                    {
                                                                        // Only the first matched child of the element clears
                                                                        // the amount when no multiple was reached; later
                                                                        // children leave the row's amount unchanged.
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Flat path: for rows within the budget, Discount is
                                                                // multiplied by the row's own quantity.
                                                                if (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) < availableQty)
                                                                {
                                                                    result = result - Convert.ToInt32(item.GetDecimalTValue(FCols.SQUANTITY.ToString()));
                                                                    if (result >= 0)
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (item.GetDecimalTValue(FCols.SQUANTITY.ToString()) * discPri));
                                                                    }
                                                                    else
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (maxMutCount > 0)
                                                                    {
                                                                        // For a row covering the available quantity the flat
                                                                        // Discount counts once per full multiple, so 2
                                                                        // multiples and Discount 5 give 10.
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), (maxMutCount * discPri));
                                                                    }
                                                                    else if (count <= 1)
                                                                    {
                                                                        item.AssignKeyValue(FCols.DDISCPRI.ToString(), 0.0M);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (data.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()) != null && data.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()).Id.Equals(Convert.ToInt64(ele.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(ele, data, FCols.SPECIALPRODUCTBARCODE.ToString()) && element.Attribute("SchemeProType") != null && Convert.ToInt32(element.Attribute("SchemeProType").Value).Equals(Convert.ToInt32(SchemeOffersPropertyTypes.ProductCategory)))
                                                {
                                                    // Category match needs the row's category id to
                                                    // equal ProductId and SchemeProType to be
                                                    // ProductCategory explicitly; the allocation is done
                                                    // by ApplyQtyInBaseDiscSchemesBasedOnProType, with
                                                    // the running count passed as the scheme number.
                                                    count++;
                                                    ApplyQtyInBaseDiscSchemesBasedOnProType(data, ele, count, Convert.ToInt32(SchemeOffersPropertyTypes.ProductCategory), bodyCtrl);
                                                }
                                                else if (data.GetCMDTValue(FCols.NRSPRODBRAND.ToString()) != null && data.GetCMDTValue(FCols.NRSPRODBRAND.ToString()).Id.Equals(Convert.ToInt64(ele.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(ele, data, FCols.SPECIALPRODUCTBARCODE.ToString()) && element.Attribute("SchemeProType") != null && Convert.ToInt32(element.Attribute("SchemeProType").Value).Equals(Convert.ToInt32(SchemeOffersPropertyTypes.Brand)))
                                                {
                                                    // Brand match works the same way, using the row's
                                                    // brand id and SchemeProType Brand.
                                                    count++;
                                                    ApplyQtyInBaseDiscSchemesBasedOnProType(data, ele, count, Convert.ToInt32(SchemeOffersPropertyTypes.Brand), bodyCtrl);
                                                }
                                                else
                                                {
                                                    // continue is the last statement of the loop body,
                                                    // so children matching none of the three cases are
                                                    // simply passed over.
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        //ignore
                    }
                }
            }
        }

        /// <summary>
        /// Sets IsDiscProductWiseApply true on the given row and IsQtyInBaseCatgoryWiseApply true
        /// on related rows of _bodyDataSource, with relatedness depending on schemeProType. For a
        /// type other than product, category or brand, only the boolean member is added with false
        /// and no row is flagged.
        /// </summary>
        private void AssignAppliedSchemeVarForQtyInBaseDiscScheme(int schemeProType, FTransDynamicData item, bool isBarcodeWise, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            // The member is registered as a boolean defaulting to false before any branch sets it.
            item.AddMemberToDict("IsDiscProductWiseApply", FDataTypes.NRBOOLEAN.ToString(), false);
            if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.Product))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // For barcode-wise schemes, related rows are those of the same product whose
                // PRODUCTBARCODE equals this row's SPECIALPRODUCTBARCODE, ignoring case.
                if (isBarcodeWise)
                {
                    // Select runs only for its side effect; ToList forces the deferred query to
                    // execute, and without it no row would be flagged.
                    _bodyDataSource.Where(x => x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(item.GetCMDTValue(FCols.SPRODUCT.ToString()).Id) && x.GetStringTValue(FCols.PRODUCTBARCODE.ToString()).ToLower().Equals(item.GetStringTValue(FCols.SPECIALPRODUCTBARCODE.ToString()).ToLower())).Select((x) => { x.AssignKeyValue("IsQtyInBaseCatgoryWiseApply", true); return x; }).ToList();
                }
                else
                {
                    // Without a barcode, every row of the same product is flagged.
                    _bodyDataSource.Where(x => x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(item.GetCMDTValue(FCols.SPRODUCT.ToString()).Id)).Select((x) => { x.AssignKeyValue("IsQtyInBaseCatgoryWiseApply", true); return x; }).ToList();
                }
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.ProductCategory))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // Category schemes flag every row sharing this row's category id.
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()).Id.Equals(item.GetCMDTValue(FCols.NRSPRODCATEGORY.ToString()).Id)).Select((x) => { x.AssignKeyValue("IsQtyInBaseCatgoryWiseApply", true); return x; }).ToList();
            }
            else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.Brand))
            {
                item.AssignKeyValue("IsDiscProductWiseApply", true);
                // The brand branch matches related rows by product id, as in the non-barcode
                // product case, not by brand id.
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.SPRODUCT.ToString()).Id.Equals(item.GetCMDTValue(FCols.SPRODUCT.ToString()).Id)).Select((x) => { x.AssignKeyValue("IsQtyInBaseCatgoryWiseApply", true); return x; }).ToList();
            }
        }
    }
}
