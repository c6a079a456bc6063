/*
 * Finds lines already in a transaction body that match a barcode or a sub-window product row, so
 * an entry can be matched against existing lines. GetListByBIdValues keeps non-scheme rows whose
 * barcode list holds an entry with the given parent id. The two GetListByBIdValuesForSaleInvoice
 * overloads apply the same rule: product, non-scheme, a rate taken from the first header copy flag
 * that is set, optionally discount and unit, and the header bin. One overload reads the product
 * row through typed getters; the other parses a DataRow and checks for optional columns. Every
 * method returns null rather than an empty list when nothing matches, so callers must check for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public class GetVarValue
    {
        /// <summary>
        /// Helper that supplies each body row's barcode list to GetListByBIdValues.
        /// </summary>
        private FIDevExpHelper _dexHelp;

        /// <summary>
        /// FOR BARCODE DETAILS
        /// </summary>
        public List<FTransDynamicData> GetListByBIdValues(ObservableCollection<FTransDynamicData> bodyDataSource, long bid)
        {
            // The filter is deferred, so the predicate runs for every row during Count() and again
            // during ToList().
            var filterRowData = bodyDataSource.Where(mainRowData =>
            {
                // A row passes only if it has a dictionary, has a BarCodeDetails entry and is not
                // a scheme row. Any missing step returns false.
                if (mainRowData._MyDict != null)
                {
                    if (mainRowData._MyDict.ContainsKey(FCols.BarCodeDetails.ToString()))
                    {
                        if (mainRowData.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                        {

                            // True when at least one barcode entry of this row has ParentId equal
                            // to bid. For example, a row with barcode parents 5 and 9 is kept for
                            // bid 9 but not for bid 4.
                            return _dexHelp.GetBarcodeList(mainRowData).ToList().Where(x => x.ParentId.Equals(bid)).ToList().Count > 0;
                        }
                    }
                }
                return false;
            });


            if (filterRowData != null && filterRowData.Count() > 0)
            {
                return filterRowData.ToList();
            }
            // Null, not an empty list, signals no match.
            return null;
        }
        /// <summary>
        /// TO OPTIMIZE THE SALE INVOICE LOADING PROCESS
        /// </summary>
        public List<FTransDynamicData> GetListByBIdValuesForSaleInvoice(ObservableCollection<FTransDynamicData> bodyDataSource, FTransFeaturesData configData, FTransDynamicData subwinrowData)
        {
            // Every rate-based match below also requires the row's BBinId to equal this header bin
            // id.
            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            long productId = subwinrowData.GetCMDTValue(FCols.ProductMID.ToString()).Id;
            decimal discRate = 0;
            // This overload takes the unit only from the sub-window row. The DataRow overload
            // prefers the header unit.
            long unitId = subwinrowData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id;

            // When the header DNAQWS flag is true, no matching is done and null is returned
            // straight away.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                var filterRowData = new List<FTransDynamicData>();
                // With price-list-wise rates on, only product and non-scheme status are compared;
                // rate, discount, unit and bin are ignored.
                if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
                {
                    filterRowData = bodyDataSource.Where(x => x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId) && x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false)).ToList();
                }
                else
                {
                    decimal rate = 0;
                    // The rate comes from the first header copy flag that is true, in the order
                    // WSP, PRate, MRP, PCost, OSP, BRSP1, BRSP2, falling back to RSP. Only the
                    // PRate and RSP branches set a discount. Example: CopyPRateToRate true with
                    // PRate 120 and DiscP 5 gives rate 120 and discRate 5.
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.WSP.ToString());
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.PRate.ToString());
                        discRate = subwinrowData.GetDecimalTValue(FCols.DiscP.ToString());
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(FCols.MRP.ToString());
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.PCost.ToString());
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.OSP.ToString());
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.BRSP1.ToString());
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                    {
                        rate = subwinrowData.GetDecimalTValue(CYRARELColNames.BRSP2.ToString());
                        discRate = 0;
                    }
                    else
                    {
                        rate = subwinrowData.GetDecimalTValue(FCols.RSP.ToString());
                        discRate = subwinrowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                    }

                    // A discount above zero adds a DiscP comparison. With a discount of zero, a
                    // row's own discount is not compared at all, so rows with any DiscP can match.
                    if (discRate > 0)
                    {
                        // A unit id above zero adds a unit comparison; zero means rows of any unit
                        // match.
                        if (unitId > 0)
                        {
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.Equals(unitId))
                                    {
                                        if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                        {
                                            // Decimal Equals compares numeric value, so an MRate
                                            // of 120.00 matches a rate of 120.
                                            if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                            {
                                                if (x.GetDecimalTValue(FCols.DiscP.ToString()).Equals(discRate))
                                                {
                                                    // The final test requires the row to sit in the
                                                    // header's bin. Example: product 10, unit 2, rate
                                                    // 120, discount 5 matches a non-scheme row with
                                                    // those values only if its BBinId equals the header
                                                    // bin.
                                                    return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                                }
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                        else
                        {
                            // Same test as the unit branch above, without the unit comparison.
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                    {
                                        if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                        {
                                            if (x.GetDecimalTValue(FCols.DiscP.ToString()).Equals(discRate))
                                            {
                                                return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                    }
                    else
                    {
                        if (unitId > 0)
                        {
                            // No discount to compare: product, unit, non-scheme, rate and bin
                            // decide the match.
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.Equals(unitId))
                                    {
                                        if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                        {
                                            if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                            {
                                                return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                        else
                        {
                            // The loosest rate-based test: product, non-scheme, rate and bin only.
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                    {
                                        if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                        {
                                            return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                    }
                }
                // An empty result falls through to return null, the same as the DNAQWS case.
                if (filterRowData != null && filterRowData.Count() > 0)
                {
                    return filterRowData;
                }
            }
            return null;
        }
        /// <summary>
        /// TO OPTIMIZE THE SALE INVOICE LOADING PROCESS
        /// NEW OVERLOADING METHOD 
        /// </summary>
        public List<FTransDynamicData> GetListByBIdValuesForSaleInvoice(ObservableCollection<FTransDynamicData> bodyDataSource, FTransFeaturesData configData, DataRow subwinrowData)
        {
            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            long productId = 0;
            // TryParse leaves productId at 0 when the cell is empty, DBNull or not a number. The
            // filters then look for rows whose product id is 0.
            long.TryParse(subwinrowData[FCols.ProductMID.ToString()].ToString(), out productId);
            decimal discRate = 0;
            long unitId = 0;
            long hunitId = configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id;
            // A nonzero header unit overrides the row. Example: header unit 7 gives unitId 7
            // whatever the row holds. With a header unit of 0, the row's UnitId is used when that
            // column exists; otherwise unitId stays 0 and units aren't compared.
            if (hunitId == 0)
            {
                if (subwinrowData.Table.Columns.Contains(CYRARELColNames.UnitId.ToString()))
                {
                    long.TryParse(subwinrowData[CYRARELColNames.UnitId.ToString()].ToString(), out unitId);
                }
           }
            else
            {
                unitId = hunitId;
            }

            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                var filterRowData = new List<FTransDynamicData>();
                // As in the other overload, price-list-wise rates reduce the match to product and
                // non-scheme status.
                if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
                {
                    filterRowData = bodyDataSource.Where(x => x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId) && x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false)).ToList();
                }
                else
                {
                    decimal rate = 0;
                    // The WSP, PRate, DiscP, MRP, PCost and RSP cells are read without a column
                    // check, so the row's table must have those columns when their branch is
                    // taken; the DataRow indexer throws on a missing column. A cell that doesn't
                    // parse gives a rate or discount of 0.
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                    {
                        decimal.TryParse(subwinrowData[CYRARELColNames.WSP.ToString()].ToString(), out rate);
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                    {
                        decimal.TryParse(subwinrowData[CYRARELColNames.PRate.ToString()].ToString(), out rate);
                        decimal.TryParse(subwinrowData[FCols.DiscP.ToString()].ToString(), out discRate);
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                    {
                        decimal.TryParse(subwinrowData[FCols.MRP.ToString()].ToString(), out rate);
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                    {
                        decimal.TryParse(subwinrowData[CYRARELColNames.PCost.ToString()].ToString(), out rate);
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                    {
                        // OSP, BRSP1 and BRSP2 are optional columns. When the column is absent,
                        // the rate stays 0, so only rows with MRate 0 can match.
                        if (subwinrowData.Table.Columns.Contains(CYRARELColNames.OSP.ToString()))
                        {
                            decimal.TryParse(subwinrowData[CYRARELColNames.OSP.ToString()].ToString(), out rate);
                        }
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                    {
                        if (subwinrowData.Table.Columns.Contains(CYRARELColNames.BRSP1.ToString()))
                        {
                            decimal.TryParse(subwinrowData[CYRARELColNames.BRSP1.ToString()].ToString(), out rate);
                        }
                        discRate = 0;
                    }
                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                    {
                        if (subwinrowData.Table.Columns.Contains(CYRARELColNames.BRSP2.ToString()))
                        {
                            decimal.TryParse(subwinrowData[CYRARELColNames.BRSP2.ToString()].ToString(), out rate);
                        }
                        discRate = 0;
                    }
                    else
                    {
                        decimal.TryParse(subwinrowData[FCols.RSP.ToString()].ToString(), out rate);
                        // Without an RSPDiscRate column, the discount stays 0 and the discount
                        // comparison is dropped.
                        if (subwinrowData.Table.Columns.Contains(CYRARELColNames.RSPDiscRate.ToString()))
                        {
                            decimal.TryParse(subwinrowData[CYRARELColNames.RSPDiscRate.ToString()].ToString(), out discRate);
                        }
                    }

                    // The branch choice and the four filters below mirror the other overload,
                    // using the parsed product, unit, rate and discount.
                    if (discRate > 0)
                    {
                        if (unitId > 0)
                        {
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.Equals(unitId))
                                    {
                                        if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                        {
                                            if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                            {
                                                if (x.GetDecimalTValue(FCols.DiscP.ToString()).Equals(discRate))
                                                {
                                                    // Requires product, unit, non-scheme status, rate,
                                                    // discount and header bin to all match.
                                                    return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                                }
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                        else
                        {
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                    {
                                        if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                        {
                                            if (x.GetDecimalTValue(FCols.DiscP.ToString()).Equals(discRate))
                                            {
                                                // The unit is not compared here because unitId is 0.
                                                return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                    }
                    else
                    {
                        if (unitId > 0)
                        {
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.Equals(unitId))
                                    {
                                        if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                        {
                                            if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                            {
                                                // No discount is compared here, but unit and bin
                                                // must match.
                                                return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                            }
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                        else
                        {
                            filterRowData = bodyDataSource.Where(x =>
                            {
                                if (x.GetCMDTValue(FCols.ProductMID.ToString()).Id.Equals(productId))
                                {
                                    if (x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false))
                                    {
                                        if (x.GetDecimalTValue(FCols.MRate.ToString()).Equals(rate))
                                        {
                                            // Product, non-scheme status, rate and bin only.
                                            return x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId);
                                        }
                                    }
                                }
                                return false;
                            }).ToList();
                        }
                    }
                }
                // Null is returned for an empty match as well as for the DNAQWS case, so the
                // caller cannot tell them apart from the result alone.
                if (filterRowData != null && filterRowData.Count() > 0)
                {
                    return filterRowData;
                }
            }
            return null;
        }
    }
}
