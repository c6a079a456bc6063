/*
 * Applies active sales schemes to the body rows of a point-of-sale transaction by writing discount
 * values into the matching rows. ApplyPOSSchemes takes the B1 tab's rows and drops those flagged
 * IsScheme. It then loads the schemes valid for the header's branch and voucher date through
 * GetApplicableSchemesList, and runs every Buy scheme and then every value-based scheme against
 * rows matched by barcode, product, brand and category, in that order. A slab is chosen from
 * pooled quantities for Buy schemes or from pooled net amounts for value-based schemes, and the
 * private helpers write DiscRate or DiscAmt onto the rows. After each write the column and row go
 * to the transaction's LostKeyboardFocus handler, and matched rows with no fitting slab get
 * DiscRate reset to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelveLin;
using BelveLin.Helpers;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using CalroVio.Enums;
using System.Data;
using ZenviRex;
using CalveRel.Constants;
using SyveNix;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner;
using WelroLor;
namespace WelroLor.Transactions
{
    /// <summary>
    /// Keeps no per-call state in fields; every scheme list and row list is built fresh on each
    /// ApplyPOSSchemes call, so calling it again recomputes the discounts from the rows as they are
    /// at that moment.
    /// </summary>
    public class ApplySchemesHelper
    {
        /// <summary>
        /// Supplies the tab definition and its body row collection at the start of ApplyPOSSchemes;
        /// both lookups go through this helper.
        /// </summary>
        FIDevExpHelper _dexph;
        #region Constructors
        public ApplySchemesHelper()
        {
        }
        #endregion

        /// <summary>
        /// Works in place: the collection returned by GetBodyDataSource loses its scheme rows, and
        /// matched rows receive new DiscRate or DiscAmt values. Schemes run in the order
        /// GetApplicableSchemesList returns them, with Buy schemes before value-based ones. When
        /// two schemes, or two match passes of one scheme, hit the same row, the one processed
        /// later writes last.
        /// </summary>
        public void ApplyPOSSchemes(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination, LandevelBaseTrans fbs)
        {
                // The B1 tab's BFD is passed on to every helper, which searches its bodyColsList
                // for the DiscRate and DiscAmt columns before notifying fbs.
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);
                var tabulatedBody = _dexph.GetBodyDataSource(bfd);
                // With no body rows nothing happens at all, and the schemes are not even loaded
                // from the database.
                if (tabulatedBody != null && tabulatedBody.Count > 0)
                {
                    // Flagged rows are first copied into a separate list by ToList and removed
                    // afterwards; removing them while the Where query was still enumerating the
                    // same collection would change it mid-enumeration.
                    List<FTransDynamicData> bodyDatas = tabulatedBody.Where(x => x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(true)).ToList();
                    if (bodyDatas != null && bodyDatas.Count > 0)
                    {
                        for (int i = 0; i < bodyDatas.Count; i++)
                        {
                            // Removal is by reference, leaving only rows without the IsScheme flag
                            // for the matching passes below.
                            tabulatedBody.Remove(bodyDatas[i]);
                        }
                    }

                    // Queries the database on every call; when no scheme is active an empty list
                    // comes back, which simply skips both scheme loops.
                    List<CYRARELApplySchemeData> list = GetApplicableSchemesList(configData);
                    if (list != null)
                    {
                        //BUY SCHEME
                        List<CYRARELApplySchemeData> BuyschemeList = list.Where(x => x.SchemeType == Convert.ToInt64(SchemeType.Buy).ToString()).ToList();
                        // SchemeType is held as the numeric text of the enum value, so the filter
                        // above compares against Convert.ToInt64(SchemeType.Buy) turned into a
                        // string.
                        if (BuyschemeList != null && BuyschemeList.Count > 0)
                        {
                            // Each Buy scheme is handled on its own: its _BodyList entries decide
                            // which rows it covers, and its _QtySlabList holds the quantity tiers
                            // tried against those rows.
                            foreach (var smData in BuyschemeList)
                            {
                                if (smData._BodyList != null)
                                {
                                    // Barcode pass: only body entries with a non-empty BuyBarcode
                                    // take part. The product, brand and category passes below
                                    // select entries by a positive id in the same way and share
                                    // the same slab logic.
                                    List<SchemeBodyData> schemebodyData = smData._BodyList.Where(x => !string.IsNullOrEmpty(x.BuyBarcode)).ToList();
                                    if (schemebodyData != null)
                                    {
                                        // Gathers every row matched by any barcode entry of this
                                        // scheme; a row matched by two entries is added twice and
                                        // its Qty is counted twice in the total.
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData)
                                        {
                                            if (!string.IsNullOrEmpty(smbodydata.BuyBarcode))
                                            {
                                                // The row's barcode has commas trimmed from both
                                                // ends before an exact, case-sensitive comparison,
                                                // so a row barcode "ABC," matches the entry "ABC"
                                                // but "abc" does not.
                                                var examplebarcode = tabulatedBody.Where(x => x.GetStringTValue(FCols.BarCode.ToString()).Trim(',').Equals(smbodydata.BuyBarcode)).OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }
                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            // Resorting the combined list by Rate ascending puts
                                            // the cheapest rows first, which is the order in which
                                            // BOGOApplyScheme hands out free quantity.
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            // Quantities of all matched rows are pooled, so a slab
                                            // can be reached across several lines: rows of Qty 2
                                            // and 1 give a total of 3.
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                            // A slab matches when the total lies between its
                                            // FromQty plus GetQty and the next slab's FromQty plus
                                            // GetQty minus one; the last slab is capped only by
                                            // int.MaxValue. LastOrDefault keeps the latest match
                                            // in list order. With slabs (FromQty 2, GetQty 1) and
                                            // (FromQty 4, GetQty 2), a total of 3 or 5 picks the
                                            // first (range 3 to 5), 6 picks the second, and 2
                                            // matches none.
                                            var applicableSlab = smData._QtySlabList.Where((slab, index) =>
                                            {
                                                // The neighbour used for the upper bound is simply
                                                // the next element in the list, so slab order as
                                                // loaded from the XML decides the ranges.
                                                var nextSlab = (index < smData._QtySlabList.Count - 1) ? smData._QtySlabList[index + 1] : null;

                                                decimal lowerLimit = slab.FromQty + slab.GetQty;
                                                decimal upperLimit = (nextSlab != null) ? (nextSlab.FromQty + (nextSlab.GetQty - 1)) : int.MaxValue;
                                                return (totalQty >= lowerLimit && totalQty <= upperLimit);
                                            }).LastOrDefault();
                                            // A slab with GetQty above zero gives free units,
                                            // spread over rows by BOGOApplyScheme; with GetQty
                                            // zero, the slab's flat discount goes to every matched
                                            // row through ApplyBuySchemeToRow.
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.GetQty > 0)
                                                {
                                                    BOGOApplyScheme(applicableSlab, bfd, fbs, rowData);
                                                }
                                                else
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyBuySchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // No slab fits the pooled quantity, so DiscRate on
                                                // these rows is reset to zero; DiscAmt is left as it
                                                // is.
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }

                                        }
                                    }
                                    //Prodcut
                                    List<SchemeBodyData> schemebodyData1 = smData._BodyList.Where(x => x.BuyProductId > 0).ToList();
                                    // Product pass: rows whose ProductID id equals an entry's
                                    // BuyProductId are pooled, and the slab choice and application
                                    // are the same as in the barcode pass.
                                    if (schemebodyData1 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData1)
                                        {
                                            if (smbodydata.BuyProductId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            // Matches in this pass are not sorted per entry, but
                                            // the whole list is sorted by Rate here before slabs
                                            // are tested, so BOGO still starts from the cheapest
                                            // row.
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                            var applicableSlab = smData._QtySlabList.Where((slab, index) =>
                                            {
                                                var nextSlab = (index < smData._QtySlabList.Count - 1) ? smData._QtySlabList[index + 1] : null;

                                                decimal lowerLimit = slab.FromQty + slab.GetQty;
                                                decimal upperLimit = (nextSlab != null) ? (nextSlab.FromQty + (nextSlab.GetQty - 1)) : int.MaxValue;
                                                return (totalQty >= lowerLimit && totalQty <= upperLimit);
                                            }).LastOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.GetQty > 0)
                                                {
                                                    BOGOApplyScheme(applicableSlab, bfd, fbs, rowData);
                                                }
                                                else
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyBuySchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }
                                    }
                                    //Brand
                                    List<SchemeBodyData> schemebodyData2 = smData._BodyList.Where(x => x.BuyBrandId > 0).ToList();
                                    // Brand pass: rows are matched on the id held in the SRAttr
                                    // column against BuyBrandId.
                                    if (schemebodyData2 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData2)
                                        {
                                            if (smbodydata.BuyBrandId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.SRAttr.ToString()).Id.Equals(smbodydata.BuyBrandId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                            var applicableSlab = smData._QtySlabList.Where((slab, index) =>
                                            {
                                                var nextSlab = (index < smData._QtySlabList.Count - 1) ? smData._QtySlabList[index + 1] : null;

                                                decimal lowerLimit = slab.FromQty + slab.GetQty;
                                                decimal upperLimit = (nextSlab != null) ? (nextSlab.FromQty + (nextSlab.GetQty - 1)) : int.MaxValue;
                                                return (totalQty >= lowerLimit && totalQty <= upperLimit);
                                            }).LastOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.GetQty > 0)
                                                {
                                                    BOGOApplyScheme(applicableSlab, bfd, fbs, rowData);
                                                }
                                                else
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyBuySchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }
                                    }
                                    //Category
                                    List<SchemeBodyData> schemebodyData3 = smData._BodyList.Where(x => x.BuyCategoryId > 0).ToList();
                                    // Category pass: rows are matched on the id in the
                                    // CategoryAttr column. It runs last for the scheme, so its
                                    // values are the last ones written to rows that an earlier
                                    // pass also touched.
                                    if (schemebodyData3 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData3)
                                        {
                                            if (smbodydata.BuyCategoryId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.CategoryAttr.ToString()).Id.Equals(smbodydata.BuyCategoryId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                            var applicableSlab = smData._QtySlabList.Where((slab, index) =>
                                            {
                                                var nextSlab = (index < smData._QtySlabList.Count - 1) ? smData._QtySlabList[index + 1] : null;

                                                decimal lowerLimit = slab.FromQty + slab.GetQty;
                                                decimal upperLimit = (nextSlab != null) ? (nextSlab.FromQty + (nextSlab.GetQty - 1)) : int.MaxValue;
                                                return (totalQty >= lowerLimit && totalQty <= upperLimit);
                                            }).LastOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.GetQty > 0)
                                                {
                                                    BOGOApplyScheme(applicableSlab, bfd, fbs, rowData);
                                                }
                                                else
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyBuySchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Value Based SCHEME
                        List<CYRARELApplySchemeData> ValueBSchemeList = list.Where(x => x.SchemeType == Convert.ToInt64(SchemeType.ValueBased).ToString()).ToList();
                        // Value-based schemes run only after every Buy scheme has been processed,
                        // so their writes come after any Buy writes on the same rows.
                        if (ValueBSchemeList != null && ValueBSchemeList.Count > 0)
                        {
                            foreach (var smData in ValueBSchemeList)
                            {
                                if (smData._BodyList != null)
                                {
                                    // Uses the same four passes as the Buy schemes, but each pass
                                    // chooses its slab from the summed NetAmt of its rows instead
                                    // of their quantity.
                                    List<SchemeBodyData> schemebodyData = smData._BodyList.Where(x => !string.IsNullOrEmpty(x.BuyBarcode)).ToList();
                                    if (schemebodyData != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData)
                                        {
                                            if (!string.IsNullOrEmpty(smbodydata.BuyBarcode))
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetStringTValue(FCols.BarCode.ToString()).Trim(',').Equals(smbodydata.BuyBarcode)).OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }
                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            // Despite its name, totalQty holds money here: the
                                            // summed NetAmt of all matched rows.
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));
                                            // Bounds are exclusive on both sides. With a slab from
                                            // 1000 to 5000, a total of exactly 1000 or 5000
                                            // matches nothing, while 1000.01 matches. When ranges
                                            // overlap, FirstOrDefault takes the first slab in list
                                            // order.
                                            var applicableSlab = smData._ValueBasedList.Where(x => x.FromValue < totalQty && x.ToValue > totalQty).FirstOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                // DiscRate takes precedence and is written as a
                                                // percentage to every row. Only when it is zero is a
                                                // positive Disc amount split across the rows by
                                                // ApplyValueDiscSchemeToRow. A slab with neither
                                                // value leaves the rows unchanged.
                                                if (applicableSlab.DiscRate > 0)
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyValueDiscRateSchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }
                                                else if (applicableSlab.Disc > 0)
                                                {
                                                    ApplyValueDiscSchemeToRow(applicableSlab, bfd, rowData, fbs);
                                                }
                                            }
                                            else
                                            {
                                                // Without a fitting value slab, DiscRate on these
                                                // rows is reset to zero, just as in the Buy passes.
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }

                                        }
                                    }
                                    //Prodcut
                                    List<SchemeBodyData> schemebodyData1 = smData._BodyList.Where(x => x.BuyProductId > 0).ToList();
                                    // Product pass for value-based schemes: rows are matched on
                                    // ProductID and their NetAmt is pooled.
                                    if (schemebodyData1 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData1)
                                        {
                                            if (smbodydata.BuyProductId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.ProductID.ToString()).Id.Equals(smbodydata.BuyProductId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));

                                            var applicableSlab = smData._ValueBasedList.Where(x => x.FromValue < totalQty && x.ToValue > totalQty).FirstOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.DiscRate > 0)
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyValueDiscRateSchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }
                                                else if (applicableSlab.Disc > 0)
                                                {
                                                    ApplyValueDiscSchemeToRow(applicableSlab, bfd, rowData, fbs);
                                                }
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }
                                    }
                                    //Brand
                                    List<SchemeBodyData> schemebodyData2 = smData._BodyList.Where(x => x.BuyBrandId > 0).ToList();
                                    // Brand pass for value-based schemes, matching rows on the
                                    // SRAttr id.
                                    if (schemebodyData2 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData2)
                                        {
                                            if (smbodydata.BuyBrandId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.SRAttr.ToString()).Id.Equals(smbodydata.BuyBrandId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));
                                            var applicableSlab = smData._ValueBasedList.Where(x => x.FromValue < totalQty && x.ToValue > totalQty).FirstOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.DiscRate > 0)
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyValueDiscRateSchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }
                                                else if (applicableSlab.Disc > 0)
                                                {
                                                    ApplyValueDiscSchemeToRow(applicableSlab, bfd, rowData, fbs);
                                                }
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }
                                    }
                                    //Category
                                    List<SchemeBodyData> schemebodyData3 = smData._BodyList.Where(x => x.BuyCategoryId > 0).ToList();
                                    // Category pass for value-based schemes, matching rows on the
                                    // CategoryAttr id; it is the last pass for each scheme.
                                    if (schemebodyData3 != null)
                                    {
                                        List<FTransDynamicData> rowData = new List<FTransDynamicData>();
                                        foreach (var smbodydata in schemebodyData3)
                                        {
                                            if (smbodydata.BuyCategoryId > 0)
                                            {
                                                var examplebarcode = tabulatedBody.Where(x => x.GetCMDTValue(FCols.CategoryAttr.ToString()).Id.Equals(smbodydata.BuyCategoryId)).ToList();
                                                if (examplebarcode != null && examplebarcode.Count > 0)
                                                {
                                                    rowData.AddRange(examplebarcode);
                                                }

                                            }
                                        }
                                        if (rowData != null && rowData.Count > 0)
                                        {
                                            rowData = rowData.OrderBy(y => y.GetDecimalTValue(FCols.Rate.ToString())).ToList();
                                            decimal totalQty = rowData.Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));
                                            var applicableSlab = smData._ValueBasedList.Where(x => x.FromValue < totalQty && x.ToValue > totalQty).FirstOrDefault();
                                            if (applicableSlab != null)
                                            {
                                                if (applicableSlab.DiscRate > 0)
                                                {
                                                    foreach (var rd in rowData)
                                                    {
                                                        ApplyValueDiscRateSchemeToRow(applicableSlab, bfd, rd, fbs);
                                                    }
                                                }
                                                else if (applicableSlab.Disc > 0)
                                                {
                                                    ApplyValueDiscSchemeToRow(applicableSlab, bfd, rowData, fbs);
                                                }
                                            }
                                            else
                                            {
                                                AssignDiscRateToZero(bfd, rowData, fbs);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Counts the free units earned by complete buy-plus-get groups. With totalQty 7, buyQty 2
        /// and getQty 1, groups of 3 fit twice, giving 2 free; totalQty 5 gives 1. Units in an
        /// incomplete group earn nothing. The caller casts its decimal quantities to int first, so
        /// 7.9 counts as 7.
        /// </summary>
        private decimal CalculateFreeQty(int totalQty, int buyQty, int getQty)
        {
            // Calculate how many times the scheme is applicable
            int schemeCount = totalQty / (buyQty + getQty);

            // Calculate remaining quantity that doesn't qualify for a full scheme
            int remainingQty = totalQty % (buyQty + getQty);

            // Calculate free quantity for complete scheme groups
            return schemeCount * getQty;
        }
        //Buy
        private void BOGOApplyScheme(SchemeBuyData applicableSlab, BFD bfd, LandevelBaseTrans fbs, List<FTransDynamicData> filterList)
        {
            // Spreads the free quantity over the rows in list order. The callers sort rows by Rate
            // ascending, so the cheapest units become free first. The slab's FromQty is passed as
            // the buy quantity and GetQty as the free quantity per group.
            decimal totalQty = filterList.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
            decimal rmtQty = CalculateFreeQty((int)totalQty, (int)applicableSlab.FromQty, (int)applicableSlab.GetQty);
            // rmtQty is the free quantity still to hand out. Trace with rmtQty 2, rows of Qty 1
            // then 3, and a slab DiscRate of 100: the first row fits whole, gets DiscRate 100 and
            // leaves 1. The second row gets 1 / 3 * 100 = 33.33, and rmtQty drops to 0.
            foreach (var rd in filterList)
            {
                // Once the free quantity is used up, each further row has the slab's discount
                // field reset to zero. For a FixedRate slab this happens only on rows priced above
                // the fixed rate.
                if (rmtQty <= 0)
                {
                    if (applicableSlab.DiscRate > 0)
                    {
                        rd.AssignKeyValue(FCols.DiscRate.ToString(), 0);
                        var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                        if (column != null)
                        {
                            fbs.LostKeyboardFocus(column.Element, column, rd);
                        }
                    }
                    else if (applicableSlab.Disc > 0)
                    {
                        rd.AssignKeyValue(FCols.DiscAmt.ToString(), 0);
                        var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                        if (column != null)
                        {
                            fbs.LostKeyboardFocus(column.Element, column, rd);
                        }
                    }
                    else if (applicableSlab.FixedRate > 0)
                    {
                        var Qty = rd.GetDecimalTValue(FCols.Qty.ToString());
                        var Rate = rd.GetDecimalTValue(FCols.Rate.ToString());
                        if (Rate > applicableSlab.FixedRate)
                        {
                            // The FixedRate reset writes a zero DiscAmt only on rows whose Rate
                            // exceeds FixedRate, which are the same rows the FixedRate branches
                            // below would discount.
                            decimal totalamt = 0;
                            rd.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                            var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                            if (column != null)
                            {
                                fbs.LostKeyboardFocus(column.Element, column, rd);
                            }
                        }
                    }
                }
                // When the row's whole quantity fits in the remaining free quantity, it gets the
                // slab's full discount and the free quantity shrinks by the row's Qty.
                var maxqty = rd.GetDecimalTValue(FCols.Qty.ToString());
                if (maxqty <= rmtQty)
                {
                    if (applicableSlab.DiscRate > 0)
                    {
                        rd.AssignKeyValue(FCols.DiscRate.ToString(), applicableSlab.DiscRate);
                        var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                        if (column != null)
                        {
                            fbs.LostKeyboardFocus(column.Element, column, rd);
                        }
                    }
                    else if (applicableSlab.Disc > 0)
                    {
                        // Disc is a per-unit amount here: Qty 3 with Disc 5 gives DiscAmt 15.
                        var totalamt = rd.GetDecimalTValue(FCols.Qty.ToString()) * applicableSlab.Disc;
                        rd.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                        var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                        if (column != null)
                        {
                            fbs.LostKeyboardFocus(column.Element, column, rd);
                        }
                    }
                    else if (applicableSlab.FixedRate > 0)
                    {
                        var totalqty = rd.GetDecimalTValue(FCols.Qty.ToString());
                        var Rate = rd.GetDecimalTValue(FCols.Rate.ToString());
                        if (Rate > applicableSlab.FixedRate)
                        {
                            // The discount brings every unit down to FixedRate: Rate 120,
                            // FixedRate 100 and Qty 2 give DiscAmt 240 - 200 = 40.
                            decimal totalamt = Rate * totalqty - (applicableSlab.FixedRate * totalqty);
                            rd.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                            var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                            if (column != null)
                            {
                                fbs.LostKeyboardFocus(column.Element, column, rd);
                            }
                        }
                    }
                    rmtQty = rmtQty - maxqty;
                    continue;
                }
                else if (maxqty > rmtQty)
                {
                    // Only part of the row is free. For a DiscRate slab, the free share of the row
                    // is written as a percentage, rmtQty / maxqty * 100, instead of the slab's own
                    // DiscRate: 1 free unit out of 3 gives 33.33.
                    if (applicableSlab.DiscRate > 0)
                    {
                        rd.AssignKeyValue(FCols.DiscRate.ToString(), rmtQty / maxqty * 100);
                        var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                        if (column != null)
                        {
                            fbs.LostKeyboardFocus(column.Element, column, rd);
                        }
                    }
                    else if (applicableSlab.Disc > 0)
                    {
                        // Disc and FixedRate discount only the rmtQty free units. The ratio test
                        // is false once rmtQty is zero, so these branches write nothing for rows
                        // after the free quantity is gone.
                        if ((rmtQty / maxqty) > 0)
                        {
                            var totalamt = rmtQty * applicableSlab.Disc;
                            rd.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                            var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                            if (column != null)
                            {
                                fbs.LostKeyboardFocus(column.Element, column, rd);
                            }
                        }
                    }
                    else if (applicableSlab.FixedRate > 0)
                    {
                        if ((rmtQty / maxqty) > 0)
                        {
                            var Rate = rd.GetDecimalTValue(FCols.Rate.ToString());
                            if (Rate > applicableSlab.FixedRate)
                            {
                                // Rate 120, FixedRate 100 and 1 remaining free unit give DiscAmt
                                // 20.
                                decimal totalamt = Rate * rmtQty - (applicableSlab.FixedRate * rmtQty);
                                rd.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                                var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                                if (column != null)
                                {
                                    fbs.LostKeyboardFocus(column.Element, column, rd);
                                }
                            }
                        }
                    }
                    // All free quantity is now used, so every later row goes through the reset
                    // block at the top of the loop.
                    rmtQty = 0;
                }
            }
        }
        /// <summary>
        /// Clears DiscRate, but not DiscAmt, on each row and notifies fbs once per row; a null or
        /// empty list does nothing.
        /// </summary>
        private void AssignDiscRateToZero(BFD bfd, List<FTransDynamicData> finalList, LandevelBaseTrans fbs)
        {
            if (finalList != null && finalList.Count > 0)
            {
                for (int i = 0; i < finalList.Count; i++)
                {
                    finalList[i].AssignKeyValue(FCols.DiscRate.ToString(), 0);
                    // The column lookup does not depend on the row, so it finds the same column on
                    // every iteration.
                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                    if (column != null)
                    {
                        fbs.LostKeyboardFocus(column.Element, column, finalList[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Applies a slab without free units to a single row. DiscRate wins over Disc, which is
        /// multiplied by Qty, and Disc wins over FixedRate; a slab with all three at zero writes
        /// nothing.
        /// </summary>
        private void ApplyBuySchemeToRow(SchemeBuyData applicableSlab, BFD bfd, FTransDynamicData rowData, LandevelBaseTrans fbs)
        {
            if (applicableSlab.DiscRate > 0)
            {
                rowData.AssignKeyValue(FCols.DiscRate.ToString(), applicableSlab.DiscRate);
                var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                if (column != null)
                {
                    fbs.LostKeyboardFocus(column.Element, column, rowData);
                }
            }
            else if (applicableSlab.Disc > 0)
            {
                // Qty 4 with Disc 2.5 gives DiscAmt 10.
                var totalamt = rowData.GetDecimalTValue(FCols.Qty.ToString()) * applicableSlab.Disc;
                rowData.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                if (column != null)
                {
                    fbs.LostKeyboardFocus(column.Element, column, rowData);
                }
            }
            else if (applicableSlab.FixedRate > 0)
            {
                var totalqty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                var Rate = rowData.GetDecimalTValue(FCols.Rate.ToString());
                // Rows already at or below FixedRate get no discount and keep whatever DiscAmt
                // they had.
                if (Rate > applicableSlab.FixedRate)
                {
                    decimal totalamt = Rate * totalqty - (applicableSlab.FixedRate * totalqty);
                    rowData.AssignKeyValue(FCols.DiscAmt.ToString(), totalamt);
                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                    if (column != null)
                    {
                        fbs.LostKeyboardFocus(column.Element, column, rowData);
                    }
                }
            }
        }
        //ValueBased
        private void ApplyValueDiscRateSchemeToRow(SchemeBuyData applicableSlab, BFD bfd, FTransDynamicData rowData, LandevelBaseTrans fbs)
        {
            // Unlike ApplyBuySchemeToRow, this helper writes Disc to DiscAmt as it is, without
            // multiplying it by Qty.
            if (applicableSlab.DiscRate > 0)
            {
                rowData.AssignKeyValue(FCols.DiscRate.ToString(), applicableSlab.DiscRate);
                var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                if (column != null)
                {
                    fbs.LostKeyboardFocus(column.Element, column, rowData);
                }
            }
            else if (applicableSlab.Disc > 0)
            {
                rowData.AssignKeyValue(FCols.DiscAmt.ToString(), applicableSlab.Disc);
                var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscAmt.ToString())).FirstOrDefault();
                if (column != null)
                {
                    fbs.LostKeyboardFocus(column.Element, column, rowData);
                }
            }
        }
        /// <summary>
        /// Splits a slab's Disc amount over the rows in proportion to their NetAmt, then derives
        /// each row's DiscRate from its new DiscAmt and NetAmt. Rows with NetAmt 300 and 700 and a
        /// Disc of 100 get DiscAmt 30 and 70. A zero total skips the whole split, which also avoids
        /// dividing by zero.
        /// </summary>
        private void ApplyValueDiscSchemeToRow(SchemeBuyData applicableSlab, BFD bfd, List<FTransDynamicData> finalList, LandevelBaseTrans fbs)
        {
            // The total is summed once before the loop, so every share is measured against the net
            // amounts as they stood before any row was changed here.
            var totalNetAmt = finalList.Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));
            if (totalNetAmt != 0)
            {
                for (int i = 0; i < finalList.Count(); i++)
                {
                    FTransDynamicData rowData = finalList[i];
                    rowData.AssignKeyValue(FCols.DiscAmt.ToString(), (finalList[i].GetDecimalTValue(FCols.NetAmt.ToString()) / totalNetAmt) * applicableSlab.Disc);
                    CYRARELTransHelper taxhelper = new CYRARELTransHelper();
                    // RSPDiscRateCalculation receives the row's DiscAmt just written and its
                    // NetAmt, in that order.
                    var discrate = taxhelper.RSPDiscRateCalculation(finalList[i].GetDecimalTValue(FCols.DiscAmt.ToString()), finalList[i].GetDecimalTValue(FCols.NetAmt.ToString()));
                    finalList[i].AssignKeyValue(FCols.DiscRate.ToString(), discrate);

                    // Only the DiscRate column goes to fbs, although DiscAmt was also written to
                    // the row above.
                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.DiscRate.ToString())).FirstOrDefault();
                    if (column != null)
                    {
                        fbs.LostKeyboardFocus(column.Element, column, finalList[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Loads every scheme whose date range covers the header's voucher date and whose branch
        /// list contains either '1' or the header's branch. Returns an empty list, never null, when
        /// nothing matches.
        /// </summary>
        public List<CYRARELApplySchemeData> GetApplicableSchemesList(FTransFeaturesData configData)
        {
            List<CYRARELApplySchemeData> _LastIssueList = new List<CYRARELApplySchemeData>();
           
                // The branch id and the voucher date are concatenated into the SQL text. The date
                // string is compared against FromDate and ToDate inside the query.
                var branchid = configData._headerData.GetCMDTValue(FCols.BranchName.ToString()).Id;
                string _date = configData._headerData.GetDateyyyyMMddTValue(FCols.VDate.ToString());

                // For each header, the body, buy-slab and value-slab child tables are packed into
                // XML columns with FOR XML RAW, one element per child row with its columns as
                // attributes, so each scheme arrives as a single result row. dbo.SplitString
                // breaks the header's BranchId list apart for the branch test. Results are ordered
                // by FromDate, then by VNo descending, and ApplyPOSSchemes processes schemes in
                // this order.
                string query = @"declare @Branchid nvarchar(250) set @Branchid=" + branchid + @"
Begin 
 select h.BranchId,h.FromDate,h.ToDate,h.SchemeName,h.SchemeType,dbo.VoucherSeriesNo(h.Transid) as VNo,
 Cast((select * from dbo.FISchemesBody b where h.TransId = b.TransId
 For XML RAW('Body'),root('BodyData')) as XML) as Body,
 Cast((select * from dbo.FISchemesBuy b where h.TransId = b.TransId
 For XML RAW('Buy'),root('BuyData')) as XML) as Buy,
  Cast((select * from dbo.FISchemesValueBased b where h.TransId = b.TransId
 For XML RAW('ValueBased'),root('ValueBasedData')) as XML) as ValueBased
from dbo.voucher v 
join dbo.FISchemesHeader h on v.TransId = h.TransId 
CROSS APPLY dbo.SplitString(h.BranchId) sv 
where FromDate <='" + _date + @"' and ToDate>= '" + _date + @"'
AND (sv.Name = '1' OR sv.Name = @Branchid)  
order by FromDate,VNo desc
end";

                // A null or empty table leaves the returned list empty.
                GetDataBaseResultHelper dHelper = new GetDataBaseResultHelper();
                DataTable dt = dHelper.GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CYRARELApplySchemeData ledData = new CYRARELApplySchemeData();
                        // Values are kept as text; SchemeType stays the numeric string that
                        // ApplyPOSSchemes compares against.
                        ledData.SchemeName = dt.Rows[i]["SchemeName"].ToString();
                        ledData.VNo = dt.Rows[i]["VNo"].ToString();
                        ledData.SchemeType = dt.Rows[i]["SchemeType"].ToString();
                        // A NULL XML column arrives as DBNull, which is not null, so the list is
                        // created anyway and stays empty because DBNull's ToString is an empty
                        // string.
                        if (dt.Rows[i]["Body"] != null)
                        {
                            ledData._BodyList = new List<SchemeBodyData>();
                            // The lowercase "body" still finds the Body column, because DataRow
                            // lookup by name falls back to a case-insensitive match when there is
                            // no exact one.
                            string data = dt.Rows[i]["body"].ToString();
                            if (!string.IsNullOrEmpty(data))
                            {
                                // Each child element is one FISchemesBody row. Every attribute
                                // read below with .Value must be present, because FOR XML RAW
                                // leaves out NULL columns and Attribute returns null for a missing
                                // name.
                                XElement xml = XElement.Parse(data);
                                {
                                    foreach (XElement element in xml.Elements())
                                    {
                                        SchemeBodyData ledbodyData = new SchemeBodyData();
                                        // Convert.ToInt64 parses the attribute text into the ids
                                        // that the product, brand and category passes compare
                                        // against row ids.
                                        ledbodyData.BuyProductGroupId = Convert.ToInt64(element.Attribute("BuyProductGroupId").Value);
                                        ledbodyData.GetProductGroupId = Convert.ToInt64(element.Attribute("GetProductGroupId").Value);
                                        ledbodyData.BuyProductId = Convert.ToInt64(element.Attribute("BuyProductId").Value);
                                        ledbodyData.GetProductId = Convert.ToInt64(element.Attribute("GetProductId").Value);
                                        ledbodyData.BuyBrandId = Convert.ToInt64(element.Attribute("BuyBrandId").Value);
                                        ledbodyData.BuyCategoryId = Convert.ToInt64(element.Attribute("BuyCategoryId").Value);
                                        // Barcodes are kept as raw text, which the barcode pass
                                        // compares exactly with comma-trimmed row barcodes.
                                        ledbodyData.BuyBarcode = element.Attribute("BuyBarcode").Value;
                                        ledbodyData.GetBarcode = element.Attribute("GetBarcode").Value;

                                        ledData._BodyList.Add(ledbodyData);

                                    }
                                }
                            }
                        }
                        if (dt.Rows[i]["Buy"] != null)
                        {
                            // Buy slabs are added in XML element order, and ApplyPOSSchemes relies
                            // on that order to pick each slab's neighbour when computing its upper
                            // bound.
                            ledData._QtySlabList = new List<SchemeBuyData>();
                            string data = dt.Rows[i]["Buy"].ToString();
                            if (!string.IsNullOrEmpty(data))
                            {
                                XElement xml = XElement.Parse(data);
                                {
                                    foreach (XElement element in xml.Elements())
                                    {
                                        SchemeBuyData ledbodyData = new SchemeBuyData();

                                        // FromQty and GetQty give the slab's lower bound and free
                                        // quantity; DiscRate, Disc and FixedRate are tested in
                                        // that order of precedence by the apply helpers.
                                        ledbodyData.FromQty = Convert.ToDecimal(element.Attribute("FromQty").Value);
                                        ledbodyData.GetQty = Convert.ToDecimal(element.Attribute("GetQty").Value);
                                        ledbodyData.DiscRate = Convert.ToDecimal(element.Attribute("DiscRate").Value);
                                        ledbodyData.Disc = Convert.ToDecimal(element.Attribute("Disc").Value);
                                        ledbodyData.FixedRate = Convert.ToDecimal(element.Attribute("FixedRate").Value);
                                        ledData._QtySlabList.Add(ledbodyData);
                                    }
                                }
                            }
                        }
                        if (dt.Rows[i]["ValueBased"] != null)
                        {
                            // Each value-based slab sets only FromValue, ToValue, DiscRate and
                            // Disc, which are the fields the value-based passes read.
                            ledData._ValueBasedList = new List<SchemeBuyData>();
                            string data = dt.Rows[i]["ValueBased"].ToString();
                            if (!string.IsNullOrEmpty(data))
                            {
                                XElement xml = XElement.Parse(data);
                                {
                                    foreach (XElement element in xml.Elements())
                                    {
                                        SchemeBuyData ledbodyData = new SchemeBuyData();
                                        ledbodyData.FromValue = Convert.ToDecimal(element.Attribute("FromValue").Value);
                                        ledbodyData.ToValue = Convert.ToDecimal(element.Attribute("ToValue").Value);
                                        ledbodyData.DiscRate = Convert.ToDecimal(element.Attribute("DiscRate").Value);
                                        ledbodyData.Disc = Convert.ToDecimal(element.Attribute("Disc").Value);
                                        ledData._ValueBasedList.Add(ledbodyData);
                                    }
                                }
                            }
                        }
                        // Each scheme is added even when its XML lists are empty; such a scheme
                        // matches no rows and writes nothing.
                        _LastIssueList.Add(ledData);
                    }
                }
            
            // The list holds one entry per result row of the query, in the query's order.
            return _LastIssueList;
        }
    }
}
