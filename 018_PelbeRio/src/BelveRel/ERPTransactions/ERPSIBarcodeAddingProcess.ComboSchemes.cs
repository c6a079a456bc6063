/*
 * Applies combo-scheme discounts to the item rows of a transaction being built by the
 * barcode-adding process. ApplyComboSchemes parses the combo scheme XML held by the schemes object
 * and picks the selection groups that contain the product of the row just added. It checks through
 * GetAvailbleQtyForComboSchemes that every product in a group is on the bill in the required
 * quantity, and counts how much quantity whole combos cover. It then writes a DiscountAmt into
 * each item row, limited by that row's NetBillValue, and RemoveDiscWhileCSFailed clears
 * DiscountAmt for the products of a group that cannot be met. ApplyMultiComboSchemesAndOffers and
 * ApplyDiscSchemes form a separate per-product path that discounts complete multiples of a scheme
 * quantity and spreads them over matching rows in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Linq;
using CalroVio.Enums;
using TellaDex;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        #region ComboSchemes
        /// <summary>
        /// bodyData is the row being added; the discounts are written to all item rows of the Item
        /// tab, not only to bodyData. Any exception ends the method silently, and row changes made
        /// before it stay in place.
        /// </summary>
        public void ApplyComboSchemes(FTransDynamicData bodyData, ERPSchemesTypes _sms, FTransFeaturesData configData)
        {
            try
            {
                System.Collections.Generic.List<XElement> schemesList = new System.Collections.Generic.List<XElement>();
                // Nothing happens unless the logged-in user's options enable product-wise schemes
                // and a row was supplied.
                if (FI_SessionLib.Constants.LoginUserOptions.EnableProductWiseSchemes && bodyData != null)
                {
                    // Fetches the Item tab's body field data from configData and then its row
                    // collection, which every later step reads and writes.
                    var itemBodyData = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.Item.ToString(), configData);
                    var itemBodyDataSource = _dexHelp.GetBodyDataSource(itemBodyData);

                    // The XML is expected as root, then offer elements, then selection groups
                    // (optionally carrying SelectAll), then scheme products carrying ProductId,
                    // Qty and Discount, and optionally IsBarcodeWise and EANCode.
                    if (!string.IsNullOrEmpty(_sms.comboSchemeDataNew) && itemBodyDataSource.Count() > 0)
                    {
                        XElement SchemeXml = XElement.Parse(_sms.comboSchemeDataNew);
                        // Declared outside the group loop, so a group with no ProductId/Qty
                        // children keeps the value left by the previous group.
                        bool IsValidSchemes = false;
                        foreach (XElement ofrEle in SchemeXml.Elements())
                        {
                            foreach (XElement SelectEle in ofrEle.Elements()) //To Select SchemeProduct
                            {
                                int IsCheckAll = 0;
                                bool IsProductValid = false;

                                // A missing SelectAll attribute counts as 0; a non-numeric value
                                // makes Convert.ToInt32 throw into the outer catch.
                                if (SelectEle.Attribute("SelectAll") != null)
                                {
                                    IsCheckAll = Convert.ToInt32(SelectEle.Attribute("SelectAll").Value);
                                }

                                if (IsCheckAll == 1)
                                    IsProductValid = true;

                                foreach (XElement SchmEle in SelectEle.Elements())
                                {
                                    if (!IsProductValid)
                                        IsProductValid = BranchValidationForSchemesAndOffers(SelectEle, SchmEle, configData._headerData.GetCMDTValue(FCols.BillFormat.ToString()).Id);

                                    // Only scheme products carrying ProductId, Qty and Discount
                                    // can select a group.
                                    if (SchmEle.Attribute("ProductId") != null && SchmEle.Attribute("Qty") != null && SchmEle.Attribute("Discount") != null)
                                    {
                                        // A group is selected when one of its products is the
                                        // locked product of the added row and, where the scheme is
                                        // barcode-wise, the barcode check against the row's EAN
                                        // code passes.
                                        if (bodyData.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(Convert.ToInt64(SchmEle.Attribute("ProductId").Value)) && ValidationToCheckIsBarcodeWiseSchemes(SchmEle, bodyData, FCols.EANCode.ToString()))
                                        {
                                            schemesList.Add(SelectEle);
                                        }
                                    }
                                }
                            }
                        }
                        // From here on only the selected groups are processed; each is checked and
                        // applied in turn.
                        if (schemesList != null && schemesList.Count > 0)
                        {
                            foreach (var xtx in schemesList)
                            {
                                // Maps each product in the group to the quantity still on the bill
                                // for it.
                                Dictionary<long, decimal> DictComboSchemes = new Dictionary<long, decimal>();
                                foreach (var xele in xtx.Elements())
                                {
                                    if (xele.Attribute("ProductId") != null && xele.Attribute("Qty") != null)
                                    {
                                        int count = 0;
                                        decimal availbleqty = GetAvailbleQtyForComboSchemes(xele, out count, itemBodyDataSource);
                                        // A product that is absent (count 0) or present in less
                                        // than its required Qty makes the whole group fail, and
                                        // the check stops at that product.
                                        if (count <= 0 || availbleqty < Convert.ToDecimal(xele.Attribute("Qty").Value))
                                        {
                                            IsValidSchemes = false;
                                            break;
                                        }
                                        IsValidSchemes = true;
                                        // A ProductId repeated inside one group makes
                                        // Dictionary.Add throw, and the outer catch then ends the
                                        // whole method.
                                        DictComboSchemes.Add(Convert.ToInt64(xele.Attribute("ProductId").Value), availbleqty);
                                    }
                                }
                                if (IsValidSchemes && DictComboSchemes != null && DictComboSchemes.Count > 0)
                                {
                                    Dictionary<long, decimal> ExternalCSQty = new Dictionary<long, decimal>();
                                    // Each pass takes one combo's worth of every product out of
                                    // DictComboSchemes and adds it to ExternalCSQty, stopping once
                                    // any product reaches 0. Example with A available 5, Qty 2 and
                                    // B available 3, Qty 1: after pass 1 A=3, B=2; after pass 2
                                    // A=1, B=1; in pass 3 A would go to -1, so it is set to 0 and
                                    // the pass breaks. The result is ExternalCSQty A=4, B=2, which
                                    // is two combos.
                                    while (!DictComboSchemes.Values.Contains(0))
                                    {
                                        // Walks the product elements of every selected group, not
                                        // only xtx.
                                        foreach (XElement xele in schemesList.Elements())
                                        {
                                            if (xele.Attribute("ProductId") != null && xele.Attribute("Qty") != null)
                                            {
                                                if (DictComboSchemes.Keys.Contains(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                                                {
                                                    // Reads the tracked quantity for this product; the
                                                    // Where/Sum returns the single dictionary value.
                                                    decimal avlQty = DictComboSchemes.Where(x => x.Key.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value))).Select(x => x.Value).Sum();
                                                    avlQty -= Convert.ToDecimal(xele.Attribute("Qty").Value);
                                                    // A shortfall pins the product at 0, which ends the
                                                    // while loop, and the break skips adding this
                                                    // product's Qty to ExternalCSQty.
                                                    if (avlQty < 0)
                                                    {
                                                        avlQty = 0;
                                                        DictComboSchemes.Remove(Convert.ToInt64(xele.Attribute("ProductId").Value));
                                                        DictComboSchemes.Add(Convert.ToInt64(xele.Attribute("ProductId").Value), avlQty);
                                                        break;
                                                    }
                                                    // Remove followed by Add overwrites the stored value
                                                    // for the key.
                                                    DictComboSchemes.Remove(Convert.ToInt64(xele.Attribute("ProductId").Value));
                                                    DictComboSchemes.Add(Convert.ToInt64(xele.Attribute("ProductId").Value), avlQty);
                                                }
                                                // Accumulates the quantity covered by completed
                                                // combos per product.
                                                if (ExternalCSQty.Keys.Contains(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                                                {
                                                    decimal Qty = ExternalCSQty.Where(x => x.Key.Equals(Convert.ToInt64(xele.Attribute("ProductId").Value)))
                                                                               .Select(x => x.Value).Sum();
                                                    Qty += Convert.ToDecimal(xele.Attribute("Qty").Value);
                                                    ExternalCSQty.Remove(Convert.ToInt64(xele.Attribute("ProductId").Value));
                                                    ExternalCSQty.Add(Convert.ToInt64(xele.Attribute("ProductId").Value), Qty);
                                                }
                                                else
                                                {
                                                    ExternalCSQty.Add(Convert.ToInt64(xele.Attribute("ProductId").Value), Convert.ToDecimal(xele.Attribute("Qty").Value));
                                                }
                                            }
                                        }
                                    }
                                    // If no combo quantity was accumulated, no row is changed.
                                    if (ExternalCSQty.Select(x => x.Value).Sum() != 0)
                                    {
                                        foreach (var data in itemBodyDataSource)
                                        {
                                            // Qty is the total combo quantity for this row's
                                            // product, summed across all of its rows.
                                            decimal Qty = ExternalCSQty.Where(x => { long prodid = x.Key; return prodid.Equals(data.GetCMDTValue(FCols.LockedProduct.ToString()).Id); }).Select(x => x.Value).Sum();
                                            decimal Discount = 0;

                                            // Takes the per-unit Discount from the first element
                                            // in the selected groups whose ProductId matches this
                                            // row's product.
                                            foreach (var xele in schemesList.Elements())
                                            {
                                                if (xele.Attribute("ProductId") != null && xele.Attribute("Discount") != null)
                                                {
                                                    if (xele.Attribute("ProductId").Value.Equals(data.GetCMDTValue(FCols.LockedProduct.ToString()).Id.ToString()))
                                                    {
                                                        Discount = Convert.ToDecimal(xele.Attribute("Discount").Value);
                                                        break;
                                                    }
                                                }
                                            }
                                            // Rows outside the combos, or with no positive
                                            // discount, are left as they are.
                                            if (Qty > 0 && Discount > 0)
                                            {
                                                // On the first application the combo discount is
                                                // added to the row's existing DiscountAmt, and the
                                                // row is then flagged so later calls replace the
                                                // amount instead of adding to it again.
                                                if (!data.GetBooleanTValue("IsComboSchemeApplied"))
                                                {
                                                    // The discounted quantity is the smaller of the
                                                    // row's AvailableQty and Qty. Example: AvailableQty
                                                    // 3, Qty 4 and Discount 10 add 30, but only if
                                                    // DiscountAmt + 30 does not exceed NetBillValue;
                                                    // otherwise the row is skipped.
                                                    if (data.GetDecimalTValue(FCols.AvailableQty.ToString()) < Qty)
                                                    {
                                                        if (data.GetDecimalTValue(FCols.DiscountAmt.ToString()) + (data.GetDecimalTValue(FCols.AvailableQty.ToString()) * Discount) <= data.GetDecimalTValue(FCols.NetBillValue.ToString()))
                                                        {
                                                            data.AssignKeyValue(FCols.DiscountAmt.ToString(), data.GetDecimalTValue(FCols.DiscountAmt.ToString()) + (data.GetDecimalTValue(FCols.AvailableQty.ToString()) * Discount));
                                                            // The flag is set to true through one of two calls,
                                                            // chosen by whether the key already exists in the
                                                            // row's dictionary.
                                                            if (data._MyDict.ContainsKey("IsComboSchemeApplied"))
                                                                data.AddMemberToDict("IsComboSchemeApplied", FDataTypes.Boolean.ToString(), true);
                                                            else
                                                                data.AssignKeyValue("IsComboSchemeApplied", true);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (data.GetDecimalTValue(FCols.DiscountAmt.ToString()) + (Qty * Discount) <= data.GetDecimalTValue(FCols.NetBillValue.ToString()))
                                                        {
                                                            data.AssignKeyValue(FCols.DiscountAmt.ToString(), data.GetDecimalTValue(FCols.DiscountAmt.ToString()) + (Qty * Discount));
                                                            if (data._MyDict.ContainsKey("IsComboSchemeApplied"))
                                                                data.AddMemberToDict("IsComboSchemeApplied", FDataTypes.Boolean.ToString(), true);
                                                            else
                                                                data.AssignKeyValue("IsComboSchemeApplied", true);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // For a row already flagged, DiscountAmt is replaced
                                                    // by quantity times Discount, again only when that
                                                    // amount does not exceed NetBillValue.
                                                    if (data.GetDecimalTValue(FCols.AvailableQty.ToString()) < Qty)
                                                    {
                                                        if (data.GetDecimalTValue(FCols.AvailableQty.ToString()) * Discount <= data.GetDecimalTValue(FCols.NetBillValue.ToString()))
                                                        {
                                                            data.AssignKeyValue(FCols.DiscountAmt.ToString(), (data.GetDecimalTValue(FCols.AvailableQty.ToString()) * Discount));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (Qty * Discount <= data.GetDecimalTValue(FCols.NetBillValue.ToString()))
                                                        {
                                                            data.AssignKeyValue(FCols.DiscountAmt.ToString(), (Qty * Discount));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed group clears DiscountAmt for the products of every
                                    // selected group.
                                    foreach (var scheme in schemesList)
                                    {
                                        foreach (var xele in scheme.Elements())
                                        {
                                            if (xele.Attribute("ProductId") != null && xele.Attribute("Qty") != null)
                                            {
                                                RemoveDiscWhileCSFailed(xele, itemBodyDataSource);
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

        /// <summary>
        /// For each distinct product among the rows, finds the first scheme element with that
        /// ProductId and a Discount, and discounts only complete multiples of its Qty.
        /// </summary>
        void ApplyMultiComboSchemesAndOffers(System.Collections.Generic.List<XElement> schemesList, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            foreach (var productId in _bodyDataSource.Select(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id).Distinct().ToList())
            {
                decimal discount = 0;
                decimal saleSchQty = 0;

                foreach (XElement xele in schemesList.Elements())
                {
                    if (xele.Attribute("ProductId") != null && xele.Attribute("Discount") != null)
                    {
                        if (xele.Attribute("ProductId").Value.Equals(productId.ToString()))
                        {
                            // Qty is read without a null check, so an element lacking it throws
                            // here.
                            saleSchQty = Convert.ToDecimal(xele.Attribute("Qty").Value);
                            discount = Convert.ToDecimal(xele.Attribute("Discount").Value);
                            // matchedQty is the product's AvailableQty summed over all rows.
                            decimal matchedQty = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(productId)).Select(x => x.GetDecimalTValue(FCols.AvailableQty.ToString())).Sum();
                            // A non-positive scheme Qty skips the product, which also prevents
                            // division by zero below.
                            if (saleSchQty <= 0)
                                break;
                            // value is the number of complete scheme sets; for example matchedQty
                            // 7 with Qty 3 gives 2.
                            decimal value = Math.Floor(matchedQty / saleSchQty);
                            if (value >= 1)
                            {
                                ApplyDiscSchemes(productId, value, saleSchQty, discount, _bodyDataSource);
                                break;
                            }
                            else
                            {
                                // With fewer than one complete set, every row of the product loses
                                // its discount.
                                foreach (var bodyData in _bodyDataSource)
                                {
                                    if (bodyData.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(productId))
                                    {
                                        if (bodyData.GetDecimalTValue(FCols.DiscountAmt.ToString()) != 0)
                                            bodyData.AssignKeyValue(FCols.DiscountAmt.ToString(), 0m);
                                    }

                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Spreads value × schQty units of discount over the product's rows in collection order.
        /// Example: value 2 and schQty 3 give saleQty 6; rows with AvailableQty 4, 4 and 1 get
        /// 4×discount, then 2×discount, then 0.
        /// </summary>
        void ApplyDiscSchemes(long productId, decimal value, decimal schQty, decimal discount, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            decimal saleQty = value * schQty;
            foreach (FTransDynamicData bodyData in _bodyDataSource)
            {
                if (bodyData.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(productId))
                {
                    if (saleQty != 0)
                    {
                        // The row is fully covered: it is discounted on its whole AvailableQty,
                        // and that quantity is taken out of the remainder.
                        if (saleQty >= bodyData.GetDecimalTValue(FCols.AvailableQty.ToString()))
                        {
                            bodyData.AssignKeyValue(FCols.DiscountAmt.ToString(), (bodyData.GetDecimalTValue(FCols.AvailableQty.ToString()) * discount));
                            saleQty = saleQty - bodyData.GetDecimalTValue(FCols.AvailableQty.ToString());
                            continue;
                        }
                    }
                    if (saleQty != 0)
                    {
                        // The row is partly covered: it is discounted on the remainder only, which
                        // then reaches 0.
                        if (saleQty < bodyData.GetDecimalTValue(FCols.AvailableQty.ToString()))
                        {
                            bodyData.AssignKeyValue(FCols.DiscountAmt.ToString(), (saleQty * discount));
                            saleQty = 0;
                            continue;
                        }
                    }
                    // Once the remainder is 0, rows with a positive AvailableQty have their
                    // DiscountAmt set to 0, and rows with zero quantity are left untouched.
                    if (saleQty == 0)
                    {
                        if (saleQty < bodyData.GetDecimalTValue(FCols.AvailableQty.ToString()))
                        {
                            bodyData.AssignKeyValue(FCols.DiscountAmt.ToString(), (saleQty * discount));
                            saleQty = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the AvailableQty summed over the rows of the element's product and sets count to
        /// the number of those rows; the Select projection does not filter, so every matching row
        /// is counted.
        /// </summary>
        decimal GetAvailbleQtyForComboSchemes(XElement xele, out int count, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            #region convert element value
            decimal availableQty = 0;
            long prodId = 0;
            prodId = Convert.ToInt64(xele.Attribute("ProductId").Value);
            count = 0;
            #endregion
            // Barcode-wise elements also require the row's EAN code to match the element's
            // EANCode, compared case-insensitively through ToLower.
            if (xele.Attribute("IsBarcodeWise") != null && xele.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = string.Empty;
                // Without an EANCode attribute, eanCode stays empty and is compared as it is.
                if (xele.Attribute("EANCode") != null)
                {
                    eanCode = xele.Attribute("EANCode").Value;
                }
                availableQty = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId) && x.GetStringTValue(FCols.EANCode.ToString()).ToLower().Equals(eanCode.ToLower())).Select(x => x.GetDecimalTValue(FCols.AvailableQty.ToString())).Sum();
                count = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId) && x.GetStringTValue(FCols.EANCode.ToString()).ToLower().Equals(eanCode.ToLower())).Select(x => x.GetBooleanTValue("ApplyComboSchemes").Equals(true)).ToList().Count();
            }
            else
            {
                availableQty = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId)).Select(x => x.GetDecimalTValue(FCols.AvailableQty.ToString())).Sum();
                count = _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId)).Select(x => x.GetBooleanTValue("ApplyComboSchemes").Equals(true)).ToList().Count();
            }
            return availableQty;
        }
        /// <summary>
        /// Sets DiscountAmt to 0 on the rows of the element's product, and also requires the EAN
        /// code to match when the element is barcode-wise, using the same matching as
        /// GetAvailbleQtyForComboSchemes.
        /// </summary>
        void RemoveDiscWhileCSFailed(XElement xele, ObservableCollection<FTransDynamicData> _bodyDataSource)
        {
            #region convert xml element value
            long prodId = 0;
            prodId = Convert.ToInt64(xele.Attribute("ProductId").Value);
            #endregion
            if (xele.Attribute("IsBarcodeWise") != null && xele.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = string.Empty;
                if (xele.Attribute("EANCode") != null)
                {
                    eanCode = xele.Attribute("EANCode").Value;
                }
                // ToList forces the lazy Select to run, and that run is what performs the
                // assignments; the list itself is discarded.
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId) && x.GetStringTValue(FCols.EANCode.ToString()).ToLower().Equals(eanCode.ToLower())).Select(x => { x.AssignKeyValue(FCols.DiscountAmt.ToString(), 0m); return x; }).ToList();
            }
            else
            {
                _bodyDataSource.Where(x => x.GetCMDTValue(FCols.LockedProduct.ToString()).Id.Equals(prodId)).Select(x => { x.AssignKeyValue(FCols.DiscountAmt.ToString(), 0m); return x; }).ToList();
            }
        }
        #endregion
    }
}
