/*
 * Spreads a quantity-based discount scheme, read from an XML scheme element, over the matching
 * lines of a transaction body. The apply method first asks the quantity method for the units
 * available to the scheme: line Quantity minus GivenFreeQty, summed over lines matched by product,
 * FOC product or discount product id, and optionally narrowed to one barcode. That call also
 * reports whether the scheme is barcode-wise and which barcode to match. The apply method then
 * works out how many whole scheme quantities those units cover and picks the lines to touch by the
 * same product type. It writes SchemedDiscPercentage and SchemedDiscValue onto each line that
 * passes the barcode or product check, in collection order, with all lines sharing one running
 * unit budget.
 */
using DevExpress.Xpf.Grid.Native;
using CalroVio.Enums;
using TellaDex;
using GarbeVik;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        /// <summary>
        /// Nothing is written when no units are available. Otherwise the element must carry numeric
        /// Qty and ProductId attributes, and Qty must be nonzero because it is divided by.
        /// schemeRNo only matters when a line's quantity reaches the whole available total but not
        /// one full scheme quantity: values are then reset to 0 for schemeRNo of 1 or less, and
        /// left as they are for higher numbers.
        /// </summary>
        private void ApplyQtyInBaseDiscSchemesBasedOnProType(FTransDynamicData data, XElement xele, int schemeRNo, int schemeProType, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            bool IsBarcodeWise = false;
            string barcode = string.Empty;
            // barcode and IsBarcodeWise come back from this call and are later handed to
            // ValidBarcodeOrProduct, so the per-line check uses the same barcode decision as the
            // quantity count.
            decimal sumQtyInBaseDiscScheme = this.GetAvailbleQtyForQtyInBaseDiscSchemeOnProType(_bodyDataSource, xele, out barcode, out IsBarcodeWise, schemeProType, data.GetCMDTValue(FCols.ProductID.ToString()).Id);
            // Zero or negative, for example when GivenFreeQty covers all of the matched quantity,
            // leaves every line unchanged.
            if (sumQtyInBaseDiscScheme > 0)
            {
                // Qty is required, and unlike the discount attributes below it is not
                // null-checked.
                decimal schemeQtyInBaseDiscScheme = Convert.ToDecimal(xele.Attribute("Qty").Value);

                #region Schemed Discount Percentage or Amount
                decimal schemeDiscPer = 0;
                decimal schemeDiscAmount = 0;

                // A missing or unparsable discount attribute leaves its value at 0, and a zero
                // percentage sends every line to the fixed-amount branch below.
                if (xele.Attribute("DiscPercentage") != null)
                {
                    decimal.TryParse(xele.Attribute("DiscPercentage").Value, out schemeDiscPer);
                }
                if (xele.Attribute("Discount") != null)
                {
                    decimal.TryParse(xele.Attribute("Discount").Value, out schemeDiscAmount);
                }
                #endregion Schemed Discount Percentage or Amount

                int quot = 0;
                // quot is the whole number of scheme quantities covered, taken from the text
                // before the '.' of the quotient: 7 / 3 = 2.333... gives 2, and 6 / 3 = 2 has no
                // '.', so the whole text gives 2.
                string[] remAry = (sumQtyInBaseDiscScheme / schemeQtyInBaseDiscScheme).ToString().Split('.');
                if (remAry != null)
                {
                    int.TryParse(remAry[0], out quot);
                }

                int totalSumQtyInBaseDiscScheme = 0;
                // Convert.ToInt32 rounds to the nearest integer, halves to even, rather than
                // truncating, so 7.5 available units become 8.
                totalSumQtyInBaseDiscScheme = Convert.ToInt32(sumQtyInBaseDiscScheme);

                int Parts = 0;
                // Parts becomes the largest multiple of the scheme quantity not above the rounded
                // total, so total 7 and Qty 3 give 6. It stays 0 when the total is below Qty.
                for (int i = totalSumQtyInBaseDiscScheme; i > 0; i--)
                {
                    if (i % schemeQtyInBaseDiscScheme == 0)
                    {
                        Parts = i;
                        break;
                    }
                }

                #region linq
                List<FTransDynamicData> filterDS = new List<FTransDynamicData>();

                // chkExist comes from IsProductExistInList. For FOC and discount types only the
                // values 1 and 2 select lines, so any other result leaves filterDS empty and
                // nothing is written.
                int chkExist = IsProductExistInList(xele, data.GetCMDTValue(FCols.ProductID.ToString()).Id);
                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.NormalProduct))
                {
                    // Normal-product schemes match every line whose own ProductID is the scheme's
                    // ProductId, whatever chkExist is.
                    filterDS = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.FOCProduct))
                {
                    if (chkExist == 1)
                    {
                        filterDS = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.FOCProductID.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                    }
                    else if (chkExist == 2)
                    {
                        // With chkExist 2 the FOC lines must also have their own ProductID equal
                        // to the product of data.
                        filterDS = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.FOCProductID.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(data.GetCMDTValue(FCols.ProductID.ToString()).Id)).ToList();
                    }
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.DiscountProduct))
                {
                    if (chkExist == 1)
                    {
                        filterDS = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.DiscountProductID.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).ToList();
                    }
                    else if (chkExist == 2)
                    {
                        // Same narrowing as the FOC case, applied to DiscountProductID.
                        filterDS = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.DiscountProductID.ToString()).Id.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)) && x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(data.GetCMDTValue(FCols.ProductID.ToString()).Id)).ToList();
                    }
                }
                #endregion linq

                // Parts is decremented across lines in list order, so it acts as a shared budget
                // of discountable units for lines that hold only part of the available quantity.
                foreach (FTransDynamicData row1 in filterDS)
                    {
                        if (ValidBarcodeOrProduct(IsBarcodeWise, xele, row1, barcode, schemeProType))
                        {

                            // Called for each line that passes the check, whether or not a
                            // discount value is written below.
                            this.AssignAppliedSchemeVarForQtyInBaseDiscScheme(schemeProType, row1, IsBarcodeWise, _bodyDataSource);

                            if (schemeDiscPer > 0)
                            {
                                // A line holding fewer units than the total shares the scheme with
                                // other lines, and it gets the discount on its full quantity only
                                // while the budget still covers it. With Qty 3 and lines of 4 and
                                // 3 units, the total is 7 and Parts is 6. The first line leaves
                                // Parts at 2 and is discounted. The second line drives Parts to -1
                                // and keeps its previous percentage and value.
                                if (row1.GetDecimalTValue(FCols.Quantity.ToString()) < sumQtyInBaseDiscScheme)
                                {
                                    Parts -= Convert.ToInt32(row1.GetDecimalTValue(FCols.Quantity.ToString()));

                                    if (Parts >= 0)
                                    {
                                        row1.AssignKeyValue(FCols.SchemedDiscPercentage.ToString(), schemeDiscPer);
                                        // The value is quantity × MRP × percentage / 100, rounded
                                        // to 2 places: 4 × 50 × 10 / 100 = 20.00.
                                        row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(),
                                            Math.Round(row1.GetDecimalTValue(FCols.Quantity.ToString()) * row1.GetDecimalTValue(FCols.MRP.ToString()) * schemeDiscPer / 100, 2));
                                    }
                                }
                                else
                                {
                                    // A line whose quantity reaches the whole total is discounted
                                    // only on the full scheme quantities covered. With 7 units,
                                    // Qty 3, MRP 50 and 10%, quot is 2, giving 2 × 3 × 50 × 10 /
                                    // 100 = 30.00.
                                    if (quot > 0)
                                    {
                                        row1.AssignKeyValue(FCols.SchemedDiscPercentage.ToString(), schemeDiscPer);
                                        row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(),
                                            Math.Round(quot * schemeQtyInBaseDiscScheme * row1.GetDecimalTValue(FCols.MRP.ToString()) * schemeDiscPer / 100, 2));
                                    }
                                    else
                                    {
                                        if (schemeRNo <= 1)
                                        {
                                            row1.AssignKeyValue(FCols.SchemedDiscPercentage.ToString(), 0m);
                                            row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(), 0m);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The fixed-amount branch is taken whenever the percentage is 0 or
                                // absent. It writes only SchemedDiscValue and leaves
                                // SchemedDiscPercentage untouched.
                                if (row1.GetDecimalTValue(FCols.Quantity.ToString()) < sumQtyInBaseDiscScheme)
                                {
                                    Parts -= Convert.ToInt32(row1.GetDecimalTValue(FCols.Quantity.ToString()));

                                    // With Discount 15 and Qty 3, a 4-unit line within budget gets
                                    // 4 × 15 / 3 = 20.00.
                                    if (Parts >= 0)
                                    {
                                        // The fixed amount is shared per unit on partial lines:
                                        // quantity × Discount / offer quantity. Unlike the percentage branch, a
                                        // line past the last full multiple is reset to 0 here.
                                        row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(), Math.Round(row1.GetDecimalTValue(FCols.Quantity.ToString()) * schemeDiscAmount / schemeQtyInBaseDiscScheme, 2));
                                    }
                                    else
                                    {
                                        row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(), 0m);
                                    }
                                }
                                else
                                {
                                    // A line whose quantity reaches the whole total gets the fixed
                                    // amount once per full scheme quantity, without rounding: quot
                                    // 2 and Discount 15 give 30.
                                    if (quot > 0)
                                    {
                                        row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(),
                                            quot * schemeDiscAmount);
                                    }
                                    else
                                    {
                                        if (schemeRNo <= 1)
                                        {
                                            row1.AssignKeyValue(FCols.SchemedDiscValue.ToString(), 0m);
                                        }
                                    }
                                }
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// Returns the sum of Quantity minus GivenFreeQty over the matched lines. The result is 0
        /// when nothing matches or when schemeProType is none of the three handled types.
        /// barcodeProductId is compared both with a line's ProductID and with the scheme's nested
        /// product ids, and the apply method passes the current row's product.
        /// </summary>
        public decimal GetAvailbleQtyForQtyInBaseDiscSchemeOnProType(ObservableCollection<FTransDynamicData> _bodyDataSource, XElement xele, out string barcode, out bool isBarcodeWise, int schemeProType, long barcodeProductId)
        {
            decimal availbleQty = new decimal();
            barcode = string.Empty;
            isBarcodeWise = false;
            long productId = 0;
            // ProductId must be present and numeric. Depending on schemeProType it is compared
            // with ProductID, FOCProductID or DiscountProductID.
            productId = Convert.ToInt64(xele.Attribute("ProductId").Value);

            // Barcode-wise mode needs the attribute to be exactly "1". The out values are set even
            // when schemeProType matches none of the three types, in which case the quantity stays
            // 0.
            if (xele.Attribute("IsBarcodeWise") != null && xele.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = string.Empty;
                if (xele.Attribute("EANCode") != null)
                {
                    eanCode = xele.Attribute("EANCode").Value;
                }

                #region Linqs

                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.NormalProduct))
                {
                    // Barcodes are compared case-insensitively by lowering both sides before
                    // Equals.
                    availbleQty =
                  _bodyDataSource.Where(x => x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(productId)
                                      && x.GetStringTValue(FCols.Barcode.ToString()).ToLower().Equals(eanCode.ToLower()))
                                 .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.FOCProduct))
                {
                    availbleQty =
                                      _bodyDataSource.Where(x => x.GetCMDTValue(FCols.FOCProductID.ToString()).Id.Equals(productId)
                                      && x.GetStringTValue(FCols.Barcode.ToString()).ToLower().Equals(eanCode.ToLower()))
                                      .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.DiscountProduct))
                {
                    availbleQty =
                                                          _bodyDataSource.Where(x => x.GetCMDTValue(FCols.DiscountProductID.ToString()).Id.Equals(productId)
                                                          && x.GetStringTValue(FCols.Barcode.ToString()).ToLower().Equals(eanCode.ToLower()))
                                                          .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }

                isBarcodeWise = true;
                barcode = eanCode;
                #endregion linqs
            }
            else
            {
                #region Linqs

                if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.NormalProduct))
                {
                    // Outside barcode-wise mode, a normal product counts every line of that
                    // product.
                    availbleQty =
                  _bodyDataSource.Where(x => x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(productId))
                                 .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.FOCProduct))
                {
                    // Elements().Elements() collects the grandchildren of the scheme element, and
                    // with none the FOC quantity stays 0. The first grandchild must carry a
                    // ProductId attribute, because its Value is read without a check.
                    List<XElement> _FOCSonProducts = xele.Elements().Elements().ToList();
                    if (_FOCSonProducts != null && _FOCSonProducts.Count > 0)
                    {
                        string attribute = _FOCSonProducts[0].Attribute("ProductId").Value;

                        // When the first grandchild's ProductId is "1", all lines for the FOC
                        // product are counted. Otherwise only lines of barcodeProductId are
                        // counted, and only if one of the grandchildren names that id.
                        if (!string.IsNullOrEmpty(attribute) && attribute == "1")
                        {
                            availbleQty =
                            _bodyDataSource.Where(x => x.GetCMDTValue(FCols.FOCProductID.ToString()).Id.Equals(productId))
                                            .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            // A grandchild is kept only when its ProductId equals barcodeProductId
                            // and that id is not 1. Grandchildren without the attribute are
                            // skipped, but a non-numeric value throws in Convert.ToInt64.
                            List<XElement> allOtherNonFreeSons = _FOCSonProducts.Where(x =>
                            {
                                if (x.Attribute("ProductId") != null)
                                {
                                    if (Convert.ToInt64(x.Attribute("ProductId").Value).Equals(barcodeProductId))
                                        return Convert.ToInt64(x.Attribute("ProductId").Value) != 1;
                                }
                                return false;
                            }).ToList();

                            if (allOtherNonFreeSons != null && allOtherNonFreeSons.Count > 0)
                            {
                                // Counts only lines whose FOCProductID is the scheme product and
                                // whose own ProductID is barcodeProductId.
                                availbleQty =
                                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.FOCProductID.ToString()).Id.Equals(productId) && x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(barcodeProductId))
                                            .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                            }
                        }
                    }
                }
                else if (schemeProType == Convert.ToInt32(SchemeOffersPropertyTypes.DiscountProduct))
                {
                    // Same grandchild rules as the FOC branch, applied to DiscountProductID.
                    List<XElement> _DiscSonProducts = xele.Elements().Elements().ToList();
                    if (_DiscSonProducts != null && _DiscSonProducts.Count > 0)
                    {
                        string attribute = _DiscSonProducts[0].Attribute("ProductId").Value;
                        if (!string.IsNullOrEmpty(attribute) && attribute == "1")
                        {
                            availbleQty =
                            _bodyDataSource.Where(x => x.GetCMDTValue(FCols.DiscountProductID.ToString()).Id.Equals(productId))
                                                .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                        }
                        else
                        {
                            List<XElement> allOtherNonFreeSons = _DiscSonProducts.Where(x =>
                            {
                                if (x.Attribute("ProductId") != null)
                                {
                                    if (Convert.ToInt64(x.Attribute("ProductId").Value).Equals(barcodeProductId))
                                        return Convert.ToInt64(x.Attribute("ProductId").Value) != 1;
                                }
                                return false;
                            }).ToList();

                            if (allOtherNonFreeSons != null && allOtherNonFreeSons.Count > 0)
                            {
                                availbleQty =
                                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.DiscountProductID.ToString()).Id.Equals(productId) && x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(barcodeProductId))
                                            .Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString()) - x.GetDecimalTValue("GivenFreeQty"));
                            }
                        }
                    }
                }

                #endregion linqs
            }
            // The sum can be negative when GivenFreeQty exceeds Quantity on the matched lines, and
            // the apply method then writes nothing.
            return availbleQty;
        }
    }
}
