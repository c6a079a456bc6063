/*
 * Finds promotional schemes in the database whose date range covers the transaction date and whose
 * branch list matches, then writes their results into the body rows of a transaction grid.
 * ApplyPOSSchemes reads the body rows through _dexph and gets the schemes from
 * GetApplicableSchemesList. It handles four scheme types in a fixed order: item-wise,
 * quantity-wise discount, amount-wise discount and amount-wise free product. Rows are matched to
 * each scheme line by product id or by brand id, and the private helpers then set or clear the
 * scheme discount, discount rate or free pieces on those rows. After each row change the helpers
 * call LostKeyboardFocus on the affected column, so the screen reacts as if the user had edited
 * that cell.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Schemes;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Has no state of its own beyond the two helper fields. GetSchemesList and
    /// GetApplicableSchemesList only read the header and query the database, while ApplyPOSSchemes
    /// changes the body rows it gets from the grid.
    /// </summary>
    public class ApplySchemesHelper
    {
        /// <summary>
        /// Supplies the body grid definition and its row collection in ApplyPOSSchemes. It must be
        /// usable before that method runs.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Shows the success message in ApplyPOSSchemes when showMSG is true.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Returns the Id and name of each scheme that is valid on the header date for the header's
        /// branch and for its customer or customer category. It gives an empty list, never null,
        /// when nothing matches.
        /// </summary>
        public List<CommonMstData> GetSchemesList(FTransDynamicData headerData)
        {
            // The SubParty id is what the query compares against each scheme's branch list.
            long partyid = headerData.GetCMDTValue(FCols.SubParty.ToString()).Id;
            // This date text is placed inside quotes in the WHERE clause and compared with
            // FromDate and ToDate, so a scheme is valid when FromDate <= date <= ToDate, both ends
            // included.
            string date = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            // The Party id is matched against each scheme's customer list. It is also used to look
            // up the party's CategoryId in MstPartyPreferences.
            long customerId = headerData.GetCMDTValue(FCols.Party.ToString()).Id;
            List<CommonMstData> schemesList = new List<CommonMstData>();
            // dbo.SplitString turns each stored list column into rows with a Name column. A list
            // entry of '1' matches whatever the branch, customer or category is, so such a scheme
            // applies to all of them. The scheme must match the branch and also match either the
            // customer or the category. Only vouchers with Status 0 are returned. DESC applies
            // only to VN, while FromDate and VS sort ascending.
            var query = @"declare @Branchid nvarchar(250) set @Branchid=" + partyid + @"
declare @Customerid nvarchar(250) set @Customerid=" + customerId + @"
SELECT  h.TransId AS Id, h.SchemeName AS Name
FROM dbo.Voucher v
JOIN dbo.FI_Trans_FMCG_SchemesHeader h ON v.TransId = h.TransId
WHERE FromDate <= '" + date + @"'
AND ToDate >='" + date + @"'
AND EXISTS (
    SELECT 1 FROM dbo.SplitString(h.BranchId) sv WHERE sv.Name = '1' OR sv.Name = @Branchid
)
AND (
    EXISTS (SELECT 1 FROM dbo.SplitString(h.CustomerId) cv WHERE cv.Name = '1' OR cv.Name = @Customerid  and cv.Name != '')
    OR EXISTS (SELECT 1 FROM dbo.SplitString(h.CategoryId) cg WHERE cg.Name = '1' 
               OR cg.Name = (SELECT CategoryId FROM dbo.MstPartyPreferences WHERE MstId = @Customerid) and cg.Name != '')
)
AND v.Status = 0
ORDER BY FromDate, v.VS, v.VN DESC;
";
            // Runs the assembled SQL and returns the rows as a DataTable.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData schemeData = new CommonMstData();
                    long id = 0;
                    // If the Id cell does not parse as a number, id stays 0. A DBNull cell, for
                    // instance, converts to empty text and gives 0.
                    Int64.TryParse(dt.Rows[i]["Id"].ToString(), out id);
                    schemeData.Id = id;
                    schemeData.Name = dt.Rows[i]["Name"].ToString();
                    schemesList.Add(schemeData);
                }
            }
            return schemesList;
        }
        /// <summary>
        /// Rows are changed in place in the grid's own collection. A later scheme type can
        /// overwrite what an earlier one wrote on the same row, because every failed check clears
        /// both the discount rate and the free quantity. For example, a product given a discount
        /// rate by an item-wise scheme loses it again if an amount-wise free product scheme on that
        /// product is not met. When showMSG is true, a message can appear once for every product
        /// pass and every brand pass of every scheme.
        /// </summary>
        public void ApplyPOSSchemes(FTransFeaturesData configData, LandevelBaseTrans fbs, bool showMSG)
        {
            // bfd holds bodyColsList, which the helpers search for the column to pass to
            // LostKeyboardFocus.
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            ObservableCollection<FTransDynamicData> _bodyDatalist = _dexph.GetBodyDataSource(bfd);

            // With no body rows the method does nothing, and nothing is reset either.
            if (_bodyDatalist != null && _bodyDatalist.Count > 0)
            {
                // Only branch, date and the header's SchemeName filter these schemes. Customer and
                // category play no part here.
                List<FMCGApplySchemeData> list = GetApplicableSchemesList(configData);
                if (list != null && list.Count > 0)
                {
                    // SchemeType is kept as the text of the enum's numeric value, so the enum is
                    // cast to long and turned into text before comparing.
                    List<FMCGApplySchemeData> itemWiseSchemes = list.Where(x => x.SchemeType == ((long)MstIdsEnum.ItemWise).ToString()).ToList();
                    if (itemWiseSchemes != null && itemWiseSchemes.Count > 0)
                    {
                        foreach (FMCGApplySchemeData schemeData in itemWiseSchemes)
                        {
                            // Scheme lines with a product id are handled in this pass and lines
                            // with a brand id in the pass below. A line that has both ids is
                            // handled in both passes.
                            List<SchemeBodyData> productItemList = schemeData._BodyList.Where(x => x.BuyProductId > 0).ToList<SchemeBodyData>();
                            if (productItemList != null && productItemList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in productItemList)
                                {
                                    if (smbodydata.BuyProductId > 0)
                                    {
                                        // Collects every body row for this product, since one
                                        // product may appear on several rows.
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            // Totals the quantity over all those rows. For
                                            // example, rows of 3 and 4 units give 7.
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            // Sums Qty over every scheme line for the same
                                            // product, so two lines of 5 each make a threshold of
                                            // 10. The outer loop also visits each such line, which
                                            // repeats the same result.
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.Qty);
                                            // The discount rate is summed the same way, across all
                                            // lines of this product in the scheme.
                                            decimal discRate = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.DiscRate);
                                            // With a threshold of 5, a row total of 7 applies the
                                            // rate and a total of 4 clears it. A zero threshold or
                                            // zero rate always clears.
                                            if (schemeqty > 0 && discRate > 0 && (schemeqty <= bodyqty))
                                            {
                                                // Applies the rate to every matching row in full,
                                                // not just to the quantity above the threshold.
                                                ApplyDiscRateSchemeToRow(discRate, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                // Clears both the rate and the free quantity, so
                                                // earlier scheme results on these rows do not carry
                                                // over.
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }                                            
                                        }
                                    }
                                    
                                }
                                // Shown whenever the scheme has product lines, whether or not any
                                // row matched or met the threshold.
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                            List<SchemeBodyData> brandList = schemeData._BodyList.Where(x => x.BuyBrandId > 0).ToList<SchemeBodyData>();
                            if (brandList != null && brandList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in brandList)
                                {
                                    if (smbodydata.BuyBrandId > 0)
                                    {
                                        // Brand matching reads the row's ProductId_BrandId value
                                        // instead of ProductId, and all rows of that brand count
                                        // together.
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue("ProductId_BrandId").Id.Equals(smbodydata.BuyBrandId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            // The brand pass sums quantity, threshold and rate
                                            // exactly as the product pass does, but over every row
                                            // and scheme line of the brand.
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.Qty);
                                            decimal discRate = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.DiscRate);
                                            if (schemeqty > 0 && discRate > 0 && (schemeqty <= bodyqty))
                                            {
                                                ApplyDiscRateSchemeToRow(discRate, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                        }
                    }

                    // Quantity-wise discount schemes use the same quantity threshold, but their
                    // Disc is an amount per unit rather than a rate.
                    List<FMCGApplySchemeData> qtyWiseDiscountSchemes = list.Where(x => x.SchemeType == ((long)MstIdsEnum.QtyWiseDiscount).ToString()).ToList();
                    if (qtyWiseDiscountSchemes != null && qtyWiseDiscountSchemes.Count > 0)
                    {
                        foreach (FMCGApplySchemeData schemeData in qtyWiseDiscountSchemes)
                        {
                            List<SchemeBodyData> productItemList = schemeData._BodyList.Where(x => x.BuyProductId > 0).ToList<SchemeBodyData>();
                            if (productItemList != null && productItemList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in productItemList)
                                {
                                    if (smbodydata.BuyProductId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.Qty);
                                            // Per-unit discount summed over this product's scheme
                                            // lines. ApplyDiscSchemeToRow multiplies it by each
                                            // row's quantity.
                                            decimal disc = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.Disc);
                                            if (schemeqty > 0 && disc > 0 && (schemeqty <= bodyqty))
                                            {
                                                // The same per-unit amount goes to every matching
                                                // row, each scaled by that row's own quantity.
                                                ApplyDiscSchemeToRow(disc, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                // On failure only SchDiscRate, PieceFreeQty and
                                                // IsScheme are reset. An SchDisc written earlier
                                                // stays on the row.
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }
                                        }

                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                            List<SchemeBodyData> brandList = schemeData._BodyList.Where(x => x.BuyBrandId > 0).ToList<SchemeBodyData>();
                            if (brandList != null && brandList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in brandList)
                                {
                                    if (smbodydata.BuyBrandId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue("ProductId_BrandId").Id.Equals(smbodydata.BuyBrandId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.Qty);
                                            // Brand version of the per-unit discount, summed over
                                            // all scheme lines for the brand.
                                            decimal disc = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.Disc);
                                            if (schemeqty > 0 && disc > 0 && (schemeqty <= bodyqty))
                                            {
                                                ApplyDiscSchemeToRow(disc, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                        }
                    }

                    // Amount-wise discount schemes compare gross value instead of quantity, and
                    // then apply a discount rate.
                    List<FMCGApplySchemeData> amtWiseDiscSchemes = list.Where(x => x.SchemeType == ((long)MstIdsEnum.AmtWiseDiscount).ToString()).ToList();
                    if (amtWiseDiscSchemes != null && amtWiseDiscSchemes.Count > 0)
                    {
                        foreach (FMCGApplySchemeData schemeData in amtWiseDiscSchemes)
                        {
                            List<SchemeBodyData> productItemList = schemeData._BodyList.Where(x => x.BuyProductId > 0).ToList<SchemeBodyData>();
                            if (productItemList != null && productItemList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in productItemList)
                                {
                                    if (smbodydata.BuyProductId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            // Example: rows with gross 600 and 500 total 1100.
                                            // Against a scheme gross of 1000 the rate is applied,
                                            // while a total of 900 clears it.
                                            decimal bodygross = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString()));
                                            decimal schemegross = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.Gross);
                                            decimal discRate = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.DiscRate);
                                            if (schemegross > 0 && discRate > 0 && (schemegross <= bodygross))
                                            {
                                                ApplyDiscRateSchemeToRow(discRate, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                            List<SchemeBodyData> brandList = schemeData._BodyList.Where(x => x.BuyBrandId > 0).ToList<SchemeBodyData>();
                            if (brandList != null && brandList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in brandList)
                                {
                                    if (smbodydata.BuyBrandId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue("ProductId_BrandId").Id.Equals(smbodydata.BuyBrandId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            decimal bodygross = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString()));
                                            // The brand threshold is the sum of Gross over the
                                            // brand's scheme lines, checked against the brand
                                            // rows' combined gross.
                                            decimal schemegross = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.Gross);
                                            decimal discRate = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.DiscRate);
                                            if (schemegross > 0 && discRate > 0 && (schemegross <= bodygross))
                                            {
                                                ApplyDiscRateSchemeToRow(discRate, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                        }
                    }

                    // Free product schemes use the scheme Qty as the step size: every full step of
                    // bought quantity earns FreeQty free pieces.
                    List<FMCGApplySchemeData> amtWiseFreeProductSchemes = list.Where(x => x.SchemeType == ((long)MstIdsEnum.AmtWiseFreeProduct).ToString()).ToList();
                    if (amtWiseFreeProductSchemes != null && amtWiseFreeProductSchemes.Count > 0)
                    {
                        foreach (FMCGApplySchemeData schemeData in amtWiseFreeProductSchemes)
                        {
                            List<SchemeBodyData> productItemList = schemeData._BodyList.Where(x => x.BuyProductId > 0).ToList<SchemeBodyData>();
                            if (productItemList != null && productItemList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in productItemList)
                                {
                                    if (smbodydata.BuyProductId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.Qty);
                                            // Free pieces per step, summed over this product's
                                            // scheme lines.
                                            decimal freeqty = schemeData._BodyList.Where(x => x.BuyProductId.Equals(filterList[0].GetCMDTValue(FCols.ProductId.ToString()).Id)).Sum(x => x.FreeQty);
                                            if (schemeqty > 0 && freeqty > 0 && (schemeqty <= bodyqty))
                                            {
                                                // schemeqty is passed as the divisor that splits
                                                // each row's quantity into full steps.
                                                ApplyFreeQtySchemeToRow(freeqty, schemeqty, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                // The resets run in the opposite order here, but
                                                // both set IsScheme to 0, so the result is the same.
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                            List<SchemeBodyData> brandList = schemeData._BodyList.Where(x => x.BuyBrandId > 0).ToList<SchemeBodyData>();
                            if (brandList != null && brandList.Count > 0)
                            {
                                foreach (SchemeBodyData smbodydata in brandList)
                                {
                                    if (smbodydata.BuyBrandId > 0)
                                    {
                                        List<FTransDynamicData> filterList = _bodyDatalist.Where(x => x.GetCMDTValue("ProductId_BrandId").Id.Equals(smbodydata.BuyBrandId)).ToList();
                                        if (filterList != null && filterList.Count > 0)
                                        {
                                            decimal bodyqty = filterList.Sum(x => x.GetDecimalTValue(FMCGCols.QtyInBU.ToString()));
                                            decimal schemeqty = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.Qty);
                                            // Brand version of the free pieces per step.
                                            decimal freeqty = schemeData._BodyList.Where(x => x.BuyBrandId.Equals(filterList[0].GetCMDTValue("ProductId_BrandId").Id)).Sum(x => x.FreeQty);
                                            if (schemeqty > 0 && freeqty > 0 && (schemeqty <= bodyqty))
                                            {
                                                // Steps are counted per row, not over the brand
                                                // total that passed the check.
                                                ApplyFreeQtySchemeToRow(freeqty, schemeqty, bfd, fbs, filterList);
                                            }
                                            else
                                            {
                                                AssignFreeQtyToZero(bfd, filterList, fbs);
                                                AssignDiscRateToZero(bfd, filterList, fbs);
                                            }
                                        }
                                    }
                                }
                                if (showMSG)
                                {
                                    _msgh.MessageBox(MessageType.Success, "Scheme Applied.");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When no scheme applies to the header at all, every body row is cleared of
                    // scheme discount rate and free pieces.
                    AssignDiscRateToZero(bfd, _bodyDatalist.ToList(), fbs);
                    AssignFreeQtyToZero(bfd, _bodyDatalist.ToList(), fbs);
                }
            }
        }
        /// <summary>
        /// Returns each matching scheme with its name, voucher number, type and parsed body lines.
        /// It gives an empty list, never null, when nothing matches.
        /// </summary>
        public List<FMCGApplySchemeData> GetApplicableSchemesList(FTransFeaturesData configData)
        {
            List<FMCGApplySchemeData> schemesList = new List<FMCGApplySchemeData>();
            long branchId = configData._headerData.GetCMDTValue(FCols.SubParty.ToString()).Id;
            string date = configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            // Used with LIKE, so wildcard characters in the header's scheme name act as patterns.
            string schemeName = configData._headerData.GetStringTValue(FMCGCols.SchemeName.ToString());
            // Single quotes in the scheme name are doubled so the name stays inside one SQL
            // literal. CROSS APPLY gives one result row for each branch entry that matches, so a
            // scheme listing both '1' and this branch comes back twice. FOR XML RAW turns each
            // body row into a Body element under BodyData, with its columns as attributes. Results
            // are sorted by FromDate ascending, then by VNo descending.
            var query = @"declare @Branchid nvarchar(250) set @Branchid=" + branchId + @"
declare @SchemeName nvarchar(250) set @SchemeName= '" + schemeName?.Replace("'", "''") + @"'
Begin
 select h.BranchId,h.FromDate,h.ToDate,h.SchemeName,h.SchemeType,dbo.VoucherSeriesNo(h.Transid) as VNo,
 Cast((select * from dbo.FI_Trans_FMCG_SchemesBody b where h.TransId = b.TransId
 For XML RAW('Body'),root('BodyData')) as XML) as Body
from dbo.voucher v
join dbo.FI_Trans_FMCG_SchemesHeader h on v.TransId = h.TransId
CROSS APPLY dbo.SplitString(h.BranchId) sv
where FromDate <= '" + date + @"' and ToDate >= '" + date + @"'
And h.SchemeName Like @SchemeName
AND (sv.Name = '1' OR sv.Name = @Branchid)
order by FromDate,VNo desc
end";
            // Each returned row becomes one FMCGApplySchemeData.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FMCGApplySchemeData applySchemeData = new FMCGApplySchemeData();
                    applySchemeData.SchemeName = dt.Rows[i]["SchemeName"].ToString();
                    applySchemeData.VNo = dt.Rows[i]["VNo"].ToString();
                    applySchemeData.SchemeType = dt.Rows[i]["SchemeType"].ToString();
                    // _BodyList is created for each row here. A DBNull Body turns into empty text,
                    // so its list simply stays empty.
                    if (dt.Rows[i]["Body"] != null)
                    {
                        applySchemeData._BodyList = new List<SchemeBodyData>();
                        string bodyString = dt.Rows[i]["Body"].ToString();
                        if (!string.IsNullOrEmpty(bodyString))
                        {
                            // Each child element is one scheme body row, read from its attributes.
                            foreach (var tranrow in XElement.Parse(bodyString).Elements())
                            {
                                SchemeBodyData schemeTransBodyData = new SchemeBodyData();
                                // Each of these attributes must be present. FOR XML RAW leaves out
                                // columns that are NULL, and reading .Value on a missing attribute
                                // throws.
                                schemeTransBodyData.BuyProductId = Convert.ToInt64(tranrow.Attribute("BuyProductId").Value);
                                schemeTransBodyData.BuyBrandId = Convert.ToInt64(tranrow.Attribute("BuyBrandId").Value);
                                schemeTransBodyData.Qty = Convert.ToDecimal(tranrow.Attribute("Qty").Value);
                                schemeTransBodyData.Gross = Convert.ToDecimal(tranrow.Attribute("Gross").Value);
                                schemeTransBodyData.DiscRate = Convert.ToDecimal(tranrow.Attribute("DiscRate").Value);
                                schemeTransBodyData.Disc = Convert.ToDecimal(tranrow.Attribute("Disc").Value);
                                schemeTransBodyData.FreeQty = Convert.ToDecimal(tranrow.Attribute("FreeQty").Value);
                                applySchemeData._BodyList.Add(schemeTransBodyData);
                            }
                        }
                    }
                    schemesList.Add(applySchemeData);
                }
            }
            return schemesList;
        }
        /// <summary>
        /// Gives every row the same scheme discount rate and marks it as a scheme row. It then
        /// fires LostKeyboardFocus on the SchDiscRate column so the screen reacts as if the user
        /// had edited that cell. If the grid has no such column, the values are still set but no
        /// event fires.
        /// </summary>
        private void ApplyDiscRateSchemeToRow(decimal discRate, BFD bfd, LandevelBaseTrans fbs, List<FTransDynamicData> filterList)
        {
            foreach (FTransDynamicData trn in filterList)
            {
                if (discRate > 0)
                {
                    trn.AssignKeyValue(FMCGCols.SchDiscRate.ToString(), discRate);
                    trn.AssignKeyValue(FMCGCols.IsScheme.ToString(), 1);
                    // The column is looked up again for each row, and only its first match is
                    // used.
                    TransColumnPropertiesData discrateCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.SchDiscRate.ToString())).FirstOrDefault();
                    if (discrateCol != null)
                    {
                        fbs.LostKeyboardFocus(discrateCol.Element, discrateCol, trn);
                    }
                }
            }
        }
        /// <summary>
        /// Turns a per-unit discount into an amount for each row. It clears any discount rate
        /// first, so the rate and the amount are not both in effect.
        /// </summary>
        private void ApplyDiscSchemeToRow(decimal disc, BFD bfd, LandevelBaseTrans fbs, List<FTransDynamicData> filterList)
        {
            foreach (FTransDynamicData trn in filterList)
            {
                if (disc > 0)
                {
                    // Example: a discount of 2.5 per unit on a row with QtyInBU 4 gives SchDisc
                    // 10.
                    decimal _disc = trn.GetDecimalTValue(FMCGCols.QtyInBU.ToString()) * disc;
                    trn.AssignKeyValue(FMCGCols.SchDiscRate.ToString(), 0m);
                    trn.AssignKeyValue(FMCGCols.SchDisc.ToString(), _disc);
                    trn.AssignKeyValue(FMCGCols.IsScheme.ToString(), 1);
                    // LostKeyboardFocus is fired on the SchDisc column, not the rate column.
                    TransColumnPropertiesData discrateCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.SchDisc.ToString())).FirstOrDefault();
                    if (discrateCol != null)
                    {
                        fbs.LostKeyboardFocus(discrateCol.Element, discrateCol, trn);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the scheme discount rate and the scheme flag on each given row, then fires
        /// LostKeyboardFocus on the SchDiscRate column. SchDisc is not changed here. A null or
        /// empty list does nothing.
        /// </summary>
        private void AssignDiscRateToZero(BFD bfd, List<FTransDynamicData> finalList, LandevelBaseTrans fbs)
        {
            if (finalList != null && finalList.Count > 0)
            {
                for (int i = 0; i < finalList.Count; i++)
                {
                    finalList[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), 0);
                    finalList[i].AssignKeyValue(FMCGCols.IsScheme.ToString(), 0);
                    TransColumnPropertiesData discrateCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.SchDiscRate.ToString())).FirstOrDefault();
                    if (discrateCol != null)
                    {
                        fbs.LostKeyboardFocus(discrateCol.Element, discrateCol, finalList[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Sets free pieces on each row from how many full validaQty steps that row's own quantity
        /// holds.
        /// </summary>
        private void ApplyFreeQtySchemeToRow(decimal freeQty, decimal validaQty, BFD bfd, LandevelBaseTrans fbs, List<FTransDynamicData> filterList)
        {
            foreach (FTransDynamicData trn in filterList)
            {
                if (freeQty > 0)
                {
                    // Integer division drops any remainder. With QtyInBU 11 and validaQty 5 there
                    // are 2 steps. Rows of 3 and 4 give 0 steps each, even though their total of 7
                    // passed the caller's check. Convert.ToInt32 rounds fractional decimals to the
                    // nearest whole number.
                    int qty = trn.GetIntTValue(FMCGCols.QtyInBU.ToString()) / Convert.ToInt32(validaQty);
                    // With a FreeQty of 1 per step, 2 steps give 2 free pieces.
                    int value = Convert.ToInt32(freeQty) * qty;
                    trn.AssignKeyValue(FMCGCols.PieceFreeQty.ToString(), value);
                    trn.AssignKeyValue(FMCGCols.IsScheme.ToString(), 1);
                    // LostKeyboardFocus is fired on the PieceFreeQty column so the screen can
                    // react to the new free quantity.
                    TransColumnPropertiesData pieceFreeQtyCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.PieceFreeQty.ToString())).FirstOrDefault();
                    if (pieceFreeQtyCol != null)
                    {
                        fbs.LostKeyboardFocus(pieceFreeQtyCol.Element, pieceFreeQtyCol, trn);
                    }
                }
            }
        }
        /// <summary>
        /// Clears free pieces and the scheme flag on each given row, then fires LostKeyboardFocus
        /// on the PieceFreeQty column. A null or empty list does nothing.
        /// </summary>
        private void AssignFreeQtyToZero(BFD bfd, List<FTransDynamicData> finalList, LandevelBaseTrans fbs)
        {
            if (finalList != null && finalList.Count > 0)
            {
                for (int i = 0; i < finalList.Count; i++)
                {
                    finalList[i].AssignKeyValue(FMCGCols.PieceFreeQty.ToString(), 0);
                    // IsScheme is a single flag per row, so whichever helper writes it last
                    // decides its value.
                    finalList[i].AssignKeyValue(FMCGCols.IsScheme.ToString(), 0);
                    TransColumnPropertiesData discrateCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FMCGCols.PieceFreeQty.ToString())).FirstOrDefault();
                    if (discrateCol != null)
                    {
                        fbs.LostKeyboardFocus(discrateCol.Element, discrateCol, finalList[i]);
                    }
                }
            }
        }
    }
}
